using System;


using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Forms;

namespace GARSALIX.Components.EvmeLix
{
    /// <summary>
    /// Event arguments class for the BeforeAnnotationAdd event.
    /// </summary>
    public class BeforeAnnotationAddEventArgs : EventArgs
    {
        #region Private Fields

        private PDFAnnotation annotation;

        /// <summary>
        /// Starts as false, so the annotation is added unless a handler cancels it.
        /// </summary>
        private bool cancel;

        #endregion // Private Fields

        #region Constructor

        /// <summary>
        /// BeforeAnnotationAddEventArgs constructor.
        /// </summary>
        /// <param name="annotation">Adding annotation.</param>
        internal BeforeAnnotationAddEventArgs(PDFAnnotation annotation)
            : base()
        {
            // Every new argument set begins uncancelled.
            this.cancel = false;
            this.annotation = annotation;
        }

        #endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Meturns information about the adding annotation.
        /// </summary>
        public PDFAnnotation Annotation
        {
            // The annotation about to be added; handlers can inspect it before deciding to cancel.
            get { return this.annotation; }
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
}
