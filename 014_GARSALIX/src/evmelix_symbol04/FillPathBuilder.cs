/*
 * Records path commands as tagged double arrays in one list, then replays that list either into a
 * System.Drawing GraphicsPath or into a text path of M, L, C and z tokens. Each builder method
 * appends one array whose first element is a command tag and whose other elements are coordinates.
 * Nothing is drawn until ToGraphicsPath or ToPathString walks the list in order, tracking the
 * current point as it goes. Relative commands and quadratic curves are resolved only during that
 * walk, because they depend on the point reached by the items before them. After construction or
 * Clear the list holds a single move to the origin.
 */
using System;
using System.Collections;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace evmelix_symbol04
{
    // Fill Path Builder class.
    // This class is used to build the PDF Path.
    internal class FillPathBuilder
    {
        #region Constructor
        // Offset applied to the next relative move.
        private PointF m_relativeOffsetPoint;

        // Store path items into arraylist
        private ArrayList m_PathItems;

        // To initialize path data structure.
        public FillPathBuilder()
        {
            // The origin move gives both replays a defined start. A later MoveTo overwrites this
            // item instead of adding a second one, because consecutive moves are merged.
            m_PathItems = new ArrayList();
            // Move to (0,0) by default.
            MoveTo(0, 0);
            // reset the relative point
            m_relativeOffsetPoint = new PointF(0,0);
        }

        // Provide read only property to access path items.
        public ArrayList Items
        {
            get
            {
                // Returns the live list itself, so items added or removed through it change what
                // both replays produce. Every element must be a double[], or the casts in the
                // replays throw.
                return m_PathItems;
            }
        }

        #endregion

        #region ClosePath

        public void ClosePath()
        {
            // A close is a one-element array holding only the tag -1. The replays read nothing
            // past index 0 for it.
            double[] aCoord = new double[1];
            aCoord[0] = -1;
            m_PathItems.Add(aCoord);
        }

        #endregion

        #region MoveTo
        public void MoveTo(double x, double y)
        {
            double[] aCoord = null;
            bool bRepalceMove = false;

            // When the last item is already a move (tag 0), its array is reused and overwritten:
            // MoveTo(1,2) followed by MoveTo(3,4) leaves the single item [0,3,4]. Any other last
            // item, such as a close, gets a new array appended.
            if (m_PathItems.Count > 0)
            {
                aCoord = (double[])m_PathItems[m_PathItems.Count - 1];
                if (aCoord[0] == 0)
                    bRepalceMove = true;
                else
                    aCoord = new double[3];
            }
            else
                aCoord = new double[3];

            aCoord[0] = 0;
            aCoord[1] = x;
            aCoord[2] = y;

            // A reused array is already in the list, so adding it again would duplicate the move.
            if (!bRepalceMove)
                m_PathItems.Add(aCoord);
        }
        #endregion

        #region LineTo

        public void LineTo(double x, double y)
        {
            // Tag 1 stores an absolute end point; the segment starts from whatever current point
            // the replay has reached.
            double[] aCoord = new double[3];
            aCoord[0] = 1;
            aCoord[1] = x;
            aCoord[2] = y;
            m_PathItems.Add(aCoord);
        }

        #endregion

        #region CurveTo
        public void CurveTo(double cx, double cy, double x1, double y1, double x2, double y2)
        {
            // Tag 2 holds the first control point, the second control point and the end point in
            // that order, all absolute. The start is the current point at replay.
            double[] aCoord = new double[7];
            aCoord[0] = 2;
            aCoord[1] = cx;
            aCoord[2] = cy;
            aCoord[3] = x1;
            aCoord[4] = y1;
            aCoord[5] = x2;
            aCoord[6] = y2;
            m_PathItems.Add(aCoord);
        }
        #endregion

        #region CurveToV
        // Curve whose first control point is the current point.
        public void CurveToV(double cx, double cy, double x1, double y1)
        {
            // Tag 3 stores only the second control point and the end point. Both replays supply
            // the current point for the missing values.
            double[] aCoord = new double[5];
            aCoord[0] = 3;
            aCoord[1] = cx;
            aCoord[2] = cy;
            aCoord[3] = x1;
            aCoord[4] = y1;
            m_PathItems.Add(aCoord);
        }
        #endregion

        #region CurveToY
        // Curve whose second control point is the end point.
        public void CurveToY(double x1, double y1, double x2, double y2)
        {
            // Tag 4 stores one control point and the end point. The replays repeat the end point
            // as the last control point.
            double[] aCoord = new double[5];
            aCoord[0] = 4;
            aCoord[1] = x1;
            aCoord[2] = y1;
            aCoord[3] = x2;
            aCoord[4] = y2;
            m_PathItems.Add(aCoord);
        }
        #endregion

        #region QuadraticCurveTo
        public void QuadraticCurveTo(double x1, double y1, double x2, double y2)
        {
            // Tag 6 stores the control point and end point only. Conversion to a cubic waits for
            // replay, because it needs the start point.
            double[] aCoord = new double[5];
            aCoord[0] = 6;
            aCoord[1] = x1;
            aCoord[2] = y1;
            aCoord[3] = x2;
            aCoord[4] = y2;
            m_PathItems.Add(aCoord);
        }
        #endregion

        #region Rectangle
        public void Rectangle(double x, double y, double width, double height)
        {
            // Tag 5 keeps width and height as given, even when negative. ToGraphicsPath normalizes
            // them, while ToPathString writes the four corners directly.
            double[] aCoord = new double[5];
            aCoord[0] = 5;
            aCoord[1] = x;
            aCoord[2] = y;
            aCoord[3] = width;
            aCoord[4] = height;
            m_PathItems.Add(aCoord);
        }
        #endregion

        #region SetRelativeOffset
        /// <summary>
        /// Only the next RelativeMoveTo consumes this offset. The values are narrowed to float, so
        /// any precision beyond float is lost.
        /// </summary>
        public void SetRelativeOffset(double x, double y)
        {
            // we don't add a new element, we set the position
            m_relativeOffsetPoint.X = (float)x;
            m_relativeOffsetPoint.Y = (float)y;
        }
        #endregion

        #region RelativeMoveTo
        public void RelativeMoveTo(double x, double y)
        {
            // Tag 7 stores the displacement from the current point plus any pending offset. For
            // example, offset (5,0) followed by RelativeMoveTo(1,1) stores (6,1).
            double[] aCoord = new double[3];
            aCoord[0] = 7;
            aCoord[1] = x + m_relativeOffsetPoint.X;
            aCoord[2] = y + m_relativeOffsetPoint.Y;
            m_PathItems.Add(aCoord);

            // once, this move is processed, we reset the relative point
            m_relativeOffsetPoint.X = 0;
            m_relativeOffsetPoint.Y = 0;
        }
        #endregion

        #region RelativeLineTo
        public void RelativeLineTo(double x, double y)
        {
            // Tag 8 stores a displacement that the replays add to the current point.
            double[] aCoord = new double[3];
            aCoord[0] = 8;
            aCoord[1] = x;
            aCoord[2] = y;
            m_PathItems.Add(aCoord);
        }
        #endregion

        #region RelativeCurveTo
        public void RelativeCurveTo(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            // Each pair is relative to the point before it, not to the curve's start. From
            // (10,10), the pairs (1,0), (1,0), (1,0) give controls (11,10) and (12,10) and the end
            // (13,10).
            double[] aCoord = new double[7];
            aCoord[0] = 9;
            aCoord[1] = x1;
            aCoord[2] = y1;
            aCoord[3] = x2;
            aCoord[4] = y2;
            aCoord[5] = x3;
            aCoord[6] = y3;
            m_PathItems.Add(aCoord);
        }
        #endregion

        #region StartFigure
        public void StartFigure(double x1, double y1)
        {
            // Tag 10 sets an absolute current point and opens a new figure like a move. MoveTo
            // never merges into it, because its tag is not 0.
            double[] aCoord = new double[3];
            aCoord[0] = 10;
            aCoord[1] = x1;
            aCoord[2] = y1;
            m_PathItems.Add(aCoord);
        }
        #endregion
        #region Clear
        // This is to clear the fill path data structure
        public void Clear()
        {
            // The origin move is re-added, so the list has the same starting state as a new
            // builder. A pending relative offset is left unchanged.
            m_PathItems.Clear();
            MoveTo(0, 0);
        }

        #endregion

        // Create the path object from current path operation.
        public GraphicsPath ToGraphicsPath()
        {
            // oldX and oldY hold the current point in unshifted coordinates. Every relative item
            // and every curve start is computed from them, so items must be replayed in list
            // order.
            double oldX = 0;
            double oldY = 0;

            GraphicsPath path = new GraphicsPath();

            // The tag tests are separate ifs, but each array has one tag, so at most one branch
            // runs per item. An unknown tag adds nothing.
            for (int i = 0; i < m_PathItems.Count; i++)
            {
                double[] aCoord = (double[])m_PathItems[i];

                if (aCoord[0] == -1)
                {
                    // Closing leaves oldX and oldY unchanged, so a following relative item
                    // continues from the last point reached.
                    path.CloseFigure();
                }

                // in this case, we need to start a figure also
                if (aCoord[0] == 10)
                {
                    path.StartFigure();
                    oldX = aCoord[1];
                    oldY = aCoord[2];
                }

                if (aCoord[0] == 0)
                {
                    // GraphicsPath has no move primitive. Starting a new figure and remembering
                    // the point makes the next segment begin there.
                    path.StartFigure();
                    oldX = aCoord[1];
                    oldY = aCoord[2];
                }

                if (aCoord[0] == 1)
                {
                    // skip point of 0 length will raise exception in GDI+.
                    if ((oldX != aCoord[1]) || (oldY != aCoord[2]))
                    {
                        path.AddLine((float)oldX, (float)oldY, (float)aCoord[1], (float)aCoord[2]);
                        oldX = aCoord[1];
                        oldY = aCoord[2];
                    }
                }

                if (aCoord[0] == 2)
                {
                    path.AddBezier((float)oldX, (float)oldY, (float)aCoord[1], (float)aCoord[2], (float)aCoord[3], (float)aCoord[4], (float)aCoord[5], (float)aCoord[6]);

                    oldX = aCoord[5];
                    oldY = aCoord[6];
                }

                if (aCoord[0] == 3)
                {
                    // The current point is passed twice, as the start point and as the first
                    // control point.
                    path.AddBezier((float)oldX, (float)oldY, (float)oldX, (float)oldY, (float)aCoord[1], (float)aCoord[2], (float)aCoord[3], (float)aCoord[4]);

                    oldX = aCoord[3];
                    oldY = aCoord[4];
                }

                if (aCoord[0] == 4)
                {
                    // The end point is passed twice, as the second control point and as the end.
                    path.AddBezier((float)oldX, (float)oldY, (float)aCoord[1], (float)aCoord[2], (float)aCoord[3], (float)aCoord[4], (float)aCoord[3], (float)aCoord[4]);
                    oldX = aCoord[3];
                    oldY = aCoord[4];
                }

                if (aCoord[0] == 6)
                {
                    // This raises the quadratic to a cubic. From (0,0) with control (3,3) and end
                    // (6,0), (qx,qy) is (2,2) and (qx3,qy3) is (4,2), giving the cubic
                    // (0,0),(2,2),(4,2),(6,0).
                    double qx = oldX + 2.0 * (aCoord[1] - oldX) / 3.0;
                    double qy = oldY + 2.0 * (aCoord[2] - oldY) / 3.0;
                    double qx3 = aCoord[1] + 1.0 * (aCoord[3] - aCoord[1]) / 3.0;
                    double qy3 = aCoord[2] + 1.0 * (aCoord[4] - aCoord[2]) / 3.0;

                    path.AddBezier((float)oldX, (float)oldY, (float)qx, (float)qy, (float)qx3, (float)qy3, (float)aCoord[3], (float)aCoord[4]);
                    oldX = aCoord[3];
                    oldY = aCoord[4];
                }

                if (aCoord[0] == 5)
                {
                    // A negative size moves the origin to the opposite edge: x=10 with width -4
                    // becomes x=6 with width 4. The stored array itself is changed, so later
                    // replays see the normalized values.
                    if (aCoord[3] < 0)
                    {
                        aCoord[1] = aCoord[1] + aCoord[3];
                        aCoord[3] = -aCoord[3];
                    }

                    if (aCoord[4] < 0)
                    {
                        aCoord[2] = aCoord[2] + aCoord[4];
                        aCoord[4] = -aCoord[4];
                    }

                    RectangleF r = new RectangleF((float)aCoord[1], (float)aCoord[2], (float)aCoord[3], (float)aCoord[4]);

                    path.AddRectangle(r);
                    // AddRectangle makes its own closed figure. The current point is reset to the
                    // origin, so a relative item after a rectangle is measured from (0,0).
                    oldX = 0;
                    oldY = 0;
                }

                if (aCoord[0] == 7)
                {

                    // Close the figure unless the previous item was a relative move
                    if (i > 0)
                    {
                        double[] pCoord = (double[])m_PathItems[i - 1];
                        if (pCoord[0] != 7)
                            path.CloseFigure();
                    }

                    // A new figure is started only when the next item is not another relative
                    // move. A run of relative moves therefore closes the old figure once and opens
                    // one figure after the last move. Nothing is started when the move is the
                    // final item.
                    if (i + 1 < m_PathItems.Count)
                    {
                        double[] nCoord = (double[])m_PathItems[i + 1];
                        if (nCoord[0] != 7)
                            path.StartFigure();
                    }
                    oldX = oldX + aCoord[1];
                    oldY = oldY + aCoord[2];

                }

                if (aCoord[0] == 8)
                {
                    // The end is the current point plus the stored displacement, and that end
                    // becomes the new current point.
                    path.AddLine((float)oldX, (float)oldY, (float)(oldX + aCoord[1]), (float)(oldY + aCoord[2]));
                    oldX = oldX + aCoord[1];
                    oldY = oldY + aCoord[2];
                }

                if (aCoord[0] == 9)
                {
                    // The control points and end are running sums of the three stored
                    // displacements, as traced at RelativeCurveTo.
                    path.AddBezier((float)oldX, (float)oldY, (float)(oldX + aCoord[1]), (float)(oldY + aCoord[2]),
                                   (float)(oldX + aCoord[1] + aCoord[3]), (float)(oldY + aCoord[2] + aCoord[4]),
                                   (float)(oldX + aCoord[1] + aCoord[3] + aCoord[5]), (float)(oldY + aCoord[2] + aCoord[4] + aCoord[6]));
                    oldX = oldX + aCoord[1] + aCoord[3] + aCoord[5];
                    oldY = oldY + aCoord[2] + aCoord[4] + aCoord[6];
                }
            }

            return path;
        }

        // Create PDF path operations.
        internal string ToPathString(double offsetX, double offsetY)
        {
            // Offsets are added only to the written coordinates. oldX and oldY stay unshifted, so
            // relative items resolve the same way as in ToGraphicsPath. Each token ends with a
            // space. The format writes up to six decimals with '.' as the separator and drops
            // trailing zeros, so 2.0 prints as 2.
            double oldX = 0;
            double oldY = 0;

            StringBuilder path = new StringBuilder();
            for (int i = 0; i < m_PathItems.Count; i++)
            {
                double[] aCoord = (double[])m_PathItems[i];
                if (aCoord[0] == -1)
                {
                    // A close does not change oldX and oldY here either.
                    path.Append("z ");
                }

                // in this case, we need to start a figure also
                if (aCoord[0] == 10)
                {
                    oldX = aCoord[1];
                    oldY = aCoord[2];

                    // in this case, we need to start a figure also
                    path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "M {0:0.######} {1:0.######} ", oldX + offsetX, oldY + offsetY);
                }

                if (aCoord[0] == 0)
                {
                    oldX = aCoord[1];
                    oldY = aCoord[2];

                    path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "M {0:0.######} {1:0.######} ", oldX + offsetX, oldY + offsetY);
                }

                if (aCoord[0] == 1)
                {
                    oldX = aCoord[1];
                    oldY = aCoord[2];
                    path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "L {0:0.######} {1:0.######} ", oldX + offsetX, oldY + offsetY);
                }

                if (aCoord[0] == 2)
                {
                    // All three points are absolute, so only the offset is added.
                    path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "C {0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} ",
                        aCoord[1] + offsetX,
                        aCoord[2] + offsetY,
                        aCoord[3] + offsetX,
                        aCoord[4] + offsetY,
                        aCoord[5] + offsetX,
                        aCoord[6] + offsetY);

                    oldX = aCoord[5];
                    oldY = aCoord[6];
                }

                if (aCoord[0] == 3)
                {
                    // The current point is written as the first control point.
                    path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "C {0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} ",
                        oldX + offsetX,
                        oldY + offsetY,
                        aCoord[1] + offsetX,
                        aCoord[2] + offsetY,
                        aCoord[3] + offsetX,
                        aCoord[4] + offsetY);

                    oldX = aCoord[3];
                    oldY = aCoord[4];
                }

                if (aCoord[0] == 4)
                {
                    // The end point is written twice, as the second control point and as the end.
                    path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "C {0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} ",
                        aCoord[1] + offsetX,
                        aCoord[2] + offsetY,
                        aCoord[3] + offsetX,
                        aCoord[4] + offsetY,
                        aCoord[3] + offsetX,
                        aCoord[4] + offsetY);

                    oldX = aCoord[3];
                    oldY = aCoord[4];
                }

                if (aCoord[0] == 6)
                {
                    double qx = oldX + 2.0 * (aCoord[1] - oldX) / 3.0;
                    double qy = oldY + 2.0 * (aCoord[2] - oldY) / 3.0;
                    double qx3 = aCoord[1] + 1.0 * (aCoord[3] - aCoord[1]) / 3.0;
                    double qy3 = aCoord[2] + 1.0 * (aCoord[4] - aCoord[2]) / 3.0;

                    // The same quadratic-to-cubic raise as in ToGraphicsPath. The start point is
                    // implied by the current position, so only the two computed controls and the
                    // end are written.
                    path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "C {0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} ",
                        qx + offsetX,
                        qy + offsetY,
                        qx3 + offsetX,
                        qy3 + offsetY,
                        aCoord[3] + offsetX,
                        aCoord[4] + offsetY);

                    oldX = aCoord[3];
                    oldY = aCoord[4];
                }

                if (aCoord[0] == 5)
                {
                    // Format items are reused to write the four corners in order: x=1, y=2,
                    // width=3, height=4 gives M 1 2 L 4 2 L 4 6 L 1 6 z. Negative sizes trace the
                    // same box, only in the opposite direction.
                    path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "M {0:0.######} {1:0.######} L {2:0.######} {1:0.######} L {2:0.######} {3:0.######} L {0:0.######} {3:0.######} z ",
                        aCoord[1] + offsetX,
                        aCoord[2] + offsetY,
                        aCoord[1] + aCoord[3] + offsetX,
                        aCoord[2] + aCoord[4] + offsetY);

                    // Same as ToGraphicsPath: the current point is reset to the origin.
                    oldX = 0;
                    oldY = 0;
                }

                if (aCoord[0] == 7)
                {
                    // The current point is advanced before anything is written, because the M
                    // token emitted below needs the new position.
                    oldX = oldX + aCoord[1];
                    oldY = oldY + aCoord[2];

                    // Close the figure unless the previous item was a relative move
                    if(i > 0)
                    {
                        double[] pCoord = (double[])m_PathItems[i-1];
                        if (pCoord[0] != 7)
                            path.Append("z ");
                    }

                    // An M is written when the next item is not a relative move, and also when
                    // this move is the last item. The text then ends at the moved-to point,
                    // whereas ToGraphicsPath starts no figure in that last case.
                    if(i+1 < m_PathItems.Count)
                    {
                        double[] nCoord = (double[])m_PathItems[i+1];
                        if (nCoord[0] != 7)
                            path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "M {0:0.######} {1:0.######} ", oldX + offsetX, oldY + offsetY);
                    }
                    else
                        path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "M {0:0.######} {1:0.######} ", oldX + offsetX, oldY + offsetY);
                }

                if (aCoord[0] == 8)
                {
                    // The displacement is added first, so the L token carries the absolute end
                    // point.
                    oldX = oldX + aCoord[1];
                    oldY = oldY + aCoord[2];
                    path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "L {0:0.######} {1:0.######} ", oldX + offsetX, oldY + offsetY);
                }

                if (aCoord[0] == 9)
                {
                    // The three displacements are summed step by step from the current point, as
                    // traced at RelativeCurveTo.
                    path.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "C {0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} ",
                        oldX + aCoord[1] + offsetX,
                        oldY + aCoord[2] + offsetY,
                        oldX + aCoord[1] + aCoord[3] + offsetX,
                        oldY + aCoord[2] + aCoord[4] + offsetY,
                        oldX + aCoord[1] + aCoord[3] + aCoord[5] + offsetX,
                        oldY + aCoord[2] + aCoord[4] + aCoord[6] + offsetY);

                    oldX = oldX + aCoord[1] + aCoord[3] + aCoord[5];
                    oldY = oldY + aCoord[2] + aCoord[4] + aCoord[6];
                }
            }
            return path.ToString();
        }

        #region Overriding Functions
        // Override to string.
        public override string ToString()
        {
            // Writes the path with no shift applied.
            return ToPathString(0, 0);
        }
        #endregion
    }
}
