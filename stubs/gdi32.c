/*
 * Stand-in for gdi32's DeleteObject, which MainForm calls on the handle that Bitmap.GetHbitmap
 * gives. On Mono that handle is a GDI+ image, so it is released through libgdiplus.
 * Mono reaches it through the dllmap in DemoBraraRia's App.config.
 */
#include <dlfcn.h>
#include <stddef.h>

int DeleteObject(void *object)
{
    static int (*disposeImage)(void *);

    if (disposeImage == NULL) {
        void *gdiplus = dlopen("libgdiplus.so.0", RTLD_NOW);
        if (gdiplus == NULL)
            return 0;
        disposeImage = (int (*)(void *))dlsym(gdiplus, "GdipDisposeImage");
        if (disposeImage == NULL)
            return 0;
    }
    return disposeImage(object) == 0;
}
