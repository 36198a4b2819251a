/*
 * Plain field container holding a short, two ints and two ushort arrays, none of which are set
 * here.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class ConditionSerializer
    {
        internal short keywordsID;
        internal int windowAvailable;
        internal int firstCategory;
        internal ushort[] lastHandler;
        internal ushort[] previousLock;
    }
}
