/*
 * Rebuilds the shared lastHandler map from int pairs returned by QueueHelper.SearchFile.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class FileConverter
    {
        private static void BuildDevice()
        {
            lastHandler = new Dictionary<char, int>();
            for (int offset = 1392038; offset <= 1394550; offset += 8)
            {
                // Each 8-step record gives a char key at offset and its value at offset+4; a
                // repeated key keeps the later value.
                lastHandler[(char)QueueHelper.SearchFile(offset)] = QueueHelper.SearchFile(offset + 4);
            }
        }
    }
}
