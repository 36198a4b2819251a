namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Settings variant whose flags, version entry and identifiers all come from the constant table
    /// through QueueHelper.SearchFile.
    /// </summary>
    public class ComponentTree : ComponentCollection
    {
        public ComponentTree() : base() { }
        public ComponentTree(string keywordsID) : base(keywordsID) { }

        /// <summary>
        /// Base setup runs first so the values read here overwrite whatever it assigned.
        /// </summary>
        protected override void ToggleXmlFile()
        {
            base.ToggleXmlFile();
            propStoreSet = QueueHelper.SearchFile(1325500) != 0;
            addressList = QueueHelper.SearchFile(1325504) != 0;
            // The version array is sized from the table and holds one entry; the index read next
            // must be below that size.
            int[] newVersionSet = new int[QueueHelper.SearchFile(1325508)];
            newVersionSet[QueueHelper.SearchFile(1325512)] = QueueHelper.SearchFile(1325516);
            versionSet = newVersionSet;
            childId = QueueHelper.SearchFile(1325520);
            activeLock = QueueHelper.SearchFile(1325524);
        }
    }
}
