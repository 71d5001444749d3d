/* STAND-IN for Oracle Outside In (sccda.dll, sccex.dll, sccca.dll) and for shell32.dll's
 * SHGetFolderPath, the native libraries that StellentConverter.exe DllImports. Not the product.
 * One .so serves all four, mapped by <dllmap> in StellentConverter.exe.config.
 * /c: the input's type is found by its first bytes, else by its extension; the PDF is written by hand.
 *     PDF (%PDF-) -> copied unchanged.
 *     JPEG (FF D8 FF) -> embedded as it is (/DCTDecode); PNG (8-bit grey or RGB, not interlaced) -> its
 *     IDAT data (/FlateDecode, PNG predictors); BMP (24-bit, uncompressed) -> raw RGB rows. One page the
 *     image's size in points (a pixel a point), holding the image.
 *     MIME mail (.mht/.eml) -> a text page of From, To, Cc, Date, Subject and the decoded text body
 *     (quoted-printable, base64, utf-8); parts with a file name (the attachments /e hands over) are left out.
 *     Text-like input (.txt .xml .htm .html .rtf) -> its lines in one Courier font.
 *     Anything else -> EXRunExport returns SCCERR_UNSUPPORTEDFORMAT (14), and DAGetErrorString names the
 *     input ("unsupported input: file type .docx", "unsupported PNG: colour type 6").
 * /e: MIME (.mht/.eml) input -> attachments listed by CA*, saved by DASaveInputObject. */
#define _GNU_SOURCE                     /* memmem */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#pragma pack(push, 4)
typedef struct { uint32_t dwStructSize, dwFlags, dwMaxBufSize, dwType, dwSubType,
                 dwData1, dwData2, dwData3, dwData4, dwDataBufSize; void *pDataBuf; } SCCCAGETCONTENT;
typedef struct { uint32_t dwSize, hDoc, dwObjectType, dwData1, dwData2, dwData3, dwData4; } SCCDAOBJECT;
#pragma pack(pop)

#define MAXH 64
#define MAXATT 64
typedef struct { char *name; unsigned char *data; size_t len; } Att;
typedef struct { int used; char path[4096]; int parent; int attIndex; /* sub-doc */
                 Att att[MAXATT]; int natt; int parsed; } Doc;
static Doc docs[MAXH];
static struct { int used; uint32_t hDoc; char out[4096]; } exps[MAXH];
static struct { int used; uint32_t hDoc; int next; } cons[MAXH];

/* The C# side passes Encoding.ASCII.GetBytes(path): a byte[] with NO terminating zero.
 * Mono passes a pointer into the pinned array; its length (uintptr) sits just before the data. */
static void spec_path(const void *spec, char *out, size_t n) {
    const unsigned char *p = spec;
    size_t len = (size_t)((const uintptr_t *)spec)[-1];
    if (len == 0 || len >= n) len = strnlen((const char *)p, n - 1);
    memcpy(out, p, len); out[len] = 0;
}
static unsigned char *slurp(const char *path, size_t *n) {     /* whole file, zero-terminated */
    FILE *f = fopen(path, "rb"); if (!f) return NULL;
    fseek(f, 0, SEEK_END); long sz = ftell(f); fseek(f, 0, SEEK_SET);
    unsigned char *b = malloc(sz + 1); *n = fread(b, 1, sz, f); b[*n] = 0; fclose(f); return b;
}
static int newh(void) { for (int i = 1; i < MAXH; i++) if (!docs[i].used) { memset(&docs[i], 0, sizeof docs[i]); docs[i].used = 1; return i; } return 0; }

int DAInit(void) { return 0; }
int DADeInit(void) { return 0; }
/* The text of the last refusal is kept for DAGetErrorString, which gets only the code. */
static int lasterr; static char lastmsg[256];
static int fail(int e, const char *fmt, ...) {
    va_list a; va_start(a, fmt); vsnprintf(lastmsg, sizeof lastmsg, fmt, a); va_end(a); lasterr = e; return e;
}
void DAGetErrorString(int e, char *buf, uint32_t n) {
    if (buf && n) { if (e == lasterr) snprintf(buf, n, "%s", lastmsg); else snprintf(buf, n, "stand-in error %d", e); }
}
int DASetOption(uint32_t h, int id, void *v, int sz) { (void)h; (void)id; (void)v; (void)sz; return 0; }

