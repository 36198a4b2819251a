using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class WindowLoader
    {
        /// <summary>
        /// The full image decoding entry: the image stream with three option flags and an optional
        /// outline layout, giving the decoded image (written from its callers). Its body was about
        /// 135 constants of the hidden tables, and no file shows how the flags map onto the decoding
        /// steps, so it throws.
        /// </summary>
        internal static DriveLayout ExtractControl(ViewEditor keywordsID, bool windowAvailable, bool firstCategory, bool lastHandler, OutlineLayout previousLock)
        {
            throw new NotSupportedException("The image decoding steps are only in the hidden tables, which are absent.");
        }
    }
}
