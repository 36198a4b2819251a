/*
 * Records a vector path as a list of opcode-tagged double arrays and later replays that list,
 * either into a GDI+ GraphicsPath or into an SVG-style path-data string. Each recording method
 * appends one array whose first element is a SubpathOperator value and whose remaining elements
 * are coordinates or offsets. Both replay methods walk the list in order and keep a running
 * current point, so relative entries and curves that begin at the pen position resolve against
 * whatever came before. SetCurrentPoint stores a pending offset that only the next MoveRelative
 * consumes. ApplyTransform and Transform map every stored pair through an affine matrix, either in
 * place or into a fresh builder.
 */
using System.Collections;
using System.Text;
using System.Drawing.Drawing2D;
using CMapCodespace;
using App.Primitives;
namespace PathOperations
{
    internal class PathBuilder
    {
        /// <summary>
        /// Stored as a double at index 0 of each recorded array; both replay methods compare
        /// against these values, so renumbering changes how entries already recorded are read.
        /// </summary>
        private enum SubpathOperator
        {
            Close = -1,
            MoveTo = 0,
            LineTo = 1,
            CurveTo = 2,
            CurveTo1 = 3,
            CurveTo2 = 4,
            RectW = 5,
            CubicBezier = 6,
            LineToR = 7,
            RectR = 8,
            CurveToR = 9,
            MoveToW = 10
        }

        #region Fields

        /// <summary>
        /// Pending offset set by SetCurrentPoint and added to the next MoveRelative entry, after
        /// which it returns to (0,0).
        /// </summary>
        private PdfPoint vect;
        /// <summary>
        /// Each entry is a double[] with the opcode first; Close arrays have length 1, single-point
        /// entries 3, rectangles and two-pair curves 5, and three-pair curves 7.
        /// </summary>
        private ArrayList alOperands;

        #endregion

        #region Instance Constructors

