using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Part of OTF font file specification
    /// </summary>

    internal class FunctionToken : MenuList
    {
        /// <summary>
        /// Type of subtable - each subtable can have its own implemenation
        /// </summary>

        protected ushort lastUrl;

        /// <summary>
        /// A StreamInfo object represents a CoverageTable
        /// </summary>

        protected StreamInfo sessionSet;

        /// <summary>
        /// Array of EmulatorType objects - two for each glyph
        /// </summary>

        protected EmulatorType[] addressToken;

        /// <summary>
        /// Constructor
        /// </summary>

        public FunctionToken() { }

        /// <summary>
        /// Type property
        /// </summary>

        internal ushort PublishDockingPane { get => lastUrl;
							        set => lastUrl=value;
							    }

        /// <summary>
        /// Creates a FunctionToken object from the stream
        /// </summary>
        /// <param name="lastHandler">A Stream object - contains OTF font file data</param>
        /// <returns>a FunctionToken object</returns>

        internal static FunctionToken SortDevice(System.IO.Stream lastHandler)
        {
            // The coverage offset and the glyph offsets are measured from this position.
            long originalLocation = lastHandler.Position;
            FunctionToken result = new FunctionToken();

            result.lastUrl = OtfTable.LoadResource(lastHandler, ref result.isValid);
            // Zero means there is no coverage table, and sessionSet stays null.
            ushort offset = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort glyphCount = OtfTable.LoadResource(lastHandler, ref result.isValid);
            // There are two entries per glyph. For example, a glyphCount of 5 gives 10 entries,
            // read from 20 bytes. The product is an int, so 65535 does not overflow.
            result.addressToken = new EmulatorType[glyphCount * 2];

            ushort[] glyphOffsets = new ushort[glyphCount * 2];
            OtfTable.PrintComponent(lastHandler, glyphOffsets, ref result.isValid);

            if (offset > 0)
            {
                long positon = lastHandler.Seek(originalLocation + offset, System.IO.SeekOrigin.Begin);
                result.sessionSet = StreamInfo.SortDevice(lastHandler);
            }

            // Entries with a zero offset stay null.
            for (int i = 0; i < glyphOffsets.Length; i++)
            {
                if (glyphOffsets[i] != 0)
                {
                    long positon = lastHandler.Seek(originalLocation + (long)glyphOffsets[i], System.IO.SeekOrigin.Begin);
                    result.addressToken[i] = EmulatorType.SortDevice(lastHandler);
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
            return TreeNodeStack.SortEmulator(90619);
        }
    }

    /// <summary>
    /// Implements the extension subtable
    /// </summary>
    /// <remarks>
    /// <para>
    /// The subtable holds the type of the wrapped lookup subtable and a 32-bit
    /// offset to it, so the wrapped subtable can lie anywhere in the file.
    /// </para>
    /// </remarks>

    internal class SymbolService : ControlManager
    {
        /// <summary>
        /// Constructor
        /// </summary>

        public SymbolService() { }

        /// <summary>
        /// Creates the wrapped subtable object from the stream
        /// </summary>
        /// <param name="lastHandler">A Stream object - contains OTF font file data</param>
        /// <param name="managerMap">A ContextOptions object - current instance of OTF font loaded</param>
        /// <param name="messageCount">Receives the type of the wrapped subtable</param>
        /// <returns>A MenuList object, or null for an unknown type</returns>

        internal static MenuList SortDevice(System.IO.Stream lastHandler,
            ContextOptions managerMap, out ushort messageCount) {
            long originalLocation = lastHandler.Position;

            var isValid = true;

            ushort format = OtfTable.LoadResource(lastHandler, ref isValid);
            // The second field is the wrapped type. It is returned through the out parameter even
            // when the type is unknown.
            messageCount = OtfTable.LoadResource(lastHandler, ref isValid);
            // The offset is 32-bit and added as long, so the wrapped sub-table can lie past ushort
            // range. For example, 1000 + 70000 = 71000.
            uint offset = OtfTable.DeployPackage(lastHandler, ref isValid);
            long positon = lastHandler.Seek(originalLocation + offset, System.IO.SeekOrigin.Begin);

            // Type 9 is not a case here, so a wrapped extension yields null like any unknown type.
            switch (messageCount)
            {
                case 1:
                    return Builder.SortDevice(lastHandler);
                case 2:
                    return MenuItemConverter.SortDevice(lastHandler);
                case 3:
                    return FunctionToken.SortDevice(lastHandler);
                case 4:
                    return EditorFactory.SortDevice(lastHandler);
                case 5:
                    return ComponentResolver.SortDevice(lastHandler);
                case 6:
                    return PathSerializer.SortDevice(lastHandler);
                case 7:
                    // Types 7 and 8 are the only ones that take the font reference.
                    return ControlDictionary.SortDevice(lastHandler, managerMap);
                case 8:
                    return AssistantInfo.SortDevice(lastHandler, managerMap);
                default: 
                    return null;
            }
        }

        /// <summary>
        /// Represents the current object into a string
        /// </summary>
        /// <returns>A string object</returns>

        public override string ToString() {
            return TreeNodeStack.SortEmulator(90692);
        }
    }
}
