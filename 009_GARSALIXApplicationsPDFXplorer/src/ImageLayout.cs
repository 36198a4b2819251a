/*
 * Queries the document held by a FileLayout client, through its GenerateView dictionary, for
 * dictionary entries, layout components, an outline, a selected extract, text, paragraphs, words
 * and search hits. Most queries read the page array from that dictionary and pass the page streams
 * to a dedicated query object, either joined into one stream with an extra byte after each page or
 * one page at a time. They then remap the returned rectangles into the client's coordinate space
 * through DeploymentSettings. The byte array field is replaced by every call that takes a
 * ReferenceScope and is reused by LoadOutline and ToggleBitmap. The DeviceLoader made in the
 * constructor is attached to each query scope. Text, paragraph, word and search results all build
 * on the private structured IncreaseXmlFile overload, whose entry positions decide where line and
 * paragraph breaks go.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Retrieves selected node properties of open documents.
    /// </summary>
    public class ImageLayout
    {
        /// <summary>
        /// Buffer passed to every query object built here. Each overload taking a ReferenceScope
        /// overwrites it with the scope's firstCategory, while LoadOutline and ToggleBitmap
        /// allocate it only when it is still null, so its content carries over between calls on the
        /// same instance.
        /// </summary>
        private byte[] keywordsID;

        /// <summary>
        /// Holds the client object on which the queries operate.
        /// </summary>
        private FileLayout windowAvailable;

        internal const double lastHandler = 128d;

        /// <summary>
        /// Created once in the constructor and exposed through ToggleAssistant. DeleteDomain and
        /// the extraction paths copy this same instance into the scope they attach to their query
        /// objects, so every query from one ImageLayout receives it.
        /// </summary>
        private DeviceLoader previousLock;

        public DeviceLoader ToggleAssistant
        {
            get { return previousLock; }
        }

        /// <summary>
        /// Multiplier applied to an entry's FormatTextFile when deciding whether the vertical
        /// distance between two consecutive entries counts as a line break. ListActivity,
        /// AttachView and ResolvePane all use this same factor.
        /// </summary>
        private double firstCategory = QueueHelper.ToggleAssistant(2633956);

        /// <summary>
        /// Initializes a new instance of the ImageLayout class using the given client object.
        /// </summary>
        /// <param name="keywordsID">Client instance as FileLayout.</param>
        public ImageLayout(FileLayout keywordsID)
        {
            // Only the reference is kept; every query reads the client's GenerateView at call
            // time, so changes made to the client between calls are seen by later queries.
            windowAvailable = keywordsID;
            previousLock = new DeviceLoader();
        }

        /// <summary>
        /// Returns an empty ComponentList when either dictionary level is missing or is not a
        /// PdfDictionary; it never returns null.
        /// </summary>
        public ComponentList BuildFile()
        {
            List<BitmapInvoker> bookmarkList = new List<BitmapInvoker>();

            // The first level is looked up with AspectSettings.captionHeader and the second with
            // childPath inside it. The as-cast turns any other object type into null, which leads
            // to the empty list instead of an exception.
            PdfDictionary docList = windowAvailable.GenerateView[AspectSettings.captionHeader] as PdfDictionary;
            if (docList != null)
            {
                PdfDictionary dictDoc = docList[AspectSettings.childPath] as PdfDictionary;
                if (dictDoc != null)
                {
                    string[] allKeys = dictDoc.HideNode;
                    // Entries are collected in the order HideNode returns the keys, one converted
                    // value per key.
                    foreach (string key in allKeys)
                    {
                        // The converted value is added without a null check, so the list length
                        // always equals the number of keys.
                        BitmapInvoker bookmarks = BitmapInvoker.DeleteEditor(dictDoc[key]);
                        bookmarkList.Add(bookmarks);
                    }
                }
            }
            return new ComponentList(bookmarkList);
        }

        /// <summary>
        /// Takes the second option from a QueueHelper flag and reaches the full overload with a
        /// fresh ReferenceScope.
        /// </summary>
        public BuilderLayout DeleteDomain(bool keywordsID)
        {
            return DeleteDomain(keywordsID, QueueHelper.SearchFile(2633060) != 0);
        }

        public BuilderLayout DeleteDomain(bool keywordsID, bool windowAvailable)
        {
            return DeleteDomain(keywordsID, windowAvailable, new ReferenceScope());
        }

        /// <summary>
        /// Parses all page streams as one joined stream with a ContentExtractor, then remaps every
        /// component's rectangles with DeployEditor before wrapping them. When the page array is
        /// absent, the result is an empty BuilderLayout, not null. A null scope throws
        /// ArgumentNullException before any state changes.
        /// </summary>
        public BuilderLayout DeleteDomain(bool keywordsID, bool windowAvailable, ReferenceScope firstCategory)
        {
            if (firstCategory == null) { throw new ArgumentNullException(LineManager.ExtractControl(624797)); }

            // Stored first so the extractor built below receives this scope's buffer; the value
            // stays in the field after the call returns.
            this.keywordsID = firstCategory.firstCategory;
            BuilderLayout result = new BuilderLayout(new List<ComponentConverter>());

            PdfArray pagesOfSelectedDocsDict = this.windowAvailable.GenerateView[AspectSettings.timerToken] as PdfArray;
            if (pagesOfSelectedDocsDict != null)
            {
                ContentExtractor docQuery = new ContentExtractor(
                    this.windowAvailable, QueueHelper.SearchFile(2633064),
                    this.keywordsID);
                // These assignments change the caller's scope object itself, so a scope reused for
                // a later call still carries this call's view, DeviceLoader and flags until they
                // are overwritten.
                firstCategory.ToggleAssistant.DeleteDomain = this.windowAvailable.GenerateView;
                firstCategory.ToggleAssistant.ToggleBitmap = previousLock;
                firstCategory.ToggleAssistant.OpenNetwork = keywordsID;
                firstCategory.ToggleAssistant.ListActivity = windowAvailable;
                firstCategory.ToggleAssistant.IncreaseXmlFile = firstCategory.ToggleDialog;
                docQuery.AttachDirectory = firstCategory.ToggleAssistant;

                // Create memory stream of selected docs
                BitmapEventArgs pagesAggregated = new BitmapEventArgs();
                // JoinTextFile bounds the loop over the array, and entries that are not ViewEditor
                // streams are skipped without writing an extra byte.
                for (int i = 0; i < pagesOfSelectedDocsDict.JoinTextFile; i++)
                {
                    ViewEditor pages = pagesOfSelectedDocsDict[i] as ViewEditor;
                    // append doc stream to pagesAggregated stream.
                    if (pages != null)
                    {
                        // Each appended page is followed by one extra byte, so pages of 100 and
                        // 250 bytes give a joined stream of 352 bytes.
                        pages.Enable.WriteTo(pagesAggregated);
                        // write dummy byte to pagesAggregated.
                        pagesAggregated.WriteByte((byte)QueueHelper.SearchFile(2633072));
                    }
                }

                // After the writes the position sits at the end of the stream. It is moved to the
                // QueueHelper offset before JoinAction reads, because otherwise the read would
                // begin at the end.
                pagesAggregated.Position = (long)QueueHelper.SearchFile(2633080);

                docQuery.JoinAction(pagesAggregated, QueueHelper.SearchFile(2633084) != 0,
                    QueueHelper.SearchFile(2633088) != 0);
                // Coordinates are adjusted in place on the extractor's list before it is wrapped,
                // so the BuilderLayout holds the remapped values.
                DeployEditor(docQuery.ViewToolbox);
                result = new BuilderLayout(docQuery.ViewToolbox);
            }
            return result;
        }

        /// <summary>
        /// adjust content geometrical coordinates.
        /// </summary>
        /// <param name="keywordsID"></param>
        private void DeployEditor(IList<ComponentConverter> keywordsID)
        {
            // Dispatches on each component's FindDialog code and expects every code to match the
            // concrete type it is cast to. A component whose code matches none of the four
            // branches is left unchanged.
            for (int i = 0; i < keywordsID.Count; i++)
            {
                if ((int)keywordsID[i].FindDialog == QueueHelper.SearchFile(2633096))
                {
                    ActionSet textResult = keywordsID[i] as ActionSet;
                    // For an ActionSet, each rectangle in DisableAddin.SelectResource is replaced
                    // by its image under DeploymentSettings.ExtractControl for the client.
                    for (int j = 0; j < textResult.DisableAddin.SelectResource.Length; j++)
                    {
                        textResult.DisableAddin.SelectResource[j] = DeploymentSettings.ExtractControl(
                            textResult.DisableAddin.SelectResource[j], windowAvailable);
                    }
                }
                else if ((int)keywordsID[i].FindDialog == QueueHelper.SearchFile(2633108))
                {
                    AddinFactory textResultList = keywordsID[i] as AddinFactory;
                    for (int j = 0; j < textResultList.DeleteEditor.Length; j++)
                    {
                        textResultList.DeleteEditor[j] = DeploymentSettings.ExtractControl(
                            textResultList.DeleteEditor[j], windowAvailable);
                    }
                    // Child components of an AddinFactory go through the same dispatch, so nesting
                    // of any depth is remapped.
                    DeployEditor(textResultList.ExitDevice);
                }
                else if ((int)keywordsID[i].FindDialog == QueueHelper.SearchFile(2633120))
                {
                    PageTextToken paragraphResult = keywordsID[i] as PageTextToken;
                    DiskDesigner textResultList = paragraphResult.AttachProcess;
                    // For a PageTextToken, each word's rectangles are remapped first. The bounds
                    // rebuilt below read those remapped values, so this order must be kept.
                    for (int j = 0; j < textResultList.IncreaseForm.Count; j++)
                    {
                        DialogInfo textResult = textResultList.IncreaseForm[j];
                        for (int k = 0; k < textResult.ToggleBitmap.Length; k++)
                        {
                            textResult.ToggleBitmap[k] = DeploymentSettings.ExtractControl(
                                textResult.ToggleBitmap[k], windowAvailable);
                        }
                    }
                    // Bounds are rebuilt only when the word count exceeds the QueueHelper
                    // threshold. The four SortEmulator slots take single rectangles from words
                    // picked by QueueHelper indices, two counted from the start of the list and
                    // two counted back from its end.
                    if (textResultList.IncreaseForm.Count > QueueHelper.SearchFile(2633140))
                    {
                        textResultList.SortEmulator[QueueHelper.SearchFile(2633144)] =
                            textResultList.IncreaseForm[QueueHelper.SearchFile(2633148)].ToggleBitmap[QueueHelper.SearchFile(2633152)];
                        textResultList.SortEmulator[QueueHelper.SearchFile(2633156)] =
                            textResultList.IncreaseForm[textResultList.IncreaseForm.Count - QueueHelper.SearchFile(2633160)].ToggleBitmap[QueueHelper.SearchFile(2633164)];
                        textResultList.SortEmulator[QueueHelper.SearchFile(2633168)] =
                            textResultList.IncreaseForm[textResultList.IncreaseForm.Count - QueueHelper.SearchFile(2633172)].ToggleBitmap[QueueHelper.SearchFile(2633176)];
                        textResultList.SortEmulator[QueueHelper.SearchFile(2633180)] =
                            textResultList.IncreaseForm[QueueHelper.SearchFile(2633184)].ToggleBitmap[QueueHelper.SearchFile(2633188)];
                    }
                }
                else if ((int)keywordsID[i].FindDialog == QueueHelper.SearchFile(2633192))
                {
                    AspectLayout pageResultList = keywordsID[i] as AspectLayout;
                    // For an AspectLayout, each entry's RebuildToolbar points are remapped when
                    // that array exists.
                    for (int j = 0; j < pageResultList.UncheckDevice.Count; j++)
                    {
                        if (pageResultList.UncheckDevice[j].RebuildToolbar != null)
                        {
                            for (int k = 0; k < pageResultList.UncheckDevice[j].RebuildToolbar.Length; k++)
                            {
                                pageResultList.UncheckDevice[j].RebuildToolbar[k] =
                                    DeploymentSettings.ExtractControl(pageResultList.UncheckDevice[j].RebuildToolbar[k],
                                    windowAvailable);
                            }
                        }
                        // For this entry kind, two slots are rewritten as the component-wise
                        // minimum and maximum of the indexed points, which keeps minimum before
                        // maximum whatever orientation the mapping produced. For example, points
                        // (10, 5) and (2, 8) become (2, 5) and (10, 8). This step indexes
                        // RebuildToolbar without the null test above, so entries of this kind must
                        // carry that array.
                        if ((int)pageResultList.UncheckDevice[j].SearchFile == QueueHelper.SearchFile(2633208))
                        {
                            // Get min and max scaled co-ordinates.
                            var min = new PartitionCollection(
                                Math.Min(pageResultList.UncheckDevice[j].RebuildToolbar[QueueHelper.SearchFile(2633212)].SearchFile,
                                pageResultList.UncheckDevice[j].RebuildToolbar[QueueHelper.SearchFile(2633216)].SearchFile),
                                Math.Min(pageResultList.UncheckDevice[j].RebuildToolbar[QueueHelper.SearchFile(2633220)].RebuildToolbar,
                                pageResultList.UncheckDevice[j].RebuildToolbar[QueueHelper.SearchFile(2633224)].RebuildToolbar));
                            var max = new PartitionCollection(
                                Math.Max(pageResultList.UncheckDevice[j].RebuildToolbar[QueueHelper.SearchFile(2633228)].SearchFile,
                                pageResultList.UncheckDevice[j].RebuildToolbar[QueueHelper.SearchFile(2633232)].SearchFile),
                                Math.Max(pageResultList.UncheckDevice[j].RebuildToolbar[QueueHelper.SearchFile(2633236)].RebuildToolbar,
                                pageResultList.UncheckDevice[j].RebuildToolbar[QueueHelper.SearchFile(2633240)].RebuildToolbar));

                            pageResultList.UncheckDevice[j].RebuildToolbar[QueueHelper.SearchFile(2633244)] = min;
                            pageResultList.UncheckDevice[j].RebuildToolbar[QueueHelper.SearchFile(2633248)] = max;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds an outline with a QueueInfo that is fed each page stream separately, not a joined
        /// stream. It then remaps every outline entry's SelectResource rectangles for the client.
        /// The result is an empty NodeAttribute when the page array is absent.
        /// </summary>
        public NodeAttribute LoadOutline(bool keywordsID)
        {
            // Allocated with a QueueHelper-sized length only when no earlier call has set the
            // buffer; otherwise the buffer left by the last scope-taking call is reused.
            if (this.keywordsID == null)
            {
                this.keywordsID = new byte[QueueHelper.SearchFile(2633260)];
            }

            NodeAttribute result = new NodeAttribute(new List<DriveLayout>());

            PdfArray pagesOfSelectedDocsDict = windowAvailable.GenerateView[AspectSettings.timerToken] as PdfArray;
            if (pagesOfSelectedDocsDict != null)
            {
                QueueInfo docOutline = new QueueInfo(
                    windowAvailable, this.keywordsID);
                // The caller's flag goes to AllocateCondition, and the whole view dictionary
                // becomes the query's directory.
                docOutline.AllocateCondition = keywordsID;
                docOutline.AttachDirectory = windowAvailable.GenerateView;

                for (int p = 0; p < pagesOfSelectedDocsDict.JoinTextFile; p++)
                {
                    ViewEditor pages = pagesOfSelectedDocsDict[p] as ViewEditor;
                    if (pages != null)
                    {
                        docOutline.JoinAction(pages.Enable, QueueHelper.SearchFile(2633268) != 0,
                            QueueHelper.SearchFile(2633272) != 0);
                    }
                }
                // Called once, after every page has been passed in, and ExtractOptions is read
                // only after this call.
                docOutline.EnableSelection();

                for (int i = 0; i < docOutline.ExtractOptions.Count; i++)
                {
                    for (int j = 0; j < docOutline.ExtractOptions[i].SelectResource.Length; j++)
                    {
                        docOutline.ExtractOptions[i].SelectResource[j] = DeploymentSettings.ExtractControl(
                            docOutline.ExtractOptions[i].SelectResource[j], windowAvailable);
                    }
                }

                result = new NodeAttribute(docOutline.ExtractOptions);
            }
            return result;
        }

        /// <summary>
        /// Runs an AssemblyToken over every page stream, with the string as its
        /// UnregisterActivator. If the gathered stream is long enough, the method wraps it as the
        /// page stream of a new PdfDictionary. It returns null when the page array is absent or the
        /// stream does not exceed the QueueHelper length.
        /// </summary>
        public CommandEditor ToggleBitmap(string keywordsID)
        {
            if (this.keywordsID == null)
            {
                this.keywordsID = new byte[QueueHelper.SearchFile(2633296)];
            }

            CommandEditor firstPage = null;

            PdfArray pagesOfSelectedDocsDict = windowAvailable.GenerateView[AspectSettings.timerToken] as PdfArray;
            if (pagesOfSelectedDocsDict != null)
            {
                AssemblyToken firstPageQuery = new AssemblyToken(
                    windowAvailable, this.keywordsID);

                firstPageQuery.UnregisterActivator = keywordsID;
                firstPageQuery.AttachDirectory = windowAvailable.GenerateView;

                for (int p = 0; p < pagesOfSelectedDocsDict.JoinTextFile; p++)
                {
                    ViewEditor pages = pagesOfSelectedDocsDict[p] as ViewEditor;
                    if (pages != null)
                    {
                        firstPageQuery.JoinAction(pages.Enable, QueueHelper.SearchFile(2633304) != 0,
                            QueueHelper.SearchFile(2633308) != 0);
                    }
                }
                firstPageQuery.EnableSelection();

                // The length test comes before any read, so a too-short result gives null instead
                // of a dictionary.
                if (firstPageQuery.Enable.Length > QueueHelper.SearchFile(2633316))
                {
                    // The stream is positioned at the QueueHelper offset before TemplateResolver
                    // reads it.
                    firstPageQuery.Enable.Position = (long)QueueHelper.SearchFile(2633320);
                    ViewEditor stm = new ViewEditor();
                    stm.UnregisterActivator = TemplateResolver.ToggleBitmap(firstPageQuery.Enable);
                    // The new stream gets a fixed AspectSettings entry. The new dictionary's page
                    // entry holds this stream, and its caption entry holds the query's
                    // GenerateDatabase.
                    stm[AspectSettings.outputInitialized] = (PdfObject)AspectSettings.fontMap;
                    PdfDictionary allDocument = new PdfDictionary();
                    allDocument[AspectSettings.timerToken] = (PdfObject)stm;
                    allDocument[AspectSettings.captionHeader] =
                        (PdfObject)firstPageQuery.GenerateDatabase;
                    // The last three entries take whatever the client's view returns for the same
                    // keys.
                    allDocument[AspectSettings.reasonHandle] =
                        windowAvailable.GenerateView[AspectSettings.reasonHandle];
                    allDocument[AspectSettings.reasonMap] =
                        windowAvailable.GenerateView[AspectSettings.reasonMap];
                    allDocument[AspectSettings.queryList] =
                        windowAvailable.GenerateView[AspectSettings.queryList];

                    firstPage = new CommandEditor(allDocument);
                }
            }
            return firstPage;
        }

        /// <summary>
        /// Gets all the ordered pages of the PDF document.
        /// </summary>
        public XmlFileContext IncreaseXmlFile()
        {
            // Delegates with a default ReferenceScope, so the extraction route follows that
            // scope's default ToggleDialog.DeployEditor value.
            return IncreaseXmlFile(new ReferenceScope());
        }

        /// <summary>
        /// Gets all the ordered pages of the PDF document.
        /// </summary>
        public XmlFileContext IncreaseXmlFile(ReferenceScope keywordsID)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(624797));
            }

            this.keywordsID = keywordsID.firstCategory;

            XmlFileContext result = null;

            // The DeployEditor flag picks the structured route, which keeps entry geometry through
            // an XmlFileTree, or the plain route, which keeps only page strings.
            if (keywordsID.ToggleDialog.DeployEditor)
            {
                // The XmlFileTree built from the current buffer is passed where a GroupProvider is
                // expected, together with the same scope.
                result = IncreaseXmlFile(new XmlFileTree(this.keywordsID), keywordsID);
            }
            else
            {
                // On the plain route, each string from OpenNetwork becomes an entry that carries
                // only CheckBookmark. SortEmulator and PublishReference stay null, so any code
                // that reads bounds from these entries needs the structured route.
                List<string> pages = OpenNetwork(keywordsID);
                List<DiskDesigner> resultPages = new List<DiskDesigner>();
                for (int i = 0; i < pages.Count; i++)
                {
                    DiskDesigner curPage = new DiskDesigner(null);
                    curPage.SortEmulator = null;
                    curPage.PublishReference = null;
                    curPage.CheckBookmark = pages[i];
                    resultPages.Add(curPage);
                }
                result = new XmlFileContext(resultPages);
            }
            return result;
        }

        /// <summary>
        /// Structured extraction shared by the text, paragraph, word and search methods. The
        /// GroupProvider parses all page streams joined with an extra byte, its PrintTemplate
        /// entries become the result, and each entry's rectangles are then remapped by the client's
        /// scale and offset. Returns an empty XmlFileContext when the page array is absent.
        /// </summary>
        private XmlFileContext IncreaseXmlFile(GroupProvider keywordsID, ReferenceScope windowAvailable)
        {
            XmlFileContext result = new XmlFileContext(new List<DiskDesigner>());

            PdfArray pagesOfSelectedDocsDict = this.windowAvailable.GenerateView[AspectSettings.timerToken] as PdfArray;
            if (pagesOfSelectedDocsDict != null)
            {
                // When the scope carries a region, the region is mapped into the client's space
                // and stored in BuildFile before parsing. The same condition later turns on the
                // removal of entries by word count.
                if (windowAvailable.RebuildToolbar.IncreaseXmlFile != null
                    && windowAvailable.RebuildToolbar.IncreaseXmlFile.ToggleAssistant != null)
                {
                    windowAvailable.RebuildToolbar.IncreaseXmlFile.BuildFile = DeploymentSettings.ToggleDialog(
                        windowAvailable.RebuildToolbar.IncreaseXmlFile.ToggleAssistant, this.windowAvailable);
                }

                // The provider and the scope are set up before JoinAction, so the attached
                // directory already holds this call's view and DeviceLoader while parsing runs.
                keywordsID.SearchXmlFile(this.windowAvailable);
                windowAvailable.RebuildToolbar.DeleteDomain = this.windowAvailable.GenerateView;
                windowAvailable.RebuildToolbar.ToggleBitmap = previousLock;
                keywordsID.AttachDirectory = windowAvailable.RebuildToolbar;

                // Create memory stream of selected docs
                BitmapEventArgs pagesAggregated = new BitmapEventArgs();
                for (int p = 0; p < pagesOfSelectedDocsDict.JoinTextFile; p++)
                {
                    ViewEditor pages = pagesOfSelectedDocsDict[p] as ViewEditor;
                    // append doc stream to pagesAggregated stream.
                    if (pages != null)
                    {
                        StreamBuffer bts = pages.Enable;
                        // Here a page whose Enable stream is null is skipped, and no extra byte is
                        // written for it.
                        if (bts != null)
                        {
                            bts.WriteTo(pagesAggregated);
                            // write dummy byte to pagesAggregated.
                            pagesAggregated.WriteByte((byte)QueueHelper.SearchFile(2633340));
                        }
                    }
                }

                pagesAggregated.Position = (long)QueueHelper.SearchFile(2633348);

                keywordsID.JoinAction(pagesAggregated, QueueHelper.SearchFile(2633352) != 0,
                    QueueHelper.SearchFile(2633356) != 0);

                // remove all empty XmlFileContext
                if (windowAvailable.RebuildToolbar.IncreaseXmlFile != null
                    && windowAvailable.RebuildToolbar.IncreaseXmlFile.ToggleAssistant != null)
                {
                    // The loop runs backwards so that RemoveAt does not shift entries still to be
                    // visited. Entries whose word count equals the QueueHelper value are dropped,
                    // and this happens only when a region was set.
                    for (int i = keywordsID.PrintTemplate.Count - 1;
                        i >= 0; i--)
                    {
                        if (keywordsID.PrintTemplate[i].IncreaseForm.Count == QueueHelper.SearchFile(2633368))
                        {
                            keywordsID.PrintTemplate.RemoveAt(i);
                        }
                    }
                }
                result = new XmlFileContext(keywordsID.PrintTemplate);

                // adjust content geometrical coordinates
                DomainDesigner unscaledIRect = this.windowAvailable.ToggleMemory;
                if (unscaledIRect == null)
                {
                    unscaledIRect = this.windowAvailable.LoadDeployment;
                }
                int originalWidth = this.windowAvailable.OpenStream;
                double signX = unscaledIRect.SearchFile;
                double signY = unscaledIRect.RebuildToolbar;
                double dX = unscaledIRect.ToggleAssistant;
                double dY = unscaledIRect.BuildFile;

                for (int p = 0; p < result.Count; p++)
                {
                    DiskDesigner resultPage = result[p];
                    for (int i = 0; i < resultPage.IncreaseForm.Count; i++)
                    {
                        DialogInfo resultPara = resultPage.IncreaseForm[i];
                        for (int j = 0; j < resultPara.ToggleBitmap.Length; j++)
                        {
                            // Both rectangle arrays of a word are mapped with the same parameters.
                            // IncreaseXmlFile is indexed with ToggleBitmap's positions, so it must
                            // be at least as long.
                            DeploymentSettings.ExtractControl(resultPara.ToggleBitmap[j], signX, signY,
                                dX, dY, originalWidth);
                            DeploymentSettings.ExtractControl(resultPara.IncreaseXmlFile[j], signX, signY,
                                dX, dY, originalWidth);
                        }
                    }

                    // ExitDevice runs only after all of the entry's words have been remapped, so
                    // anything it derives from them sees the adjusted coordinates.
                    resultPage.ExitDevice();
                }
            }
            return result;
        }

        /// <summary>
        /// Plain text route: a GroupProvider built from the current buffer field parses the joined
        /// page streams, and its ExtractDomain strings are returned in order. The buffer is read
        /// from the field, not from the scope, so the caller must set it first. The result is an
        /// empty list when the page array is absent.
        /// </summary>
        private List<string> OpenNetwork(ReferenceScope keywordsID)
        {
            List<string> pages = new List<string>();

            PdfArray pagesOfSelectedDocsDict = windowAvailable.GenerateView[AspectSettings.timerToken] as PdfArray;
            if (pagesOfSelectedDocsDict != null)
            {
                GroupProvider textQueryDomain = new GroupProvider(this.keywordsID);
                textQueryDomain.SearchXmlFile(windowAvailable);
                // Changes the scope's RebuildToolbar the same way the structured route does, so
                // the view and the DeviceLoader are attached before parsing.
                keywordsID.RebuildToolbar.DeleteDomain = windowAvailable.GenerateView;
                keywordsID.RebuildToolbar.ToggleBitmap = previousLock;
                textQueryDomain.AttachDirectory = keywordsID.RebuildToolbar;

                // Create memory stream of selected docs
                BitmapEventArgs pagesAggregated = new BitmapEventArgs();
                for (int p = 0; p < pagesOfSelectedDocsDict.JoinTextFile; p++)
                {
                    ViewEditor docPages = pagesOfSelectedDocsDict[p] as ViewEditor;
                    // append doc stream to pagesAggregated stream.
                    if (docPages != null)
                    {
                        docPages.Enable.WriteTo(pagesAggregated);
                        // write dummy byte to pagesAggregated.
                        pagesAggregated.WriteByte((byte)QueueHelper.SearchFile(2633412));
                    }
                }

                pagesAggregated.Position = (long)QueueHelper.SearchFile(2633420);

                textQueryDomain.JoinAction(pagesAggregated, QueueHelper.SearchFile(2633424) != 0,
                    QueueHelper.SearchFile(2633428) != 0);
                pages.AddRange(textQueryDomain.ExtractDomain);
            }
            return pages;
        }

        /// <summary>
        /// Retrieves the entire documents' text in the order of the pages.
        /// </summary>
        /// <returns>The text contained within the documents.</returns>
        public string ListActivity()
        {
            return ListActivity(new ReferenceScope());
        }

        /// <summary>
        /// Retrieves the entire documents' text in the order of the pages.
        /// </summary>
        /// <returns>The text contained within the documents.</returns>
        public string ListActivity(ReferenceScope keywordsID)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(624797));
            }
            this.keywordsID = keywordsID.firstCategory;

            StringBuilder text = new StringBuilder();
            // The same flag as in IncreaseXmlFile picks structured text, with positional
            // separators, or plain page strings.
            if (keywordsID.ToggleDialog.DeployEditor)
            {
                XmlFileContext xfc = IncreaseXmlFile(new GroupProvider(this.keywordsID), keywordsID);
                for (int i = 0; i < xfc.Count; i++)
                {
                    // Breaks are tested only against the previous entry, so entries up to the
                    // QueueHelper index are appended with no separator before them.
                    if (i > QueueHelper.SearchFile(2633436))
                    {
                        // Line test: the vertical gap between corner values of the previous and
                        // current entries is compared with FormatTextFile times firstCategory.
                        // Because the true branch repeats the same test, the condition is that
                        // test or, when it fails, a fixed QueueHelper flag. For example, if that
                        // product comes to 5 and the corners are at 100 and 112, the gap of 12
                        // exceeds it and a line separator is appended.
                        if (Math.Abs(xfc[i - QueueHelper.SearchFile(2633440)].SortEmulator[QueueHelper.SearchFile(2633444)].RebuildToolbar -
                            xfc[i].SortEmulator[QueueHelper.SearchFile(2633448)].RebuildToolbar) > xfc[i].FormatTextFile * firstCategory
                            ? Math.Abs(xfc[i - QueueHelper.SearchFile(2633452)].SortEmulator[QueueHelper.SearchFile(2633456)].RebuildToolbar -
                            xfc[i].SortEmulator[QueueHelper.SearchFile(2633460)].RebuildToolbar) > xfc[i].FormatTextFile * firstCategory
                            : QueueHelper.SearchFile(2633464) != 0)
                        {
                            // We have identified a new line
                            text.Append(LineManager.ExtractControl(345188));
                        }
                        else
                        {
                            // Paragraph test, reached only when no line break was found. The
                            // horizontal gap between the entries must exceed the current entry's
                            // GenerateRegistry(), and even then the separator is added only when
                            // the character test on the entry's text passes; a fixed flag decides
                            // for empty text.
                            if (Math.Abs(xfc[i].SortEmulator[QueueHelper.SearchFile(2633468)].SearchFile -
                                xfc[i - QueueHelper.SearchFile(2633472)].SortEmulator[QueueHelper.SearchFile(2633476)].SearchFile) > xfc[i].GenerateRegistry())
                            {
                                // We have identified a new configurable paragraph
                                if (xfc[i].CheckBookmark.Length == 0
                                    ? QueueHelper.SearchFile(2633492) != 0
                                    : (xfc[i].CheckBookmark[QueueHelper.SearchFile(2633480)] == QueueHelper.SearchFile(2633484))
                                    == (QueueHelper.SearchFile(2633488) != 0))
                                {
                                    text.Append(LineManager.ExtractControl(1317));
                                }
                            }
                        }
                    }
                    // Every entry's text is appended whatever separator came before it, so all
                    // extracted text appears in entry order.
                    text.Append(xfc[i].CheckBookmark);
                }
            }
            else
            {
                // Plain route: each page string is followed by the same separator used for line
                // breaks, including after the last page.
                List<string> pages = OpenNetwork(keywordsID);
                for (int i = 0; i < pages.Count; ++i)
                {
                    text.Append(pages[i] + LineManager.ExtractControl(345188));
                }
            }
            return text.ToString();
        }

        public PartitionTable AttachView()
        {
            return AttachView(new ReferenceScope());
        }

        /// <summary>
        /// Groups consecutive structured entries into paragraphs wherever the line test finds a
        /// vertical jump. The scope's DeployEditor flag is forced to a QueueHelper value for the
        /// extraction and set back before returning.
        /// </summary>
        public PartitionTable AttachView(ReferenceScope keywordsID)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(624797));
            }

            this.keywordsID = keywordsID.firstCategory;
            bool bOrgVal = keywordsID.ToggleDialog.DeployEditor;

            keywordsID.ToggleDialog.DeployEditor = QueueHelper.SearchFile(2633508) != 0;
            List<ToolbarEditor> paragraphs = new List<ToolbarEditor>();
            List<DiskDesigner> curParaPageList = new List<DiskDesigner>();

            XmlFileContext xfc = IncreaseXmlFile(new GroupProvider(this.keywordsID), keywordsID);

            // Create paragraphs
            for (int i = 0; i < xfc.Count; i++)
            {
                // Same line test as ListActivity. Entries up to the QueueHelper index never start
                // a paragraph.
                if (i > QueueHelper.SearchFile(2633516))
                {
                    if (Math.Abs(xfc[i - QueueHelper.SearchFile(2633520)].SortEmulator[QueueHelper.SearchFile(2633524)].RebuildToolbar -
                        xfc[i].SortEmulator[QueueHelper.SearchFile(2633528)].RebuildToolbar) > xfc[i].FormatTextFile * firstCategory
                        ? Math.Abs(xfc[i - QueueHelper.SearchFile(2633532)].SortEmulator[QueueHelper.SearchFile(2633536)].RebuildToolbar -
                        xfc[i].SortEmulator[QueueHelper.SearchFile(2633540)].RebuildToolbar) > xfc[i].FormatTextFile * firstCategory
                        : QueueHelper.SearchFile(2633544) != 0)
                    {
                        // this is a new paragraph
                        // create new paragraph
                        ToolbarEditor curPara = new ToolbarEditor();
                        // add pages to current paragraph
                        curPara.ToggleAssistant = new XmlFileContext(curParaPageList);
                        // The finished paragraph is closed with DeployEditor after its entries are
                        // assigned, and a fresh list is started. The entry that caused the break
                        // is added to that new list below, so each entry lands in exactly one
                        // paragraph.
                        curPara.DeployEditor();
                        paragraphs.Add(curPara);
                        curParaPageList = new List<DiskDesigner>();
                    }
                }
                // Each entry is added to the paragraph being built after any break test, so a
                // break belongs to the entry that starts the new paragraph.
                curParaPageList.Add(xfc[i]);
            }

            // Write last paragraph
            if (curParaPageList.Count > QueueHelper.SearchFile(2633552))
            {
                ToolbarEditor curPara = new ToolbarEditor();
                curPara.ToggleAssistant = new XmlFileContext(curParaPageList);
                curPara.DeployEditor();
                paragraphs.Add(curPara);
            }
            // Restored only on a normal return; while the extraction runs, the caller's scope
            // object carries the forced value.
            keywordsID.ToggleDialog.DeployEditor = bOrgVal;
            return new PartitionTable(paragraphs);
        }

        public PartitionTable ExitProject()
        {
            return ExitProject(new ReferenceScope());
        }

        /// <summary>
        /// Builds a word list from a search for a fixed string with fixed options. The scope's
        /// region is cleared during the search and put back afterwards. Words are then dropped
        /// according to how many of their rectangles that region accepts.
        /// </summary>
        public PartitionTable ExitProject(ReferenceScope keywordsID)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(624797));
            }

            this.keywordsID = keywordsID.firstCategory;
            bool bOrgVal = keywordsID.ToggleDialog.DeployEditor;
            keywordsID.ToggleDialog.DeployEditor = QueueHelper.SearchFile(2633556) != 0;

            // The region is saved and set to null so the search runs with no region on
            // ToggleDialog. It is restored before the filtering below, which reads it again.
            IconCollection DeskewRect1 = keywordsID.ToggleDialog.ToggleAssistant;
            keywordsID.ToggleDialog.ToggleAssistant = null;

            TextSearchHits paragraphs = ResolvePane(LineManager.ExtractControl(624812), (DiskTable)QueueHelper.SearchFile(2633560), keywordsID);

            keywordsID.ToggleDialog.ToggleAssistant = DeskewRect1;

            List<ToolbarEditor> wordList = new List<ToolbarEditor>();

            for (int i = 0; i < paragraphs.Count; i++)
            {
                // Each hit becomes one ToolbarEditor built from the hit's SearchFile, with the
                // hit's entries as its content.
                ToolbarEditor textWord = new ToolbarEditor(paragraphs[i].SearchFile);
                textWord.ToggleAssistant = paragraphs[i].RebuildToolbar;
                wordList.Add(textWord);
            }

            // remove container words
            if (keywordsID.ToggleDialog != null && keywordsID.ToggleDialog.ToggleAssistant != null)
            {
                DeskewRect1 = keywordsID.ToggleDialog.ToggleAssistant;
                int i, j, iContainedInCount = QueueHelper.SearchFile(2633576);
                // Walked backwards so that RemoveAt leaves unvisited indices in place. The counter
                // is reset for each word.
                for (i = wordList.Count - 1;
                    i >= 0; i--)
                {
                    iContainedInCount = QueueHelper.SearchFile(2633584);
                    PartitionCollection[] rect = wordList[i].BuildFile;
                    for (j = 0; j < rect.Length; j++)
                    {
                        // Counts the word's rectangles that the region's ToggleBitmap accepts.
                        // When ToggleDialog.DeleteDomain is set, counting stops at the first
                        // accepted rectangle.
                        if (DeskewRect1.ToggleBitmap(rect[j]))
                        {
                            iContainedInCount += QueueHelper.SearchFile(2633592);
                            if (keywordsID.ToggleDialog.DeleteDomain) { break; }
                        }
                    }
                    // With DeleteDomain set and the count above the QueueHelper threshold, a fixed
                    // flag decides. Otherwise the word is removed when the result of comparing the
                    // count with a QueueHelper value equals another fixed flag.
                    if (iContainedInCount > QueueHelper.SearchFile(2633600) && keywordsID.ToggleDialog.DeleteDomain
                        ? QueueHelper.SearchFile(2633612) != 0
                        : (iContainedInCount == QueueHelper.SearchFile(2633604)) == (QueueHelper.SearchFile(2633608) != 0))
                    {
                        wordList.RemoveAt(i);
                    }
                }
            }
            keywordsID.ToggleDialog.DeployEditor = bOrgVal;
            return new PartitionTable(wordList);
        }

        /// <summary>
        /// A PackageToken over the client fills a new DomainAttribute, and only that object's
        /// UncheckTextFile is returned.
        /// </summary>
        public MenuScope CheckBookmark()
        {
            DomainAttribute document = new DomainAttribute();

            PackageToken dq = new PackageToken(windowAvailable);
            dq.ExtractControl(document);

            return document.UncheckTextFile;
        }

        public TextSearchHits ResolvePane(string keywordsID)
        {
            // The default options come from a QueueHelper value cast to DiskTable.
            return ResolvePane(keywordsID, (DiskTable)QueueHelper.SearchFile(2633628));
        }

        public TextSearchHits ResolvePane(string keywordsID, DiskTable windowAvailable)
        {
            return ResolvePane(keywordsID, windowAvailable, new ReferenceScope());
        }

        /// <summary>
        /// Finds matches of the string in the document's structured text. For each match it returns
        /// the entries that contain it, cut down to the words the match covers.
        /// </summary>
        public TextSearchHits ResolvePane(string keywordsID, DiskTable windowAvailable, ReferenceScope firstCategory)
        {
            if (firstCategory == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(624797));
            }

            // A fixed flag decides whether null is rejected, and a non-null string is rejected
            // when its length equals the QueueHelper value. Either rejection throws
            // ArgumentException.
            if (keywordsID == null
                ? QueueHelper.SearchFile(2633636) != 0
                : keywordsID.Length == QueueHelper.SearchFile(2633632))
            {
                throw new ArgumentException(LineManager.ExtractControl(624837));
            }
            this.keywordsID = firstCategory.firstCategory;

            List<TextSearchHit> paragraphs = new List<TextSearchHit>();

            //Create full text.
            StringBuilder fullText = new StringBuilder();
            // Forced only around the public IncreaseXmlFile call and then restored, so the
            // searched text is built with the route chosen here, not the caller's setting.
            bool bOrgVal = firstCategory.ToggleDialog.DeployEditor;
            firstCategory.ToggleDialog.DeployEditor = QueueHelper.SearchFile(2633640) != 0;
            XmlFileContext xfc = IncreaseXmlFile(firstCategory);
            firstCategory.ToggleDialog.DeployEditor = bOrgVal;

            // Holds one start offset per entry plus extra slots. After the loop, the slot past the
            // last entry gets a QueueHelper value, which is what the lookup scan compares with
            // once a position lies beyond every entry's start.
            int[] iFullTextPositionContainer = new int[xfc.Count + QueueHelper.SearchFile(2633644)];
            int i, j;
            i = 0;
            for (j = 0; j < xfc.Count; j++)
            {
                if (j > QueueHelper.SearchFile(2633656))
                {
                    if (Math.Abs(xfc[j - QueueHelper.SearchFile(2633660)].SortEmulator[QueueHelper.SearchFile(2633664)].RebuildToolbar -
                        xfc[j].SortEmulator[QueueHelper.SearchFile(2633668)].RebuildToolbar) > xfc[j].FormatTextFile * this.firstCategory
                        ? Math.Abs(xfc[j - QueueHelper.SearchFile(2633672)].SortEmulator[QueueHelper.SearchFile(2633676)].RebuildToolbar -
                        xfc[j].SortEmulator[QueueHelper.SearchFile(2633680)].RebuildToolbar) > xfc[j].FormatTextFile * this.firstCategory
                        : QueueHelper.SearchFile(2633684) != 0)
                    {
                        // We have identified a new line
                        if (((int)windowAvailable & QueueHelper.SearchFile(2633688)) == QueueHelper.SearchFile(2633692))
                        {
                            fullText.Append(LineManager.ExtractControl(1317));
                        }
                    }
                    else
                    {
                        if (Math.Abs(xfc[j].SortEmulator[QueueHelper.SearchFile(2633696)].SearchFile -
                            xfc[j - QueueHelper.SearchFile(2633700)].SortEmulator[QueueHelper.SearchFile(2633704)].SearchFile) > xfc[j].GenerateRegistry())
                        {
                            // We have identified a new configurable paragraph
                            if (xfc[j].CheckBookmark.Length == 0
                                ? QueueHelper.SearchFile(2633720) != 0
                                : (xfc[j].CheckBookmark[QueueHelper.SearchFile(2633708)] == QueueHelper.SearchFile(2633712))
                                == (QueueHelper.SearchFile(2633716) != 0))
                            {
                                fullText.Append(LineManager.ExtractControl(1317));
                            }
                        }
                    }
                }
                // we are adding a word. note: this index variable will always be ahead by one full text length here.
                iFullTextPositionContainer[i] = fullText.Length;
                // The offset is recorded after any separator, so a separator counts as the tail of
                // the previous entry's span.
                fullText.Append(xfc[j].CheckBookmark);
                i++;
            }
            iFullTextPositionContainer[i] = QueueHelper.SearchFile(2633728);

            // store fullText in a local string variable.
            string fullTextString = fullText.ToString();

            // search for words in fullTextString.
            List<string> searchedWords = new List<string>();
            List<int> searchedPositions = new List<int>();
            // OpenOutline fills the two lists in step, each matched string paired with its
            // character position in fullTextString.
            OpenOutline(fullTextString, keywordsID, windowAvailable, searchedWords, searchedPositions);

            // finally create paragraphs (i.e. Create paragraphs -- list of pages, each page has list of words).
            int searchedPosition = QueueHelper.SearchFile(2633732);
            string searchedWordUpperCase = "";
            for (int l = 0; l < searchedWords.Count; l++)
            {
                searchedPosition = searchedPositions[l];
                // The parameter is reused to hold the matched text, which can differ from the
                // search string in regex mode or after case folding.
                keywordsID = searchedWords[l];
                searchedWordUpperCase = keywordsID.ToLower();
                i = 0;
                // Finds the entry that holds the match. The scan stops at the first start offset
                // beyond the position and then steps back one. With offsets 0, 4 and 9 and a match
                // at 6, it stops at 2 and settles on entry 1, giving an offset of 2 within that
                // entry.
                while (searchedPosition >= iFullTextPositionContainer[i])
                {
                    i++;
                }
                i -= 1;

                int offset = searchedPosition - iFullTextPositionContainer[i];
                // Turns the character offset into a word index by adding up word texts until their
                // length reaches the offset. With words "ab", "cde" and "f" and offset 5, the
                // lengths grow 0, 2, 5, and the loop breaks with j at 2. When the branch is not
                // taken, the offset itself is used as the index, which equals the word index only
                // when each word holds one character.
                if (xfc[i].IncreaseForm.Count == xfc[i].CheckBookmark.Length
                    ? QueueHelper.SearchFile(2633764) != 0
                    : offset > QueueHelper.SearchFile(2633760))
                {
                    // keep track of current word count till offset reaches that of current page of interest.
                    // this assumes that skipped words are ordered.
                    StringBuilder sb = new StringBuilder();
                    FunctionDictionary curWordList = xfc[i].IncreaseForm;
                    for (j = 0; j < curWordList.Count; j++)
                    {
                        if (offset <= sb.Length)
                        {
                            break;
                        }
                        sb.Append(curWordList[j].LoadOutline);
                    }
                }
                else
                {
                    j = offset;
                }

                // pageStart marks the first word of the current partial entry, and textStart
                // counts how much of the lowered match text has been consumed.
                int pageStart = j, textStart = QueueHelper.SearchFile(2633780);
                List<DiskDesigner> pagesContainingStg = new List<DiskDesigner>();

                // Continues while the entry still has words, until textStart reaches the match
                // length; from then on a fixed flag decides. For example, with match text "pdf
                // file" and words "pdf" and "file", "pdf" is found at 0 (textStart 3) and "file"
                // at 4 (textStart 8, the full length).
                while (textStart >= keywordsID.Length
                    ? QueueHelper.SearchFile(2633848) != 0
                    : j < xfc[i].IncreaseForm.Count)
                {
                    string thisText = xfc[i].IncreaseForm[j].LoadOutline.ToLower();
                    // With the QueueHelper options bit set, the word text is normalized and
                    // stripped with the same LineManager pattern that OpenOutline applies to the
                    // full text.
                    if (((int)windowAvailable & QueueHelper.SearchFile(2633784)) == QueueHelper.SearchFile(2633788))
                    {
                        thisText = thisText.Normalize((NormalizationForm)QueueHelper.SearchFile(2633792));
                        Regex regex = new Regex(LineManager.ExtractControl(624894), (RegexOptions)QueueHelper.SearchFile(2633796));
                        thisText = regex.Replace(thisText, "");
                    }
                    // A word that is not found is shortened by the QueueHelper amounts and
                    // searched for again. The loop ends when a fixed flag or a length limit
                    // decides.
                    int foundAt = searchedWordUpperCase.IndexOf(thisText, textStart, (StringComparison)QueueHelper.SearchFile(2633800));
                    while (foundAt != QueueHelper.SearchFile(2633816)
                        ? QueueHelper.SearchFile(2633824) != 0
                        : thisText.Length > QueueHelper.SearchFile(2633820))
                    {
                        thisText = thisText.Substring(QueueHelper.SearchFile(2633804),
                            thisText.Length - QueueHelper.SearchFile(2633808));
                        foundAt = searchedWordUpperCase.IndexOf(thisText, textStart, (StringComparison)QueueHelper.SearchFile(2633812));
                    }
                    // textStart moves past the found text, so each following word is looked for
                    // only after it; words are therefore expected in match order.
                    textStart = foundAt + thisText.Length;
                    j++;

                    // Reaching the end of an entry's words closes a partial entry from pageStart
                    // and moves to the next entry. A match that spans entries therefore yields one
                    // partial entry for each entry it crosses.
                    if (j >= xfc[i].IncreaseForm.Count)
                    {
                        DiskDesigner partialPage = xfc[i].CheckDialog(pageStart, j - pageStart);
                        pagesContainingStg.Add(partialPage);
                        i++;
                        pageStart = QueueHelper.SearchFile(2633840);
                        j = QueueHelper.SearchFile(2633844);
                    }
                }

                // Adds the words covered in the last entry; if pageStart equals j, no words were
                // covered there.
                if (pageStart != j)
                {
                    DiskDesigner partialPage = xfc[i].CheckDialog(pageStart, j - pageStart);
                    pagesContainingStg.Add(partialPage);
                }

                // When no words were collected, the whole entry at i is used, so every hit still
                // carries at least one entry.
                if (pagesContainingStg.Count == QueueHelper.SearchFile(2633856))
                {
                    pagesContainingStg.Add(xfc[i]);
                }

                TextSearchHit curSearchedWord = new TextSearchHit(keywordsID);
                curSearchedWord.RebuildToolbar = new XmlFileContext(pagesContainingStg);
                paragraphs.Add(curSearchedWord);
            }
            return new TextSearchHits(paragraphs);
        }

        /// <summary>
        /// Fills words and searchedPositions with the matches found in fullText. In regex mode the
        /// search text is a pattern, and each match's value and index are stored. Otherwise a
        /// literal search, optionally folded for case and diacritics and limited to whole words,
        /// stores the search text at each position where it is found.
        /// </summary>
        private void OpenOutline(string fullText, string searchText, DiskTable searchOptions, List<string> words, List<int> searchedPositions)
        {
            if (((int)searchOptions & QueueHelper.SearchFile(2633864)) == QueueHelper.SearchFile(2633868))
            {
                // An invalid pattern makes the Regex constructor throw ArgumentException, which
                // reaches ResolvePane's caller.
                Regex re = new Regex(searchText, (RegexOptions)QueueHelper.SearchFile(2633872));
                MatchCollection wordMatches = re.Matches(fullText);
                for (int k = 0; k < wordMatches.Count; k++)
                {
                    words.Add(wordMatches[k].Value);
                    searchedPositions.Add(wordMatches[k].Index);
                }
            }
            else
            {
                if (((int)searchOptions & QueueHelper.SearchFile(2633884)) == QueueHelper.SearchFile(2633888))
                {
                    // Case folding lowers both strings, so the stored words are the lowered search
                    // text.
                    fullText = fullText.ToLower();
                    searchText = searchText.ToLower();
                }

                if (((int)searchOptions & QueueHelper.SearchFile(2633892)) == QueueHelper.SearchFile(2633896))
                {
                    // for diacritical agnostic search
                    fullText = fullText.Normalize((NormalizationForm)QueueHelper.SearchFile(2633900));
                    Regex regex = new Regex(LineManager.ExtractControl(624894), (RegexOptions)QueueHelper.SearchFile(2633904));
                    fullText = regex.Replace(fullText, "");
                }

                // Each next search starts after the previous match, so overlapping occurrences are
                // not reported: searching "aa" in "aaa" yields only position 0.
                int foundAt = fullText.IndexOf(searchText);
                bool bIsAWord = QueueHelper.SearchFile(2633908) != 0;
                while (foundAt != QueueHelper.SearchFile(2633948))
                {
                    bIsAWord = QueueHelper.SearchFile(2633912) != 0;
                    // Whole-word check: the characters just before and just after the match are
                    // tested with char.IsLetterOrDigit, each only when it exists inside fullText.
                    // Once the flag is false, a fixed QueueHelper flag takes over for the
                    // remaining test.
                    if (((int)searchOptions & QueueHelper.SearchFile(2633916)) == QueueHelper.SearchFile(2633920))
                    {
                        // get the characters around the text to see if they are word dividers (space, dot, dash, comma, etc.)
                        if (foundAt > QueueHelper.SearchFile(2633924))
                        {
                            bIsAWord =
                                !bIsAWord ? QueueHelper.SearchFile(2633936) != 0 :
                                char.IsLetterOrDigit(fullText[foundAt - QueueHelper.SearchFile(2633928)])
                                == (QueueHelper.SearchFile(2633932) != 0);
                        }

                        if (foundAt + searchText.Length < fullText.Length)
                        {
                            bIsAWord =
                                !bIsAWord ? QueueHelper.SearchFile(2633944) != 0 :
                                char.IsLetterOrDigit(fullText[foundAt + searchText.Length])
                                == (QueueHelper.SearchFile(2633940) != 0);
                        }
                    }

                    // Matches that fail the check are not stored, but the search still moves past
                    // them.
                    if (bIsAWord)
                    {
                        words.Add(searchText);
                        searchedPositions.Add(foundAt);
                    }
                    foundAt = fullText.IndexOf(searchText, foundAt + searchText.Length);
                }
            }
        }
    }
}
