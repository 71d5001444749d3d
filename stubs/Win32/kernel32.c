/* Stand-in for kernel32.dll (Windows) under Mono on Linux: GetLongPathName only.
   Windows file names match case-insensitively; each component of the path is looked up that way
   and given in its spelling on disk, so the long path names a file Linux can open.
   Strings are UTF-8 (CharSet.Auto under Mono). Returns the length copied, the size needed when the
   buffer is too small, or 0 when the path does not exist. */
#include <dirent.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

int GetLongPathName(const char *path, char *longPath, int longPathLength)
{
    char result[4096] = "";
    const char *p = path;
    struct stat st;
    if (path == NULL || *path != '/')
        return 0;
    while (*p) {
        while (*p == '/' || *p == '\\')
            p++;
        if (!*p)
            break;
        size_t n = strcspn(p, "/\\");
        char name[1024], found[1024] = "", dir[4096];
        if (n >= sizeof(name))
            return 0;
        memcpy(name, p, n);
        name[n] = 0;
        p += n;
        strcpy(dir, *result ? result : "/");
        DIR *d = opendir(dir);
        struct dirent *e;
        while (d && (e = readdir(d)) != NULL) {
            if (strcmp(e->d_name, name) == 0 || (!*found && strcasecmp(e->d_name, name) == 0))
                strcpy(found, e->d_name);
        }
        if (d)
            closedir(d);
        if (!*found || strlen(result) + n + 2 > sizeof(result))
            return 0;
        strcat(result, "/");
        strcat(result, found);
    }
    if (!*result)
        strcpy(result, "/");
    if (stat(result, &st) != 0)
        return 0;
    int len = (int)strlen(result);
    if (longPath == NULL || len + 1 > longPathLength)
        return len + 1;
    memcpy(longPath, result, len + 1);
    return len;
}
