/*
 * Keeps a thread-safe queue of reusable ControlSite objects, seeded by the constructor with one
 * ready site. ProcessOutline hands out a queued site or builds a new one, then tags it with the
 * requested FunctionInvoker. ControlSite.UpdateAction later calls DetachSolution to queue the site
 * again once its counter runs down.
 */
using System.Collections.Concurrent;


namespace GARSALIX.Applications.PDFXplorer
{
    internal class PaneResolver
    {
        private int wrapperSet;
        private ConcurrentQueue<ControlSite> colorInitialized;
        internal PaneResolver(int wrapperSet)
        {
            colorInitialized = new ConcurrentQueue<ControlSite>();
            this.wrapperSet = wrapperSet;
            ControlSite site = new ControlSite((FunctionInvoker)FileStream.ProcessOutline(67529), this, wrapperSet);
            site.currentCategory = new TextFileLayout();
            site.propStoreCount = new ServerInfo();
            colorInitialized.Enqueue(site);
        }
        
        internal ControlSite ProcessOutline(FunctionInvoker wrapperSet)
        {
            ControlSite site;
            if (colorInitialized.TryDequeue(out site))
            {
                // A reused site comes back with its counter used up by UpdateAction, so it is
                // reset to the start value.
                site.OrderClient = this.wrapperSet;
            }
            else
            {
                site = new ControlSite(wrapperSet, this, this.wrapperSet);
                site.currentCategory = new TextFileLayout();
            }
            site.childCaption = wrapperSet;
            // For the three FunctionInvoker values tested here, a ServerInfo is added only when
            // missing; for any other value the last ProcessOutline result decides whether a fresh
            // ServerInfo is set.
            if (((int)wrapperSet == FileStream.ProcessOutline(67513) || (int)wrapperSet == FileStream.ProcessOutline(67517) || (int)wrapperSet == FileStream.ProcessOutline(67521)) ? site.propStoreCount == null : FileStream.ProcessOutline(67525) != 0)
            {
                site.propStoreCount = new ServerInfo();
            }
            return site;
        }
        
        internal void DetachSolution(ControlSite wrapperSet)
        {
            colorInitialized.Enqueue(wrapperSet);
        }
    }

}
