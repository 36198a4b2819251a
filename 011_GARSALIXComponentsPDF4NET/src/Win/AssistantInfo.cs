using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Part of OTF font file specification
    /// </summary>

    internal class AssistantInfo : MenuList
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

        public AssistantInfo() { }

        /// <summary>
        /// Type property
        /// </summary>

        internal ushort PublishDockingPane { get => lastUrl;
							        set => lastUrl=value;
							    }

        /// <summary>
        /// Font property
        /// </summary>

        internal ContextOptions FindVector { get => currentNames;
							        set => currentNames=value;
							    }

        /// <summary>
        /// Creates a AssistantInfo object from the stream
        /// </summary>
        /// <param name="lastHandler">A Stream object - contains OTF font file data</param>
        /// <param name="managerMap">A ContextOptions object - current instance of OTF font loaded</param>
        /// <returns>a AssistantInfo object</returns>

        internal static AssistantInfo SortDevice(System.IO.Stream lastHandler,
            ContextOptions managerMap)
        {
            // The sub-table type is the first ushort. If that read fails, nothing is dispatched
            // and the method returns null.
            long originalLocation = lastHandler.Position;

            // This stays null for an unknown type or a failed type read, and the caller must
            // handle that.
            AssistantInfo table = null;
            bool isValid = true;

            ushort type = OtfTable.LoadResource(lastHandler, ref isValid);
            if (isValid)
            {
                // Reset the reader to the beginning of this sub-table
                var positon = lastHandler.Seek(-2, System.IO.SeekOrigin.Current);
                // The stream was moved back two bytes, so each reader starts on the sub-table's
                // first byte and reads the type again into lastUrl. All of its offsets are
                // measured from that position.
                switch (type)
                {
                    case 1:
                        table = ControlDesigner.ChangePartition(lastHandler);
                        break;
                    case 2:
                        table = NodeSerializer.DeployAspect(lastHandler);
                        break;
                    case 3:
                        table = ConditionConverter.JoinStub(lastHandler);
                        break;
                    // An unknown type is not an error here; it simply yields null.
                    default:
                        break;
                }
            }

            if (table != null)
            {
                // Only a successfully created sub-table receives the font reference.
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
            return TreeNodeStack.SortEmulator(90183);
        }
    }

    /// <summary>
    /// Implements the subtable of type 1 of AssistantInfo
    /// </summary>

    internal class ControlDesigner : AssistantInfo
    {
        /// <summary>
        /// A StreamInfo object read at the offset following the type
        /// </summary>

        private StreamInfo sessionSet;

        /// <summary>
        /// Each BookmarkStream object is read at an offset of the record arrays
        /// </summary>

        private BookmarkStream[][] containerCount;

        /// <summary>
        /// Constructor
        /// </summary>

        internal ControlDesigner() { }

        /// <summary>
        /// Creates a ControlDesigner object from the stream
        /// </summary>
        /// <param name="lastHandler">A Stream object - contains OTF font file data</param>
        /// <returns>A ControlDesigner object</returns>

        internal static ControlDesigner ChangePartition(System.IO.Stream lastHandler)
        {
            // Every offset in this sub-table is relative to this position, which is where the type
            // field lies.
            long originalLocation = lastHandler.Position;

            ControlDesigner result = new ControlDesigner();

            result.lastUrl = OtfTable.LoadResource(lastHandler, ref result.isValid);
            // Despite its name, this value is used as an offset from the sub-table start, not as a
            // byte count. Zero means there is no StreamInfo.
            ushort length = OtfTable.LoadResource(lastHandler, ref result.isValid);

            // A count of 0 gives empty arrays and the glyph loop does nothing.
            ushort glyphCount = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort[] glyphOffsets = new ushort[glyphCount];
            // Read failures are only recorded in isValid, and parsing carries on.
            OtfTable.PrintComponent(lastHandler, glyphOffsets, ref result.isValid);

            if (length > 0)
            {
                // The seek is absolute, so it does not depend on how much of the header was read.
                // For example, a sub-table at 1000 with value 8 is read at 1008.
                lastHandler.Seek(originalLocation + length, System.IO.SeekOrigin.Begin);
                result.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            // There is one row per glyph. Rows whose offset is zero stay null.
            result.containerCount = new BookmarkStream[glyphCount][];
            for (int index = 0; index < glyphCount; index++)
            {
                if (glyphOffsets[index] != 0)
                {
                    // For example, a sub-table at 1000 and a glyph offset of 32 gives position
                    // 1032.
                    long originalLocation2 = lastHandler.Seek(originalLocation + (long)glyphOffsets[index], System.IO.SeekOrigin.Begin);

                    ushort anchorCount = OtfTable.LoadResource(lastHandler, ref result.isValid);
                    ushort[] offsets = new ushort[anchorCount];
                    OtfTable.PrintComponent(lastHandler, offsets, ref result.isValid);

                    result.containerCount[index] = new BookmarkStream[anchorCount];
                    // Unlike the glyph level, every anchor offset is followed here, including zero
                    // ones.
                    for (int ii = 0; ii < anchorCount; ii++)
                    {
                        // Anchor offsets are relative to the glyph record, not the sub-table, so
                        // both are added: 1000 + 32 + 6 = 1038.
                        long originalLocation3 = lastHandler.Seek(originalLocation + (long)glyphOffsets[index] + (long)offsets[ii], System.IO.SeekOrigin.Begin);
                        result.containerCount[index][ii] = BookmarkStream.SortDevice(lastHandler);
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
            return TreeNodeStack.SortEmulator(90230);
        }

    }

    /// <summary>
    /// Implements the subtable of type 2 of AssistantInfo
    /// </summary>

    internal class NodeSerializer : AssistantInfo
    {
        /// <summary>
        /// A StreamInfo object read at the offset following the type
        /// </summary>

        private StreamInfo sessionSet;

        /// <summary>
        /// A DatabaseAttribute object contains the GDEF's class definition table
        /// </summary>

        private DatabaseAttribute timerToken;

        /// <summary>
        /// A DatabaseAttribute object contains the GDEF's attachment list table
        /// </summary>

        private DatabaseAttribute addressLength;

        /// <summary>
        /// A DatabaseAttribute object contains the GDEF's ligation caret list
        /// table
        /// </summary>

        private DatabaseAttribute currentPropStore;

        /// <summary>
        /// Each ControlResolver object contains a GDEF's mark glyph set
        /// </summary>

        private ControlResolver[][] keywordsLength;

        /// <summary>
        /// Empty constructor
        /// </summary>

        internal NodeSerializer() { }

        /// <summary>
        /// Creates a NodeSerializer object from the stream
        /// </summary>
        /// <param name="lastHandler">A Stream object - contains OTF font file data</param>
        /// <returns>A NodeSerializer object</returns>

        internal static NodeSerializer DeployAspect(System.IO.Stream lastHandler)
        {
            // Save the current position, simply because this table could have
            // appeared at arbitory part of the OTF file
            long originalLocation = lastHandler.Position;

            // The header fields are read in file order: type, StreamInfo offset, three table
            // offsets, mark set count, then that many offsets. Reordering these reads shifts every
            // field.
            NodeSerializer result = new NodeSerializer();

            result.lastUrl = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort length = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort classDefOffset = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort attachmentListOffset = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort ligationCaretListOffset = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort markSetCount = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort[] markSetOffsets = new ushort[markSetCount];
            OtfTable.PrintComponent(lastHandler, markSetOffsets, ref result.isValid);

            // The value is used as an offset from the sub-table start. Zero means absent.
            if (length > 0)
            {
                lastHandler.Seek(originalLocation + length, System.IO.SeekOrigin.Begin);
                result.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            // Each optional table is skipped when its offset is zero. Every seek is absolute, so
            // the reads do not depend on where the previous table ended.
            if (classDefOffset > 0)
            {
                var positon = lastHandler.Seek(originalLocation + classDefOffset, System.IO.SeekOrigin.Begin);
                result.timerToken = DatabaseAttribute.SortDevice(lastHandler);
            }

            if (attachmentListOffset > 0)
            {
                var positon = lastHandler.Seek(originalLocation + attachmentListOffset, System.IO.SeekOrigin.Begin);
                result.addressLength = DatabaseAttribute.SortDevice(lastHandler);
            }

            if (ligationCaretListOffset > 0)
            {
                var positon = lastHandler.Seek(originalLocation + ligationCaretListOffset, System.IO.SeekOrigin.Begin);
                result.currentPropStore = DatabaseAttribute.SortDevice(lastHandler);
            }

            // There is one row per mark set. Zero offsets leave the row null.
            result.keywordsLength = new ControlResolver[markSetCount][];
            for (int index = 0; index < markSetCount; index++)
            {
                if (markSetOffsets[index] != 0)
                {
                    var positon = lastHandler.Seek(originalLocation + (long)markSetOffsets[index], System.IO.SeekOrigin.Begin);

                    ushort setCount = OtfTable.LoadResource(lastHandler, ref result.isValid);
                    ushort[] offsets = new ushort[setCount];
                    OtfTable.PrintComponent(lastHandler, offsets, ref result.isValid);

                    result.keywordsLength[index] = new ControlResolver[setCount];
                    // A setCount of 0 gives an empty row, not null.
                    for (int j = 0; j < setCount; j++)
                    {
                        // Set offsets are relative to the mark set record. For example, 1000 + 40
                        // + 4 = 1044.
                        var positon2 = lastHandler.Seek(originalLocation + (long)markSetOffsets[index] + (long)offsets[j], System.IO.SeekOrigin.Begin);
                        result.keywordsLength[index][j] = ControlResolver.SortDevice(lastHandler);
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
            return TreeNodeStack.SortEmulator(90299);
        }
    }

    /// <summary>
    /// Implements the subtable of type 3 of AssistantInfo
    /// </summary>

    internal class ConditionConverter : AssistantInfo
    {
        /// <summary>
        /// Each StreamInfo object contains a class definition sub table
        /// </summary>

        private StreamInfo[] timerCount;

        /// <summary>
        /// Each StreamInfo object contains a coverage sub table
        /// </summary>

        private StreamInfo[] userDataList;

        /// <summary>
        /// Each StreamInfo object contains a value subtable
        /// </summary>

        private StreamInfo[] timer;

        /// <summary>
        /// Each ushort object contains a value
        /// </summary>

        private ushort[] activeLock;

        /// <summary>
        /// Constructor
        /// </summary>

        internal ConditionConverter() { }

        /// <summary>
        /// Creates a ConditionConverter object from the stream
        /// </summary>
        /// <param name="lastHandler">A Stream object - contains OTF font file data</param>
        /// <returns>A ConditionConverter object</returns>

        internal static ConditionConverter JoinStub(System.IO.Stream lastHandler)
        {

            // This is the base for all three offset arrays below.
            long originalLocation = lastHandler.Position;

            ConditionConverter result = new ConditionConverter();

            // Each count is immediately followed by its offset array, so the reads must stay in
            // this order. The value pair count comes last.
            result.lastUrl = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort classDefOffsetsLength = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort[] classDefOffset = new ushort[classDefOffsetsLength];
            OtfTable.PrintComponent(lastHandler, classDefOffset, ref result.isValid);

            // The arrays are sized here. Entries whose offset is zero remain null.
            result.timerCount = new StreamInfo[classDefOffsetsLength];

            ushort coverageOffsetsLength = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort[] coverageOffsets = new ushort[coverageOffsetsLength];
            OtfTable.PrintComponent(lastHandler, coverageOffsets, ref result.isValid);

            result.userDataList = new StreamInfo[coverageOffsetsLength];

            ushort valueOffsetLength = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort[] valueOffsets = new ushort[valueOffsetLength];
            OtfTable.PrintComponent(lastHandler, valueOffsets, ref result.isValid);

            result.timer = new StreamInfo[valueOffsetLength];

            ushort klass1Count = OtfTable.LoadResource(lastHandler, ref result.isValid);
            
            // The array is twice, because they are pairs (class1 and class2) values
            result.activeLock = new ushort[klass1Count * 2];

            // The count is promoted to int before doubling, so 65535 gives 131070 entries without
            // overflow. For example, a count of 3 reads 6 ushorts (12 bytes).
            OtfTable.PrintComponent(lastHandler, result.activeLock, ref result.isValid);

            // Offsets are followed only after the whole header has been read, because every seek
            // moves the stream away from the header.
            for (int i = 0; i < classDefOffsetsLength; i++)
            {
                if (classDefOffset[i] > 0)
                {
                    lastHandler.Seek(originalLocation + (long)classDefOffset[i], System.IO.SeekOrigin.Begin);
                    result.timerCount[i] = StreamInfo.SortDevice(lastHandler);
                }
            }

            for (int i = 0; i < coverageOffsetsLength; i++)
            {
                if (coverageOffsets[i] > 0)
                {
                    var positon = lastHandler.Seek(originalLocation + (long)coverageOffsets[i], System.IO.SeekOrigin.Begin);
                    result.userDataList[i] = StreamInfo.SortDevice(lastHandler);
                }
            }

            for (int i = 0; i < valueOffsetLength; i++)
            {
                if (valueOffsets[i] > 0)
                {
                    // A zero offset means no table, and the entry stays null.
                    var positon = lastHandler.Seek(originalLocation + valueOffsets[i], System.IO.SeekOrigin.Begin);
                    result.timer[i] = StreamInfo.SortDevice(lastHandler);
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
            return TreeNodeStack.SortEmulator(90368);
        }
    }
}
