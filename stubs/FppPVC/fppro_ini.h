/* Shared by the stand-ins of the host product's native libraries (FppPVC, FppDAL): reads a key of
   FP_PRO.INI, found as DorraLor.Core finds it: <ApplicationData>/DorraLor/FP_PRO/FP_PRO.INI when it
   is there (under Mono ApplicationData is $XDG_CONFIG_HOME, else ~/.config), else the bare name in
   $WINDIR when it is set, else in the current folder. Section and key names ignore case. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static void fppro_ini_path(char *out, size_t n)
{
    const char *cfg = getenv("XDG_CONFIG_HOME"), *home = getenv("HOME"), *w = getenv("WINDIR");
    if (cfg && *cfg) snprintf(out, n, "%s/DorraLor/FP_PRO/FP_PRO.INI", cfg);
    else snprintf(out, n, "%s/.config/DorraLor/FP_PRO/FP_PRO.INI", home ? home : "");
    FILE *f = fopen(out, "r");
    if (f) { fclose(f); return; }
    if (w && *w) snprintf(out, n, "%s/FP_PRO.INI", w);
    else snprintf(out, n, "FP_PRO.INI");
}

static char *fppro_trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Copies the value of section/key into val (at most n bytes with the terminator); returns 1 when
   found, else 0 with val set to "". */
static int fppro_ini_get(const char *section, const char *key, char *val, size_t n)
{
    char path[1024], line[8192];
    fppro_ini_path(path, sizeof path);
    if (n) val[0] = 0;
    FILE *f = fopen(path, "r");
    if (!f) return 0;
    int in = 0, found = 0;
    while (fgets(line, sizeof line, f)) {
        char *t = fppro_trim(line);
        if (*t == '[') {
            char *e = strchr(t, ']'); if (e) *e = 0;
            in = strcasecmp(fppro_trim(t + 1), section) == 0;
        } else if (in && *t && *t != ';') {
            char *eq = strchr(t, '='); if (!eq) continue;
            *eq = 0;
            if (strcasecmp(fppro_trim(t), key) == 0) {
                snprintf(val, n, "%s", fppro_trim(eq + 1));
                found = 1; break;
            }
        }
    }
    fclose(f);
    return found;
}

/* Copies src into a caller's buffer of n bytes. */
static void fppro_copy(char *dst, int n, const char *src)
{
    if (dst && n > 0) snprintf(dst, (size_t)n, "%s", src ? src : "");
}
