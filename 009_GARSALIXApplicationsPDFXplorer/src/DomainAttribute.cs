/*
 * Gathers items instead of rebuilding content. Every item passed to ListActivity is added to
 * UncheckTextFile, and only ContextHelper items go to the working list, so the base ListActivity
 * writes out and rebuilds only those. CheckBookmark parses each ViewEditor in the content array
 * separately, not as one joined buffer, and stores nothing back on the object.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class DomainAttribute : ComponentDictionary
    {
        private MenuScope uriSet;

        internal DomainAttribute()
        {
            this.uriSet = new MenuScope();
        }

        internal MenuScope UncheckTextFile { get { return this.uriSet; } }

        internal override void CheckBookmark()
        {
            this.managerCache.Push(new BitmapEventArgs());
            this.linePosition = new List<ConfigTable>();

            this.ResolvePane();

            // Unlike the base class, nothing is written back when the entry under timerToken is
            // missing or not a PdfArray; the pushed buffer and hooks still run.
            PdfArray collectionEntry = this.urlCollection.GenerateView[AspectSettings.timerToken] as PdfArray;
            if (collectionEntry != null)
            {
                // The resolver gets null where the base class passes the object, along with the
                // shared byte buffer.
                DriveResolver itemManager = new DriveResolver(null, this, this.urlLength);
                itemManager.AttachDirectory = this.urlCollection;
                for (int index = QueueHelper.SearchFile(10400); index < collectionEntry.JoinTextFile; index += QueueHelper.SearchFile(10412))
                {
                    ViewEditor uri = collectionEntry[index] as ViewEditor;
                    if (uri != null)
                        itemManager.JoinAction(uri.Enable, QueueHelper.SearchFile(10404) != 0, QueueHelper.SearchFile(10408) != 0);
                }
                itemManager.EnableSelection();
            }

            this.AttachView();
        }

        protected override void ListActivity(ConfigTable keywordsID, List<ConfigTable> windowAvailable)
        {
            // Added before the type check, so UncheckTextFile holds every item, including those
            // not collected.
            this.uriSet.Add(keywordsID);

            ContextHelper document = keywordsID as ContextHelper;
            if (document != null)
                windowAvailable.Add(document);
        }
    }
}