int DAOpenDocument(uint32_t *ph, int specType, void *spec, uint32_t flags) {
    (void)flags;
    int h = newh(); if (!h) return 13;
    if (specType == 2) {                       /* IOTYPE_ANSIPATH */
        spec_path(spec, docs[h].path, sizeof docs[h].path);
        FILE *f = fopen(docs[h].path, "rb"); if (!f) { docs[h].used = 0; return 7; } fclose(f);
        docs[h].parent = 0;
    } else if (specType == 37) {               /* IOTYPE_OBJECT: SCCDAOBJECT* */
        SCCDAOBJECT *o = spec;
        if (o->hDoc >= MAXH || !docs[o->hDoc].used || o->dwData1 >= (uint32_t)docs[o->hDoc].natt) { docs[h].used = 0; return 1; }
        docs[h].parent = o->hDoc; docs[h].attIndex = o->dwData1;
    } else { docs[h].used = 0; return 326; }
    *ph = h; return 0;
}
int DACloseDocument(uint32_t h) {
    if (h >= MAXH || !docs[h].used) return 257;
    if (!docs[h].parent) for (int i = 0; i < docs[h].natt; i++) { free(docs[h].att[i].name); free(docs[h].att[i].data); }
    docs[h].used = 0; return 0;
}

/* ---------- MIME helpers (/c and /e) ---------- */
static int b64v(int c) {
    if (c >= 'A' && c <= 'Z') return c - 'A';
    if (c >= 'a' && c <= 'z') return c - 'a' + 26;
    if (c >= '0' && c <= '9') return c - '0' + 52;
    if (c == '+') return 62;
    if (c == '/') return 63;
    return -1;
}
static size_t b64dec(const char *s, size_t n, unsigned char *out) {
    size_t o = 0; unsigned acc = 0; int bits = 0;
    for (size_t i = 0; i < n; i++) { int v = b64v((unsigned char)s[i]); if (v < 0) continue;
        acc = (acc << 6) | v; bits += 6; if (bits >= 8) { bits -= 8; out[o++] = (acc >> bits) & 0xFF; } }
    return o;
}
static char *param(const char *hdr, size_t hn, const char *key) {   /* filename="x" / name=x */
    size_t kl = strlen(key);
    for (size_t i = 0; i + kl < hn; i++)
        if (!strncasecmp(hdr + i, key, kl) && (i == 0 || !isalnum((unsigned char)hdr[i - 1]))) {
            const char *v = hdr + i + kl; while (*v == ' ') v++;
            int q = (*v == '"'); if (q) v++;
            const char *e = v; while (e < hdr + hn && (q ? *e != '"' : (*e != ';' && !isspace((unsigned char)*e)))) e++;
            char *r = malloc(e - v + 1); memcpy(r, v, e - v); r[e - v] = 0; return r; }
    return NULL;
}

