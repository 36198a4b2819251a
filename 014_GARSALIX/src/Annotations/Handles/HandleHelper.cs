/*
 * Draws, hit-tests and picks cursors for the eight resize handles around a selected annotation.
 * DrawHandles paints black squares at box corners and edge midpoints chosen by a bit mask.
 * HitTestHandle builds matching rectangles in page coordinates through GetHandleRectangles and
 * turns the handle under the point into an AnnotationEditOperation, adjusted for page rotation.
 * GetHandleCursor then maps that operation to a Windows Forms cursor. Line and measure annotations
 * have only two active handles, at the ends of their /L segment.
 */
namespace Annotations.Handles {

    using GARSALIX.Components.EvmeLix.Annotations;
    using GARSALIX.Components.EvmeLix.Graphics;
    using GARSALIX.Components.EvmeLix;
    using System.Drawing;
    using System.Windows.Forms;

    internal class HandleHelper {

        /// <summary>
        /// Side of a square handle, shared by the drawn squares and the hit rectangles.
        /// </summary>
        private static double HandleSize = 7.0;

        public HandleHelper() {
        }

        /// <summary>
        /// Mask 255 sets all eight bits, so every handle is drawn.
        /// </summary>
        internal static void DrawHandles(Graphics graphics, RectangleF bounds) {
            DrawHandles(graphics, bounds, 255);
        }

        /// <summary>
        /// Mask bits run clockwise from 0x80 at top-left: 0x40 top middle, 0x20 top right, 0x10
        /// right middle, 8 bottom right, 4 bottom middle, 2 bottom left and 1 left middle.
        /// </summary>
        internal static void DrawHandles(Graphics graphics, RectangleF bounds, int handleMask) {
            Pen black = new Pen(System.Drawing.Color.Black, -1f);
            float x = bounds.X;
            float y = bounds.Y;
            float width = bounds.Width;
            float height = bounds.Height;
            if ((handleMask & 0x80) == 0x80) {
                graphics.FillRectangle(Brushes.Black, x, y, (float)HandleSize, (float)HandleSize);
            }
            if ((handleMask & 0x40) == 0x40) {
                // Middle handles are centred by subtracting half the handle size from the midpoint
                // of the edge.
                graphics.FillRectangle(Brushes.Black, (float)(x + (width / 2f) - (HandleSize / 2.0)), y, (float)HandleSize, (float)HandleSize);
            }
            if ((handleMask & 0x20) == 0x20) {
                // Right and bottom handles start HandleSize - 1 in from the far edge; with x 10
                // and width 100 the square spans 104 to 111 and covers the edge at 110.
                graphics.FillRectangle(Brushes.Black, x + width - (float)HandleSize + 1f, y, (float)HandleSize, (float)HandleSize);
            }
            if ((handleMask & 0x10) == 0x10) {
                graphics.FillRectangle(Brushes.Black, x + width - (float)HandleSize + 1f, y + (height / 2f) - ((float)HandleSize / 2f), (float)HandleSize, (float)HandleSize);
            }
            if ((handleMask & 8) == 8) {
                graphics.FillRectangle(Brushes.Black, x + width - (float)HandleSize + 1f, y + height - (float)HandleSize + 1f, (float)HandleSize, (float)HandleSize);
            }
            if ((handleMask & 4) == 4) {
                graphics.FillRectangle(Brushes.Black, x + (width / 2f) - ((float)HandleSize / 2f), y + height - (float)HandleSize + 1f, (float)HandleSize, (float)HandleSize);
            }
            if ((handleMask & 2) == 2) {
                graphics.FillRectangle(Brushes.Black, x, y + height - (float)HandleSize + 1f, (float)HandleSize, (float)HandleSize);
            }
            if ((handleMask & 1) == 1) {
                graphics.FillRectangle(Brushes.Black, x, y + (height / 2f) - ((float)HandleSize / 2f), (float)HandleSize, (float)HandleSize);
            }
            black.Dispose();
        }

        /// <summary>
        /// Opposite corners share a diagonal cursor and opposite edges share a straight one; any
        /// operation not listed, such as None, keeps defaultCursor.
        /// </summary>
        internal static Cursor GetHandleCursor(AnnotationEditOperation operation, Cursor defaultCursor) {
            Cursor cursor = defaultCursor;
            switch (operation) {
                case AnnotationEditOperation.Translate:
                    cursor = Cursors.SizeAll;
                    break;
                case AnnotationEditOperation.ResizeLeft:
                    cursor = Cursors.SizeWE;
                    break;
                case AnnotationEditOperation.ResizeTopLeft:
                    cursor = Cursors.SizeNWSE;
                    break;
                case AnnotationEditOperation.ResizeTop:
                    cursor = Cursors.SizeNS;
                    break;
                case AnnotationEditOperation.ResizeTopRight:
                    cursor = Cursors.SizeNESW;
                    break;
                case AnnotationEditOperation.ResizeRight:
                    cursor = Cursors.SizeWE;
                    break;
                case AnnotationEditOperation.ResizeBottomRight:
                    cursor = Cursors.SizeNWSE;
                    break;
                case AnnotationEditOperation.ResizeBottom:
                    cursor = Cursors.SizeNS;
                    break;
                case AnnotationEditOperation.ResizeBottomLeft:
                    cursor = Cursors.SizeNESW;
                    break;
                case AnnotationEditOperation.const_10:
                    cursor = Cursors.Cross;
                    break;
                case AnnotationEditOperation.const_11:
                    cursor = Cursors.Hand;
                    break;
            }
            return cursor;
        }

