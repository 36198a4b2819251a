/*
 * Wraps the inherited ToggleBitmap dictionary as a typed settings object. The default constructor
 * seeds it for a new object, while the internal constructor reads an existing dictionary and
 * caches what it finds under the generatorHeader key. That cache is either a ProjectCollection
 * built from an array or a plain string, so at most one of ResolvePane and BuildDevice holds a
 * value after loading. Getters read entries back with fallbacks, and setters write new entries,
 * creating nested dictionaries the first time they are needed.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Settings for the builder queue harvester.
    /// </summary>
    public class BuilderQueue : PageResolver
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Set only by the internal constructor, when the generatorHeader entry is a
        /// SolutionService. Nothing else here changes it, so it stays null in every other case.
        /// </summary>
        private string urlCollection = null;
        /// <summary>
        /// Cached wrapper over the generatorHeader array. The ResolvePane setter keeps this field
        /// and the dictionary entry in step.
        /// </summary>
        private ProjectCollection uriSet = null;
        #endregion

        #region PUBLIC CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the BuilderQueue class.
        /// </summary>
        public BuilderQueue()
            : base((DriveStack)QueueHelper.SearchFile(48545))
        {
            // Make sure the default is correct.
            this.ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.lineMap;
        }

        /// <summary>
        /// Initializes a new instance of the BuilderQueue class.
        /// </summary>
        internal BuilderQueue(PdfDictionary keywordsID, System.Collections.Generic.Dictionary<PdfDictionary, PageResolver> windowAvailable)
            : base((DriveStack)QueueHelper.SearchFile(48549), keywordsID, windowAvailable)
        {
            // The entry is tried as an array first. A SolutionService is only considered when that
            // cast fails, and any other type or a missing entry leaves both fields null.
            PdfArray urlResult = keywordsID[AspectSettings.generatorHeader] as PdfArray;
            if (urlResult != null)
            {
                this.uriSet = new ProjectCollection(urlResult);
            }
            else
            {
                SolutionService gateLoader = keywordsID[AspectSettings.generatorHeader] as SolutionService;
                if (gateLoader != null)
                {
                    this.urlCollection = gateLoader.EditPage;
                }
            }
        }

        #endregion

        #region INTERNAL PROPERTIES

        /// <summary>
        /// Gets the default file.
        /// </summary>
        internal string BuildDevice
        {
            get
            {
                return this.urlCollection;
            }
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Gets or sets the XmlDoc to work with.
        /// </summary>
        /// <value>
        /// XmlDoc.
        /// </value>
        public ProjectCollection ResolvePane
        {
            get
            {
                return this.uriSet;
            }
            set
            {
                // The reference comparison becomes 0 or 1 and is matched against a looked-up
                // constant, so the assignment and the dictionary write below run for only one
                // outcome of that test.
                if ((object.ReferenceEquals(this.uriSet, value) ? 1 : 0) == QueueHelper.SearchFile(48537))
                {
                    this.uriSet = value;
                    // A null collection is mirrored by a null entry; otherwise the entry is set
                    // from the collection's DeleteDomain value.
                    if (this.uriSet == null)
                    {
                        this.ToggleBitmap[AspectSettings.generatorHeader] = null;
                    }
                    else
                    {
                        this.ToggleBitmap[AspectSettings.generatorHeader] = this.uriSet.DeleteDomain;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the default file to work with.
        /// </summary>
        /// <value>
        /// Default file.
        /// </value>
        public string DisableOutline
        {
            get
            {
                string controlTable = "";
                // Lookup order: firstSession inside the nested previousVersion dictionary, then
                // previousVersion inside that same dictionary. Only when no nested dictionary
                // exists is firstSession read from the top-level dictionary, and every read passes
                // "" as its fallback.
                PdfDictionary deleteForm = this.ToggleBitmap[AspectSettings.previousVersion] as PdfDictionary;
                if (deleteForm != null)
                {
                    controlTable = deleteForm.BuildEmulator(AspectSettings.firstSession, "");
                    if (controlTable == "")
                    {
                        controlTable = deleteForm.BuildEmulator(AspectSettings.previousVersion, "");
                    }
                }
                else
                {
                    controlTable = this.ToggleBitmap.BuildEmulator(AspectSettings.firstSession, "");
                }
                return controlTable;
            }
            set
            {
                // The nested dictionary is created on the first write, tagged with dataCount set
                // to wrapperAvailable and attached before both keys are stored, so later reads
                // find it.
                PdfDictionary driveStack = this.ToggleBitmap[AspectSettings.previousVersion] as PdfDictionary;
                if (driveStack == null)
                {
                    driveStack = new PdfDictionary();
                    driveStack[AspectSettings.dataCount] = AspectSettings.wrapperAvailable;
                    this.ToggleBitmap[AspectSettings.previousVersion] = driveStack;
                }
                driveStack[AspectSettings.previousVersion] = new SolutionService(value);
                driveStack[AspectSettings.firstSession] = new SolutionService(value);
            }
        }

        /// <summary>
        /// Gets or sets the publish reference flag.
        /// </summary>
        public bool PublishReference
        {
            get
            {
                // The key comes from LineManager, and the default is true when a looked-up
                // constant is non-zero. The setter writes a PdfBoolean under containerMap.
                return this.ToggleBitmap.SelectFile(LineManager.ExtractControl(340930), QueueHelper.SearchFile(48541) != 0);
            }
            set
            {
                this.ToggleBitmap[AspectSettings.containerMap] = new PdfBoolean(value);
            }
        }

        #endregion
    }
}