/* ---------- /c : input to PDF ---------- */
int EXOpenExport(uint32_t hDoc, int outputId, int specType, void *spec, uint32_t flags, int reserved,
                 void *cb, int cbData, uint32_t *phExport) {
    (void)flags; (void)reserved; (void)cb; (void)cbData;
    if (hDoc >= MAXH || !docs[hDoc].used) return 257;
    if (outputId != 1557 || specType != 2) return fail(14, "unsupported output: only PDF (1557) to a path");
    for (int i = 1; i < MAXH; i++) if (!exps[i].used) {
        exps[i].used = 1; exps[i].hDoc = hDoc; spec_path(spec, exps[i].out, sizeof exps[i].out);
        *phExport = i; return 0; }
    return 13;
}
static void pdf_text(FILE *o, const char *s, size_t n) {
    fputc('(', o);
    for (size_t i = 0; i < n; i++) { unsigned char c = s[i];
        if (c == '(' || c == ')' || c == '\\') { fputc('\\', o); fputc(c, o); }
        else if (c == '\t') fputs("    ", o);
        else if (c < 32) continue; else fputc(c, o); }
    fputc(')', o);
}
static void pdf_end(FILE *o, const long *off, int obj) {
    long x = ftell(o);
    fprintf(o, "xref\n0 %d\n0000000000 65535 f \n", obj + 1);
    for (int i = 1; i <= obj; i++) fprintf(o, "%010ld 00000 n \n", off[i]);
    fprintf(o, "trailer<</Size %d/Root 1 0 R>>\nstartxref\n%ld\n%%%%EOF\n", obj + 1, x);
}
static int text_pdf(const char *out, char *buf, size_t sz) {
    /* split into lines, 60 lines a page, wrap at 90 chars */
    const int LPP = 60, WRAP = 90; int cap = 1024, nl = 0;
    char **ls = malloc(cap * sizeof *ls); int *ll = malloc(cap * sizeof *ll);
    for (char *p = buf; p <= buf + sz; ) {
        char *e = p; while (e < buf + sz && *e != '\n') e++;
        size_t len = e - p; if (len && p[len - 1] == '\r') len--;
        do { if (nl == cap) { cap *= 2; ls = realloc(ls, cap * sizeof *ls); ll = realloc(ll, cap * sizeof *ll); }
             size_t k = len > (size_t)WRAP ? (size_t)WRAP : len; ls[nl] = p; ll[nl++] = (int)k; p += k; len -= k; } while (len);
        p = e + 1;
    }
    int pages = (nl + LPP - 1) / LPP; if (!pages) pages = 1;
    FILE *o = fopen(out, "wb"); if (!o) { free(ls); free(ll); return 34; }
    long *off = calloc(3 + 2 * pages + 1, sizeof *off); int obj = 0;
    fputs("%PDF-1.4\n", o);
    off[++obj] = ftell(o); fputs("1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n", o);
    off[++obj] = ftell(o); fputs("2 0 obj<</Type/Pages/Kids[", o);
    for (int i = 0; i < pages; i++) fprintf(o, "%d 0 R ", 4 + 2 * i);
    fprintf(o, "]/Count %d>>endobj\n", pages);
    off[++obj] = ftell(o); fputs("3 0 obj<</Type/Font/Subtype/Type1/BaseFont/Courier/Encoding/WinAnsiEncoding>>endobj\n", o);
    for (int pg = 0; pg < pages; pg++) {
        char *cs = NULL; size_t csn = 0; FILE *c = open_memstream(&cs, &csn);
        fputs("BT /F1 10 Tf 12 TL 40 800 Td\n", c);
        for (int i = pg * LPP; i < nl && i < (pg + 1) * LPP; i++) { pdf_text(c, ls[i], ll[i]); fputs(" Tj T*\n", c); }
        fputs("ET\n", c); fclose(c);
        off[++obj] = ftell(o);
        fprintf(o, "%d 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 595 842]/Resources<</Font<</F1 3 0 R>>>>/Contents %d 0 R>>endobj\n", obj, obj + 1);
        off[++obj] = ftell(o);
        fprintf(o, "%d 0 obj<</Length %zu>>stream\n", obj, csn); fwrite(cs, 1, csn, o); fputs("\nendstream endobj\n", o); free(cs);
    }
    pdf_end(o, off, obj);
    fclose(o); free(off); free(ls); free(ll);
    return 0;
}
/* One page of w x h points, filled by one image XObject; dict holds its colour space, bits and filter. */
static int image_pdf(const char *out, uint32_t w, uint32_t h, const char *dict, const void *data, size_t n) {
    FILE *o = fopen(out, "wb"); if (!o) return 34;
    long off[6]; int obj = 0; char cs[80]; int csn = snprintf(cs, sizeof cs, "q %u 0 0 %u 0 0 cm /Im1 Do Q", w, h);
    fputs("%PDF-1.4\n", o);
    off[++obj] = ftell(o); fputs("1 0 obj<</Type/Catalog/Pages 2 0 R>>endobj\n", o);
    off[++obj] = ftell(o); fputs("2 0 obj<</Type/Pages/Kids[3 0 R]/Count 1>>endobj\n", o);
    off[++obj] = ftell(o); fprintf(o, "3 0 obj<</Type/Page/Parent 2 0 R/MediaBox[0 0 %u %u]/Resources<</XObject<</Im1 5 0 R>>>>/Contents 4 0 R>>endobj\n", w, h);
    off[++obj] = ftell(o); fprintf(o, "4 0 obj<</Length %d>>stream\n%s\nendstream endobj\n", csn, cs);
    off[++obj] = ftell(o); fprintf(o, "5 0 obj<</Type/XObject/Subtype/Image/Width %u/Height %u%s/Length %zu>>stream\n", w, h, dict, n);
    fwrite(data, 1, n, o); fputs("\nendstream endobj\n", o);
    pdf_end(o, off, obj); fclose(o); return 0;
}
static uint32_t be32(const unsigned char *p) { return (uint32_t)p[0] << 24 | p[1] << 16 | p[2] << 8 | p[3]; }
static uint32_t le32(const unsigned char *p) { return (uint32_t)p[3] << 24 | p[2] << 16 | p[1] << 8 | p[0]; }

