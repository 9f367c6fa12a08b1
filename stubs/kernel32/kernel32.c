/*
 * Stand-in for the Windows kernel32 INI calls under Mono (libkernel32.so).
 * It holds only the two functions that the IniFile classes import:
 * GetPrivateProfileString and WritePrivateProfileString, with the Windows
 * behaviour their callers rely on: a read gives the value or the default; a
 * write creates file, section and key; a NULL key deletes the section, a NULL
 * value deletes the key. Section and key names match without regard to case,
 * and '\' in a path is a separator like '/'.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **lines; int count; } ini_lines;

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

static ini_lines read_lines(const char *path)
{
    ini_lines ini = { NULL, 0 };
    FILE *f = fopen(path, "r");
    char *line = NULL;
    size_t cap = 0;
    ssize_t len;
    if (!f) return ini;
    while ((len = getline(&line, &cap, f)) != -1) {
        while (len > 0 && (line[len - 1] == '\n' || line[len - 1] == '\r')) line[--len] = '\0';
        ini.lines = realloc(ini.lines, sizeof(char *) * (ini.count + 1));
        ini.lines[ini.count++] = strdup(line);
    }
    free(line);
    fclose(f);
    return ini;
}

static void free_lines(ini_lines *ini)
{
    int i;
    for (i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
}

/* -1 when the line opens no section; else 1 when it opens section name, 0 when another. */
static int is_section(const char *line, const char *name)
{
    char buf[4096], *t, *end;
    strncpy(buf, line, sizeof buf - 1);
    buf[sizeof buf - 1] = '\0';
    t = trim(buf);
    if (*t != '[' || !(end = strchr(t, ']'))) return -1;
    *end = '\0';
    return name != NULL && strcasecmp(trim(t + 1), name) == 0;
}

/* The value part of a line that sets key, or NULL. */
static const char *key_value(const char *line, const char *key)
{
    const char *eq = strchr(line, '=');
    char buf[4096];
    size_t n;
    if (!eq) return NULL;
    n = (size_t)(eq - line);
    if (n >= sizeof buf) return NULL;
    memcpy(buf, line, n);
    buf[n] = '\0';
    return strcasecmp(trim(buf), key) == 0 ? eq + 1 : NULL;
}

/* Index of the line opening section, or -1. */
static int find_section(ini_lines *ini, const char *section)
{
    int i;
    for (i = 0; i < ini->count; i++)
        if (is_section(ini->lines[i], section) == 1) return i;
    return -1;
}

/* Index after the last line of the section that opens at start. */
static int section_end(ini_lines *ini, int start)
{
    int i;
    for (i = start + 1; i < ini->count; i++)
        if (is_section(ini->lines[i], NULL) != -1) break;
    return i;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    char *path = unix_path(filePath);
    ini_lines ini = read_lines(path);
    const char *found = NULL;
    char *value = NULL;
    int start = section ? find_section(&ini, section) : -1, end, i;
    size_t n;

    if (start >= 0 && key) {
        end = section_end(&ini, start);
        for (i = start + 1; i < end && !found; i++)
            found = key_value(ini.lines[i], key);
    }
    value = strdup(found ? found : (def ? def : ""));
    n = strlen(trim(value));
    if (size > 0) {
        if (n > (size_t)size - 1) n = (size_t)size - 1;
        memcpy(retVal, trim(value), n);
        retVal[n] = '\0';
    }
    free(value);
    free_lines(&ini);
    free(path);
    return (int)n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *filePath)
{
    char *path = unix_path(filePath), *line;
    ini_lines ini = read_lines(path);
    int start, end, i, removeFrom = -1, removeTo = -1, insertAt = -1, replace = -1;
    FILE *f;

    if (!section) { free_lines(&ini); free(path); return 0; }
    start = find_section(&ini, section);
    end = start >= 0 ? section_end(&ini, start) : ini.count;

    if (!key) {
        if (start >= 0) { removeFrom = start; removeTo = end; }
    } else if (start >= 0) {
        for (i = start + 1; i < end && replace < 0; i++)
            if (key_value(ini.lines[i], key)) replace = i;
        if (!val && replace >= 0) { removeFrom = replace; removeTo = replace + 1; }
        else if (val && replace < 0) {
            insertAt = end;
            while (insertAt > start + 1 && trim(ini.lines[insertAt - 1])[0] == '\0') insertAt--;
        }
    }

    f = fopen(path, "w");
    if (!f) { free_lines(&ini); free(path); return 0; }
    for (i = 0; i < ini.count; i++) {
        if (i == insertAt) fprintf(f, "%s=%s\n", key, val);
        if (i >= removeFrom && i < removeTo) continue;
        line = ini.lines[i];
        if (i == replace && val) fprintf(f, "%s=%s\n", key, val);
        else fprintf(f, "%s\n", line);
    }
    if (insertAt == ini.count) fprintf(f, "%s=%s\n", key, val);
    if (start < 0 && key && val) fprintf(f, "[%s]\n%s=%s\n", section, key, val);
    fclose(f);
    free_lines(&ini);
    free(path);
    return 1;
}
