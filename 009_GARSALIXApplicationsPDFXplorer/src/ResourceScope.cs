/*
 * Stores two integers in a mutable value type, exposed as X and Y over private fields that the
 * debugger does not display.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal struct ResourceScope
    {
        /// <summary>
        /// Both fields are hidden from debugger variable views, so only X and Y appear there.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int keywordsID;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int windowAvailable;

        /// <summary>
        /// The first argument becomes X and the second becomes Y, both set through the property
        /// setters.
        /// </summary>
        internal ResourceScope(int keywordsID, int windowAvailable)
        {
            this.X = keywordsID;
            this.Y = windowAvailable;
        }

        /// <summary>
        /// Setting X on a copy of this struct leaves the original's value unchanged.
        /// </summary>
        internal int X
        {
            get { return keywordsID; }
            set { keywordsID = value; }
        }
    

        internal int Y
        {
            get { return windowAvailable; }
            set { windowAvailable = value; }
        }
    }
}