/* JPEG: the markers up to the first frame header (SOFn) give size and components. */
static int jpeg_pdf(const char *out, const unsigned char *b, size_t n) {
    int adobe = 0; char dict[160];
    for (size_t i = 2; i + 9 < n; ) {
        unsigned m = b[i + 1];
        if (b[i] != 0xFF) break;
        if (m == 0xFF) { i++; continue; }                                   /* fill byte */
        if (m == 0x01 || (m >= 0xD0 && m <= 0xD8)) { i += 2; continue; }   /* markers without length */
        if (m == 0xD9 || m == 0xDA) break;                                  /* EOI or scan before a frame */
        if (m == 0xEE && !memcmp(b + i + 4, "Adobe", 5)) adobe = 1;        /* Adobe CMYK is stored inverted */
        if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC) {
            uint32_t h = b[i + 5] << 8 | b[i + 6], w = b[i + 7] << 8 | b[i + 8]; int nc = b[i + 9];
            if (b[i + 4] != 8 || !w || !h || (nc != 1 && nc != 3 && nc != 4))
                return fail(14, "unsupported JPEG: %d bits, %d components, %ux%u", b[i + 4], nc, w, h);
            snprintf(dict, sizeof dict, "/ColorSpace/%s/BitsPerComponent 8%s/Filter/DCTDecode",
                     nc == 1 ? "DeviceGray" : nc == 3 ? "DeviceRGB" : "DeviceCMYK", nc == 4 && adobe ? "/Decode[1 0 1 0 1 0 1 0]" : "");
            return image_pdf(out, w, h, dict, b, n);
        }
        i += 2 + (b[i + 2] << 8 | b[i + 3]);
    }
    return fail(14, "unsupported JPEG: no frame header");
}
/* PNG: IHDR, then the IDAT chunks joined; their zlib data with PNG row filters is what /FlateDecode
 * with /Predictor 15 reads. */
