namespace GARSALIX.Applications.PDFXplorer
{
    using System;

    /// <summary>
    /// Holds a collection of named controls in a property store.
    /// </summary>
    public class DiskFactory
    {
        private PdfDictionary keywordsID = null;

        /// <summary>
        /// Initializes an instance of DiskFactory.
        /// </summary>
        public DiskFactory()
        {
            // A default instance stores into a ReferenceManager, while the internal constructor
            // accepts any PdfDictionary.
            this.keywordsID = new ReferenceManager();
        }
        /// <summary>
        /// Initializes an instance of DiskFactory.
        /// </summary>
        internal DiskFactory(PdfDictionary keywordsID)
        {
            this.keywordsID = keywordsID;
        }

        /// <summary>
        /// Gets the ControlCollection for this DiskFactory.
        /// </summary>
        public PdfDictionary ExtractControl
        {
            get
            {
                return this.keywordsID;
            }
        }

        /// <summary>
        /// Registers a control under the specified name.
        /// </summary>
        public void SearchFile(string keywordsID, MenuInvoker windowAvailable)
        {
            if (string.IsNullOrEmpty(keywordsID))
            {
                throw new System.ArgumentNullException("ControlCollection.Add");
            }
            if (windowAvailable == null)
            {
                throw new System.ArgumentNullException("ControlCollection.Add");
            }
            // Names are trimmed, prefixed with "&" and converted, so " Open" and "&Open" resolve
            // to the same key.
            keywordsID = keywordsID.Trim();
            if (keywordsID.StartsWith("&") == false)
            {
                keywordsID = "&" + keywordsID;
            }
            keywordsID = ToolboxSettings.ToggleAssistant(keywordsID, true);
            // The control's own store is linked under the name, so later edits to the control
            // appear here.
            this.keywordsID[keywordsID] = (PdfObject)windowAvailable.JoinEmulator;
        }
        /// <summary>
        /// Registers a control under the specified name.
        /// </summary>
        public void SearchFile(string keywordsID, DomainTree windowAvailable)
        {
            if (string.IsNullOrEmpty(keywordsID))
            {
                throw new System.ArgumentNullException("ControlCollection.Add");
            }
            if (windowAvailable == null)
            {
                throw new System.ArgumentNullException("ControlCollection.Add");
            }
            keywordsID = keywordsID.Trim();
            if (keywordsID.StartsWith("&") == false)
            {
                keywordsID = "&" + keywordsID;
            }
            keywordsID = ToolboxSettings.ToggleAssistant(keywordsID, true);
            this.keywordsID[keywordsID] = windowAvailable.ExtractControl;
        }
        /// <summary>
        /// Removes the control with the specified name.
        /// </summary>
        public void RebuildToolbar(string keywordsID)
        {
            if (string.IsNullOrEmpty(keywordsID))
            {
                throw new System.ArgumentNullException("ControlCollection.Remove");
            }
            keywordsID = keywordsID.Trim();
            if (keywordsID.StartsWith("&") == false)
            {
                keywordsID = "&" + keywordsID;
            }
            // The name is normalised the same way as in SearchFile, so removal finds the key that
            // was added.
            keywordsID = ToolboxSettings.ToggleAssistant(keywordsID, true);
            this.keywordsID.ExitIcon(keywordsID);
        }
        /// <summary>
        /// Copies the control names of the collection to a new string array.
        /// </summary>
        public string[] ToggleDialog()
        {
            string[] menuControls = this.keywordsID.HideNode;
            for (int i = 0; i < menuControls.Length; i++)
            {
                // Removes the leading ampersand added at registration. This assumes every stored
                // key is prefixed and non-empty.
                menuControls[i] = menuControls[i].Substring(1);
            }
            return menuControls;
        }
    }
}
