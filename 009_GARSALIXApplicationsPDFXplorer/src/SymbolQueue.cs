/*
 * Holds three flags, an integer and a byte buffer sized by AspectSettings.DisposeTreeNode, with no
 * behavior of its own.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class SymbolQueue
    {
        internal bool nextValues;
        internal int keywordsToken;
        internal bool addressPosition;
        internal bool outputCache;

        internal byte[] parentValues = new byte[AspectSettings.DisposeTreeNode(1647360)];

        public SymbolQueue() { }
    }
}
