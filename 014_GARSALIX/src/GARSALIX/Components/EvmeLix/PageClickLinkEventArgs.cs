using System;
using System.Windows.Forms;

using GARSALIX.Components.EvmeLix.Annotations;

namespace GARSALIX.Components.EvmeLix
{
    /// <summary>
    /// Event arguments class for the BeforeLinkExecute event.
    /// </summary>
    public class BeforeLinkExecuteEventArgs : EventArgs
    {
        #region Private Fields

        PDFLinkAnnotation link;

        /// <summary>
        /// Starts as false; a handler sets it to true to stop the link's action from running.
        /// </summary>
        bool cancel;

        #endregion // Private Fields

        #region Constructor

        /// <summary>
        /// BeforeLinkExecuteEventArgs constructor.
        /// </summary>
        /// <param name="link">Link witch will execute.</param>
        internal BeforeLinkExecuteEventArgs(PDFLinkAnnotation link)
            : base()
        {
            // Both fields are set here, and only Cancel can be changed afterwards by handlers.
            this.link = link;
            this.cancel = false;
        }

        #endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Returns the link, which will be executed.
        /// </summary>
        public PDFLinkAnnotation Link
        {
            // The link whose action is about to run; it is read-only so handlers cannot swap it.
            get { return this.link; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the event should be canceled.
        /// </summary>
        public bool Cancel
        {
            get { return this.cancel; }
            set { this.cancel = value; }
        }

        #endregion // Public Properties
    }

    /// <summary>
    /// Event arguments class for the AfterLinkExecute event.
    /// </summary>
    public class AfterLinkExecuteEventArgs : EventArgs
    {
        #region Private Fields

        /// <summary>
        /// Holds the link whose action has already run, so there is nothing to cancel.
        /// </summary>
        PDFLinkAnnotation link;

        #endregion // Private Fields

        #region Constructor

        /// <summary>
        /// AfterLinkExecuteEventArgs constructor.
        /// </summary>
        /// <param name="link">Executed link.</param>
        internal AfterLinkExecuteEventArgs(PDFLinkAnnotation link)
            : base()
        {
            // Stored as passed; the constructor is internal, so only the viewer raises this event.
            this.link = link;
        }

        #endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Returns the link.
        /// </summary>
        public PDFLinkAnnotation Link
        {
            get { return this.link; }
        }

        #endregion // Public Properties
    }
}
