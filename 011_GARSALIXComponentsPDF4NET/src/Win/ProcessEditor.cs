using System;
using System.Linq;
using System.Text;
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Represents the table used by Windows to store the font names used by a font.
    /// </summary>
    /// <remarks>
    /// <para>The font name is a property of the TrueType font file and not of the PDF file.</para>
    /// </remarks>
    internal class ProcessEditor : OtfTable
    {
        private string logCollection;				// Name of the font (name ID 6)
        private string outputCache;					// Family name of the font (name ID 1)
        private ushort nextWrapper;				// Format selector
        private ushort lastReason;				// Number of names in the table
        private ushort activeColor;			// Offset (in bytes) from the table start to the start of the name character strings
        private VectorAttribute[] currentLine;	// Name records

        /// <summary>
        /// Create a new table
        /// </summary>
        internal ProcessEditor()
        {
            tag = OtfTableTag.Name;	// set the Tag
            logCollection = outputCache = "";		// Initialize the names to empty
        }

        internal string FormatMenuItem
        {
            get { return logCollection; }
            set { logCollection = value; }
        }
        internal string ResolveMethod
        {
            get { return outputCache; }
            set { outputCache = value; }
        }
        internal ushort OpenTemplate
        {
            get { return nextWrapper; }
            set { nextWrapper = value; }
        }
        internal ushort DeleteWindow
        {
            get { return lastReason; }
            set { lastReason = value; }
        }
        internal ushort QuoteConnection
        {
            get { return activeColor; }
            set { activeColor = value; }
        }
        internal VectorAttribute[] EditContext
        {
            get { return currentLine; }
            set { currentLine = value; }
        }

        /// <summary>
        /// Reads a table data from a font file.
        /// </summary>
        /// <param name="currentSession">Input stream for reading</param>
        /// <param name="valuesDisposed">Size of the table data (0=read data regardless of the size)</param>
        /// <returns>Table object</returns>
        /// <remarks>
        /// Stream must point at the start of the table data
        /// </remarks>
        internal static ProcessEditor ClearBookmark(Stream currentSession, uint valuesDisposed)
        {
            // Remember where the table starts within the stream
            long start = currentSession.Position;

            // The name table is rebuilt from the stream on every call; the two name strings start
            // empty so the checks below can tell whether a record has filled them yet.
            ProcessEditor table = new ProcessEditor();
            // A size of zero skips the bounds check, so IsValid keeps whatever the base class set;
            // a size running past the stream end marks the table invalid but reading still goes
            // on.
            if (valuesDisposed > 0)
                table.IsValid = (start + valuesDisposed) <= currentSession.Length;

            // The three header fields are read in file order: format selector, record count, then
            // the offset of the string storage from the table start.
            table.nextWrapper = ListMethod(currentSession, ref table.isValid);
            table.lastReason = ListMethod(currentSession, ref table.isValid);
            table.activeColor = ListMethod(currentSession, ref table.isValid);

            // Now read all the records
            table.currentLine = new VectorAttribute[table.lastReason];
            // Read all the table records
            for (int i = 0; i < table.lastReason; i++) table.currentLine[i] = VectorAttribute.ClearBookmark(currentSession, 0);

            for (int j = 0; j < table.lastReason; j++)
            {
                int platformId = (int)table.currentLine[j].ResolveComponent;
                ushort nameId = table.currentLine[j].NavigateTreeNode;
                int length = (int)table.currentLine[j].OrderBitmap;
                int offset = (int)table.currentLine[j].QuoteStub;

                // String offsets are relative to the storage area, not to the table. For example,
                // with the table at 1000, storage offset 78 and record offset 20, the string
                // starts at 1098.
                long seek = currentSession.Seek(start + table.activeColor + offset, SeekOrigin.Begin);

                byte[] bytes = new byte[length];
                int read = currentSession.Read(bytes, 0, length);

                string value;
                // Platforms 0 and 3 hold UTF-16 big-endian text, which always has an even byte
                // count. An odd length cannot be UTF-16, so it falls back to the other decoder.
                if ((platformId == 0) || (platformId == 3))
                    value = (length % 2 == 0) ? System.Text.Encoding.BigEndianUnicode.GetString(bytes, 0, bytes.Length) :
                        AssistantEditor.RebuildDeployment.EnableForm(bytes, 0, bytes.Length);
                else
                    value = AssistantEditor.RebuildDeployment.EnableForm(bytes, 0, bytes.Length);

                // Only the first non-empty match for each name ID is kept; later records for the
                // same ID, such as other languages, never overwrite it.
                if (nameId == 1)
                    if (table.outputCache == "")
                        table.outputCache = value;
                if (nameId == 6)
                    if (table.logCollection == "")
                        table.logCollection = value;
                // The loop stops as soon as both names are found, so later records are never
                // seeked to or decoded.
                if (table.outputCache != "" && table.logCollection != "")
                    break;
            }
            // If there is no name ID 6 record, the family name stands in for it; both stay empty
            // if neither ID exists.
            if (table.logCollection == "")
                table.logCollection = table.outputCache;
            // Embedded NUL characters are stripped here. They can come from decoding a string with
            // the wrong width.
            table.logCollection = table.logCollection.Replace("\0", "");
            return table;
        }

    }

    internal class VectorAttribute : OtfTable
    {
        private ushort generatorCache;	// Platform ID
        private ushort keywordsID;  // Platform-specific encoding ID	
        private ushort messageToken;		// Language ID                  
        private ushort handler;		// Name ID                      
        private ushort lastTimer;  // String length in bytes	      
        private ushort dataEnabled;	// String offset (Bytes) from start of value storage

        internal VectorAttribute() { }

        internal ushort ResolveComponent { get { return generatorCache; } set { generatorCache = value; } }
        internal ushort DisableTemplate { get { return keywordsID; } set { keywordsID = value; } }
        internal ushort SortNetwork { get { return messageToken; } set { messageToken = value; } }
        internal ushort NavigateTreeNode { get { return handler; } set { handler = value; } }
        internal ushort OrderBitmap { get { return lastTimer; } set { lastTimer = value; } }
        internal ushort QuoteStub { get { return dataEnabled; } set { dataEnabled = value; } }

        /// <summary>
        /// Read a table NameRecord from a stream
        /// </summary>
        /// <param name="currentSession">Input stream for reading</param>
        /// <param name="valuesDisposed">Size of the record (0)</param>
        /// <returns>Table record</returns>
        /// <remarks>
        /// Stream must point at the start of the table data
        /// </remarks>
        internal static VectorAttribute ClearBookmark(Stream currentSession, int valuesDisposed)
        {
            // Remember where the table starts within the stream
            long start = currentSession.Position;

            VectorAttribute record = new VectorAttribute();
            if (valuesDisposed > 0)
                record.IsValid = (start + valuesDisposed) <= currentSession.Length;

            // The six fields are read in record order as big-endian 16-bit values, 12 bytes per
            // record. The stream ends up just past the record, which the caller's loop depends on.
            record.generatorCache = ListMethod(currentSession, ref record.isValid);
            record.keywordsID = ListMethod(currentSession, ref record.isValid);
            record.messageToken = ListMethod(currentSession, ref record.isValid);
            record.handler = ListMethod(currentSession, ref record.isValid);
            record.lastTimer = ListMethod(currentSession, ref record.isValid);
            record.dataEnabled = ListMethod(currentSession, ref record.isValid);

            return record;
        }
    }
}
