/*
 * Runs one worker thread that takes ControlSite items from a concurrent queue and passes each to
 * the AddinDictionary's DisposeControl together with the DirectoryContext. Callers queue work with
 * FindStore and start the thread with DisableVector. The worker sets the shared
 * ManualResetEventSlim when it stops. It stops on a site whose childCaption matches a marker
 * value, or on the first exception. An exception is not rethrown; it is kept as a PaneOptions
 * readable through ResolveControl.
 */
using System;
using System.Collections.Concurrent;
using System.Threading;


namespace GARSALIX.Applications.PDFXplorer
{
    internal class PathSet
    {
        private int wrapperSet;
        private AddinDictionary colorInitialized;
        private DirectoryContext childCaption;
        private Thread idInstance;
        private ConcurrentQueue<ControlSite> currentCategory;
        private ManualResetEventSlim containerHandle;
        private PaneOptions outputInitialized;
        internal PathSet(AddinDictionary wrapperSet, int colorInitialized, DirectoryContext childCaption, ManualResetEventSlim idInstance)
        {
            this.colorInitialized = wrapperSet;
            this.wrapperSet = colorInitialized;
            this.childCaption = childCaption;
            this.idInstance = new Thread(DetachEmulator);
            this.idInstance.IsBackground = FileStream.ProcessOutline(67545) != 0;
            currentCategory = new ConcurrentQueue<ControlSite>();
            containerHandle = idInstance;
            outputInitialized = null;
        }
        
        internal AddinDictionary ReplaceFunction
        {
            get => colorInitialized;
        }
        
        internal PaneOptions ResolveControl
        {
            get => outputInitialized;
        }
        
        internal string AddPage
        {
            get
            {
                return idInstance.Name;
            }
            set
            {
                idInstance.Name = value;
            }
        }
        
        internal void DisableVector()
        {
            idInstance.Start();
        }
        
        internal void FindStore(ControlSite wrapperSet)
        {
            currentCategory.Enqueue(wrapperSet);
        }
        
        internal void DetachEmulator()
        {
            while (true)
            {
                ControlSite site;
                // On an empty queue the loop goes straight back to TryDequeue without waiting.
                if (!currentCategory.TryDequeue(out site))
                {
                    continue;
                }
                // The marker site ends the worker; it is neither passed to DisposeControl nor
                // released through UpdateAction.
                if ((int)site.childCaption == FileStream.ProcessOutline(67533))
                {
                    break;
                }
                try
                {
                    colorInitialized.DisposeControl(site, childCaption);
                }
                catch (Exception ex)
                {
                    // The error text includes the worker's managed thread id, and the worker
                    // stops, so any sites still queued are left unprocessed.
                    outputInitialized = new PaneOptions(wrapperSet, (DomainInfo)FileStream.ProcessOutline(67537), string.Format(DeploymentProvider.FindCondition(345269), Thread.CurrentThread.ManagedThreadId) + ex);
                    break;
                }
                // Reached only after DisposeControl succeeds, so a failing site is never released
                // back to its pool.
                site.UpdateAction();
            }
            // Every exit from the loop reaches this line, so a waiter on the event is released
            // after a stop marker or a failure alike.
            containerHandle.Set();
        }
    }

}
