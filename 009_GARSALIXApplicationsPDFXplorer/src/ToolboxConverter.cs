/*
 * A mutable two-dimensional point. AspectOptions reads and writes its internal x and y fields
 * directly, while outside code uses the DisposeTreeNode and UncheckView properties.
 */
using System;
using System.Globalization;

namespace GARSALIX.Applications.PDFXplorer
{
    public class ToolboxConverter
    {
        internal double x;
        internal double y;

        public ToolboxConverter()
        {
            // Default coordinates come from lookups, not from C#'s default 0.0.
            this.x = AspectSettings.AllocateQueue(1426054);
            this.y = AspectSettings.AllocateQueue(1426062);
        }

        public ToolboxConverter(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public ToolboxConverter(ToolboxConverter point)
        {
            // The copy constructor rejects null and copies both coordinates; later changes to
            // either point do not affect the other.
            if(point == null)
                throw new ArgumentNullException("point");

            x = point.x;
            y = point.y;
        }

        public double DisposeTreeNode
        {
            get { return x; }
            set { x = value; }
        }

        public double UncheckView
        {
            get { return y; }
            set { y = value; }
        }

        public override string ToString()
        {
            // The invariant culture keeps '.' as the decimal separator whatever the thread culture
            // is, so x=1.5 and y=2 print as "X = 1.5, Y = 2".
            return string.Format(CultureInfo.InvariantCulture, "X = {0}, Y = {1}", new object[] {
                x,
                y});
        }
    }
}
