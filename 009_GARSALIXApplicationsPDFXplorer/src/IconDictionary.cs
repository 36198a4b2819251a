/*
 * Wraps one PdfDictionary and presents its entries as typed properties, with every setter writing
 * through to that dictionary. Four optional companion objects are created by the internal
 * constructor only when their entries already hold dictionaries. Setting one stores its
 * ExtractControl dictionary under the matching key, or null when cleared. A PartitionLoader and a
 * PageDesigner are always built over the same dictionary, so they and this class share state.
 * ToggleBitmap and IncreaseXmlFile both control the currentVariable entry, so the last one set
 * decides its value.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    #region Widget Contents
    public class IconDictionary
    {
        private PdfDictionary keywordsID;
        private FunctionScope windowAvailable;
        private PartitionToken firstCategory;
        private NodeSite lastHandler;
        private ProcessInfo previousLock;

        private PartitionLoader uriSet;
        private PageDesigner urlCollection;

        /// <summary>
        /// Starts a new ReferenceManager dictionary with only dataCount set; the four companion
        /// fields stay null until assigned.
        /// </summary>
        public IconDictionary()
        {
            keywordsID = new ReferenceManager();
            keywordsID[AspectSettings.dataCount] = AspectSettings.nextVariable;
            uriSet = new PartitionLoader(keywordsID);
            urlCollection = new PageDesigner(keywordsID);
        }

        /// <summary>
        /// The two helpers always wrap the given dictionary. Each companion is created only when
        /// its entry is a dictionary, so a missing or differently typed entry leaves that property
        /// null.
        /// </summary>
        internal IconDictionary(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
            uriSet = new PartitionLoader(keywordsID);
            urlCollection = new PageDesigner(keywordsID);
            PdfDictionary rc1 = keywordsID[AspectSettings.lockCollection] as PdfDictionary;
            if (rc1 != null)
                windowAvailable = new FunctionScope(rc1);
            PdfDictionary rc2 = keywordsID[AspectSettings.nameMap] as PdfDictionary;
            if (rc2 != null)
                firstCategory = new PartitionToken(rc2);
            PdfDictionary rc3 = keywordsID[AspectSettings.nameInstance] as PdfDictionary;
            if (rc3 != null)
                lastHandler = new NodeSite(rc3);
            PdfDictionary rc4 = keywordsID[AspectSettings.previousPath] as PdfDictionary;
            if (rc4 != null)
                previousLock = new ProcessInfo(rc4);
        }

        /// <summary>
        /// Hands out the wrapped dictionary so WindowInfo and AddinProvider can place it in their
        /// own arrays and entries.
        /// </summary>
        internal PdfDictionary DeleteDomain
        {
            get
            {
                return keywordsID;
            }
        }

        /// <summary>
        /// The setter refuses null or empty strings with ArgumentNullException, so this entry can
        /// be replaced but never cleared through this property. Reading uses a LineManager key
        /// name, while writing uses rootValues.
        /// </summary>
        public string DeployEditor
        {
            get
            {
                return keywordsID.BuildEmulator(LineManager.ExtractControl(505684), null);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(627142), LineManager.ExtractControl(627167));
                }
                keywordsID[AspectSettings.rootValues] = new SolutionService(value);
            }
        }

        /// <summary>
        /// Same rule as DeployEditor: null or empty throws, and any other string is stored as a
        /// SolutionService under generatorAvailable.
        /// </summary>
        public string LoadOutline
        {
            get
            {
                return keywordsID.BuildEmulator(LineManager.ExtractControl(502080), null);
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new System.ArgumentNullException(LineManager.ExtractControl(627242), LineManager.ExtractControl(627267));
                }
                keywordsID[AspectSettings.generatorAvailable] = new SolutionService(value);
            }
        }

        /// <summary>
        /// Returns null when outputID is missing or not an array; otherwise returns the numbers
        /// converted by IncreaseDomain.
        /// </summary>
        public double[] ToggleBitmap
        {
            get
            {
                double[] result = null;
                PdfArray rc1 = keywordsID[AspectSettings.outputID] as PdfArray;
                if (rc1 != null)
                    result = rc1.IncreaseDomain();
                return result;
            }
            set
            {
                // A non-null array must have exactly the looked-up length, or
                // ArgumentOutOfRangeException is thrown before anything is written. A valid array
                // sets outputID and marks currentVariable with timerList. Null clears both
                // entries.
                if (value != null)
                {
                    if (value.Length != QueueHelper.SearchFile(2643798))
                        throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(627342), LineManager.ExtractControl(627381));
                    PdfArray rc1 = new PdfArray(value);
                    keywordsID[AspectSettings.outputID] = rc1;
                    keywordsID[AspectSettings.currentVariable] = AspectSettings.timerList;
                }
                else
                {
                    keywordsID[AspectSettings.outputID] = null;
                    keywordsID[AspectSettings.currentVariable] = null;
                }
            }
        }

        public string IncreaseXmlFile
        {
            get
            {
                return keywordsID.BuildEmulator(LineManager.ExtractControl(505192), null);
            }
            set
            {
                // Null and empty are treated alike and clear both pathInitialized and
                // currentVariable; a real string sets currentVariable to generatorHandle. Because
                // ToggleBitmap also writes currentVariable, assigning an empty string here removes
                // the mark ToggleBitmap set.
                if (string.IsNullOrEmpty(value))
                {
                    keywordsID[AspectSettings.pathInitialized] = null;
                    keywordsID[AspectSettings.currentVariable] = null;
                }
                else
                {
                    keywordsID[AspectSettings.pathInitialized] = new SolutionService(value);
                    keywordsID[AspectSettings.currentVariable] = AspectSettings.generatorHandle;
                }
            }
        }

        /// <summary>
        /// Read through EnableSelection with a LineManager key name and a looked-up double, and
        /// written as a PdfNumber under rootUri, with no range check on the value.
        /// </summary>
        public double OpenNetwork
        {
            get
            {
                return keywordsID.EnableSelection(LineManager.ExtractControl(500046), QueueHelper.ToggleAssistant(2643806));
            }
            set
            {
                keywordsID[AspectSettings.rootUri] = new PdfNumber(value);
            }
        }

        /// <summary>
        /// Setting the FunctionScope stores its dictionary under lockCollection, and null clears
        /// that entry; the internal constructor rebuilds this field from the same entry.
        /// </summary>
        public FunctionScope ListActivity
        {
            get
            {
                return windowAvailable;
            }
            set
            {
                windowAvailable = value;
                if (windowAvailable != null)
                {
                    keywordsID[AspectSettings.lockCollection] = windowAvailable.ExtractControl;
                }
                else
                {
                    keywordsID[AspectSettings.lockCollection] = null;
                }
            }
        }

        /// <summary>
        /// Same pattern for PartitionToken, kept under nameMap.
        /// </summary>
        public PartitionToken AttachView
        {
            get
            {
                return firstCategory;
            }
            set
            {
                firstCategory = value;
                if (firstCategory != null)
                {
                    keywordsID[AspectSettings.nameMap] = firstCategory.ExtractControl;
                }
                else
                {
                    keywordsID[AspectSettings.nameMap] = null;
                }
            }
        }

        /// <summary>
        /// Same pattern for NodeSite under nameInstance. Since the NodeSite's own dictionary is
        /// what gets stored, later edits through that NodeSite act on this entry.
        /// </summary>
        public NodeSite ExitProject
        {
            get
            {
                return lastHandler;
            }
            set
            {
                lastHandler = value;
                if (lastHandler != null)
                {
                    keywordsID[AspectSettings.nameInstance] = lastHandler.ExtractControl;
                }
                else
                {
                    keywordsID[AspectSettings.nameInstance] = null;
                }
            }
        }

        /// <summary>
        /// Same pattern for ProcessInfo, kept under previousPath.
        /// </summary>
        public ProcessInfo CheckBookmark
        {
            get
            {
                return previousLock;
            }
            set
            {
                previousLock = value;
                if (previousLock != null)
                {
                    keywordsID[AspectSettings.previousPath] = previousLock.ExtractControl;
                }
                else
                {
                    keywordsID[AspectSettings.previousPath] = null;
                }
            }
        }

        /// <summary>
        /// Both helpers are created in the constructors over this object's dictionary and cannot be
        /// replaced afterwards.
        /// </summary>
        public PartitionLoader ResolvePane
        {
            get
            {
                return uriSet;
            }
        }

        public PageDesigner OpenOutline
        {
            get
            {
                return urlCollection;
            }
        }

        /// <summary>
        /// The second argument to SelectFile is a bool that is true when the looked-up number is
        /// nonzero. Writing stores a PdfBoolean under generatorID.
        /// </summary>
        public bool JoinStub
        {
            get
            {
                return keywordsID.SelectFile(LineManager.ExtractControl(498738), QueueHelper.SearchFile(2643814) != 0);
            }
            set
            {
                keywordsID[AspectSettings.generatorID] = new PdfBoolean(value);
            }
        }
    }
    #endregion
}
