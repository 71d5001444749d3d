/*
 * Groups code pages into four families, ANSI, OEM, Macintosh and ISO, numbered 0 to 3.
 */
namespace FREngine
{
    public enum CodePageTypeEnum
    {
        CPT_ANSI = 0,
        CPT_OEM = 1,
        CPT_Macintosh = 2,
        CPT_ISO = 3
    }
}