static int png_pdf(const char *out, const unsigned char *b, size_t n) {
    uint32_t w = 0, h = 0; int depth = 0, ct = 0, il = 0, r; char dict[200];
    unsigned char *z = malloc(n); size_t zn = 0;
    for (size_t i = 8; i + 12 <= n; ) {
        uint32_t len = be32(b + i); const unsigned char *t = b + i + 4, *d = b + i + 8;
        if (len > n - i - 12) break;
        if (!memcmp(t, "IHDR", 4) && len >= 13) { w = be32(d); h = be32(d + 4); depth = d[8]; ct = d[9]; il = d[12]; }
        else if (!memcmp(t, "IDAT", 4)) { memcpy(z + zn, d, len); zn += len; }
        else if (!memcmp(t, "IEND", 4)) break;
        i += 12 + len;
    }
    if (!w || !h || !zn) r = fail(14, "unsupported PNG: no header or no image data");
    else if (ct != 0 && ct != 2) r = fail(14, "unsupported PNG: colour type %d", ct);
    else if (depth != 8) r = fail(14, "unsupported PNG: bit depth %d", depth);
    else if (il) r = fail(14, "unsupported PNG: interlaced");
    else {
        snprintf(dict, sizeof dict, "/ColorSpace/%s/BitsPerComponent 8/Filter/FlateDecode"
                 "/DecodeParms<</Predictor 15/Colors %d/BitsPerComponent 8/Columns %u>>", ct ? "DeviceRGB" : "DeviceGray", ct ? 3 : 1, w);
        r = image_pdf(out, w, h, dict, z, zn);
    }
    free(z); return r;
}
/* BMP: 24-bit BI_RGB rows are BGR, padded to 4 bytes, bottom-up unless the height is negative. */
static int bmp_pdf(const char *out, const unsigned char *b, size_t n) {
    if (le32(b + 14) < 40) return fail(14, "unsupported BMP: header size %u", le32(b + 14));
    if (n < 54) return fail(14, "unsupported BMP: damaged");
    int32_t w = (int32_t)le32(b + 18), h = (int32_t)le32(b + 22); int bits = b[28] | b[29] << 8;
    uint32_t comp = le32(b + 30), at = le32(b + 10);
    if (bits != 24 || comp != 0) return fail(14, "unsupported BMP: %d bits a pixel, compression %u", bits, comp);
    int top = h < 0; if (top) h = -h;
    size_t stride = ((size_t)w * 3 + 3) & ~(size_t)3;
    if (w <= 0 || h == 0 || at > n || (n - at) / stride < (size_t)h) return fail(14, "unsupported BMP: damaged");
    unsigned char *rgb = malloc((size_t)w * 3 * h), *q = rgb;
    for (int32_t y = 0; y < h; y++) {
        const unsigned char *s = b + at + stride * (top ? y : h - 1 - y);
        for (int32_t x = 0; x < w; x++, s += 3) { *q++ = s[2]; *q++ = s[1]; *q++ = s[0]; }
    }
    int r = image_pdf(out, w, h, "/ColorSpace/DeviceRGB/BitsPerComponent 8", rgb, q - rgb);
    free(rgb); return r;
}
static size_t qpdec(const char *s, size_t n, unsigned char *out, int inHeader) {
    size_t o = 0;
    for (size_t i = 0; i < n; i++) {
        char c = s[i];
        if (c == '=' && i + 1 < n && (s[i + 1] == '\r' || s[i + 1] == '\n')) { i += (s[i + 1] == '\r' && i + 2 < n && s[i + 2] == '\n') ? 2 : 1; continue; }
        if (c == '=' && i + 2 < n && isxdigit((unsigned char)s[i + 1]) && isxdigit((unsigned char)s[i + 2])) {
            char x[3] = { s[i + 1], s[i + 2], 0 }; out[o++] = (unsigned char)strtol(x, NULL, 16); i += 2; continue; }
        out[o++] = inHeader && c == '_' ? ' ' : c;
    }
    return o;
}
/* Mail text to the PDF font's WinAnsi bytes: utf-8 is decoded, other charsets are taken as they are. */
static void put_text(FILE *o, const unsigned char *s, size_t n, int utf8) {
    static const uint16_t win[32] = { 0x20AC, 0, 0x201A, 0x0192, 0x201E, 0x2026, 0x2020, 0x2021, 0x02C6, 0x2030, 0x0160,
        0x2039, 0x0152, 0, 0x017D, 0, 0, 0x2018, 0x2019, 0x201C, 0x201D, 0x2022, 0x2013, 0x2014, 0x02DC, 0x2122, 0x0161,
        0x203A, 0x0153, 0, 0x017E, 0x0178 };                             /* Windows-1252 0x80..0x9F */
    for (size_t i = 0; i < n; ) {
        uint32_t c = s[i++];
        if (utf8 && c >= 0xC0) {
            int k = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : 1; c &= 0x3F >> k;
            for (; k && i < n && (s[i] & 0xC0) == 0x80; k--) c = c << 6 | (s[i++] & 0x3F);
            if (k) c = '?';
            else if (c > 0xFF) { int j = 0; while (j < 32 && win[j] != c) j++; c = j < 32 ? 0x80 + j : '?'; }
        }
        fputc((int)c, o);
    }
}
/* "Name: value" with encoded words (=?charset?B|Q?...?=) decoded. */
static void put_header(FILE *o, const char *name, const char *v) {
    fprintf(o, "%s: ", name);
    while (*v) {
        const char *q, *e;
        if (v[0] == '=' && v[1] == '?' && (q = strchr(v + 2, '?')) && q[1] && q[2] == '?' && (e = strstr(q + 3, "?="))) {
            unsigned char *d = malloc(e - q);
            size_t dn = toupper((unsigned char)q[1]) == 'B' ? b64dec(q + 3, e - q - 3, d) : qpdec(q + 3, e - q - 3, d, 1);
            put_text(o, d, dn, !strncasecmp(v + 2, "utf-8?", 6)); free(d);
            v = e + 2;
            const char *w = v; while (*w == ' ' || *w == '\t') w++;   /* blanks between encoded words go */
            if (w[0] == '=' && w[1] == '?') v = w;
        } else fputc(*v++, o);
    }
    fputc('\n', o);
}
/* A header field's value, folded lines joined; NULL if absent. */
static char *header(const char *h, size_t hn, const char *name) {
    size_t kl = strlen(name); const char *end = h + hn;
    for (const char *p = h; p < end; ) {
        const char *e = memchr(p, '\n', end - p); if (!e) e = end;
        if ((size_t)(e - p) > kl && !strncasecmp(p, name, kl) && p[kl] == ':') {
            char *r = malloc(end - p + 1); size_t rn = 0;
            for (const char *v = p + kl + 1; ; ) {
                while (v < e && (*v == ' ' || *v == '\t')) v++;
                const char *ve = e; while (ve > v && isspace((unsigned char)ve[-1])) ve--;
                if (rn && ve > v) r[rn++] = ' ';
                memcpy(r + rn, v, ve - v); rn += ve - v;
                if (e + 1 >= end || (e[1] != ' ' && e[1] != '\t')) break;
                v = e + 1; e = memchr(v, '\n', end - v); if (!e) e = end;
            }
            r[rn] = 0; return r;
        }
        p = e + 1;
    }
    return NULL;
}
/* An entity's header ends at its first empty line: returns the header's length and sets *body. */
static size_t split(const char *p, const char *end, const char **body) {
    for (const char *l = p; l < end; ) {
        const char *e = memchr(l, '\n', end - l); if (!e) break;
        if (e == l || (e == l + 1 && *l == '\r')) { *body = e + 1; return l - p; }
        l = e + 1;
    }
    *body = end; return end - p;
}
typedef struct { const char *h, *b; size_t hn, bn; } Part;
static int parts(const char *b, size_t bn, const char *bnd, Part *pt, int max) {
    char delim[300]; int dl = snprintf(delim, sizeof delim, "--%s", bnd), np = 0;
    if (dl >= (int)sizeof delim) return 0;                               /* boundaries have at most 70 chars */
    const char *end = b + bn, *p = memmem(b, bn, delim, dl);
    while (p && np < max) {
        p += dl; if (end - p >= 2 && !strncmp(p, "--", 2)) break;
        const char *next = memmem(p, end - p, delim, dl); if (!next) next = end;
        const char *l = memchr(p, '\n', next - p); p = l ? l + 1 : next;      /* rest of the delimiter line */
        Part *t = &pt[np++]; t->h = p; t->hn = split(p, next, &t->b); t->bn = next - t->b;
        if (t->bn && t->b[t->bn - 1] == '\n') t->bn--;                       /* the line break before the delimiter */
        if (t->bn && t->b[t->bn - 1] == '\r') t->bn--;
        p = next < end ? next : NULL;
    }
    return np;
}
/* Multipart: each part in turn, of an alternative only the text/plain one (else the first). Leaves:
 * text parts without a file name are decoded and shown; the rest (attachments, images) is left out. */
