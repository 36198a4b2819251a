/*
 * Fills the static keywordsID table once, before first use, with values that
 * QueueHelper.SearchFile returns for a range of tokens.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    class SolutionOptions
    {
        #region Public Variables

        internal static Int64[] keywordsID;

        #endregion

        static SolutionOptions()
        {
            // SearchFile gives the array length, so every index written in the loop must fall
            // below it.
            Int64[] ids = new Int64[QueueHelper.SearchFile(1456680)];
            // Each entry takes four tokens, four apart: the index, then the three arguments to
            // FormatTextFile.
            for (int token = 1456684; token <= 1462876; token += 16)
            {
                ids[QueueHelper.SearchFile(token)] = DriveDictionary.FormatTextFile(QueueHelper.SearchFile(token + 4), QueueHelper.SearchFile(token + 8), QueueHelper.SearchFile(token + 12));
            }
            keywordsID = ids;
        }
    }
}
