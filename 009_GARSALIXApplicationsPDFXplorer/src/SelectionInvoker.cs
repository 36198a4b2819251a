/*
 * Keeps two wrapper objects in step with two BuildAssistant entries. The dictionary constructor
 * builds each wrapper only when its entry holds a PdfDictionary. Each setter writes the wrapper's
 * dictionary back, or null, so the field and the entry change together.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    public class SelectionInvoker : AssistantConverter
    {
        private AddinProvider _AddinList;
        private SolutionSettings _AddinHost;

        /// <summary>
        /// Sets the logDisposed entry and category; both wrapper fields start null.
        /// </summary>
        public SelectionInvoker()
            : base()
        {
            this.BuildAssistant[AspectSettings.logDisposed] = AspectSettings.childContainer;
            this.category = (VectorToken)QueueHelper.SearchFile(0x285321);
        }

        internal SelectionInvoker(PdfDictionary keywordsID)
            : base(keywordsID, QueueHelper.SearchFile(0x285325) != 0)
        {
            PdfDictionary includeObject = this.BuildAssistant[AspectSettings.lastSyncObject] as PdfDictionary;

            if (includeObject != null)
            {
                this._AddinList = new AddinProvider(includeObject);
            }

            PdfDictionary includePreamble = this.BuildAssistant[AspectSettings.filterDisposed] as PdfDictionary;

            if (includePreamble != null)
            {
                this._AddinHost = new SolutionSettings(includePreamble);
            }

            this.category = (VectorToken)QueueHelper.SearchFile(0x285329);
        }

        public AddinProvider GeneratePlugin
        {
            get
            {
                return this._AddinList;
            }

            // Assigning null also assigns null to lastSyncObject; otherwise the entry takes the
            // wrapper's ToggleAssistant value.
            set
            {
                this._AddinList = value;
                if (this._AddinList != null)
                {
                    this.BuildAssistant[AspectSettings.lastSyncObject] = this._AddinList.ToggleAssistant;
                }
                else
                {
                    this.BuildAssistant[AspectSettings.lastSyncObject] = null;
                }
            }
        }

        public SolutionSettings SaveAddin
        {
            get
            {
                return this._AddinHost;
            }
            // Follows the same pattern for filterDisposed, using the wrapper's DeleteDomain. The
            // getter returns the field, not a wrapper rebuilt from the entry.
            set
            {
                this._AddinHost = value;
                if (this._AddinHost != null)
                {
                    this.BuildAssistant[AspectSettings.filterDisposed] = this._AddinHost.DeleteDomain;
                }
                else
                {
                    this.BuildAssistant[AspectSettings.filterDisposed] = null;
                }
            }
        }

    }
}
