/*
 * Holds a measured text source built from a PDF dictionary, plus helpers that size, escape and
 * encode text for it. OptionsTree.PublishImage reads the dictionary's type and subtype names and
 * constructs the matching subclass. That instance measures strings through DisconnectBitmap, fits
 * them into a width with UncheckTextFile, and encodes them with EnableWindow after CopyProcess has
 * rewritten reserved sequences. HideNode separately serializes an integer-to-code map into a new
 * stream object. ConnectionLoader carries numeric metrics and a per-code value from JoinStub;
 * PcitureService answers that from a dictionary with a fallback, and RegistryTree from an indexed
 * array.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    public abstract partial class OptionsTree
    {
        /// <summary>
        /// Set once in the constructor to six randomly drawn characters placed into a format
        /// template, so separate instances normally get different values.
        /// </summary>
        protected string urlLength;
        private double linePosition;        
        private double managerCache;
        /// <summary>
        /// Exposed read-write as AttachToolbox; nothing in this class reads it otherwise.
        /// </summary>
        protected ActivityScope activeWrapper;

        /// <summary>
        /// Only read in this class: QuoteRegistry exposes nextUrl, and TestNetwork, EditPage and
        /// IncreaseDomain read activePropStore. A subclass must assign activePropStore before
        /// EditPage is used, or EditPage throws NullReferenceException.
        /// </summary>
        protected ConnectionLoader nextUrl;
        protected PdfDictionary activePropStore;

        /// <summary>
        /// Divisor in EnableWindow's spacing formula, exposed as SaveConnection. At zero, that
        /// double division gives infinity or NaN rather than an exception.
        /// </summary>
        private double rootVariable;
        protected bool versionMap;
        protected bool pathCollection;
        private bool reasonList;
        private bool logCount;
        private double nodeInitialized;

        internal OptionsTree()
        {
            // Starting value only; OrderTreeNode can replace it later.
            firstPropStore = (QueueQueue)QueueHelper.SearchFile(1385753);

            // Folds a fresh GUID's bytes into one integer, so that instances created within the
            // same Environment.TickCount value still seed Random differently.
            byte[] urlCollection = Guid.NewGuid().ToByteArray();
            int lineCollection = QueueHelper.SearchFile(1385757);
            for (int i = QueueHelper.SearchFile(1385761); i < urlCollection.Length; i += QueueHelper.SearchFile(1385777))
            {
                // Each byte is multiplied by a shifted value whose shift amount depends on the
                // byte index. Any int overflow wraps silently in the default unchecked context.
                lineCollection += urlCollection[i] * (QueueHelper.SearchFile(1385765) << (QueueHelper.SearchFile(1385769) - i & QueueHelper.SearchFile(1385773)));
            }

            Random pictureTree = new Random(Environment.TickCount + lineCollection);
            // Each draw is Next(bound) plus an offset, so it lies in [offset, offset + bound)
            // before being cast to char.
            int keywordsID = pictureTree.Next(QueueHelper.SearchFile(1385781)) + QueueHelper.SearchFile(1385785);
            int windowAvailable = pictureTree.Next(QueueHelper.SearchFile(1385789)) + QueueHelper.SearchFile(1385793);
            int firstCategory = pictureTree.Next(QueueHelper.SearchFile(1385797)) + QueueHelper.SearchFile(1385801);
            int lastHandler = pictureTree.Next(QueueHelper.SearchFile(1385805)) + QueueHelper.SearchFile(1385809);
            int previousLock = pictureTree.Next(QueueHelper.SearchFile(1385813)) + QueueHelper.SearchFile(1385817);
            int uriSet = pictureTree.Next(QueueHelper.SearchFile(1385821)) + QueueHelper.SearchFile(1385825);

            // The array length and slot indices come from the same lookup. The template from
            // LineManager.ExtractControl may only reference slots below that length, or
            // string.Format throws FormatException.
            object[] formatArgs = new object[QueueHelper.SearchFile(1385829)];
            formatArgs[QueueHelper.SearchFile(1385833)] = (char)keywordsID;
            formatArgs[QueueHelper.SearchFile(1385837)] = (char)windowAvailable;
            formatArgs[QueueHelper.SearchFile(1385841)] = (char)firstCategory;
            formatArgs[QueueHelper.SearchFile(1385845)] = (char)lastHandler;
            formatArgs[QueueHelper.SearchFile(1385849)] = (char)previousLock;
            formatArgs[QueueHelper.SearchFile(1385853)] = (char)uriSet;
            urlLength = string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(409109), formatArgs);

            // Both doubles start from QueueHelper.ToggleAssistant and are later exposed read-write
            // as SplitActivator and SaveConfig.
            linePosition = QueueHelper.ToggleAssistant(1385857);
            managerCache = QueueHelper.ToggleAssistant(1385865);
        }

        private QueueQueue firstPropStore;
        public QueueQueue OrderTreeNode
        {
            get
            {
                return firstPropStore;
            }
            set
            {
                firstPropStore = value;
            }
        }

        public double SplitActivator
        {
            get
            {
                return linePosition;
            }
            set
            {
                linePosition = value;
            }
        }

        public double SaveConfig
        {
            get
            {
                return managerCache;
            }
            set
            {
                managerCache = value;
            }
        }

        internal ActivityScope AttachToolbox
        {
            get
            {
                return activeWrapper;
            }
            set
            {
                activeWrapper = value;
            }
        }
        /// <summary>
        /// Read-only here; only code that can assign the protected nextUrl field sets what this
        /// returns.
        /// </summary>
        public ConnectionLoader QuoteRegistry
        {
            get
            {
                return nextUrl;
            }
        }

        public PdfDictionary TestNetwork
        {
            get
            {
                return activePropStore;
            }
        }

        /// <summary>
        /// Virtual with a looked-up default, so a subclass can override SearchLine, DeleteEditor
        /// and NavigateAssembly independently.
        /// </summary>
        internal virtual bool SearchLine
        {
            get
            {
                return QueueHelper.SearchFile(1385218) != 0;
            }
        }

        internal virtual bool DeleteEditor
        {
            get
            {
                return QueueHelper.SearchFile(1385222) != 0;
            }
        }

        /// <summary>
        /// Returns EditPage with its start replaced. It finds a marker string, and when the
        /// position test passes it joins a replacement prefix to the text after the marker plus a
        /// looked-up offset; otherwise the text is returned unchanged. IndexOf gives -1 when the
        /// marker is absent, and EditPage is empty when its entry is missing.
        /// </summary>
        internal string IncreaseDomain
        {
            get
            {
                string SearchConnection = EditPage;
                int signalItem = SearchConnection.IndexOf(LineManager.ExtractControl(348004));
                if ((signalItem < QueueHelper.SearchFile(1385226) ? 1 : 0) == QueueHelper.SearchFile(1385230))
                {
                    SearchConnection = LineManager.ExtractControl(2002) + SearchConnection.Substring(signalItem + QueueHelper.SearchFile(1385234));
                }

                return SearchConnection;
            }
        }

        /// <summary>
        /// Reads one entry of activePropStore as text. A name or string value gives its text, any
        /// other object its ToString, and a missing entry the empty string.
        /// </summary>
        internal string EditPage
        {
            get
            {
                return activePropStore.BuildEmulator(LineManager.ExtractControl(408158), "");
            }
        }

        /// <summary>
        /// Virtual default metric from QueueHelper.ToggleAssistant; SaveComponent below follows the
        /// same pattern.
        /// </summary>
        internal virtual double IncreaseForm
        {
            get
            {
                return QueueHelper.ToggleAssistant(1385238);
            }
        }

        internal virtual double SaveComponent
        {
            get
            {
                return QueueHelper.ToggleAssistant(1385246);
            }
        }

        /// <summary>
        /// Returns a shortened copy of AllocateNode's bytes: the new length is AllocateNode's
        /// length minus a looked-up count, and copying starts at a looked-up source offset. A null
        /// argument is rejected before AllocateNode runs. AllocateNode's result must be at least
        /// that count long, or the array allocation fails.
        /// </summary>
        public virtual byte[] CheckDialog(string keywordsID)
        {
            if (keywordsID == null)
            {
                throw new ArgumentNullException(LineManager.ExtractControl(366947));
            }

            byte[] requestList = AllocateNode(keywordsID, QueueHelper.SearchFile(1385254) != 0);
            byte[] logger = new byte[requestList.Length - QueueHelper.SearchFile(1385258)];
            Array.Copy(requestList, QueueHelper.SearchFile(1385262), logger, QueueHelper.SearchFile(1385266), logger.Length);

            return logger;
        }

        internal virtual bool NavigateAssembly
        {
            get
            {
                return QueueHelper.SearchFile(1385270) != 0;
            }
        }

        /// <summary>
        /// The base version returns null, and CheckDialog reads the Length of this result, so a
        /// type that relies on CheckDialog has to override this.
        /// </summary>
        internal virtual byte[] AllocateNode(string keywordsID, bool windowAvailable)
        {
            return null;
        }

        /// <summary>
        /// Builds encoded text whose extra per-character spacing fills a target width. It counts
        /// occurrences of one character in the raw text and escapes the text with CopyProcess. When
        /// the count passes a threshold, it spreads the gap between windowAvailable and the
        /// DisconnectBitmap width over those occurrences, scaled by SaveConnection. The formatted
        /// amount replaces a marker string, and the result is wrapped in delimiters and encoded by
        /// StreamInfo.SortEmulator.ResolvePane.
        /// </summary>
        internal virtual byte[] EnableWindow(string keywordsID, double windowAvailable, bool firstCategory)
        {
            int recordCount = QueueHelper.SearchFile(1385274);
            // Counting happens before escaping, so only characters present in the caller's text
            // are counted, not ones CopyProcess might introduce.
            for (int i = QueueHelper.SearchFile(1385278); i < keywordsID.Length; i += QueueHelper.SearchFile(1385290))
            {
                if (keywordsID[i] == QueueHelper.SearchFile(1385282))
                {
                    recordCount += QueueHelper.SearchFile(1385286);
                }
            }

            // Escaping must come before the delimiters are added, because CopyProcess also
            // rewrites those same two strings; escaping afterwards would alter the delimiters.
            keywordsID = CopyProcess(keywordsID);

            double printSolution = QueueHelper.ToggleAssistant(1385294);
            // With no counted characters the block is skipped, which also keeps recordCount out of
            // the divisor when it is zero.
            if (recordCount > QueueHelper.SearchFile(1385302))
            {
                // For example, windowAvailable 120, a measured width of 100, 4 counted characters
                // and SaveConnection 2 give the leading factor times 20 / 4 / 2, which is 2.5
                // times the factor. A target narrower than the text makes the value negative.
                printSolution = QueueHelper.ToggleAssistant(1385306) * (windowAvailable - DisconnectBitmap(keywordsID)) / recordCount / SaveConnection;
                object[] formatArgs = new object[QueueHelper.SearchFile(1385314)];
                formatArgs[QueueHelper.SearchFile(1385318)] = printSolution;
                // InvariantCulture keeps a period as the decimal separator whatever the current
                // locale is.
                string pictureRecord = string.Format(CultureInfo.InvariantCulture, LineManager.ExtractControl(408177), formatArgs);
                keywordsID = keywordsID.Replace(LineManager.ExtractControl(1317), pictureRecord);
            }

            // The delimiters go on last, so they are the only unescaped occurrences of these
            // strings in the encoded output.
            keywordsID = LineManager.ExtractControl(370314) + keywordsID + LineManager.ExtractControl(350156);

            return StreamInfo.SortEmulator.ResolvePane(keywordsID);
        }

        /// <summary>
        /// Applies eight search-and-replace pairs to the text. StringBuilder.Replace changes the
        /// builder in place and returns that same builder, so every named result refers to
        /// SearchEditor and the pairs run strictly in order. Each later pair sees the output of the
        /// earlier ones, so swapping two pairs can change the result when one pair's replacement
        /// contains another's search text.
        /// </summary>
        internal virtual string CopyProcess(string keywordsID)
        {
            System.Text.StringBuilder SearchEditor = new System.Text.StringBuilder(keywordsID);
            System.Text.StringBuilder SignalImage = SearchEditor.Replace(LineManager.ExtractControl(408210), LineManager.ExtractControl(408213));
            System.Text.StringBuilder EmulatorModel = SearchEditor.Replace(LineManager.ExtractControl(28747), LineManager.ExtractControl(408218));
            System.Text.StringBuilder supportsMethod = SearchEditor.Replace(LineManager.ExtractControl(408223), LineManager.ExtractControl(408226));
            System.Text.StringBuilder EmulatorObject = SearchEditor.Replace(LineManager.ExtractControl(348152), LineManager.ExtractControl(408231));
            System.Text.StringBuilder ImageItem = SearchEditor.Replace(LineManager.ExtractControl(408236), LineManager.ExtractControl(408239));
            System.Text.StringBuilder ConvertPath = SearchEditor.Replace(LineManager.ExtractControl(408244), LineManager.ExtractControl(408247));
            // These last two pairs rewrite the same strings that EnableWindow puts around the
            // text, so occurrences in the input are changed before that wrapping.
            System.Text.StringBuilder treeCollection = SearchEditor.Replace(LineManager.ExtractControl(370314), LineManager.ExtractControl(408252));
            System.Text.StringBuilder PublishModel = SearchEditor.Replace(LineManager.ExtractControl(350156), LineManager.ExtractControl(408257));

            return SearchEditor.ToString();
        }

        /// <summary>
        /// Empty in the base class; virtual so a subclass can act on the string.
        /// </summary>
        internal virtual void ExitDevice(string keywordsID)
        {
        }

        /// <summary>
        /// Counts how many characters of keywordsID fit into windowAvailable, working in whole
        /// segments. The text is cut at the next break character, and each segment's
        /// DisconnectBitmap width is added while the total stays within bounds. The loop ends at
        /// overflow, at a line-ending segment, or when the text runs out. The result is an index
        /// into the original string, because trimmed leading characters are added back.
        /// </summary>
        protected internal virtual int UncheckTextFile(string keywordsID, double windowAvailable, DriveTable firstCategory)
        {
            int pictureImport;                               // linebreak position
            int pictureSession = QueueHelper.SearchFile(1385322);                              // counter - total characters read
            int testRunner = QueueHelper.SearchFile(1385326);                              // counter - characters where the line breaks
            int testPath = QueueHelper.SearchFile(1385330);                              // counter - leading chars trimmed
            double serverItem = QueueHelper.ToggleAssistant(1385334);                        // counter - text width
            // A one-character set used only for trimming leading characters.
            char[] pictureProcessor = new char[QueueHelper.SearchFile(1385342)];
            pictureProcessor[QueueHelper.SearchFile(1385346)] = (char)QueueHelper.SearchFile(1385350);
            // The break characters, filled by QueueHelper.BuildFile; IndexOfAny finds the earliest
            // of them.
            char[] pictureToolbox = new char[QueueHelper.SearchFile(1385354)];
            QueueHelper.BuildFile(pictureToolbox, 1385358);
            string item;
            double testProduct;

            // termsNumber tells whether the current segment may be broken before.
            // registryProcessor is reset the first time a breakable segment is counted while it is
            // set, so the stop test and the overflow handling below can treat that first segment
            // differently.
            bool termsNumber = QueueHelper.SearchFile(1385365) != 0;
            bool registryProcessor = QueueHelper.SearchFile(1385369) != 0;
            // Trimming depends on firstCategory.ToggleBitmap compared with a looked-up value; when
            // trimming is skipped, testPath stays at its starting value.
            if ((Convert.ToInt32(firstCategory.ToggleBitmap) == QueueHelper.SearchFile(1385373) ? 1 : 0) == QueueHelper.SearchFile(1385377))
            {
                item = keywordsID;
            }
            else
            {
                // remove all leading chars and save their quantity
                item = keywordsID.TrimStart(pictureProcessor);
                testPath = keywordsID.Length - item.Length;
            }

            string pdfXML;
            while (true)  // cycle through the whole line
            {
                // IndexOfAny returns -1 when no break character remains.
                pictureImport = item.IndexOfAny(pictureToolbox);

                if ((pictureImport < QueueHelper.SearchFile(1385381) ? 1 : 0) == QueueHelper.SearchFile(1385385))
                {
                    // A break at the very start forms its own segment. Its length grows when the
                    // following character completes the tested pair, so both characters of the
                    // pair stay in one segment.
                    if (pictureImport == QueueHelper.SearchFile(1385389))
                    {
                        testRunner = QueueHelper.SearchFile(1385393);
                        bool pairFound;
                        if (item[QueueHelper.SearchFile(1385397)] == QueueHelper.SearchFile(1385401) && item.Length > QueueHelper.SearchFile(1385405))
                        {
                            pairFound = item[QueueHelper.SearchFile(1385409)] == QueueHelper.SearchFile(1385413);
                        }
                        else
                        {
                            pairFound = QueueHelper.SearchFile(1385417) != 0;
                        }

                        if (pairFound)
                        {
                            testRunner = QueueHelper.SearchFile(1385421);
                        }

                        termsNumber = QueueHelper.SearchFile(1385425) != 0;
                    }
                    else
                    {
                        // Otherwise the segment is the text before the break, and the break
                        // character itself begins the next segment.
                        testRunner = pictureImport;
                        termsNumber = QueueHelper.SearchFile(1385429) != 0;
                    }

                    pdfXML = item.Substring(QueueHelper.SearchFile(1385433), testRunner);
                    // Only this remainder is searched on the next pass, so positions are always
                    // relative to the unconsumed text.
                    item = item.Substring(testRunner);    // chars for next line = rest of chars
                }
                else
                {
                    pdfXML = item;
                    testRunner = pdfXML.Length;                          // line subs. = all chars
                    item = "";
                    termsNumber = QueueHelper.SearchFile(1385437) != 0;
                }

                // The segment width is compared with windowAvailable.
                testProduct = DisconnectBitmap(pdfXML);
                bool stopLine;
                // When the segment fits, or cannot be broken before, stopLine takes a looked-up
                // value; an overflowing breakable segment defers to registryProcessor instead.
                if (!(termsNumber && serverItem + testProduct > windowAvailable))
                {
                    stopLine = QueueHelper.SearchFile(1385445) != 0;
                }
                else
                {
                    stopLine = (registryProcessor ? 1 : 0) == QueueHelper.SearchFile(1385441);
                }

                if (stopLine)
                {
                    break;
                }

                // Width and character count advance together; pictureSession is what the method
                // finally returns.
                serverItem += testProduct;
                pictureSession += testRunner;

                // While registryProcessor is still set, a breakable segment wider than
                // windowAvailable on its own cannot be placed by segments, so the search ends in
                // this block either way.
                if (termsNumber & registryProcessor)
                {
                    registryProcessor = QueueHelper.SearchFile(1385449) != 0;
                    if (testProduct > windowAvailable)
                    {
                        // With firstCategory.OpenOutline set, pictureSession restarts and the
                        // segment is measured piece by piece until the next piece would overflow.
                        // For example, pieces of width 3, 4 and 5 against a width of 8 accept the
                        // first two (7) and stop at the third, which would reach 12.
                        if (firstCategory.OpenOutline)
                        {
                            double printItem = QueueHelper.ToggleAssistant(1385453);
                            double imageManager = QueueHelper.ToggleAssistant(1385461);
                            pictureSession = QueueHelper.SearchFile(1385473);
                            while (pictureSession < pdfXML.Length)
                            {
                                imageManager = DisconnectBitmap(pdfXML.Substring(pictureSession, QueueHelper.SearchFile(1385477)));
                                if (printItem + imageManager > windowAvailable) break;
                                printItem += imageManager;
                                pictureSession += QueueHelper.SearchFile(1385481);
                            }
                        }
                        else
                        {
                            pictureSession = -pictureSession;                      // keep it minus and indicate it
                        }

                        break;
                    }
                }

                // After a non-empty segment is counted, a leading character that matches the
                // tested values marks it as a line end. Counting then stops with that segment
                // included.
                if (pdfXML != "")
                {
                    bool lineEnd;
                    if (pdfXML[QueueHelper.SearchFile(1385485)] == QueueHelper.SearchFile(1385489))
                    {
                        lineEnd = QueueHelper.SearchFile(1385501) != 0;
                    }
                    else
                    {
                        lineEnd = pdfXML[QueueHelper.SearchFile(1385493)] == QueueHelper.SearchFile(1385497);
                    }

                    if (lineEnd)
                    {
                        break;
                    }
                }

                // No text left means every segment was counted.
                if (item == "")
                {
                    break;
                }
            }

            // Adding testPath makes the count an index into the untrimmed keywordsID; for example,
            // 3 trimmed and 10 counted characters give 13.
            return pictureSession + testPath;
        }

        public double SaveConnection
        {
            get
            {
                return rootVariable;
            }
            set
            {
                rootVariable = value;
            }
        }

        public virtual bool SelectResource
        {
            get
            {
                return versionMap;
            }
            set
            {
                versionMap = value;
            }
        }

        public virtual bool GenerateRegistry
        {
            get
            {
                return pathCollection;
            }
            set
            {
                pathCollection = value;
            }
        }

        public bool ClearDomain
        {
            get
            {
                return reasonList;
            }
            set
            {
                reasonList = value;
            }
        }

        public bool PublishSolution
        {
            get
            {
                return logCount;
            }
            set
            {
                logCount = value;
            }
        }

        public double QuoteCondition
        {
            get
            {
                return nodeInitialized;
            }
            set
            {
                nodeInitialized = value;
            }
        }

        /// <summary>
        /// The base per-character value ignores the character and returns a looked-up default; it
        /// is virtual for overriding.
        /// </summary>
        public virtual double BuildDevice(char keywordsID)
        {
            return QueueHelper.ToggleAssistant(1385581);
        }

        /// <summary>
        /// Chooses and constructs the OptionsTree subclass for a dictionary from its type name and
        /// subtype name, both read as text with empty defaults. It returns null when the type
        /// matches none of the three tested names. It also returns null when the third branch
        /// neither places the subtype in PluginService.keywordsID nor finds the array entry.
        /// </summary>
        internal static OptionsTree PublishImage(PdfDictionary keywordsID)
        {
            OptionsTree managerNetwork = null;

            string pictureConvert = keywordsID.BuildEmulator(LineManager.ExtractControl(2322), "");
            string pictureSession = keywordsID.BuildEmulator(LineManager.ExtractControl(408158), "");

            // Convert element to appropriate version
            if (pictureConvert == LineManager.ExtractControl(20919))
            {
                // A missing or non-dictionary entry under AspectSettings.nextName selects
                // FileDesigner.
                PdfDictionary logItem = keywordsID[AspectSettings.nextName] as PdfDictionary;
                if (logItem == null)
                {
                    managerNetwork = new FileDesigner(keywordsID);
                    // The input dictionary itself is changed here: a missing
                    // AspectSettings.currentNode entry gets AspectSettings.colorToken, while an
                    // existing one is kept.
                    if (keywordsID[AspectSettings.currentNode] == null)
                    {
                        keywordsID[AspectSettings.currentNode] = AspectSettings.colorToken;
                    }
                }
                else
                {
                    // Array.IndexOf gives -1 when the subtype is not listed. One index value
                    // decides by a looked-up flag; any other lets AspectSettings.lastNode decide,
                    // choosing FileDesigner when that entry is absent and Type1Font when it is
                    // present.
                    int manager = System.Array.IndexOf(FileConverter.keywordsID, pictureSession);
                    bool useDesigner;
                    if (manager == QueueHelper.SearchFile(1385589))
                    {
                        useDesigner = QueueHelper.SearchFile(1385593) != 0;
                    }
                    else
                    {
                        useDesigner = keywordsID[AspectSettings.lastNode] == null;
                    }

                    if (useDesigner)
                    {
                        managerNetwork = new FileDesigner(keywordsID);
                    }
                    else
                    {
                        managerNetwork = new Type1Font(keywordsID);
                    }
                }
            }
            else if (pictureConvert == LineManager.ExtractControl(21031))
            {
                managerNetwork = new MemoryLoader(keywordsID, QueueHelper.SearchFile(1385597) != 0);
            }
            else if (pictureConvert == LineManager.ExtractControl(348941))
            {
                // A subtype found past the tested index in PluginService.keywordsID selects
                // SymbolList; otherwise the choice moves to an element of an array entry.
                int productMethod = System.Array.IndexOf(PluginService.keywordsID, pictureSession);
                if (productMethod > QueueHelper.SearchFile(1385601))
                {
                    managerNetwork = new SymbolList(keywordsID);
                }
                else
                {
                    // Only the array element at one looked-up index is inspected, and it must be a
                    // dictionary so its type name can be read. That name picks MemoryLoader or
                    // PcitureTree, and with no array entry nothing is created.
                    PdfArray forms = keywordsID.InsertActivity(LineManager.ExtractControl(408262), null);
                    if (forms != null)
                    {
                        PdfDictionary versionCollection = forms[QueueHelper.SearchFile(1385605)] as PdfDictionary;
                        pictureConvert = versionCollection.BuildEmulator(LineManager.ExtractControl(2322), "");
                        if (pictureConvert == LineManager.ExtractControl(21050))
                        {
                            managerNetwork = new MemoryLoader(keywordsID, QueueHelper.SearchFile(1385609) != 0);
                        }
                        else
                        {
                            managerNetwork = new PcitureTree(keywordsID);
                        }
                    }
                }
            }

            return managerNetwork;
        }

        /// <summary>
        /// Serializes a map from integer keys to one or more integer codes into a new ViewEditor
        /// stream. Header strings are written first, then the entries in sections of bounded size,
        /// each opened by its entry count and closed by a closing string, and finally a trailer.
        /// Each string is encoded by StreamInfo.SortEmulator.ResolvePane into the shared buffer
        /// outlineManager, and the returned byte count limits what is copied into textChar, so
        /// every encoded line must fit that buffer.
        /// </summary>
        internal static ViewEditor HideNode(Dictionary<int, int[]> keywordsID)
        {
            byte[] outlineManager = new byte[QueueHelper.SearchFile(1385613)];
            BitmapEventArgs textChar = new BitmapEventArgs();

            string lineStart = LineManager.ExtractControl(408295);
            int subState = StreamInfo.SortEmulator.ResolvePane(lineStart, outlineManager, QueueHelper.SearchFile(1385617));
            textChar.Write(outlineManager, QueueHelper.SearchFile(1385621), subState);

            lineStart = LineManager.ExtractControl(408659);
            subState = StreamInfo.SortEmulator.ResolvePane(lineStart, outlineManager, QueueHelper.SearchFile(1385625));
            textChar.Write(outlineManager, QueueHelper.SearchFile(1385629), subState);

            int imageSnippet = keywordsID.Count;
            // An empty map skips the section logic and produces only the headers and trailer.
            if (imageSnippet > QueueHelper.SearchFile(1385633))
            {
                // Section sizes are capped: with a cap c and 2c + 3 entries, this writes sections
                // of c, c and 3 entries, each preceded by its own count. setDirectory counts down
                // the entries left in the current section.
                int positionManager = Math.Min(imageSnippet, QueueHelper.SearchFile(1385637));
                int setDirectory = positionManager;	// lines in each subsection
                lineStart = positionManager + LineManager.ExtractControl(408766);
                subState = StreamInfo.SortEmulator.ResolvePane(lineStart, outlineManager, QueueHelper.SearchFile(1385641));
                textChar.Write(outlineManager, QueueHelper.SearchFile(1385645), subState);

                // Entries are written in the Dictionary's enumeration order; the code applies no
                // sorting.
                foreach (KeyValuePair<int, int[]> gridTree in keywordsID)
                {
                    // An entry of the tested length writes a single value; any other length writes
                    // all its values between a per-key opening string and a closing string.
                    if (gridTree.Value.Length == QueueHelper.SearchFile(1385649))
                    {
                        // Values past the tested bound go through char.ConvertFromUtf32, and two
                        // UTF-16 code units of the result are written; other values are written as
                        // the number itself. ConvertFromUtf32 throws for surrogate values or
                        // values above the Unicode range.
                        if ((gridTree.Value[QueueHelper.SearchFile(1385653)] > QueueHelper.SearchFile(1385657) ? 1 : 0) == QueueHelper.SearchFile(1385661))
                            lineStart = string.Format(LineManager.ExtractControl(408793), gridTree.Key, gridTree.Value[QueueHelper.SearchFile(1385665)]);
                        else
                        {
                            string polygonCollection = char.ConvertFromUtf32(gridTree.Value[QueueHelper.SearchFile(1385669)]);
                            lineStart = string.Format(LineManager.ExtractControl(408834), gridTree.Key, (int)polygonCollection[QueueHelper.SearchFile(1385673)], (int)polygonCollection[QueueHelper.SearchFile(1385677)]);
                        }
                    }
                    else
                    {
                        lineStart = string.Format(LineManager.ExtractControl(408889), gridTree.Key);
                        for (int logEntry = QueueHelper.SearchFile(1385681); logEntry < gridTree.Value.Length; logEntry += QueueHelper.SearchFile(1385701))
                        {
                            if ((gridTree.Value[logEntry] > QueueHelper.SearchFile(1385685) ? 1 : 0) == QueueHelper.SearchFile(1385689))
                                lineStart += string.Format(LineManager.ExtractControl(408912), gridTree.Key, gridTree.Value[logEntry]);
                            else
                            {
                                string cidMethod = char.ConvertFromUtf32(gridTree.Value[logEntry]);
                                lineStart += string.Format(LineManager.ExtractControl(408927), gridTree.Key, (int)cidMethod[QueueHelper.SearchFile(1385693)], (int)cidMethod[QueueHelper.SearchFile(1385697)]);
                            }
                        }

                        lineStart += LineManager.ExtractControl(408958);
                    }

                    subState = StreamInfo.SortEmulator.ResolvePane(lineStart, outlineManager, QueueHelper.SearchFile(1385705));
                    textChar.Write(outlineManager, QueueHelper.SearchFile(1385709), subState);

                    // When the countdown reaches its end value, the section is closed, the
                    // remaining count is reduced by that section's size, and a new section header
                    // is written if entries remain.
                    setDirectory -= QueueHelper.SearchFile(1385713);
                    if (setDirectory == QueueHelper.SearchFile(1385717))
                    {
                        subState = StreamInfo.SortEmulator.ResolvePane(LineManager.ExtractControl(408963), outlineManager, QueueHelper.SearchFile(1385721));
                        textChar.Write(outlineManager, QueueHelper.SearchFile(1385725), subState);

                        imageSnippet -= positionManager;
                        if (imageSnippet > QueueHelper.SearchFile(1385729))
                        {
                            positionManager = Math.Min(imageSnippet, QueueHelper.SearchFile(1385733));
                            setDirectory = positionManager;
                            lineStart = positionManager + LineManager.ExtractControl(408766);
                            subState = StreamInfo.SortEmulator.ResolvePane(lineStart, outlineManager, QueueHelper.SearchFile(1385737));
                            textChar.Write(outlineManager, QueueHelper.SearchFile(1385741), subState);
                        }
                    }
                }
            }

            // The trailer is written whether or not any entries were present.
            lineStart = LineManager.ExtractControl(408984);
            subState = StreamInfo.SortEmulator.ResolvePane(lineStart, outlineManager, QueueHelper.SearchFile(1385745));
            textChar.Write(outlineManager, QueueHelper.SearchFile(1385749), subState);

            // The stream gets one dictionary entry set to AspectSettings.fontMap, and its data
            // from TemplateResolver.ToggleBitmap applied to the collected bytes.
            ViewEditor managerDomain = new ViewEditor();
            managerDomain[AspectSettings.outputInitialized] = AspectSettings.fontMap;
            managerDomain.UnregisterActivator = TemplateResolver.ToggleBitmap(textChar);

            return managerDomain;
        }
    }

    /// <summary>
    /// Holds one name and ten numeric metrics, read back only through getters, plus a
    /// DomainDesigner built from four elements of an array. Per-code answers come from the virtual
    /// JoinStub and FormatTextFile, whose base versions return a looked-up value and null.
    /// </summary>
    public class ConnectionLoader
    {
        private string keywordsID;
        private double windowAvailable;
        private double firstCategory;
        private double lastHandler;
        private double previousLock;
        private double uriSet;
        private double urlCollection;
        private double urlLength;
        private double firstPropStore;
        private double linePosition;
        private double managerCache;
        private DomainDesigner activeWrapper;

        /// <summary>
        /// managerCache must contain every index read here, or the constructor throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal ConnectionLoader(string keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet, double urlCollection, double urlLength, double firstPropStore, double linePosition, double[] managerCache)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = windowAvailable;
            this.firstCategory = firstCategory;
            this.lastHandler = lastHandler;
            this.previousLock = previousLock;
            this.uriSet = uriSet;
            this.urlCollection = urlCollection;
            this.urlLength = urlLength;
            this.firstPropStore = firstPropStore;
            this.linePosition = linePosition;
            activeWrapper = new DomainDesigner(managerCache[QueueHelper.SearchFile(1386573)], managerCache[QueueHelper.SearchFile(1386577)], managerCache[QueueHelper.SearchFile(1386581)], managerCache[QueueHelper.SearchFile(1386585)]);
        }

        /// <summary>
        /// Copies the source's fields one by one; a null source throws NullReferenceException.
        /// </summary>
        internal ConnectionLoader(ConnectionLoader keywordsID)
        {
            this.keywordsID = keywordsID.keywordsID;
            windowAvailable = keywordsID.windowAvailable;
            firstCategory = keywordsID.firstCategory;
            lastHandler = keywordsID.lastHandler;
            previousLock = keywordsID.previousLock;
            uriSet = keywordsID.uriSet;
            urlCollection = keywordsID.urlCollection;
            urlLength = keywordsID.urlLength;
            firstPropStore = keywordsID.firstPropStore;
            linePosition = keywordsID.linePosition;
            activeWrapper = keywordsID.activeWrapper;
        }

        public string DisableOutline
        {
            get
            {
                return keywordsID;
            }
        }

        public double SortEmulator
        {
            get
            {
                return windowAvailable;
            }
        }

        public double PublishReference
        {
            get
            {
                return firstCategory;
            }
        }

        public double BatchBuildToolbar
        {
            get
            {
                return lastHandler;
            }
        }

        public double BuildDevice
        {
            get
            {
                return previousLock;
            }
        }

        public double IncreaseForm
        {
            get
            {
                return uriSet;
            }
        }

        public double SaveComponent
        {
            get
            {
                return urlCollection;
            }
        }

        public double NavigateAssembly
        {
            get
            {
                return urlLength;
            }
        }

        public double UncheckTextFile
        {
            get
            {
                return firstPropStore;
            }
        }

        public double AllocateNode
        {
            get
            {
                return linePosition;
            }
        }

        public double EnableWindow
        {
            get
            {
                return managerCache;
            }
        }

        public DomainDesigner SearchLine
        {
            get
            {
                return activeWrapper;
            }
        }

        /// <summary>
        /// The base value comes from the lookup; PcitureService ties it to whether its per-code
        /// arrays are set.
        /// </summary>
        internal virtual bool OpenOutline
        {
            get
            {
                return QueueHelper.SearchFile(1385873) != 0;
            }
        }

        internal virtual int JoinStub(int keywordsID)
        {
            return QueueHelper.SearchFile(1385877);
        }

        internal virtual double[] FormatTextFile(int keywordsID)
        {
            return null;
        }
    }

    /// <summary>
    /// Answers per-code queries from dictionaries: JoinStub reads nextUrl and falls back to
    /// pathCollection, and FormatTextFile reads activePropStore and falls back to reasonList.
    /// </summary>
    internal class PcitureService : ConnectionLoader
    {
        private Dictionary<int, double> nextUrl;
        private Dictionary<int, double[]> activePropStore;
        private bool rootVariable;
        private ActivityScope versionMap;
        private double pathCollection;
        private double[] reasonList;

        internal PcitureService(string keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet, double urlCollection, double urlLength, double firstPropStore, double linePosition, double[] managerCache)
            : base(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, firstPropStore, linePosition, managerCache)
        {
            nextUrl = new Dictionary<int, double>();
            // Starts from the lookup and is recomputed whenever CheckDialog is assigned.
            rootVariable = QueueHelper.SearchFile(1386637) != 0;

            PcitureService consumerCollection = this;
            // reasonList starts as an array of looked-up length filled by QueueHelper.BuildFile,
            // and it is returned for any code that FormatTextFile does not find.
            double[] urlLength1 = new double[QueueHelper.SearchFile(1386641)];

            QueueHelper.BuildFile(urlLength1, 1386645);
            consumerCollection.reasonList = urlLength1;
        }

        /// <summary>
        /// True only once DisconnectBitmap has been assigned a non-null dictionary, which
        /// FormatTextFile requires.
        /// </summary>
        internal override bool OpenOutline
        {
            get
            {
                return activePropStore != null;
            }
        }

        internal Dictionary<int, double> GenerateRegistry
        {
            get
            {
                return nextUrl;
            }
            set
            {
                nextUrl = value;
            }
        }

        internal Dictionary<int, double[]> DisconnectBitmap
        {
            get
            {
                return activePropStore;
            }
            set
            {
                activePropStore = value;
            }
        }

        internal ActivityScope CheckDialog
        {
            get
            {
                return versionMap;
            }
            set
            {
                versionMap = value;
                // Tracks whether the assigned scope is an EditorInvoker; assigning null clears it,
                // because 'is' is false for null.
                rootVariable = versionMap is EditorInvoker;
            }
        }

        internal double ExitDevice
        {
            get
            {
                return pathCollection;
            }
            set
            {
                pathCollection = value;
            }
        }

        internal double[] DeleteEditor
        {
            get
            {
                return reasonList;
            }
            set
            {
                reasonList = value;
            }
        }

        /// <summary>
        /// Returns the stored value for the code, truncated to int. When the lookup misses,
        /// pathCollection is used, and with rootVariable set it is divided by a looked-up factor
        /// for codes the range test selects. The cast truncates toward zero, so 250.9 becomes 250.
        /// </summary>
        internal override int JoinStub(int keywordsID)
        {
            double formProcessor = QueueHelper.ToggleAssistant(1386589);
            // TryGetValue overwrites the initial value and sets it to 0 on a miss, so only the
            // fallback branch decides the result then.
            bool supportsProduct = nextUrl.TryGetValue(keywordsID, out formProcessor);
            if ((supportsProduct ? 1 : 0) == QueueHelper.SearchFile(1386597))
            {
                formProcessor = pathCollection;
                if (rootVariable)
                {
                    int inRange;
                    if (keywordsID < QueueHelper.SearchFile(1386601))
                    {
                        inRange = QueueHelper.SearchFile(1386621);
                    }
                    else if (keywordsID < QueueHelper.SearchFile(1386605))
                    {
                        inRange = QueueHelper.SearchFile(1386617);
                    }
                    else
                    {
                        inRange = (keywordsID > QueueHelper.SearchFile(1386609) ? 1 : 0) == QueueHelper.SearchFile(1386613) ? 1 : 0;
                    }

                    if (inRange != 0)
                        formProcessor /= QueueHelper.ToggleAssistant(1386625);
                }
            }

            return (int)formProcessor;
        }

        /// <summary>
        /// Calls TryGetValue directly on activePropStore, so DisconnectBitmap must be assigned
        /// first. A missing code returns the reasonList array itself, so a caller that changes it
        /// affects later fallbacks.
        /// </summary>
        internal override double[] FormatTextFile(int keywordsID)
        {
            double[] productInvoke = null;
            bool pictureGeneration;
            pictureGeneration = activePropStore.TryGetValue(keywordsID, out productInvoke);

            if ((pictureGeneration ? 1 : 0) == QueueHelper.SearchFile(1386633))
                productInvoke = reasonList;

            return productInvoke;
        }
    }

    /// <summary>
    /// Answers per-code values by indexing an int array; codes below the tested bound or beyond the
    /// array's end get the default from the lookup.
    /// </summary>
    internal class RegistryTree : ConnectionLoader
    {
        private int[] nextUrl;

        internal RegistryTree(string keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet, double urlCollection, double urlLength, double firstPropStore, double linePosition, double[] managerCache)
            : base(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet, urlCollection, urlLength, firstPropStore, linePosition, managerCache)
        {
            // Starts at a looked-up length; GenerateRegistry can replace it with an array of any
            // length.
            nextUrl = new int[QueueHelper.SearchFile(1386682)];
        }

        internal int[] GenerateRegistry
        {
            get
            {
                return nextUrl;
            }
            set
            {
                nextUrl = value;
            }
        }

        internal override int JoinStub(int keywordsID)
        {
            int recordProcessor = QueueHelper.SearchFile(1386670);

            // bind to width table
            int inTable;
            if (keywordsID < QueueHelper.SearchFile(1386674))
            {
                inTable = QueueHelper.SearchFile(1386678);
            }
            else
            {
                // The upper bound is nextUrl.Length, so replacing the array changes which codes
                // are found and prevents out-of-range indexing.
                inTable = keywordsID < nextUrl.Length ? 1 : 0;
            }

            if (inTable != 0)
                recordProcessor = nextUrl[keywordsID];

            return recordProcessor;
        }
    }
}
