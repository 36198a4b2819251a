using System;
using System.Threading;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Creates compositions.
    /// </summary>
    internal class TreeNodeList
    {
        #region PRIVATE FIELDS

        private SynchronizationContext keywordsID;
        private FileLayout windowAvailable;
        private AssistantConverter firstCategory;
        private ImageScope lastHandler;
        private Exception previousLock;
        private bool uriSet;
        #endregion

        #region INTERNAL CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the TreeNodeList class.
        /// </summary>
        /// <param name="keywordsID">The keywordsID.</param>
        /// <param name="windowAvailable">The windowAvailable.</param>
        /// <param name="firstCategory">The firstCategory.</param>
        /// <param name="lastHandler">The lastHandler.</param>
        internal TreeNodeList(SynchronizationContext keywordsID, FileLayout windowAvailable, AssistantConverter firstCategory, ImageScope lastHandler)
        {
            this.keywordsID = keywordsID;
            this.windowAvailable = windowAvailable;
            this.firstCategory = firstCategory;
            this.lastHandler = lastHandler;
            // The completion flag starts from a looked-up value; the caller sets it and the
            // exception after the request runs.
            this.uriSet = QueueHelper.SearchFile(49037) != 0;
        }

        #endregion

        #region INTERNAL PROPERTIES

        /// <summary>
        /// Gets the synchronization context.
        /// </summary>
        internal SynchronizationContext BuildFile
        {
            get
            {
                return this.keywordsID;
            }
        }

        /// <summary>
        /// Gets the file layout.
        /// </summary>
        internal FileLayout DeleteDomain
        {
            get
            {
                return this.windowAvailable;
            }
        }

        /// <summary>
        /// Gets the event store.
        /// </summary>
        internal AssistantConverter DeployEditor
        {
            get
            {
                return this.firstCategory;
            }
        }

        /// <summary>
        /// Gets the image processor.
        /// </summary>
        internal ImageScope LoadOutline
        {
            get
            {
                return this.lastHandler;
            }
        }

        /// <summary>
        /// Gets or sets the exception occurred while running the asynchronous request.
        /// </summary>
        internal Exception ToggleBitmap
        {
            get
            {
                return this.previousLock;
            }
            set
            {
                this.previousLock = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the request was successfully completed.
        /// </summary>
        internal bool IncreaseXmlFile
        {
            get
            {
                return this.uriSet;
            }
            set
            {
                this.uriSet = value;
            }
        }

        #endregion
    }
}
