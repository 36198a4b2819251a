using System;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Settings for the file in memory.
    /// </summary>
    public class ProcessSettings : PageResolver
    {
        #region PUBLIC CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the ProcessSettings class.
        /// </summary>
        public ProcessSettings()
            : base((DriveStack)QueueHelper.SearchFile(48985))
        {
            // Make sure the default is correct.
            this.ToggleBitmap[AspectSettings.managerHeader] = AspectSettings.parentId;
        }

        /// <summary>
        /// Initializes a new instance of the ProcessSettings class.
        /// </summary>
        public ProcessSettings(string keywordsID)
            :
            this()
        {
            // This constructor goes through the setter, so a null argument throws
            // ArgumentNullException.
            this.OpenStream = keywordsID;
        }

        /// <summary>
        /// Initializes a new instance of the ProcessSettings class.
        /// </summary>
        internal ProcessSettings(PdfDictionary keywordsID, System.Collections.Generic.Dictionary<PdfDictionary, PageResolver> windowAvailable)
            : base((DriveStack)QueueHelper.SearchFile(48989), keywordsID, windowAvailable)
        {
        }

        #endregion

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Gets or sets the file in memory.
        /// </summary>
        /// <value>
        /// File memory.
        /// </value>
        public string OpenStream
        {
            get
            {
                string controlTable = "";
                // When the parentId entry is missing, the getter returns an empty string.
                SolutionService p = this.ToggleBitmap[AspectSettings.parentId] as SolutionService;
                if (p != null)
                {
                    // Stored raw bytes take priority and are decoded as UTF-8; the string form is
                    // used only when there are no bytes.
                    if (p.AttachDirectory != null)
                    {
                        controlTable = Encoding.UTF8.GetString(p.AttachDirectory, QueueHelper.SearchFile(48981), p.AttachDirectory.Length);
                    }
                    else
                    {
                        controlTable = p.EditPage;
                    }
                }
                return controlTable;
            }
            set
            {
                // A null value is rejected, so the stored entry is always a string value.
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(13417));
                }
                this.ToggleBitmap[AspectSettings.parentId] = new SolutionService(value);
            }
        }

        #endregion
    }
}
