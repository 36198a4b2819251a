/*
 * Base with two overridable hooks: SplitProject returns a looked-up value, ignoring its ref
 * arguments, and FormatSelection does nothing.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal class MenuAttribute
    {
        internal virtual int SplitProject(ref double nextValues, ref double keywordsToken)
        {
            return AspectSettings.DisposeTreeNode(86414);
        }

        internal virtual void FormatSelection(int nextValues)
        {
        }
    }
}
