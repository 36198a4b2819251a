namespace GARSALIX.Applications.PDFXplorer
{
    using DevExpress.Utils;

    /// <summary>
    /// Holds a single on/off setting.
    /// </summary>
    public class FormLayout
    {
        private bool enabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="FormLayout"/> class.
        /// </summary>
        public FormLayout()
        {
            // The default comes from a lookup, and any nonzero result means enabled.
            enabled = QueueHelper.SearchFile(20005) != 0;
        }

        /// <summary>
        /// Gets or sets the setting's value.
        /// </summary>
        public bool ExtractControl
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }
    }
}
