/*
 * Builds a character-keyed table of ControlAttribute records from integer-indexed entries read
 * through QueueHelper, after the base class's own load step has run. Each constructor sets
 * activeName from a single lookup.
 */
#region resources


#endregion
namespace GARSALIX.Applications.PDFXplorer
{
    public class WindowLayout : PathDesigner 
    {
          #region VariableDeclarationList

internal const char captionCache = 'ô', nodeHeader = 'ü', lineCache = 'û';


#endregion
        public WindowLayout()
        {
			// activeName is true only when the looked-up value is nonzero.
			activeName= (QueueHelper.SearchFile(1304493)!=0);
        }
        public WindowLayout(string keywordsID)
            : base(keywordsID)
        {
			activeName= (QueueHelper.SearchFile(1304497)!=0);
        }


        #region LoadMethodXML

        protected override void ToggleXmlFile()
        {

            base.ToggleXmlFile();
            previousQuery = (char)QueueHelper.SearchFile(1302073);
            childNode = LineManager.ExtractControl(369181);
            // Each record spans 23 entries, with fields read at offsets 0, 4, 8, 12 and 16, so the
            // loop reads 105 records.
            for (int entryID = 1302077; entryID <= 1304469; entryID += 23)
            {
                char key = (char)QueueHelper.SearchFile(entryID);
                char mappedChar = (char)QueueHelper.SearchFile(entryID + 4);
                int value = QueueHelper.SearchFile(entryID + 8);
                // The length read at offset 12 sizes the buffer that BuildFile fills from offset
                // 16.
                byte[] data = new byte[QueueHelper.SearchFile(entryID + 12)];
                QueueHelper.BuildFile(data, entryID + 16);
                // Indexer assignment lets a repeated key overwrite the earlier record instead of
                // throwing.
                variableMap[key] = new ControlAttribute(mappedChar, value, data);
            }
        }
        #endregion

        protected override string ExtractOptions(string keywordsID)
        {
            // Returns the argument unchanged.
            return keywordsID;
        }

    }
}
