/* Stand-in for the two functions of Windows' user32.dll that NativeMethods imports, built into
 * libuser32.so beside AutoUpdate.exe where the build is not on Windows. RegisterWindowMessage gives
 * each distinct name one id from 0xC000 up; PostMessage reaches no other window and answers true. */
#include <stdlib.h>
#include <string.h>

static char *names[0x4000];
static int count;

int RegisterWindowMessage(const char *name)
{
    int i;
    for (i = 0; i < count; i++)
        if (strcmp(names[i], name) == 0)
            return 0xC000 + i;
    if (count == 0x4000)
        return 0;
    names[count] = strdup(name);
    return 0xC000 + count++;
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    return 1;
}
