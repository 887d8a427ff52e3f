/* Stand-in for the two kernel32 INI functions that IniFile calls (Windows only):
 * GetPrivateProfileString and WritePrivateProfileString, on real INI files.
 * Built with gcc into libkernel32.so, which Mono loads for DllImport("kernel32"). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = '\0';
    return s;
}

/* Reads the whole file; NULL when it does not exist. */
static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    long n;
    char *buf;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(n + 1);
    n = (long)fread(buf, 1, n, f);
    buf[n] = '\0';
    fclose(f);
    return buf;
}

/* Is line a "[section]" header? Then *name points at the section name. */
static int is_section(char *line, char **name)
{
    char *t = trim(line), *end;
    if (*t != '[' || !(end = strchr(t, ']'))) return 0;
    *end = '\0';
    *name = trim(t + 1);
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char *text = read_all(path), *line, *next, *name, *eq;
    const char *found = def ? def : "";
    int in_section = 0, n;
    for (line = text; line && *line; line = next) {
        next = strchr(line, '\n');
        if (next) *next++ = '\0'; else next = line + strlen(line);
        if (is_section(line, &name)) { in_section = strcasecmp(name, section) == 0; continue; }
        if (!in_section || !(eq = strchr(line, '='))) continue;
        *eq = '\0';
        if (strcasecmp(trim(line), key) == 0) {
            char *v = trim(eq + 1);
            size_t len = strlen(v);
            if (len >= 2 && (v[0] == '"' || v[0] == '\'') && v[len - 1] == v[0]) { v[len - 1] = '\0'; v++; }
            found = v;
            break;
        }
    }
    n = (int)strlen(found);
    if (size <= 0) n = 0;
    else if (n > size - 1) n = size - 1;
    if (size > 0) { memcpy(ret, found, n); ret[n] = '\0'; }
    free(text);
    return n;
}

/* Sets key=val in [section], adding the section or key when missing;
 * a NULL val removes the key, a NULL key removes the section. */
long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    char *text = read_all(path), *line, *next, *name, *eq, *copy;
    FILE *out;
    int in_section = 0, done = 0;
    char *tmp = malloc(strlen(path) + 5);
    sprintf(tmp, "%s.tmp", path);
    if (!(out = fopen(tmp, "wb"))) { free(text); free(tmp); return 0; }
    for (line = text; line && *line; line = next) {
        next = strchr(line, '\n');
        if (next) *next++ = '\0'; else next = line + strlen(line);
        copy = strdup(line);
        if (is_section(copy, &name)) {
            if (in_section && !done && key && val) { fprintf(out, "%s=%s\n", key, val); done = 1; }
            in_section = strcasecmp(name, section) == 0;
            free(copy);
            if (!in_section || key) fprintf(out, "%s\n", line);
            continue;
        }
        free(copy);
        if (in_section && !key) continue;
        if (in_section && (eq = strchr(line, '='))) {
            int same;
            copy = strndup(line, eq - line);
            same = strcasecmp(trim(copy), key) == 0;
            free(copy);
            if (same) {
                if (val && !done) fprintf(out, "%s=%s\n", key, val);
                done = 1;
                continue;
            }
        }
        fprintf(out, "%s\n", line);
    }
    if (!done && key && val) {
        if (!in_section) fprintf(out, "[%s]\n", section);
        fprintf(out, "%s=%s\n", key, val);
    }
    fclose(out);
    free(text);
    rename(tmp, path);
    free(tmp);
    return 1;
}
