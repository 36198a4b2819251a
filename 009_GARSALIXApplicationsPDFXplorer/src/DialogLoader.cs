/*
 * Builds a table from characters to character arrays out of integer values read through
 * QueueHelper.SearchFile, then expands an input string by replacing each selected character with
 * its mapped array. ToggleXmlFile fills the table and ExtractOptions reads it, so the table must
 * be built before any expansion.
 */
#region NAMESPACES

using System.Collections.Generic;
using System.Text;
#endregion

namespace GARSALIX.Applications.PDFXplorer
{
    public class DialogLoader : VectorFactory
    {

        #region FIELDS

        /// <summary>
        /// Filled only in ToggleXmlFile; a repeated key overwrites its earlier entry.
        /// </summary>
        private Dictionary<char, char[]> activeLine;
        #endregion



        #region CONSTRUCTORS

        public DialogLoader()
        { }

        public DialogLoader(string keywordsID)
            : base(keywordsID)
        { }
        #endregion

        #region HELPERS

        protected override void ToggleXmlFile()
        {
            base.ToggleXmlFile();

            this.childNode = this.LineManager.ExtractControl(370056);

            this.activeLine = new Dictionary<char, char[]>();

            // Each AppendLines call returns the position just after the records it read, so these
            // calls must stay in this order.
            int lineToken = 1315940;
            lineToken = this.AppendLines(lineToken, 32, 2);
            lineToken = this.AppendLines(lineToken, 1, 1);
            lineToken = this.AppendLines(lineToken, 15, 2);
            lineToken = this.AppendLines(lineToken, 10, 1);
            lineToken = this.AppendLines(lineToken, 7, 2);
            lineToken = this.AppendLines(lineToken, 26, 1);
            this.AppendLines(lineToken, 37, 2);
        }

        /// <summary>
        /// Each record takes 8 for its key and length plus 8 per index and character pair; with
        /// lineCount 32 and charCount 2 the position advances 32 × 24 = 768. Array slots never
        /// written stay '\0'.
        /// </summary>
        private int AppendLines(int lineToken, int lineCount, int charCount)
        {
            for (int lineIndex = 0; lineIndex < lineCount; lineIndex++)
            {
                char lineKey = (char)QueueHelper.SearchFile(lineToken);
                char[] lineChars = new char[QueueHelper.SearchFile(lineToken + 4)];
                lineToken += 8;

                for (int charIndex = 0; charIndex < charCount; charIndex++)
                {
                    lineChars[QueueHelper.SearchFile(lineToken)] = (char)QueueHelper.SearchFile(lineToken + 4);
                    lineToken += 8;
                }

                this.activeLine[lineKey] = lineChars;
            }

            return lineToken;
        }

        protected override string ExtractOptions(string keywordsID)
        {

            StringBuilder createNode = new StringBuilder();

            // Start and step both come from SearchFile, so not every character of keywordsID is
            // necessarily read.
            for (int keywordIndex = QueueHelper.SearchFile(1318716); keywordIndex < keywordsID.Length; keywordIndex += QueueHelper.SearchFile(1318728))
            {
                // A character with no entry makes the dictionary indexer throw
                // KeyNotFoundException.
                char[] mapKeyLock = this.activeLine[keywordsID[keywordIndex]];

                if (mapKeyLock != null)
                {
                    // Start and step for walking the mapped array are also read through
                    // SearchFile.
                    for (int mapKeyIndex = QueueHelper.SearchFile(1318720); mapKeyIndex < mapKeyLock.Length; mapKeyIndex += QueueHelper.SearchFile(1318724))
                    {
                        createNode.Append(mapKeyLock[mapKeyIndex]);
                    }
                }
            }

            return createNode.ToString();
        }
        #endregion
    }
}
