using System;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Implements the lookup subtable of type 4
    /// </summary>

    internal class EditorFactory : MenuList
    {
        /// <summary>
        /// Type of subtable
        /// </summary>

        protected ushort lastUrl;

        /// <summary>
        /// A StreamInfo object read at the first offset of the header
        /// </summary>

        private StreamInfo rootCaption;

        /// <summary>
        /// A StreamInfo object read at the second offset of the header
        /// </summary>

        private StreamInfo colorToken;

        /// <summary>
        /// Array of WindowEventArgs objects read by EditorDictionary
        /// </summary>

        private WindowEventArgs[] keywordsHeader;

        /// <summary>
        /// Array of EmulatorType objects - one row for each record of the
        /// lookup part
        /// </summary>

        private EmulatorType[][] timerHeader;

        /// <summary>
        /// Constructor
        /// </summary>

        public EditorFactory() { }

        /// <summary>
        /// Type property
        /// </summary>
        
        internal ushort PublishDockingPane { get => lastUrl;
							        set => lastUrl=value;
							    }

        /// <summary>
        /// Creates a EditorFactory object from the stream
        /// </summary>
        /// <param name="lastHandler">A stream object containing the OTF file data</param>
        /// <returns>A EditorFactory object</returns>
        ///

        internal static EditorFactory SortDevice(System.IO.Stream lastHandler)
        {
            // All header offsets are measured from this position.
            long originalLocation = lastHandler.Position;

            EditorFactory result = new EditorFactory();
            
            // Reading header of this subtable
            result.lastUrl = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort scriptsOffset = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort coverageOffset = OtfTable.LoadResource(lastHandler, ref result.isValid);
            // This count is used only as the column count of the lookup grid below.
            ushort alternateSetCount = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort classDefOffset = OtfTable.LoadResource(lastHandler, ref result.isValid);
            ushort lookupOffset = OtfTable.LoadResource(lastHandler, ref result.isValid);

            // Scripts
            if (scriptsOffset > 0)
            {
                var positon = lastHandler.Seek(originalLocation + scriptsOffset, System.IO.SeekOrigin.Begin);
                result.rootCaption = StreamInfo.SortDevice(lastHandler);
            }

            // Coverage
            if (coverageOffset > 0)
            {
                var positon = lastHandler.Seek(originalLocation + coverageOffset, System.IO.SeekOrigin.Begin);
                result.colorToken = StreamInfo.SortDevice(lastHandler);
            }

            // AlternateSets
            if (classDefOffset > 0)
            {
                // A zero offset leaves keywordsHeader null.
                var positon = lastHandler.Seek(originalLocation + classDefOffset, System.IO.SeekOrigin.Begin);
                result.keywordsHeader = EditorDictionary.SortDevice(lastHandler);
            }
            
            // Lookup
            if (lookupOffset > 0)
            {
                var positon = lastHandler.Seek(originalLocation + lookupOffset, System.IO.SeekOrigin.Begin);

                var lookupCount = OtfTable.LoadResource(lastHandler, ref result.isValid);
                // The count is widened to long before multiplying, so 65535 × 65535 cannot
                // overflow.
                long offsetCount = (long)lookupCount * alternateSetCount;
                // Each offset takes 2 bytes. For example, 10 lookups × 3 sets need 60 bytes. If
                // fewer remain, the result is marked invalid and returned with timerHeader null,
                // while the parts already read are kept.
                if (offsetCount * 2 > lastHandler.Length - lastHandler.Position)
                {
                    result.isValid = false;
                    return result;
                }
                // Offsets are stored row by row. For example, i = 2 and j = 1 with 3 columns give
                // index 7.
                ushort[] offsets = new ushort[offsetCount];
                OtfTable.PrintComponent(lastHandler, offsets, ref result.isValid);

                result.timerHeader = new EmulatorType[lookupCount][];
                for (int i = 0; i < lookupCount; i++)
                {
                    result.timerHeader[i] = new EmulatorType[alternateSetCount];

                    for (int j = 0; j < alternateSetCount; j++)
                    {
                        // A zero offset leaves the entry null.
                        if (offsets[(i * alternateSetCount) + j] != 0)
                        {
                            // These offsets are relative to the lookup block, so lookupOffset is
                            // added as well.
                            var positon2 = lastHandler.Seek(originalLocation + lookupOffset + offsets[(i * alternateSetCount) + j], System.IO.SeekOrigin.Begin);
                            result.timerHeader[i][j] = EmulatorType.SortDevice(lastHandler);
                        }
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Represents the current object into a string
        /// </summary>
        /// <returns>A string object</returns>

        public override string ToString() {
            return TreeNodeStack.SortEmulator(90788);
        }
    }
}
