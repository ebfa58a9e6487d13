/* Stand-in for coredll.dll, the Windows CE system library: the calls the program makes.
 * Device contexts are libgdiplus graphics (as Mono's Graphics.GetHdc gives them), fonts are
 * libgdiplus fonts (as Mono's Font.ToHfont gives them), and windows are X11 windows (as
 * Mono's Control.Handle gives them). One font is selected at a time, for every context. */
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int left, top, right, bottom; } RECT;
typedef struct { float x, y, width, height; } RectF;
typedef int (*MeasureFn)(void *, const uint16_t *, int, void *, const RectF *, void *, RectF *, int *, int *);

#define DT_CALCRECT 0x400
#define DT_WORDBREAK 0x10
#define GW_HWNDNEXT 2
#define GW_CHILD 5

static void *gdiplus, *x11, *display, *selected_font, *default_font;

static void *gdip(const char *name)
{
    if (!gdiplus) gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW | RTLD_GLOBAL);
    return dlsym(gdiplus, name);
}

static void *xlib(const char *name)
{
    if (!x11) x11 = dlopen("libX11.so.6", RTLD_NOW | RTLD_GLOBAL);
    return dlsym(x11, name);
}

/* A context of its own: the graphics of a 1x1 bitmap, enough to measure text on. */
void *GetDC(void *hwnd)
{
    void *bitmap = NULL, *graphics = NULL;
    ((int (*)(int, int, int, int, void *, void **))gdip("GdipCreateBitmapFromScan0"))(1, 1, 0, 0x26200A, NULL, &bitmap);
    ((int (*)(void *, void **))gdip("GdipGetImageGraphicsContext"))(bitmap, &graphics);
    return graphics;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    ((int (*)(void *))gdip("GdipDeleteGraphics"))(hdc);
    return 1;
}

void *SelectObject(void *hdc, void *object)
{
    void *previous = selected_font;
    selected_font = object;
    return previous;
}

/* Fonts are those of their Font objects (Mono's Font.ToHfont makes no copy), which free them:
 * nothing is left to delete. */
int DeleteObject(void *object)
{
    return 1;
}

/* Only measures (DT_CALCRECT): the rect gets the size of the text, wrapped at its width with
 * DT_WORDBREAK, in the selected font or else the default one. */
int DrawText(void *hdc, const char *utf8, int count, RECT *rect, int format)
{
    size_t n = strlen(utf8), length = 0, i = 0;
    uint16_t *text = malloc((n + 1) * sizeof(uint16_t));
    while (i < n) {
        unsigned char c = utf8[i];
        uint32_t code = c;
        int extra = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (extra) code = c & (0x3F >> extra);
        for (i++; extra > 0 && i < n; extra--, i++) code = (code << 6) | (utf8[i] & 0x3F);
        if (code > 0xFFFF) {
            code -= 0x10000;
            text[length++] = 0xD800 | (code >> 10);
            code = 0xDC00 | (code & 0x3FF);
        }
        text[length++] = (uint16_t)code;
    }
    if (count >= 0 && (size_t)count < length) length = count;

    void *font = selected_font;
    if (!font) {
        if (!default_font) {
            void *family = NULL;
            ((int (*)(void **))gdip("GdipGetGenericFontFamilySansSerif"))(&family);
            ((int (*)(void *, float, int, int, void **))gdip("GdipCreateFont"))(family, 9, 0, 3, &default_font);
        }
        font = default_font;
    }
    RectF layout = { 0, 0, (format & DT_WORDBREAK) ? (float)(rect->right - rect->left) : 0, 0 };
    RectF bounds = { 0, 0, 0, 0 };
    int fitted = 0, lines = 0;
    int status = ((MeasureFn)gdip("GdipMeasureString"))(hdc, text, (int)length, font, &layout, NULL, &bounds, &fitted, &lines);
    free(text);
    if (status != 0) return 0;
    rect->right = rect->left + (int)(bounds.width + 0.999f);
    rect->bottom = rect->top + (int)(bounds.height + 0.999f);
    return rect->bottom - rect->top;
}

static int ignore_error(void *display, void *event) { return 0; }

/* GW_CHILD: the topmost child; GW_HWNDNEXT: the sibling below; 0 where there is none. */
void *GetWindow(void *hwnd, int cmd)
{
    if (!display) display = ((void *(*)(const char *))xlib("XOpenDisplay"))(NULL);
    if (!display) return NULL;
    void *(*set_handler)(void *) = xlib("XSetErrorHandler");
    int (*query)(void *, unsigned long, unsigned long *, unsigned long *, unsigned long **, unsigned int *) = xlib("XQueryTree");
    void *previous = set_handler((void *)ignore_error);
    unsigned long root = 0, parent = 0, *children = NULL, result = 0;
    unsigned int count = 0, i;
    if (cmd == GW_CHILD) {
        if (query(display, (unsigned long)hwnd, &root, &parent, &children, &count) && count > 0)
            result = children[count - 1];
    } else if (cmd == GW_HWNDNEXT) {
        if (query(display, (unsigned long)hwnd, &root, &parent, &children, &count)) {
            ((int (*)(void *))xlib("XFree"))(children);
            children = NULL;
            if (parent && query(display, parent, &root, &parent, &children, &count))
                for (i = 1; i < count; i++)
                    if (children[i] == (unsigned long)hwnd) result = children[i - 1];
        }
    }
    if (children) ((int (*)(void *))xlib("XFree"))(children);
    ((int (*)(void *, int))xlib("XSync"))(display, 0);
    set_handler(previous);
    return (void *)result;
}
