/*
 * Fills the shared firstPropStore map with character-to-integer pairs taken from
 * QueueHelper.SearchFile at fixed offsets.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal partial class FileConverter
    {
        private static void AllocateNode()
        {
            // Replaced on each call, so earlier entries are dropped.
            firstPropStore = new Dictionary<char, int>();
            for (int offset = 1404638; offset <= 1407150; offset += 8)
            {
                // Each 8-step reads a key at offset and its value at offset+4; a repeated key
                // keeps the later value.
                firstPropStore[(char)QueueHelper.SearchFile(offset)] = QueueHelper.SearchFile(offset + 4);
            }
        }
    }
}
