using System.Drawing;

namespace GARSALIX.Components.EvmeLix
{
    using Point = System.Drawing.Point; // the renderer declares a global Point
    /// <summary>
    /// Class that stores a two dimensional point.
    /// </summary>
    internal class DoublePoint
    {
        private double x;
        private double y;

        /// <summary>
        /// A new point starts at (0, 0).
        /// </summary>
        internal DoublePoint()
        {
            this.x = 0;
            this.y = 0;
        }

        /// <summary>
        /// The float coordinates are widened to double.
        /// </summary>
        internal DoublePoint(PointF point)
        {
            this.x = point.X;
            this.y = point.Y;
        }

        /// <summary>
        /// The integer coordinates are converted to double.
        /// </summary>
        internal DoublePoint(Point point)
        {
            this.x = point.X;
            this.y = point.Y;
        }

        internal DoublePoint(double x, double y)
        {
            this.x=x;
            this.y=y;
        }

        /// <summary>
        /// Gets or sets the x-coordinate of this point.
        /// </summary>
        internal double X
        {
            get { return this.x; }
            set { this.x = value; }
        }

        /// <summary>
        /// Gets or sets the y-coordinate of this point.
        /// </summary>
        internal double Y
        {
            get { return this.y; }
            set { this.y = value; }
        }
    }
}
