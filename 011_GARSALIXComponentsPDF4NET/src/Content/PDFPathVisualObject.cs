/*
 * Models vector paths read from a content stream. Each PDFPathItem holds one path-construction
 * operator with its points and can write itself back as PDF operator text. PDFPathItemCollection
 * exposes a read-only list of these items. PDFPathVisualObject pairs that list with the fill mode,
 * pen, brush and clipping flag, computes bounds from the stored points and joins the items' text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Globalization;

using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// One path segment: the operator kind plus the points it needs. ToString reads one point for
    /// MoveTo and LineTo, two for Rectangle, VCurveTo and YCurveTo, three for CCurveTo and none for
    /// CloseSubpath.
    /// </summary>
    public class PDFPathItem
    {
        PDFPathItemType type;
        PDFPoint[] points;

        internal PDFPathItem(PDFPathItemType type)
        {
            this.type = type;
        }

        /// <summary>
        /// Copy constructor: each point is rebuilt from its X and Y, so the new item shares neither
        /// the source's array nor its point objects; a source with null Points leaves the copy's
        /// points null.
        /// </summary>
        internal PDFPathItem(PDFPathItem item)
        {
            this.type = item.Type;
            if (item.Points != null)
            {
                points = new PDFPoint[item.Points.Length];
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = new PDFPoint(item.Points[i].X, item.Points[i].Y);
                }
            }
        }

        public PDFPathItemType Type
        {
            get
            {
                return type;
            }
        }

        public PDFPoint[] Points
        {
            get
            {
                return points;
            }
            internal set
            {
                points = value;
            }
        }

        public override string ToString()
        {
            string pathItem = null;

            switch (type)
            {
                case PDFPathItemType.MoveTo:
                    // Invariant culture keeps the decimal separator a period whatever the thread
                    // culture, as PDF number syntax requires; each operator line ends with CR LF.
                    pathItem = String.Format(CultureInfo.InvariantCulture, "{0} {1} m\r\n", points[0].X, points[0].Y);
                    break;

                case PDFPathItemType.LineTo:
                    pathItem = String.Format(CultureInfo.InvariantCulture, "{0} {1} l\r\n", points[0].X, points[0].Y);
                    break;

                case PDFPathItemType.Rectangle:
                    // Rectangle points hold two opposite corners, but the operator takes an origin
                    // and a size, so width and height are differences; corners (10, 20) and (50,
                    // 80) give "10 20 40 60 re".
                    pathItem = String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} re\r\n", points[0].X, points[0].Y, points[1].X - points[0].X, points[1].Y - points[0].Y);
                    break;

                case PDFPathItemType.CCurveTo:
                    pathItem = String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5} c\r\n", points[0].X, points[0].Y, points[1].X, points[1].Y, points[2].X, points[2].Y);
                    break;

                case PDFPathItemType.VCurveTo:
                    pathItem = String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} v\r\n", points[0].X, points[0].Y, points[1].X, points[1].Y);
                    break;

                case PDFPathItemType.YCurveTo:
                    pathItem = String.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} y\r\n", points[0].X, points[0].Y, points[1].X, points[1].Y);
                    break;

                case PDFPathItemType.CloseSubpath:
                    pathItem = "h\r\n";
                    break;
            }

            // A type not handled by the switch leaves the result null.
            return pathItem;
        }
    }

    /// <summary>
    /// Read-only wrapper over the list passed in; the list is not copied, so changes made through
    /// other references to it still show.
    /// </summary>
    public class PDFPathItemCollection : ReadOnlyCollection<PDFPathItem>
    {
        /// <param name="path">path object collection</param>
        internal PDFPathItemCollection(IList<PDFPathItem> path) : base(path) { }
    }

    public class PDFPathVisualObject : PDFVisualObject
    {
        PDFPathItemCollection path;
        PDFFillMode fillMode;
        PDFPen pen = null;
        PDFBrush brush = null;
        bool isClippingPath = false;

        internal PDFPathVisualObject(PDFContentStreamContainer owner) : base(owner) { }

        public PDFPathItemCollection PathItems
        {
            get
            {
                return path;
            }
            internal set
            {
                path = value;
            }
        }

        public PDFFillMode FillMode
        {
            get
            {
                return fillMode;
            }
            internal set
            {
                fillMode = value;
            }
        }

        public PDFPen Pen
        {
            get
            {
                return pen;
            }
            internal set
            {
                pen = value;
            }
        }

        public PDFBrush Brush
        {
            get
            {
                return brush;
            }
            internal set
            {
                brush = value;
            }
        }

        public bool IsClippingPath
        {
            get
            {
                return isClippingPath;
            }
            internal set
            {
                isClippingPath = value;
            }
        }

        public override PDFDisplayRectangle DisplayBounds
        {
            get
            {
                // Start from inverted extremes so that the first point seen replaces all four
                // values.
                double minX = double.MaxValue, minY = double.MaxValue, maxX = double.MinValue, maxY = double.MinValue;

                // A path with no items, or with one item that has no points (such as a lone
                // CloseSubpath), gets a zero-sized box at the origin before any pen widening.
                if (path.Count == 0 || (path.Count == 1 && path[0].Points == null))
                {
                    maxY = maxX = minY = minX = 0;
                }
                else
                {
                    for (int i = 0; i < path.Count; i++)
                    {
                        PDFPoint[] points = path[i].Points;
                        // Items with null Points are skipped, so they add nothing to the bounds.
                        if (points != null)
                        {
                            for (int j = 0; j < points.Length; j++)
                            {
                                if (minX > points[j].X)
                                    minX = points[j].X;

                                if (minY > points[j].Y)
                                    minY = points[j].Y;

                                if (maxX < points[j].X)
                                    maxX = points[j].X;

                                if (maxY < points[j].Y)
                                    maxY = points[j].Y;
                            }
                        }
                    }

                }

                // Half the pen width is added on each side because a stroke straddles the path;
                // points spanning x 0 to 100 with a pen of width 4 give minX -2 and width 104.
                if (pen != null)
                {
                    minX -= pen.Width / 2.0;
                    minY -= pen.Width / 2.0;
                    maxX += pen.Width / 2.0;
                    maxY += pen.Width / 2.0;
                }

                return new PDFDisplayRectangle(minX, minY, maxX - minX, maxY - minY);
            }
        }


        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < path.Count; i++)
            {
                // Each item's text already ends with CR LF, so this extra CR LF leaves a blank
                // line between items.
                builder.Append(path[i].ToString() + "\r\n");
            }


            return builder.ToString();
        }
    }
}
