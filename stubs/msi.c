/* Stand-in for Windows Installer's msi.dll, built into a file named msi.dll beside AutoUpdate.exe
 * where the build is not on Windows. MsiGetFileVersion can read no file's version here: it leaves
 * the buffers empty and answers ERROR_FILE_NOT_FOUND (2) for a missing path, else
 * ERROR_FILE_INVALID (1006), as Windows does for a file that holds no version. */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

int MsiGetFileVersion(const unsigned short *path, unsigned short *version, int *versionSize,
                      unsigned short *language, int *languageSize)
{
    char file[4096];
    int i;
    for (i = 0; path[i] != 0 && i < (int)sizeof(file) - 1; i++)
        file[i] = path[i] == '\\' ? '/' : (char)path[i];
    file[i] = 0;
    if (version != NULL && *versionSize > 0)
        version[0] = 0;
    if (language != NULL && *languageSize > 0)
        language[0] = 0;
    *versionSize = 0;
    *languageSize = 0;
    return access(file, 0) == 0 ? 1006 : 2;
}
