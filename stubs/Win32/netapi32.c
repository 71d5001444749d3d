/* Stand-in for netapi32.dll (Windows) under Mono on Linux: NetWkstaUserGetInfo (level 1) and NetApiBufferFree.
   The logged-on user is the process's user; a local account's logon domain and server are this machine.
   Strings are UTF-16 (CharSet.Unicode). */
#include <pwd.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef struct { uint16_t *username, *logon_domain, *oth_domains, *logon_server; } WKSTA_USER_INFO_1;

static uint16_t *utf16(const char *s, char **pool)
{
    uint16_t *out = (uint16_t *)*pool;
    size_t n = strlen(s);
    for (size_t i = 0; i < n; i++) out[i] = (unsigned char)s[i];
    out[n] = 0;
    *pool += (n + 1) * sizeof(uint16_t);
    return out;
}

int NetWkstaUserGetInfo(const uint16_t *reserved, uint32_t level, void **bufptr)
{
    char host[256] = "", server[260] = "\\\\";
    struct passwd *pw = getpwuid(geteuid());
    const char *user = pw ? pw->pw_name : getenv("USER");
    if (level != 1) return 124; /* ERROR_INVALID_LEVEL */
    if (user == NULL) return 2221; /* NERR_UserNotFound */
    gethostname(host, sizeof host - 1);
    host[strcspn(host, ".")] = 0;
    strncat(server, host, sizeof server - 3);
    size_t size = sizeof(WKSTA_USER_INFO_1) + (strlen(user) + 2 * strlen(host) + 6) * sizeof(uint16_t) + 8;
    WKSTA_USER_INFO_1 *info = (WKSTA_USER_INFO_1 *)calloc(1, size);
    if (info == NULL) return 8; /* ERROR_NOT_ENOUGH_MEMORY */
    char *pool = (char *)(info + 1);
    info->username = utf16(user, &pool);
    info->logon_domain = utf16(host, &pool);
    info->oth_domains = utf16("", &pool);
    info->logon_server = utf16(server, &pool);
    *bufptr = info;
    return 0;
}

int NetApiBufferFree(void *buffer)
{
    free(buffer);
    return 0;
}
