/*
 * Defines five consecutive integer constants, 0 through 4, and nothing else.
 */
namespace GARSALIX.Applications.PDFXplorer {
  internal class ServerQueue {
    internal const int keywordsID = 0;
    internal const int windowAvailable = 1;
    internal const int firstCategory = 2;
    internal const int lastHandler = 3;
    internal const int previousLock = 4;
  }
}
