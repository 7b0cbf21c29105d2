/*
 * Stand-in for the Windows profile (INI file) API of kernel32.dll: GetPrivateProfileString,
 * WritePrivateProfileString, GetPrivateProfileSection and GetPrivateProfileSectionNames, as
 * QualeNia's SetupCommonLib/IniFile.cs calls them. It lets IniFile run under Mono on Linux, where
 * Mono maps kernel32.dll to __Internal: build it as a shared library and preload it
 * (LD_PRELOAD=/abs/path/libkernel32.so). Mono marshals CharSet.Auto strings as UTF-8 here, so
 * strings are UTF-8 and sizes count bytes. Section and key names match ignoring case; lines
 * starting with ';' are comments.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The file's lines, each NUL-terminated without its line break; NULL when it can't be read. */
static char **read_lines(const char *path, int *count)
{
    FILE *f = fopen(path, "rb");
    char **lines = NULL;
    char *text;
    long size;
    int n = 0;

    *count = 0;
    if (f == NULL)
        return NULL;
    fseek(f, 0, SEEK_END);
    size = ftell(f);
    fseek(f, 0, SEEK_SET);
    text = malloc(size + 1);
    size = (long)fread(text, 1, size, f);
    fclose(f);
    text[size] = '\0';
    if (strncmp(text, "\xEF\xBB\xBF", 3) == 0)
        memmove(text, text + 3, size - 2);

    lines = malloc(sizeof(char *) * (size + 2));
    for (char *p = text; *p != '\0' || n == 0;) {
        char *end = strchr(p, '\n');
        lines[n++] = p;
        if (end == NULL)
            break;
        *end = '\0';
        p = end + 1;
    }
    *count = n;
    return lines;
}

static void free_lines(char **lines)
{
    if (lines != NULL) {
        free(lines[0]);
        free(lines);
    }
}

/* Trims spaces, tabs and carriage returns in place. */
static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/* The section a header line names, trimmed in place, or NULL for any other line. */
static char *section_name(char *line)
{
    char *s = trim(line);
    char *close;
    if (*s != '[' || (close = strchr(s, ']')) == NULL)
        return NULL;
    *close = '\0';
    return trim(s + 1);
}

/* Splits an entry line "key=value" in place; NULL for a blank line or a comment. */
static char *split_entry(char *line, char **value)
{
    char *s = trim(line);
    char *eq;
    if (*s == '\0' || *s == ';')
        return NULL;
    eq = strchr(s, '=');
    *value = eq != NULL ? (*eq = '\0', trim(eq + 1)) : "";
    return trim(s);
}

/* Appends s and its NUL to a double-NUL-terminated list; returns the list's length so far. */
static unsigned append_item(char *buf, int size, unsigned used, const char *s)
{
    size_t len = strlen(s);
    if (size < 2)
        return 0;
    if (used + len + 2 > (size_t)size) {
        /* Too small: the list is cut, as Windows does, and size - 2 returned. */
        len = used + 2 < (size_t)size ? size - 2 - used : 0;
        memcpy(buf + used, s, len);
        buf[size - 2] = buf[size - 1] = '\0';
        return size - 2;
    }
    memcpy(buf + used, s, len);
    used += len + 1;
    buf[used - 1] = buf[used] = '\0';
    return used;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *buf, int size, const char *file)
{
    int count, in_section = 0;
    char **lines = read_lines(file, &count);
    const char *found = def != NULL ? def : "";
    size_t len;

    for (int i = 0; i < count; i++) {
        char *name = section_name(lines[i]), *value, *k;
        if (name != NULL) {
            in_section = strcasecmp(name, section) == 0;
        } else if (in_section && (k = split_entry(lines[i], &value)) != NULL
                   && strcasecmp(k, key) == 0) {
            found = value;
            break;
        }
    }
    if (size <= 0) {
        free_lines(lines);
        return 0;
    }
    len = strlen(found);
    if (len > (size_t)size - 1)
        len = size - 1;
    memcpy(buf, found, len);
    buf[len] = '\0';
    free_lines(lines);
    return (int)len;
}

unsigned GetPrivateProfileSection(const char *section, char *buf, int size, const char *file)
{
    int count, in_section = 0;
    unsigned used = 0;
    char **lines = read_lines(file, &count);

    if (size >= 2)
        buf[0] = buf[1] = '\0';
    for (int i = 0; i < count; i++) {
        char *name = section_name(lines[i]), *value, *key;
        if (name != NULL) {
            in_section = strcasecmp(name, section) == 0;
        } else if (in_section && (key = split_entry(lines[i], &value)) != NULL) {
            char *item = malloc(strlen(key) + strlen(value) + 2);
            sprintf(item, "%s=%s", key, value);
            used = append_item(buf, size, used, item);
            free(item);
        }
    }
    free_lines(lines);
    return used;
}

unsigned GetPrivateProfileSectionNames(char *buf, int size, const char *file)
{
    int count;
    unsigned used = 0;
    char **lines = read_lines(file, &count);

    if (size >= 2)
        buf[0] = buf[1] = '\0';
    for (int i = 0; i < count; i++) {
        char *name = section_name(lines[i]);
        if (name != NULL)
            used = append_item(buf, size, used, name);
    }
    free_lines(lines);
    return used;
}

/* Sets key in section to value, adding either where missing; a NULL value removes the key. */
int WritePrivateProfileString(const char *section, const char *key, const char *value,
                              const char *file)
{
    int count, in_section = 0, seen_section = 0, done = 0, insert_at = -1;
    char **lines, *copy;
    FILE *f;

    if (section == NULL || key == NULL)
        return 0;
    lines = read_lines(file, &count);
    f = fopen(file, "wb");
    if (f == NULL) {
        free_lines(lines);
        return 0;
    }
    /* Entries go after the last entry of their section. */
    for (int i = 0; i < count; i++) {
        char *v, *name;
        copy = strdup(lines[i]);
        name = section_name(copy);
        if (name != NULL) {
            in_section = strcasecmp(name, section) == 0;
            if (in_section) {
                seen_section = 1;
                insert_at = i;
            }
        } else if (in_section && split_entry(copy, &v) != NULL) {
            insert_at = i;
        }
        free(copy);
    }
    for (int i = 0; i < count; i++) {
        char *v, *k, *name;
        int skip = 0;
        copy = strdup(lines[i]);
        name = section_name(copy);
        if (name != NULL) {
            in_section = strcasecmp(name, section) == 0;
        } else if (in_section && !done && (k = split_entry(copy, &v)) != NULL
                   && strcasecmp(k, key) == 0) {
            if (value != NULL)
                fprintf(f, "%s=%s\n", key, value);
            skip = done = 1;
        }
        free(copy);
        if (!skip && !(i == count - 1 && lines[i][0] == '\0'))
            fprintf(f, "%s\n", lines[i]);
        if (i == insert_at && !done && value != NULL) {
            /* The section ends here without the key. */
            fprintf(f, "%s=%s\n", key, value);
            done = 1;
        }
    }
    if (!seen_section && value != NULL)
        fprintf(f, "[%s]\n%s=%s\n", section, key, value);
    fclose(f);
    free_lines(lines);
    return 1;
}
