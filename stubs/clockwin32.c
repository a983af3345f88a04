/*
 * Stand-in for the Windows user32.dll and gdi32.dll functions that ClockWin32 imports, so that
 * TimeClock runs under Mono where there is no Win32 windowing API. It draws nothing: GetDC and
 * CreateCompatibleDC hand back device-context handles, SelectObject hands back the object that
 * the DC held before, and the rest report success. Under Mono an HBITMAP from Bitmap.GetHbitmap
 * is a copy that libgdiplus made, so DeleteObject frees it there.
 */
#include <stdint.h>
#include <stdlib.h>

int GdipDisposeImage(void *image);

typedef struct
{
    void *selected;
} DC;

void *GetDC(void *hWnd)
{
    return calloc(1, sizeof(DC));
}

int ReleaseDC(void *hWnd, void *hDC)
{
    free(hDC);
    return 1;
}

int UpdateLayeredWindow(void *hwnd, void *hdcDst, void *pptDst, void *psize, void *hdcSrc,
                        void *pptSrc, uint32_t crKey, void *pblend, uint32_t dwFlags)
{
    return 1;
}

void *CreateCompatibleDC(void *hDC)
{
    return calloc(1, sizeof(DC));
}

int DeleteDC(void *hdc)
{
    free(hdc);
    return 1;
}

void *SelectObject(void *hDC, void *hObject)
{
    void *previous = ((DC *)hDC)->selected;
    ((DC *)hDC)->selected = hObject;
    return previous;
}

int DeleteObject(void *hObject)
{
    return GdipDisposeImage(hObject) == 0;
}
