/* Stand-in for the Windows kernel32 profile-string functions (GetPrivateProfileString,
   WritePrivateProfileString, GetPrivateProfileInt) so that INI files read and write under Mono.
   Mono loads it as libkernel32.so through the <dllmap> of the calling assembly's .dll.config.
   A file name without a folder is looked up in $WINDIR when it is set, else in the current folder. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static void resolve(const char *name, char *out, size_t n)
{
    const char *w = getenv("WINDIR");
    if (!strchr(name, '/') && !strchr(name, '\\') && w && *w)
        snprintf(out, n, "%s/%s", w, name);
    else
        snprintf(out, n, "%s", name);
    for (char *p = out; *p; p++) if (*p == '\\') *p = '/';
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s)) s++;
    char *e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
    return s;
}

/* Windows ignores spaces around the section and key names it is given, as around those in the file. */
static const char *clean(const char *s, char *out, size_t n)
{
    if (!s) return NULL;
    snprintf(out, n, "%s", s);
    return trim(out);
}

static char *load(const char *path, long *len)
{
    FILE *f = fopen(path, "rb");
    if (!f) { *len = 0; return NULL; }
    fseek(f, 0, SEEK_END); *len = ftell(f); fseek(f, 0, SEEK_SET);
    char *b = malloc(*len + 1);
    *len = (long)fread(b, 1, *len, f); b[*len] = 0; fclose(f);
    return b;
}

/* Finds key in section; returns the value copied into val (or -1 when absent). */
static int lookup(const char *path, const char *section, const char *key, char *val, size_t n)
{
    char sb[512], kb[512]; section = clean(section, sb, sizeof sb); key = clean(key, kb, sizeof kb);
    long len; char *buf = load(path, &len), *save = NULL;
    if (!buf) return -1;
    int in = 0, found = -1;
    for (char *line = strtok_r(buf, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save)) {
        char *t = trim(line);
        if (*t == '[') {
            char *e = strchr(t, ']'); if (e) *e = 0;
            in = strcasecmp(trim(t + 1), section) == 0;
        } else if (in && *t && *t != ';') {
            char *eq = strchr(t, '='); if (!eq) continue;
            *eq = 0;
            if (strcasecmp(trim(t), key) == 0) { snprintf(val, n, "%s", trim(eq + 1)); found = (int)strlen(val); break; }
        }
    }
    free(buf);
    return found;
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *def,
                                     char *ret, unsigned int size, const char *file)
{
    char path[4096]; resolve(file, path, sizeof path);
    if (!size) return 0;
    if (!section || !key || lookup(path, section, key, ret, size) < 0)
        snprintf(ret, size, "%s", def ? def : "");
    return (unsigned int)strlen(ret);
}

unsigned int GetPrivateProfileInt(const char *section, const char *key, int def, const char *file)
{
    char path[4096], val[64]; resolve(file, path, sizeof path);
    if (lookup(path, section, key, val, sizeof val) < 0) return (unsigned int)def;
    return (unsigned int)atoi(val);
}

int WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    char path[4096]; resolve(file, path, sizeof path);
    char sb[512], kb[512]; section = clean(section, sb, sizeof sb); key = clean(key, kb, sizeof kb);
    long len; char *buf = load(path, &len);
    FILE *out = fopen(path, "wb");
    if (!out) { free(buf); return 0; }
    int in = 0, done = 0, seen = 0;
    char *p = buf;
    while (p && *p) {
        char *nl = strchr(p, '\n'); size_t l = nl ? (size_t)(nl - p + 1) : strlen(p);
        char line[4096]; snprintf(line, sizeof line, "%.*s", (int)l, p);
        char copy[4096]; strcpy(copy, line); char *t = trim(copy);
        if (*t == '[') {
            if (in && !done && key && val) { fprintf(out, "%s=%s\r\n", key, val); done = 1; }
            char *e = strchr(t, ']'); if (e) *e = 0;
            in = strcasecmp(trim(t + 1), section) == 0; if (in) seen = 1;
            if (!(in && !key)) fputs(line, out);
        } else if (in && !key) {
            /* a NULL key removes the whole section */
        } else if (in && !done && strchr(t, '=')) {
            char *eq = strchr(t, '='); *eq = 0;
            if (strcasecmp(trim(t), key) == 0) { if (val) fprintf(out, "%s=%s\r\n", key, val); done = 1; }
            else fputs(line, out);
        } else fputs(line, out);
        p += l;
    }
    if (key && val && !done) {
        if (!seen) fprintf(out, "%s[%s]\r\n", (len && buf[len - 1] != '\n') ? "\r\n" : "", section);
        else if (!in) { /* section seen earlier but closed: append to end as a new block */ fprintf(out, "[%s]\r\n", section); }
        fprintf(out, "%s=%s\r\n", key, val);
    }
    fclose(out); free(buf);
    return 1;
}
