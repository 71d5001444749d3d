/*
 * Hyperlink schemes as returned by HyperlinkClass.ParseTarget, numbered 0 to 8 with HS_Unknown
 * first.
 */
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{
public enum HyperlinkSchemeEnum
{
    HS_Unknown = 0,
    HS_Local = 1,
    HS_Ftp = 2,
    HS_Gopher = 3,
    HS_Http = 4,
    HS_Https = 5,
    HS_File = 6,
    HS_News = 7,
    HS_Mailto = 8,
}

}
