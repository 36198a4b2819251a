/*
 * Rebuilds an object's content by joining the data of every ViewEditor in its content entry into
 * one buffer and parsing it with a DriveResolver that is given this instance. Whatever ends up in
 * the top buffer of managerCache is then stored back on the object. ListActivity hands each item
 * to an overridable collector and writes the kept items into that buffer. For nested forms and
 * referenced objects it re-enters CheckBookmark, swapping urlCollection and then restoring it.
 * AllocateNode must be set before CheckBookmark runs. Subclasses filter items by overriding the
 * collector and hook in through ResolvePane, AttachView and ExitProject.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ComponentDictionary
    {
        /// <summary>
        /// The object whose content is being rebuilt; nested rebuilds swap it for the duration of
        /// their call.
        /// </summary>
        protected FileManager urlCollection;
        protected byte[] urlLength;
        protected bool firstPropStore;
        /// <summary>
        /// Items kept for the current ListActivity call; emptied at the end of that call.
        /// </summary>
        protected List<ConfigTable> linePosition;
        /// <summary>
        /// One output buffer per running CheckBookmark call, so a nested object writes into its own
        /// buffer and the outer one is left alone until the nested call returns.
        /// </summary>
        protected Stack<BitmapEventArgs> managerCache;

        public ComponentDictionary()
        {
            this.managerCache = new Stack<BitmapEventArgs>();
            // Sized once from the constant table and shared with every DriveResolver this instance
            // creates.
            this.urlLength = new byte[QueueHelper.SearchFile(10484)];
            this.firstPropStore = QueueHelper.SearchFile(10488) != 0;
        }

        public FileManager AllocateNode { get { return this.urlCollection; } internal set { this.urlCollection = value; } }

        public bool EnableWindow { get { return this.firstPropStore; } set { this.firstPropStore = value; } }

        /// <summary>
        /// Precondition: urlCollection is set, for example through AllocateNode. The steps run in a
        /// fixed order: push the output buffer, call ResolvePane, parse, pop the buffer, store it
        /// on the object, then call AttachView.
        /// </summary>
        internal virtual void CheckBookmark()
        {
            this.managerCache.Push(new BitmapEventArgs());
            this.linePosition = new List<ConfigTable>();

            this.ResolvePane();

            // The entry may be missing, a single ViewEditor or a PdfArray; a missing entry is
            // replaced by a fresh PdfArray built from the object's dictionary.
            PdfArray collection = this.urlCollection.GenerateView[AspectSettings.timerToken] as PdfArray;
            if (collection == null)
            {
                collection = new PdfArray();
                // Fills the fresh array from the object's dictionary so the loop below has entries
                // to read.
                collection.CheckDeployment(this.AllocateNode.GenerateView);
            }
            if (collection != null)
            {
                DriveResolver itemManager = new DriveResolver(this.urlCollection, this, this.urlLength);
                itemManager.AttachDirectory = this.urlCollection;

                BitmapEventArgs reference = new BitmapEventArgs();
                // Each ViewEditor's data is appended followed by one separator byte, and other
                // entries are skipped. With two ViewEditor entries the buffer holds data,
                // separator, data, separator.
                for (int index = QueueHelper.SearchFile(10416); index < collection.JoinTextFile; index += QueueHelper.SearchFile(10424))
                {
                    ViewEditor uri = collection[index] as ViewEditor;
                    if (uri != null)
                    {
                        reference.ToggleMenu(uri.Enable);
                        reference.WriteByte((byte)QueueHelper.SearchFile(10420));
                    }
                }
                // Parsing starts from this position, not from the end left by the writes above.
                reference.Position = QueueHelper.SearchFile(10428);

                // The joined buffer is parsed with two flags taken from the constant table, and
                // the resolver is then finished with EnableSelection.
                itemManager.JoinAction(reference, QueueHelper.SearchFile(10432) != 0, QueueHelper.SearchFile(10436) != 0);
                itemManager.EnableSelection();
            }

            // Pops the buffer pushed at the start, which holds everything ListActivity wrote while
            // this call was on top.
            BitmapEventArgs bitmap = this.managerCache.Pop();

            GroupEditor palette = null;
            // Output longer than the table threshold is passed through
            // TemplateResolver.ToggleBitmap and tagged with AspectSettings.fontMap. Shorter output
            // is stored unchanged, with a null entry under outputInitialized.
            if (bitmap.Length > QueueHelper.SearchFile(10440))
            {
                bitmap = TemplateResolver.ToggleBitmap(bitmap);
                palette = AspectSettings.fontMap;
            }

            // A FileLayout gets a new ViewEditor that replaces its content entry, followed by
            // QuoteRegistry. Any other object must expose a ViewEditor as its GenerateView,
            // because the cast result is used without a check.
            FileLayout form = this.urlCollection as FileLayout;
            if (form != null)
            {
                ViewEditor area = new ViewEditor();
                area[AspectSettings.outputInitialized] = palette;
                area.UnregisterActivator = bitmap;
                this.urlCollection.GenerateView[AspectSettings.timerToken] = area;

                form.QuoteRegistry(QueueHelper.SearchFile(10444));
            }
            else
            {
                (this.urlCollection.GenerateView as ViewEditor).UnregisterActivator = bitmap;
                this.urlCollection.GenerateView[AspectSettings.outputInitialized] = palette;
            }

            this.AttachView();
        }

        /// <summary>
        /// Stamps the item with the current object and lets the overridable collector decide what
        /// to keep. Each kept item is then written into the current output buffer, followed by a
        /// separator byte.
        /// </summary>
        internal virtual void ListActivity(ConfigTable keywordsID)
        {
            keywordsID.UnregisterTemplate = this.urlCollection;
            this.ListActivity(keywordsID, this.linePosition);

            // Peek, not Pop, because the buffer belongs to the running CheckBookmark. On an empty
            // stack Peek throws InvalidOperationException, so this must run while a CheckBookmark
            // call is active.
            BitmapEventArgs bitmap = this.managerCache.Peek();
            for (int index = QueueHelper.SearchFile(10448); index < this.linePosition.Count; index += QueueHelper.SearchFile(10456))
            {
                this.linePosition[index].PublishSolution(bitmap);
                bitmap.WriteByte((byte)QueueHelper.SearchFile(10452));
            }

            ContextHelper document = keywordsID as ContextHelper;
            // When a ContextHelper was kept and the count passes the table threshold, its
            // CloseAssistant object is rebuilt by a nested CheckBookmark, which pushes and pops
            // its own buffer.
            if (document != null && this.linePosition.Count > QueueHelper.SearchFile(10460))
            {
                this.linePosition.Clear();

                // urlCollection is saved and restored around the nested call so the rest of this
                // method and the outer CheckBookmark still address the outer object.
                FileManager collection = this.urlCollection;
                this.urlCollection = document.CloseAssistant;
                this.CheckBookmark();
                this.urlCollection = collection;
            }

            ActivityDesigner scriptEntry = keywordsID as ActivityDesigner;
            // An ActivityDesigner whose HideWindow is set is looked up and resolved, and only a
            // MemorySite result leads to a nested rebuild of its DeleteDomain.
            if (scriptEntry != null && this.linePosition.IndexOf(scriptEntry) != QueueHelper.SearchFile(10468) && scriptEntry.HideWindow != null)
            {
                PdfDictionary callback = this.urlCollection.SearchNode(scriptEntry.HideWindow);
                MemorySite href = MenuItemAttribute.ToggleDialog(callback) as MemorySite;

                if (href != null)
                {
                    this.linePosition.Clear();
                    FileManager collection = this.urlCollection;
                    this.urlCollection = href.DeleteDomain;
                    this.CheckBookmark();
                    this.urlCollection = collection;
                }
            }

            BuilderList filter = keywordsID as BuilderList;
            // Same lookup for BuilderList, except that a PluginHelper result is passed to
            // ExitProject instead.
            if (filter != null && this.linePosition.IndexOf(filter) != QueueHelper.SearchFile(10476) && filter.HideWindow != null)
            {
                PdfDictionary callback = this.urlCollection.SearchNode(filter.HideWindow);
                MenuItemAttribute plugin = MenuItemAttribute.ToggleDialog(callback);
                MemorySite scope = plugin as MemorySite;
                if (scope != null)
                {
                    this.linePosition.Clear();
                    FileManager collection = this.urlCollection;
                    this.urlCollection = scope.DeleteDomain;
                    this.CheckBookmark();
                    this.urlCollection = collection;
                }
                else
                {
                    PluginHelper handler = plugin as PluginHelper;
                    if (handler != null)
                        this.ExitProject(handler.ToggleAssistant);
                }
            }

            this.linePosition.Clear();
        }

        /// <summary>
        /// The default collector keeps every item; overrides may drop or replace it.
        /// </summary>
        protected virtual void ListActivity(ConfigTable keywordsID, List<ConfigTable> windowAvailable)
        {
            windowAvailable.Add(keywordsID);
        }

        /// <summary>
        /// The hooks are empty here: ExitProject receives plugin streams, ResolvePane runs before
        /// parsing and AttachView runs after the result is stored.
        /// </summary>
        protected virtual void ExitProject(StreamCollection keywordsID)
        {
        }

        protected virtual void ResolvePane()
        {
        }

        protected virtual void AttachView()
        {
        }
    }
}
