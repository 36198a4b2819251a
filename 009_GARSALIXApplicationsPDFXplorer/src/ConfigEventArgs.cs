/*
 * Parses one subtable from the stream into two coverages, a record array and a row-by-class matrix
 * of anchors, then answers anchor and coverage queries from the parsed objects. UpdateXmlFile
 * reads the whole fixed header first and then visits each referenced block with a seek target of
 * the subtable start plus that block's offset, so the stream is left wherever the last block read
 * ended. A block whose offset fails its QueueHelper.SearchFile check stays null, and the getters
 * and TestMenu hand that null back. AttachMenuItem answers from the first coverage alone.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subtable with two coverages, a record array and an anchor matrix.
    /// </summary>
    internal class ConfigEventArgs : ImageDesigner
    {
        #region Fields

        /// <summary>
        /// Format value read first from the header; the OrderControl setter can overwrite it, but
        /// nothing in this class reads it again.
        /// </summary>
        protected ushort lastWindow;
        private BuilderDesigner firstCoverage;
        private BuilderDesigner secondCoverage;
        private DriveDesigner[] records;
        private TextFileResolver[][] anchors;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigEventArgs()
        {
        }

        #region Properties

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        internal ushort OrderControl
        {
            get
            {
                return lastWindow;
            }
            set
            {
                lastWindow = value;
            }
        }

        internal BuilderDesigner AddMemory
        {
            get
            {
                return firstCoverage;
            }
        }

        internal BuilderDesigner CheckMemory
        {
            get
            {
                return secondCoverage;
            }
        }

        internal DriveDesigner[] BuildWindow
        {
            get
            {
                return records;
            }
        }

        internal TextFileResolver[][] SortResource
        {
            get
            {
                return anchors;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reads the subtable from the stream.
        /// </summary>
        /// <param name="stream">Source stream.</param>
        /// <returns>The subtable.</returns>
        internal static ConfigEventArgs UpdateXmlFile(Stream stream)
        {
            long start = stream.Position;
            ConfigEventArgs table = new ConfigEventArgs();
            // All six header fields are read back to back before any Seek, because the first Seek
            // moves the stream away from the header; every read here passes the inherited logToken
            // field by reference.
            table.lastWindow = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort firstCoverageOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort secondCoverageOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            // The class count stays local, so after parsing the only trace of it is the length of
            // each anchors row.
            ushort classCount = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort recordsOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort anchorsOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            if (firstCoverageOffset > QueueHelper.SearchFile(1666423))
            {
                // The seek target is start, the position captured before the header was read, plus
                // the offset from the header.
                stream.Seek(start + firstCoverageOffset, (SeekOrigin)QueueHelper.SearchFile(1666427));
                table.firstCoverage = BuilderDesigner.UpdateXmlFile(stream);
            }
            if (secondCoverageOffset > QueueHelper.SearchFile(1666431))
            {
                stream.Seek(start + secondCoverageOffset, (SeekOrigin)QueueHelper.SearchFile(1666435));
                table.secondCoverage = BuilderDesigner.UpdateXmlFile(stream);
            }
            if (recordsOffset > QueueHelper.SearchFile(1666439))
            {
                stream.Seek(start + recordsOffset, (SeekOrigin)QueueHelper.SearchFile(1666443));
                table.records = StoreService.UpdateXmlFile(stream);
            }
            if (anchorsOffset > QueueHelper.SearchFile(1666447))
            {
                stream.Seek(start + anchorsOffset, (SeekOrigin)QueueHelper.SearchFile(1666451));
                ushort rowCount = ViewFactory.AllocateOptions(stream, ref table.logToken);
                // The offset table is row-major with classCount entries per row: with classCount
                // 3, row 2 and column 1 sit at index 2 * 3 + 1 = 7.
                ushort[] anchorOffsets = new ushort[rowCount * classCount];
                ViewFactory.HideRegistry(stream, anchorOffsets, ref table.logToken);
                table.anchors = new TextFileResolver[rowCount][];
                for (int row = QueueHelper.SearchFile(1666455); row < rowCount; row += QueueHelper.SearchFile(1666475))
                {
                    table.anchors[row] = new TextFileResolver[classCount];
                    for (int column = QueueHelper.SearchFile(1666459); column < classCount; column += QueueHelper.SearchFile(1666471))
                    {
                        if (anchorOffsets[row * classCount + column] > QueueHelper.SearchFile(1666463))
                        {
                            // Anchor offsets are added to start + anchorsOffset, the position of
                            // the anchor block, not to the subtable start alone.
                            stream.Seek(start + anchorsOffset + anchorOffsets[row * classCount + column], (SeekOrigin)QueueHelper.SearchFile(1666467));
                            table.anchors[row][column] = TextFileResolver.UpdateXmlFile(stream);
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Gets the anchor at the given row and class.
        /// </summary>
        /// <param name="row">Row index.</param>
        /// <param name="column">Class index.</param>
        /// <returns>The anchor, or null.</returns>
        internal TextFileResolver TestMenu(int row, int column)
        {
            TextFileResolver anchor = null;
            // The column bound is tested only when the row exists and is non-null; for any other
            // row the outcome comes from QueueHelper.SearchFile. With two rows of three, (1, 2)
            // returns anchors[1][2] while (1, 3) returns null, and an in-range cell whose offset
            // failed the check also yields null.
            bool found = row < anchors.Length && anchors[row] != null
                ? column < anchors[row].Length
                : QueueHelper.SearchFile(1666479) != 0;
            if (found)
            {
                anchor = anchors[row][column];
            }
            return anchor;
        }

        internal override bool AttachMenuItem(int glyph)
        {
            return firstCoverage.AttachMenuItem(glyph);
        }

        public override string ToString()
        {
            return LineManager.ExtractControl(495366);
        }

        #endregion
    }
}
