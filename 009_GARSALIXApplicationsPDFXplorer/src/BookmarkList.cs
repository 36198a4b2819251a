/*
 * Defines three internal integer constants with consecutive values 0, 1 and 2.
 */
namespace GARSALIX.Applications.PDFXplorer
{
  class BookmarkList
  {
    internal const int keywordsID = 0x0;
    internal const int windowAvailable = 0x1;
    internal const int firstCategory = 0x2;
  }
}
