/*
 * Field-only holder with two ints, a NodeQueue and an int array, all internal.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    class AddinSettings
    {
        internal int keywordsID;
        internal int windowAvailable;
        internal NodeQueue firstCategory;
        internal int[] lastHandler;
    }
}
