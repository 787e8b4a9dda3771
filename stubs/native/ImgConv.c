/*
 * Stand-in for ImgConv.dll, the image converter that 015 (the converter program), 019 (Document:
 * conversion and rotation of pages) and 018 (rotation of a cleaned-up page) call, built into
 * bin/libImgConv.so (README, Stand-ins). It reads every page of the input image with libgdiplus
 * (GDI+ flat API), rotates it and writes the output type: TIFF with libtiff (one multi-page file,
 * or one file a page; black-and-white pages CCITT G4, others LZW), JPEG, BMP and PNG with GDI+
 * (one file a page), PDF with every page embedded as a JPEG image.
 *
 * int ImgConvEx(in, outDir, outType, quality, rotation, &pages, names, namesLength)
 *   outType   0 multi-page TIFF, 1 single-page TIFF, 2 JPEG, 3 PDF, 4 BMP, 5 PNG
 *   quality   JPEG quality 1-100, anything else 75
 *   rotation  1 only counts the pages (nothing is written), 2 none, 3 90, 4 180, 5 270 degrees
 *             clockwise
 *   pages     the input's page count
 *   names     the output file names (without folder), separated by ';'
 * Output files are named after the input: NAME.tif or NAME.pdf, or NAME_001.jpg ... a page.
 * Returns 0, or 1 bad argument, 2 input not readable, 3 output not writable, 4 names too long.
 * Paths may be written with backslashes, as the callers' Windows paths are (MONO_IOMAP maps
 * them for managed code only).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

/* ---- GDI+ flat API (libgdiplus) ---- */
typedef int GpStatus;
typedef unsigned short WCHAR;
typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } GUID;
typedef struct { uint32_t GdiplusVersion; void *DebugEventCallback; int SuppressBackgroundThread; int SuppressExternalCodecs; } GdiplusStartupInput;
typedef struct { int X, Y, Width, Height; } GpRect;
/* GDI+'s BitmapData; libgdiplus keeps more fields after these, hence the room at the end. */
typedef struct { unsigned int Width, Height; int Stride; int PixelFormat; void *Scan0; uintptr_t Reserved; char more[256]; } BitmapData;
typedef struct { GUID Guid; uint32_t NumberOfValues; uint32_t Type; void *Value; } EncoderParameter;
typedef struct { uint32_t Count; EncoderParameter Parameter[1]; } EncoderParameters;

GpStatus GdiplusStartup(uintptr_t *token, const GdiplusStartupInput *input, void *output);
GpStatus GdipLoadImageFromFile(const WCHAR *filename, void **image);
GpStatus GdipDisposeImage(void *image);
GpStatus GdipImageGetFrameCount(void *image, const GUID *dimension, unsigned int *count);
GpStatus GdipImageSelectActiveFrame(void *image, const GUID *dimension, unsigned int index);
GpStatus GdipGetImageWidth(void *image, unsigned int *width);
GpStatus GdipGetImageHeight(void *image, unsigned int *height);
GpStatus GdipGetImageHorizontalResolution(void *image, float *resolution);
GpStatus GdipGetImageVerticalResolution(void *image, float *resolution);
GpStatus GdipBitmapLockBits(void *bitmap, const GpRect *rect, unsigned int flags, int format, BitmapData *data);
GpStatus GdipBitmapUnlockBits(void *bitmap, BitmapData *data);
GpStatus GdipCreateBitmapFromScan0(int width, int height, int stride, int format, uint8_t *scan0, void **bitmap);
GpStatus GdipBitmapSetResolution(void *bitmap, float x, float y);
GpStatus GdipSaveImageToFile(void *image, const WCHAR *filename, const GUID *encoder, const EncoderParameters *params);

