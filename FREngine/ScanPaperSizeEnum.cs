/*
 * Lists scanner paper sizes by fixed numeric codes, written in a mix of decimal and hexadecimal.
 * Apart from SPS_Custom, the codes cover 0 to 0x29 without gaps, and SPS_None at 0 is the default.
 */
namespace FREngine
{
    using System;

    /// <summary>
    /// Enum ScanPaperSizeEnum
    /// </summary>
    public enum ScanPaperSizeEnum
    {
        SPS_A0 = 11,
        SPS_A1 = 12,
        SPS_A2 = 13,
        SPS_A3 = 14,
        SPS_A4 = 15,
        SPS_A5 = 0x10,
        SPS_B1_ISO = 0x11,
        SPS_B2_ISO = 0x12,
        SPS_B3_ISO = 0x13,
        SPS_B4_ISO = 20,
        SPS_B4_JIS = 0x17,
        SPS_B5_ISO = 0x15,
        SPS_B5_JIS = 0x18,
        SPS_B6_ISO = 0x16,
        SPS_B6_JIS = 0x19,
        SPS_C3 = 0x1a,
        SPS_C4 = 0x1b,
        SPS_C5 = 0x1c,
        SPS_C6 = 0x1d,
        /// <summary>
        /// SPS_Custom uses 0xffff, which sits far outside the contiguous range, so the next free
        /// contiguous code is 0x2a.
        /// </summary>
        SPS_Custom = 0xffff,
        SPS_DL = 0x22,
        SPS_Envelope10 = 0x26,
        SPS_Envelope11 = 0x25,
        SPS_Envelope12 = 0x24,
        SPS_Envelope14 = 0x23,
        SPS_Envelope9 = 0x27,
        SPS_EnvelopeCheck = 40,
        SPS_EnvelopeMonarch = 0x29,
        SPS_Executive = 7,
        SPS_Fanfold = 2,
        SPS_Folio = 4,
        SPS_GermanFanfold = 10,
        SPS_GermanLegalFanfold = 9,
        SPS_Legal = 3,
        SPS_Letter = 5,
        SPS_None = 0,
        SPS_QUARTO = 0x21,
        SPS_RA2 = 30,
        SPS_RA3 = 0x1f,
        SPS_RA4 = 0x20,
        SPS_Slide = 6,
        SPS_Statement = 8,
        SPS_Tabloid = 1
    }
}
