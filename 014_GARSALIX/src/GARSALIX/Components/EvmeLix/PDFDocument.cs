/*
 * Wraps an engine PDF document as a designer component: it loads a file or stream into the engine,
 * builds managed collections of pages, annotations, form fields, bookmarks and file attachments
 * from the catalog, and keeps the attached view collections in sync. Load clears all prior state
 * and disposes the old engine, opens the new one, fills the collections in a fixed order, and only
 * then re-attaches the change handlers so that filling them raises no view updates. Save works the
 * other way: it writes collection state back into the catalog, has the engine serialize the file,
 * then patches signature byte ranges and CMS blobs into the written stream. objectTable and
 * valueCache are per-document caches exposed to other classes and cleared on every load.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Actions;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Forms;
using GARSALIX.Components.EvmeLix.Printing;

#endregion

namespace GARSALIX.Components.EvmeLix
{
    [ToolboxBitmap(typeof(PDFDocument), "PDFDocument.bmp")]
    public class PDFDocument : Component, IRawPDFData
    {
        #region Fields

        /// <summary>
        /// Each view collection is created once with this document and lives across loads; Load and
        /// ClearDocument fill and empty them rather than replacing them.
        /// </summary>
        private readonly PDFAnnotationsViewCollection annotationViews;
        private readonly PDFBookmarkCollection bookmarks;
        private readonly PDFBookmarksViewCollection bookmarkViews;
        private readonly PDFFileAttachmentCollection fileAttachments;
        private readonly PDFFileAttachmentsViewCollection fileAttachmentViews;
        private readonly PDFPageCollection pages;
        private readonly PDFPageThumbnailViewCollection pageThumbnailViews;
        private readonly PDFPageViewCollection pageViews;
        /// <summary>
        /// The open engine document, or null when nothing is loaded; most getters check it and
        /// return null or -1 instead of throwing.
        /// </summary>
        private AnnotationAppearance.PdfDocument engineDocument;
        /// <summary>
        /// Shared cache handed out through GetValueCache; cleared by ClearDocument and after every
        /// successful Save.
        /// </summary>
        private Dictionary<String, Object> valueCache;
        private EventHandler<PasswordRequiredEventArgs> passwordRequiredHandler;
        private EventHandler<BookmarkEventArgs> bookmarkAddedHandler;
        private EventHandler<BookmarkEventArgs> bookmarkRemovedHandler;
        private EventHandler<PrintProgressEventArgs> printProgressHandler;
        private EventHandler<PrintPageEventArgs> beforePrintPageHandler;
        private EventHandler<PrintPageEventArgs> afterPrintPageHandler;
        /// <summary>
        /// Shared object table handed out through GetObjectTable and cleared on each load.
        /// </summary>
        private Hashtable objectTable;
        /// <summary>
        /// Sixteen random bytes drawn once per instance; passed to the engine on every Save and
        /// exposed as hex through ID, so it stays the same across loads of different files.
        /// </summary>
        private byte[] documentId;
        /// <summary>
        /// When true, LoadPages resolves only the /Annots, /MediaBox and /CropBox entries of each
        /// page instead of loading the whole page.
        /// </summary>
        private bool incrementalLoad;
        /// <summary>
        /// When true, strict parsing is turned off at open and every attachment is loaded in full
        /// just before Save writes the attachments.
        /// </summary>
        private bool delayedLoadForFileAttachments;
        private string serialNumber;
        private PDFDocumentInformation documentInformation;
        private PDFViewerPreferences viewerPreferences;
        private bool prerenderDocumentPages;
        private PDFXMPMetadata metadata;
        private PDFForm form;
        private PDFSecurityManager securityManager;
        private string filePath;

        #endregion

        #region Constructors

        public PDFDocument()
        {
            // The collections must exist before anything else because the loaders and
            // ClearDocument iterate them unconditionally.
            pageViews = new PDFPageViewCollection(this);
            pageThumbnailViews = new PDFPageThumbnailViewCollection(this);
            fileAttachments = new PDFFileAttachmentCollection(this);
            fileAttachmentViews = new PDFFileAttachmentsViewCollection(this);
            bookmarks = new PDFBookmarkCollection(null);
            // This handler keeps each bookmark's Document back-reference in step with membership;
            // ClearDocument detaches it and Load re-attaches it after loading.
            bookmarks.CollectionChanged += OnBookmarksChanged;
            bookmarkViews = new PDFBookmarksViewCollection(this);
            annotationViews = new PDFAnnotationsViewCollection(this);
            pages = new PDFPageCollection(this);
            pages.CollectionChanged += OnPagesChanged;

            delayedLoadForFileAttachments = false;

            IncrementalLoad = true;
            PrerenderDocumentPages = false;
            var random = new Random();
            documentId = new byte[16];
            for (int i = 0; i < documentId.Length; i++)
            {
                // Next(256) yields 0 to 255, so every byte value is possible.
                documentId[i] = (byte) random.Next(256);
            }
            valueCache = new Dictionary<String, Object>();
            objectTable = new Hashtable();
        }

        public PDFDocument(IContainer container)
            : this()
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns null when no document is loaded.
        /// </summary>
        internal AnnotationAppearance.PdfDocument GetEngineDocument()
        {
            return engineDocument;
        }

        /// <summary>
        /// Null-safe shortcut to the engine's file object; returns null when nothing is loaded, so
        /// callers that chain GetCatalog on it must run only after a successful Load.
        /// </summary>
        internal PdfCore.PdfDocument GetPdfFile()
        {
            if (engineDocument == null)
            {
                return null;
            }
            return engineDocument.GetPdfFile();
        }

        internal Hashtable GetObjectTable()
        {
            return objectTable;
        }

        internal Dictionary<string, object> GetValueCache()
        {
            return valueCache;
        }

        [Browsable(false)]
        public string ID
        {
            get { return PdfUtilities.PdfStringUtilities.ToHexString(documentId); }
        }

        [Category("PDF")]
        [DefaultValue(true)]
        [Description("Incremental load option for document content.")]
        public bool IncrementalLoad
        {
            get { return incrementalLoad; }
            set { incrementalLoad = value; }
        }

        [Category("PDF")]
        [DefaultValue(false)]
        [Description("Delayed load option for file attachments.")]
        public bool DelayedLoadForFileAttachments
        {
            get { return delayedLoadForFileAttachments; }
            set { delayedLoadForFileAttachments = value; }
        }

        [Category("PDF")]
        [DefaultValue(null)]
        [Description("The serial number for unlocking the evaluation version")]
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        public PDFDocumentInformation DocumentInformation
        {
            // Returns null while no document is open even if a value was assigned earlier, because
            // the field only has meaning alongside an engine file.
            get
            {
                if (engineDocument == null)
                {
                    return null;
                }
                return documentInformation;
            }
            set
            {
                // A value set while nothing is open is only stored; the next Load overwrites it if
                // the file has an Info dictionary, and ClearDocument resets it to null.
                if (documentInformation != value)
                {
                    documentInformation = value;
                    if (engineDocument != null)
                    {
                        if (documentInformation != null)
                        {
                            engineDocument.GetPdfFile().SetInfo(documentInformation.GetCosObject());
                            return;
                        }
                        // Clearing the information also drops the catalog /Metadata entry, though
                        // SaveMetadata writes a fresh one on Save while Metadata is not null.
                        engineDocument.GetPdfFile().SetInfo(null);
                        engineDocument.GetPdfFile().GetCatalog().Dictionary.RemoveEntry("/Metadata");
                    }
                }
            }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        public PDFViewerPreferences ViewerPreferences
        {
            get
            {
                if (engineDocument == null)
                {
                    return null;
                }
                return viewerPreferences;
            }
            set
            {
                if (viewerPreferences != value)
                {
                    viewerPreferences = value;
                    if (engineDocument != null)
                    {
                        // Setting null removes /ViewerPreferences from the catalog; a non-null
                        // value replaces it with the object's dictionary.
                        if (viewerPreferences != null)
                        {
                            engineDocument.GetPdfFile().GetCatalog().Dictionary.SetDictionary("/ViewerPreferences", viewerPreferences.GetDictionary());
                            return;
                        }
                        engineDocument.GetPdfFile().GetCatalog().Dictionary.RemoveEntry("/ViewerPreferences");
                    }
                }
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        public bool PrerenderDocumentPages
        {
            get { return prerenderDocumentPages; }
            set { prerenderDocumentPages = value; }
        }

        [Browsable(false)]
        public PDFXMPMetadata Metadata
        {
            get { return metadata; }
            set { metadata = value; }
        }

        [Browsable(false)]
        public PDFForm Form
        {
            get { return form; }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        public PDFSecurityManager SecurityManager
        {
            get { return securityManager; }
            set { securityManager = value; }
        }

        [Browsable(false)]
        public PDFPageMode PageMode
        {
            get
            {
                // Falls back to UseNone when nothing is loaded or the stored name cannot be
                // parsed.
                PDFPageMode pageMode = PDFPageMode.UseNone;
                try
                {
                    if (engineDocument != null)
                    {
                        // Substring(1) strips the leading slash of the PDF name, e.g.
                        // "/UseOutlines" becomes "UseOutlines", which then parses
                        // case-insensitively into the enum.
                        string name = engineDocument.GetPdfFile().GetCatalog().Dictionary.GetText("/PageMode", "/UseNone").Substring(1);
                        pageMode = (PDFPageMode) Enum.Parse(typeof(PDFPageMode), name, true);
                    }
                }
                catch
                {
                }
                return pageMode;
            }
            set
            {
                // The comparison goes through the getter, so a value equal to the fallback is not
                // written when the stored entry is missing or unparseable.
                if (PageMode != value && engineDocument != null)
                {
                    // The enum member name is written back as a PDF name by prefixing a slash.
                    engineDocument.GetPdfFile().GetCatalog().Dictionary.SetNameEntry("/PageMode", "/" + value.ToString());
                }
            }
        }

        [Browsable(false)]
        public PDFPageLayout PageLayout
        {
            get
            {
                // Same parsing and fallback scheme as PageMode, with SinglePage as the default.
                PDFPageLayout pageLayout = PDFPageLayout.SinglePage;
                try
                {
                    if (engineDocument != null)
                    {
                        string name = engineDocument.GetPdfFile().GetCatalog().Dictionary.GetText("/PageLayout", "/SinglePage").Substring(1);
                        pageLayout = (PDFPageLayout) Enum.Parse(typeof(PDFPageLayout), name, true);
                    }
                }
                catch
                {
                }
                return pageLayout;
            }
            set
            {
                if (PageLayout != value && engineDocument != null)
                {
                    engineDocument.GetPdfFile().GetCatalog().Dictionary.SetNameEntry("/PageLayout", "/" + value.ToString());
                }
            }
        }

        [Category("PDF")]
        [DefaultValue(null)]
        [Description("The path to the PDF file")]
        public string FilePath
        {
            get { return filePath; }
            set
            {
                // Assigning a new path loads it at once; on failure the exception reaches the
                // caller and Load leaves filePath as an empty string, because it is only set after
                // a successful open.
                if (filePath != value)
                {
                    filePath = value;
                    Load(value);
                }
            }
        }

        [Browsable(false)]
        public PDFPageCollection Pages
        {
            get { return pages; }
        }

        [Browsable(false)]
        public int PageCount
        {
            get
            {
                // -1 means no document, unlike Pages.Count, which is 0 in that state.
                if (engineDocument == null)
                {
                    return -1;
                }
                return engineDocument.PageCount;
            }
        }

        [Browsable(false)]
        public PDFPageThumbnailViewCollection PDFPageThumbnailViews
        {
            get { return pageThumbnailViews; }
        }

        [Browsable(false)]
        public PDFPageViewCollection PDFPageViews
        {
            get { return pageViews; }
        }

        [Browsable(false)]
        public PDFFileAttachmentCollection FileAttachments
        {
            get { return fileAttachments; }
        }

        [Browsable(false)]
        public PDFFileAttachmentsViewCollection FileAttachmentViews
        {
            get { return fileAttachmentViews; }
        }

        [Browsable(false)]
        public PDFBookmarkCollection Bookmarks
        {
            get { return bookmarks; }
        }

        [Browsable(false)]
        public PDFBookmarksViewCollection BookmarkViews
        {
            get { return bookmarkViews; }
        }

        [Browsable(false)]
        public PDFAnnotationsViewCollection AnnotationViews
        {
            get { return annotationViews; }
        }

        #endregion

        #region Events

        [Category("PDF")]
        [DefaultValue(null)]
        [Description("Fired when a password is required for opening the PDF file")]
        public event EventHandler<PasswordRequiredEventArgs> PasswordRequired
        {
            // Synchronized accessors lock on the instance while the delegate is combined or
            // removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { passwordRequiredHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { passwordRequiredHandler -= value; }
        }

        [Category("PDF")]
        [DefaultValue(null)]
        [Description("Fired when a new bookmark has been added to the document")]
        public event EventHandler<BookmarkEventArgs> BookmarkAdded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { bookmarkAddedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { bookmarkAddedHandler -= value; }
        }

        [Category("PDF")]
        [DefaultValue(null)]
        [Description("Fired when an existing bookmark has been removed from the document")]
        public event EventHandler<BookmarkEventArgs> BookmarkRemoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { bookmarkRemovedHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { bookmarkRemovedHandler -= value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Raised by other classes when a bookmark is added; the handler gets this document as
        /// sender.
        /// </summary>
        internal void OnBookmarkAdded(PDFBookmark bookmark)
        {
            if (bookmarkAddedHandler != null)
            {
                bookmarkAddedHandler(this, new BookmarkEventArgs(bookmark));
            }
        }

        internal void OnBookmarkRemoved(PDFBookmark bookmark)
        {
            if (bookmarkRemovedHandler != null)
            {
                bookmarkRemovedHandler(this, new BookmarkEventArgs(bookmark));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only defers to Component.Dispose; the engine document is released by Close or a new
            // Load, not here.
            base.Dispose(disposing);
        }

        private void LoadDocumentContent()
        {
            // /Perms is removed and /OpenAction nulled right after open, so neither is carried
            // into a later Save.
            GetPdfFile().GetCatalog().Dictionary.RemoveEntry("/Perms");

            if (engineDocument.GetPdfFile().GetInfo() != null)
            {
                documentInformation = new PDFDocumentInformation(engineDocument.GetPdfFile().GetInfo());
            }

            engineDocument.GetPdfFile().GetCatalog().Dictionary["/OpenAction"] = null;

            var pdfdictionary = engineDocument.GetPdfFile().GetCatalog().Dictionary.GetDictionary("/ViewerPreferences", null);
            if (pdfdictionary != null)
            {
                viewerPreferences = new PDFViewerPreferences(pdfdictionary);
            }

            // When the catalog has no /Metadata stream an empty metadata object is created, so
            // Metadata is non-null after every successful load.
            if (engineDocument.GetPdfFile().GetCatalog().Dictionary["/Metadata"] as PDFCosObject != null)
            {
                metadata = new PDFXMPMetadata(engineDocument.GetPdfFile().GetCatalog().Dictionary["/Metadata"] as PDFCosObject);
            }
            else
            {
                metadata = new PDFXMPMetadata();
            }

            // Pages must load first: forms, annotations and bookmarks map their destinations to
            // entries of Pages by index, and the annotation views read the page collection after
            // annotations are loaded.
            LoadPages();
            LoadForm();
            LoadAnnotations();
            LoadExtensions();
            LoadFileAttachments();
            RefreshAnnotationViews(pages);
            LoadOutlines();
            RefreshThumbnailViews();
        }

        /// <summary>
        /// Views are locked while the bookmark tree is rebuilt and then each one gets the whole
        /// top-level collection in one call before it is unlocked.
        /// </summary>
        private void LoadOutlines()
        {
            for (int i = 0; i < bookmarkViews.Count; i++)
            {
                bookmarkViews[i].SetUpdateLock(true);
            }
            var pdfdictionary = GetPdfFile().GetCatalog().Dictionary.GetDictionary("/Outlines", null);
            if (pdfdictionary != null)
            {
                // Loading starts from the outline root's /First child; a missing /Outlines
                // dictionary leaves the bookmark collection empty.
                var pdfcosObject = pdfdictionary["/First"] as PDFCosObject;
                LoadBookmarks(pdfcosObject, bookmarks);
            }
            for (int j = 0; j < bookmarkViews.Count; j++)
            {
                bookmarkViews[j].AddBookmarkNodes(bookmarkViews[j].Nodes, bookmarks);
                bookmarkViews[j].SetUpdateLock(false);
            }
        }

        /// <summary>
        /// Walks one sibling list through /Next and recurses into each item's /First child list,
        /// adding bookmarks to the given collection.
        /// </summary>
        private void LoadBookmarks(PDFCosObject outlineItem, PDFBookmarkCollection bookmarkCollection)
        {
            while (outlineItem != null)
            {
                var next = outlineItem.Dictionary["/Next"] as PDFCosObject;

                var prev = outlineItem.Dictionary["/Prev"] as PDFCosObject;

                // Guards against cyclic sibling links: the item's /Next is seeded into a set and
                // its /Prev chain is walked; meeting /Next or any repeated object ends the walk
                // after this item. For B with /Next = A and /Prev = A, A is found in the set, next
                // becomes null and loading stops after B. The backward walk makes each item cost
                // up to the list length, so long lists load in quadratic time.
                var isInfiniteLoop = false;
                Dictionary<PDFCosObject, Byte> visitedObjects = new Dictionary<PDFCosObject, Byte>();

                if (next != null)
                    visitedObjects[next] = 1;

                while (prev != null)
                {
                    if (visitedObjects.ContainsKey(prev))
                    {
                        isInfiniteLoop = true;
                        break;
                    }

                    visitedObjects[prev] = 1;
                    prev = prev.Dictionary["/Prev"] as PDFCosObject;
                }

                if (isInfiniteLoop)
                {
                    next = null;
                }

                visitedObjects.Clear();
                visitedObjects = null;

                var pdfbookmark = new PDFBookmark(outlineItem);
                bookmarkCollection.Add(pdfbookmark);
                // Document is set directly because the bookmarks handler is detached during
                // loading and would not do it.
                pdfbookmark.Document = this;

                var action = pdfbookmark.Action as PDFGoToAction;
                if (action != null && action.Destination != null)
                {
                    // The first element of a destination array is the target page object; its
                    // position in the engine page list gives the index into Pages, and indices at
                    // or past PageCount are ignored.
                    var obj = action.Destination.DestinationArray[0] as PDFCosObject;
                    if (obj != null)
                    {
                        var index = GetPdfFile().Pages.IndexOf(obj);
                        if (index != -1 && index < PageCount)
                        {
                            action.Destination.Page = Pages[index];
                        }
                    }
                }

                var first = outlineItem.Dictionary["/First"] as PDFCosObject;
                // A /First that is the item itself, judged by SourceObjectId, is skipped so the
                // recursion cannot loop on a self-reference.
                if ((first != null) && (first.SourceObjectId != outlineItem.SourceObjectId))
                {
                    LoadBookmarks(outlineItem.Dictionary["/First"] as PDFCosObject, pdfbookmark.Bookmarks);
                }

                outlineItem = next;
            }
        }

        private void RefreshThumbnailViews()
        {
            // Thumbnail rendering begins only after pages, annotations and outlines are all
            // loaded.
            for (int i = 0; i < pageThumbnailViews.Count; i++)
            {
                pageThumbnailViews[i].StartRendering();
            }
        }

        private void LoadExtensions()
        {
        }

        private void LoadFileAttachments()
        {
            // Fills fileAttachments from the catalog's embedded-files name tree, then hands the
            // same collection to each attachment view.
            App.Pdf.PdfNameTreeReader.LoadEmbeddedFiles(GetPdfFile().GetCatalog(), fileAttachments);
            for (int i = 0; i < fileAttachmentViews.Count; i++)
            {
                fileAttachmentViews[i].LoadAttachments(fileAttachments);
            }
        }

        private void SaveFileAttachments(PDFCosObject catalog, PDFFileAttachmentCollection attachmentCollection)
        {
            int i;
            if (delayedLoadForFileAttachments)
            {
                // With delayed loading, attachment contents may not be read yet, so each one is
                // loaded in full before the catalog is rewritten.
                for (i = 0; i < attachmentCollection.Count; i++)
                {
                    attachmentCollection[i].Load();
                }
            }
            var dictionary = catalog.Dictionary.GetDictionary("/Names", null);
            // An empty collection only drops /EmbeddedFiles and leaves the rest of /Names in
            // place.
            if (attachmentCollection.Count == 0)
            {
                if (dictionary != null)
                {
                    dictionary.RemoveEntry("/EmbeddedFiles");
                }
                return;
            }
            if (dictionary == null)
            {
                dictionary = new PDFDictionary();
                catalog.Dictionary.SetDictionary("/Names", dictionary);
            }
            var pdfdictionary = dictionary.GetDictionary("/EmbeddedFiles", null);
            if (pdfdictionary == null)
            {
                pdfdictionary = new PDFDictionary();
                dictionary.SetDictionary("/EmbeddedFiles", pdfdictionary);
            }
            // Any existing /Kids array is emptied rather than removed, and the flat /Names array
            // is rebuilt from scratch, so the tree is always written as a single leaf.
            var pdfarray = pdfdictionary["/Kids"] as PDFArray;
            if (pdfarray != null)
            {
                pdfarray.Clear();
            }
            var array2 = pdfdictionary["/Names"] as PDFArray;
            if (array2 != null)
            {
                array2.Clear();
            }
            else
            {
                array2 = new PDFArray();
                pdfdictionary["/Names"] = array2;
            }
            for (i = 0; i < attachmentCollection.Count; i++)
            {
                // Keys are six-digit indices, not the original names: three attachments give
                // ["000000" a0 "000001" a1 "000002" a2], so key order follows the collection
                // order.
                var item = new PDFString(i.ToString("000000"));
                array2.Add(item);
                array2.Add(attachmentCollection[i].GetCosObject());
            }
        }

        private void SaveBookmarks(PDFCosObject catalog, PDFBookmarkCollection bookmarkCollection)
        {
            if (bookmarkCollection.Count > 0)
            {
                // A new outline root is built on each save; /Count is the number of top-level
                // bookmarks only, so three top-level items with children still give 3.
                var obj3 = new PDFCosObject();
                obj3.Dictionary["/First"] = bookmarkCollection[0].GetCosObject();
                obj3.Dictionary["/Last"] = bookmarkCollection[bookmarkCollection.Count - 1].GetCosObject();
                obj3.Dictionary.SetInt("/Count", bookmarkCollection.Count);
                catalog.Dictionary["/Outlines"] = obj3;
            }
            else
            {
                catalog.Dictionary.RemoveEntry("/Outlines");
            }
        }

        /// <summary>
        /// Lets each page write its annotation collection back before the file is saved.
        /// </summary>
        private void RefreshPageAnnotations()
        {
            for (int i = 0; i < Pages.Count; i++)
            {
                Pages[i].RefreshAnnotations();
            }
        }

        private void LoadPages()
        {
            // Notifications are suppressed while pages are added, so page views do not react to
            // each item during load.
            pages.SuppressNotifications(true);
            for (int i = 0; i < GetPdfFile().Pages.Count; i++)
            {
                var item = new PDFPage(GetPdfFile().Pages[i]) {Document = this};
                if (IncrementalLoad)
                {
                    GetPdfFile().ResolveReferenceEntry(item.GetPageDictionary(), "/Annots");
                    GetPdfFile().ResolveReferenceEntry(item.GetPageDictionary(), "/MediaBox");
                    GetPdfFile().ResolveReferenceEntry(item.GetPageDictionary(), "/CropBox");
                }
                else
                {
                    // In non-incremental mode the engine loads each page in full up front.
                    GetPdfFile().GetPage(i);
                }
                // A page with neither box inherits /MediaBox from the nearest ancestor in the
                // /Parent chain; the loop stops once a box has been copied onto the page.
                if ((item.GetPageDictionary()["/MediaBox"] == null) && (item.GetPageDictionary()["/CropBox"] == null))
                {
                    var b = item.GetPageDictionary().GetCosObject("/Parent", null);
                    while (b != null)
                    {
                        if (item.GetPageDictionary()["/MediaBox"] != null)
                        {
                            break;
                        }
                        var f = b.Dictionary.GetArray("/MediaBox", null);
                        if (f != null)
                        {
                            item.GetPageDictionary()["/MediaBox"] = f;
                        }
                        b = b.Dictionary.GetCosObject("/Parent", null);
                    }
                }
                // If no ancestor had a box either, a default MediaBox of 0 0 612 792 is set so
                // every page ends up with a size.
                if ((item.GetPageDictionary()["/MediaBox"] == null) && (item.GetPageDictionary()["/CropBox"] == null))
                {
                    item.GetPageDictionary().SetNumberArray("/MediaBox", new double[] {0, 0, 612, 792});
                }
                pages.Add(item);
                // OnPageRotationChanged has an empty body; it is subscribed here and unsubscribed
                // in ClearDocument.
                item.RotationChanged += OnPageRotationChanged;
            }
            pages.SuppressNotifications(false);
        }

        private void LoadAnnotations()
        {
            for (int i = 0; i < pages.Count; i++)
            {
                // Subscribing after loading means the initial fill of each annotation collection
                // does not reach the page views.
                pages[i].LoadAnnotations(pages[i].GetPageDictionary()["/Annots"] as PDFArray, this);
                pages[i].Annotations.CollectionChanged += OnAnnotationsChanged;
                var annotations = pages[i].Annotations;
                for (int j = 0; j < annotations.Count; j++)
                {
                    var annotation = annotations[j] as PDFLinkAnnotation;
                    if (annotation != null)
                    {
                        var action = annotation.Action as PDFGoToAction;
                        // A link with a bare /Dest and no GoTo action gets a destination action
                        // built from the catalog, so the page mapping below also covers it.
                        if ((action == null) && (annotation.GetAnnotationDictionary()["/Dest"] != null))
                        {
                            annotation.SetDestinationAction(GetPdfFile().GetCatalog());
                            action = annotation.Action as PDFGoToAction;
                        }
                        if ((action != null) && (action.Destination != null))
                        {
                            var obj = action.Destination.DestinationArray[0] as PDFCosObject;
                            if (obj != null)
                            {
                                var index = GetPdfFile().Pages.IndexOf(obj);
                                if (index != -1 && index < PageCount)
                                {
                                    action.Destination.Page = Pages[index];
                                }
                            }
                        }
                    }
                }
            }
        }

        private void RefreshAnnotationViews(PDFPageCollection pageCollection)
        {
            for (int i = 0; i < annotationViews.Count; i++)
            {
                annotationViews[i].AddAnnotationNodes(annotationViews[i].Nodes, pageCollection);
            }
        }

        private void LoadForm()
        {
            // Built after pages so fields can refer to them; WriteSignatures later scans
            // Form.Fields for signature fields.
            form = new PDFForm(this, GetEngineDocument().GetPdfFile().GetCatalog());
            form.LoadFields();
        }

        private void SaveMetadata()
        {
            // Metadata is refreshed from the document information and a new stream replaces
            // /Metadata; assigning null to Metadata makes Save remove the entry.
            if (metadata != null)
            {
                metadata.UpdateFromDocumentInformation(this);
                engineDocument.GetPdfFile().GetCatalog().Dictionary["/Metadata"] = metadata.CreateMetadataStream();
            }
            else
            {
                engineDocument.GetPdfFile().GetCatalog().Dictionary.RemoveEntry("/Metadata");
            }
        }

        /// <summary>
        /// Runs on the already-written file. position is the stream end, so the signed ranges are
        /// [0, rangeStart) and [rangeEnd, end). With rangeStart 1000, rangeEnd 9000 and a
        /// 12000-byte file, rangeLength is 3000 and the text is "[0 1000 9000 3000]", padded with
        /// spaces to 34 characters and written at the contents offset.
        /// </summary>
        private void WriteSignatures(Stream stream)
        {
            long position = stream.Position;
            for (int i = 0; i < Form.Fields.Count; i++)
            {
                var field = Form.Fields[i] as PDFSignatureField;
                if ((field != null) && (field.Signature != null))
                {
                    var signature = field.Signature;
                    long rangeStart = signature.GetRangeStart();
                    long rangeLength = position - signature.GetRangeEnd();
                    if (rangeStart > 0)
                    {
                        string text = string.Format(CultureInfo.InvariantCulture, "[0 {0} {1} {2}]", rangeStart, signature.GetRangeEnd(), rangeLength);
                        if (text.Length < 34)
                        {
                            text = text.PadRight(34, ' ');
                        }
                        stream.Seek(signature.GetContentsOffset(), SeekOrigin.Begin);
                        byte[] bytes = Encoding.ASCII.GetBytes(text);
                        stream.Write(bytes, 0, bytes.Length);
                    }
                    if (field.Signature.Certificate != null)
                    {
                        // The two signed ranges are read back into one buffer, 4000 bytes in the
                        // example, which needs a readable, seekable stream.
                        var signedBytes = new byte[rangeStart + rangeLength];
                        stream.Seek(0, SeekOrigin.Begin);
                        stream.Read(signedBytes, 0, (int) rangeStart);
                        stream.Seek(signature.GetRangeEnd(), SeekOrigin.Begin);
                        stream.Read(signedBytes, (int) rangeStart, (int) rangeLength);
                        var sha1 = new SHA1CryptoServiceProvider();
                        var hash = sha1.ComputeHash(signedBytes);

                        // The CMS message is not detached: it embeds the SHA-1 digest of the
                        // signed bytes as content, and EndCertOnly puts only the signer
                        // certificate in it, not its chain.
                        var signedCms = new SignedCms(new ContentInfo(hash), false);
                        var signer = new CmsSigner(signature.Certificate);
                        signer.IncludeOption = X509IncludeOption.EndCertOnly;
                        signedCms.ComputeSignature(signer);
                        var signatureBuffer = signedCms.Encode();

                        // A shorter CMS encoding is padded with zero bytes up to the reserved
                        // contents size before hex encoding and writing at rangeStart.
                        if (signatureBuffer.Length < signature.GetContentsSize())
                        {
                            var paddedBuffer = new byte[signature.GetContentsSize()];
                            Array.Copy(signatureBuffer, paddedBuffer, signatureBuffer.Length);
                            signatureBuffer = paddedBuffer;
                        }

                        var digitalsignatureString = PdfUtilities.PdfStringUtilities.ToHexLiteral(signatureBuffer);
                        stream.Seek(rangeStart, SeekOrigin.Begin);
                        var digitalSignature = Encoding.ASCII.GetBytes(digitalsignatureString);
                        stream.Write(digitalSignature, 0, digitalSignature.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Resets all document-derived state but leaves the engine document alone; Load disposes
        /// that afterwards.
        /// </summary>
        private void ClearDocument()
        {
            for (int i = 0; i < pageViews.Count; i++)
            {
                pageViews[i].UnloadPageViews();
            }
            objectTable.Clear();
            valueCache.Clear();
            securityManager = null;
            documentInformation = null;
            viewerPreferences = null;
            // Handlers are detached before clearing so that removing every bookmark and page does
            // not fire per-item updates; back-references are therefore cleared by hand below.
            bookmarks.CollectionChanged -= OnBookmarksChanged;
            pages.CollectionChanged -= OnPagesChanged;
            for (int i = 0; i < bookmarks.Count; i++)
            {
                bookmarks[i].SetDocument(null);
            }
            bookmarks.Clear();
            fileAttachments.Clear();
            for (int i = 0; i < pages.Count; i++)
            {
                pages[i].Annotations.CollectionChanged -= OnAnnotationsChanged;
                pages[i].RotationChanged -= OnPageRotationChanged;
                pages[i].ClearAnnotations();
                pages[i].Document = null;
            }
            pages.Clear();
            for (int i = 0; i < pageThumbnailViews.Count; i++)
            {
                pageThumbnailViews[i].ClearThumbnails();
            }
            for (int i = 0; i < bookmarkViews.Count; i++)
            {
                bookmarkViews[i].ClearNodes();
            }
            for (int i = 0; i < fileAttachmentViews.Count; i++)
            {
                fileAttachmentViews[i].DetachDocument();
            }
            for (int i = 0; i < annotationViews.Count; i++)
            {
                annotationViews[i].ClearNodes();
            }
        }

        /// <summary>
        /// Bridges the engine's password request to PasswordRequired; with no subscriber the
        /// request is cancelled, so encrypted files cannot open without one.
        /// </summary>
        private void OnPasswordRequired(object sender, Compression.Modes.PasswordRequestEventArgs e)
        {
            if (passwordRequiredHandler != null)
            {
                var args = new PasswordRequiredEventArgs();
                passwordRequiredHandler(this, args);
                e.Cancel = args.Cancel;
                e.Password = args.Password;
            }
            else
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Keeps the Document back-reference in sync: added bookmarks point to this document,
        /// removed ones to null.
        /// </summary>
        private void OnBookmarksChanged(object sender, PDFCollectionChangedEventArgs<PDFBookmark> e)
        {
            if (e.NewItem != null)
            {
                e.NewItem.Document = this;
            }
            if (e.OldItem != null)
            {
                e.OldItem.Document = null;
            }
        }

        /// <summary>
        /// Forwards page collection changes to every page view.
        /// </summary>
        private void OnPagesChanged(object sender, PDFCollectionChangedEventArgs<PDFPage> e)
        {
            for (int i = 0; i < pageViews.Count; i++)
            {
                pageViews[i].OnPagesChanged(sender, e);
            }
        }

        /// <summary>
        /// Forwards annotation changes from any page to every page view.
        /// </summary>
        private void OnAnnotationsChanged(object sender, PDFCollectionChangedEventArgs<PDFAnnotation> e)
        {
            for (int i = 0; i < pageViews.Count; i++)
            {
                pageViews[i].OnAnnotationCollectionChanged(sender, e);
            }
        }

        private void OnPageRotationChanged(object sender, EventArgs e)
        {
        }

        public void Load(string file)
        {
            Load(file, null);
        }

        /// <summary>
        /// The first Load(null) clears any open document before the file is touched, so a failed
        /// open leaves nothing loaded.
        /// </summary>
        public void Load(string file, byte[] password)
        {
            FileStream stream = null;
            try
            {
                Load((Stream) null, null);
                if ((file != null) && (file.Length != 0))
                {
                    stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                    Load(stream, password);
                    // Set after loading because Load(Stream) resets filePath to an empty string.
                    filePath = file;
                }
                else
                {
                    Load((Stream) null, null);
                }
            }
            catch (PdfCore.EncryptionException exception)
            {
                // The file stream is closed here only when loading throws; an EncryptionException
                // is rethrown as UnsupportedEncryptionException and all other exceptions pass
                // through unchanged.
                if (stream != null)
                {
                    stream.Close();
                }
                throw new UnsupportedEncryptionException(exception.Message);
            }
            catch
            {
                if (stream != null)
                {
                    stream.Close();
                }
                throw;
            }
        }

        public void Load(Stream stream)
        {
            Load(stream, null);
        }

        /// <summary>
        /// A null stream only clears and disposes, which is how Close works. Note that the engine
        /// is opened with the previous filePath value as its name, and filePath is then reset to an
        /// empty string.
        /// </summary>
        public void Load(Stream stream, byte[] password)
        {
            ClearDocument();
            if (engineDocument != null)
            {
                // The old engine receives the current path just before it is disposed.
                engineDocument.FileName = filePath;
                engineDocument.Dispose();
                engineDocument = null;
            }
            string text = filePath;
            filePath = "";
            if (stream != null)
            {
                var class2 = new AnnotationAppearance.PdfDocument();
                class2.PasswordRequired += OnPasswordRequired;
                // Errors are ignored and repair is on at open; strict parsing is turned off when
                // attachments are loaded late.
                class2.SetIgnoreErrors(true);
                class2.SetRepairOnOpen(true);
                class2.SetStrictParsing(!delayedLoadForFileAttachments);
                engineDocument = class2.Open(text, stream, password);
                class2.PasswordRequired -= OnPasswordRequired;
                // A null engine result means the password was refused or the request cancelled.
                if (engineDocument == null)
                {
                    throw new InvalidPasswordException("Invalid PDF password");
                }
                if (engineDocument.GetPdfFile().Pages.Count == 0)
                {
                    throw new InvalidDocumentException("The document has no pages.");
                }
                engineDocument.SerialNumber = SerialNumber;
                if (engineDocument.GetPdfFile().SecurityManager != null)
                {
                    securityManager = new PDFSecurityManager(engineDocument.GetPdfFile().SecurityManager);
                }
                LoadDocumentContent();
                // Handlers detached in ClearDocument are re-attached only after the content is
                // loaded, so the load itself raises no collection events.
                bookmarks.CollectionChanged += OnBookmarksChanged;
                pages.CollectionChanged += OnPagesChanged;
                if (PrerenderDocumentPages)
                {
                    // Each page is rendered into a 1x1 bitmap's graphics and the output is
                    // discarded; only the rendering work in the engine is done.
                    var image = new Bitmap(1, 1);
                    var graphics = System.Drawing.Graphics.FromImage(image);
                    for (int i = 0; i < Pages.Count; i++)
                    {
                        engineDocument.RenderPageToMetafile(i, graphics);
                    }
                    graphics.Dispose();
                    image.Dispose();
                }
            }
            // Page views load only when a document was opened; on Close they stay unloaded from
            // ClearDocument.
            if (stream != null)
            {
                for (int i = 0; i < pageViews.Count; i++)
                {
                    pageViews[i].LoadPageViews();
                }
            }
        }

        public void Save(String fileName)
        {
            // FileMode.Create truncates an existing file, and ReadWrite access is needed because
            // WriteSignatures seeks back and reads the written bytes.
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                Save(stream);
            }
        }

        public void Save(Stream stream)
        {
            // Does nothing when no document is loaded.
            if (engineDocument != null)
            {
                // Collection state is pushed into the catalog before the engine serializes it; the
                // order matters because the engine writes whatever the catalog holds at that
                // moment.
                RefreshPageAnnotations();
                SaveFileAttachments(GetPdfFile().GetCatalog(), fileAttachments);
                SaveBookmarks(GetPdfFile().GetCatalog(), bookmarks);
                SaveMetadata();
                // Every page is loaded in full, as the non-incremental load does, before writing.
                for (int i = 0; i < PageCount; i++)
                {
                    engineDocument.GetPdfFile().GetPage(i);
                }
                if (!engineDocument.IsLicensed())
                {
                    engineDocument.GetPdfFile().AddWatermark();
                }
                // Without a security manager a null handler is passed to the engine's Save.
                PdfEncryption.StandardSecurityHandler class2 = (securityManager != null) ? securityManager.GetSecurityHandler() : null;
                engineDocument.GetPdfFile().Save(stream, class2, documentId);
                // Signatures are patched after the engine save because they need the final byte
                // offsets of the written file.
                WriteSignatures(stream);
                valueCache.Clear();
            }
        }

        public void Close()
        {
            // Loading a null stream clears all state and disposes the engine.
            Load((Stream) null);
        }

        public void Print(PDFPrintSettings settings)
        {
            // By default, page content, annotations and form fields are all printed.
            Print(settings, PDFPrintContent.Page | PDFPrintContent.Annotations | PDFPrintContent.FormFields);
        }

        /// <summary>
        /// Requires a loaded document, since engineDocument is used without a null check; the
        /// forwarding handlers and alternate-pages mode are active only for the length of the
        /// engine's Print call.
        /// </summary>
        public void Print(PDFPrintSettings settings, PDFPrintContent printContent)
        {
            engineDocument.BeforePrintPage += OnBeforePrintPage;
            engineDocument.AfterPrintPage += OnAfterPrintPage;
            engineDocument.PrintProgress += OnPrintProgress;
            engineDocument.SetAlternatePages(true);
            engineDocument.Print(settings, printContent);
            engineDocument.SetAlternatePages(false);
            engineDocument.BeforePrintPage -= OnBeforePrintPage;
            engineDocument.AfterPrintPage -= OnAfterPrintPage;
            engineDocument.PrintProgress -= OnPrintProgress;
        }

        /// <summary>
        /// Each forwarder re-raises the engine event with this document as sender and passes the
        /// engine's event args on unchanged.
        /// </summary>
        private void OnPrintProgress(object sender, PrintProgressEventArgs e)
        {
            if (printProgressHandler != null)
            {
                printProgressHandler(this, e);
            }
        }

        private void OnBeforePrintPage(object sender, PrintPageEventArgs e)
        {
            if (beforePrintPageHandler != null)
            {
                beforePrintPageHandler(this, e);
            }
        }

        private void OnAfterPrintPage(object sender, PrintPageEventArgs e)
        {
            if (afterPrintPageHandler != null)
            {
                afterPrintPageHandler(this, e);
            }
        }

        #endregion

        #region Events

        public event EventHandler<PrintProgressEventArgs> PrintProgress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { printProgressHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { printProgressHandler -= value; }
        }

        public event EventHandler<PrintPageEventArgs> BeforePrintPage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { beforePrintPageHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { beforePrintPageHandler -= value; }
        }

        public event EventHandler<PrintPageEventArgs> AfterPrintPage
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { afterPrintPageHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { afterPrintPageHandler -= value; }
        }

        /// <summary>
        /// Names come from the catalog's destinations name tree and are sorted with the default
        /// string comparer, which is culture-sensitive.
        /// </summary>
        public string[] GetDestinationNames()
        {
            var names = new List<string>();
            App.Pdf.PdfNameTreeReader.ListDestinationNames(GetPdfFile().GetCatalog(), names);
            names.Sort();
            return names.ToArray();
        }

        /// <summary>
        /// Returns a fresh collection on each call, so changes to one result do not appear in the
        /// next.
        /// </summary>
        public PDFNamedDestinationCollection GetNamedDestinations()
        {
            var collection = new PDFNamedDestinationCollection(this);
            App.Pdf.PdfNameTreeReader.LoadNamedDestinations(GetPdfFile().GetCatalog(), collection);
            return collection;
        }

        /// <summary>
        /// Reads a catalog entry as text; the key carries its slash, so "/PageMode" returns a name
        /// such as "/UseOutlines". Returns null when nothing is loaded or the entry is missing.
        /// </summary>
        public string GetRawValue(String key)
        {
            if (engineDocument != null && engineDocument.GetPdfFile() != null && engineDocument.GetPdfFile().GetCatalog() != null)
            {
                return engineDocument.GetPdfFile().GetCatalog().Dictionary.GetText(key, null);
            }
            return null;
        }

        #endregion
    }
}
