/*
 * ToolboxInfo is a PathDesigner whose constructors set activeName from whether an integer read
 * through QueueHelper.SearchFile at a fixed offset is nonzero. Its ToggleXmlFile override runs the
 * base fill first, then sets previousQuery and childNode and adds 105 entries to variableMap, each
 * read from a fixed-stride record. ExtractOptions passes arguments through unchanged.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// path builder
    /// </summary>
    public class ToolboxInfo : PathDesigner
    {
        #region constants

        internal const char captionCache = 'ô';

        internal const char nodeHeader = 'ü';

        internal const char nextCancel = 'ú';

        /// <summary>
        /// The records start at this offset and sit mapEntrySize apart, mapEntryCount in all.
        /// </summary>
        const int firstMapEntry = 1305305;

        const int mapEntrySize = 23;

        const int mapEntryCount = 105;

        #endregion

        #region constructors

        /// <summary>
        /// path builder constructor with default options
        /// </summary>
        public ToolboxInfo()
        {
            activeName = QueueHelper.SearchFile(1307721) != 0;
        }

        /// <summary>
        /// path builder constructor with options
        /// </summary>
        /// <param name="keywordsID">options</param>
        public ToolboxInfo(string keywordsID) : base(keywordsID)
        {
            // Uses a different offset from the parameterless constructor.
            activeName = QueueHelper.SearchFile(1307725) != 0;
        }

        #endregion

        #region overrides protected

        /// <summary>
        /// fills the character map
        /// </summary>
        protected override void ToggleXmlFile()
        {
            base.ToggleXmlFile();
            previousQuery = (char)QueueHelper.SearchFile(1305301);
            childNode = LineManager.ExtractControl(369653);
            for (int entryIndex = 0; entryIndex < mapEntryCount; entryIndex++)
            {
                // For example, entry 2 starts at 1305305 + 2 * 23 = 1305351.
                int entryOffset = firstMapEntry + entryIndex * mapEntrySize;
                int sourceChar = QueueHelper.SearchFile(entryOffset);
                int targetChar = QueueHelper.SearchFile(entryOffset + 4);
                int entryMode = QueueHelper.SearchFile(entryOffset + 8);
                // The integer at +12 sizes the array, and BuildFile fills it from +16 onward.
                byte[] entryData = new byte[QueueHelper.SearchFile(entryOffset + 12)];
                QueueHelper.BuildFile(entryData, entryOffset + 16);
                // Assigning by source character replaces any entry already stored under that
                // character.
                variableMap[(char)sourceChar] = new ControlAttribute((char)targetChar, entryMode, entryData);
            }
        }

        #endregion

        #region overrides protected (string processing)

        /// <summary>
        /// command line arguments extract action
        /// </summary>
        /// <param name="keywordsID">command line arguments</param>
        /// <returns>command line arguments</returns>
        protected override string ExtractOptions(string keywordsID)
        {
            // Arguments are returned unchanged.
            return keywordsID;
        }

        #endregion
    }
}
