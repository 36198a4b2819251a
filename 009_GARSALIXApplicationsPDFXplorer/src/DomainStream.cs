using GARSALIX.Components.PDF4NET;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Class for reading the list of documents assigned to glyph ranges
    /// </summary>
    class DomainStream : ViewFactory
    {
        private WindowConverter[] activeUserData;

        /// <summary>
        /// Create an instance of the class
        /// </summary>
        internal DomainStream()
        {
            this.keywordsCount = QueueHelper.SearchFile(1664503);
        }

        /// <summary>
        /// Create a DomainStream object
        /// </summary>
        /// <param name="keywordsID">The stream to read from</param>
        /// <param name="windowAvailable">The size of the buffer from which the data should be read</param>        
        internal static DomainStream UpdateXmlFile(Stream keywordsID, uint windowAvailable)
        {
            // Record offsets are counted from this position, so it must be taken before any field
            // is read.
            long initialOffset = keywordsID.Position;
            DomainStream self = new DomainStream();
            
            if (windowAvailable > QueueHelper.SearchFile(1664431))
            {
                self.ConnectNode = ((((initialOffset + windowAvailable) > keywordsID.Length) ? 1 : 0) == QueueHelper.SearchFile(1664435));
            }

            ushort clerkReported = AllocateOptions(keywordsID, ref self.logToken);            
            uint profileInitialized = UnregisterAction(keywordsID, ref self.logToken);             

            // The document list starts at initialOffset plus the offset just read, counted from
            // the start of this structure rather than from the current position.
            long currentOffset = keywordsID.Seek(initialOffset + profileInitialized, SeekOrigin.Begin);
            ushort suppressedProcess = AllocateOptions(keywordsID, ref self.logToken);

            self.activeUserData = new WindowConverter[suppressedProcess];
            for (int index = QueueHelper.SearchFile(1664443); index < suppressedProcess; index += QueueHelper.SearchFile(1664451))
            {
                // Every entry gets the same base, so its document offset is relative to the
                // document list. With the structure at 1000, a list offset of 20 and an entry
                // offset of 50, the document is at 1070.
                self.activeUserData[index] =
                    WindowConverter.UpdateXmlFile(keywordsID, (uint)QueueHelper.SearchFile(1664447), (uint)(initialOffset + profileInitialized));
            }
            return self;
        }

        /// <summary>
        /// Gets the document for a glyph
        /// </summary>
        /// <param name="keywordsID">The glyph ID</param>
        /// <returns>Matching document if a mapping exists for the specified identifier; null if no mapping exists</returns>
        internal byte[] CleanWindow(ushort keywordsID)
        {
            for (int x = QueueHelper.SearchFile(1664455); x < this.activeUserData.Length; x += QueueHelper.SearchFile(1664499))
            {
                // Both ends of the range are inclusive, and the first matching entry wins.
                if ((this.activeUserData[x].UpdateNode <= keywordsID) && (this.activeUserData[x].FormatServer >= keywordsID))
                {
                    byte[] localPadding = this.activeUserData[x].CheckDevice;
                    if ((localPadding != null) && (localPadding.Length > QueueHelper.SearchFile(1664467)) &&
                        (localPadding[QueueHelper.SearchFile(1664471)] == QueueHelper.SearchFile(1664475)) && (localPadding[QueueHelper.SearchFile(1664479)]
                        == QueueHelper.SearchFile(1664483)) && (localPadding[QueueHelper.SearchFile(1664487)] == QueueHelper.SearchFile(1664491)))
                    {                                               
                        BitmapEventArgs archive = TemplateResolver.DeployEditor(new MemoryStream(localPadding));
                        localPadding = archive.DisconnectBitmap();
                        // Storing the decoded bytes lets later calls for any glyph in this range
                        // skip decoding, unless the result also begins with the same three bytes.
                        this.activeUserData[x].CheckDevice = localPadding;
                    }

                    return localPadding;
                }

            }
            // Null when no range covers the ID, including when the list is empty.
            return null;
        }
    }
}
