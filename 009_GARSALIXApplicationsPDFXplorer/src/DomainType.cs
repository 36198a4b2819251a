/*
 * Parses a subtable whose anchors form a three-level tree: items, each holding components, each
 * holding one anchor per class. UpdateXmlFile reads the fixed header first, then resolves the two
 * coverages and the record array by seeking from the subtable start, and finally walks the anchor
 * block item by item. The class count read from the header sizes every innermost array and is kept
 * in sessionCache, exposed through CopyConnection. OrderDockingPane reads a single anchor back,
 * and AttachMenuItem asks the first coverage.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Subtable with two coverages, a record array and nested anchor matrices.
    /// </summary>
    internal class DomainType : ImageDesigner
    {
        #region Fields

        protected ushort lastWindow;
        /// <summary>
        /// Class count from the header; setting it through CopyConnection after parsing does not
        /// resize the anchor arrays already built.
        /// </summary>
        protected int sessionCache;
        private BuilderDesigner firstCoverage;
        private BuilderDesigner secondCoverage;
        private DriveDesigner[] records;
        private TextFileResolver[][][] anchors;

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public DomainType()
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

        /// <summary>
        /// Gets or sets the class count.
        /// </summary>
        internal int CopyConnection
        {
            get
            {
                return sessionCache;
            }
            set
            {
                sessionCache = value;
            }
        }

        internal BuilderDesigner ListDrive
        {
            get
            {
                return firstCoverage;
            }
        }

        internal BuilderDesigner PublishCondition
        {
            get
            {
                return secondCoverage;
            }
        }

        internal DriveDesigner[] PublishMemory
        {
            get
            {
                return records;
            }
        }

        internal TextFileResolver[][][] OrderWindow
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
        internal static DomainType UpdateXmlFile(Stream stream)
        {
            long start = stream.Position;
            DomainType table = new DomainType();
            table.lastWindow = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort firstCoverageOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort secondCoverageOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            // Read as a ushort and widened to int; it has to be set here, before the anchor block,
            // because every inner array and offset table below is sized by it.
            table.sessionCache = ViewFactory.AllocateOptions(stream, ref table.logToken);
            ushort recordsOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            // All header fields are read before the first Seek, since each Seek leaves the header
            // behind.
            ushort anchorsOffset = ViewFactory.AllocateOptions(stream, ref table.logToken);
            if (firstCoverageOffset > QueueHelper.SearchFile(1666351))
            {
                stream.Seek(start + firstCoverageOffset, (SeekOrigin)QueueHelper.SearchFile(1666355));
                table.firstCoverage = BuilderDesigner.UpdateXmlFile(stream);
            }
            if (secondCoverageOffset > QueueHelper.SearchFile(1666359))
            {
                stream.Seek(start + secondCoverageOffset, (SeekOrigin)QueueHelper.SearchFile(1666363));
                table.secondCoverage = BuilderDesigner.UpdateXmlFile(stream);
            }
            if (recordsOffset > QueueHelper.SearchFile(1666367))
            {
                stream.Seek(start + recordsOffset, (SeekOrigin)QueueHelper.SearchFile(1666371));
                table.records = StoreService.UpdateXmlFile(stream);
            }
            if (anchorsOffset > QueueHelper.SearchFile(1666375))
            {
                // The anchor block starts with an item count followed by one offset per item, each
                // added to start + anchorsOffset.
                stream.Seek(start + anchorsOffset, (SeekOrigin)QueueHelper.SearchFile(1666379));
                ushort itemCount = ViewFactory.AllocateOptions(stream, ref table.logToken);
                ushort[] itemOffsets = new ushort[itemCount];
                ViewFactory.HideRegistry(stream, itemOffsets, ref table.logToken);
                table.anchors = new TextFileResolver[itemCount][][];
                for (int item = QueueHelper.SearchFile(1666383); item < itemCount; item += QueueHelper.SearchFile(1666415))
                {
                    // Each item's data is reached by adding its item offset to the anchor block
                    // position; unlike anchor entries, item offsets are not compared against a
                    // QueueHelper.SearchFile value before seeking.
                    stream.Seek(start + anchorsOffset + itemOffsets[item], (SeekOrigin)QueueHelper.SearchFile(1666387));
                    // Each item has its own component count, so the inner arrays can differ in
                    // length from one item to the next.
                    ushort componentCount = ViewFactory.AllocateOptions(stream, ref table.logToken);
                    table.anchors[item] = new TextFileResolver[componentCount][];
                    // Offsets within an item are row-major by component with sessionCache entries
                    // per row: with sessionCache 2, component 3 and column 1 sit at index 3 * 2 +
                    // 1 = 7.
                    ushort[] anchorOffsets = new ushort[componentCount * table.sessionCache];
                    ViewFactory.HideRegistry(stream, anchorOffsets, ref table.logToken);
                    for (int component = QueueHelper.SearchFile(1666391); component < componentCount; component += QueueHelper.SearchFile(1666411))
                    {
                        table.anchors[item][component] = new TextFileResolver[table.sessionCache];
                        for (int column = QueueHelper.SearchFile(1666395); column < table.sessionCache; column += QueueHelper.SearchFile(1666407))
                        {
                            if (anchorOffsets[component * table.sessionCache + column] > QueueHelper.SearchFile(1666399))
                            {
                                // The target adds four parts: subtable start, anchor block offset,
                                // item offset and the anchor's own entry; for start 1000,
                                // anchorsOffset 40, item offset 12 and entry 6 it is 1058.
                                stream.Seek(start + anchorsOffset + itemOffsets[item] + anchorOffsets[component * table.sessionCache + column], (SeekOrigin)QueueHelper.SearchFile(1666403));
                                table.anchors[item][component][column] = TextFileResolver.UpdateXmlFile(stream);
                            }
                        }
                    }
                }
            }
            return table;
        }

        /// <summary>
        /// Gets the anchor at the given item, component and class.
        /// </summary>
        /// <param name="item">Item index.</param>
        /// <param name="component">Component index.</param>
        /// <param name="column">Class index.</param>
        /// <returns>The anchor, or null.</returns>
        internal TextFileResolver OrderDockingPane(int item, int component, int column)
        {
            TextFileResolver anchor = null;
            if (item < anchors.Length)
            {
                // item is bounded against anchors.Length first; the component and column bounds
                // then follow as in the two-level readers, with a QueueHelper.SearchFile value
                // deciding the case where the component is out of range or its array is null.
                bool found = component < anchors[item].Length && anchors[item][component] != null
                    ? column < anchors[item][component].Length
                    : QueueHelper.SearchFile(1666419) != 0;
                if (found)
                {
                    anchor = anchors[item][component][column];
                }
            }
            return anchor;
        }

        internal override bool AttachMenuItem(int glyph)
        {
            return firstCoverage.AttachMenuItem(glyph);
        }

        public override string ToString()
        {
            return LineManager.ExtractControl(495275);
        }

        #endregion
    }
}
