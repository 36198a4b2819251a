/*
 * Builds a text string and a numeric total from per-character lookups in two shared static
 * dictionaries that both methods read. ToggleMenu writes two formatted header values, then for
 * each visited character appends its string entry, the caller's firstCategory and its formatted
 * integer entry. LoadConnection adds up the integer entries for the same characters and scales the
 * sum. Both dictionaries must be filled before either method is called.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class ActivatorService
    {
        internal const double lineCache = 0.000488;
        /// <summary>
        /// Integer value per character, read by both methods; a character missing from it throws
        /// KeyNotFoundException.
        /// </summary>
        protected static Dictionary<char, int> nextCancel;
        /// <summary>
        /// String value per character, read only by ToggleMenu, so each character it visits must
        /// also be a key here.
        /// </summary>
        protected static Dictionary<char, string> colorHeader;

        public ActivatorService() 
        { }
        internal virtual double UncheckDevice
        {
            get
            {
                return QueueHelper.ToggleAssistant(1657506);
            }
        }
        internal string ToggleMenu(string keywordsID, double windowAvailable,
            string firstCategory)
        {
            StringBuilder normalList = new StringBuilder();

            // Argument arrays are sized and indexed by values from QueueHelper.SearchFile, and
            // format strings come from LineManager.ExtractControl, so changing a slot means
            // checking both.
            object[] fillArgs = new object[QueueHelper.SearchFile(1657514)];
            fillArgs[QueueHelper.SearchFile(1657518)] = QueueHelper.ToggleAssistant(1657522);
            _ = normalList.AppendFormat(
                System.Globalization.CultureInfo.InvariantCulture,
                LineManager.ExtractControl(456939),
                fillArgs);

            object[] strokeArgs = new object[QueueHelper.SearchFile(1657530)];
            strokeArgs[QueueHelper.SearchFile(1657534)] = windowAvailable;
            _ = normalList.AppendFormat(
                System.Globalization.CultureInfo.InvariantCulture,
                LineManager.ExtractControl(457014),
                strokeArgs);

            // The start index and step both come from QueueHelper.SearchFile, so not every
            // character is necessarily visited; a null keywordsID throws.
            for (int i = QueueHelper.SearchFile(1657538); i < keywordsID.Length; i += QueueHelper.SearchFile(1657550))
            {
                _ = normalList
                    .Append(colorHeader[keywordsID[i]] + LineManager.ExtractControl(28747));

                _ = normalList
                    .Append(firstCategory + LineManager.ExtractControl(28747));

                object[] widthArgs = new object[QueueHelper.SearchFile(1657542)];
                widthArgs[QueueHelper.SearchFile(1657546)] = nextCancel[keywordsID[i]];
                _ = normalList.AppendFormat(
                    System.Globalization.CultureInfo.InvariantCulture,
                    LineManager.ExtractControl(457053),
                    widthArgs);
            }

            return normalList.ToString();
        }
        /// <summary>
        /// Starts from a value returned by QueueHelper.ToggleAssistant, so the result is not zero
        /// for an empty keywordsID unless that value is zero.
        /// </summary>
        internal double LoadConnection(string keywordsID, double windowAvailable)
        {
            double boundsLine = QueueHelper.ToggleAssistant(1657554);

            for (int i = QueueHelper.SearchFile(1657562); i < keywordsID.Length; i += QueueHelper.SearchFile(1657566))
            {
                boundsLine += nextCancel[keywordsID[i]];
            }

                // If the start value is 0 and the loop visits two characters with entries 500 and
                // 250, the sum is 750, and windowAvailable 12 gives 9000 before the final factor.
                return
                    boundsLine * windowAvailable * QueueHelper.ToggleAssistant(1657570);
        }
    }
}
