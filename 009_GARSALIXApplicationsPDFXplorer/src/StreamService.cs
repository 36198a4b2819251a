/*
 * Parses the same layout as ConfigEventArgs, two coverages, a record array and a row-by-class
 * anchor matrix, but keeps the class count in a field exposed by CopyConnection. UpdateXmlFile
 * reads the six header fields, then seeks to each block whose offset passes its
 * QueueHelper.SearchFile check, computing every target from the subtable start. A block that fails
 * the check leaves its field null. FormatFunction returns one anchor from the matrix, and
 * AttachMenuItem answers from the first coverage.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subtable with two coverages, a record array and an anchor matrix.
    /// </summary>
    internal class StreamService : ImageDesigner
    {
        #region Fields

        protected ushort lastWindow;
        private BuilderDesigner firstCoverage;
        private BuilderDesigner secondCoverage;
        /// <summary>
        /// Stored from the header before the anchor block is parsed, because it sets both the
        /// offset table size and every row's length.
        /// </summary>
        private int classCount;
        private DriveDesigner[] records;
        private TextFileResolver[][] anchors;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public StreamService()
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

        internal BuilderDesigner ListDrive
        {
            get
            {
                return firstCoverage;
            }
        }

        internal BuilderDesigner FormatCondition
        {
            get
            {
                return secondCoverage;
            }
        }

        internal int CopyConnection
        {
            get
            {
                return classCount;
            }
        }

        internal DriveDesigner[] PublishMemory
        {
            get
            {
                return records;
            }
        }

        internal TextFileResolver[][] ShowView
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
        internal static StreamService UpdateXmlFile(Stream stream)
        {
            long start = stream.Position;
            StreamService table = new StreamService();
            // No Seek happens until all six header values are in hand, since the first Seek leaves
            // the header.
            table.lastWindow = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort firstCoverageOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort secondCoverageOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            table.classCount = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort recordsOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort anchorsOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            if (firstCoverageOffset > QueueHelper.SearchFile(1666291))
            {
                stream.Seek(start + firstCoverageOffset, (SeekOrigin)QueueHelper.SearchFile(1666295));
                table.firstCoverage = BuilderDesigner.UpdateXmlFile(stream);
            }
            if (secondCoverageOffset > QueueHelper.SearchFile(1666299))
            {
                stream.Seek(start + secondCoverageOffset, (SeekOrigin)QueueHelper.SearchFile(1666303));
                table.secondCoverage = BuilderDesigner.UpdateXmlFile(stream);
            }
            if (recordsOffset > QueueHelper.SearchFile(1666307))
            {
                stream.Seek(start + recordsOffset, (SeekOrigin)QueueHelper.SearchFile(1666311));
                // StoreService reads the records from the seek target and bases each record's
                // anchor offset on that same position.
                table.records = StoreService.UpdateXmlFile(stream);
            }
            if (anchorsOffset > QueueHelper.SearchFile(1666315))
            {
                stream.Seek(start + anchorsOffset, (SeekOrigin)QueueHelper.SearchFile(1666319));
                ushort rowCount = ViewFactory.AllocateOptions(stream, ref table.logToken);
                // With rowCount 4 and classCount 3 the table holds 12 offsets, and row r, column c
                // sits at r * 3 + c.
                ushort[] anchorOffsets = new ushort[rowCount * table.classCount];
                ViewFactory.HideRegistry(stream, anchorOffsets, ref table.logToken);
                table.anchors = new TextFileResolver[rowCount][];
                // A row is created for every index the loop visits even if all its offsets fail
                // the check, so such a row holds only nulls.
                for (int row = QueueHelper.SearchFile(1666323); row < rowCount; row += QueueHelper.SearchFile(1666343))
                {
                    table.anchors[row] = new TextFileResolver[table.classCount];
                    for (int column = QueueHelper.SearchFile(1666327); column < table.classCount; column += QueueHelper.SearchFile(1666339))
                    {
                        if (anchorOffsets[row * table.classCount + column] > QueueHelper.SearchFile(1666331))
                        {
                            // The target adds the entry to start + anchorsOffset; with start 500,
                            // anchorsOffset 60 and entry 8 it is 568.
                            stream.Seek(start + anchorsOffset + anchorOffsets[row * table.classCount + column], (SeekOrigin)QueueHelper.SearchFile(1666335));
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
        internal TextFileResolver FormatFunction(int row, int column)
        {
            TextFileResolver anchor = null;
            // A row past the end or null takes its answer from QueueHelper.SearchFile; a valid row
            // checks the column against that row's length, and an in-range cell whose offset
            // failed the check still returns null.
            bool found = row < anchors.Length && anchors[row] != null
                ? column < anchors[row].Length
                : QueueHelper.SearchFile(1666347) != 0;
            if (found)
            {
                anchor = anchors[row][column];
            }
            return anchor;
        }

        internal override bool AttachMenuItem(int glyph)
        {
            // The second coverage plays no part here; only firstCoverage decides.
            return firstCoverage.AttachMenuItem(glyph);
        }

        public override string ToString()
        {
            return LineManager.ExtractControl(495192);
        }

        #endregion
    }
}
