/* STAND-IN for Oracle Outside In (sccda.dll, sccex.dll, sccca.dll) and for shell32.dll's
 * SHGetFolderPath, the native libraries that StellentConverter.exe DllImports. Not the product.
 * One .so serves all four, mapped by <dllmap> in StellentConverter.exe.config.
 * /c: text-like input -> single-font PDF written by hand.
 * /e: MIME (.mht/.eml) input -> attachments listed by CA*, saved by DASaveInputObject. */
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
static int newh(void) { for (int i = 1; i < MAXH; i++) if (!docs[i].used) { memset(&docs[i], 0, sizeof docs[i]); docs[i].used = 1; return i; } return 0; }

int DAInit(void) { return 0; }
int DADeInit(void) { return 0; }
void DAGetErrorString(int e, char *buf, uint32_t n) { if (buf && n) snprintf(buf, n, "stand-in error %d", e); }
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

/* ---------- /c : text to PDF ---------- */
int EXOpenExport(uint32_t hDoc, int outputId, int specType, void *spec, uint32_t flags, int reserved,
                 void *cb, int cbData, uint32_t *phExport) {
    (void)flags; (void)reserved; (void)cb; (void)cbData;
    if (hDoc >= MAXH || !docs[hDoc].used) return 257;
    if (outputId != 1557 || specType != 2) return 14;   /* only FI_PDF to a path */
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
int EXRunExport(uint32_t hx) {
    if (hx >= MAXH || !exps[hx].used) return 257;
    FILE *in = fopen(docs[exps[hx].hDoc].path, "rb"); if (!in) return 7;
    fseek(in, 0, SEEK_END); long sz = ftell(in); fseek(in, 0, SEEK_SET);
    char *buf = malloc(sz + 1); fread(buf, 1, sz, in); buf[sz] = 0; fclose(in);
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
    FILE *o = fopen(exps[hx].out, "wb"); if (!o) { free(buf); return 34; }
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
    long x = ftell(o);
    fprintf(o, "xref\n0 %d\n0000000000 65535 f \n", obj + 1);
    for (int i = 1; i <= obj; i++) fprintf(o, "%010ld 00000 n \n", off[i]);
    fprintf(o, "trailer<</Size %d/Root 1 0 R>>\nstartxref\n%ld\n%%%%EOF\n", obj + 1, x);
    fclose(o); free(off); free(ls); free(ll); free(buf);
    return 0;
}
int EXCloseExport(uint32_t hx) { if (hx >= MAXH || !exps[hx].used) return 257; exps[hx].used = 0; return 0; }

/* ---------- /e : MIME attachments ---------- */
static int b64v(int c) {
    if (c >= 'A' && c <= 'Z') return c - 'A';
    if (c >= 'a' && c <= 'z') return c - 'a' + 26;
    if (c >= '0' && c <= '9') return c - '0' + 52;
    if (c == '+') return 62;
    if (c == '/') return 63;
    return -1;
}
static size_t b64dec(const char *s, size_t n, unsigned char *out) {
    size_t o = 0; int acc = 0, bits = 0;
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
static void parse_mime(Doc *d) {
    d->parsed = 1;
    FILE *f = fopen(d->path, "rb"); if (!f) return;
    fseek(f, 0, SEEK_END); long sz = ftell(f); fseek(f, 0, SEEK_SET);
    char *b = malloc(sz + 1); fread(b, 1, sz, f); b[sz] = 0; fclose(f);
    char *hend = strstr(b, "\r\n\r\n"); if (!hend) hend = strstr(b, "\n\n"); if (!hend) { free(b); return; }
    char *bnd = param(b, hend - b, "boundary="); if (!bnd) { free(b); return; }
    char delim[300]; snprintf(delim, sizeof delim, "--%s", bnd); free(bnd);
    char *p = strstr(hend, delim);
    while (p && d->natt < MAXATT) {
        p += strlen(delim); if (!strncmp(p, "--", 2)) break;
        char *next = strstr(p, delim); if (!next) break;
        char *ph = p; char *pe = strstr(ph, "\r\n\r\n"); int skip = 4;
        char *pe2 = strstr(ph, "\n\n"); if (!pe || (pe2 && pe2 < pe)) { pe = pe2; skip = 2; }
        if (pe && pe < next) {
            size_t hn = pe - ph;
            char *fn = param(ph, hn, "filename="); if (!fn) fn = param(ph, hn, "name=");
            if (fn) {
                char *body = pe + skip; size_t bn = next - body;
                Att *a = &d->att[d->natt++]; a->name = fn; a->data = malloc(bn + 1);
                char *cte = param(ph, hn, "Content-Transfer-Encoding:");
                if (cte && !strcasecmp(cte, "base64")) a->len = b64dec(body, bn, a->data);
                else { while (bn && (body[bn - 1] == '\n' || body[bn - 1] == '\r')) bn--; memcpy(a->data, body, bn); a->len = bn; }
                free(cte);
            }
        }
        p = next;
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