        public PathBuilder()
        {
            alOperands = new ArrayList();

            // Every new builder starts with a MoveTo at the origin, so the list is not empty after
            // construction; a following MoveTo overwrites this entry instead of adding another.
            MoveTo(0, 0);
            vect = new PdfPoint(0, 0);
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Returns the live list, not a copy; Transform relies on this to clear and refill the new
        /// builder's entries.
        /// </summary>
        public ArrayList Items
        {
            get { return alOperands; }
        }

        #endregion

        #region Instance Methods

        public void AddClose()
        {
            // A Close entry has no coordinates, so the pair loops in ApplyTransform and Transform
            // do nothing for it.
            double[] opers = new double[1];

            opers[0] = (double)SubpathOperator.Close;

            alOperands.Add(opers);
        }

        /// <summary>
        /// Consecutive moves collapse: when the last entry is already a MoveTo, its array is reused
        /// and its coordinates overwritten, so MoveTo(1,2) followed by MoveTo(5,6) leaves a single
        /// MoveTo at (5,6).
        /// </summary>
        public void MoveTo(double x1, double y1)
        {
            double[] opers = null;

            bool bCloseOper = false;
            if (alOperands.Count > 0)
            {
                opers = (double[])alOperands[alOperands.Count - 1];
                if (opers[0] == (double)SubpathOperator.MoveTo)
                {
                    bCloseOper = true;
                }
                else
                {
                    opers = new double[3];
                }
            }
            else
            {
                opers = new double[3];
            }

            opers[0] = (double)SubpathOperator.MoveTo;
            opers[1] = x1;
            opers[2] = y1;

            // Only a newly created array is appended; a reused one is already in the list.
            if (!bCloseOper)
            {
                alOperands.Add(opers);
            }
        }

        public void LineTo(double x1, double y1)
        {
            double[] opers = new double[3];

            opers[0] = (double)SubpathOperator.LineTo;
            opers[1] = x1;
            opers[2] = y1;

            alOperands.Add(opers);
        }

        /// <summary>
        /// Two absolute control points followed by the absolute end point; on replay the curve
        /// starts at the current point.
        /// </summary>
        public void CubicTo(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            double[] opers = new double[7];

            opers[0] = (double)SubpathOperator.CurveTo;
            opers[1] = x1;
            opers[2] = y1;
            opers[3] = x2;
            opers[4] = y2;
            opers[5] = x3;
            opers[6] = y3;

            alOperands.Add(opers);
        }

        /// <summary>
        /// Recorded under CurveTo1: on replay the first control point is the current point itself,
        /// so only the second control point and the end point are stored.
        /// </summary>
        public void QuadraticTo(double x2, double y2, double x3, double y3)
        {
            double[] opers = new double[5];

            opers[0] = (double)SubpathOperator.CurveTo1;
            opers[1] = x2;
            opers[2] = y2;
            opers[3] = x3;
            opers[4] = y3;

            alOperands.Add(opers);
        }

        /// <summary>
        /// Recorded under CurveTo2: on replay the second control point is repeated as the end point
        /// (x3, y3).
        /// </summary>
        public void SmoothCurveTo(double x1, double y1, double x3, double y3)
        {
            double[] opers = new double[5];

            opers[0] = (double)SubpathOperator.CurveTo2;
            opers[1] = x1;
            opers[2] = y1;
            opers[3] = x3;
            opers[4] = y3;

            alOperands.Add(opers);
        }

        /// <summary>
        /// Stored under CubicBezier as a quadratic control point (x, y), with the end point held in
        /// the width and height slots; replay raises it to a cubic Bezier.
        /// </summary>
        public void QuadraticCurveTo(double x, double y, double width, double height)
        {
            double[] opers = new double[5];

            opers[0] = (double)SubpathOperator.CubicBezier;
            opers[1] = x;
            opers[2] = y;
            opers[3] = width;
            opers[4] = height;

            alOperands.Add(opers);
        }

        /// <summary>
        /// Origin plus size; a negative width or height is normalized during GDI+ replay.
        /// </summary>
        public void AddRectangle(double x, double y, double width, double height)
        {
            double[] opers = new double[5];

            opers[0] = (double)SubpathOperator.RectW;
            opers[1] = x;
            opers[2] = y;
            opers[3] = width;
            opers[4] = height;

            alOperands.Add(opers);
        }

        /// <summary>
        /// Records nothing; it only sets the offset that the next MoveRelative adds to its
        /// arguments, passing the values through a float cast.
        /// </summary>
        public void SetCurrentPoint(double tx, double ty)
        {
            vect.X = (float)tx;
            vect.Y = (float)ty;
        }

        /// <summary>
        /// Stores the given offset plus the pending offset, then clears the pending offset so it
        /// applies once: SetCurrentPoint(10, 0) then MoveRelative(2, 3) stores (12, 3), and a
        /// second MoveRelative(2, 3) stores (2, 3).
        /// </summary>
        public void MoveRelative(double x1, double y1)
        {
            double[] opers = new double[3];

            opers[0] = (double)SubpathOperator.LineToR;
            opers[1] = x1 + vect.X;
            opers[2] = y1 + vect.Y;
            alOperands.Add(opers);

            vect.X = 0;
            vect.Y = 0;
        }

        /// <summary>
        /// Stored under RectR as an offset from the current point; replay draws a line to the
        /// current point plus (x1, y1).
        /// </summary>
        public void LineRelative(double x1, double y1)
        {
            double[] opers = new double[3];

            opers[0] = (double)SubpathOperator.RectR;
            opers[1] = x1;
            opers[2] = y1;

            alOperands.Add(opers);
        }

        /// <summary>
        /// Stored under CurveToR; each of the three pairs is an offset from the previous point in
        /// the chain, not from the curve start, as both replay methods compute.
        /// </summary>
        public void CubicRelative(double x1, double y1, double x2, double y2, double x3, double y3)
        {
            double[] opers = new double[7];

            opers[0] = (double)SubpathOperator.CurveToR;
            opers[1] = x1;
            opers[2] = y1;
            opers[3] = x2;
            opers[4] = y2;
            opers[5] = x3;
            opers[6] = y3;

            alOperands.Add(opers);
        }

        /// <summary>
        /// Stored under MoveToW; replay treats it like MoveTo and starts a new figure at (width,
        /// height), but unlike MoveTo consecutive calls are not merged.
        /// </summary>
        public void StartFigure(double width, double height)
        {
            double[] opers = new double[3];

            opers[0] = (double)SubpathOperator.MoveToW;
            opers[1] = width;
            opers[2] = height;

            alOperands.Add(opers);
        }

        /// <summary>
        /// Restores the constructor state of a single MoveTo at the origin; the pending offset in
        /// vect is left as it was.
        /// </summary>
        public void Clear()
        {
            this.alOperands.Clear();
            this.MoveTo(0, 0);
        }

        public GraphicsPath ToGraphicsPath()
        {
            // Pen position carried from entry to entry; relative and curve entries read it, and
            // each entry updates it to its own end point.
            double cur_x = 0;
            double cur_y = 0;

            GraphicsPath gp = new GraphicsPath();

            // The checks are independent ifs, but each array carries one opcode, so at most one
            // branch runs per entry.
            for (int i = 0; i < alOperands.Count; i++)
            {
                double[] opers = (double[])alOperands[i];

                if (opers[0] == (double)SubpathOperator.Close)
                {
                    gp.CloseFigure();
                }

                if (opers[0] == (double)SubpathOperator.MoveToW)
                {
                    gp.StartFigure();
                    cur_x = opers[1];
                    cur_y = opers[2];
                }

                if (opers[0] == (double)SubpathOperator.MoveTo)
                {
                    gp.StartFigure();
                    cur_x = opers[1];
                    cur_y = opers[2];
                }
                if (opers[0] == (double)SubpathOperator.LineTo)
                {
                    // Zero-length segments are skipped, so a LineTo to the current point adds
                    // nothing to the path but still updates the pen.
                    if (cur_x != opers[1] || cur_y != opers[2])
                        gp.AddLine((float)cur_x, (float)cur_y, (float)opers[1], (float)opers[2]);
                    cur_x = opers[1];
                    cur_y = opers[2];
                }
                if (opers[0] == (double)SubpathOperator.CurveTo)
                {
                    gp.AddBezier((float)cur_x, (float)cur_y, (float)opers[1], (float)opers[2], (float)opers[3], (float)opers[4], (float)opers[5], (float)opers[6]);
                    cur_x = opers[5];
                    cur_y = opers[6];
                }
                if (opers[0] == (double)SubpathOperator.CurveTo1)
                {
                    // The first control point equals the start point, as recorded by QuadraticTo.
                    gp.AddBezier((float)cur_x, (float)cur_y, (float)cur_x, (float)cur_y, (float)opers[1], (float)opers[2], (float)opers[3], (float)opers[4]);
                    cur_x = opers[3];
                    cur_y = opers[4];
                }
                if (opers[0] == (double)SubpathOperator.CurveTo2)
                {
                    // The second control point is repeated as the end point, as recorded by
                    // SmoothCurveTo.
                    gp.AddBezier((float)cur_x, (float)cur_y, (float)opers[1], (float)opers[2], (float)opers[3], (float)opers[4], (float)opers[3], (float)opers[4]);
                    cur_x = opers[3];
                    cur_y = opers[4];
                }
                if (opers[0] == (double)SubpathOperator.CubicBezier)
                {
                    // Degree elevation of a quadratic: the first control point lies two thirds of
                    // the way from the start to the quadratic control point, the second one third
                    // of the way from that control point to the end; start (0,0), control (3,3)
                    // and end (6,0) give (2,2) and (4,2).
                    double ctrl1_x = cur_x + (2.0 * (opers[1] - cur_x) / 3.0);
                    double ctrl1_y = cur_y + (2.0 * (opers[2] - cur_y) / 3.0);
                    double ctrl2_x = opers[1] + 1.0 * (opers[3] - opers[1]) / 3.0; ;
                    double ctrl2_y = opers[2] + 1.0 * (opers[4] - opers[2]) / 3.0;

                    gp.AddBezier((float)cur_x, (float)cur_y, (float)ctrl1_x, (float)ctrl1_y, (float)ctrl2_x, (float)ctrl2_y, (float)opers[3], (float)opers[4]);
                    cur_x = opers[3];
                    cur_y = opers[4];
                }

                if (opers[0] == (double)SubpathOperator.RectW)
                {
                    // A negative size is flipped by moving the origin, so x 10 with width -4
                    // becomes x 6 with width 4; this rewrites the stored array, so later replays
                    // see the normalized values.
                    if (opers[3] < 0)
                    {
                        opers[1] += opers[3];
                        opers[3] = -opers[3];
                    }

                    if (opers[4] < 0)
                    {
                        opers[2] += opers[4];
                        opers[4] = -opers[4];
                    }

                    System.Drawing.RectangleF r = new System.Drawing.RectangleF((float)opers[1], (float)opers[2], (float)opers[3], (float)opers[4]);
                    gp.AddRectangle(r);
                    // A rectangle resets the pen to the origin rather than to one of its corners.
                    cur_x = 0;
                    cur_y = 0;
                }

                // A run of consecutive LineToR entries acts as one move: the figure is closed
                // before the first entry of the run and a new one started after the last, while
                // each entry only shifts the pen by its stored offset without drawing.
                if (opers[0] == (double)SubpathOperator.LineToR)
                {
                    if (i > 0)
                    {
                        if (((double[])alOperands[i - 1])[0] != (double)SubpathOperator.LineToR)
                        {
                            gp.CloseFigure();
                        }
                    }

                    if (i + 1 < alOperands.Count)
                    {
                        if (((double[])alOperands[i + 1])[0] != (double)SubpathOperator.LineToR)
                        {
                            gp.StartFigure();
                        }
                    }

                    cur_x += opers[1];
                    cur_y += opers[2];
                }

                if (opers[0] == (double)SubpathOperator.RectR)
                {
                    // Draws from the pen to the pen plus the stored offset, then advances the pen
                    // by that offset.
                    gp.AddLine((float)cur_x, (float)cur_y, (float)(cur_x + opers[1]), (float)(cur_y + opers[2]));

                    cur_x += opers[1];
                    cur_y += opers[2];
                }

                if (opers[0] == (double)SubpathOperator.CurveToR)
                {
                    // Control points chain from the pen: start (0,0) with offsets (1,0), (1,0),
                    // (1,0) gives control points (1,0) and (2,0) and end (3,0).
                    gp.AddBezier((float)cur_x, (float)cur_y, (float)(cur_x + opers[1]), (float)(cur_y + opers[2]), (float)(cur_x + opers[1] + opers[3]), (float)(cur_y + opers[2] + opers[4]), (float)(cur_x + opers[1] + opers[3] + opers[5]), (float)(cur_y + opers[2] + opers[4] + opers[6]));
                    cur_x = (cur_x + opers[1] + opers[3] + opers[5]);
                    cur_y = (cur_y + opers[2] + opers[4] + opers[6]);
                }

            }

            return gp;
        }

        /// <summary>
        /// Builds SVG-style path data from M, L, C and z commands, shifting each absolute
        /// coordinate by (dx, dy) and writing it with the invariant culture and at most six
        /// decimals. bClosed stops a second z from being written when nothing has reopened the path
        /// since the last one.
        /// </summary>
        internal string ToPathData(double dx, double dy)
        {
            double cur_x = 0;
            double cur_y = 0;
            bool bClosed = false;

            StringBuilder sbuf = new StringBuilder();

            for (int i = 0; i < alOperands.Count; i++)
            {
                double[] opers = (double[])alOperands[i];

                // A z is written only if a move, line or curve has reopened the path since the
                // last z or rectangle.
                if (opers[0] == (double)SubpathOperator.Close && !bClosed)
                {
                    sbuf.Append("z ");
                    bClosed = true;
                }

                if (opers[0] == (double)SubpathOperator.MoveToW)
                {
                    cur_x = opers[1];
                    cur_y = opers[2];
                    sbuf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "M {0:0.######} {1:0.######} ", (cur_x + dx), (cur_y + dy));
                    bClosed = false;
                }

                if (opers[0] == (double)SubpathOperator.MoveTo)
                {
                    cur_x = opers[1];
                    cur_y = opers[2];
                    sbuf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "M {0:0.######} {1:0.######} ", (cur_x + dx), (cur_y + dy));
                    bClosed = false;
                }

                if (opers[0] == (double)SubpathOperator.LineTo)
                {
                    cur_x = opers[1];
                    cur_y = opers[2];
                    sbuf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "L {0:0.######} {1:0.######} ", (cur_x + dx), (cur_y + dy));
                    bClosed = false;
                }

