/*
 * Skew-correction sources as distinct powers of two, so they can be ORed; there is no Flags
 * attribute or zero member.
 */
namespace FREngine
{
    public enum CorrectSkewModeEnum
    {
        CSM_CorrectSkewByBlackSquaresHorizontally = 1,
        CSM_CorrectSkewByBlackSquaresVertically = 2,
        CSM_CorrectSkewByHorizontalLines = 4,
        CSM_CorrectSkewByVerticalLines = 8,
        CSM_CorrectSkewByHorizontalText = 0x10,
        CSM_CorrectSkewByVerticalText = 0x20
    }
}
