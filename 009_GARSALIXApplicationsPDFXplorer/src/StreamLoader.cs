/*
 * Holds a static byte table that QueueHelper sizes and fills from fixed keys on first use.
 */
namespace GARSALIX.Applications.PDFXplorer
{
  internal class StreamLoader
  {
    internal static byte[] keywordsID = new byte[QueueHelper.SearchFile(1481986)];

    static StreamLoader()
    {
      QueueHelper.BuildFile(StreamLoader.keywordsID, 1481990);
    }
  }
}		// end namespace
