using System;
using GARSALIX.Components.PDFRender4NET.Exceptions;

namespace GARSALIX.Components.PDFRender4NET
{
    /// <summary>
    /// Passed to handlers when a page fails to render; a handler sets Cancel to ask for rendering
    /// to stop.
    /// </summary>
    public class PageRenderingErrorEventArgs : EventArgs
    {
        #region Fields

        private bool _Cancel;
        private int _PageNumber;
        private PDFPageRenderingError _PageRenderingError;
        private string _ErrorMessage;

        #endregion

        #region Instance Constructors

        /// <summary>
        /// PageRenderingErrorEventArgs Constructor
        /// </summary>
        public PageRenderingErrorEventArgs(int pageNumber, PDFPageRenderingError pageRenderingError, string errorMessage)
        {
            this._PageNumber = pageNumber;
            this._PageRenderingError = pageRenderingError;
            // Cancel starts false, so rendering continues unless a handler asks otherwise.
            this._Cancel = false;
            this._ErrorMessage = errorMessage;
        }
        #endregion

        #region Instance Properties

        /// <summary>
        /// Gets or sets the cancel flag.
        /// </summary>
        public bool Cancel
        {
            get { return this._Cancel; }
            set { this._Cancel = value; }
        }

        /// <summary>
        /// Gets current page number
        /// </summary>
        public int PageNumber
        {
            get { return this._PageNumber; }
            // Only code in the same assembly can change the page number after construction.
            internal set { this._PageNumber = value; }
        }

        /// <summary>
        /// Gets the pdf page rendering error code, see GARSALIX.Components.PDFRender4NET.Exceptions.PDFPageRenderingError
        /// </summary>
        public PDFPageRenderingError PageRenderingError
        {
            get { return this._PageRenderingError; }
        }

        /// <summary>
        /// Gets a message describes the page rendering error
        /// </summary>
        public string ErrorMessage
        {
            get { return this._ErrorMessage; }
        }


        #endregion
    }
}
