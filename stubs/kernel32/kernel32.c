/* Stand-in for Windows kernel32's GetPrivateProfileString under Mono (an OS API, not on Linux).
   Reads the INI file for real: [section] key=value, names compared without case.
   Strings come and go as UTF-16 (CharSet.Unicode); the file is read as ASCII/UTF-8. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <stdint.h>

static char *narrow(const uint16_t *w)
{
    size_t n = 0;
    while (w && w[n]) n++;
    char *s = malloc(n + 1);
    for (size_t i = 0; i < n; i++) s[i] = w[i] < 128 ? (char)w[i] : '?';
    s[n] = 0;
    return s;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

static int put(uint16_t *ret, int size, const char *value)
{
    int n = 0;
    if (size <= 0) return 0;
    while (value[n] && n < size - 1) { ret[n] = (unsigned char)value[n]; n++; }
    ret[n] = 0;
    return n;
}

int GetPrivateProfileStringW(const uint16_t *section, const uint16_t *key, const uint16_t *def,
                             uint16_t *ret, int size, const uint16_t *file)
{
    char *sec = narrow(section), *k = narrow(key), *d = narrow(def), *path = narrow(file);
    for (char *p = path; *p; p++) if (*p == '\\') *p = '/';
    int result = -1;
    FILE *f = fopen(path, "r");
    if (f) {
        char line[8192];
        int inSection = 0;
        while (result < 0 && fgets(line, sizeof line, f)) {
            char *t = trim(line);
            if (*t == '[') {
                char *end = strchr(t, ']');
                if (end) *end = 0;
                inSection = strcasecmp(trim(t + 1), sec) == 0;
            } else if (inSection && *t != ';' && *t != '#') {
                char *eq = strchr(t, '=');
                if (eq) {
                    *eq = 0;
                    if (strcasecmp(trim(t), k) == 0) result = put(ret, size, trim(eq + 1));
                }
            }
        }
        fclose(f);
    }
    if (result < 0) result = put(ret, size, d);
    free(sec); free(k); free(d); free(path);
    return result;
}

int GetPrivateProfileString(const uint16_t *section, const uint16_t *key, const uint16_t *def,
                            uint16_t *ret, int size, const uint16_t *file)
{
    return GetPrivateProfileStringW(section, key, def, ret, size, file);
}