#define ImageLockModeRead 1
#define PixelFormat32bppRGB 0x00022009
#define PixelFormat32bppARGB 0x0026200A
static const GUID FrameDimensionPage = { 0x7462dc86, 0x6180, 0x4c7e, { 0x8e, 0x3f, 0xee, 0x73, 0x33, 0xa7, 0xa4, 0x83 } };
static const GUID EncoderBmp = { 0x557cf400, 0x1a04, 0x11d3, { 0x9a, 0x73, 0x00, 0x00, 0xf8, 0x1e, 0xf3, 0x2e } };
static const GUID EncoderJpeg = { 0x557cf401, 0x1a04, 0x11d3, { 0x9a, 0x73, 0x00, 0x00, 0xf8, 0x1e, 0xf3, 0x2e } };
static const GUID EncoderPng = { 0x557cf406, 0x1a04, 0x11d3, { 0x9a, 0x73, 0x00, 0x00, 0xf8, 0x1e, 0xf3, 0x2e } };
static const GUID EncoderQuality = { 0x1d5be4b5, 0xfa4a, 0x452d, { 0x9c, 0xdd, 0x5d, 0xb3, 0x51, 0x05, 0xe7, 0xeb } };

/* ---- libtiff ---- */
typedef struct tiff TIFF;
TIFF *TIFFOpen(const char *name, const char *mode);
int TIFFSetField(TIFF *tif, uint32_t tag, ...);
int TIFFWriteScanline(TIFF *tif, void *buffer, uint32_t row, uint16_t sample);
int TIFFWriteDirectory(TIFF *tif);
void TIFFClose(TIFF *tif);

#define TIFFTAG_SUBFILETYPE 254
#define TIFFTAG_IMAGEWIDTH 256
#define TIFFTAG_IMAGELENGTH 257
#define TIFFTAG_BITSPERSAMPLE 258
#define TIFFTAG_COMPRESSION 259
#define TIFFTAG_PHOTOMETRIC 262
#define TIFFTAG_SAMPLESPERPIXEL 277
#define TIFFTAG_ROWSPERSTRIP 278
#define TIFFTAG_XRESOLUTION 282
#define TIFFTAG_YRESOLUTION 283
#define TIFFTAG_PLANARCONFIG 284
#define TIFFTAG_RESOLUTIONUNIT 296
#define TIFFTAG_PAGENUMBER 297

enum { MULTI_TIFF, SINGLE_TIFF, JPEG, PDF, BMP, PNG };
enum { OK, BAD_ARGUMENT, INPUT_ERROR, OUTPUT_ERROR, NAMES_TOO_LONG };
enum { COLOR, GRAY, BITONAL };

/* One page: 32-bit pixels, blue green red x per pixel, rows without padding. */
typedef struct { int width, height; float dpiX, dpiY; uint8_t *pixels; } Page;

/* UTF-8 to GDI+'s UTF-16 file names. */
static WCHAR *Wide(const char *text)
{
	size_t length = strlen(text), n = 0;
	WCHAR *wide = malloc((length + 1) * sizeof(WCHAR));
	const unsigned char *s = (const unsigned char *)text;
	while (*s) {
		unsigned int c = *s++;
		if (c >= 0xe0 && s[0] && s[1]) { c = ((c & 0x0f) << 12) | ((s[0] & 0x3f) << 6) | (s[1] & 0x3f); s += 2; }
		else if (c >= 0xc0 && s[0]) { c = ((c & 0x1f) << 6) | (s[0] & 0x3f); s += 1; }
		wide[n++] = (WCHAR)c;
	}
	wide[n] = 0;
	return wide;
}

/* Reads the active frame of the image into a page. */
static int ReadPage(void *image, Page *page)
{
	unsigned int width, height;
	BitmapData data;
	GpRect rect;
	int y;
	if (GdipGetImageWidth(image, &width) || GdipGetImageHeight(image, &height) || width == 0 || height == 0)
		return INPUT_ERROR;
	GdipGetImageHorizontalResolution(image, &page->dpiX);
	GdipGetImageVerticalResolution(image, &page->dpiY);
	if (page->dpiX < 1) page->dpiX = 200;
	if (page->dpiY < 1) page->dpiY = page->dpiX;
	rect.X = 0; rect.Y = 0; rect.Width = (int)width; rect.Height = (int)height;
	memset(&data, 0, sizeof data);
	if (GdipBitmapLockBits(image, &rect, ImageLockModeRead, PixelFormat32bppARGB, &data))
		return INPUT_ERROR;
	page->width = (int)width;
	page->height = (int)height;
	page->pixels = malloc((size_t)width * height * 4);
	for (y = 0; y < (int)height; y++)
		memcpy(page->pixels + (size_t)y * width * 4, (uint8_t *)data.Scan0 + (size_t)y * data.Stride, (size_t)width * 4);
	GdipBitmapUnlockBits(image, &data);
	return OK;
}

