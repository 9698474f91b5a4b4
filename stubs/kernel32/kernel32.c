/* Stand-in for kernel32 on Linux: GetPrivateProfileString in its wide (UTF-16) form, which the
 * program's LanguageHandler calls through P/Invoke. Built by the project file as libkernel32.so
 * beside the executable, where Mono finds "kernel32". As on Windows: [Section] and Key= match
 * case-insensitively, blanks around names and values are trimmed, the default is copied when either
 * is missing, the value is cut at size-1 characters, and the count of characters copied is returned.
 * The file is read as Windows reads one without a byte-order mark: one byte per character in the
 * ANSI code page (Latin-1). */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>

typedef uint16_t wchar;

static size_t wlen(const wchar *s) { size_t n = 0; while (s && s[n]) n++; return n; }

static wchar wlower(wchar c) { return (c >= 'A' && c <= 'Z') || (c >= 0xC0 && c <= 0xDE && c != 0xD7) ? c + 32 : c; }

static int blank(wchar c) { return c == ' ' || c == '\t'; }

/* compares s[0..n) with the NUL-terminated name, ignoring case and surrounding blanks */
static int same(const wchar *s, size_t n, const wchar *name)
{
    while (n && blank(*s)) { s++; n--; }
    while (n && blank(s[n - 1])) n--;
    size_t m = wlen(name);
    if (n != m) return 0;
    for (size_t i = 0; i < n; i++) if (wlower(s[i]) != wlower(name[i])) return 0;
    return 1;
}

static wchar *read_file(const wchar *path, size_t *count)
{
    size_t plen = wlen(path), n = 0;
    char *utf8 = malloc(plen * 3 + 1);
    for (size_t i = 0; i < plen; i++) {
        wchar c = path[i];
        if (c < 0x80) utf8[n++] = (char)c;
        else if (c < 0x800) { utf8[n++] = 0xC0 | (c >> 6); utf8[n++] = 0x80 | (c & 0x3F); }
        else { utf8[n++] = 0xE0 | (c >> 12); utf8[n++] = 0x80 | ((c >> 6) & 0x3F); utf8[n++] = 0x80 | (c & 0x3F); }
    }
    utf8[n] = 0;
    FILE *f = fopen(utf8, "rb");
    free(utf8);
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    unsigned char *bytes = malloc(size > 0 ? size : 1);
    size = (long)fread(bytes, 1, size, f);
    fclose(f);
    wchar *text = malloc(sizeof(wchar) * (size + 1));
    n = 0;
    for (long i = 0; i < size; i++) text[n++] = bytes[i];
    free(bytes);
    *count = n;
    return text;
}

int GetPrivateProfileString(const wchar *section, const wchar *key, const wchar *def, wchar *ret, int size, const wchar *file)
{
    size_t n = 0, vstart = 0, vlen = 0;
    int found = 0, in_section = 0;
    wchar *text = read_file(file, &n);
    static const wchar empty[1] = { 0 };
    const wchar *value = def ? def : empty;
    if (text) {
        for (size_t i = 0; i < n && !found;) {
            size_t end = i;
            while (end < n && text[end] != '\n' && text[end] != '\r') end++;
            size_t s = i;
            while (s < end && blank(text[s])) s++;
            if (s < end && text[s] == '[') {
                size_t close = s + 1;
                while (close < end && text[close] != ']') close++;
                in_section = close < end && same(text + s + 1, close - s - 1, section);
            } else if (in_section) {
                size_t eq = s;
                while (eq < end && text[eq] != '=') eq++;
                if (eq < end && same(text + s, eq - s, key)) {
                    vstart = eq + 1;
                    vlen = end - vstart;
                    while (vlen && blank(text[vstart])) { vstart++; vlen--; }
                    while (vlen && blank(text[vstart + vlen - 1])) vlen--;
                    found = 1;
                }
            }
            i = end + 1;
        }
    }
    if (found) value = text + vstart; else vlen = wlen(value);
    int copied = 0;
    if (size > 0) {
        copied = (int)(vlen < (size_t)size - 1 ? vlen : (size_t)size - 1);
        for (int i = 0; i < copied; i++) ret[i] = value[i];
        ret[copied] = 0;
    }
    free(text);
    return copied;
}
