/*
 * Holds one dialog's configuration around an AddinType. The toolbar bytes, the application and the
 * insert and modify dates live in a nested EditorInfo, reached through
 * dialogSettings.ToggleAssistant.RebuildToolbar. Setters create any missing link in that chain,
 * while getters read through it only when the links exist. A separate SolutionService, baseNode,
 * mirrors the dialog key in EditPage. FormResolver stores this SolutionService next to the
 * settings node and uses EditPage to find and sort dialogs. Handlers are kept both in a field and
 * inside the settings node.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents a configuration for a specific dialog.
    /// </summary>
    public class IconEventArgs
    {

        #region Private Variable

        /// <summary>
        /// The dialog settings information.
        /// </summary>
        private AddinType dialogSettings;

        /// <summary>
        /// Dialog base information.
        /// </summary>
        private SolutionService baseNode;

        /// <summary>
        /// Handlers of the dialog.
        /// </summary>
        private EditorProvider handlers;

        /// <summary>
        /// Stores the pane document
        /// </summary>
        private PaneEditor paneDocument;

        #endregion

        #region Constructors

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public IconEventArgs()
        {
            // Builds the whole EditorInfo, ActivatorSettings and AddinType chain up front, so the
            // date and toolbar getters have something to read.
            EditorInfo info = new EditorInfo();
            ActivatorSettings activator = new ActivatorSettings();
            activator.RebuildToolbar = info;
            this.dialogSettings = new AddinType();
            this.dialogSettings.ToggleAssistant = activator;

            this.baseNode = new SolutionService();
            // One captured time makes the insert and modify dates of a new dialog equal.
            DateTime now = DateTime.Now;
            this.ToggleBitmap = now;
            this.IncreaseXmlFile = now;
        }

        /// <summary>
        /// Deserializator.
        /// </summary>
        /// <param name="fileOptions">Xml node of the dialog.</param>
        internal IconEventArgs(ConnectionList fileOptions)
        {
            // Loaded dialogs start with an empty SolutionService; FormResolver's constructor
            // replaces it with the stored one right after construction.
            this.baseNode = new SolutionService();

            this.dialogSettings = new AddinType(fileOptions);

            // Handlers are optional; without this key, OpenNetwork stays null.
            ConnectionList myNode = fileOptions[AspectSettings.previousWindow] as ConnectionList;
            if (myNode != null)
            {
                this.handlers = new EditorProvider(myNode);
            }

            // Loading keeps the stored insert and modify dates; only missing dates take the
            // current time.
            DateTime now = DateTime.Now;
            if (this.ToggleBitmap == DateTime.MinValue) this.ToggleBitmap = now;
            if (this.IncreaseXmlFile == DateTime.MinValue) this.IncreaseXmlFile = now;
        }

        /// <summary>
        /// Construct the class with the toolbar content.
        /// </summary>
        internal IconEventArgs(byte[] btContent) : this()
        {
            // this() runs first and stamps both dates. The BuildFile setter then stamps them again
            // with two separate DateTime.Now reads, so the two dates may differ slightly.
            this.BuildFile = btContent;
        }
        #endregion


        #region Internal Properties

        /// <summary>
        /// Gets or sets the dialog informations.
        /// </summary>
        internal AddinType ToggleDialog
        {
            get { return this.dialogSettings; }
            set { this.dialogSettings = value; }
        }

        /// <summary>
        /// Gets or sets the base informations.
        /// </summary>
        internal SolutionService ToggleAssistant
        {
            get  { return this.baseNode; }
            set  { this.baseNode = value; }
        }
        #endregion


        #region Public Properties

        /// <summary>
        /// Gets or sets the dialog toolbar as byte array.
        /// </summary>
        public byte[] BuildFile
        {
            get
            {
                // Reads the bytes only through the full nested chain; DeployEditor, ToggleBitmap
                // and IncreaseXmlFile guard their reads with the same test.
                byte[] result = null;

                int hasInfo;
                if (this.dialogSettings != null && this.dialogSettings.ToggleAssistant != null)
                    hasInfo = this.dialogSettings.ToggleAssistant.RebuildToolbar != null ? 1 : 0;
                else
                    hasInfo = QueueHelper.SearchFile(13220);

                if (hasInfo != 0)
                {
                    result = this.dialogSettings.ToggleAssistant.RebuildToolbar.SearchFile;
                }

                return result;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(LineManager.ExtractControl(2005));
                }

                // Missing links are created in order, outer to inner, so the setter also works
                // when the settings were never loaded.
                if (this.dialogSettings == null) this.dialogSettings = new AddinType();

                if (this.dialogSettings.ToggleAssistant == null) this.dialogSettings.ToggleAssistant = new ActivatorSettings();

                if (this.dialogSettings.ToggleAssistant.RebuildToolbar == null) this.dialogSettings.ToggleAssistant.RebuildToolbar = new EditorInfo();

                // Storing a toolbar counts as both an insert and a modification: both dates on the
                // EditorInfo are set to now.
                this.dialogSettings.ToggleAssistant.RebuildToolbar.SearchFile = value;
                this.dialogSettings.ToggleAssistant.RebuildToolbar.ToggleDialog = DateTime.Now;
                this.dialogSettings.ToggleAssistant.RebuildToolbar.ToggleAssistant = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets the dialog key.
        /// </summary>
        public string DeleteDomain
        {
            get  { return this.dialogSettings.RebuildToolbar; }
            set
            {
                // Writes only on change, and then stores the key in two places: the settings and
                // baseNode.EditPage. FormResolver reads EditPage for its lookup by key and for
                // sorting.
                if (value != this.DeleteDomain)
                {
                    this.dialogSettings.RebuildToolbar = value;
                    this.baseNode.EditPage = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the dialog application.
        /// </summary>
        public string DeployEditor
        {
            get
            {
                string result = null;

                if ((!(this.dialogSettings != null && this.dialogSettings.ToggleAssistant != null)
                    ? QueueHelper.SearchFile(13224)
                    : (this.dialogSettings.ToggleAssistant.RebuildToolbar != null ? 1 : 0)) != 0)
                {
                    result = this.dialogSettings.ToggleAssistant.RebuildToolbar.RebuildToolbar;
                }

                return result;
            }
            set
            {
                if (this.dialogSettings == null) this.dialogSettings = new AddinType();

                if (this.dialogSettings.ToggleAssistant == null) this.dialogSettings.ToggleAssistant = new ActivatorSettings();

                if (this.dialogSettings.ToggleAssistant.RebuildToolbar == null) this.dialogSettings.ToggleAssistant.RebuildToolbar = new EditorInfo();

                // Changing the application also updates the modify date, which is the EditorInfo
                // field that IncreaseXmlFile reads.
                this.dialogSettings.ToggleAssistant.RebuildToolbar.RebuildToolbar = value;
                this.dialogSettings.ToggleAssistant.RebuildToolbar.ToggleAssistant = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets the dialog title
        /// </summary>
        public string LoadOutline
        {
            get
            {
                return this.dialogSettings.ToggleDialog;
            }
            set
            {
                this.dialogSettings.ToggleDialog = value;
                // Changing the title also bumps the modify date.
                this.IncreaseXmlFile = DateTime.Now;
            }
        }

        /// <summary>
        /// Gets or sets the insert Date of the dialog
        /// </summary>
        public DateTime ToggleBitmap
        {
            get
            {
                // The insert date lives in EditorInfo.ToggleDialog and the modify date in
                // EditorInfo.ToggleAssistant. DateTime.MinValue is the fallback, and the
                // deserializing constructor treats it as missing.
                DateTime result = DateTime.MinValue;

                int hasInfo;
                if (this.dialogSettings != null && this.dialogSettings.ToggleAssistant != null)
                    hasInfo = this.dialogSettings.ToggleAssistant.RebuildToolbar != null ? 1 : 0;
                else
                    hasInfo = QueueHelper.SearchFile(13228);

                if (hasInfo != 0)
                {
                    result = this.dialogSettings.ToggleAssistant.RebuildToolbar.ToggleDialog;
                }

                return result;
            }
            set
            {
                if (this.dialogSettings == null) this.dialogSettings = new AddinType();

                if (this.dialogSettings.ToggleAssistant == null) this.dialogSettings.ToggleAssistant = new ActivatorSettings();

                if (this.dialogSettings.ToggleAssistant.RebuildToolbar == null) this.dialogSettings.ToggleAssistant.RebuildToolbar = new EditorInfo();

                this.dialogSettings.ToggleAssistant.RebuildToolbar.ToggleDialog = value;
            }
        }

        /// <summary>
        /// Gets or sets the modify Date of the component
        /// </summary>
        public DateTime IncreaseXmlFile
        {
            get
            {
                DateTime result = DateTime.MinValue;

                int hasInfo;
                if (this.dialogSettings != null && this.dialogSettings.ToggleAssistant != null)
                    hasInfo = this.dialogSettings.ToggleAssistant.RebuildToolbar != null ? 1 : 0;
                else
                    hasInfo = QueueHelper.SearchFile(13232);

                if (hasInfo != 0)
                {
                    result = this.dialogSettings.ToggleAssistant.RebuildToolbar.ToggleAssistant;
                }

                return result;
            }
            set
            {
                if (this.dialogSettings == null) this.dialogSettings = new AddinType();

                if (this.dialogSettings.ToggleAssistant == null) this.dialogSettings.ToggleAssistant = new ActivatorSettings();

                if (this.dialogSettings.ToggleAssistant.RebuildToolbar == null) this.dialogSettings.ToggleAssistant.RebuildToolbar = new EditorInfo();

                this.dialogSettings.ToggleAssistant.RebuildToolbar.ToggleAssistant = value;
            }
        }

        /// <summary>
        /// Gets or sets the Hanlder of the dialog.
        /// </summary>
        public EditorProvider OpenNetwork
        {
            get  { return this.handlers; }
            set
            {
                // Compares references. When it writes, it stores the handlers' dictionary in the
                // settings node under AspectSettings.previousWindow, or null for no handlers. This
                // is the key the deserializing constructor reads back.
                if ((this.handlers == value ? 1 : 0) == QueueHelper.SearchFile(13236))
                {
                    this.handlers = value;

                    if (this.handlers != null)
                    {
                        this.dialogSettings.SearchFile[AspectSettings.previousWindow] = this.handlers.ExtractControl;
                    }
                    else
                    {
                        this.dialogSettings.SearchFile[AspectSettings.previousWindow] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the pane document.
        /// </summary>
        public PaneEditor ListActivity
        {
            // The pane document is kept only in memory and is not written to any node.
            get { return this.paneDocument; }
            set { this.paneDocument = value; }
        }
        #endregion

    }
}