/* Turns the page clockwise by 90 degrees times quarter. */
static void Rotate(Page *page, int quarter)
{
	int w = page->width, h = page->height, x, y;
	uint32_t *from = (uint32_t *)page->pixels, *to;
	float dpi;
	if (quarter == 0)
		return;
	to = malloc((size_t)w * h * 4);
	for (y = 0; y < h; y++)
		for (x = 0; x < w; x++) {
			uint32_t pixel = from[(size_t)y * w + x];
			if (quarter == 1) to[(size_t)x * h + (h - 1 - y)] = pixel;
			else if (quarter == 2) to[(size_t)(h - 1 - y) * w + (w - 1 - x)] = pixel;
			else to[(size_t)(w - 1 - x) * h + y] = pixel;
		}
	free(page->pixels);
	page->pixels = (uint8_t *)to;
	if (quarter != 2) {
		page->width = h;
		page->height = w;
		dpi = page->dpiX; page->dpiX = page->dpiY; page->dpiY = dpi;
	}
}

static int Kind(const Page *page)
{
	size_t i, count = (size_t)page->width * page->height;
	int kind = BITONAL;
	for (i = 0; i < count; i++) {
		const uint8_t *p = page->pixels + 4 * i;
		if (p[0] != p[1] || p[1] != p[2])
			return COLOR;
		if (p[0] != 0 && p[0] != 255)
			kind = GRAY;
	}
	return kind;
}

/* Appends the page to an open TIFF file as its own directory. */
static int WriteTiffPage(TIFF *tif, const Page *page, int number, int count)
{
	int kind = Kind(page), x, y, ok = 1;
	size_t rowBytes = kind == BITONAL ? (size_t)(page->width + 7) / 8 : (size_t)page->width * (kind == GRAY ? 1 : 3);
	uint8_t *row = malloc(rowBytes);
	TIFFSetField(tif, TIFFTAG_SUBFILETYPE, (uint32_t)(count > 1 ? 2 : 0));
	TIFFSetField(tif, TIFFTAG_IMAGEWIDTH, (uint32_t)page->width);
	TIFFSetField(tif, TIFFTAG_IMAGELENGTH, (uint32_t)page->height);
	TIFFSetField(tif, TIFFTAG_BITSPERSAMPLE, kind == BITONAL ? 1 : 8);
	TIFFSetField(tif, TIFFTAG_SAMPLESPERPIXEL, kind == COLOR ? 3 : 1);
	TIFFSetField(tif, TIFFTAG_COMPRESSION, kind == BITONAL ? 4 : 5);
	TIFFSetField(tif, TIFFTAG_PHOTOMETRIC, kind == BITONAL ? 0 : kind == GRAY ? 1 : 2);
	TIFFSetField(tif, TIFFTAG_PLANARCONFIG, 1);
	TIFFSetField(tif, TIFFTAG_ROWSPERSTRIP, (uint32_t)(kind == BITONAL ? page->height : 16));
	TIFFSetField(tif, TIFFTAG_XRESOLUTION, (double)page->dpiX);
	TIFFSetField(tif, TIFFTAG_YRESOLUTION, (double)page->dpiY);
	TIFFSetField(tif, TIFFTAG_RESOLUTIONUNIT, 2);
	TIFFSetField(tif, TIFFTAG_PAGENUMBER, number, count);
	for (y = 0; y < page->height && ok; y++) {
		const uint8_t *p = page->pixels + (size_t)y * page->width * 4;
		if (kind == BITONAL) {
			memset(row, 0, rowBytes);
			for (x = 0; x < page->width; x++)
				if (p[4 * x] == 0) /* black is 1 (min-is-white) */
					row[x / 8] |= (uint8_t)(0x80 >> (x % 8));
		} else
			for (x = 0; x < page->width; x++) {
				if (kind == GRAY)
					row[x] = p[4 * x];
				else {
					row[3 * x] = p[4 * x + 2];
					row[3 * x + 1] = p[4 * x + 1];
					row[3 * x + 2] = p[4 * x];
				}
			}
		ok = TIFFWriteScanline(tif, row, (uint32_t)y, 0) == 1;
	}
	free(row);
	return ok && TIFFWriteDirectory(tif) ? OK : OUTPUT_ERROR;
}

