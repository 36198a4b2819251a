/*
 * Parses a PaneStack header of two counts and two offsets. It then reads two lists, each at its
 * own offset from the record start: cc EditorToken entries go into a dictionary keyed by
 * FreeSelection, and r ToolboxDictionary entries go into an array. The order is header, seek,
 * tokens, seek, array.
 */
using System.IO;
using System.Collections.Generic;
using BitMiracle.LibJpeg.Classic;
namespace GARSALIX.Applications.PDFXplorer
{
    class PaneStack : ViewFactory
    {
        #region Init generated values
        internal PaneStack()
            : base()
        {
            keywordsCount = QueueHelper.SearchFile(1661718);
            // The dictionary is created here so the parser can add to it directly, and it is never
            // null even when the count is zero.
            timerMap = new Dictionary<ushort, EditorToken>();
        }
        #endregion

        internal Dictionary<ushort, EditorToken> GenerateDomain { get { return timerMap; } }

        internal ToolboxDictionary[] SplitAddin { get { return syncObjectCache; } }

        ushort lockAvailable;
        Dictionary<ushort, EditorToken> timerMap;
        ToolboxDictionary[] syncObjectCache;

        internal static PaneStack UpdateXmlFile(Stream keywordsID, uint windowAvailable)
        {
            long firstCategory = keywordsID.Position;
            PaneStack branchCategory = new PaneStack();

            if (windowAvailable > (uint)QueueHelper.SearchFile(1661678))
                branchCategory.ConnectNode = (keywordsID.Position + windowAvailable > keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1661682);

            branchCategory.lockAvailable = AllocateOptions(keywordsID, ref branchCategory.logToken);
            ushort cc = AllocateOptions(keywordsID, ref branchCategory.logToken);
            // Both uints are offsets from firstCategory: nodeAttributeType to the token list and
            // asyncState to the array.
            uint nodeAttributeType = UnregisterAction(keywordsID, ref branchCategory.logToken);
            uint asyncState = UnregisterAction(keywordsID, ref branchCategory.logToken);
            ushort r = AllocateOptions(keywordsID, ref branchCategory.logToken);

            long dataSource = keywordsID.Seek(firstCategory + nodeAttributeType, (SeekOrigin)QueueHelper.SearchFile(1661686));
            for (int i = QueueHelper.SearchFile(1661690); i < cc; i += QueueHelper.SearchFile(1661698))
            {
                EditorToken a = EditorToken.UpdateXmlFile(keywordsID, (uint)QueueHelper.SearchFile(1661694));
                // Assigning through the indexer overwrites on a duplicate key, so the last token
                // wins and the dictionary can hold fewer than cc entries.
                branchCategory.timerMap[a.FreeSelection] = a;
            }

            // A zero count gives an empty array, not null.
            branchCategory.syncObjectCache = new ToolboxDictionary[r];
            // Without this seek the array would be read from wherever the token loop stopped.
            long sandbox = keywordsID.Seek(firstCategory + asyncState, (SeekOrigin)QueueHelper.SearchFile(1661702));
            for (int i = QueueHelper.SearchFile(1661706); i < r; i += QueueHelper.SearchFile(1661714))
            {
                branchCategory.syncObjectCache[i] = ToolboxDictionary.UpdateXmlFile(keywordsID, (uint)QueueHelper.SearchFile(1661710));
            }

            return branchCategory;
        }
    }
}
