/*
 * Declares part of a class, hidden from editor IntelliSense, that holds one static lookup table
 * mapping strings to chars.
 */
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Summary description for BitmapQueue.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public partial class BitmapQueue
    {
        /// <summary>
        /// Static, so all instances share it; it stays null until assigned, so it must be populated
        /// before any lookup.
        /// </summary>
        static System.Collections.Generic.Dictionary<string, char> keywordsID;



    }
}
