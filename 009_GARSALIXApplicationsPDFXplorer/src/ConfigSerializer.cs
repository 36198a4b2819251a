using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ConfigSerializer : ComponentCollection
    {
        public ConfigSerializer() : base() { }
        public ConfigSerializer(string keywordsID) : base(keywordsID) { }

        /// <summary>
        /// Same loading order as the other variant, reading from the next block of table entries.
        /// </summary>
        protected override void ToggleXmlFile()
        {
            base.ToggleXmlFile();
            propStoreSet = QueueHelper.SearchFile(1325528) != 0;
            addressList = QueueHelper.SearchFile(1325532) != 0;
            int[] newVersionSet = new int[QueueHelper.SearchFile(1325536)];
            newVersionSet[QueueHelper.SearchFile(1325540)] = QueueHelper.SearchFile(1325544);
            versionSet = newVersionSet;
            childId = QueueHelper.SearchFile(1325548);
            activeLock = QueueHelper.SearchFile(1325552);
        }
        /// <summary>
        /// Always returns an empty string.
        /// </summary>
        protected override string Enable()
        {
            return string.Empty;
        }
        /// <summary>
        /// Shifts selected key characters down by a fixed amount, then appends childUrl and the
        /// key's tail; the loop bounds and tail start must lie within the key's length.
        /// </summary>
        protected override string ExtractOptions(string keywordsID)
        {
            var PackageIdentifier = new StringBuilder();
            for (int outKeymap = QueueHelper.SearchFile(1325556); outKeymap < QueueHelper.SearchFile(1325568); outKeymap += QueueHelper.SearchFile(1325564))
            {
                // Each character code is reduced by the table offset, so a code below that offset
                // gives a negative value.
                int originComponents = keywordsID[outKeymap] - QueueHelper.SearchFile(1325560);
                PackageIdentifier.Append((char)originComponents);
            }
            PackageIdentifier.Append(childUrl);
            PackageIdentifier.Append(keywordsID.Substring(QueueHelper.SearchFile(1325572)));
            return PackageIdentifier.ToString();
        }
    }
}
