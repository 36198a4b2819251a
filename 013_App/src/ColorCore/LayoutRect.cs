/*
 * Axis-aligned rectangle stored as left, top, width and height in doubles. It offers inclusive
 * containment and intersection tests and converts to a GDI+ RectangleF. The Width and Height
 * setters reject negative values, but the constructors copy their arguments without that check.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace ColorCore
{
    internal class LayoutRect
    {
        #region Fields (4)

        private double left;
        private double top;
        private double width;
        private double height;

        #endregion

        #region Constructors (4)

        /// <summary>
        /// Leaves all four values at 0.
        /// </summary>
        public LayoutRect()
        {
        }

        public LayoutRect(double left, double top, double width, double height)
        {
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
        }

        public LayoutRect(RectangleF rect)
        {
            this.left = rect.Left;
            this.top = rect.Top;
            this.width = rect.Width;
            this.height = rect.Height;
        }

        public LayoutRect(Rectangle rect)
        {
            this.left = rect.Left;
            this.top = rect.Top;
            this.width = rect.Width;
            this.height = rect.Height;
        }
        #endregion

        #region Methods (4)

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "[L:{0:0.######} T:{1:0.######} W:{2:0.######} H:{3:0.######}]", new object[] { this.left, this.top, this.width, this.height });
        }

        public bool Contains(double x, double y)
        {
            // Edges count as inside: for (0, 0, 10, 10) the point (10, 10) is contained.
            return ((((x >= this.left) && (x <= (this.left + this.width))) && (y >= this.top)) && (y <= (this.top + this.height)));
        }

        public bool IntersectsWith(LayoutRect other)
        {
            // A null rectangle never intersects.
            bool flag = false;
            if (other != null)
            {
                // Inclusive comparisons make rectangles that only share an edge intersect: (0, 0,
                // 10, 10) and (10, 0, 5, 5) return true.
                flag = (((other.Left <= (this.Left + this.Width)) && ((other.Left + other.Width) >= this.Left)) && (other.Top <= (this.Top + this.Height))) && ((other.Top + other.Height) >= this.Top);
            }
            return flag;
        }

        internal RectangleF ToRectangleF()
        {
            // Narrowing to float can lose precision for large or finely fractional values.
            return new RectangleF((float)this.left, (float)this.top, (float)this.width, (float)this.height);
        }

        #endregion

        #region Properties (4)

        public double Height
        {
            get
            {
                return this.height;
            }
            set
            {
                // Negative heights throw; zero is allowed.
                if (value < 0.0)
                {
                    throw new ArgumentOutOfRangeException("Height cannot be less than zero.");
                }
                this.height = value;
            }
        }

        public double Left
        {
            get
            {
                return this.left;
            }
            set
            {
                this.left = value;
            }
        }

        public double Top
        {
            get
            {
                return this.top;
            }
            set
            {
                this.top = value;
            }
        }

        public double Width
        {
            get
            {
                return this.width;
            }
            set
            {
                // Negative widths throw; zero is allowed and gives a rectangle that contains only
                // points on its left edge.
                if (value < 0.0)
                {
                    throw new ArgumentOutOfRangeException("Width cannot be less than zero.");
                }
                this.width = value;
            }
        }

        #endregion 
    }
}
