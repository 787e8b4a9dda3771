/*
 * Stand-in for CKView.dll, the image view renderer of the adjustment windows' ViewerControl (018
 * InteractiveViewer and 020 VRSUI), built into bin/libCKView.so and linked to libgdiplus. It is
 * not the renderer: it loads a page (a file, or an engine image by its id from the image store
 * $RUN_DIR/condor/himage/<id>.png that the engine stand-in writes), reports its size, and draws
 * it scaled and offset into the control. The HDC it is given is the one Mono's Graphics.GetHdc
 * hands out, which libgdiplus makes from the Graphics object itself; GdipCreateFromHDC turns it
 * back into a Graphics on the same window at the window's current size, so each refresh draws
 * through a fresh one. Only the calls the viewers make are here.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int GpStatus;
GpStatus GdipCreateFromHDC(void *hdc, void **graphics);
GpStatus GdipDeleteGraphics(void *graphics);
GpStatus GdipLoadImageFromFile(const unsigned short *filename, void **image);
GpStatus GdipDisposeImage(void *image);
GpStatus GdipGetImageWidth(void *image, unsigned int *width);
GpStatus GdipGetImageHeight(void *image, unsigned int *height);
GpStatus GdipDrawImageRectI(void *graphics, void *image, int x, int y, int width, int height);
GpStatus GdipSetClipRectI(void *graphics, int x, int y, int width, int height, int combineMode);
GpStatus GdipCreateSolidFill(unsigned int argb, void **brush);
GpStatus GdipFillRectangleI(void *graphics, void *brush, int x, int y, int width, int height);
GpStatus GdipDeleteBrush(void *brush);

typedef struct {
	void *hdc;
	void *hwnd;
	void *image;
	unsigned int width, height;
	int top, left, bottom, right;               /* destination rectangle */
	int clientTop, clientLeft, clientBottom, clientRight, hasClient;
	int offsetX, offsetY;
	int horzN, horzM, vertN, vertM;             /* scale M/N */
	int fitWidth, fitHeight;
} View;

int InitializeCKView(View **view)
{
	*view = calloc(1, sizeof(View));
	(*view)->horzN = (*view)->horzM = (*view)->vertN = (*view)->vertM = 1;
	return *view != NULL;
}

int TerminateCKView(View **view)
{
	if (*view) {
		if ((*view)->image)
			GdipDisposeImage((*view)->image);
		free(*view);
		*view = NULL;
	}
	return 1;
}

long Set_hDC(View *v, void *hdc) { v->hdc = hdc; return 0; }
long Set_hWnd(View *v, void *hwnd) { v->hwnd = hwnd; return 0; }
long Set_OffsetX(View *v, int x) { v->offsetX = x; return 0; }
long Set_OffsetY(View *v, int y) { v->offsetY = y; return 0; }
long Set_FitWidth(View *v, int fit) { v->fitWidth = fit; return 0; }
long Set_FitHeight(View *v, int fit) { v->fitHeight = fit; return 0; }
long Set_HorzScaleN(View *v, int n) { if (n > 0) v->horzN = n; return 0; }
long Set_HorzScaleM(View *v, int m) { if (m > 0) v->horzM = m; return 0; }
long Set_VertScaleN(View *v, int n) { if (n > 0) v->vertN = n; return 0; }
long Set_VertScaleM(View *v, int m) { if (m > 0) v->vertM = m; return 0; }
long Get_HorzScaleN_Actual(View *v) { return v->horzN; }
long Get_HorzScaleM_Actual(View *v) { return v->horzM; }
long Get_ImageWidth(View *v) { return v->image ? v->width : 0; }
long Get_ImageHeight(View *v) { return v->image ? v->height : 0; }

long Set_Rect_Dest(View *v, int top, int left, int bottom, int right)
{
	v->top = top; v->left = left; v->bottom = bottom; v->right = right;
	return 0;
}

long Set_Client_Rect(View *v, int top, int left, int bottom, int right)
{
	v->clientTop = top; v->clientLeft = left; v->clientBottom = bottom; v->clientRight = right;
	v->hasClient = 1;
	return 0;
}

/* Loads a file (UTF-8 path; backslashes are taken as folder separators). */
long SynchronizeFileImage(View *v, const char *filename)
{
	size_t n = strlen(filename), i;
	unsigned short *wide = calloc(n + 1, sizeof(unsigned short));
	void *image = NULL;
	/* ASCII-only widening is enough for the paths the suite uses */
	for (i = 0; i < n; i++)
		wide[i] = filename[i] == '\\' ? '/' : (unsigned char)filename[i];
	if (GdipLoadImageFromFile(wide, &image) == 0) {
		if (v->image)
			GdipDisposeImage(v->image);
		v->image = image;
		GdipGetImageWidth(image, &v->width);
		GdipGetImageHeight(image, &v->height);
	}
	free(wide);
	return image != NULL;
}

/* Loads the engine image with this id from the image store. */
long SynchronizeImage(View *v, int id)
{
	char path[4096];
	const char *run = getenv("RUN_DIR");
	snprintf(path, sizeof path, "%s/condor/himage/%d.png", run ? run : "run", id);
	return SynchronizeFileImage(v, path);
}

/* Draws the page at the scale M/N, shifted by the offsets, clipped to the client rectangle. */
long ImageRefresh(View *v)
{
	void *g = NULL;
	int top = v->hasClient ? v->clientTop : v->top, left = v->hasClient ? v->clientLeft : v->left;
	int bottom = v->hasClient ? v->clientBottom : v->bottom, right = v->hasClient ? v->clientRight : v->right;
	if (!v->image || !v->hdc || GdipCreateFromHDC(v->hdc, &g) != 0)
		return 0;
	GdipSetClipRectI(g, left, top, right - left, bottom - top, 0);
	GdipDrawImageRectI(g, v->image, left - v->offsetX, top - v->offsetY,
		(int)((long)v->width * v->horzM / v->horzN), (int)((long)v->height * v->vertM / v->vertN));
	GdipDeleteGraphics(g);
	return 1;
}

/* Forgets the page and paints the view in the controls' light grey. */
long ImageClear(View *v)
{
	void *g = NULL, *brush = NULL;
	if (v->image)
		GdipDisposeImage(v->image);
	v->image = NULL;
	if (!v->hdc || GdipCreateFromHDC(v->hdc, &g) != 0)
		return 0;
	GdipCreateSolidFill(0xFFD3D3D3, &brush);
	GdipFillRectangleI(g, brush, v->left, v->top, v->right - v->left, v->bottom - v->top);
	GdipDeleteBrush(brush);
	GdipDeleteGraphics(g);
	return 1;
}
