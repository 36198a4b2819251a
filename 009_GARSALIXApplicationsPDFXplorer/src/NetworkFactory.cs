/*
 * Concrete selection-list field with two construction paths. The public constructor builds a fresh
 * GenerateRegistry, adding an empty option array and a nested dictionary, derives DisconnectBitmap
 * and styles one UncheckDevice entry. The internal constructor adopts an existing PdfDictionary,
 * ensures it has an option array for DirectoryDesigner to write to, and restores the stored
 * selection through AttachToolbox. TestCondition is a third bit flag in ExitDevice. BuildDevice
 * loads the selection from names, runs the base load, and then sets the two inherited display
 * flags from ListActivity.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a selection list.
    /// </summary>
    public class NetworkFactory : LineDictionary
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkFactory"/> class.
        /// </summary>
        public NetworkFactory(string keywordsID)
            : base(keywordsID)
        {
            // Initializes default members.
            this.SaveSymbol(keywordsID);

            // Every value written by the public constructor comes from AspectSettings or
            // QueueHelper. The list's own name is stored under currentFilter as a SolutionService.
            this.ToggleMenu = (WindowSet)QueueHelper.SearchFile(0x512D);

            this.GenerateRegistry[AspectSettings.logEnabled] =
                AspectSettings.colorCollection;
            this.GenerateRegistry[AspectSettings.dataCount] =
                AspectSettings.parentColor;
            this.GenerateRegistry[AspectSettings.logDisposed] =
                AspectSettings.wrapper;
            double[] shapeValues = new double[QueueHelper.SearchFile(0x5131)];
            shapeValues[QueueHelper.SearchFile(0x5135)] = QueueHelper.ToggleAssistant(0x5139);
            shapeValues[QueueHelper.SearchFile(0x5141)] = QueueHelper.ToggleAssistant(0x5145);
            this.GenerateRegistry[AspectSettings.versionInitialized] =
                new PdfArray(shapeValues);
            this.GenerateRegistry[AspectSettings.previousVersion] =
                new PdfNumber(
                    QueueHelper.ToggleAssistant(0x514D));
            this.GenerateRegistry[AspectSettings.currentFilter] =
                new SolutionService(keywordsID);
            // The empty option array must be in place before any item is added. DirectoryDesigner
            // fetches this entry with as and calls into it whenever it syncs, and ClearItems does
            // so unconditionally.
            this.GenerateRegistry[AspectSettings.handlerPosition] =
                new PdfArray();

            // A nested dictionary stored under idCollection; its managerHeader key maps to the
            // same AspectSettings value used as the key.
            PdfDictionary AttachView = new PdfDictionary();
            AttachView[AspectSettings.managerHeader] =
                AspectSettings.managerHeader;
            AttachView[AspectSettings.firstSyncObject] =
                new PdfNumber(
                    QueueHelper.ToggleAssistant(0x5155));
            this.GenerateRegistry[AspectSettings.idCollection] =
                AttachView;

            // DisconnectBitmap is derived only after every registry entry above has been written.
            this.DisconnectBitmap = ConditionLayout.DeleteDomain(
                this.GenerateRegistry);
            this.JoinTextFile(
                QueueHelper.SearchFile(0x515D) != 0);
            // Two style objects, one from FileDesigner and one from ConditionContext, are attached
            // to the UncheckDevice entry chosen by a QueueHelper index.
            this.UncheckDevice[QueueHelper.SearchFile(0x5161)].SearchMemory =
                new FileDesigner((IconSite)QueueHelper.SearchFile(
                    0x5165), QueueHelper.ToggleAssistant(0x5169));
            this.UncheckDevice[QueueHelper.SearchFile(0x5171)].CloseDisk =
                new ConditionContext(
                    (byte)QueueHelper.SearchFile(0x5175),
                    (byte)QueueHelper.SearchFile(0x5179),
                    (byte)QueueHelper.SearchFile(0x517D));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkFactory"/> class.
        /// </summary>
        internal NetworkFactory(string keywordsID, PdfDictionary windowAvailable,
            bool firstCategory, bool lastHandler)
            : base(keywordsID)
        {
            // Initializes default members.
            this.ToggleMenu = (WindowSet)QueueHelper.SearchFile(0x5181);

            // A missing or non-array option entry is replaced with an empty PdfArray written into
            // the given dictionary, so DirectoryDesigner has an array to work on.
            PdfArray AttachToolbox =
                windowAvailable[AspectSettings.handlerPosition]
                as PdfArray;
            if (AttachToolbox == null)
            {
                AttachToolbox = new PdfArray();
                windowAvailable[AspectSettings.handlerPosition] =
                    AttachToolbox;
            }

            // The dictionary is adopted before AttachToolbox runs, because AttachToolbox reads
            // filterHandle from GenerateRegistry.
            this.GenerateRegistry = windowAvailable;
            // Only when firstCategory is set does the constructor record the name in urlLength and
            // rebuild DisconnectBitmap from the adopted dictionary.
            if (firstCategory)
            {
                this.urlLength = keywordsID;
                this.DisconnectBitmap = ConditionLayout.DeleteDomain(this.GenerateRegistry);
            }
            this.JoinTextFile(lastHandler);
            // Restores the selection from loaded indices. When there are none, the QueueHelper
            // defaults from the base constructor stand.
            this.AttachToolbox();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a display flag of the selection list.
        /// </summary>
        public bool TestCondition
        {
            get
            {
                // A third flag in ExitDevice, using the same mask-and-compare read as the
                // base-class flags.
                int enumValue = this.ExitDevice;
                return (enumValue & QueueHelper.SearchFile(0x50A5)) ==
                    QueueHelper.SearchFile(0x50A9);
            }
            set
            {
                // OR sets the flag and AND clears it, then ExitDevice is written back whole.
                int enumValue = this.ExitDevice;
                if (value)
                {
                    enumValue |= QueueHelper.SearchFile(0x50AD);
                }
                else
                {
                    enumValue &= QueueHelper.SearchFile(0x50B1);
                }
                this.ExitDevice = enumValue;
            }
        }

        #endregion

        #region Element Methods

        /// <summary>
        /// Loads the selection state and flags from the specified element data.
        /// </summary>
        internal override void BuildDevice(ViewAttribute keywordsID)
        {
            // Loads the selection the same way as IncreaseForm, using OpenNetwork as the name
            // array and IncreaseXmlFile as the text.
            bool wasScanning = this.AttachProcess;
            this.AttachProcess = QueueHelper.SearchFile(0x50B5) != 0;
            if (keywordsID.OpenNetwork == null)
            {
                this.SaveConfig = keywordsID.IncreaseXmlFile;
            }
            else
            {
                System.Collections.Generic.List<int> enumValues = new System.Collections.Generic.List<int>();
                int i = QueueHelper.SearchFile(0x50B9);
                for (int num = QueueHelper.SearchFile(0x50BD); num < keywordsID.OpenNetwork.Length; num += QueueHelper.SearchFile(0x50C9))
                {
                    i = this.pathCollection.RebuildToolbar(keywordsID.OpenNetwork[num]);
                    if ((i == QueueHelper.SearchFile(0x50C1) ? 1 : 0) == QueueHelper.SearchFile(0x50C5))
                    {
                        enumValues.Add(i);
                    }
                }
                if (enumValues.Count > QueueHelper.SearchFile(0x50CD))
                {
                    this.OrderTreeNode = enumValues.ToArray();
                }
            }

            this.AttachProcess = wasScanning;
            // The base load runs after AttachProcess is restored, and the display flags are set
            // after it, so they are the last values written.
            base.BuildDevice(keywordsID);

            // When ListActivity matches the first QueueHelper value, both flags are read from
            // ListActivity's bits directly.
            if ((keywordsID.ListActivity == QueueHelper.RebuildToolbar(0x50D1) ? 1 : 0) == QueueHelper.SearchFile(0x50D9))
            {
                this.DisposeDockingPane = (keywordsID.ListActivity &
                    QueueHelper.SearchFile(0x50DD)) ==
                    QueueHelper.SearchFile(0x50E1);
                this.ExitIcon = (keywordsID.ListActivity &
                    QueueHelper.SearchFile(0x50E5)) ==
                    QueueHelper.SearchFile(0x50E9);
            }
            else
            {
                // Otherwise AttachView and ExitProject are tested separately. When both tests
                // pass, the ExitProject block runs second and its values are the ones that remain.
                if ((keywordsID.AttachView == QueueHelper.RebuildToolbar(0x50ED) ? 1 : 0) == QueueHelper.SearchFile(0x50F5))
                {
                    this.DisposeDockingPane = (keywordsID.ListActivity &
                        QueueHelper.SearchFile(0x50F9)) ==
                        QueueHelper.SearchFile(0x50FD);
                    this.ExitIcon = (keywordsID.ListActivity &
                        QueueHelper.SearchFile(0x5101)) ==
                        QueueHelper.SearchFile(0x5105);
                }

                if ((keywordsID.ExitProject == QueueHelper.RebuildToolbar(0x5109) ? 1 : 0) == QueueHelper.SearchFile(0x5111))
                {
                    // In this branch, each bit test is compared once more with a QueueHelper value
                    // before assignment, unlike the two blocks above.
                    this.DisposeDockingPane =
                        ((keywordsID.ListActivity &
                        QueueHelper.SearchFile(0x5115)) ==
                        QueueHelper.SearchFile(0x5119) ? 1 : 0) == QueueHelper.SearchFile(0x511D);
                    this.ExitIcon =
                        ((keywordsID.ListActivity &
                        QueueHelper.SearchFile(0x5121)) ==
                        QueueHelper.SearchFile(0x5125) ? 1 : 0) == QueueHelper.SearchFile(0x5129);
                }
            }
        }

        #endregion
    }
}
