namespace GARSALIX.Applications.PDFXplorer
{
    internal class ConfigCollection
    {
        internal static int[] keywordsID = BuildKeywordsID();

        private static int[] BuildKeywordsID()
        {
            // Every decoded slot index must stay below this stored length.
            int[] ids = new int[QueueHelper.SearchFile(1446468)];
            for (int key = 1446472; key <= 1456664; key += 16)
            {
                // Each record spans 16: a slot index, then three inputs at offsets 4, 8 and 12.
                ids[QueueHelper.SearchFile(key)] = DriveDictionary.BatchBuildToolbar(QueueHelper.SearchFile(key + 4), QueueHelper.SearchFile(key + 8), QueueHelper.SearchFile(key + 12));
            }
            return ids;
        }
    }
}
