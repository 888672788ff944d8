/*
 * Stand-in for the few kernel32 calls that the library makes and Mono does not provide:
 * LoadLibrary, GetProcAddress and FreeLibrary (NativeLibraryLoader) over dlopen, dlsym and
 * dlclose, and GetModuleFileName (ScanBridge, ScannerController) from /proc/self/exe.
 * Mono reaches it through the dllmap in Custom.ObdaRix.dll.config.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

/* Windows' ERROR_MOD_NOT_FOUND, which NativeLibraryLoader reads back as the last error. */
#define ERROR_MOD_NOT_FOUND 126

/* A bare file name is looked for beside this stand-in first, as Windows looks in the program's
 * folder, and then along the loader's usual search path. */
void *LoadLibrary(const char *fileName)
{
    void *handle = NULL;

    if (fileName != NULL && strchr(fileName, '/') == NULL) {
        Dl_info self;
        if (dladdr((void *)LoadLibrary, &self) && self.dli_fname != NULL) {
            char path[PATH_MAX];
            const char *slash = strrchr(self.dli_fname, '/');
            int folderLength = slash != NULL ? (int)(slash - self.dli_fname) : 0;
            snprintf(path, sizeof path, "%.*s/%s", folderLength, self.dli_fname, fileName);
            handle = dlopen(path, RTLD_NOW | RTLD_LOCAL);
        }
    }
    if (handle == NULL && fileName != NULL)
        handle = dlopen(fileName, RTLD_NOW | RTLD_LOCAL);
    if (handle == NULL)
        errno = ERROR_MOD_NOT_FOUND;
    return handle;
}

void *GetProcAddress(void *module, const char *functionName)
{
    return dlsym(module, functionName);
}

int FreeLibrary(void *module)
{
    return dlclose(module) == 0;
}

uint32_t GetModuleFileName(void *module, char *fileName, uint32_t size)
{
    ssize_t length;

    if (module != NULL || size == 0)
        return 0;
    length = readlink("/proc/self/exe", fileName, size - 1);
    if (length <= 0)
        return 0;
    fileName[length] = 0;
    return (uint32_t)length;
}
