using System;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Part of OTF font file specification
    /// </summary>

    internal class ControlDictionary : MenuList
    {
        /// <summary>
        /// Type of subtable - each subtable can have its own implemenation
        /// </summary>

        protected ushort lastUrl;

        /// <summary>
        /// This member points to the font the table belongs to
        /// </summary>

        private ContextOptions currentNames;

        /// <summary>
        /// Constructor
        /// </summary>

        public ControlDictionary() { }

        /// <summary>
        /// Type property
        /// </summary>

        internal ushort PublishDockingPane
        {
            get => lastUrl;
			set => lastUrl=value;
		}

        /// <summary>
        /// Font property
        /// </summary>

        internal ContextOptions FindVector
        {
            get => currentNames;
			set => currentNames=value;
		}

        /// <summary>
        /// Creates a ControlDictionary object from the stream
        /// </summary>
        /// <param name="lastHandler">A Stream object - contains OTF font file data</param>
        /// <param name="managerMap">A ContextOptions object - current instance of OTF font loaded</param>
        /// <returns>a ControlDictionary object</returns>

        internal static ControlDictionary SortDevice(System.IO.Stream lastHandler,
            ContextOptions managerMap)
        {
            var originalLocation = lastHandler.Position;

            ControlDictionary table = null;
            bool isValid = true;

            // If reading the type fails, the switch is skipped and null is returned.
            ushort type = OtfTable.LoadResource(lastHandler, ref isValid);
            if (isValid)
            {
                // Reset the reader to the beginning of this sub-table
                var positon = lastHandler.Seek(-2, System.IO.SeekOrigin.Current);

                // The stream was moved back two bytes, so each reader re-reads the type into
                // lastUrl and measures its offsets from the sub-table start.
                switch (type)
                {
                    case 1:
                        table = PaneOptions.ChangePartition(lastHandler);
                        break;
                    case 2:
                        table = ControlTree.DeployAspect(lastHandler);
                        break;
                    case 3:
                        table = PluginLayout.JoinStub(lastHandler);
                        break;
                    // An unknown type yields null rather than an exception.
                    default:
                        break;
                }
            }

            if (table != null)
            {
                // Only a created sub-table receives the font reference.
                table.currentNames = managerMap;
            }
            return table;

        }

        /// <summary>
        /// Represents the current object into a string
        /// </summary>
        /// <returns>A string object</returns>

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(90437);
        }
    }
    /// <summary>
    /// Implements the subtable of type 1 of ControlDictionary
    /// </summary>

    internal class PaneOptions : ControlDictionary
    {
        /// <summary>
        /// A StreamInfo object read at the offset following the type
        /// </summary>

        private StreamInfo sessionSet;

        /// <summary>
        /// Each SymbolStream object is read at an offset of the record arrays
        /// </summary>

        private SymbolStream[][] categorySet;

        /// <summary>
        /// Constructor
        /// </summary>

        internal PaneOptions() { }

        /// <summary>
        /// Creates a PaneOptions object from the stream
        /// </summary>
        /// <param name="lastHandler">A Stream object - contains OTF font file data</param>
        /// <returns>A PaneOptions object</returns>

        internal static PaneOptions ChangePartition(System.IO.Stream lastHandler)
        {
            // Every offset in this sub-table is relative to this position.
            var originalLocation = lastHandler.Position;

            PaneOptions result = new PaneOptions();

            result.lastUrl = OtfTable.LoadResource(lastHandler, ref result.isValid);
            // This value is used as an offset to a StreamInfo, not as a length. Zero means absent.
            var length = OtfTable.LoadResource(lastHandler, ref result.isValid);

            var glyphCount = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort[] glyphOffsets = new ushort[glyphCount];
            OtfTable.PrintComponent(lastHandler, glyphOffsets, ref result.isValid);

            // The seek is absolute. For example, a sub-table at 1000 with value 8 is read at 1008.
            if (length > 0)
            {
                var positon = lastHandler.Seek(originalLocation + length, System.IO.SeekOrigin.Begin);
                result.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            // There is one row per glyph. A glyph with offset 0 keeps a null row.
            result.categorySet = new SymbolStream[glyphCount][];
            for (int index = 0; index < glyphCount; index++)
            {
                if (glyphOffsets[index] != 0)
                {
                    var positon = lastHandler.Seek(originalLocation + (long)glyphOffsets[index], System.IO.SeekOrigin.Begin);

                    var anchorCount = OtfTable.LoadResource(lastHandler, ref result.isValid);
                    ushort[] offsets = new ushort[anchorCount];
                    OtfTable.PrintComponent(lastHandler, offsets, ref result.isValid);

                    result.categorySet[index] = new SymbolStream[anchorCount];
                    // Every anchor offset is followed here, including zero ones.
                    for (int ii = 0; ii < anchorCount; ii++)
                    {
                        // Anchor offsets are relative to the glyph record. For example, 1000 + 32
                        // + 6 = 1038.
                        var positon2 = lastHandler.Seek(originalLocation + (long)glyphOffsets[index] + (long)offsets[ii], System.IO.SeekOrigin.Begin);
                        result.categorySet[index][ii] = SymbolStream.SortDevice(lastHandler);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Represents the current object into a string
        /// </summary>
        /// <returns>A string object</returns>

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(90466);
        }

    }

    /// <summary>
    /// Implements the subtable of type 2 of ControlDictionary
    /// </summary>

    internal class ControlTree : ControlDictionary
    {
        /// <summary>
        /// A StreamInfo object read at the offset following the type
        /// </summary>

        private StreamInfo sessionSet;

        /// <summary>
        /// A DatabaseAttribute object contains the GDEF's class definition table
        /// </summary>

        private DatabaseAttribute categoryHeader;

        /// <summary>
        /// Each SymbolStream object is read at an offset of the record arrays
        /// </summary>

        private SymbolStream[][] categorySet;

        /// <summary>
        /// Constructor
        /// </summary>

        internal ControlTree() { }

        /// <summary>
        /// Creates a ControlTree object from the stream
        /// </summary>
        /// <param name="lastHandler">A Stream object - contains OTF font file data</param>
        /// <returns>A ControlTree object</returns>

        internal static ControlTree DeployAspect(System.IO.Stream lastHandler)
        {
            // Save the current position, simply because this table could have
            // appeared at arbitory part of the OTF file
            long originalLocation = lastHandler.Position;

            // The header order is type, StreamInfo offset, class definition offset, glyph count,
            // then the glyph offsets. The reads must keep this order.
            ControlTree result = new ControlTree();

            result.lastUrl = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort length = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort classDefOffset = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort glyphsCount = OtfTable.LoadResource(lastHandler, ref result.isValid);

            ushort[] glyphOffsets = new ushort[glyphsCount];
            OtfTable.PrintComponent(lastHandler, glyphOffsets, ref result.isValid);

            if (length > 0)
            {
                var positon = lastHandler.Seek(originalLocation + length, System.IO.SeekOrigin.Begin);
                result.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            // This is skipped when the offset is zero. The seek is absolute, so it is unaffected
            // by where the StreamInfo read stopped.
            if (classDefOffset > 0)
            {
                var positon = lastHandler.Seek(originalLocation + classDefOffset, System.IO.SeekOrigin.Begin);
                result.categoryHeader = DatabaseAttribute.SortDevice(lastHandler);
            }

            // There is one row per glyph. Rows for zero offsets stay null.
            result.categorySet = new SymbolStream[glyphsCount][];
            for (int index = 0; index < glyphsCount; index++)
            {
                if (glyphOffsets[index] != 0)
                {
                    var positon = lastHandler.Seek(originalLocation + (long)glyphOffsets[index], System.IO.SeekOrigin.Begin);

                    ushort anchorCount = OtfTable.LoadResource(lastHandler, ref result.isValid);
                    ushort[] offsets = new ushort[anchorCount];
                    OtfTable.PrintComponent(lastHandler, offsets, ref result.isValid);

                    result.categorySet[index] = new SymbolStream[anchorCount];
                    for (int ii = 0; ii < anchorCount; ii++)
                    {
                        // The anchor offset is added to the glyph offset, not to the sub-table
                        // start.
                        var positon2 = lastHandler.Seek(originalLocation + (long)glyphOffsets[index] + (long)offsets[ii], System.IO.SeekOrigin.Begin);
                        result.categorySet[index][ii] = SymbolStream.SortDevice(lastHandler);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Represents the current object into a string
        /// </summary>
        /// <returns>A string object</returns>

        public override string ToString()
        {

            return TreeNodeStack.SortEmulator(90517);
        }
    }

    /// <summary>
    /// Implements the subtable of type 3 of ControlDictionary
    /// </summary>

    internal class PluginLayout : ControlDictionary
    {
        /// <summary>
        /// Each StreamInfo object contains a class definition sub table
        /// </summary>

        private StreamInfo[] currentVariable;

        /// <summary>
        /// Each ushort object contains a value
        /// </summary>

        private ushort[] activeLock;

        /// <summary>
        /// Constructor
        /// </summary>

        internal PluginLayout() { }

        /// <summary>
        /// Creates a PluginLayout object from the stream
        /// </summary>
        /// <param name="lastHandler">A Stream object - contains OTF font file data</param>
        /// <returns>A PluginLayout object</returns>

        internal static PluginLayout JoinStub(System.IO.Stream lastHandler)
        {
            var originalLocation = lastHandler.Position;

            PluginLayout result = new PluginLayout();

            // Here both counts are read before either array: type, class definition count, pair
            // count, class definition offsets, then the pairs.
            result.lastUrl = OtfTable.LoadResource(lastHandler, ref result.isValid);
            var classDefOffsetsLength = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort pairSetLength = OtfTable.LoadResource(lastHandler, ref result.isValid);

            ushort[] classDefOffset = new ushort[classDefOffsetsLength];
            OtfTable.PrintComponent(lastHandler, classDefOffset, ref result.isValid);

            // Entries stay null where the matching offset is zero.
            result.currentVariable = new StreamInfo[classDefOffsetsLength];

            // The array is twice, because they are pairs (class1 and class2) values
            result.activeLock = new ushort[pairSetLength * 2];

            // The pairs follow the class definition offsets directly. For example, a pair count of
            // 4 reads 8 ushorts.
            OtfTable.PrintComponent(lastHandler, result.activeLock, ref result.isValid);

            // classDefOffset.Length equals the count read above, so this covers each offset once.
            for (int i = 0; i < classDefOffset.Length; i++)
            {
                if (classDefOffset[i] > 0)
                {
                    var positon = lastHandler.Seek(originalLocation + (long)classDefOffset[i], System.IO.SeekOrigin.Begin);
                    result.currentVariable[i] = StreamInfo.SortDevice(lastHandler);
                }
            }

            return result;
        }

        /// <summary>
        /// Represents the current object into a string
        /// </summary>
        /// <returns>A string object</returns>

        public override string ToString()
        {
            return TreeNodeStack.SortEmulator(90568);
        }
    }
}