        /// <summary>
        /// Returns None when the point misses the annotation, Translate inside its area, or a
        /// resize operation when it lands on a handle.
        /// </summary>
        internal static AnnotationEditOperation HitTestHandle(PDFPoint point, PDFAnnotation annotation, PDFPageRotation rotation) {
            annotation.GetIconBounds();
            bool resizable = annotation.isResizable;
            AnnotationEditOperation operation = AnnotationEditOperation.None;
            // HitTest decides the Translate case first and the handle tests only refine it, so a
            // point on a handle outside the annotation's hit area still gives None.
            if (annotation.HitTest(point.X, point.Y)) {
                operation = AnnotationEditOperation.Translate;
                if (resizable) {
                    PDFRectangle[] handles = GetHandleRectangles(annotation, 0);
                    if ((annotation.Type == PDFAnnotationType.Measure ? false : annotation.Type != PDFAnnotationType.Line)) {
                        // The loop does not break, so where handles overlap on a small annotation
                        // the highest matching index wins.
                        for (int i = 0; i < handles.Length; i++) {
                            if (handles[i].ContainsPoint(point.X, point.Y)) {
                                switch (rotation) {
                                    case PDFPageRotation.Rotate0Degrees:
                                        // Handle index i is cast to enum value i + 2, so the
                                        // handle order in GetHandleRectangles must follow the
                                        // numeric order of the resize members.
                                        operation = (AnnotationEditOperation)(i + 2);
                                        break;
                                    case PDFPageRotation.Rotate90Degrees:
                                        // For rotated pages the index moves two places (a quarter
                                        // of the ring of eight) per 90 degrees and wraps; at 90
                                        // degrees, handle 7 gives (9 % 8) + 2 = 3, and results
                                        // stay within 2..9.
                                        operation = (AnnotationEditOperation)(((i + 2) % 8) + 2);
                                        break;
                                    case PDFPageRotation.Rotate180Degrees:
                                        operation = (AnnotationEditOperation)(((i + 4) % 8) + 2);
                                        break;
                                    case PDFPageRotation.Rotate270Degrees:
                                        operation = (AnnotationEditOperation)(((i + 6) % 8) + 2);
                                        break;
                                }
                            }
                        }
                    } else if ((handles[1].ContainsPoint(point.X, point.Y) ? true : false)) {
                        operation = AnnotationEditOperation.ResizeTopLeft;
                    } else if (handles[5].ContainsPoint(point.X, point.Y)) {
                        operation = AnnotationEditOperation.ResizeBottomRight;
                    }
                }
            }
            return operation;
        }

        /// <summary>
        /// Rectangles are built in PDF space, where y grows upward from LLY, so the top edge is
        /// bottom + height.
        /// </summary>
        private static PDFRectangle[] GetHandleRectangles(PDFAnnotation annotation, int reserved) {
            PDFRectangle[] handles = new PDFRectangle[8];
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray item;
            double startX;
            double startY;
            double endX;
            double endY;
            if ((annotation.Type == PDFAnnotationType.Measure ? false : annotation.Type != PDFAnnotationType.Line)) {
                PDFRectangle bounds = annotation.GetIconBounds();
                double left = bounds.LLX;
                double bottom = bounds.LLY;
                double width = bounds.Width;
                double height = bounds.Height;
                double right = left + width;
                double top = bottom + height;
                // Order is clockwise from left middle: 0 left, 1 top-left, 2 top, 3 top-right, 4
                // right, 5 bottom-right, 6 bottom, 7 bottom-left; each square lies inside the
                // bounds.
                handles[0] = new PDFRectangle(left, bottom + (height / 2) - (HandleSize / 2), left + HandleSize, bottom + (height / 2) + (HandleSize / 2));
                handles[1] = new PDFRectangle(left, top - HandleSize, left + HandleSize, top);
                handles[2] = new PDFRectangle(left + (width / 2) - (HandleSize / 2), top - HandleSize, left + (width / 2) + (HandleSize / 2), top);
                handles[3] = new PDFRectangle(right - HandleSize, top - HandleSize, right, top);
                handles[4] = new PDFRectangle(right - HandleSize, bottom + (height / 2) - (HandleSize / 2), right, bottom + (height / 2) + (HandleSize / 2));
                handles[5] = new PDFRectangle(right - HandleSize, bottom, right, bottom + HandleSize);
                handles[6] = new PDFRectangle(left + (width / 2) - (HandleSize / 2), bottom, left + (width / 2) + (HandleSize / 2), bottom + HandleSize);
                handles[7] = new PDFRectangle(left, bottom, left + HandleSize, bottom + HandleSize);
            } else {
                double[] coordinates = null;
                // The /L entry holds the segment as x1 y1 x2 y2, the start and end of the line.
                item = annotation.GetAnnotationDictionary()["/L"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
                if (item != null) {
                    coordinates = item.ToDoubleArray();
                }
                startX = coordinates[0];
                startY = coordinates[1];
                endX = coordinates[2];
                endY = coordinates[3];
                // Unused slots get zero-size rectangles, so indices 1 and 5 mean the same as for
                // boxed annotations; the two end handles are 6 units square and centred on each
                // point.
                handles[0] = new PDFRectangle(0, 0, 0, 0);
                handles[1] = new PDFRectangle(startX - 3, startY - 3, startX + 3, startY + 3);
                handles[2] = new PDFRectangle(0, 0, 0, 0);
                handles[3] = new PDFRectangle(0, 0, 0, 0);
                handles[4] = new PDFRectangle(0, 0, 0, 0);
                handles[5] = new PDFRectangle(endX - 3, endY - 3, endX + 3, endY + 3);
                handles[6] = new PDFRectangle(0, 0, 0, 0);
                handles[7] = new PDFRectangle(0, 0, 0, 0);
            }
            return handles;
        }
    }
}