                if (opers[0] == (double)SubpathOperator.CurveTo)
                {
                    sbuf.AppendFormat(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "C {0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} ",
                        (opers[1] + dx),
                        (opers[2] + dy),
                        (opers[3] + dx),
                        (opers[4] + dy),
                        (opers[5] + dx),
                        (opers[6] + dy)
                    );
                    cur_x = opers[5];
                    cur_y = opers[6];
                    bClosed = false;
                }
                if (opers[0] == (double)SubpathOperator.CurveTo1)
                {
                    // The first control point is written as the current point, matching the GDI+
                    // replay.
                    sbuf.AppendFormat(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "C {0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} ",
                        (cur_x + dx),
                        (cur_y + dy),
                        (opers[1] + dx),
                        (opers[2] + dy),
                        (opers[3] + dx),
                        (opers[4] + dy)
                    );
                    cur_x = opers[3];
                    cur_y = opers[4];
                    bClosed = false;
                }
                if (opers[0] == (double)SubpathOperator.CurveTo2)
                {
                    sbuf.AppendFormat(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "C {0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} ",
                        (opers[1] + dx),
                        (opers[2] + dy),
                        (opers[3] + dx),
                        (opers[4] + dy),
                        (opers[3] + dx),
                        (opers[4] + dy)
                    );

                    cur_x = opers[3];
                    cur_y = opers[4];
                    bClosed = false;
                }
                if (opers[0] == (double)SubpathOperator.CubicBezier)
                {
                    double ctrl1_x = cur_x + (2.0 * (opers[1] - cur_x) / 3.0);
                    double ctrl1_y = cur_y + (2.0 * (opers[2] - cur_y) / 3.0);
                    double ctrl2_x = opers[1] + 1.0 * (opers[3] - opers[1]) / 3.0; ;
                    double ctrl2_y = opers[2] + 1.0 * (opers[4] - opers[2]) / 3.0;

                    sbuf.AppendFormat(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "C {0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} ",
                        (ctrl1_x + dx),
                        (ctrl1_y + dy),
                        (ctrl2_x + dx),
                        (ctrl2_y + dy),
                        (opers[3] + dx),
                        (opers[4] + dy)
                    );
                    cur_x = opers[3];
                    cur_y = opers[4];
                    bClosed = false;
                }

