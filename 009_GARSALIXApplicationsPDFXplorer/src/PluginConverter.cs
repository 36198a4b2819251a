/*
 * Sets up a LineDictionary subclass whose settings live in a PdfDictionary held in
 * GenerateRegistry, and turns flag bits and view attributes into its boolean properties. The
 * public constructor builds that dictionary from scratch, fills in its entries and derives
 * DisconnectBitmap from it. The internal constructor adopts a dictionary passed in by the caller,
 * adding a missing handlerPosition array first. SearchLine and SelectResource each read and write
 * single bits of the ExitDevice integer. BuildDevice copies values from a ViewAttribute and then
 * picks one of several bit layouts in ListActivity to drive SearchLine, DisposeDockingPane,
 * SelectResource and ExitIcon.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class PluginConverter : LineDictionary
    {
        public PluginConverter(string keywordsID)
            : base(keywordsID)
        {
            SaveSymbol(keywordsID);
            ToggleMenu = (WindowSet)QueueHelper.SearchFile(18097);
            SaveSymbol(keywordsID);
            ToggleMenu = (WindowSet)QueueHelper.SearchFile(18101);
            // Every entry of the new registry is written here, before anything reads it, so that
            // the DeleteDomain call further down sees the whole set.
            GenerateRegistry[AspectSettings.logEnabled] = AspectSettings.colorCollection;
            GenerateRegistry[AspectSettings.cancelPosition] = new PdfNumber(QueueHelper.ToggleAssistant(18105));
            GenerateRegistry[AspectSettings.dataCount] = AspectSettings.parentColor;
            GenerateRegistry[AspectSettings.logDisposed] = AspectSettings.wrapper;
            // The array length and both indices are looked up, so only the two slots written below
            // hold set values and any others keep the double default of 0.
            double[] versionValues = new double[QueueHelper.SearchFile(18113)];
            versionValues[QueueHelper.SearchFile(18117)] = QueueHelper.ToggleAssistant(18121);
            versionValues[QueueHelper.SearchFile(18129)] = QueueHelper.ToggleAssistant(18133);
            GenerateRegistry[AspectSettings.versionInitialized] = new PdfArray(versionValues);
            GenerateRegistry[AspectSettings.previousVersion] = new PdfNumber(QueueHelper.ToggleAssistant(18141));
            GenerateRegistry[AspectSettings.currentFilter] = new SolutionService(keywordsID);
            GenerateRegistry[AspectSettings.handlerPosition] = new PdfArray();
            PdfDictionary idCollection = new PdfDictionary();
            idCollection[AspectSettings.managerHeader] = AspectSettings.managerHeader;
            idCollection[AspectSettings.firstSyncObject] = new PdfNumber(
                QueueHelper.ToggleAssistant(18149));
            GenerateRegistry[AspectSettings.idCollection] = idCollection;
            // This runs only after every registry entry above is in place, so moving it earlier
            // would derive DisconnectBitmap from an incomplete dictionary.
            DisconnectBitmap = ConditionLayout.DeleteDomain(GenerateRegistry);
            JoinTextFile(QueueHelper.SearchFile(18157) != 0);
            UncheckDevice[QueueHelper.SearchFile(18161)].SearchMemory = new FileDesigner(
                (IconSite)QueueHelper.SearchFile(18165), QueueHelper.ToggleAssistant(18169));
            UncheckDevice[QueueHelper.SearchFile(18177)].CloseDisk = new ConditionContext(
                (byte)QueueHelper.SearchFile(18181), (byte)QueueHelper.SearchFile(18185),
                (byte)QueueHelper.SearchFile(18189));
        }

        internal PluginConverter(string keywordsID, PdfDictionary windowAvailable, bool keywordsInitialized, bool achievementManager)
            : base(keywordsID)
        {
            ToggleMenu = (WindowSet)QueueHelper.SearchFile(18193);
            // The handlerPosition array is created and written back into the caller's dictionary
            // when it is missing or is not a PdfArray, so the caller's object is changed too.
            PdfArray bufferHeader = windowAvailable[
                AspectSettings.handlerPosition] as PdfArray;
            if (bufferHeader == null)
            {
                bufferHeader = new PdfArray();
                windowAvailable[AspectSettings.handlerPosition] = bufferHeader;
            }
            GenerateRegistry = windowAvailable;
            // Only in this case does the name also go into urlLength and DisconnectBitmap get
            // derived, so otherwise DisconnectBitmap keeps whatever value the base constructor
            // gave it.
            if (keywordsInitialized)
            {
                urlLength = keywordsID;
                DisconnectBitmap = ConditionLayout.DeleteDomain(GenerateRegistry);
            }
            JoinTextFile(achievementManager);
            AttachToolbox();
        }

        public bool SearchLine
        {
            get
            {
                int tabSettings = ExitDevice;
                // The flag reads as true when the masked bits of ExitDevice equal the looked-up
                // pattern.
                return (tabSettings & QueueHelper.SearchFile(17905)) == QueueHelper.SearchFile(17909);
            }
            set
            {
                int tabSettings = ExitDevice;
                if (value)
                    tabSettings |= QueueHelper.SearchFile(17913);
                else
                    tabSettings &= QueueHelper.SearchFile(17917);
                ExitDevice = tabSettings;
                // versionMap takes the value the getter reports after the write, not the value
                // passed in.
                versionMap = SearchLine;
            }
        }

        public bool SelectResource
        {
            get
            {
                int tabSettings = ExitDevice;
                // The masked comparison becomes 1 or 0 before it is tested against a looked-up
                // number, so this getter can report the opposite of the raw bit test.
                return ((tabSettings & QueueHelper.SearchFile(17921)) == QueueHelper.SearchFile(17925) ? 1 : 0) == QueueHelper.SearchFile(17929);
            }
            set
            {
                int tabSettings = ExitDevice;
                // Unlike SearchLine, true applies the AND mask and false applies the OR mask.
                if (value)
                    tabSettings &= QueueHelper.SearchFile(17933);
                else
                    tabSettings |= QueueHelper.SearchFile(17937);
                ExitDevice = tabSettings;
            }
        }

        internal override void BuildDevice(ViewAttribute keywordsID)
        {
            // AttachProcess is set only for the SaveConfig assignment and is put back afterwards,
            // so code that reads it later sees the caller's value.
            bool eventArgs = AttachProcess;
            AttachProcess = QueueHelper.SearchFile(17941) != 0;
            SaveConfig = keywordsID.IncreaseXmlFile;
            AttachProcess = eventArgs;
            base.BuildDevice(keywordsID);
            // When ListActivity matches, its bits alone set all four flags. Otherwise the
            // AttachView and ExitProject tests are checked one after the other.
            if ((keywordsID.ListActivity == QueueHelper.RebuildToolbar(17945) ? 1 : 0) == QueueHelper.SearchFile(17953))
            {
                SearchLine = (keywordsID.ListActivity & QueueHelper.SearchFile(17957)) == QueueHelper.SearchFile(17961);
                DisposeDockingPane = (keywordsID.ListActivity & QueueHelper.SearchFile(17965)) == QueueHelper.SearchFile(17969);
                SelectResource = ((keywordsID.ListActivity & QueueHelper.SearchFile(17973)) ==
                    QueueHelper.SearchFile(17977) ? 1 : 0) == QueueHelper.SearchFile(17981);
                ExitIcon = (keywordsID.ListActivity & QueueHelper.SearchFile(17985)) == QueueHelper.SearchFile(17989);
            }
            else
            {
                if ((keywordsID.AttachView == QueueHelper.RebuildToolbar(17993) ? 1 : 0) == QueueHelper.SearchFile(18001))
                {
                    SearchLine = (keywordsID.ListActivity & QueueHelper.SearchFile(18005)) == QueueHelper.SearchFile(18009);
                    DisposeDockingPane = (keywordsID.ListActivity & QueueHelper.SearchFile(18013)) == QueueHelper.SearchFile(18017);
                    SelectResource = ((keywordsID.ListActivity & QueueHelper.SearchFile(18021)) ==
                        QueueHelper.SearchFile(18025) ? 1 : 0) == QueueHelper.SearchFile(18029);
                    ExitIcon = (keywordsID.ListActivity & QueueHelper.SearchFile(18033)) == QueueHelper.SearchFile(18037);
                }
                // This block runs after the AttachView block, so when both tests pass, its values
                // overwrite the ones set just above.
                if ((keywordsID.ExitProject == QueueHelper.RebuildToolbar(18041) ? 1 : 0) == QueueHelper.SearchFile(18049))
                {
                    SearchLine = ((keywordsID.ListActivity & QueueHelper.SearchFile(18053)) ==
                        QueueHelper.SearchFile(18057) ? 1 : 0) == QueueHelper.SearchFile(18061);
                    DisposeDockingPane = ((keywordsID.ListActivity & QueueHelper.SearchFile(18065)) ==
                        QueueHelper.SearchFile(18069) ? 1 : 0) == QueueHelper.SearchFile(18073);
                    SelectResource = (keywordsID.ListActivity & QueueHelper.SearchFile(18077)) == QueueHelper.SearchFile(18081);
                    ExitIcon = ((keywordsID.ListActivity & QueueHelper.SearchFile(18085)) ==
                        QueueHelper.SearchFile(18089) ? 1 : 0) == QueueHelper.SearchFile(18093);
                }
            }
        }
    }
}