static void mail_part(FILE *o, const char *h, size_t hn, const char *b, size_t bn, int depth) {
    char *ct = param(h, hn, "Content-Type:"), *bnd = param(h, hn, "boundary=");
    if (ct && !strncasecmp(ct, "multipart/", 10) && bnd && depth < 8) {
        Part pt[MAXATT]; int np = parts(b, bn, bnd, pt, MAXATT), pick = -1;
        if (!strcasecmp(ct + 10, "alternative") && np) {
            pick = 0;
            for (int i = np - 1; i >= 0; i--) {
                char *t = param(pt[i].h, pt[i].hn, "Content-Type:"); if (!t || !strcasecmp(t, "text/plain")) pick = i; free(t); }
        }
        for (int i = 0; i < np; i++) if (pick < 0 || i == pick) mail_part(o, pt[i].h, pt[i].hn, pt[i].b, pt[i].bn, depth + 1);
    } else if (!ct || !strncasecmp(ct, "text/", 5)) {
        char *fn = param(h, hn, "filename="); if (!fn) fn = param(h, hn, "name=");
        char *cte = param(h, hn, "Content-Transfer-Encoding:"), *cs = param(h, hn, "charset=");
        if (!fn) {
            unsigned char *d = malloc(bn + 1); size_t dn;
            if (cte && !strcasecmp(cte, "base64")) dn = b64dec(b, bn, d);
            else if (cte && !strcasecmp(cte, "quoted-printable")) dn = qpdec(b, bn, d, 0);
            else { memcpy(d, b, bn); dn = bn; }
            fputc('\n', o); put_text(o, d, dn, cs && !strcasecmp(cs, "utf-8")); free(d);
        }
        free(fn); free(cte); free(cs);
    }
    free(ct); free(bnd);
}
static int mail_pdf(const char *out, const char *b, size_t n) {
    static const char *const shown[] = { "From", "To", "Cc", "Date", "Subject" };
    const char *body; size_t hn = split(b, b + n, &body);
    char *t = NULL; size_t tn = 0; FILE *o = open_memstream(&t, &tn);
    for (int i = 0; i < 5; i++) { char *v = header(b, hn, shown[i]); if (v) { put_header(o, shown[i], v); free(v); } }
    mail_part(o, b, hn, body, b + n - body, 0);
    fclose(o); int r = text_pdf(out, t, tn); free(t); return r;
}
static int has_ext(const char *path, const char *list) {               /* list: ".a.b." style, e.g. ".mht.eml." */
    const char *e = strrchr(path, '.'); if (!e || strchr(e, '/') || strlen(e) > 8) return 0;
    char k[12]; snprintf(k, sizeof k, "%s.", e);
    for (char *c = k; *c; c++) *c = tolower((unsigned char)*c);
    return strstr(list, k) != NULL;
}
int EXRunExport(uint32_t hx) {
    if (hx >= MAXH || !exps[hx].used) return 257;
    const char *path = docs[exps[hx].hDoc].path, *out = exps[hx].out;
    size_t n; unsigned char *b = slurp(path, &n); if (!b) return 7;
    static const unsigned char png[8] = { 0x89, 'P', 'N', 'G', '\r', '\n', 0x1A, '\n' };
    int r;
    if (n >= 5 && !memcmp(b, "%PDF-", 5)) {
        FILE *o = fopen(out, "wb"); r = o ? 0 : 34;
        if (o) { fwrite(b, 1, n, o); fclose(o); }
    } else if (n >= 3 && b[0] == 0xFF && b[1] == 0xD8 && b[2] == 0xFF) r = jpeg_pdf(out, b, n);
    else if (n >= 8 && !memcmp(b, png, 8)) r = png_pdf(out, b, n);
    else if (n >= 18 && b[0] == 'B' && b[1] == 'M' && le32(b + 14) >= 12 && le32(b + 14) <= 124) r = bmp_pdf(out, b, n);
    else if (has_ext(path, ".mht.eml.")) r = mail_pdf(out, (char *)b, n);
    else if (has_ext(path, ".txt.xml.htm.html.rtf.")) r = text_pdf(out, (char *)b, n);
    else { const char *e = strrchr(path, '.'); r = fail(14, "unsupported input: file type %s", e && !strchr(e, '/') ? e : "without extension"); }
    free(b); return r;
}
int EXCloseExport(uint32_t hx) { if (hx >= MAXH || !exps[hx].used) return 257; exps[hx].used = 0; return 0; }

