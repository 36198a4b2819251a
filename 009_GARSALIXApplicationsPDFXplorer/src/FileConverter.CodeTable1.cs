using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class FileConverter
    {
        private static void BatchBuildToolbar()
        {
            firstCategory = new Dictionary<char, int>();
            // Each entry spans 8: key at offset, value at offset+4; inclusive bounds give 315
            // pairs.
            for (int offset = 1389518; offset <= 1392030; offset += 8)
            {
                // A repeated key overwrites the earlier value instead of throwing.
                firstCategory[(char)QueueHelper.SearchFile(offset)] = QueueHelper.SearchFile(offset + 4);
            }
        }
    }
}
