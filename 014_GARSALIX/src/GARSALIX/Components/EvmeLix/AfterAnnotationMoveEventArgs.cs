using System;

using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Forms;

namespace GARSALIX.Components.EvmeLix
{
    /// <summary>
    /// Event arguments class for the AfterAnnotationMove event.
    /// </summary>
    public class AfterAnnotationMoveEventArgs : EventArgs
    {
        #region Private Fields

        /// <summary>
        /// The annotation in its moved state; the event is raised after the move, so nothing can be
        /// cancelled.
        /// </summary>
        private PDFAnnotation annotation;

        #endregion // Private Fields

        #region Constructor

        /// <summary>
        /// AfterAnnotationMoveEventArgs constructor.
        /// </summary>
        /// <param name="annotation">Annotation witch was moved.</param>
        internal AfterAnnotationMoveEventArgs(PDFAnnotation annotation)
            : base()
        {
            // Stored as passed; the constructor is internal, so only the viewer raises this event.
            this.annotation = annotation;
        }

        #endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Returns the moved annotation.
        /// </summary>
        public PDFAnnotation Annotation
        {
            get { return this.annotation; }
        }

        #endregion // Public Properties
    }
}