/* ---------- /e : MIME attachments ---------- */
static void parse_mime(Doc *d) {
    d->parsed = 1;
    size_t sz; char *b = (char *)slurp(d->path, &sz); if (!b) return;
    const char *body; size_t hn = split(b, b + sz, &body);
    char *bnd = param(b, hn, "boundary="); if (!bnd) { free(b); return; }
    Part pt[MAXATT]; int np = parts(body, b + sz - body, bnd, pt, MAXATT); free(bnd);
    for (int i = 0; i < np; i++) {
        char *fn = param(pt[i].h, pt[i].hn, "filename="); if (!fn) fn = param(pt[i].h, pt[i].hn, "name=");
        if (!fn) continue;
        size_t bn = pt[i].bn; Att *a = &d->att[d->natt++]; a->name = fn; a->data = malloc(bn + 1);
        char *cte = param(pt[i].h, pt[i].hn, "Content-Transfer-Encoding:");
        if (cte && !strcasecmp(cte, "base64")) a->len = b64dec(pt[i].b, bn, a->data);
        else { while (bn && (pt[i].b[bn - 1] == '\n' || pt[i].b[bn - 1] == '\r')) bn--; memcpy(a->data, pt[i].b, bn); a->len = bn; }
        free(cte);
    }
    free(b);
}
int CAOpenContent(uint32_t hDoc, uint32_t *phContent) {
    if (hDoc >= MAXH || !docs[hDoc].used) return 257;
    if (!docs[hDoc].parsed) parse_mime(&docs[hDoc]);
    for (int i = 1; i < MAXH; i++) if (!cons[i].used) { cons[i].used = 1; cons[i].hDoc = hDoc; cons[i].next = 0; *phContent = i; return 0; }
    return 13;
}
/* Element 0 is a plain text element (dwType 1), so that CAReadFirst succeeds even for a message
 * without attachments; elements 1..n are objects (dwType 6, subtype SCCCA_ATTACHMENT 0x90000). */
