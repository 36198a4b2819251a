/*
 * Reads one record whose header holds a count and four offsets, all counting from the record's
 * start. It follows each nonzero offset to load two StreamInfo objects, a WindowEventArgs array
 * and a grid of EmulatorType objects. Any zero offset leaves the matching field null.
 */
using IO = System.IO;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PathSerializer : MenuList
    {
        #region Field

        protected ushort lastUrl;
        private StreamInfo categoryToken;
        private StreamInfo windowToken;
        private WindowEventArgs[] wrapperHeader;
        private EmulatorType[][] childVariable;

        #endregion

        #region Property

        internal ushort PublishDockingPane
        {
            get { return lastUrl; }
            set { lastUrl = value; }
        }

        #endregion

        #region Method

        /// <summary>
        /// The stream must be at the record's first byte on entry, because every offset is added to
        /// startPosition.
        /// </summary>
        internal static PathSerializer SortDevice(IO.Stream lastHandler)
        {
            long startPosition = lastHandler.Position;
            PathSerializer tsqlAttribute = new PathSerializer();

            tsqlAttribute.lastUrl = OtfTable.LoadResource(lastHandler, ref tsqlAttribute.isValid);
            ushort markCoverageOffset = OtfTable.LoadResource(lastHandler, ref tsqlAttribute.isValid);
            ushort baseCoverageOffset = OtfTable.LoadResource(lastHandler, ref tsqlAttribute.isValid);
            ushort classCount = OtfTable.LoadResource(lastHandler, ref tsqlAttribute.isValid);
            ushort markArrayOffset = OtfTable.LoadResource(lastHandler, ref tsqlAttribute.isValid);
            ushort baseArrayOffset = OtfTable.LoadResource(lastHandler, ref tsqlAttribute.isValid);

            if (markCoverageOffset > 0)
            {
                lastHandler.Seek(startPosition + markCoverageOffset, IO.SeekOrigin.Begin);
                tsqlAttribute.categoryToken = StreamInfo.SortDevice(lastHandler);
            }
            if (baseCoverageOffset > 0)
            {
                lastHandler.Seek(startPosition + baseCoverageOffset, IO.SeekOrigin.Begin);
                tsqlAttribute.windowToken = StreamInfo.SortDevice(lastHandler);
            }
            if (markArrayOffset > 0)
            {
                lastHandler.Seek(startPosition + markArrayOffset, IO.SeekOrigin.Begin);
                tsqlAttribute.wrapperHeader = EditorDictionary.SortDevice(lastHandler);
            }
            if (baseArrayOffset > 0)
            {
                lastHandler.Seek(startPosition + baseArrayOffset, IO.SeekOrigin.Begin);
                ushort baseCount = OtfTable.LoadResource(lastHandler, ref tsqlAttribute.isValid);
                // The base array holds one offset per (base, class) pair, stored flat row by row.
                // baseCount × classCount entries are read in one call.
                ushort[] anchorOffsets = new ushort[baseCount * classCount];
                OtfTable.PrintComponent(lastHandler, anchorOffsets, ref tsqlAttribute.isValid);

                tsqlAttribute.childVariable = new EmulatorType[baseCount][];
                for (int i = 0; i < baseCount; i++)
                {
                    tsqlAttribute.childVariable[i] = new EmulatorType[classCount];
                    for (int j = 0; j < classCount; j++)
                    {
                        // Flat index for base i and class j. For example, with classCount 3, base
                        // 2 and class 1 use entry 2*3+1 = 7.
                        ushort anchorOffset = anchorOffsets[i * classCount + j];
                        // A zero offset means no anchor, and that cell stays null.
                        if (anchorOffset != 0)
                        {
                            // Anchor offsets count from the start of the base array, not from the
                            // record, so both offsets are added to startPosition.
                            lastHandler.Seek(startPosition + baseArrayOffset + anchorOffset, IO.SeekOrigin.Begin);
                            tsqlAttribute.childVariable[i][j] = EmulatorType.SortDevice(lastHandler);
                        }
                    }
                }
            }

            return tsqlAttribute;
        }

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(90962);
        }

        #endregion
    }
}
