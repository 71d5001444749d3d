namespace FREngine
{
    using System;

    /// <summary>
    /// Enum ScanPictureModeEnum
    /// </summary>
    public enum ScanPictureModeEnum
    {
        /// <summary>
        /// Zero is SPM_BlackAndWhite; grayscale is 1 and colour is 2.
        /// </summary>
        SPM_BlackAndWhite = 0,
        SPM_Color = 2,
        SPM_Grayscale = 1
    }
}
