/* Stand-in for the error-text functions of the PDF-XChange PRO library (xcpro40) that PDFXCp_Error imports. */
#include <stdio.h>
#include <string.h>

static const struct { unsigned code; const char *text; } texts[] = {
    {0x82080001u, "Invalid argument"}, {0x820804B0u, "Not implemented"},
    {0x82082710u, "Document not read"}, {0x82082711u, "Wrong page number"},
    {0x82082715u, "Document has no bookmarks"}, {0x82082717u, "Bookmark item not present"},
    {0x8208271Du, "Invalid image format"}, {0x8208271Eu, "Watermark could not be added"},
    {0x820F0002u, "Invalid file format"}, {0x820F0011u, "Internal error while writing"},
    {0x820F27AAu, "Wrong password"}, {0x820F27ADu, "Document is encrypted"},
};

static int put(const char *s, char *buf, int maxlen)
{
    int n = (int)strlen(s);
    if (buf == NULL || maxlen <= 0) return n + 1;
    snprintf(buf, (size_t)maxlen, "%s", s);
    return n < maxlen ? n : maxlen - 1;
}

int PXCp_Err_FormatErrorCode(int code, char *buf, int maxlen)
{
    char tmp[64];
    for (size_t i = 0; i < sizeof texts / sizeof texts[0]; i++)
        if (texts[i].code == (unsigned)code) return put(texts[i].text, buf, maxlen);
    snprintf(tmp, sizeof tmp, "Unknown error 0x%08X", (unsigned)code);
    return put(tmp, buf, maxlen);
}

int PXCp_Err_FormatFacility(int code, char *buf, int maxlen)
{
    return put(((unsigned)code >> 16 & 0xFFF) == 0x20F ? "PDF parser" : "PDF-XChange PRO", buf, maxlen);
}

int PXCp_Err_FormatSeverity(int code, char *buf, int maxlen)
{
    return put((unsigned)code & 0x80000000u ? "Error" : code ? "Warning" : "Success", buf, maxlen);
}
