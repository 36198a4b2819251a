/*
 * Keeps an annotation that carries a byte block, a file name and further values in a chain of
 * nested objects rooted at previousLog, plus an optional icon appearance in lastCategory. The
 * public constructor builds that chain and stores it under idHeader. The loading constructor
 * rebuilds previousLog and lastCategory from the idHeader and outputEnabled dictionaries, and
 * leaves previousLog null when idHeader is missing. Most properties reach deep into the chain and
 * fall back to defaults or do nothing when previousLog is null. Assigning CleanPackage sets
 * isLoading and calls FormatRegistry, which draws lastCategory into a new form; without isLoading,
 * FormatRegistry only refreshes the current form's matrix.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public class StreamScope : AssistantConverter
    {
        /// <summary>
        /// Root of the nested chain; it is null only when a loaded dictionary has no usable
        /// idHeader entry, and the chain-based properties test it before use.
        /// </summary>
        private ReferenceEventArgs previousLog;
        /// <summary>
        /// The icon appearance, which FormatRegistry draws only while isLoading is set and which
        /// CleanPackage mirrors into the outputEnabled dictionary.
        /// </summary>
        private RegistryType lastCategory;

        /// <summary>
        /// Creates a new instance of the <b>StreamScope</b> class.
        /// </summary>
        public StreamScope()
        {
            this.lastCategory = null;
            BuildAssistant[AspectSettings.logDisposed] = AspectSettings.containerEnabled;
            category = (VectorToken)QueueHelper.SearchFile(2652870);

            this.previousLog = new ReferenceEventArgs();
            // The back-reference to this annotation is set on both construction paths.
            this.previousLog.SaveComponent = this;
            this.previousLog.IncreaseForm = new PartitionList();
            this.previousLog.IncreaseForm.ToggleDialog = new NetworkDictionary();
            this.previousLog.IncreaseForm.ToggleDialog.ToggleAssistant = new AddinType();
            // Every link is created here, so on this path the deep getters and setters below find
            // each link present.
            this.previousLog.IncreaseForm.ToggleDialog.ToggleAssistant.ToggleAssistant = new ActivatorSettings();

            this.previousLog.IncreaseForm.ToggleDialog.ToggleAssistant.ToggleAssistant.RebuildToolbar = new EditorInfo();

            // The chain is stored under idHeader, the same entry the loading constructor reads
            // back.
            BuildAssistant[AspectSettings.idHeader] = this.previousLog.ToggleBitmap;
        }

        /// <summary>
        /// Creates a new instance of the <b>StreamScope</b> class from existing data.
        /// </summary>
        /// <param name="data">The existing data.</param>
        internal StreamScope(PdfDictionary data)
            : base(data, QueueHelper.SearchFile(2652874) != 0)
        {
            // A missing or non-dictionary idHeader entry leaves previousLog null, after which the
            // chain-based getters return defaults and their setters store nothing.
            PdfDictionary objTemperatureSettings = data[AspectSettings.idHeader] as PdfDictionary;
            if (objTemperatureSettings != null)
            {
                this.previousLog = new ReferenceEventArgs(objTemperatureSettings);
                this.previousLog.SaveComponent = this;
            }
            PdfDictionary objRepresentationSettings = data[AspectSettings.outputEnabled] as PdfDictionary;
            if (objRepresentationSettings != null)
            {
                // lastCategory is restored only when outputEnabled holds a ViewEditor under
                // filterHandle; otherwise it stays null.
                ViewEditor dataValue = objRepresentationSettings[AspectSettings.filterHandle] as ViewEditor;
                if (dataValue != null)
                {
                    this.lastCategory = new RegistryType(dataValue);
                }
            }

            // An appearance loaded with the data sets isLoading, so the next FormatRegistry keeps
            // it and only refreshes the matrix.
            if (this.parentMapping != null)
            {
                isLoading = QueueHelper.SearchFile(2652878) != 0;
            }
        }

        public string TestGroup
        {
            // A missing entry reads as an empty string. The setter wraps a value in a
            // SolutionService, and null clears the entry.
            get { return BuildAssistant.BuildEmulator(LineManager.ExtractControl(24365), ""); }
            set
            {
                if (value != null)
                {
                    BuildAssistant[AspectSettings.currentFilter] = new SolutionService(value);
                }
                else
                {
                    BuildAssistant[AspectSettings.currentFilter] = null;
                }
            }
        }

        public byte[] ChangeLine
        {
            get
            {
                byte[] block = null;
                if (this.previousLog != null)
                {
                    block = this.previousLog.IncreaseForm.ToggleDialog.ToggleAssistant.ToggleAssistant.RebuildToolbar.SearchFile;
                }
                return block;
            }
            set
            {
                if (value == null)
                {
                    // Null is rejected before previousLog is checked, so it throws even where the
                    // value would otherwise be ignored.
                    throw new ArgumentNullException(LineManager.ExtractControl(638330), LineManager.ExtractControl(638355));
                }
                if (this.previousLog != null)
                {
                    this.previousLog.IncreaseForm.ToggleDialog.ToggleAssistant.ToggleAssistant.RebuildToolbar.SearchFile = value;
                }
            }
        }

	    public string ConnectFunction
        {
            get
            {
                string strFileName = "";
                if (this.previousLog != null)
                {
                    strFileName = this.previousLog.IncreaseForm.ToggleDialog.ToggleAssistant.RebuildToolbar;
                }
                return strFileName;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(638412), LineManager.ExtractControl(638431));
                }
                if (this.previousLog != null)
                {
                    // Path.GetFileName keeps only the part after the last directory separator, so
                    // docs/report.pdf becomes report.pdf, and that one name is written into three
                    // links of the chain.
                    string UploadNotSupported = System.IO.Path.GetFileName(value);
                    this.previousLog.IncreaseForm.ToggleDialog.ToggleAssistant.RebuildToolbar = UploadNotSupported;
                    this.previousLog.IncreaseForm.RebuildToolbar = UploadNotSupported;
                    this.previousLog.IncreaseForm.ToggleDialog.RebuildToolbar = UploadNotSupported;
                }
            }
        }

	    public string SaveVector
        {
            get
            {
                string strTableName = null;
                if (this.previousLog != null)
                {
                    strTableName = this.previousLog.IncreaseForm.ToggleDialog.ToggleAssistant.ToggleAssistant.RebuildToolbar.RebuildToolbar;
                }
                return strTableName;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    // Empty strings are rejected as well as null, both with ArgumentNullException,
                    // and an accepted value is written into two links of the chain.
                    throw new ArgumentNullException(LineManager.ExtractControl(638500), LineManager.ExtractControl(638517));
                }
                if (this.previousLog != null)
                {
                    this.previousLog.IncreaseForm.ToggleDialog.ToggleDialog = value;
                    this.previousLog.IncreaseForm.ToggleDialog.ToggleAssistant.ToggleAssistant.RebuildToolbar.RebuildToolbar = value;
                }
            }
        }

        public RegistryType CleanPackage
        {
            get { return this.lastCategory; }
            set
            {
                // The reference comparison, tested against a constant, decides whether any
                // dictionary update or rebuild happens.
                if ((ReferenceEquals(this.lastCategory, value) ? 1 : 0) == QueueHelper.SearchFile(2652810))
                {
                    this.lastCategory = value;

                    if (this.lastCategory != null)
                    {
                        // The outputEnabled dictionary is created on demand before the icon form
                        // is stored in it.
                        PdfDictionary objRepresentationSettings = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                        if (objRepresentationSettings == null)
                        {
                            objRepresentationSettings = new PdfDictionary();
                            BuildAssistant[AspectSettings.outputEnabled] = objRepresentationSettings;
                        }
                        objRepresentationSettings[AspectSettings.filterHandle] = this.lastCategory.GenerateView;
                    }
                    else
                    {
                        PdfDictionary objRepresentationSettings = BuildAssistant[AspectSettings.outputEnabled] as PdfDictionary;
                        if (objRepresentationSettings != null)
                        {
                            objRepresentationSettings[AspectSettings.filterHandle] = null;
                            // After filterHandle is cleared, the whole outputEnabled entry is
                            // dropped when PublishImage equals a QueueHelper constant.
                            if (objRepresentationSettings.PublishImage == QueueHelper.SearchFile(2652814))
                            {
                                BuildAssistant[AspectSettings.outputEnabled] = null;
                            }
                        }
                    }

                    // isLoading is set before FormatRegistry so that the appearance is rebuilt
                    // from the new icon, not just adjusted.
                    isLoading = QueueHelper.SearchFile(2652818) != 0;
                    this.FormatRegistry(QueueHelper.SearchFile(2652822) != 0);
                }
            }
        }

        public bool HideQueue
        {
            get
            {
                // Without previousLog the flag defaults to a QueueHelper constant.
                bool idHeader = QueueHelper.SearchFile(2652826) != 0;
                if (this.previousLog != null)
                {
                    idHeader = this.previousLog.IncreaseForm.ToggleAssistant;
                }
                return idHeader;
            }
            set
            {
                if (this.previousLog != null)
                {
                    this.previousLog.IncreaseForm.ToggleAssistant = value;
                }
            }
        }

        public double LoadPciture
        {
            get
            {
                // Without previousLog the value defaults to a QueueHelper constant.
                double taskDictionary = QueueHelper.ToggleAssistant(2652830);
                if (this.previousLog != null)
                {
                    taskDictionary = this.previousLog.IncreaseForm.BuildFile;
                }
                return taskDictionary;
            }
            set
            {
                if (this.previousLog != null)
                {
                    this.previousLog.IncreaseForm.BuildFile = value;
                }
            }
        }

        internal override void FormatRegistry(bool animations)
        {
            // When isLoading is set, the size comes from the rectangle, then from ClearDisk, then
            // from fixed defaults, in that order.
            if (isLoading)
            {
                if (this.lastCategory != null)
                {
                    double DONTJOIN = QueueHelper.ToggleAssistant(2652838);
                    double fClosedFileCnt = QueueHelper.ToggleAssistant(2652846);
                    if (this.SelectFile != null)
                    {
                        DONTJOIN = this.SelectFile.DeployEditor;
                        fClosedFileCnt = this.SelectFile.LoadOutline;
                    }
                    else
                    {
                        if (this.ClearDisk != null)
                        {
                            DONTJOIN = this.ClearDisk.BuildFile;
                            fClosedFileCnt = this.ClearDisk.DeleteDomain;
                        }
                    }

                    LineEditor cinkGrid = new LineEditor(DONTJOIN, fClosedFileCnt);
                    // The icon is drawn at constant offsets, with the new form's own ToggleMenu
                    // and LoadConnection as the target size, so for example a 24 by 30 source
                    // gives a 24 by 30 target.
                    cinkGrid.InsertActivity.JoinEmulator(this.lastCategory, QueueHelper.ToggleAssistant(2652854), QueueHelper.ToggleAssistant(2652862), cinkGrid.ToggleMenu, cinkGrid.LoadConnection);

                    RemoveFile = cinkGrid;
                }
                else
                {
                    // With no icon, RemoveFile is cleared.
                    RemoveFile = null;
                }
            }
            else
            {
                // When isLoading is not set, only the matrix of the existing appearance is
                // refreshed. This assumes parentMapping is not null.
                PdfArray objChange = this.RemovePage();
                // The matrix from RemovePage replaces the lineList entry of the current form; its
                // content and box stay unchanged.
                parentMapping.GenerateView[AspectSettings.lineList] = objChange;
            }
        }
    }
}