                if (opers[0] == (double)SubpathOperator.RectW)
                {
                    // Format items are reused to spell out a move, three lines and a close, so x
                    // 1, y 2, width 3, height 4 yields M 1 2 L 4 2 L 4 6 L 1 6 z; the rectangle
                    // counts as closed afterwards.
                    sbuf.AppendFormat(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "M {0:0.######} {1:0.######} L {2:0.######} {1:0.######} L {2:0.######} {3:0.######} L {0:0.######} {3:0.######} z ",
                        (opers[1] + dx),
                        (opers[2] + dy),
                        (opers[1] + opers[3] + dx),
                        (opers[2] + opers[4] + dy)
                    );
                    cur_x = 0;
                    cur_y = 0;
                    bClosed = true;
                }

                // Mirrors the GDI+ logic: the path is closed before a run of LineToR entries
                // unless already closed, and one M is written at the accumulated position after
                // the last entry of the run, including when the run ends the list.
                if (opers[0] == (double)SubpathOperator.LineToR)
                {
                    cur_x += opers[1];
                    cur_y += opers[2];

                    if (i > 0)
                    {
                        if (((double[])alOperands[i - 1])[0] != (double)SubpathOperator.LineToR)
                        {
                            if (!bClosed)
                            {
                                sbuf.Append("z ");
                                bClosed = true;
                            }
                        }
                    }
                    if (i + 1 < alOperands.Count)
                    {
                        if (((double[])alOperands[i + 1])[0] != (double)SubpathOperator.LineToR)
                        {
                            sbuf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "M {0:0.######} {1:0.######} ", (cur_x + dx), (cur_y + dy));
                            bClosed = false;
                        }
                    }
                    else
                    {
                        sbuf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "M {0:0.######} {1:0.######} ", (cur_x + dx), (cur_y + dy));
                        bClosed = false;
                    }
                }

                if (opers[0] == (double)SubpathOperator.RectR)
                {
                    cur_x += opers[1];
                    cur_y += opers[2];

                    // Advances the pen by the stored offset first and then writes the new absolute
                    // position as a line end.
                    sbuf.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "L {0:0.######} {1:0.######} ", (cur_x + dx), (cur_y + dy));
                    bClosed = false;
                }

                if (opers[0] == (double)SubpathOperator.CurveToR)
                {
                    // Same chained offsets as the GDI+ replay, each shifted by (dx, dy).
                    sbuf.AppendFormat(
                        System.Globalization.CultureInfo.InvariantCulture,
                        "C {0:0.######} {1:0.######} {2:0.######} {3:0.######} {4:0.######} {5:0.######} ",
                        (cur_x + opers[1] + dx),
                        (cur_y + opers[2] + dy),
                        (cur_x + opers[1] + opers[3] + dx),
                        (cur_y + opers[2] + opers[4] + dy),
                        (cur_x + opers[1] + opers[3] + opers[5] + dx),
                        (cur_y + opers[2] + opers[4] + opers[6] + dy)
                    );
                    cur_x = (cur_x + opers[1] + opers[3] + opers[5]);
                    cur_y = (cur_y + opers[2] + opers[4] + opers[6]);
                    bClosed = false;
                }
            }

            return sbuf.ToString();
        }

        /// <summary>
        /// Maps every pair after the opcode through the matrix and overwrites the arrays in place;
        /// pairs are treated as points whatever the opcode, including rectangle sizes and relative
        /// offsets.
        /// </summary>
        internal void ApplyTransform(AffineMatrix matrix)
        {
            for (int i = 0; i < alOperands.Count; i++)
            {
                double[] opers = (double[])alOperands[i];
                for (int j = 1; j < opers.Length; j += 2)
                {
                    PdfPoint tpoint = matrix.TransformPoint(opers[j], opers[j + 1]);
                    opers[j] = tpoint.X;
                    opers[j + 1] = tpoint.Y;
                }
            }
        }

        /// <summary>
        /// Same mapping as ApplyTransform, but written into new arrays in a new builder so this one
        /// is left unchanged; the pending offset in vect is not carried over.
        /// </summary>
        internal PathBuilder Transform(AffineMatrix matrix)
        {
            PathBuilder sp = new PathBuilder();

            // Removes the origin MoveTo the constructor adds, so the copy holds exactly the
            // transformed entries.
            sp.Items.Clear();

            for (int i = 0; i < alOperands.Count; i++)
            {
                double[] cop = (double[])alOperands[i];
                double[] dop = new double[cop.Length];
                dop[0] = cop[0];

                for (int j = 1; j < cop.Length; j += 2)
                {
                    PdfPoint p = matrix.TransformPoint(cop[j], cop[j + 1]);
                    dop[j] = p.X;
                    dop[j + 1] = p.Y;
                }

                sp.Items.Add(dop);
            }

            return sp;
        }

        /// <summary>
        /// Acts only on a list of exactly MoveTo, LineTo, Close and drops the Close, so that single
        /// segment is replayed without a closing command; any other list is left as it is.
        /// </summary>
        internal void RemoveRedundantClose()
        {
            if (alOperands.Count == 3)
            {
                double[] move = alOperands[0] as double[];
                double[] line = alOperands[1] as double[];
                double[] close = alOperands[2] as double[];

                if (move[0] == (double)SubpathOperator.MoveTo && line[0] == (double)SubpathOperator.LineTo && close[0] == (double)SubpathOperator.Close)
                {
                    alOperands.RemoveAt(2);
                }
            }
        }

        /// <summary>
        /// Path data with no offset applied.
        /// </summary>
        public string Describe()
        {
            return this.ToPathData(0, 0);
        }

        #endregion
    }
}
