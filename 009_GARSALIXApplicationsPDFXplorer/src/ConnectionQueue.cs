/*
 * Wraps a PDF dictionary as an AssistantConverter that can be linked to one partner converter and
 * that carries one boolean flag, with XML save and load. SplitSelection keeps a two-way link: it
 * stores the partner and sets the partner's QuoteMenuItem back to this object. PublishPage and
 * PublishOutline set or clear the partner together with the matching userDataInitialized
 * dictionary entry. SplitConfig lives only in the dictionary under lineToken. ToggleMemory writes
 * it as an XML attribute after the base attributes, and Detach reads it back after the base load.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Specifies property that uses shading pattern as value.
    /// </summary>
    public class ConnectionQueue : AssistantConverter
    {
        #region Fields 

        /// <summary>
        /// References the paired presentation.
        /// </summary>
        private AssistantConverter lockAvailable;

        #endregion

        #region Constructors/Destructor

        /// <summary>
        /// Creates default ConnectionQueue.
        /// </summary>
        public ConnectionQueue() 
            : 
            base() 
        {
            BuildAssistant[AspectSettings.logDisposed] = AspectSettings.activeId;
            BuildAssistant[AspectSettings.versionInitialized] = new PdfArray(0.0, 0.0, 0.0, 0.0);
            this.category = VectorToken.ALL;
        }
        /// <summary>
        /// Wraps an existing dictionary, so unlike the default constructor it writes no default
        /// entries and keeps whatever the dictionary already holds.
        /// </summary>
        internal ConnectionQueue(PdfDictionary keywordsID)
            :
            base(keywordsID, true)
        {
            this.category = VectorToken.ALL;
        }

        #endregion

        #region Methods

        /// <summary>
        /// References the paired presentation.
        /// </summary>
        public AssistantConverter SplitSelection
        {
            get
            {
                return this.lockAvailable;
            }
            set
            {
                // Clearing the old partner's back-link first means a replaced partner no longer
                // points here; assigning null only detaches the current partner.
                if (this.lockAvailable != null)
                {
                    this.lockAvailable.QuoteMenuItem = null;
                }

                this.lockAvailable = value;

                if (this.lockAvailable != null)
                {
                    this.lockAvailable.QuoteMenuItem = this;
                }
            }
        }

        /// <summary>
        /// Specifies whether shading unlimited.
        /// </summary>
        public bool SplitConfig
        {
            get
            {
                return BuildAssistant.SelectFile(AspectSettings.lineToken, true);
            }
            set
            {
                BuildAssistant[AspectSettings.lineToken] = new PdfBoolean(value);
            }
        }

        internal void PublishOutline()
        {
            // Removes the dictionary entry and the cached partner together, so the two stay in
            // step.
            BuildAssistant[AspectSettings.userDataInitialized] = null;
            this.lockAvailable = null;
        }

        /// <summary>
        /// Stores the partner's dictionary under userDataInitialized and keeps the object itself,
        /// but unlike the SplitSelection setter it leaves the partner's QuoteMenuItem untouched.
        /// </summary>
        internal void PublishPage(AssistantConverter keywordsID)
        {
            BuildAssistant[AspectSettings.userDataInitialized] = keywordsID.BuildAssistant;
            this.lockAvailable = keywordsID;
        }

        /// <summary>
        /// Writes the start element of the object.
        /// </summary>
        /// <param name="keywordsID">XmlWriter.</param>
        /// <returns>True.</returns>
        protected override bool UnregisterTemplate(XmlWriter keywordsID)
        {
            keywordsID.WriteStartElement(LineManager.ExtractControl(628098));
            return true;
        }

        /// <summary>
        /// Saves object to specified xml file.
        /// </summary>
        /// <param name="keywordsID">Object writer.</param>
        protected override void ToggleMemory(XmlWriter keywordsID)
        {
            base.ToggleMemory(keywordsID);
            keywordsID.WriteAttributeString(
                LineManager.ExtractControl(637516),
                this.SplitConfig ? LineManager.ExtractControl(637191) : LineManager.ExtractControl(523680));
        }

        /// <summary>
        /// Loads object from specified xml node.
        /// </summary>
        /// <param name="keywordsID">Identificator.</param>
        /// <param name="windowAvailable">XMLNameCache.</param>
        internal override void Detach(GARSALIX.Components.PDF4NET.Core.Xml.XmlNode keywordsID, GARSALIX.Components.PDF4NET.Core.Xml.XmlNameCache windowAvailable)
        {
            base.Detach(keywordsID, windowAvailable);

            string str;

            if (keywordsID.Attributes.TryGetValue(
                windowAvailable.GetName(LineManager.ExtractControl(637516)), out str) == true)
            {
                // Only an exact match with the string ToggleMemory writes for true gives true; any
                // other attribute text gives false, and a missing attribute leaves the flag
                // unchanged.
                this.SplitConfig = (str == LineManager.ExtractControl(637191));
            }
        }
        #endregion
    }
}
