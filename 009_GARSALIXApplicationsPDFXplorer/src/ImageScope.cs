using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Result context container.
    /// </summary>
    internal class ImageScope
    {
        #region PRIVATE FIELDS

        private StubProvider keywordsID;
        private List<StubProvider> windowAvailable;
        private XmlFileContext firstCategory;
        private bool lastHandler;
        #endregion

        #region INTERNAL CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the ImageScope class.
        /// </summary>
        /// <param name="keywordsID">The keywordsID.</param>
        /// <param name="windowAvailable">The windowAvailable.</param>
        internal ImageScope(StubProvider keywordsID, int windowAvailable)
        {
            this.keywordsID = keywordsID;
            // The initial list capacity is the given count multiplied by a looked-up factor, so a
            // negative product throws.
            this.windowAvailable = new List<StubProvider>(windowAvailable * QueueHelper.SearchFile(49033));
        }

        #endregion

        #region INTERNAL PROPERTIES

        /// <summary>
        /// Gets the active dialog.
        /// </summary>
        /// <value>
        /// Active dialog.
        /// </value>
        internal StubProvider ToggleDialog
        {
            get
            {
                return this.keywordsID;
            }
        }

        /// <summary>
        /// Gets the ToggleAssistant.
        /// </summary>
        /// <value>
        /// ToggleAssistant.
        /// </value>
        internal List<StubProvider> ToggleAssistant
        {
            get
            {
                return this.windowAvailable;
            }
        }

        /// <summary>
        /// Gets or sets the default file.
        /// </summary>
        /// <value>
        /// Default file.
        /// </value>
        internal XmlFileContext BuildFile
        {
            get
            {
                return this.firstCategory;
            }
            set
            {
                this.firstCategory = value;
            }
        }


        /// <summary>
        /// Gets a value indicating whether XmlDoc is dirty (changed).
        /// </summary>
        /// <value>
        ///   <c>true</c> if XmlDoc is dirty; otherwise, <c>false</c>.
        /// </value>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool DeleteDomain
        {
            get
            {
                return this.lastHandler;
            }
        }

        #endregion

        #region INTERNAL METHODS

        /// <summary>
        /// Does the compositions.
        /// </summary>
        internal void DeployEditor()
        {
            // The dirty flag is reset before the lists are changed.
            this.lastHandler = QueueHelper.SearchFile(49013) != 0;
            DeploymentDesigner p = this.keywordsID.SearchFile;
            while (p.reasonList != null) p = p.reasonList;
            p.reasonList = new DeploymentDesigner((ContextTree)QueueHelper.SearchFile(49017));
            for (int i = QueueHelper.SearchFile(49021); i < this.windowAvailable.Count; i += QueueHelper.SearchFile(49029))
            {
                // Null entries in the list are skipped; every other entry gets a new node appended
                // at its chain's tail.
                if (this.windowAvailable[i] != null)
                {
                    p = this.windowAvailable[i].SearchFile;
                    while (p.reasonList != null) p = p.reasonList;
                    p.reasonList = new DeploymentDesigner((ContextTree)QueueHelper.SearchFile(49025));
                }
            }
        }

        #endregion
    }
}
