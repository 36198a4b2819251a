/*
 * Models a vector path read from a content stream. Each PDFPathItem holds one path construction
 * step and its operand points. PDFPathVisualObject groups those steps in a read-only collection,
 * together with the fill mode, pen, brush and clipping flag. Each item renders either as readable
 * text or as a PDF path operator (m, l, re, c, v, y, h), with invariant-culture numbers of up to
 * six decimals, and the visual object joins the items one per CRLF-terminated line. Display bounds
 * are the extremes of every item's points, widened by half the pen width when a pen is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using System.Globalization;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Content {
    /// <summary>
    /// The PDF path item class.
    /// </summary>
    public class PDFPathItem {
        // Item type.
        private PDFPathItemType type;
        // Array of points.
        private PDFPoint[] points;

        /// <summary>
        /// Points stay null here and are assigned later through the internal Points setter; only
        /// the CloseSubpath branches of ToString and ToPdfOperator never read them.
        /// </summary>
        internal PDFPathItem(PDFPathItemType type) {
            this.type = type;
        }

        /// <summary>
        /// Copies each point into a new PDFPoint, so the two items do not share the array. A source
        /// with null points leaves this copy's points null.
        /// </summary>
        internal PDFPathItem(PDFPathItem item) {
            this.type = item.Type;
            if (item.Points != null) {
                this.points = new PDFPoint[(item.Points.Length)];
                for (int index = 0; (index < this.points.Length); index++) {
                    this.points[index] = new PDFPoint(item.Points[index].X, item.Points[index].Y);
                }
            }
        }

        /// <summary>
        /// Gets the path item type.
        /// </summary>
        public PDFPathItemType Type {
            get { return this.type; }
        }

        /// <summary>
        /// Gets the array of points.
        /// </summary>
        public PDFPoint[] Points {
            get { return this.points; }
            internal set { this.points = value; }
        }

        /// <summary>
        /// Gets a string representing the current object.
        /// </summary>
        /// <returns>A string representing the current object.</returns>
        public override string ToString() {
            string text = null;
            switch (this.type) {
                case PDFPathItemType.MoveTo: {
                    // The format "0.######" prints up to six decimals and drops trailing zeros, so
                    // 12.5 becomes "12.5" and 1/3 becomes "0.333333". Invariant culture keeps '.'
                    // as the decimal separator.
                    text = string.Format(CultureInfo.InvariantCulture, "Move to X: {0:0.######} Y: {1:0.######}", this.points[0].X, this.points[0].Y);
                } break;
                case PDFPathItemType.LineTo: {
                    text = string.Format(CultureInfo.InvariantCulture, "Line to X: {0:0.######} Y: {1:0.######}", this.points[0].X, this.points[0].Y);
                } break;
                case PDFPathItemType.Rectangle: {
                    // A rectangle stores two corners, and width and height are their differences.
                    // For example, points (10,20) and (110,70) print W: 100 H: 50.
                    text = string.Format(CultureInfo.InvariantCulture, "Rectangle to X: {0:0.######} Y: {1:0.######} W: {2:0.######} H: {3:0.######}", this.points[0].X, this.points[0].Y, (this.points[1].X - this.points[0].X), (this.points[1].Y - this.points[0].Y));
                } break;
                case PDFPathItemType.CCurveTo: {
                    text = string.Format(CultureInfo.InvariantCulture, "Curve to X1: {0:0.######} Y1: {1:0.######} X2: {2:0.######} Y2: {3:0.######} X3: {4:0.######} Y3: {5:0.######}",
                                                                          this.points[0].X, this.points[0].Y, this.points[1].X, this.points[1].Y, this.points[2].X, this.points[2].Y);
                }
                break;
                case PDFPathItemType.VCurveTo: {
                    // VCurveTo holds two points, labelled here as the second control point and the
                    // end point; the first control point is not stored in the item.
                    text = string.Format(CultureInfo.InvariantCulture, "Curve to X2: {0:0.######} Y2: {1:0.######} X3: {2:0.######} Y3: {3:0.######}",
                                                                          this.points[0].X, this.points[0].Y, this.points[1].X, this.points[1].Y);
                } break;
                case PDFPathItemType.YCurveTo: {
                    // YCurveTo also holds two points, labelled as the first control point and the
                    // end point.
                    text = string.Format(CultureInfo.InvariantCulture, "Curve to X1: {0:0.######} Y1: {1:0.######} X3: {2:0.######} Y3: {3:0.######}",
                                                                          this.points[0].X, this.points[0].Y, this.points[1].X, this.points[1].Y);
                } break;
                case PDFPathItemType.CloseSubpath: {
                    text = "Close subpath";
                } break;
            }
            // Stays null for any item type that none of the cases handle.
            return text;
        }

        /// <summary>
        /// Writes the operands first and the operator last, as PDF content syntax requires. Each
        /// case reads the same point layout as ToString, so the number of points stored per type
        /// must match both methods.
        /// </summary>
        internal string ToPdfOperator() {
            string text = null;
            switch (this.type) {
                case PDFPathItemType.MoveTo: {
                    text = string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} m", points[0].X, points[0].Y);
                } break;
                case PDFPathItemType.LineTo: {
                    text = string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} l", points[0].X, points[0].Y);
                } break;
                case PDFPathItemType.Rectangle: {
                    // The re operator takes x, y, width and height, so width and height are
                    // derived from the two stored corners, just as in ToString.
                    text = string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######} re", points[0].X, points[0].Y, (points[1].X - points[0].X), (points[1].Y - points[0].Y));
                } break;
                case PDFPathItemType.CCurveTo: {
                    text = string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} c", points[0].X, points[0].Y, points[1].X, points[1].Y, points[2].X, points[2].Y);
                } break;
                case PDFPathItemType.VCurveTo: {
                    text = string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######} v", points[0].X, points[0].Y, points[1].X, points[1].Y);
                } break;
                case PDFPathItemType.YCurveTo: {
                    text = string.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######} y", points[0].X, points[0].Y, points[1].X, points[1].Y);
                } break;
                case PDFPathItemType.CloseSubpath: {
                    // The close-subpath operator takes no operands.
                    text = "h";
                } break;
            }
            return text;
        }
    }

    /// <summary>
    /// The PDF path item collection class.
    /// </summary>
    public class PDFPathItemCollection : ReadOnlyCollection<PDFPathItem> {
        /// <summary>
        /// ReadOnlyCollection wraps the given list without copying it, so later changes to that
        /// list show through this collection.
        /// </summary>
        internal PDFPathItemCollection(IList<PDFPathItem> list) : base(list) { }
    }

    /// <summary>
    /// The PDF path visual object class.
    /// </summary>
    public class PDFPathVisualObject : PDFVisualObject {
        // Collection of path items.
        private PDFPathItemCollection pathItems;
        // Path fill mode.
        private PDFFillMode fillMode;
        // Path pen.
        private PDFPen pen;
        // Path brush.
        private PDFBrush brush;
        // Flag indicating if the path is a clipping path.
        private bool isClippingPath;

        /// <summary>
        /// PathItems, pen and brush start out null. PathItems must be assigned before
        /// DisplayBounds, ToString or ToPdfOperators is called, because each of them reads its
        /// Count.
        /// </summary>
        internal PDFPathVisualObject(PDFContentStreamContainer visualObjectOwner) : base(visualObjectOwner) { }

        /// <summary>
        /// Gets the collection of path items.
        /// </summary>
        public PDFPathItemCollection PathItems {
            get { return this.pathItems; }
            internal set { this.pathItems = value; }
        }

        /// <summary>
        /// Gets the path fill mode.
        /// </summary>
        public PDFFillMode FillMode {
            get { return this.fillMode; }
            internal set { this.fillMode = value; }
        }

        /// <summary>
        /// Gets the path pen.
        /// </summary>
        public PDFPen Pen {
            get { return this.pen; }
            internal set { this.pen = value; }
        }

        /// <summary>
        /// Gets the path brush.
        /// </summary>
        public PDFBrush Brush {
            get { return this.brush; }
            internal set { this.brush = value; }
        }

        /// <summary>
        /// Gets a flag indicating if the path is a clipping path.
        /// </summary>
        public bool IsClippingPath {
            get { return this.isClippingPath; }
            internal set { this.isClippingPath = value; }
        }

        /// <summary>
        /// Gets the visual object's display bounds.
        /// </summary>
        /// <returns>The visual object's display bounds.</returns>
        public override PDFDisplayRectangle DisplayBounds {
            get {
                // Init bounds.
                double left = double.MaxValue;
                // Bounds start at inverted extremes so that the first point seen replaces all
                // four. Top tracks the smallest Y and bottom tracks the largest Y.
                double top = double.MaxValue;
                double right = double.MinValue;
                double bottom = double.MinValue;
                // An empty path, or a single item with no points, gives a zero rectangle at the
                // origin. Without this check the untouched MaxValue and MinValue extremes would
                // reach the width and height arithmetic.
                if ((this.pathItems.Count == 0) || ((this.pathItems.Count == 1) && (this.pathItems[0].Points == null))) {
                    left = top = right = bottom = 0d;
                }
                else {
                    // Check all path items.
                    for (int index = 0; (index < this.pathItems.Count); index++) {
                        // Items without points, such as a close-subpath step, are skipped and do
                        // not affect the bounds.
                        PDFPoint[] points = this.pathItems[index].Points;
                        if (points != null) {
                            // Check all item's points.
                            for (int innerIndex = 0; (innerIndex < points.Length); innerIndex++) {
                                // Lower left corner.
                                if (left > points[innerIndex].X) left = points[innerIndex].X;
                                if (top > points[innerIndex].Y) top = points[innerIndex].Y;
                                // Top right corner.
                                if (right < points[innerIndex].X) right = points[innerIndex].X;
                                if (bottom < points[innerIndex].Y) bottom = points[innerIndex].Y;
                            }
                        }
                    }
                }
                // If path has pen.
                if (this.pen != null) {
                    // The stroke straddles the path, so half the pen width is added on every side.
                    // For example, x from 10 to 50 with pen width 4 gives left 8, right 52 and
                    // width 44.
                    left -= this.pen.Width / 2d;
                    top -= this.pen.Width / 2d;
                    right += this.pen.Width / 2d;
                    bottom += this.pen.Width / 2d;
                }
                // The rectangle is built from origin and size, so width and height are the
                // differences right - left and bottom - top.
                return new PDFDisplayRectangle(left, top, right - left, bottom - top);
            }
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString() {
            StringBuilder resultID = new StringBuilder();
            for (int index = 0; (index < this.pathItems.Count); index++) {
                // Every item, including the last one, is followed by CRLF.
                resultID.Append(this.pathItems[index].ToString() + "\r\n");
            }
            return resultID.ToString();
        }

        internal string ToPdfOperators() {
            StringBuilder resultID = new StringBuilder();
            for (int index = 0; (index < this.pathItems.Count); index++) {
                // Items are written in collection order. Curve and line operators start from the
                // current point left by the previous operator, so reordering the items changes the
                // path.
                resultID.Append(this.pathItems[index].ToPdfOperator() + "\r\n");
            }
            return resultID.ToString();
        }
    }
}
