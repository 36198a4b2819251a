/*
 * Holds a shared int array that the static constructor fills once.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class DriveConverter
    {
        internal static readonly int[] keywordsID;

        static DriveConverter()
        {
            // One QueueHelper call sets the array's length, and the next fills its contents.
            int[] keywords = new int[QueueHelper.SearchFile(0x1a7d73)];
            QueueHelper.BuildFile(keywords, 0x1a7d77);
            keywordsID = keywords;
        }
    }
}