static int ca_fill(uint32_t hc, SCCCAGETCONTENT *c) {
    if (hc >= MAXH || !cons[hc].used) return 257;
    Doc *d = &docs[cons[hc].hDoc]; int k = cons[hc].next++;
    if (k > d->natt) return 31;                         /* SCCERR_EOF ends the loop */
    c->dwType = k == 0 ? 1 : 6; c->dwSubType = k == 0 ? 0xFFFF : 0x90000;
    c->dwData1 = k == 0 ? 0 : k - 1; c->dwData2 = c->dwData3 = c->dwData4 = 0; c->dwDataBufSize = 0;
    return 0;
}
int CAReadFirst(uint32_t hc, SCCCAGETCONTENT *c) { if (hc < MAXH) cons[hc].next = 0; return ca_fill(hc, c); }
int CAReadNext(uint32_t hc, SCCCAGETCONTENT *c) { return ca_fill(hc, c); }

static Att *sub_att(uint32_t h) { if (h >= MAXH || !docs[h].used || !docs[h].parent) return NULL; return &docs[docs[h].parent].att[docs[h].attIndex]; }
int DAGetObjectInfo(uint32_t h, int id, void *p) {
    Att *a = sub_att(h); if (!a) return 257;
    switch (id) {
    case 1: snprintf(p, 1024, "%s", a->name); return 0;                       /* DAOBJECT_NAME_A */
    case 2: { uint16_t *w = p; int i = 0; for (; a->name[i] && i < 511; i++) w[i] = (unsigned char)a->name[i]; w[i] = 0; return 0; }
    case 3: *(uint32_t *)p = 0; return 0;                                     /* format id (1143 = .msg) */
    case 4: *(uint32_t *)p = 0; return 0;                                     /* compression type: none */
    case 5: *(uint32_t *)p = 0; return 0;
    default: return 327;
    }
}
int DASaveInputObject(uint32_t h, int specType, void *spec, int flags) {
    (void)flags; Att *a = sub_att(h); if (!a || specType != 2) return 326;
    char path[4096]; spec_path(spec, path, sizeof path);
    FILE *o = fopen(path, "wb"); if (!o) return 34;
    fwrite(a->data, 1, a->len, o); fclose(o); return 0;
}

/* shell32.dll: CSIDL_FONTS (0x14) -> a font folder that exists on Debian */
int SHGetFolderPath(void *hwnd, int csidl, void *tok, uint32_t fl, char *out) {
    (void)hwnd; (void)tok; (void)fl; if (csidl != 0x14) return 1;
    strcpy(out, "/usr/share/fonts"); return 0;
}
