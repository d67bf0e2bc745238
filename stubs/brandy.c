/*
 * Stand-in for the maker's native brand libraries (brandyexnu-14.0.dll, brandyexu-14.0.dll,
 * brandyexbu-14.0.dll), which can't be had. The build compiles this file once per library, with
 * BRANDY_LIBRARY set to its name, into lib<name>.so beside the assemblies that call it.
 *
 * Each library reads its brand description from the plain key=value file named by the
 * environment variable <NAME>_FILE, NAME being the library's name up to the '-' in upper case
 * (BRANDYEXNU_FILE, BRANDYEXU_FILE, BRANDYEXBU_FILE). Keys: application, registry_key, logo_id,
 * logo, clock_text, clock_back (COLORREF 0x00BBGGRR), lang, first_lang, component,
 * install_product_type, and path_<code> for each GetBrandPath code (e.g. path_261).
 * The file is read on the first call and kept until FreeResources. A missing file or key, or a
 * value longer than the caller's buffer, makes the call fail (0 / FALSE).
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { char *key; char *value; } entry;

static entry *entries;
static int entry_count;
static int loaded;

static void load(void)
{
    char name[64], line[4096];
    int i;
    if (loaded)
        return;
    loaded = 1;
    for (i = 0; BRANDY_LIBRARY[i] && BRANDY_LIBRARY[i] != '-' && i < 50; i++)
        name[i] = (char)toupper((unsigned char)BRANDY_LIBRARY[i]);
    strcpy(name + i, "_FILE");
    const char *path = getenv(name);
    FILE *f = path ? fopen(path, "r") : NULL;
    if (!f)
        return;
    while (fgets(line, sizeof line, f)) {
        char *eq = strchr(line, '=');
        if (!eq || line[0] == '#')
            continue;
        *eq = 0;
        line[strcspn(line, "\r\n")] = 0;
        eq[1 + strcspn(eq + 1, "\r\n")] = 0;
        entries = realloc(entries, (entry_count + 1) * sizeof(entry));
        entries[entry_count].key = strdup(line);
        entries[entry_count].value = strdup(eq + 1);
        entry_count++;
    }
    fclose(f);
}

static const char *lookup(const char *key)
{
    int i;
    load();
    for (i = 0; i < entry_count; i++)
        if (strcmp(entries[i].key, key) == 0)
            return entries[i].value;
    return NULL;
}

/* Copies a UTF-8 value into a UTF-16 buffer of len characters, terminator included. */
static uint8_t copy_string(const char *key, uint16_t *buffer, int len)
{
    const unsigned char *s = (const unsigned char *)lookup(key);
    int n = 0;
    if (!s || !buffer)
        return 0;
    while (*s) {
        uint32_t c = *s++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more)
            c &= 0x3F >> more;
        for (; more > 0 && (*s & 0xC0) == 0x80; more--)
            c = (c << 6) | (*s++ & 0x3F);
        if (n + (c > 0xFFFF ? 2 : 1) >= len)
            return 0;
        if (c > 0xFFFF) {
            c -= 0x10000;
            buffer[n++] = (uint16_t)(0xD800 | (c >> 10));
            c = 0xDC00 | (c & 0x3FF);
        }
        buffer[n++] = (uint16_t)c;
    }
    buffer[n] = 0;
    return 1;
}

static int read_number(const char *key, unsigned long *number)
{
    const char *value = lookup(key);
    char *end;
    if (!value || !*value)
        return 0;
    *number = strtoul(value, &end, 0);
    return *end == 0;
}

uint8_t GetID(uint8_t *id)
{
    unsigned long n;
    if (!read_number("logo_id", &n))
        return 0;
    *id = (uint8_t)n;
    return 1;
}

uint8_t GetRegistryKey(uint16_t *str, int len) { return copy_string("registry_key", str, len); }
uint8_t GetApplication(uint16_t *str, int len) { return copy_string("application", str, len); }
uint8_t GetLogoEx(uint16_t *str, int len) { return copy_string("logo", str, len); }
uint8_t GetLang(uint16_t *str, int len) { return copy_string("lang", str, len); }
uint8_t GetFirstLang(uint16_t *str, int len) { return copy_string("first_lang", str, len); }

uint8_t GetBrandPath(int csidl_brand, uint16_t *str, int len)
{
    char key[32];
    snprintf(key, sizeof key, "path_%d", csidl_brand);
    return copy_string(key, str, len);
}

uint8_t GetClockColor(uint32_t *text, uint32_t *back)
{
    unsigned long t, b;
    if (!read_number("clock_text", &t) || !read_number("clock_back", &b))
        return 0;
    *text = (uint32_t)t;
    *back = (uint32_t)b;
    return 1;
}

int32_t GetComponent(uint8_t *component)
{
    unsigned long n;
    if (!read_number("component", &n))
        return 0;
    *component = (uint8_t)n;
    return 1;
}

int32_t GetInstallProductType(int32_t *type)
{
    unsigned long n;
    if (!read_number("install_product_type", &n))
        return 0;
    *type = (int32_t)n;
    return 1;
}

uint8_t FreeResources(void)
{
    int i;
    for (i = 0; i < entry_count; i++) {
        free(entries[i].key);
        free(entries[i].value);
    }
    free(entries);
    entries = NULL;
    entry_count = 0;
    loaded = 0;
    return 1;
}
