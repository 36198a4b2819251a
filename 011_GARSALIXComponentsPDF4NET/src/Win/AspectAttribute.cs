using System;
using System.Linq;
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Scalable Vector Graphics (SVG) OpenType Table
    /// </summary>
    internal class AspectAttribute : OtfTable
    {
        private LineLoader[] keywordsInstance;			/// document list	

        internal AspectAttribute()
        {
            tag = OtfTableTag.Svg;
        }

        /// <summary>
        /// Read Table data from a FontStream 
        /// </summary>
        /// <param name="currentSession">FontStream to read from</param>
        /// <param name="valuesDisposed">Size of the table in bytes (0=ignore)</param>
        /// <returns>SVG table object</returns>
        internal static AspectAttribute ClearBookmark(Stream currentSession, uint valuesDisposed)
        {
            // Remember where the table starts within the stream
            long start = currentSession.Position;

            AspectAttribute table = new AspectAttribute();
            if (valuesDisposed > 0)
                table.IsValid = (start + valuesDisposed) <= currentSession.Length;

            // The version is read only to move past it and is never checked.
            ushort svgversion = ListMethod(currentSession, ref table.isValid); 	// Version Number of the SVG table (should be zero)
            uint svgDocumentListOffset = JoinAction(currentSession, ref table.isValid); // Offset (in bytes) from the beginning of the SVG Table to the SVG Documenet list   

            // The document list offset is measured from the start of the SVG table, not from the
            // start of the stream.
            long seek = currentSession.Seek(start + svgDocumentListOffset, SeekOrigin.Begin);
            ushort count = ListMethod(currentSession, ref table.isValid);
            table.keywordsInstance = new LineLoader[count];
            // Read all the table doclist entries
            for (int i = 0; i < count; i++)
                table.keywordsInstance[i] = LineLoader.ClearBookmark(currentSession, 0, (uint)(start + svgDocumentListOffset));

            return table;
        }

        /// <summary>
        /// Get a byte[] for a glypID in the document index.
        /// </summary>
        /// <param name="currentSession">Glyph ID</param>
        /// <returns>Byte array of Uncompressed Gzip data or null</returns>
        internal byte[] IncreaseDeployment(ushort currentSession)
        {
            // This is a linear scan; the first entry whose inclusive glyph range holds the ID
            // wins, so overlapping ranges resolve to the earlier entry.
            for (int i = 0; i < keywordsInstance.Length; i++)
            {
                if (keywordsInstance[i].CheckNetwork <= currentSession && currentSession <= keywordsInstance[i].EditActivity)
                {
                    byte[] bytes = keywordsInstance[i].UncheckMenu;

                    // The first three bytes are checked against the gzip magic number and the
                    // deflate method byte before the data is decompressed.
                    if (bytes != null && bytes.Length > 3 && bytes[0] == 0x1F && bytes[1] == 0x8B && bytes[2] == 0x08) // is it gzip
                    { //It is a Zip compressed SVG document
                        bytes = TextFileToken.ConnectDisk(new MemoryStream(bytes)).ToArray(); // Uncompress the bytes
                        // The decompressed bytes replace the stored ones, so each document is
                        // inflated at most once and later calls return the cached plain data.
                        keywordsInstance[i].UncheckMenu = bytes;
                    }

                    return bytes;
                }
            }

            return null; // no match found
        }

    }

    internal class LineLoader : OtfTable
    {
        private ushort nextNode;	/// First glypID in range	
        private ushort currentVariable;   /// Last glypID in range, should be >= startGlypID
        private byte[] logInstance; /// SVG document data
        internal LineLoader()
        {
            tag = OtfTableTag.Svg;
        }

        internal ushort CheckNetwork
        {
            get { return nextNode; }
        }
        internal ushort EditActivity
        {
            get { return currentVariable; }
        }
        internal byte[] UncheckMenu
        {
            get { return logInstance; }
            set { logInstance = value; }
        }

        /// <summary>
        /// Read an SVG DocumentIndexEntry from a FontStream
        /// </summary>
        /// <param name="currentSession">FontStream to read from</param>
        /// <param name="valuesDisposed">Size of the doc (0=ignore)</param>
        /// <param name="urlDisposed">Where the doc list starts</param>
        /// <returns>DocIndexEntry</returns>
        internal static LineLoader ClearBookmark(Stream currentSession, uint valuesDisposed, uint urlDisposed)
        {
            // Remember where the doc list starts within the stream
            long start = currentSession.Position;
            LineLoader entry = new LineLoader();
            if (valuesDisposed > 0)
                entry.IsValid = (start + valuesDisposed) <= currentSession.Length;

            entry.nextNode = ListMethod(currentSession, ref entry.isValid);
            entry.currentVariable = ListMethod(currentSession, ref entry.isValid);
            uint svgDocumentOffset = JoinAction(currentSession, ref entry.isValid);
            uint svgDocumentLength = JoinAction(currentSession, ref entry.isValid);
            // The stream position after the 12-byte entry is saved, so the caller can read the
            // next entry after the seek to the document body.
            long oldstreampos = currentSession.Position;
            // For example, with the list at 500 and a document offset of 40, the document starts
            // at 540.
            long docStart = (long)urlDisposed + svgDocumentOffset;
            // A document that would run past the stream end is not read; its data stays null and
            // the entry is marked invalid.
            if (docStart + svgDocumentLength <= currentSession.Length)
            {
                entry.logInstance = new byte[svgDocumentLength];
                currentSession.Seek(docStart, SeekOrigin.Begin);
                currentSession.Read(entry.logInstance, 0, (int)svgDocumentLength);
            }
            else
                entry.isValid = false;
            // The position is restored to just past this entry whether or not the document was
            // read.
            currentSession.Position = oldstreampos;
            return entry;
        }
    }
}
