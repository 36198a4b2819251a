using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Basic constants for use in most projects
    /// </summary>
    public partial class ActivitySite
    {
        #region Class constants
        /// <summary>Towards -infinity</summary>
        internal const int keywordsID = -1 << 20;
        /// <summary>Towards +infinity</summary>
        internal const int windowAvailable = 1 << 20;

        /// <summary>Small amount of floating point</summary>
        internal const double firstCategory = 2.220446049250313E-16;
        /// <summary>Square root of 2, for point distance calculations (when not using squared coordinates)</summary>
        internal const double lastHandler = 1.4142135623730951;

        /// <summary>
        /// One shifted bit, worth 32.
        /// </summary>
        internal const int previousLock = 1 << 5;

        /// <summary>PI</summary>
        internal const float uriSet = (float)Math.PI;

        /// <summary>
        /// Bit counts paired with the masks below. For example, 8 bits gives a scale of 256 and a
        /// mask of 255, and 12 bits gives 4096 and 4095.
        /// </summary>
        internal const int urlCollection = 17;
        internal const int urlLength = 15;
        internal const int firstPropStore = 1 << 8;
        internal const int linePosition = 8;
        internal const int managerCache = 1 << 8;
        /// <summary>
        /// Mask for a single byte lane (255).
        /// </summary>
        internal const int activeWrapper = (1 << 8) - 1;
        internal const int nextUrl = 12;
        internal const int activePropStore = (1 << 12);
        /// <summary>
        /// Mask for the 12-bit fraction (4095).
        /// </summary>
        internal const int rootVariable = (1 << 12) - 1;
        #endregion
    }
}
