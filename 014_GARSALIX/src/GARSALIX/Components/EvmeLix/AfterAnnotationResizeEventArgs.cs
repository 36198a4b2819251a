using System;

using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Forms;

namespace GARSALIX.Components.EvmeLix
{
    /// <summary>
    /// Event arguments class for the AfterAnnotationResize event.
    /// </summary>
    public class AfterAnnotationResizeEventArgs : EventArgs
    {
        #region Private Fields

        /// <summary>
        /// The annotation in its resized state; the event is raised after the resize, so there is
        /// no cancel.
        /// </summary>
        private PDFAnnotation annotation;

        #endregion // Private Fields

        #region Constructor

        /// <summary>
        /// AfterAnnotationResizeEventArgs constructor.
        /// </summary>
        /// <param name="annotation">Annotation witch was resized</param>
        internal AfterAnnotationResizeEventArgs(PDFAnnotation annotation)
            : base()
        {
            // Stored as passed; the constructor is internal, so only the viewer raises this event.
            this.annotation = annotation;
        }

        #endregion // Constructor

        #region Public Properties

        /// <summary>
        /// Returns the resized annotation.
        /// </summary>
        public PDFAnnotation Annotation
        {
            get { return this.annotation; }
        }

        #endregion // Public Properties
    }
}
