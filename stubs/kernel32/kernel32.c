/* Stand-in for the two kernel32 INI calls the mod imports. Mono binds [DllImport("kernel32",
   CharSet = CharSet.Unicode)] to GetPrivateProfileStringW and WritePrivateProfileStringW in
   libkernel32.so beside the assemblies, passing UTF-16 strings. The file is plain UTF-8 text;
   '\' in its path is read as '/'. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *narrow(const uint16_t *w)
{
    size_t n = 0, i;
    char *s, *p;
    if (!w) return NULL;
    while (w[n]) n++;
    s = p = malloc(n * 3 + 1);
    for (i = 0; i < n; i++) {
        unsigned c = w[i];
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | c >> 6); *p++ = (char)(0x80 | (c & 63)); }
        else { *p++ = (char)(0xE0 | c >> 12); *p++ = (char)(0x80 | (c >> 6 & 63)); *p++ = (char)(0x80 | (c & 63)); }
    }
    *p = 0;
    return s;
}

static int widen(const char *s, uint16_t *out, int size)
{
    int n = 0;
    while (*s && n < size - 1) {
        unsigned char c = (unsigned char)*s++;
        unsigned v = c;
        if (c >= 0xE0 && s[0] && s[1]) { v = (c & 15) << 12 | (s[0] & 63) << 6 | (s[1] & 63); s += 2; }
        else if (c >= 0xC0 && s[0]) { v = (c & 31) << 6 | (s[0] & 63); s += 1; }
        out[n++] = (uint16_t)v;
    }
    if (size > 0) out[n] = 0;
    return n;
}

static char *trim(char *s)
{
    char *e;
    while (*s == ' ' || *s == '\t') s++;
    e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n')) *--e = 0;
    return s;
}

/* Reads the file into lines; returns their count (0 when there is no file). */
static int readlines(const char *path, char ***lines)
{
    char buf[4096];
    int n = 0;
    FILE *f = fopen(path, "r");
    *lines = NULL;
    if (!f) return 0;
    while (fgets(buf, sizeof buf, f)) {
        *lines = realloc(*lines, sizeof(char *) * (n + 1));
        (*lines)[n++] = strdup(trim(buf));
    }
    fclose(f);
    return n;
}

static char *filepath(const uint16_t *w)
{
    char *p = narrow(w), *c;
    for (c = p; *c; c++) if (*c == '\\') *c = '/';
    return p;
}

/* The section a line opens, or NULL when it is no section header. */
static char *header(char *line)
{
    size_t n = strlen(line);
    if (n < 2 || line[0] != '[' || line[n - 1] != ']') return NULL;
    line[n - 1] = 0;
    return line + 1;
}

/* Whether the line sets the key; *value then points at its value. */
static int keyline(const char *line, const char *key, const char **value)
{
    const char *eq = strchr(line, '=');
    char name[1024];
    size_t n;
    if (!eq || (n = (size_t)(eq - line)) >= sizeof name) return 0;
    memcpy(name, line, n);
    name[n] = 0;
    if (strcasecmp(trim(name), key) != 0) return 0;
    *value = eq + 1;
    while (**value == ' ') (*value)++;
    return 1;
}

int GetPrivateProfileStringW(const uint16_t *section, const uint16_t *key, const uint16_t *def,
                             uint16_t *ret, int size, const uint16_t *file)
{
    char *path = filepath(file), *sec = narrow(section), *k = narrow(key), *d = narrow(def);
    char **lines;
    const char *value = NULL;
    int n = readlines(path, &lines), i, in = 0, len;
    for (i = 0; i < n; i++) {
        char copy[4096], *h;
        strcpy(copy, lines[i]);
        if ((h = header(copy))) in = sec && strcasecmp(trim(h), sec) == 0;
        else if (in && k && !value && keyline(lines[i], k, &value)) break;
    }
    len = widen(value ? value : (d ? d : ""), ret, size);
    for (i = 0; i < n; i++) free(lines[i]);
    free(lines); free(path); free(sec); free(k); free(d);
    return len;
}

/* Sets a key; a null value deletes the key, a null key the whole section. */
long WritePrivateProfileStringW(const uint16_t *section, const uint16_t *key, const uint16_t *value,
                                const uint16_t *file)
{
    char *path = filepath(file), *sec = narrow(section), *k = narrow(key), *v = narrow(value);
    char **lines;
    int n = readlines(path, &lines), i, in = 0, seen = 0, done = 0;
    FILE *f = fopen(path, "w");
    if (f) {
        for (i = 0; i <= n; i++) {
            char copy[4096], *h = NULL;
            const char *old;
            if (i < n) { strcpy(copy, lines[i]); h = header(copy); }
            if ((i == n || h) && in && k && v && !done) { fprintf(f, "%s=%s\n", k, v); done = 1; }
            if (i == n) break;
            if (h) { in = sec && strcasecmp(trim(h), sec) == 0; seen |= in; }
            if (in && (!k || (!done && keyline(lines[i], k, &old)))) {
                if (k && v) fprintf(f, "%s=%s\n", k, v);
                done = k != NULL;
                continue;
            }
            fprintf(f, "%s\n", lines[i]);
        }
        if (!seen && k && v) fprintf(f, "[%s]\n%s=%s\n", sec, k, v);
        fclose(f);
    }
    for (i = 0; i < n; i++) free(lines[i]);
    free(lines); free(path); free(sec); free(k); free(v);
    return f != NULL;
}
