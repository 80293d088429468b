/*
 * STAND-IN for the parts of Windows' user32.dll and gdi32.dll that the program's layered windows
 * call (IoTraceForm, IoSplash and IoCloseAni through WelroNex.Gui.Win32, and IoTraceForm's
 * DestroyIcon). Under Mono on Linux the per-assembly <dllmap> files beside WelroNex.Gui.dll and
 * WelroNex.TraceCore.dll send both DLL names here; Windows ignores them.
 *
 * UpdateLayeredWindow moves and resizes the form's X window and draws the bitmap selected into the
 * memory DC into it with libgdiplus, each frame replacing the last. There is no compositor here:
 * per-pixel alpha and the constant opacity are not blended with what lies behind the window.
 * Bitmaps and icons are the libgdiplus GpBitmap handles that Mono's GetHbitmap and GetHicon return,
 * so DeleteObject and DestroyIcon free them. Mono's Icon.FromHandle copies the bitmap behind the
 * handle, so destroying the handle right after it, as IoTraceForm does, leaves the icon intact.
 */
#include <stdlib.h>
#include <pthread.h>
#include <X11/Xlib.h>

typedef struct { int x, y; } POINT;
typedef struct { int cx, cy; } SIZE;
typedef struct { unsigned char BlendOp, BlendFlags, SourceConstantAlpha, AlphaFormat; } BLENDFUNCTION;

/* A memory DC only remembers the object selected into it. */
typedef struct { void *selected; } MEMDC;

extern int GdipCreateFromXDrawable_linux(Drawable drawable, Display *display, void **graphics);
extern int GdipSetCompositingMode(void *graphics, int mode);
extern int GdipDrawImageRectI(void *graphics, void *image, int x, int y, int width, int height);
extern int GdipDeleteGraphics(void *graphics);
extern int GdipDisposeImage(void *image);

#define CompositingModeSourceCopy 1

static Display *display;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int screen_dc;

void *GetDC(void *hwnd)
{
	return &screen_dc;
}

int ReleaseDC(void *hwnd, void *hdc)
{
	return 1;
}

void *CreateCompatibleDC(void *hdc)
{
	return calloc(1, sizeof(MEMDC));
}

int DeleteDC(void *hdc)
{
	free(hdc);
	return 1;
}

void *SelectObject(void *hdc, void *object)
{
	MEMDC *dc = hdc;
	void *previous = dc->selected;
	dc->selected = object;
	return previous;
}

int DeleteObject(void *object)
{
	return object != NULL && GdipDisposeImage(object) == 0;
}

int DestroyIcon(void *icon)
{
	return icon != NULL && GdipDisposeImage(icon) == 0;
}

int UpdateLayeredWindow(Window hwnd, void *hdcDst, POINT *pptDst, SIZE *psize, void *hdcSrc, POINT *pptSrc, int crKey, BLENDFUNCTION *pblend, int dwFlags)
{
	MEMDC *dc = hdcSrc;
	Window root, parent, *children;
	unsigned int count;
	void *graphics;
	int width = psize->cx, height = psize->cy;

	pthread_mutex_lock(&lock);
	if (display == NULL)
		display = XOpenDisplay(NULL);
	if (display == NULL || dc == NULL || dc->selected == NULL || !XQueryTree(display, hwnd, &root, &parent, &children, &count)) {
		pthread_mutex_unlock(&lock);
		return 0;
	}
	if (children != NULL)
		XFree(children);

	/* Mono's Form.Handle is the client window; its parent is the form's frame. */
	if (parent != root)
		XMoveResizeWindow(display, parent, pptDst->x, pptDst->y, width, height);
	XMoveResizeWindow(display, hwnd, 0, 0, width, height);

	if (GdipCreateFromXDrawable_linux(hwnd, display, &graphics) == 0) {
		GdipSetCompositingMode(graphics, CompositingModeSourceCopy);
		GdipDrawImageRectI(graphics, dc->selected, 0, 0, width, height);
		GdipDeleteGraphics(graphics);
	}
	XFlush(display);
	pthread_mutex_unlock(&lock);
	return 1;
}
