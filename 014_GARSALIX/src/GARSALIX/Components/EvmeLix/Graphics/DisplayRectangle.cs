/*
 * A mutable rectangle in double precision, with its origin at Left and Top. It offers point and
 * rectangle hit tests and converts to and from System.Drawing.RectangleF. The Width and Height
 * setters reject negative values, but the constructors store whatever they are given. Both hit
 * tests treat the edges as inside, so a point on the border or a rectangle that only touches
 * counts as a hit.
 */
using System;
using System.Drawing;

namespace GARSALIX.Components.EvmeLix.Graphics
{
    public class DisplayRectangle
    {
        private double left;
        private double top;
        private double width;
        private double height;

        /// <summary>
        /// Main constructor.
        /// </summary>
        public DisplayRectangle()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DisplayRectangle(double left, double top, double width, double height)
        {
            // The values are stored directly, so the negative-size check in the Width and Height
            // setters does not run here.
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public DisplayRectangle(RectangleF rectangle)
        {
            // RectangleF.Left and Top are its X and Y, and the float values widen to double.
            left = rectangle.Left;
            top = rectangle.Top;
            width = rectangle.Width;
            height = rectangle.Height;
        }

        /// <summary>
        /// Left.
        /// </summary>
        public double Left
        {
            get { return left; }
            set { left = value; }
        }

        /// <summary>
        /// Top.
        /// </summary>
        public double Top
        {
            get { return top; }
            set { top = value; }
        }

        /// <summary>
        /// Width.
        /// </summary>
        public double Width
        {
            get { return width; }
            set
            {
                // Zero passes, so an empty rectangle is allowed; only negative values throw.
                if (value < 0.0F)
                    throw new ArgumentOutOfRangeException("Width cannot be less than zero.");
                width = value;
            }
        }

        /// <summary>
        /// Height.
        /// </summary>
        public double Height
        {
            get { return height; }
            set
            {
                if (value < 0.0F)
                    throw new ArgumentOutOfRangeException("Height cannot be less than zero.");
                height = value;
            }
        }

        /// <summary>
        /// Determines whether the given position is in a rectangle.
        /// </summary>
        public bool Contains(double x, double y)
        {
            bool result = false;

            // All four edges are inclusive. For example, with Left 10 and Width 5, x = 15 is
            // inside and x = 15.01 is not.
            result = x >= left && x <= this.left + this.width &&
                y >= top && y <= this.top + this.height;

            return result;
        }

        /// <summary>
        /// Determines if this rectangle intersects with rect.
        /// </summary>
        public bool Intersects(DisplayRectangle displayRect)
        {
            bool result = false;
            // A null argument gives false rather than throwing.
            if (displayRect != null)
            {
                // Rectangles whose edges only touch count as intersecting. For example, this
                // rectangle at Left 0 with Width 10 and another at Left 10 with Width 5 give 10 <=
                // 10 and 15 >= 0, so the result is true.
                result = displayRect.Left <= Left + Width && displayRect.Left + displayRect.Width >= Left && displayRect.Top <= Top + Height && displayRect.Top + displayRect.Height >= Top;
            }

            return result;
        }

        /// <summary>
        /// Converts the attributes of this rectangle to a human-readable string.
        /// </summary>
        public override String ToString()
        {
            // The invariant culture keeps the decimal point fixed, and the format shows up to six
            // decimals with no trailing zeros. For example, left 1.5, top 0, width 10 and height
            // 2.25 give "[L:1.5 T:0 W:10 H:2.25]".
            return String.Format(System.Globalization.CultureInfo.InvariantCulture,
                "[L:{0:0.######} T:{1:0.######} W:{2:0.######} H:{3:0.######}]",
                left, top, width, height);
        }

        #region Compatibility

        internal RectangleF ToRectangleF()
        {
            // Each double is narrowed to float, so precision beyond float range is lost.
            return new RectangleF((float)left, (float)top, (float)width, (float)height);
        }
        #endregion
    }
}
