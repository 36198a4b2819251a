/*
 * Stores a toolbar choice as a text entry in the inherited ToggleBitmap dictionary and maps that
 * text back to a ControlTable value when read. The default constructor seeds the managerHeader
 * entry and then assigns BatchBuildToolbar, so every new object passes through the setter once.
 * The internal constructor only wraps an existing dictionary and writes nothing.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Settings for the ribbon and toolbar model.
    /// </summary>
    public class DriveToken : PageResolver
    {
        #region PUBLIC CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the DriveToken class.
        /// </summary>
        public DriveToken()
            : base((DriveStack)QueueHelper.SearchFile(48525))
        {
            // Make sure the default is correct.
            this.ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.lastLine;
            // Goes through the setter below, so a freshly built object already has a
            // containerDisposed entry.
            this.BatchBuildToolbar = (ControlTable)QueueHelper.SearchFile(48529);
        }

        /// <summary>
        /// Initializes a new instance of the DriveToken class.
        /// </summary>
        internal DriveToken(PdfDictionary keywordsID, System.Collections.Generic.Dictionary<PdfDictionary, PageResolver> windowAvailable)
            : base((DriveStack)QueueHelper.SearchFile(48533), keywordsID, windowAvailable)
        {
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Gets or sets the ribbon/toolbar.
        /// </summary>
        /// <value>
        /// Bar setup.
        /// </value>
        public ControlTable BatchBuildToolbar
        {
            get
            {
                // Starts from a fallback value. The stored text is compared with five looked-up
                // strings in turn, and the first match picks the result; text that matches none,
                // or a missing entry, returns the fallback.
                ControlTable reasonHandle = (ControlTable)QueueHelper.SearchFile(48501);
                string windowAvailable = this.ToggleBitmap.BuildEmulator(LineManager.ExtractControl(16753), "");
                if (windowAvailable == LineManager.ExtractControl(340951))
                {
                    reasonHandle = (ControlTable)QueueHelper.SearchFile(48505);
                }
                else if (windowAvailable == LineManager.ExtractControl(340972))
                {
                    reasonHandle = (ControlTable)QueueHelper.SearchFile(48509);
                }
                else if (windowAvailable == LineManager.ExtractControl(340991))
                {
                    reasonHandle = (ControlTable)QueueHelper.SearchFile(48513);
                }
                else if (windowAvailable == LineManager.ExtractControl(341010))
                {
                    reasonHandle = (ControlTable)QueueHelper.SearchFile(48517);
                }
                else if (windowAvailable == LineManager.ExtractControl(341029))
                {
                    reasonHandle = (ControlTable)QueueHelper.SearchFile(48521);
                }
                return reasonHandle;
            }
            set
            {
                // The enum value's name is prefixed with a looked-up string and passed through
                // AspectSettings.HideOutline before it is stored.
                this.ToggleBitmap[AspectSettings.containerDisposed] = AspectSettings.HideOutline(LineManager.ExtractControl(2002) + value.ToString());
            }
        }

        #endregion
    }
}