/* Writes the page with a GDI+ encoder (JPEG with the quality). */
static int SaveWithGdiPlus(const Page *page, const char *path, const GUID *encoder, int quality)
{
	void *bitmap = NULL;
	WCHAR *name;
	EncoderParameters parameters;
	int32_t value = quality;
	int status;
	if (GdipCreateBitmapFromScan0(page->width, page->height, page->width * 4, PixelFormat32bppRGB, page->pixels, &bitmap))
		return OUTPUT_ERROR;
	GdipBitmapSetResolution(bitmap, page->dpiX, page->dpiY);
	parameters.Count = 1;
	parameters.Parameter[0].Guid = EncoderQuality;
	parameters.Parameter[0].NumberOfValues = 1;
	parameters.Parameter[0].Type = 4; /* long */
	parameters.Parameter[0].Value = &value;
	name = Wide(path);
	status = GdipSaveImageToFile(bitmap, name, encoder, encoder == &EncoderJpeg ? &parameters : NULL);
	free(name);
	GdipDisposeImage(bitmap);
	return status ? OUTPUT_ERROR : OK;
}

/* ---- PDF: a page a JPEG image, drawn over the whole page ---- */
typedef struct { FILE *file; long *offsets; int objects; } Pdf;

static void PdfObject(Pdf *pdf, int number)
{
	pdf->offsets[number] = ftell(pdf->file);
	fprintf(pdf->file, "%d 0 obj\n", number);
}

/* Objects 1 catalog, 2 page tree, then for page i: 3i+3 page, 3i+4 contents, 3i+5 image. */
static int WritePdfPage(Pdf *pdf, const Page *page, int index, int quality, const char *jpegPath)
{
	FILE *jpeg;
	long length;
	uint8_t *bytes;
	int i, components = 3, w = page->width, h = page->height;
	char contents[128];
	double pageWidth = w * 72.0 / page->dpiX, pageHeight = h * 72.0 / page->dpiY;
	if (SaveWithGdiPlus(page, jpegPath, &EncoderJpeg, quality))
		return OUTPUT_ERROR;
	jpeg = fopen(jpegPath, "rb");
	if (jpeg == NULL)
		return OUTPUT_ERROR;
	fseek(jpeg, 0, SEEK_END);
	length = ftell(jpeg);
	fseek(jpeg, 0, SEEK_SET);
	bytes = malloc((size_t)length);
	length = (long)fread(bytes, 1, (size_t)length, jpeg);
	fclose(jpeg);
	unlink(jpegPath);
	/* The frame header (SOF0-SOF2) tells the JPEG's size and colour components. */
	for (i = 2; i + 9 < length; i++)
		if (bytes[i] == 0xff && bytes[i + 1] >= 0xc0 && bytes[i + 1] <= 0xc2) {
			h = (bytes[i + 5] << 8) | bytes[i + 6];
			w = (bytes[i + 7] << 8) | bytes[i + 8];
			components = bytes[i + 9];
			break;
		}
	PdfObject(pdf, 3 * index + 3);
	fprintf(pdf->file, "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 %.2f %.2f] /Resources << /XObject << /Im0 %d 0 R >> >> /Contents %d 0 R >>\nendobj\n",
		pageWidth, pageHeight, 3 * index + 5, 3 * index + 4);
	snprintf(contents, sizeof contents, "q %.2f 0 0 %.2f 0 0 cm /Im0 Do Q\n", pageWidth, pageHeight);
	PdfObject(pdf, 3 * index + 4);
	fprintf(pdf->file, "<< /Length %d >>\nstream\n%sendstream\nendobj\n", (int)strlen(contents), contents);
	PdfObject(pdf, 3 * index + 5);
	fprintf(pdf->file, "<< /Type /XObject /Subtype /Image /Width %d /Height %d /ColorSpace /%s /BitsPerComponent 8 /Filter /DCTDecode /Length %ld >>\nstream\n",
		w, h, components == 1 ? "DeviceGray" : "DeviceRGB", length);
	fwrite(bytes, 1, (size_t)length, pdf->file);
	fprintf(pdf->file, "\nendstream\nendobj\n");
	free(bytes);
	return ferror(pdf->file) ? OUTPUT_ERROR : OK;
}

