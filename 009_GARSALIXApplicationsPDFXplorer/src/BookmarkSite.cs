/*
 * Builds a table that maps each character to a short array of replacement characters, using
 * integers read from AspectSettings.DisposeTreeNode at increasing positions, and then rewrites a
 * string by putting each selected input character's replacement array in its place. QuoteCondition
 * has to fill the table before ChangeDeployment can look anything up.
 */
using System.Text;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    public class BookmarkSite : DeviceResolver
    {
        // Runs of table entries: how many entries, and how many characters each of them maps to.
        static readonly int[][] entryRuns = new int[][]
        {
            new int[] { 32, 2 },
            new int[] { 1, 1 },
            new int[] { 15, 2 },
            new int[] { 10, 1 },
            new int[] { 7, 2 },
            new int[] { 26, 1 },
            new int[] { 37, 2 }
        };

        /// <summary>
        /// Filled only by QuoteCondition; a later entry with the same key overwrites an earlier
        /// one.
        /// </summary>
        Dictionary<char, char[]> firstSyncObject;
        public BookmarkSite() { }
        public BookmarkSite(string nextValues) : base(nextValues) { }

        protected override void QuoteCondition()
        {
            base.QuoteCondition();

            this.windowCollection = TextFileSerializer.ShowBuilder(365896);
            this.firstSyncObject = new Dictionary<char, char[]>();
            // Each entry takes a pair of reads at token and token+4 for its key and array length,
            // and then one more pair for each character. The first entry is read at 1307677 and
            // 1307681, its two characters at 1307685 onward, and the next entry starts at 1307701.
            int token = 1307677;
            foreach (int[] run in entryRuns)
            {
                for (int n = 0; n < run[0]; n++)
                {
                    int key = AspectSettings.DisposeTreeNode(token);
                    // Any slot that no pair writes to stays '\0'.
                    char[] sample = new char[AspectSettings.DisposeTreeNode(token + 4)];
                    token += 8;
                    for (int k = 0; k < run[1]; k++)
                    {
                        sample[AspectSettings.DisposeTreeNode(token)] = (char)AspectSettings.DisposeTreeNode(token + 4);
                        token += 8;
                    }
                    this.firstSyncObject[(char)key] = sample;
                }
            }
        }

        protected override string ChangeDeployment(string nextValues)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The start position and step come from the same reader, so not every input character
            // is necessarily looked up.
            for (int i = AspectSettings.DisposeTreeNode(1310453); i < nextValues.Length; i += AspectSettings.DisposeTreeNode(1310465))
            {
                // Dictionary's indexer throws KeyNotFoundException when a character has no entry.
                char[] sample = this.firstSyncObject[nextValues[i]];
                if (sample != null)
                    for (int j = AspectSettings.DisposeTreeNode(1310457); j < sample.Length; j += AspectSettings.DisposeTreeNode(1310461))
                        stringBuilder.Append(sample[j]);

            }

            return stringBuilder.ToString();
        }
    }
}
