/*
 * Fills the shared previousLock map with char-to-int pairs read through QueueHelper.SearchFile.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class FileConverter
    {
        #region Methods
        #region IncreaseForm()
        private static void IncreaseForm()
        {
            // A new map replaces any earlier one.
            previousLock = new Dictionary<char, int>();
            for (int offset = 1394558; offset <= 1397070; offset += 8)
            {
                // The key is read at offset and the value at offset + 4; a repeated key keeps its
                // last value.
                previousLock[(char)QueueHelper.SearchFile(offset)] = QueueHelper.SearchFile(offset + 4);
            }
        }
        #endregion
        #endregion
    }
}