static int FinishPdf(Pdf *pdf, int pages)
{
	int i;
	long xref;
	PdfObject(pdf, 1);
	fprintf(pdf->file, "<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
	PdfObject(pdf, 2);
	fprintf(pdf->file, "<< /Type /Pages /Count %d /Kids [", pages);
	for (i = 0; i < pages; i++)
		fprintf(pdf->file, " %d 0 R", 3 * i + 3);
	fprintf(pdf->file, " ] >>\nendobj\n");
	xref = ftell(pdf->file);
	fprintf(pdf->file, "xref\n0 %d\n0000000000 65535 f \n", pdf->objects);
	for (i = 1; i < pdf->objects; i++)
		fprintf(pdf->file, "%010ld 00000 n \n", pdf->offsets[i]);
	fprintf(pdf->file, "trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%ld\n%%%%EOF\n", pdf->objects, xref);
	return ferror(pdf->file) ? OUTPUT_ERROR : OK;
}

/* ---- the converter ---- */
/* A copy of the path with '/' for every backslash. */
static void UnixPath(char *path, size_t size, const char *windowsPath)
{
	char *c;
	snprintf(path, size, "%s", windowsPath);
	for (c = path; *c; c++)
		if (*c == '\\')
			*c = '/';
}

static const char *Extension(int type)
{
	switch (type) {
	case JPEG: return "jpg";
	case PDF: return "pdf";
	case BMP: return "bmp";
	case PNG: return "png";
	default: return "tif";
	}
}

/* The output's file name: NAME.ext for a file of all pages, NAME_nnn.ext for page number. */
static void OutputName(char *name, size_t size, const char *base, int type, int number)
{
	if (type == MULTI_TIFF || type == PDF)
		snprintf(name, size, "%s.%s", base, Extension(type));
	else
		snprintf(name, size, "%s_%03d.%s", base, number, Extension(type));
}

int ImgConvEx(const char *inFile, const char *outDir, int outType, int quality, int rotation, int *pageCount,
	char *names, int namesLength)
{
	static int started = 0;
	uintptr_t token;
	GdiplusStartupInput startup = { 1, NULL, 0, 0 };
	void *image = NULL;
	WCHAR *wide;
	unsigned int frames = 1, frame;
	const char *slash;
	char input[4096], output[4096], base[4096], name[4200], path[8400], temporary[8500], jpegPath[8600];
	size_t needed = 0;
	int status = OK, i, allInOne = outType == MULTI_TIFF || outType == PDF;
	TIFF *tif = NULL;
	Pdf pdf = { NULL, NULL, 0 };

	if (pageCount != NULL)
		*pageCount = 0;
	if (inFile == NULL || outDir == NULL || rotation < 1 || rotation > 5 || (rotation > 1 && (outType < MULTI_TIFF || outType > PNG)))
		return BAD_ARGUMENT;
	if (!started) {
		if (GdiplusStartup(&token, &startup, NULL))
			return INPUT_ERROR;
		started = 1;
	}
	UnixPath(input, sizeof input, inFile);
	UnixPath(output, sizeof output, outDir);
	inFile = input;
	outDir = output;
	wide = Wide(inFile);
	status = GdipLoadImageFromFile(wide, &image) ? INPUT_ERROR : OK;
	free(wide);
	if (status)
		return status;
	if (GdipImageGetFrameCount(image, &FrameDimensionPage, &frames) || frames == 0)
		frames = 1;
	if (pageCount != NULL)
		*pageCount = (int)frames;
	if (names != NULL && namesLength > 0)
		names[0] = '\0';
	if (rotation == 1) {
		GdipDisposeImage(image);
		return OK;
	}

	/* NAME: the input's file name without folder and extension. */
	slash = strrchr(inFile, '/');
	snprintf(base, sizeof base, "%s", slash ? slash + 1 : inFile);
	if (strrchr(base, '.') != NULL)
		*strrchr(base, '.') = '\0';
	for (frame = 0; frame < (allInOne ? 1 : frames); frame++) {
		OutputName(name, sizeof name, base, outType, (int)frame + 1);
		needed += strlen(name) + (frame > 0 ? 1 : 0);
	}
	if (names != NULL && needed + 1 > (size_t)namesLength) {
		GdipDisposeImage(image);
		return NAMES_TOO_LONG;
	}
	if (quality < 1 || quality > 100)
		quality = 75;

	/* A file of all pages is written under a temporary name, then renamed (the input may be it). */
	if (allInOne) {
		OutputName(name, sizeof name, base, outType, 1);
		snprintf(path, sizeof path, "%s/%s", outDir, name);
		snprintf(temporary, sizeof temporary, "%s.%d.part", path, (int)getpid());
		if (outType == MULTI_TIFF)
			tif = TIFFOpen(temporary, "w");
		else if ((pdf.file = fopen(temporary, "wb")) != NULL) {
			pdf.objects = 3 * (int)frames + 3;
			pdf.offsets = calloc((size_t)pdf.objects, sizeof(long));
			fprintf(pdf.file, "%%PDF-1.4\n%%\xe2\xe3\xcf\xd3\n");
		}
		if (tif == NULL && pdf.file == NULL)
			status = OUTPUT_ERROR;
		if (names != NULL)
			snprintf(names, (size_t)namesLength, "%s", name);
	}
	for (frame = 0; frame < frames && status == OK; frame++) {
		Page page = { 0, 0, 0, 0, NULL };
		if (frames > 1 && GdipImageSelectActiveFrame(image, &FrameDimensionPage, frame))
			status = INPUT_ERROR;
		if (status == OK)
			status = ReadPage(image, &page);
		if (status != OK)
			break;
		Rotate(&page, rotation - 2);
		if (tif != NULL)
			status = WriteTiffPage(tif, &page, (int)frame, (int)frames);
		else if (pdf.file != NULL) {
			snprintf(jpegPath, sizeof jpegPath, "%s.%u.jpg", temporary, frame);
			status = WritePdfPage(&pdf, &page, (int)frame, quality, jpegPath);
		} else {
			OutputName(name, sizeof name, base, outType, (int)frame + 1);
			snprintf(path, sizeof path, "%s/%s", outDir, name);
			snprintf(temporary, sizeof temporary, "%s.%d.part", path, (int)getpid());
			if (outType == SINGLE_TIFF) {
				tif = TIFFOpen(temporary, "w");
				status = tif == NULL ? OUTPUT_ERROR : WriteTiffPage(tif, &page, 0, 1);
				if (tif != NULL)
					TIFFClose(tif);
				tif = NULL;
			} else
				status = SaveWithGdiPlus(&page, temporary, outType == JPEG ? &EncoderJpeg : outType == BMP ? &EncoderBmp : &EncoderPng, quality);
			if (status == OK && rename(temporary, path) != 0)
				status = OUTPUT_ERROR;
			if (status != OK)
				unlink(temporary);
			if (status == OK && names != NULL) {
				i = (int)strlen(names);
				snprintf(names + i, (size_t)(namesLength - i), "%s%s", i > 0 ? ";" : "", name);
			}
		}
		free(page.pixels);
	}
	if (allInOne && (tif != NULL || pdf.file != NULL)) {
		if (tif != NULL)
			TIFFClose(tif);
		if (pdf.file != NULL) {
			if (status == OK)
				status = FinishPdf(&pdf, (int)frames);
			if (fclose(pdf.file) != 0 && status == OK)
				status = OUTPUT_ERROR;
			free(pdf.offsets);
		}
		if (status == OK && rename(temporary, path) != 0)
			status = OUTPUT_ERROR;
		if (status != OK)
			unlink(temporary);
	}
	if (status != OK && names != NULL && namesLength > 0)
		names[0] = '\0';
	GdipDisposeImage(image);
	return status;
}
