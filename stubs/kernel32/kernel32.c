/* Stand-in for kernel32's ini functions (GetPrivateProfileString, WritePrivateProfileString),
 * which Mono lacks. Built into libkernel32.so beside the add-in. Strings arrive as UTF-8. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *buf = malloc(n + 1);
    buf[fread(buf, 1, n, f)] = 0;
    fclose(f);
    return buf;
}

/* Copies the line at p (without its end) into out, trimmed; returns the start of the next line. */
static const char *next_line(const char *p, char *out, size_t size)
{
    const char *end = p + strcspn(p, "\r\n");
    while (p < end && (*p == ' ' || *p == '\t')) p++;
    const char *e = end;
    while (e > p && (e[-1] == ' ' || e[-1] == '\t')) e--;
    size_t n = (size_t)(e - p) < size - 1 ? (size_t)(e - p) : size - 1;
    memcpy(out, p, n);
    out[n] = 0;
    if (*end == '\r') end++;
    if (*end == '\n') end++;
    return end;
}

static int is_section(const char *line, const char *section)
{
    size_t n = strlen(section);
    return line[0] == '[' && strncmp(line + 1, section, n) == 0 && line[n + 1] == ']';
}

/* Returns the value's offset in line when line is "key=value", else -1. */
static int key_value(const char *line, const char *key)
{
    const char *eq = strchr(line, '=');
    if (!eq) return -1;
    size_t n = (size_t)(eq - line);
    while (n > 0 && (line[n - 1] == ' ' || line[n - 1] == '\t')) n--;
    if (n != strlen(key) || strncmp(line, key, n) != 0) return -1;
    const char *v = eq + 1;
    while (*v == ' ' || *v == '\t') v++;
    return (int)(v - line);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *ret, int size, const char *path)
{
    char line[4096];
    const char *value = def ? def : "";
    char *buf = read_all(path);
    int in_section = 0, found = 0;
    if (buf) {
        const char *p = buf;
        if ((unsigned char)p[0] == 0xEF && (unsigned char)p[1] == 0xBB && (unsigned char)p[2] == 0xBF) p += 3;
        while (*p && !found) {
            p = next_line(p, line, sizeof line);
            if (line[0] == '[') in_section = is_section(line, section);
            else if (in_section) {
                int v = key_value(line, key);
                if (v >= 0) { value = line + v; found = 1; }
            }
        }
    }
    snprintf(ret, size, "%s", value);
    free(buf);
    return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    char line[4096];
    char *buf = read_all(path);
    FILE *f = fopen(path, "wb");
    if (!f) { free(buf); return 0; }
    int in_section = 0, done = 0;
    const char *p = buf ? buf : "";
    while (*p) {
        const char *start = p;
        p = next_line(p, line, sizeof line);
        if (line[0] == '[') {
            if (in_section && !done) { fprintf(f, "%s=%s\n", key, val); done = 1; }
            in_section = is_section(line, section);
        } else if (in_section && !done && key_value(line, key) >= 0) {
            fprintf(f, "%s=%s\n", key, val);
            done = 1;
            continue;
        }
        fwrite(start, 1, (size_t)(p - start), f);
        if (p > start && p[-1] != '\n') fputc('\n', f);
    }
    if (!done) {
        if (!in_section) fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, val);
    }
    fclose(f);
    free(buf);
    return 1;
}
