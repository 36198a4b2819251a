/*
 * Assigns per-element tags and flags to a GlyphBuffer's PcitureHelper array by running a
 * table-driven state machine, and supplies small record, stack, slot-table and byte-lookup types
 * that support it. ToolbarAttribute.OrderTreeNode fills each element's BatchBuildToolbar category,
 * and ComponentQueue.ToggleDialog reads it as input to its transition tables in ConnectionManager;
 * matched spans are stamped through ToggleAssistant, and ExtractControl then walks the spans.
 * AssistantManager builds DialogOptions records from an int array, using
 * WindowFactory.CheckBookmark to fetch one packed byte per value from static arrays filled once in
 * its static constructor. ConditionDesigner keeps a bounded stack of PluginStream records, and
 * PageTable keeps a fixed-capacity array of ComponentEditor pairs behind a shared cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using Microsoft.Win32;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// PaneManager subclass that tags a GlyphBuffer's elements and then hands span boundaries back
    /// to the buffer; ToolbarAttribute.CheckDeployment passes a new instance of it to ResolvePane.
    /// </summary>
    public class ComponentQueue : PaneManager
    {
        #region Constructors

        public ComponentQueue() : base()
        {

        }

        #endregion


        #region Methods

        /// <summary>
        /// Tags the whole buffer first, then walks it span by span. SplitActivator gives the end of
        /// the span that starts at a position, and SaveConnection receives each start and end pair.
        /// The loop stops once the start reaches the buffer's UncheckTextFile count, so
        /// SplitActivator has to return a position beyond its argument or the loop would not
        /// advance. The result is a nonzero check of a looked-up value and does not depend on the
        /// spans.
        /// </summary>
        public bool ExtractControl(IconProvider keywordsID,
            ReferenceContext windowAvailable,
            GlyphBuffer firstCategory)
        {
            // Tagging covers the whole buffer, and may set bits in pathCollection, before any span
            // is reported.
            ToggleDialog(firstCategory);
            int splitDate = firstCategory.UncheckTextFile;
            int runKey, attributeManager;
            runKey = QueueHelper.SearchFile(1535413);
            // runKey starts at a looked-up position. For an empty buffer (count zero) the first
            // end is a looked-up value instead of a SplitActivator result.
            if (splitDate == 0)
            {
                attributeManager = QueueHelper.SearchFile(1535417);
            }
            else
            {
                attributeManager = firstCategory.SplitActivator(QueueHelper.SearchFile(1535421));
            }
            // Each pass reports [runKey, attributeManager) and moves the start to the old end. For
            // example, with 10 elements and spans ending at 4 and 10, SaveConnection gets (start,
            // 4) and then (4, 10), and the loop exits when runKey becomes 10.
            while (runKey < splitDate)
            {
                firstCategory.SaveConnection(runKey, attributeManager);
                runKey = attributeManager;
                attributeManager = firstCategory.SplitActivator(runKey);
            }
            return (QueueHelper.SearchFile(1535425) != 0);
        }

        /// <summary>
        /// Runs a table-driven state machine over the buffer's elements. Each element's
        /// BatchBuildToolbar category picks a transition out of the current state, and that
        /// transition's action byte decides whether the span since the recorded start is closed and
        /// stamped through ToggleAssistant. termsInitialized holds the state, currentCode the span
        /// start, currentIndex the span end, diffCount the read position, and pendingKey the serial
        /// counter that is packed into every stamp.
        /// </summary>
        private void ToggleDialog(GlyphBuffer keywordsID)
        {
            int enabledLength, newLength,
                currentIndex, diffCount,
                currentCode, dataLength,
                termsInitialized;
            PcitureHelper[] optionsInitialized;

            byte[] rootControl;
            byte[] foundPosition;
            optionsInitialized = keywordsID.NavigateAssembly;
            // The state, span start, span end and read position all begin from looked-up values
            // rather than from the buffer.
            termsInitialized = QueueHelper.SearchFile(1535429);
            currentCode = QueueHelper.SearchFile(1535433);
            currentIndex = QueueHelper.SearchFile(1535437);
            dataLength = QueueHelper.SearchFile(1535441);
            diffCount = QueueHelper.SearchFile(1535445);
            // Both locals hold the element count. enabledLength bounds the main scan, and
            // newLength decides whether the end-of-input transition applies.
            enabledLength = newLength = keywordsID.UncheckTextFile;
            int pendingKey;
            // The serial counter is threaded through every ToggleAssistant call, which returns its
            // next value.
            pendingKey = QueueHelper.SearchFile(1535449);
            int dataKey, linesInitialized = 0;
            rootControl = ConnectionManager.rootReason;
            int manageKey;
            foundPosition = ConnectionManager.keywordsList;
            bool lookupLine = true;
            // If the read position already equals the count, the scan is skipped and only the
            // end-of-input check runs.
            bool reachedEnd = (diffCount == enabledLength);
            while (true)
            {
                if (!reachedEnd)
                {
                    // lookupLine is false only after the end-of-input branch below has already
                    // chosen a transition, so the category lookup is skipped for that pass.
                    if (lookupLine)
                    {
                        // A state marked in activeLog with a looked-up value moves the span start
                        // to the current read position.
                        byte old = ConnectionManager.activeLog[termsInitialized];
                        if (old == QueueHelper.SearchFile(1535453))
                        {
                            currentCode = diffCount;
                        }
                        // Each state owns a pair of bytes in rootControl, at the state shifted
                        // left. They are the lowest and highest category that the state has
                        // specific transitions for.
                        manageKey = termsInitialized << QueueHelper.SearchFile(1535457);
                        int internalLock = ConnectionManager.lineID[termsInitialized];
                        dataKey = ConnectionManager.wrapperInitialized[termsInitialized];
                        int pieceKey;
                        // A category inside the state's range maps to its offset from the lower
                        // bound. Any other category, or a state whose wrapperInitialized entry
                        // fails the check, uses dataKey as the slot. For example, with bounds 5
                        // and 9 and category 7 the offset is 2, so the transition is
                        // keywordsList[lineID[state] + 2].
                        if (dataKey > QueueHelper.SearchFile(1535461)
                            && rootControl[manageKey] <= optionsInitialized[diffCount].BatchBuildToolbar
                            && optionsInitialized[diffCount].BatchBuildToolbar <= rootControl[manageKey + QueueHelper.SearchFile(1535465)])
                            pieceKey = optionsInitialized[diffCount].BatchBuildToolbar - rootControl[manageKey];
                        else
                            pieceKey = dataKey;
                        // linesInitialized now indexes the transition tables used below.
                        linesInitialized = foundPosition[internalLock + pieceKey];
                    }

                    // The chosen transition gives the next state through captionPosition and an
                    // action code through propStoreInitialized.
                    termsInitialized = ConnectionManager.captionPosition[linesInitialized];
                    // Action codes at or below the threshold close no span. Larger codes pick a
                    // case after a base is subtracted.
                    if (ConnectionManager.propStoreInitialized[linesInitialized] > (uint)QueueHelper.SearchFile(1535469))
                    {
                        byte currentState = ConnectionManager.propStoreInitialized[linesInitialized];
                        // Cases 0, 1, 3 and 5 end the span a looked-up distance past the current
                        // element. Cases 2, 4 and 6 end it at the current element and step
                        // diffCount back by a looked-up amount, so the increment below can revisit
                        // that element as part of the next span. Cases 4 and 5 also OR a looked-up
                        // bit into the buffer's pathCollection.
                        switch (currentState - QueueHelper.SearchFile(1535473))
                        {
                            case 3:
                                currentIndex = diffCount + QueueHelper.SearchFile(1535477);
                                pendingKey = ToggleAssistant(optionsInitialized, currentCode, currentIndex, QueueHelper.SearchFile(1535481), pendingKey);
                                break;
                            case 1:
                                currentIndex = diffCount + QueueHelper.SearchFile(1535485);
                                pendingKey = ToggleAssistant(optionsInitialized, currentCode, currentIndex, QueueHelper.SearchFile(1535489), pendingKey);
                                break;
                            case 5:
                                currentIndex = diffCount + QueueHelper.SearchFile(1535493);
                                pendingKey = ToggleAssistant(optionsInitialized, currentCode, currentIndex, QueueHelper.SearchFile(1535497), pendingKey);
                                keywordsID.pathCollection |= QueueHelper.SearchFile(1535501);
                                break;
                            case 0:
                                currentIndex = diffCount + QueueHelper.SearchFile(1535505);
                                pendingKey = ToggleAssistant(optionsInitialized, currentCode, currentIndex, QueueHelper.SearchFile(1535509), pendingKey);
                                break;
                            case 2:
                                currentIndex = diffCount;
                                diffCount -= QueueHelper.SearchFile(1535513);
                                pendingKey = ToggleAssistant(optionsInitialized, currentCode, currentIndex, QueueHelper.SearchFile(1535517), pendingKey);
                                break;
                            case 4:
                                currentIndex = diffCount;
                                diffCount -= QueueHelper.SearchFile(1535521);
                                pendingKey = ToggleAssistant(optionsInitialized, currentCode, currentIndex, QueueHelper.SearchFile(1535525), pendingKey);
                                keywordsID.pathCollection |= QueueHelper.SearchFile(1535529);
                                break;
                            case 6:
                                currentIndex = diffCount;
                                diffCount -= QueueHelper.SearchFile(1535533);
                                pendingKey = ToggleAssistant(optionsInitialized, currentCode, currentIndex, QueueHelper.SearchFile(1535537), pendingKey);
                                break;
                        }
                    }
                    byte statusState;
                    // States marked in dataMap with a looked-up value reset the span start to a
                    // looked-up position after any stamping.
                    statusState = ConnectionManager.dataMap[termsInitialized];
                    if (statusState == QueueHelper.SearchFile(1535541))
                    {
                        currentCode = QueueHelper.SearchFile(1535545);
                    }
                    diffCount = diffCount + QueueHelper.SearchFile(1535549);
                    // The end flag compares the position-equals-count result against a looked-up
                    // value rather than using the comparison directly.
                    reachedEnd = ((diffCount == enabledLength ? 1 : 0) != QueueHelper.SearchFile(1535553));
                    if (!reachedEnd)
                    {
                        lookupLine = true;
                        continue;
                    }
                }

                // After the scan, a state whose handlerEnabled entry exceeds a looked-up threshold
                // supplies an end-of-input transition. Its index is that entry minus a base, the
                // category lookup is skipped, and the action code is processed once more.
                // Otherwise the method returns.
                if (diffCount == newLength && ConnectionManager.handlerEnabled[termsInitialized] > QueueHelper.SearchFile(1535557))
                {
                    linesInitialized = ConnectionManager.handlerEnabled[termsInitialized] - QueueHelper.SearchFile(1535561);
                    lookupLine = false;
                    reachedEnd = false;
                    continue;
                }
                break;
            }
        }

        /// <summary>
        /// Stamps elements from windowAvailable up to, but not including, firstCategory with one
        /// byte that packs the counter (previousLock shifted left) above the kind lastHandler. It
        /// then returns the counter advanced by a step, wrapped to a looked-up value when it
        /// reaches a looked-up limit. The cast keeps only the low eight bits, so counter bits
        /// shifted past bit 7 are dropped. With start 3 and end 3 nothing is written, but the
        /// counter still advances.
        /// </summary>
        private int ToggleAssistant(PcitureHelper[] keywordsID, int windowAvailable, int firstCategory,
             int lastHandler, int previousLock)
        {
            for (int i = windowAvailable; i < firstCategory; i = i + QueueHelper.SearchFile(1535569))
            {
                keywordsID[i].FormatTextFile = (byte)((( previousLock << QueueHelper.SearchFile(1535565)) |
                    lastHandler));
            }
            previousLock = previousLock + QueueHelper.SearchFile(1535573);
            if (previousLock == QueueHelper.SearchFile(1535577))
            {
                previousLock = QueueHelper.SearchFile(1535581);
            }
            return (previousLock);
        }

        #endregion
    }

    /// <summary>
    /// PathScope subclass that sets its flags and two enum settings from looked-up values,
    /// registers its passes on an ActionConverter's ToggleBitmap, and fills each element's category
    /// before tagging.
    /// </summary>
    internal class ToolbarAttribute: PathScope
    {
        #region Constructors

        /// <summary>
        /// Each of the nine boolean fields comes from a nonzero check of a looked-up value.
        /// lastHandler and windowAvailable are cast to DialogLayout and ImageTable.
        /// </summary>
        internal ToolbarAttribute() : base()
        {
            this.uriSet = (QueueHelper.SearchFile(1535837) != 0);
            this.urlCollection = (QueueHelper.SearchFile(1535841) != 0);
            this.urlLength = (QueueHelper.SearchFile(1535845) != 0);
            this.firstPropStore = (QueueHelper.SearchFile(1535849) != 0);
            this.linePosition = (QueueHelper.SearchFile(1535853) != 0);
            this.managerCache = (QueueHelper.SearchFile(1535857) != 0);
            this.activeWrapper = (QueueHelper.SearchFile(1535861) != 0);
            this.activePropStore = (QueueHelper.SearchFile(1535865) != 0);
            this.nextUrl = (QueueHelper.SearchFile(1535869) != 0);
            this.lastHandler = (DialogLayout)(QueueHelper.SearchFile(1535873));
            this.windowAvailable = (ImageTable)(QueueHelper.SearchFile(1535877));
        }


        #endregion


        #region Methods

        /// <summary>
        /// Issues a fixed sequence of calls on keywordsID.ToggleBitmap. ResolvePane receives a new
        /// ComponentQueue, then a PaneInfo, then null several times, with ExitProject calls in
        /// between. Each ExitProject call passes a value built by DeviceStream.ToggleAssistant from
        /// four looked-up numbers, followed by a TemplateLoader and a uint. Moving any call changes
        /// which ResolvePane call comes before a given ExitProject call.
        /// </summary>
        internal override void CheckDeployment(ActionConverter keywordsID)
        {
            // The first two ExitProject calls follow the ComponentQueue instance.
            keywordsID.ToggleBitmap.ResolvePane(new ComponentQueue());
            keywordsID.ToggleBitmap.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1535585),
               (uint)QueueHelper.SearchFile(1535589), (uint)QueueHelper.SearchFile(1535593),
               (uint)QueueHelper.SearchFile(1535597)),
               (TemplateLoader)QueueHelper.SearchFile(1535601),
               (uint)QueueHelper.SearchFile(1535605));
            keywordsID.ToggleBitmap.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1535609),
               (uint)QueueHelper.SearchFile(1535613), (uint)QueueHelper.SearchFile(1535617),
               (uint)QueueHelper.SearchFile(1535621)),
               (TemplateLoader)QueueHelper.SearchFile(1535625),
               (uint)QueueHelper.SearchFile(1535629));
            // The third ExitProject call follows a PaneInfo instance.
            keywordsID.ToggleBitmap.ResolvePane(new PaneInfo());
            keywordsID.ToggleBitmap.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1535633),
                (uint)QueueHelper.SearchFile(1535637), (uint)QueueHelper.SearchFile(1535641),
                (uint)QueueHelper.SearchFile(1535645)),
                (TemplateLoader)QueueHelper.SearchFile(1535649),
                (uint)QueueHelper.SearchFile(1535653));
            // From here on, ResolvePane receives null before each remaining group of ExitProject
            // calls.
            keywordsID.ToggleBitmap.ResolvePane(null);
            keywordsID.ToggleBitmap.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1535657),
                (uint)QueueHelper.SearchFile(1535661), (uint)QueueHelper.SearchFile(1535665),
                (uint)QueueHelper.SearchFile(1535669)),
                (TemplateLoader)QueueHelper.SearchFile(1535673),
                (uint)QueueHelper.SearchFile(1535677));
            keywordsID.ToggleBitmap.ResolvePane(null);
            keywordsID.ToggleBitmap.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1535681),
                (uint)QueueHelper.SearchFile(1535685), (uint)QueueHelper.SearchFile(1535689),
                (uint)QueueHelper.SearchFile(1535693)),
                (TemplateLoader)QueueHelper.SearchFile(1535697),
                (uint)QueueHelper.SearchFile(1535701));
            keywordsID.ToggleBitmap.ResolvePane(null);
            keywordsID.ToggleBitmap.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1535705),
                (uint)QueueHelper.SearchFile(1535709), (uint)QueueHelper.SearchFile(1535713),
                (uint)QueueHelper.SearchFile(1535717)),
                (TemplateLoader)QueueHelper.SearchFile(1535721),
                (uint)QueueHelper.SearchFile(1535725));
            // Two consecutive null calls come before the last four ExitProject calls.
            keywordsID.ToggleBitmap.ResolvePane(null);
            keywordsID.ToggleBitmap.ResolvePane(null);
            keywordsID.ToggleBitmap.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1535729),
                (uint)QueueHelper.SearchFile(1535733), (uint)QueueHelper.SearchFile(1535737),
                (uint)QueueHelper.SearchFile(1535741)),
                (TemplateLoader)QueueHelper.SearchFile(1535745),
                (uint)QueueHelper.SearchFile(1535749));
            keywordsID.ToggleBitmap.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1535753),
                (uint)QueueHelper.SearchFile(1535757), (uint)QueueHelper.SearchFile(1535761),
                (uint)QueueHelper.SearchFile(1535765)),
                (TemplateLoader)QueueHelper.SearchFile(1535769),
                (uint)QueueHelper.SearchFile(1535773));
            keywordsID.ToggleBitmap.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1535777),
                (uint)QueueHelper.SearchFile(1535781), (uint)QueueHelper.SearchFile(1535785),
                (uint)QueueHelper.SearchFile(1535789)),
                (TemplateLoader)QueueHelper.SearchFile(1535793),
                (uint)QueueHelper.SearchFile(1535797));
            keywordsID.ToggleBitmap.ExitProject(DeviceStream.ToggleAssistant((uint)QueueHelper.SearchFile(1535801),
                (uint)QueueHelper.SearchFile(1535805), (uint)QueueHelper.SearchFile(1535809),
                (uint)QueueHelper.SearchFile(1535813)),
                (TemplateLoader)QueueHelper.SearchFile(1535817),
                (uint)QueueHelper.SearchFile(1535821));
        }

        /// <summary>
        /// Sets the category of each visited element, from a looked-up start up to the buffer's
        /// UncheckTextFile count with a looked-up stride. These BatchBuildToolbar values are what
        /// ComponentQueue.ToggleDialog compares against its per-state bounds.
        /// </summary>
        internal override void OrderTreeNode(IconProvider keywordsID, GlyphBuffer windowAvailable,
            ReferenceContext firstCategory)
        {
            int statusIndex = windowAvailable.UncheckTextFile;
            PcitureHelper[] fileStatus = windowAvailable.NavigateAssembly;
            for (int runKey = QueueHelper.SearchFile(1535825); runKey < statusIndex; runKey = runKey + QueueHelper.SearchFile(1535829))
            {
                FormatControl(fileStatus[runKey]);
            }
        }

        /// <summary>
        /// Maps the element's AttachView value through DockingPaneTable.HideNode and keeps the bits
        /// selected by a looked-up mask, narrowed to a byte.
        /// </summary>
        private void FormatControl(PcitureHelper keywordsID)
        {
            int indexKey = keywordsID.AttachView;
            int sizeKey = DockingPaneTable.HideNode(indexKey);
            keywordsID.BatchBuildToolbar = (byte)(sizeKey & QueueHelper.SearchFile(1535833));
        }

        #endregion
    }

    /// <summary>
    /// Mutable record of settings plus one DialogOptions entry per input value. NavigateAssembly is
    /// the factory that fills it.
    /// </summary>
    internal class AssistantManager
    {
        #region Attributes

        private DriveStream keywordsID;
        private int windowAvailable;
        private long firstCategory;
        private VectorSite lastHandler;
        private int previousLock;

        private int uriSet;
        /// <summary>
        /// One DialogOptions per input value, in input order. uriSet holds their count.
        /// </summary>
        private DialogOptions[] urlCollection;
        private LineProvider urlLength;
        private LineProvider firstPropStore;
        private FunctionCollection linePosition;
        private FunctionCollection managerCache;

        private int activeWrapper;
        private string nextUrl;
        private int activePropStore;

        #endregion


        #region Properties

        internal DriveStream AttachView
        {
            get
            {
                return (this.keywordsID);
            }
            set
            {
                this.keywordsID = value;
            }
        }

        internal int ExitProject
        {
            get
            {
                return (this.windowAvailable);
            }
            set
            {
                this.windowAvailable = value;
            }
        }

        internal long CheckBookmark
        {
            get
            {
                return (this.firstCategory);
            }
            set
            {
                this.firstCategory = value;
            }
        }

        internal VectorSite ResolvePane
        {
            get
            {
                return (this.lastHandler);
            }
            set
            {
                this.lastHandler = value;
            }
        }

        internal int OpenOutline
        {
            get
            {
                return (this.previousLock);
            }
            set
            {
                this.previousLock = value;
            }
        }

        internal int JoinStub
        {
            get
            {
                return (this.uriSet);
            }
            set
            {
                this.uriSet = value;
            }
        }

        internal DialogOptions[] FormatTextFile
        {
            get
            {
                return (this.urlCollection);
            }
            set
            {
                this.urlCollection = value;
            }
        }

        internal LineProvider DisableOutline
        {
            get
            {
                return (this.urlLength);
            }
            set
            {
                this.urlLength = value;
            }
        }

        internal LineProvider SortEmulator
        {
            get
            {
                return (this.firstPropStore);
            }
            set
            {
                this.firstPropStore = value;
            }
        }

        internal FunctionCollection PublishReference
        {
            get
            {
                return (this.linePosition);
            }
            set
            {
                this.linePosition = value;
            }
        }

        internal FunctionCollection BatchBuildToolbar
        {
            get
            {
                return (this.managerCache);
            }
            set
            {
                this.managerCache = value;
            }
        }

        internal int BuildDevice
        {
            get
            {
                return (this.activeWrapper);
            }
            set
            {
                this.activeWrapper = value;
            }
        }

        internal string IncreaseForm
        {
            get
            {
                return (this.nextUrl);
            }
            set
            {
                this.nextUrl = value;
            }
        }

        internal int SaveComponent
        {
            get
            {
                return (this.activePropStore);
            }
            set
            {
                this.activePropStore = value;
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Creates a record for the given int array and VectorSite. The entries come from
        /// UncheckTextFile, uriSet becomes the array length, and the remaining numbers come from
        /// looked-up values. The two LineProvider fields, the two FunctionCollection fields and
        /// nextUrl start as null, so readers of DisableOutline, SortEmulator, PublishReference,
        /// BatchBuildToolbar and IncreaseForm have to handle null until these are set. A null array
        /// throws inside UncheckTextFile.
        /// </summary>
        internal static AssistantManager NavigateAssembly(int[] keywordsID,
            VectorSite windowAvailable)
        {
            AssistantManager configurationInfo;
            DialogOptions[] configFiles;
            configurationInfo = new AssistantManager();
            configFiles = UncheckTextFile(keywordsID);
            configurationInfo.keywordsID = (DriveStream)QueueHelper.SearchFile(1535881);
            configurationInfo.firstCategory = QueueHelper.SearchFile(1535885);
            configurationInfo.windowAvailable = QueueHelper.SearchFile(1535889);
            configurationInfo.lastHandler = windowAvailable;
            configurationInfo.previousLock = QueueHelper.SearchFile(1535893);
            configurationInfo.uriSet = keywordsID.Length;
            configurationInfo.urlCollection = configFiles;

            configurationInfo.urlLength = null;
            configurationInfo.firstPropStore = null;
            configurationInfo.linePosition = null;
            configurationInfo.managerCache = null;
            configurationInfo.activeWrapper = QueueHelper.SearchFile(1535897);
            configurationInfo.nextUrl = null;
            return (configurationInfo);
        }

        /// <summary>
        /// Builds one DialogOptions per input value by splitting the value's packed byte from
        /// WindowFactory.CheckBookmark into a kind, an offset count and a multiplier selector.
        /// </summary>
        private static DialogOptions[] UncheckTextFile(int[] keywordsID)
        {
            DialogOptions[] configFiles = new DialogOptions[keywordsID.Length];
            for (int runIndex = QueueHelper.SearchFile(1535901); runIndex < configFiles.Length; runIndex = runIndex + QueueHelper.SearchFile(1536001))
            {
                configFiles[runIndex] = new DialogOptions();
                configFiles[runIndex].IncreaseXmlFile = keywordsID[runIndex];
                // A value outside every range of CheckBookmark gets its fallback byte and is split
                // the same way.
                byte rawOption = WindowFactory.CheckBookmark(keywordsID[runIndex]);
                // The low bits, selected by a looked-up mask, become the kind.
                configFiles[runIndex].OpenNetwork = (DirectoryManager)(rawOption & QueueHelper.SearchFile(1535905));
                // A second field, shifted down and masked, counts multiplier steps. It only
                // matters when it exceeds the threshold.
                int optionLocation = (((rawOption >> QueueHelper.SearchFile(1535909))) & QueueHelper.SearchFile(1535913));
                if ((uint)optionLocation > (uint)QueueHelper.SearchFile(1535917))
                {
                    int bitsPerCluster = (((rawOption >> QueueHelper.SearchFile(1535921))) &
                        QueueHelper.SearchFile(1535925));
                    int mask = QueueHelper.SearchFile(1535929);
                    BuilderToken bitMask = (BuilderToken)(QueueHelper.SearchFile(1535933));
                    // One field value swaps the default multiplier and BuilderToken for
                    // alternatives.
                    if (bitsPerCluster == QueueHelper.SearchFile(1535937))
                    {
                        mask = QueueHelper.SearchFile(1535941);
                        bitMask = (BuilderToken)(QueueHelper.SearchFile(1535945));
                    }
                    // CheckBookmark becomes the input value plus multiplier times count. For
                    // example, value 100, count 2 and multiplier 3 give 106. When the count is at
                    // or below the threshold, CheckBookmark and ResolvePane are left as
                    // DialogOptions sets them.
                    optionLocation = (mask * optionLocation);
                    configFiles[runIndex].CheckBookmark = keywordsID[runIndex] + optionLocation;
                    configFiles[runIndex].ResolvePane = bitMask;
                }
                // ListActivity starts equal to OpenNetwork.
                configFiles[runIndex].ListActivity = configFiles[runIndex].OpenNetwork;
                // Both flags get defaults before the kind checks below may override one of them.
                configFiles[runIndex].AttachView = (QueueHelper.SearchFile(1535949) != 0);
                configFiles[runIndex].ExitProject = (QueueHelper.SearchFile(1535953) != 0);
                // When OpenNetwork equals the first compared kind, the test uses a looked-up
                // value. Otherwise it is true only for the second kind. The else branch works the
                // same way, with two kinds on the first side.
                if ((byte)((configFiles[runIndex].OpenNetwork == (DirectoryManager)(QueueHelper.SearchFile(1535957)))
                    ? QueueHelper.SearchFile(1535965)
                    : ((configFiles[runIndex].OpenNetwork == (DirectoryManager)(QueueHelper.SearchFile(1535961))) ? 1 : 0)) != 0)
                {
                    configFiles[runIndex].AttachView =
                        (QueueHelper.SearchFile(1535969) != 0);
                }
                else if ((byte)(((configFiles[runIndex].OpenNetwork == (DirectoryManager)(QueueHelper.SearchFile(1535973))) || (configFiles[runIndex].OpenNetwork == (DirectoryManager)(QueueHelper.SearchFile(1535977))))
                    ? QueueHelper.SearchFile(1535985)
                    : ((configFiles[runIndex].OpenNetwork == (DirectoryManager)(QueueHelper.SearchFile(1535981))) ? 1 : 0)) != 0)
                {
                    configFiles[runIndex].ExitProject =
                        (QueueHelper.SearchFile(1535989) != 0);
                }
                // OpenOutline and JoinStub get looked-up defaults. FormatTextFile and
                // DisableOutline both record the entry's index in the input array.
                configFiles[runIndex].OpenOutline = QueueHelper.SearchFile(1535993);
                configFiles[runIndex].JoinStub = QueueHelper.SearchFile(1535997);
                configFiles[runIndex].FormatTextFile = runIndex;
                configFiles[runIndex].DisableOutline = runIndex;
            }
            return (configFiles);
        }

        #endregion
    }

    /// <summary>
    /// Bounded LIFO stack of PluginStream records. The bound comes from the AssistantManager passed
    /// to each push.
    /// </summary>
    internal class ConditionDesigner
    {
        #region Attributes

        private System.Collections.Generic.Stack<PluginStream> keywordsID;

        #endregion


        #region Constructors

        internal ConditionDesigner()
        {
            this.keywordsID = new System.Collections.Generic.Stack<PluginStream>();
        }

        #endregion


        #region Properties

        /// <summary>
        /// Number of records currently on the stack.
        /// </summary>
        internal int ExtractControl
        {
            get
            {
                return (this.keywordsID.Count);
            }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Creates a record with the given number and options and a flag from a looked-up default.
        /// Nothing is pushed.
        /// </summary>
        internal PluginStream SearchFile(int keywordsID, ConfigOptions windowAvailable)
        {
            PluginStream t = new PluginStream();
            t.RebuildToolbar = (keywordsID);
            t.ToggleDialog = (windowAvailable);
            t.ToggleAssistant = QueueHelper.SearchFile(1536005) != 0;
            return t;
        }

        /// <summary>
        /// Same as SearchFile except that the caller chooses the flag. Neither factory pushes the
        /// record.
        /// </summary>
        internal PluginStream RebuildToolbar(int keywordsID, ConfigOptions windowAvailable,
            bool firstCategory)
        {
            PluginStream t = new PluginStream();
            t.RebuildToolbar = (keywordsID);
            t.ToggleDialog = (windowAvailable);
            t.ToggleAssistant = (firstCategory);
            return (t);
        }

        /// <summary>
        /// Pushes the record only while the stack holds fewer than the manager's SaveComponent plus
        /// a looked-up amount. Past that, the record is dropped without any error, so callers that
        /// must keep it should compare ExtractControl first. A null manager throws.
        /// </summary>
        internal void ToggleDialog(AssistantManager keywordsID, PluginStream windowAvailable)
        {
            if (this.keywordsID.Count < keywordsID.SaveComponent + QueueHelper.SearchFile(1536009))
            {
                this.keywordsID.Push(windowAvailable);
            }
        }

        /// <summary>
        /// Pops the top record when the count exceeds a looked-up threshold and returns null
        /// otherwise, so callers check for null.
        /// </summary>
        internal PluginStream ToggleAssistant()
        {
            PluginStream t = null;
            if (this.keywordsID.Count > QueueHelper.SearchFile(1536013))
            {
                t = this.keywordsID.Pop();
            }
            return (t);
        }

        /// <summary>
        /// Uses the same check as ToggleAssistant but returns the top record without removing it.
        /// </summary>
        internal PluginStream BuildFile()
        {
            PluginStream t = null;
            if (this.keywordsID.Count > QueueHelper.SearchFile(1536017))
            {
                t = this.keywordsID.Peek();
            }
            return (t);
        }

        #endregion
    }

    /// <summary>
    /// Plain record of a number, a ConfigOptions value and a flag, created by ConditionDesigner's
    /// two factories.
    /// </summary>
    internal class PluginStream
    {
        #region Attributes

        private int keywordsID;
        private ConfigOptions windowAvailable;
        private bool firstCategory;

        #endregion


        #region Properties

        internal int RebuildToolbar
        {
            get
            {
                return (this.keywordsID);
            }
            set
            {
                this.keywordsID = value;
            }
        }

        internal ConfigOptions ToggleDialog
        {
            get
            {
                return (this.windowAvailable);
            }
            set
            {
                this.windowAvailable = value;
            }
        }

        internal bool ToggleAssistant
        {
            get
            {
                return (this.firstCategory);
            }
            set
            {
                this.firstCategory = value;
            }
        }

        #endregion
    }


    /// <summary>
    /// Fixed-capacity array of ComponentEditor pairs used like a stack. windowAvailable is both the
    /// count of live slots and the next write position.
    /// </summary>
    internal class PageTable
    {
        #region Attributes

        private ComponentEditor[] keywordsID;
        private int windowAvailable;

        #endregion


        #region Constructors

        internal PageTable()
        {
            // Capacity and starting count come from looked-up values. Slots start null and are
            // allocated on first write.
            this.keywordsID =
                new ComponentEditor[QueueHelper.SearchFile(1536057)];
            this.windowAvailable = QueueHelper.SearchFile(1536061);
        }

        #endregion


        #region Methods

        /// <summary>
        /// Writes the pair at the cursor and advances the cursor when the cursor is below a
        /// looked-up limit, then returns a looked-up code. Otherwise nothing is stored and a
        /// different looked-up code is returned. The limit is checked separately from the array
        /// length, so it has to stay within the capacity or the write throws.
        /// </summary>
        internal int SearchFile(int keywordsID, int windowAvailable)
        {
            if (this.windowAvailable < QueueHelper.SearchFile(1536021))
            {
                // Slots left behind by RebuildToolbar are reused, so their objects are overwritten
                // in place. A ComponentEditor obtained earlier from ToggleDialog will show the new
                // numbers.
                if (this.keywordsID[this.windowAvailable] == null)
                {
                    this.keywordsID[this.windowAvailable] = new ComponentEditor();
                }

                this.keywordsID[this.windowAvailable].SearchFile = keywordsID;
                this.keywordsID[this.windowAvailable].RebuildToolbar = windowAvailable;
                this.windowAvailable += QueueHelper.SearchFile(1536025);
                return QueueHelper.SearchFile(1536029);
            }
            else
            {
                return QueueHelper.SearchFile(1536033);
            }
        }

        /// <summary>
        /// Drops keywordsID entries from the top. Removing as many entries as are present, or more,
        /// resets the count to a looked-up value instead of going negative. For example, with count
        /// 5, removing 2 leaves 3, while removing 5 or 7 resets the count.
        /// </summary>
        internal void RebuildToolbar(int keywordsID)
        {
            if (this.windowAvailable > keywordsID)
            {
                this.windowAvailable -= keywordsID;
            }
            else
            {
                this.windowAvailable = QueueHelper.SearchFile(1536037);
            }
        }

        /// <summary>
        /// Reads the slot that lies windowAvailable places below the count; for example, count 5
        /// and offset 2 read slot 3. When the index check against a looked-up bound passes, the
        /// slot's object goes into the ref argument and a looked-up code is returned. Otherwise the
        /// ref argument keeps its old value. A slot that was never written is still null.
        /// </summary>
        internal int ToggleDialog(ref ComponentEditor keywordsID, int windowAvailable)
        {
            int runIndex = this.windowAvailable - windowAvailable;
            if ((runIndex < QueueHelper.SearchFile(1536041) ? 1 : 0) == QueueHelper.SearchFile(1536045))
            {
                keywordsID = this.keywordsID[runIndex];
                return (QueueHelper.SearchFile(1536049));
            }
            else
            {
                return (QueueHelper.SearchFile(1536053));
            }
        }

        #endregion
    }


    /// <summary>
    /// Pair of integers filled by PageTable.SearchFile. SearchFile holds its first argument and
    /// RebuildToolbar its second.
    /// </summary>
    internal class ComponentEditor
    {
        #region Attributes

        private int keywordsID;
        private int windowAvailable;

        #endregion


        #region Properties

        internal int SearchFile
        {
            get
            {
                return (this.keywordsID);
            }
            set
            {
                this.keywordsID = value;
            }
        }

        internal int RebuildToolbar
        {
            get
            {
                return (this.windowAvailable);
            }
            set
            {
                this.windowAvailable = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Maps an integer to one packed byte, using sixteen static byte arrays and fixed answers for
    /// ranges that have no array.
    /// </summary>
    internal class WindowFactory
    {
        #region Attributes

        /// <summary>
        /// Sixteen arrays, filled by the static constructor and read only by CheckBookmark.
        /// </summary>
        private static byte[] keywordsID;
        private static byte[] windowAvailable;
        private static byte[] firstCategory;
        private static byte[] lastHandler;
        private static byte[] previousLock;
        private static byte[] uriSet;
        private static byte[] urlCollection;
        private static byte[] urlLength;
        private static byte[] firstPropStore;
        private static byte[] linePosition;
        private static byte[] managerCache;
        private static byte[] activeWrapper;
        private static byte[] nextUrl;
        private static byte[] activePropStore;
        private static byte[] rootVariable;
        private static byte[] versionMap;

        #endregion

        #region Constructors

        /// <summary>
        /// Runs once, before the first CheckBookmark call. Each array is allocated with a looked-up
        /// length, passed with a position number to QueueHelper.BuildFile, and then stored in its
        /// field. An exception here makes later uses of the type throw TypeInitializationException
        /// for the rest of the process.
        /// </summary>
        static WindowFactory()
        {
            byte[] keywordsTable = new byte[QueueHelper.SearchFile(1536393)];
            QueueHelper.BuildFile(keywordsTable, 1536397);
            WindowFactory.keywordsID = keywordsTable;
            byte[] windowTable = new byte[QueueHelper.SearchFile(1543055)];
            QueueHelper.BuildFile(windowTable, 1543059);
            WindowFactory.windowAvailable = windowTable;
            byte[] categoryTable = new byte[QueueHelper.SearchFile(1549717)];
            QueueHelper.BuildFile(categoryTable, 1549721);
            WindowFactory.firstCategory = categoryTable;
            byte[] handlerTable = new byte[QueueHelper.SearchFile(1549786)];
            QueueHelper.BuildFile(handlerTable, 1549790);
            WindowFactory.lastHandler = handlerTable;
            byte[] lockTable = new byte[QueueHelper.SearchFile(1557984)];
            QueueHelper.BuildFile(lockTable, 1557988);
            WindowFactory.previousLock = lockTable;
            byte[] uriTable = new byte[QueueHelper.SearchFile(1566182)];
            QueueHelper.BuildFile(uriTable, 1566186);
            WindowFactory.uriSet = uriTable;
            byte[] urlTable = new byte[QueueHelper.SearchFile(1574380)];
            QueueHelper.BuildFile(urlTable, 1574384);
            WindowFactory.urlCollection = urlTable;
            byte[] lengthTable = new byte[QueueHelper.SearchFile(1582578)];
            QueueHelper.BuildFile(lengthTable, 1582582);
            WindowFactory.urlLength = lengthTable;
            byte[] propStoreTable = new byte[QueueHelper.SearchFile(1590776)];
            QueueHelper.BuildFile(propStoreTable, 1590780);
            WindowFactory.firstPropStore = propStoreTable;
            byte[] positionTable = new byte[QueueHelper.SearchFile(1598974)];
            QueueHelper.BuildFile(positionTable, 1598978);
            WindowFactory.linePosition = positionTable;
            byte[] cacheTable = new byte[QueueHelper.SearchFile(1607172)];
            QueueHelper.BuildFile(cacheTable, 1607176);
            WindowFactory.managerCache = cacheTable;
            byte[] wrapperTable = new byte[QueueHelper.SearchFile(1615370)];
            QueueHelper.BuildFile(wrapperTable, 1615374);
            WindowFactory.activeWrapper = wrapperTable;
            byte[] nextUrlTable = new byte[QueueHelper.SearchFile(1623568)];
            QueueHelper.BuildFile(nextUrlTable, 1623572);
            WindowFactory.nextUrl = nextUrlTable;
            byte[] activePropTable = new byte[QueueHelper.SearchFile(1631766)];
            QueueHelper.BuildFile(activePropTable, 1631770);
            WindowFactory.activePropStore = activePropTable;
            byte[] rootTable = new byte[QueueHelper.SearchFile(1639964)];
            QueueHelper.BuildFile(rootTable, 1639968);
            WindowFactory.rootVariable = rootTable;
            byte[] versionTable = new byte[QueueHelper.SearchFile(1642018)];
            QueueHelper.BuildFile(versionTable, 1642022);
            WindowFactory.versionMap = versionTable;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Tests the value against a chain of looked-up bounds from the top down, and the first
        /// branch that matches answers. A branch returns either a byte from one of the arrays at
        /// the value minus that range's base, or a fixed looked-up byte for ranges with no array.
        /// Each test relies on the earlier ones having taken other values, so reordering branches
        /// changes the answers. A value that matches no branch gets the final looked-up byte.
        /// </summary>
        internal static byte CheckBookmark(int keywordsID)
        {
            if ((keywordsID > QueueHelper.SearchFile(1536065) ? 1 : 0) == QueueHelper.SearchFile(1536069))
            {
                // The first array is indexed by the value itself, with no base subtracted.
                return (WindowFactory.keywordsID[keywordsID]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536073) ? 1 : 0) == QueueHelper.SearchFile(1536077))
            {
                // From here on, ranges with arrays subtract their base. For example, if a base
                // were 1000, the value 1010 would read element 10 of that range's array.
                return (WindowFactory.windowAvailable[keywordsID - QueueHelper.SearchFile(1536081)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536085) ? 1 : 0) == QueueHelper.SearchFile(1536089))
            {
                // This range and the other constant branches keep no array and return the same
                // byte for every value in the range.
                return ((byte)(QueueHelper.SearchFile(1536093)));
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536097) ? 1 : 0) == QueueHelper.SearchFile(1536101))
            {
                return (firstCategory[keywordsID - QueueHelper.SearchFile(1536105)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536109) ? 1 : 0) == QueueHelper.SearchFile(1536113))
            {
                return ((byte)(QueueHelper.SearchFile(1536117)));
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536121) ? 1 : 0) == QueueHelper.SearchFile(1536125))
            {
                return (lastHandler[keywordsID - QueueHelper.SearchFile(1536129)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536133) ? 1 : 0) == QueueHelper.SearchFile(1536137))
            {
                return (previousLock[keywordsID - QueueHelper.SearchFile(1536141)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536145) ? 1 : 0) == QueueHelper.SearchFile(1536149))
            {
                return (uriSet[keywordsID - QueueHelper.SearchFile(1536153)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536157) ? 1 : 0) == QueueHelper.SearchFile(1536161))
            {
                return (urlCollection[keywordsID - QueueHelper.SearchFile(1536165)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536169) ? 1 : 0) == QueueHelper.SearchFile(1536173))
            {
                return (urlLength[keywordsID - QueueHelper.SearchFile(1536177)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536181) ? 1 : 0) == QueueHelper.SearchFile(1536185))
            {
                return (firstPropStore[keywordsID - QueueHelper.SearchFile(1536189)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536193) ? 1 : 0) == QueueHelper.SearchFile(1536197))
            {
                return (linePosition[keywordsID - QueueHelper.SearchFile(1536201)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536205) ? 1 : 0) == QueueHelper.SearchFile(1536209))
            {
                return (managerCache[keywordsID - QueueHelper.SearchFile(1536213)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536217) ? 1 : 0) == QueueHelper.SearchFile(1536221))
            {
                return (activeWrapper[keywordsID - QueueHelper.SearchFile(1536225)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536229) ? 1 : 0) == QueueHelper.SearchFile(1536233))
            {
                return (nextUrl[keywordsID - QueueHelper.SearchFile(1536237)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536241) ? 1 : 0) == QueueHelper.SearchFile(1536245))
            {
                return (activePropStore[keywordsID - QueueHelper.SearchFile(1536249)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536253) ? 1 : 0) == QueueHelper.SearchFile(1536257))
            {
                return ((byte)(QueueHelper.SearchFile(1536261)));
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536265) ? 1 : 0) == QueueHelper.SearchFile(1536269))
            {
                return ((byte)(QueueHelper.SearchFile(1536273)));
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536277) ? 1 : 0) == QueueHelper.SearchFile(1536281))
            {
                return ((byte)(QueueHelper.SearchFile(1536285)));
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536289) ? 1 : 0) == QueueHelper.SearchFile(1536293))
            {
                return ((byte)(QueueHelper.SearchFile(1536297)));
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536301) ? 1 : 0) == QueueHelper.SearchFile(1536305))
            {
                return ((byte)(QueueHelper.SearchFile(1536309)));
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536313) ? 1 : 0) == QueueHelper.SearchFile(1536317))
            {
                return ((byte)(QueueHelper.SearchFile(1536321)));
            }
            else if ((byte)(keywordsID < QueueHelper.SearchFile(1536325)
                ? QueueHelper.SearchFile(1536337)
                : (((keywordsID > QueueHelper.SearchFile(1536329) ? 1 : 0) == QueueHelper.SearchFile(1536333)) ? 1 : 0)) != 0)
            {
                // The test above combines a lower and an upper check in one expression: below the
                // first bound the result is a looked-up value, and otherwise it is the outcome of
                // the upper-bound test.
                return (rootVariable[keywordsID - QueueHelper.SearchFile(1536341)]);
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536345) ? 1 : 0) == QueueHelper.SearchFile(1536349))
            {
                return ((byte)(QueueHelper.SearchFile(1536353)));
            }
            else if ((keywordsID > QueueHelper.SearchFile(1536357) ? 1 : 0) == QueueHelper.SearchFile(1536361))
            {
                return ((byte)(QueueHelper.SearchFile(1536365)));
            }
            else if ((byte)(keywordsID < QueueHelper.SearchFile(1536369)
                ? QueueHelper.SearchFile(1536381)
                : (((keywordsID > QueueHelper.SearchFile(1536373) ? 1 : 0) == QueueHelper.SearchFile(1536377)) ? 1 : 0)) != 0)
            {
                // Uses the same combined lower and upper check, for the versionMap range.
                return (versionMap[keywordsID - QueueHelper.SearchFile(1536385)]);
            }
            else
            {
                // Values past every range fall through to a fixed looked-up byte.
                return ((byte)(QueueHelper.SearchFile(1536389)));
            }
        }

        #endregion
    }
}
