/*
 * Carries the data for an event raised while a piece of flow content is drawn. The page and
 * content are fixed when the object is built. The three bounds rectangles are filled in afterwards
 * through internal setters, so handlers outside the assembly can only read them.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	public class PDFFlowContentDrawEventArgs : EventArgs
	{
        private PDFPage page;
        private PDFFlowContent content;
        private PDFDisplayRectangle contentBounds;
        private PDFDisplayRectangle contentInnerBounds;
        private PDFDisplayRectangle contentOuterBounds;

        /// <summary>
        /// Only page and content are taken here; the bounds properties keep their default value
        /// until code in this assembly assigns them.
        /// </summary>
        internal PDFFlowContentDrawEventArgs(PDFPage page, PDFFlowContent content)
		{
			this.page = page;
            this.content = content;
        }

        public PDFPage Page
        {
            get { return page; }
        }

        public PDFFlowContent Content
        {
            get { return content; }
        }

        public PDFDisplayRectangle ContentBounds
        {
            get { return contentBounds; }
            internal set { contentBounds = value; }
        }

        public PDFDisplayRectangle ContentInnerBounds
        {
            get { return contentInnerBounds; }
            internal set { contentInnerBounds = value; }
        }

        public PDFDisplayRectangle ContentOuterBounds
        {
            get { return contentOuterBounds; }
            internal set { contentOuterBounds = value; }
        }
    }
}
