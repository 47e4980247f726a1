/* Stand-in for the two Windows API calls the program makes, built to libKernel32.so beside the
 * exe. CloseHandle has nothing to close here; AddFontResourceW adds the font file to the
 * process's fonts through fontconfig. App.exe.config maps gdi32.dll to this library. */
#include <fontconfig/fontconfig.h>
#include <errno.h>
#include <stdint.h>
#include <stdlib.h>

int CloseHandle(void *handle)
{
    (void)handle;
    return 1;
}

/* The path arrives as UTF-16 (LPWStr); returns the number of fonts added, 0 on failure. */
int AddFontResourceW(const uint16_t *path)
{
    char buffer[4096];
    size_t length = 0;
    FcFontSet *before, *after;
    int added = 0;
    for (; *path && length + 4 < sizeof buffer; path++) {
        unsigned c = *path;
        if (c < 0x80) buffer[length++] = (char)c;
        else if (c < 0x800) { buffer[length++] = (char)(0xC0 | c >> 6); buffer[length++] = (char)(0x80 | (c & 0x3F)); }
        else { buffer[length++] = (char)(0xE0 | c >> 12); buffer[length++] = (char)(0x80 | (c >> 6 & 0x3F)); buffer[length++] = (char)(0x80 | (c & 0x3F)); }
    }
    buffer[length] = 0;
    if (FcInit()) {
        before = FcConfigGetFonts(NULL, FcSetApplication);
        if (FcConfigAppFontAddFile(NULL, (const FcChar8 *)buffer)) {
            after = FcConfigGetFonts(NULL, FcSetApplication);
            added = (after ? after->nfont : 0) - (before ? before->nfont : 0);
        }
    }
    /* The caller reads the last error after the call: fontconfig's own file probes are no error. */
    errno = 0;
    return added;
}
