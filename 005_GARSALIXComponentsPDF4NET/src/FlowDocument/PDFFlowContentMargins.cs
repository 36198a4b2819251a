/*
 * Holds four margin values as doubles. Each constructor ends up setting the same four fields,
 * whether the margins are zero, uniform, per-side or copied, and every side stays writable
 * afterwards.
 */
using System;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	public class PDFFlowContentMargins
	{
        private double left;
        private double right;
        private double top;
        private double bottom;

        /// <summary>
        /// Chains to the uniform constructor, giving 0 on every side.
        /// </summary>
        public PDFFlowContentMargins()
            : this(0)
        {
        }

        public PDFFlowContentMargins(double margins)
            : this(margins, margins, margins, margins)
        {            
        }

        /// <summary>
        /// Argument order is left, right, top, bottom, so (1, 2, 3, 4) yields Top 3. No range check
        /// is made, so negative values are stored as given.
        /// </summary>
        public PDFFlowContentMargins(double left, double right, double top, double bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        /// <summary>
        /// The values are doubles, so changing either object later leaves the other unchanged; a
        /// null source throws ArgumentNullException.
        /// </summary>
        public PDFFlowContentMargins(PDFFlowContentMargins margins)
        {
            if (margins == null)
            {
                throw new ArgumentNullException("margins");
            }
            this.left = margins.left;
            this.right = margins.right;
            this.top = margins.top;
            this.bottom = margins.bottom;
        }

        public double Left
        {
            get { return left; }
            set { left = value; }
        }

        public double Right
        {
            get { return right; }
            set { right = value; }
        }

        public double Top
        {
            get { return top; }
            set { top = value; }
        }

        public double Bottom
        {
            get { return bottom; }
            set { bottom = value; }
        }
    }
}
