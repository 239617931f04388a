/*
 * Stand-in for the seven user32 and gdi32 calls that MiniForm makes to draw its layered window.
 * Windows' layered-window drawing is a renderer of the host, which Mono does not have: these
 * functions hand back handles and report success, and draw nothing. MiniWord.exe.config maps
 * user32 and gdi32 here on systems other than Windows, so Windows keeps the real ones.
 */
#include <stdint.h>

static intptr_t next_handle = 0x1000;
static intptr_t selected = 0;

intptr_t GetDC(intptr_t hwnd) { return ++next_handle; }

int ReleaseDC(intptr_t hwnd, intptr_t hdc) { return 1; }

intptr_t CreateCompatibleDC(intptr_t hdc) { return ++next_handle; }

int DeleteDC(intptr_t hdc) { return 1; }

/* Returns the object selected before, as SelectObject does. */
intptr_t SelectObject(intptr_t hdc, intptr_t object)
{
    intptr_t previous = selected;
    selected = object;
    return previous;
}

int DeleteObject(intptr_t object) { return 1; }

int UpdateLayeredWindow(intptr_t hwnd, intptr_t hdcDst, void *pptDst, void *psize, intptr_t hdcSrc,
                        void *pptSrc, int32_t crKey, void *pblend, int32_t dwFlags)
{
    return 1;
}
