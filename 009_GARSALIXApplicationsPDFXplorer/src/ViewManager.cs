/*
 * Holds two string-keyed caches, one of Stream and one of ReferenceAttribute. Both are created
 * empty in the constructor and handed out by reference, so callers add, read and remove entries
 * directly on the shared dictionaries.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ViewManager
    {
        #region fields
        Dictionary<string, Stream> outputRetrievedCache;
        Dictionary<string, ReferenceAttribute> bitmapRetrievedCache;
        #endregion

        #region ctors
        public ViewManager()
        {
            outputRetrievedCache = new Dictionary<string, Stream>();
            bitmapRetrievedCache = new Dictionary<string, ReferenceAttribute>();
        }
        #endregion

        #region public members
        /// <summary>
        /// The same dictionary instance is returned on every call, so changes made by one caller
        /// are seen by every other holder of this ViewManager.
        /// </summary>
        internal Dictionary<string, ReferenceAttribute> SearchFile
        {
            get { return bitmapRetrievedCache; }
        }
        public Dictionary<string, Stream> RebuildToolbar
        {
            get { return outputRetrievedCache; }
        }
        #endregion
    }
}
