/*
 * Keeps store factory settings in the inherited ToggleBitmap dictionary, spread over two nested
 * dictionaries held under windowSet and previousVersion. DisableOutline writes its value into both
 * nested dictionaries and reads the windowSet copy first. SortEmulator uses only the windowSet
 * dictionary, and PublishReference is a flat boolean entry. Either setter creates the windowSet
 * dictionary when it is missing, so both properties share the same dictionary whichever is set
 * first.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Settings for the store factory.
    /// </summary>
    public class StoreFactory : PageResolver
    {
        #region PUBLIC CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the StoreFactory class.
        /// </summary>
        public StoreFactory()
            : base((DriveStack)QueueHelper.SearchFile(48493))
        {
            // Make sure the default is correct.
            this.ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.captionAvailable;
        }

        /// <summary>
        /// Initializes a new instance of the StoreFactory class.
        /// </summary>
        internal StoreFactory(PdfDictionary keywordsID, System.Collections.Generic.Dictionary<PdfDictionary, PageResolver> windowAvailable)
            : base((DriveStack)QueueHelper.SearchFile(48497), keywordsID, windowAvailable)
        {
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Gets or sets the property values.
        /// </summary>
        public string DisableOutline
        {
            get
            {
                string controlTable = "";
                PdfDictionary deleteForm = this.ToggleBitmap[AspectSettings.windowSet] as PdfDictionary;
                if (deleteForm != null)
                {
                    // The windowSet copy is tried first. Only an empty result falls through to the
                    // previousVersion dictionary or, when that is absent, the top-level
                    // dictionary.
                    controlTable = deleteForm.BuildEmulator(LineManager.ExtractControl(2346), "");
                }
                if (controlTable == "")
                {
                    PdfDictionary networkLabel = this.ToggleBitmap[AspectSettings.previousVersion] as PdfDictionary;
                    if (networkLabel != null)
                    {
                        controlTable = networkLabel.BuildEmulator(LineManager.ExtractControl(2346), "");
                    }
                    else
                    {
                        controlTable = this.ToggleBitmap.BuildEmulator(LineManager.ExtractControl(2346), "");
                    }
                }
                return controlTable;
            }
            set
            {
                // When created, the previousVersion dictionary gets a dataCount entry set to
                // wrapperAvailable, while the windowSet dictionary created below does not.
                PdfDictionary driveStack = this.ToggleBitmap[AspectSettings.previousVersion] as PdfDictionary;
                if (driveStack == null)
                {
                    driveStack = new PdfDictionary();
                    driveStack[AspectSettings.dataCount] = AspectSettings.wrapperAvailable;
                    this.ToggleBitmap[AspectSettings.previousVersion] = driveStack;
                }
                driveStack[AspectSettings.previousVersion] = new SolutionService(value);
                PdfDictionary graph = this.ToggleBitmap[AspectSettings.windowSet] as PdfDictionary;
                if (graph == null)
                {
                    graph = new PdfDictionary();
                    this.ToggleBitmap[AspectSettings.windowSet] = graph;
                }
                // Each call stores a new SolutionService under previousVersion in both nested
                // dictionaries.
                graph[AspectSettings.previousVersion] = new SolutionService(value);
            }
        }

        /// <summary>
        /// Gets or sets the display mode.
        /// </summary>
        public string SortEmulator
        {
            get
            {
                string controlTable = "";
                PdfDictionary deleteForm = this.ToggleBitmap[AspectSettings.windowSet] as PdfDictionary;
                if (deleteForm != null)
                {
                    // Returns the text under a looked-up key in windowSet, or "" when that
                    // dictionary is absent. Unlike DisableOutline, there is no fallback to another
                    // dictionary.
                    controlTable = deleteForm.BuildEmulator(LineManager.ExtractControl(2798), "");
                }
                return controlTable;
            }
            set
            {
                PdfDictionary driveStack = this.ToggleBitmap[AspectSettings.windowSet] as PdfDictionary;
                if (driveStack == null)
                {
                    driveStack = new PdfDictionary();
                    this.ToggleBitmap[AspectSettings.windowSet] = driveStack;
                }
                // Stored under lockCollection in the shared windowSet dictionary, alongside the
                // value DisableOutline writes there.
                driveStack[AspectSettings.lockCollection] = new SolutionService(value);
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
                return this.ToggleBitmap.SelectFile(LineManager.ExtractControl(340930), QueueHelper.SearchFile(48489) != 0);
            }
            set
            {
                this.ToggleBitmap[AspectSettings.containerMap] = new PdfBoolean(value);
            }
        }

        #endregion
    }
}
