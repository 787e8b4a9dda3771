/*
 * Stand-in for IFImage.dll, the thumbnail loader of 010's IFImageAPI (README "Stand-ins"), built
 * into bin/libIFImage.so and linked to libgdiplus. Only the calls the thumbnail viewer makes are
 * here: IFLoadThumbnail loads a page of an image file (the first page for 0 or 1, else that page
 * of a multi-page file) and scales it, keeping its shape, into a bitmap of at most the asked
 * width and height on a white ground. The handle it returns is a libgdiplus bitmap, which is what
 * Mono's Bitmap.FromHbitmap copies from; the bitmaps loaded on a thread stay until that thread
 * calls IFFreeBitmap. IFGetLastError tells why the last load on the thread failed. The exported
 * names carry the Windows decoration (_IFLoadThumbnail@20 ...), which an ELF name can't:
 * DrarovioScanAppControls.dll.config maps each one to its plain name here.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int GpStatus;
typedef struct { unsigned int Data1; unsigned short Data2, Data3; unsigned char Data4[8]; } GUID;
GpStatus GdipLoadImageFromFile(const unsigned short *filename, void **image);
GpStatus GdipDisposeImage(void *image);
GpStatus GdipGetImageWidth(void *image, unsigned int *width);
GpStatus GdipGetImageHeight(void *image, unsigned int *height);
GpStatus GdipImageGetFrameCount(void *image, const GUID *dimension, unsigned int *count);
GpStatus GdipImageSelectActiveFrame(void *image, const GUID *dimension, unsigned int index);
GpStatus GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
GpStatus GdipGetImageGraphicsContext(void *image, void **graphics);
GpStatus GdipGraphicsClear(void *graphics, unsigned int argb);
GpStatus GdipSetInterpolationMode(void *graphics, int mode);
GpStatus GdipDrawImageRectI(void *graphics, void *image, int x, int y, int width, int height);
GpStatus GdipDeleteGraphics(void *graphics);

#define PixelFormat32bppARGB 0x26200A
#define InterpolationModeHighQualityBicubic 7
static const GUID FrameDimensionPage = { 0x7462dc86, 0x6180, 0x4c7e, { 0x8e, 0x3f, 0xee, 0x73, 0x33, 0xa7, 0xa4, 0x83 } };

/* per thread: the bitmaps handed out since the last IFFreeBitmap, and the last error */
static __thread void **loaded;
static __thread int loadedCount;
static __thread char lastError[512];

static void fail(const char *what, const char *file, GpStatus status)
{
	snprintf(lastError, sizeof lastError, "%s '%s' (status %d)", what, file, status);
}

/* UTF-8 path to the UTF-16 one libgdiplus takes; backslashes become folder separators. */
static unsigned short *widen(const char *s)
{
	size_t n = strlen(s), i = 0, j = 0;
	unsigned short *w = calloc(n + 1, sizeof(unsigned short));
	while (w && i < n) {
		unsigned char c = s[i];
		if (c < 0x80) { w[j] = c == '\\' ? '/' : c; i += 1; }
		else if ((c & 0xE0) == 0xC0 && i + 1 < n) { w[j] = ((c & 0x1F) << 6) | (s[i + 1] & 0x3F); i += 2; }
		else if (i + 2 < n) { w[j] = ((c & 0x0F) << 12) | ((s[i + 1] & 0x3F) << 6) | (s[i + 2] & 0x3F); i += 3; }
		else i++;
		j++;
	}
	return w;
}

void *IFLoadThumbnail(int hdc, const char *filename, int pagenum, int width, int height)
{
	void *image = NULL, *thumb = NULL, *g = NULL, **grown;
	unsigned int w = 0, h = 0, pages = 1;
	unsigned short *path;
	GpStatus status;
	int tw, th;

	if (!filename || width <= 0 || height <= 0) {
		fail("Bad thumbnail request for", filename ? filename : "", 2);
		return NULL;
	}
	path = widen(filename);
	status = path ? GdipLoadImageFromFile(path, &image) : 3;
	free(path);
	if (status != 0) {
		fail("Cannot load the image", filename, status);
		return NULL;
	}
	if (pagenum > 1) {
		GdipImageGetFrameCount(image, &FrameDimensionPage, &pages);
		if ((unsigned int)pagenum > pages || GdipImageSelectActiveFrame(image, &FrameDimensionPage, pagenum - 1) != 0) {
			fail("No such page in", filename, 2);
			GdipDisposeImage(image);
			return NULL;
		}
	}
	GdipGetImageWidth(image, &w);
	GdipGetImageHeight(image, &h);
	if (w == 0 || h == 0) {
		fail("Empty image", filename, 2);
		GdipDisposeImage(image);
		return NULL;
	}
	/* keep the page's shape: the longer side takes the whole room */
	if ((double)w / width >= (double)h / height) {
		tw = width;
		th = (int)((double)h * width / w + 0.5);
	} else {
		th = height;
		tw = (int)((double)w * height / h + 0.5);
	}
	if (tw < 1) tw = 1;
	if (th < 1) th = 1;
	status = GdipCreateBitmapFromScan0(tw, th, 0, PixelFormat32bppARGB, NULL, &thumb);
	if (status == 0)
		status = GdipGetImageGraphicsContext(thumb, &g);
	if (status == 0) {
		GdipGraphicsClear(g, 0xFFFFFFFF);
		GdipSetInterpolationMode(g, InterpolationModeHighQualityBicubic);
		status = GdipDrawImageRectI(g, image, 0, 0, tw, th);
		GdipDeleteGraphics(g);
	}
	GdipDisposeImage(image);
	grown = status == 0 ? realloc(loaded, (loadedCount + 1) * sizeof(void *)) : NULL;
	if (!grown) {
		fail("Cannot make the thumbnail of", filename, status);
		if (thumb)
			GdipDisposeImage(thumb);
		return NULL;
	}
	loaded = grown;
	loaded[loadedCount++] = thumb;
	return thumb;
}

int IFFreeBitmap(void)
{
	int i;
	for (i = 0; i < loadedCount; i++)
		GdipDisposeImage(loaded[i]);
	free(loaded);
	loaded = NULL;
	loadedCount = 0;
	return 0;
}

/* The text stays the thread's own; the caller copies it. */
const char *IFGetLastError(void)
{
	return lastError;
}

int IFThreadDone(void)
{
	IFFreeBitmap();
	lastError[0] = 0;
	return 0;
}
