using System;

using GARSALIX.Components.EvmeLix.Annotations;

namespace GARSALIX.Components.EvmeLix
{
    /// <summary>
    /// Event arguments class for the AfterAnnotationAdd event.
    /// </summary>
    public class AfterAnnotationAddEventArgs : EventArgs
    {
        #region Private Fields

        /// <summary>
        /// The annotation after it has been added; there is no cancel, because the add is already
        /// done.
        /// </summary>
        private PDFAnnotation annotation;

        #endregion // Private Fields

        #region Constructor

        /// <summary>
        /// AfterAnnotationAddEventArgs constructor.
        /// </summary>
        /// <param name="annotation">Added annotation.</param>
        internal AfterAnnotationAddEventArgs(PDFAnnotation annotation) : base()
        {
            // Stored as passed; the constructor is internal, so only the viewer creates these
            // arguments.
            this.annotation = annotation;
        }

        #endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Meturns information about the added annotation.
        /// </summary>
        public PDFAnnotation Annotation
        {
            get { return annotation; }
        }

        #endregion // Public Properties
    }
}
