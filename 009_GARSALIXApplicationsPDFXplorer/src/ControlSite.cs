/*
 * A pooled ControlSite carries a counter, exposed as OrderClient, and a link back to the
 * PaneResolver that issued it. Each UpdateAction atomically lowers the counter. When the counter
 * reaches the value returned by FileStream.ProcessOutline, the site goes back to that resolver's
 * queue through DetachSolution.
 */
using System.Threading;


namespace GARSALIX.Applications.PDFXplorer
{
    internal class ControlSite : BookmarkContext
    {
        private PaneResolver wrapperSet;
        private int colorInitialized;
        internal ControlSite(FunctionInvoker wrapperSet, PaneResolver colorInitialized, int childCaption) : base(wrapperSet)
        {
            this.wrapperSet = colorInitialized;
            this.colorInitialized = childCaption;
        }
        
        internal int OrderClient
        {
            get
            {
                return colorInitialized;
            }
            set
            {
                colorInitialized = value;
            }
        }
        
        internal void UpdateAction()
        {
            // Interlocked keeps concurrent decrements exact, so only one caller sees the matching
            // value.
            if (Interlocked.Decrement(ref colorInitialized) == FileStream.ProcessOutline(67397))
            {
                wrapperSet.DetachSolution(this);
            }
            return;
        }
    }

}
