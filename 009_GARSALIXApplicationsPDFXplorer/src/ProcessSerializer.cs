/*
 * Holds one pixel run: absolute start, length, and start relative to the row origin.
 */
namespace GARSALIX.Applications.PDFXplorer
{

  internal class ProcessSerializer
  {
    internal int keywordsID = 0;

    internal int windowAvailable = 0;

    internal int firstCategory = 0;
  }
}
