using GARSALIX.Components.PDF4NET.Graphics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    internal static class SelectionLoader
    {
        /// <summary>
        /// Generates the context defined by the parameters.
        /// </summary>
        /// <param name="x0">Coordinate X.</param>
        /// <param name="y0">Coordinate Y.</param>
        /// <param name="x1">Coordinate X</param>
        /// <param name="y1">Coordinate Y</param>
        /// <param name="rotationAngle">The rotation angle.</param>
        /// <param name="x">Coordinate X rotated of the point indicated by (x1,y1).</param>
        /// <param name="y">Coordinate Y rotated of the point indicated by (x1,y1).</param>
        internal static void GenerateContext(double x0, double y0,
           double x1, double y1, double rotationAngle, out double x, out double y)
        {
            // Seeds the outputs with the unrotated point; every path below assigns them again.
            // When the two points coincide, r is 0 and the result is the pivot itself.
            x = x1;
            y = y1;

            // Calculates radius and angle.
            double r = Math.Sqrt(
               (x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
            // The angle is taken from y0 - y1 rather than y1 - y0, so Y grows downward and a
            // positive rotationAngle turns the point counterclockwise as seen on the page. For
            // example, pivot (0,0), point (10,0) and 90 give r = 10 and a = 90, so the result is
            // (0,-10).
            double a = Math.Atan2(y0 - y1, x1 - x0) * 180 / Math.PI;

            // Rotates the angle.
            a += rotationAngle;

            // Calculates new point.
            x = x0 + r * Math.Cos(a * Math.PI / 180);
            // Subtracting the sine matches the flipped Y used for the angle above, so rotating by
            // 0 returns (x1,y1) unchanged apart from rounding.
            y = y0 - r * Math.Sin(a * Math.PI / 180);
        }

        /// <summary>
        /// Creates a matrix from the specified elements and returns
        /// the value computed from it.
        /// </summary>
        internal static double CloneServer(double[] x)
        {
            PDFMatrix matrix = new PDFMatrix(x);

            return matrix.GetRotationAngle();
        }
        /// <summary>
        /// Rotates the x points with the specified rotationAngle.
        /// </summary>
        /// <param name="x">Points applied.</param>
        /// <param name="rotationAngle">Angle applied.</param>

        internal static double[] AddAddin(double[] x, int rotationAngle)
        {
            double[] newCoords = null;

            // Only the exact values 0, 90, 180 and 270 are handled. Any other angle, including -90
            // or 360, returns null, so callers must normalise the angle first.
            switch (rotationAngle)
            {
                case 0:
                    // The first four values are the matrix a b c d and the last two are the
                    // translation. For 0 the box is moved so that its corner (x[0],x[1]) lands on
                    // the origin. The other cases read x[2] and x[3], so x must hold at least four
                    // values.
                    newCoords = new double[]{1,0,0,1,
               -x[0],-x[1]};
                    break;
                case 90:
                    newCoords = new double[]{0,1,-1,0,
               x[3],-x[0]};
                    break;
                case 180:
                    newCoords = new double[]{-1,0,0,-1,
               x[2],x[3]};
                    break;
                case 270:
                    newCoords = new double[]{0,-1,1,0,
              -x[1],x[2]};
                    break;
            }

            return newCoords; ;
        }

        /// <summary>
        /// Determines whether the specified rectangle points
        /// are all in a rectangle.
        /// </summary>
        /// <param name="rectangle">Rectangle.</param>
        /// <param name="points">Points applied.</param>
        internal static bool ResolvePartition(PDFStandardRectangle rectangle, PDFPoint[] points)
        {
            bool res = true;

            for (int i = 0; i < points.Length; i++)
            {
                // Once one point fails, the && short-circuits and IsPointInRectangle is not called
                // for the remaining points. An empty array returns true.
                res = res && rectangle.IsPointInRectangle(points[i]);
            }

            return res;
        }

        /// <summary>
        /// Determines whether the rectangle gives a non-empty
        /// result for the specified points.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="points">The points.</param>
        internal static bool OpenIcon(PDFStandardRectangle rectangle, PDFPoint[] points)
        {
            // True when the rectangle's OpenIcon gives back at least one point for the polygon.
            return rectangle.OpenIcon(points).Length != 0;
        }

        /// <summary>
        /// Resolves the clip polygon data.
        /// </summary>
        internal static PDFPoint[] ResolveDisk(PDFPoint[] rectangle, PDFPoint[] points)
        {
            // This is a Sutherland–Hodgman clip, done one edge at a time. Each pass takes the
            // output of the pass before it, so rectangle[1] must hold the larger X and Y and
            // rectangle[0] the smaller. A polygon lying wholly outside comes back empty.
            List<PDFPoint> res = ClearEditor(
                rectangle[1].Y, new List<PDFPoint>(points));
            res = UncheckForm(rectangle[1].X, res);
            res = AddProcess(rectangle[0].Y, res);
            res = ConnectQueue(rectangle[0].X, res);

            // The result may repeat vertices that lie on a clip line, and may contain fewer than
            // three points.
            return res.ToArray();
        }

        /// <summary>
        /// Clips the polygon points, keeping the part that lies
        /// at or above the specified pos.
        /// </summary>
        /// <param name="pos">Position value.</param>
        /// <param name="points">Polygon points.</param>
        /// <returns>The clipped polygon points.</returns>
        private static List<PDFPoint> ClearEditor(double pos, List<PDFPoint> points)
        {
            List<PDFPoint> pts = new List<PDFPoint>();

            for (int i = 0; i < points.Count; i++)
            {
                PDFPoint point = points[i];
                // The edge from the last vertex back to the first is included, which treats the
                // points as a closed polygon.
                PDFPoint nextPoint = i == points.Count - 1 ? points[0] : points[i + 1];

                // A vertex exactly on the line is kept here. The strict tests below then skip it,
                // so no duplicate crossing point is added for it.
                if (point.Y <= pos)
                {
                    pts.Add(point);
                }

                // The test needs a strict crossing on both sides. Because of that, the two Y
                // values always differ and the horizontal-intersection helper never divides by a
                // zero slope.
                if ((point.Y < pos && nextPoint.Y > pos) ||
                    (point.Y > pos && nextPoint.Y < pos))
                {
                    // A vertical edge has no finite slope, so the crossing point is built
                    // directly. Otherwise the slope division in HideActivator would divide by
                    // zero.
                    if (point.X == nextPoint.X)
                    {
                        pts.Add(new PDFPoint(point.X, pos));
                    }
                    else
                    {
                        PDFPoint interP = ConnectResource(pos, point, nextPoint);
                        pts.Add(interP);
                    }
                }
            }

            return pts;
        }

        /// <summary>
        /// Clips the polygon points, keeping the part that lies
        /// left of or at the specified pos.
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <param name="points">The points.</param>
        /// <returns>The clipped polygon points.</returns>
        private static List<PDFPoint> UncheckForm(double pos, List<PDFPoint> points)
        {
            List<PDFPoint> pts = new List<PDFPoint>();

            for (int i = 0; i < points.Count; i++)
            {
                PDFPoint point = points[i];
                PDFPoint nextPoint = i == points.Count - 1 ? points[0] : points[i + 1];

                // Keeps vertices with X <= pos. A vertex exactly on the line is kept and produces
                // no extra crossing.
                if (point.X <= pos)
                {
                    pts.Add(point);
                }

                // A strict crossing means the two X values differ, so the line fit in
                // BuildTextFile has a nonzero denominator.
                if ((point.X < pos && nextPoint.X > pos) ||
                    (point.X > pos && nextPoint.X < pos))
                {
                    // A horizontal edge crosses at its own Y. This shortcut gives the same point
                    // as the line fit without any rounding.
                    if (point.Y == nextPoint.Y)
                    {
                        pts.Add(new PDFPoint(pos, point.Y));
                    }
                    else
                    {
                        PDFPoint interP = BuildTextFile(pos, point, nextPoint);
                        pts.Add(interP);
                    }
                }
            }

            return pts;
        }

        /// <summary>
        /// Clips the polygon points, keeping the part that lies
        /// at or below the specified pos.
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <param name="points">The points.</param>
        /// <returns>The clipped polygon points.</returns>
        private static List<PDFPoint> AddProcess(double pos, List<PDFPoint> points)
        {
            List<PDFPoint> pts = new List<PDFPoint>();

            for (int i = 0; i < points.Count; i++)
            {
                PDFPoint point = points[i];
                PDFPoint nextPoint = i == points.Count - 1 ? points[0] : points[i + 1];

                // Mirror of ClearEditor for the lower bound: vertices with Y >= pos are kept.
                if (point.Y >= pos)
                {
                    pts.Add(point);
                }

                if ((point.Y > pos && nextPoint.Y < pos) ||
                    (point.Y < pos && nextPoint.Y > pos))
                {
                    // Same vertical-edge guard as in ClearEditor, for the same divide-by-zero
                    // reason.
                    if (point.X == nextPoint.X)
                    {
                        pts.Add(new PDFPoint(point.X, pos));
                    }
                    else
                    {
                        PDFPoint interP = ConnectResource(pos, point, nextPoint);
                        pts.Add(interP);
                    }
                }
            }

            return pts;
        }

        /// <summary>
        /// Clips the polygon points, keeping the part that lies
        /// right of or at the specified pos.
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <param name="points">The points.</param>
        /// <returns>The clipped polygon points.</returns>
        private static List<PDFPoint> ConnectQueue(double pos, List<PDFPoint> points)
        {
            List<PDFPoint> pts = new List<PDFPoint>();

            for (int i = 0; i < points.Count; i++)
            {
                PDFPoint point = points[i];
                PDFPoint nextPoint = i == points.Count - 1 ? points[0] : points[i + 1];

                // Mirror of UncheckForm for the left bound: vertices with X >= pos are kept.
                if (point.X >= pos)
                {
                    pts.Add(point);
                }

                if ((point.X < pos && nextPoint.X > pos) ||
                    (point.X > pos && nextPoint.X < pos))
                {
                    if (point.Y == nextPoint.Y)
                    {
                        pts.Add(new PDFPoint(pos, point.Y));
                    }
                    else
                    {
                        PDFPoint interP = BuildTextFile(pos, point, nextPoint);
                        pts.Add(interP);
                    }
                }
            }

            return pts;
        }

        /// <summary>
        /// Intersections the vertical.
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <param name="p1">First point.</param>
        /// <param name="p2">Second point.</param>
        /// <returns>PDFPoint.</returns>
        private static PDFPoint BuildTextFile(double pos, PDFPoint p1, PDFPoint p2)
        {
            double m, b;
            HideActivator(p1, p2, out m, out b);
            // Evaluates y = m*x + b at x = pos. Callers only reach this when the two X values
            // differ.
            return new PDFPoint() { X = pos, Y = m * pos + b };
        }

        /// <summary>
        /// Intersections the horizontal.
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <param name="p1">First point.</param>
        /// <param name="p2">Second point.</param>
        /// <returns>PDFPoint.</returns>
        private static PDFPoint ConnectResource(double pos, PDFPoint p1, PDFPoint p2)
        {
            double m, b;
            HideActivator(p1, p2, out m, out b);
            // Solves y = m*x + b for x at y = pos. m must be nonzero, which the strict crossing
            // test guarantees.
            return new PDFPoint() { X = (pos - b) / m, Y = pos };
        }

        /// <summary>
        /// Gets the line from.
        /// </summary>
        /// <param name="p1">First point.</param>
        /// <param name="p2">Second point.</param>
        /// <param name="m">The slope.</param>
        /// <param name="b">The intercept.</param>
        private static void HideActivator(PDFPoint p1, PDFPoint p2, out double m, out double b)
        {
            // Fits the line y = m*x + b through both points. For example, (0,1) and (2,5) give m =
            // 2 and b = (1*2 - 5*0)/2 = 1. Equal X values divide by zero.
            m = (p2.Y - p1.Y) / (p2.X - p1.X);
            b = (p1.Y * p2.X - p2.Y * p1.X) / (p2.X - p1.X);
        }

        /// <summary>
        /// Resolves the pdf arc path.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="angleStart">The angle start.</param>
        /// <param name="angleExtent">The angle extent.</param>
        /// <returns>System.Double[].</returns>
        internal static double[] ResolveContext(double x, double y,
           double width, double height, double angleStart, double angleExtent)
        {

            double a;
            int sectors;

            // Each Bezier segment covers at most 90 degrees, which keeps the cubic approximation
            // close to the ellipse.
            if (Math.Abs(angleExtent) <= 90.0)
            {
                a = angleExtent;
                sectors = 1;
            }
            else
            {
                // Splits the sweep into equal sectors. For example, 270 gives 3 sectors of 90, and
                // 100 gives 2 sectors of 50. A negative extent keeps its sign in a, so the sweep
                // runs the other way.
                sectors = (int)Math.Ceiling(Math.Abs(angleExtent) / 90.0);
                a = angleExtent / sectors;
            }

            // Each sector takes 8 values: the start point, two control points and the end point.
            // The start of each sector repeats the end of the one before it.
            double[] curves = new double[sectors * 8];

            double hw = width / 2;
            double hh = height / 2;
            // This is half the sector angle, in radians.
            double aux = a * Math.PI / 360.0;
            // (1 - cos t) / sin t equals tan(t/2), so k is 4/3 * tan(a/4), the usual control-arm
            // length for a circular arc. For a = 90, k is about 0.5523.
            double k = (double)Math.Abs(4.0 / 3.0 * (1 - Math.Cos(aux)) / Math.Sin(aux));

            for (int i = 0; i < sectors; ++i)
            {
                double cx = x + width / 2;
                double cy = y + height / 2;

                double startRad = (angleStart + i * a) * Math.PI / 180.0;
                double endRad = (angleStart + (i + 1) * a) * Math.PI / 180.0;

                // The names are swapped: startSin and endSin hold cosines, and startCos and endCos
                // hold sines. Renaming them means changing every formula below together.
                double startSin = (double)Math.Cos(startRad);
                double endSin = (double)Math.Cos(endRad);

                double startCos = (double)Math.Sin(startRad);
                double endCos = (double)Math.Sin(endRad);
                // The control arms point along the tangent in the direction of the sweep, so their
                // signs flip when the sweep is clockwise.
                if (a > 0)
                {
                    curves[8 * i + 0] = cx + hw * startSin;
                    // Y is subtracted, so positive angles run counterclockwise on a page whose Y
                    // grows downward.
                    curves[8 * i + 1] = cy - hh * startCos;

                    curves[8 * i + 2] = cx + hw * (startSin - k * startCos);
                    curves[8 * i + 3] = cy - hh * (startCos + k * startSin);

                    curves[8 * i + 4] = cx + hw * (endSin + k * endCos);
                    curves[8 * i + 5] = cy - hh * (endCos - k * endSin);

                    curves[8 * i + 6] = cx + hw * endSin;
                    curves[8 * i + 7] = cy - hh * endCos;

                }
                else
                {
                    curves[8 * i + 0] = cx + hw * startSin;
                    curves[8 * i + 1] = cy - hh * startCos;

                    curves[8 * i + 2] = cx + hw * (startSin + k * startCos);
                    curves[8 * i + 3] = cy - hh * (startCos - k * startSin);

                    curves[8 * i + 4] = cx + hw * (endSin - k * endCos);
                    curves[8 * i + 5] = cy - hh * (endCos + k * endSin);

                    curves[8 * i + 6] = cx + hw * endSin;
                    curves[8 * i + 7] = cy - hh * endCos;

                }
            }

            return curves;
        }

        /// <summary>
        /// Changes the memory for drawing the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="value">The value.</param>
        /// <param name="y">The y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="rotate">The rotation.</param>

        internal static void ChangeMemory(this Stream x, double value, double y, double width, double height, int rotate)
        {
            // Each case translates to a page corner and then flips or rotates into a top-left,
            // Y-down system. Only 0, 90, 180, 270 and -90 write anything; any other rotation
            // leaves the stream untouched.
            if (rotate == 0)
            {
                AspectType.CloneServer(x, "1 0 0 1 ");
                // For rotation 0 the translation is (value, height), and the following "1 0 0 -1"
                // flips Y so that it grows downward from that point.
                AspectType.ResolvePartition(x, new double[] { value, height });
                AspectType.CloneServer(x, "cm\n");
                AspectType.CloneServer(x, "1 0 0 -1 0 0 cm\n");
            }

            if (rotate == 90)
            {
                AspectType.CloneServer(x, "1 0 0 1 ");
                AspectType.ResolvePartition(x, new double[] { value, y });
                AspectType.CloneServer(x, "cm\n");
                // The translation uses (value, y). The rotation is followed by the same Y flip as
                // in the other cases.
                AspectType.CloneServer(x, "0 1 -1 0 0 0 cm\n");
                AspectType.CloneServer(x, "1 0 0 -1 0 0 cm\n");
            }

            if (rotate == 180)
            {
                AspectType.CloneServer(x, "1 0 0 1 ");
                AspectType.ResolvePartition(x, new double[] { width, y });
                AspectType.CloneServer(x, "cm\n");
                // This case mirrors X only and writes no Y flip.
                AspectType.CloneServer(x, "-1 0 0 1 0 0 cm\n");
            }

            // -90 is handled as 270.
            if (rotate == 270 || rotate == -90)
            {
                AspectType.CloneServer(x, "1 0 0 1 ");
                AspectType.ResolvePartition(x, new double[] { width, height });
                AspectType.CloneServer(x, "cm\n");
                AspectType.CloneServer(x, "0 -1 1 0 0 0 cm\n");
                //Take in count the origin page.
                AspectType.CloneServer(x, "1 0 0 -1 0 0 cm\n");
            }
        }

        /// <summary>
        /// Sets the width for drawing.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>

        internal static void UnregisterDisk(this Stream x, double y)
        {
            AspectType.ResolvePartition(x, new double[] { y });
            AspectType.CloneServer(x, "w\n");
        }

        /// <summary>
        /// Puts the path clip.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>

        internal static void CleanProject(this Stream x, double y)
        {
            AspectType.ResolvePartition(x, new double[] { y });
            AspectType.CloneServer(x, "M\n");
        }

        /// <summary>
        /// Cap the cap style.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>

        internal static void FindTreeNode(this Stream x, int y)
        {
            AspectType.ResolvePartition(x, new double[] { y });
            AspectType.CloneServer(x, "J\n");
        }

        /// <summary>
        /// Changes the dash style (line join value).
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>

        internal static void IncreaseDirectory(this Stream x, int y)
        {
            AspectType.ResolvePartition(x, new double[] { y });
            AspectType.CloneServer(x, "j\n");
        }

        /// <summary>
        /// Changes the dash style.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="values">The values.</param>
        /// <param name="pos">The position.</param>

        internal static void InsertQueue(this Stream x, double[] values, double pos)
        {
            if (values == null)
            {
                // A null array writes an empty dash array with phase 0, which draws a solid line.
                AspectType.CloneServer(x, "[] 0 d\n");
            }
            else
            {
                AspectType.CloneServer(x, "[");
                // The dash lengths go between the brackets, and pos follows as the dash phase.
                AspectType.ResolvePartition(x, values);
                AspectType.CloneServer(x, "] ");
                AspectType.ResolvePartition(x, new double[] { pos });
                AspectType.CloneServer(x, "d\n");
            }
        }

        /// <summary>
        /// Adds a matrix to actual graphics state.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="aX">A x.</param>
        /// <param name="bY">The b y.</param>
        /// <param name="cX">The c x.</param>
        /// <param name="dY">The d y.</param>
        /// <param name="eX">The e x.</param>
        /// <param name="fY">The f y.</param>

        internal static void SaveEditor(this Stream x, double aX, double bY, double cX, double dY, double eX, double fY)
        {
            // The six values are the a b c d e f of a matrix that is concatenated onto the current
            // transformation with cm. The effect lasts until the matching Q.
            AspectType.ResolvePartition(x, new double[] { aX, bY, cX, dY, eX, fY });
            AspectType.CloneServer(x, "cm\n");
        }

        /// <summary>
        /// Sets a parameter object to the graphic state.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="value">The value.</param>

        internal static void DisableLine(this Stream x, string value)
        {
            // value must already be a resource name, including its leading slash, because it is
            // written as it stands.
            AspectType.CloneServer(x, value);
            AspectType.CloneServer(x, " gs\n");
        }

        /// <summary>
        /// Saves the graphic state.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void RemoveCondition(this Stream x)
        {
            // Each q must be matched later by a Q from SplitSymbol. Unbalanced pairs carry state
            // over into the following content.
            AspectType.CloneServer(x, "q\n");
        }

        /// <summary>
        /// Restores the graphic state.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void SplitSymbol(this Stream x)
        {
            AspectType.CloneServer(x, "Q\n");
        }

        /// <summary>
        /// Clips the path to the area covered solid color.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void RegisterMethod(this Stream x)
        {
            // W marks the path as the clip using the nonzero rule, and n ends the path without
            // painting it. The clip takes effect after the n.
            AspectType.CloneServer(x, "W\nn\n");
        }

        /// <summary>
        /// Uses the current clipping path.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void DisposeVector(this Stream x)
        {
            // Same as RegisterMethod, but with the even-odd rule.
            AspectType.CloneServer(x, "W*\nn\n");
        }

        /// <summary>
        /// Sets the specified stroke color space.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="colorSpaceName">Name of the color space.</param>

        internal static void TestTextFile(this Stream x, string colorSpaceName)
        {
            // colorSpaceName is written as it stands, so it needs its leading slash.
            AspectType.CloneServer(x, colorSpaceName);
            AspectType.CloneServer(x, " CS\n");
        }

        /// <summary>
        /// Sets the specified non-stroke color space.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="colorSpaceName">Name of the color space.</param>

        internal static void DisposeReference(this Stream x, string colorSpaceName)
        {
            AspectType.CloneServer(x, colorSpaceName);
            AspectType.CloneServer(x, " cs\n");
        }

        /// <summary>
        /// Sets the stroke color value.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="colorSpace">The color space.</param>
        /// <param name="values">The values.</param>
        /// <param name="pattern">The pattern.</param>
        /// <param name="ShadingInfo">The Shading info.</param>

        internal static void BuildWindow(this Stream x, PDFColorSpace colorSpace, double[] values, int pattern, int ShadingInfo)
        {
            // The colour components are followed by the operator that the colour space supplies.
            AspectType.ResolvePartition(x, values, pattern, ShadingInfo);
            AspectType.CloneServer(x, colorSpace.DisableLine + "\n");
        }

        /// <summary>
        /// Sets the stroke color.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="colorSpace">The color space.</param>
        /// <param name="PatternInfo">The pattern info.</param>
        /// <param name="values">The values.</param>
        /// <param name="pattern">The pattern.</param>
        /// <param name="ShadingInfo">The Shading info.</param>

        internal static void CloseComponent(this Stream x, PDFColorSpace colorSpace, string PatternInfo, double[] values, int pattern, int ShadingInfo)
        {
            // values may be null, as for a coloured pattern that only needs its name. When both
            // are given, the pattern name is written after the components.
            if (values != null)
            {
                AspectType.ResolvePartition(x, values, pattern, ShadingInfo);
            }

            if (PatternInfo != null)
            {
                AspectType.CloneServer(x, PatternInfo + " ");
            }

            AspectType.CloneServer(x, "SCN\n");
        }

        /// <summary>
        /// Sets the non-stroke color.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="colorSpace">The color space.</param>
        /// <param name="values">The values.</param>
        /// <param name="patternFill">The pattern fill.</param>
        /// <param name="Shading">The shading.</param>

        internal static void DeployAction(this Stream x, PDFColorSpace colorSpace, double[] values, int patternFill, int Shading)
        {
            AspectType.ResolvePartition(x, values, patternFill, Shading);
            AspectType.CloneServer(x, colorSpace.RemoveCondition + "\n");
        }

        /// <summary>
        /// Sets the non-stroke color.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="colorSpace">The color space.</param>
        /// <param name="patternInfo">The pattern info.</param>
        /// <param name="values">The values.</param>
        /// <param name="patternFill">The pattern fill.</param>
        /// <param name="Shading">The shading.</param>

        internal static void EnableFunction(this Stream x, PDFColorSpace colorSpace, string patternInfo, double[] values, int patternFill, int Shading)
        {
            // Non-stroking counterpart of CloseComponent; it ends with scn instead of SCN.
            if (values != null)
            {
                AspectType.ResolvePartition(x, values, patternFill, Shading);
            }

            if (patternInfo != null)
            {
                AspectType.CloneServer(x, patternInfo + " ");
            }

            AspectType.CloneServer(x, "scn\n");
        }

        /// <summary>
        /// Stroke the path.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void CleanConnection(this Stream x)
        {
            AspectType.CloneServer(x, "S\n");
        }

        /// <summary>
        /// Fills the path using the nonzero winding rule.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void CloseNode(this Stream x)
        {
            AspectType.CloneServer(x, "f\n");
        }

        /// <summary>
        /// Fills the path using the even-odd rule.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void RemoveMenu(this Stream x)
        {
            AspectType.CloneServer(x, "f*\n");
        }

        /// <summary>
        /// Fill and stroke the path.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void SortCommand(this Stream x)
        {
            AspectType.CloneServer(x, "B\n");
        }

        /// <summary>
        /// Fill and stroke the path using the even-odd rule.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void AddConnection(this Stream x)
        {
            AspectType.CloneServer(x, "B*\n");
        }

        /// <summary>
        /// Ends the path.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void CopyCondition(this Stream x)
        {
            AspectType.CloneServer(x, "n\n");
        }

        /// <summary>
        /// Paints the specified shading.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="filterName">Name of the shading.</param>

        internal static void HideFile(this Stream x, string filterName)
        {
            AspectType.CloneServer(x, filterName);
            AspectType.CloneServer(x, " sh\n");
        }

        /// <summary>
        /// Closes the path.
        /// </summary>
        /// <param name="x">The x.</param>
        internal static void EnableOutline(this Stream x)
        {
            AspectType.CloneServer(x, "h\n");
        }

        /// <summary>
        /// Moves to point
        /// </summary>
        /// <param name="x">The stream.</param>
        /// <param name="p1">A point.</param>
        /// <param name="p2">This point.</param>

        internal static void InsertTreeNode(this Stream x, double p1, double p2)
        {
            AspectType.ResolvePartition(x, new double[] { p1, p2 });
            AspectType.CloneServer(x, "m\n");
        }

        /// <summary>
        /// A line to the specified point
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="p1">A point.</param>
        /// <param name="p2">This point.</param>

        internal static void EnablePciture(this Stream x, double p1, double p2)
        {
            AspectType.ResolvePartition(x, new double[] { p1, p2 });
            AspectType.CloneServer(x, "l\n");
        }

        /// <summary>
        /// Bezier curveTo.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="x1">Coordinate X1.</param>
        /// <param name="y1">Coordinate Y1.</param>
        /// <param name="x2">Coordinate X2.</param>
        /// <param name="y2">Coordinate Y2.</param>
        /// <param name="x3">Coordinate X3.</param>
        /// <param name="y3">Coordinate Y3.</param>

        internal static void ViewContext(this Stream x, double x1, double y1,
           double x2, double y2, double x3, double y3)
        {
            AspectType.ResolvePartition(x, new double[] { x1, y1, x2, y2, x3, y3 });
            AspectType.CloneServer(x, "c\n");
        }

        /// <summary>
        /// Curves to.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="x1">Coordinate X.</param>
        /// <param name="y1">Coordinate Y.</param>
        /// <param name="x2">Coordinate X.</param>
        /// <param name="y2">Coordinate Y.</param>

        internal static void OpenAspect(this Stream x, double x1, double y1,
           double x2, double y2)
        {
            AspectType.ResolvePartition(x, new double[] { x1, y1, x2, y2 });
            // v uses the current point as the first control point, so only the second control
            // point and the end point are passed.
            AspectType.CloneServer(x, "v\n");
        }

        /// <summary>
        /// Curves to.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="x1">Coordinate X.</param>
        /// <param name="y1">Coordinate Y.</param>
        /// <param name="x3">Coordinate X.</param>
        /// <param name="y3">Coordinate Y.</param>

        internal static void BuildEmulator(this Stream x, double x1, double y1,
           double x3, double y3)
        {
            AspectType.ResolvePartition(x, new double[] { x1, y1, x3, y3 });
            // y uses the end point as the second control point, so x1,y1 is the first control
            // point and x3,y3 the end point.
            AspectType.CloneServer(x, "y\n");
        }

        /// <summary>
        ///  Draws a line between the specified points.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="x1">Coordinate X1.</param>
        /// <param name="y1">Coordinate Y1.</param>
        /// <param name="x2">Coordinate X2.</param>
        /// <param name="y2">Coordinate Y2.</param>

        internal static void PublishDatabase(this Stream x, double x1,
           double y1, double x2, double y2)
        {
            // Starts a new subpath; nothing is painted until a stroke or fill operator is written.
            InsertTreeNode(x, x1, y1);
            EnablePciture(x, x2, y2);
        }

        /// <summary>
        ///  Appends a rectangle rotated around its first corner
        ///  to the current path.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="x1">Coordinate X1.</param>
        /// <param name="y1">Coordinate Y1.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="rotateAngle">The rotate angle.</param>

        internal static void DisableCondition(this Stream x, double x1,
           double y1, double width, double height, double rotateAngle)
        {
            // calculates point 2.
            double xcoord, ycoord;

            // Every corner is rotated about (x1,y1), so the first corner stays fixed and needs no
            // rotation.
            GenerateContext(x1, y1, x1 + width, y1, rotateAngle, out xcoord, out ycoord);

            double px2 = xcoord;
            double py2 = ycoord;

            // Calculates point 3.
            GenerateContext(x1, y1, x1 + width, y1 + height, rotateAngle, out xcoord, out ycoord);

            double px3 = xcoord;
            double py3 = ycoord;

            // Calculates point 4.
            GenerateContext(x1, y1, x1, y1 + height, rotateAngle, out xcoord, out ycoord);

            double px4 = xcoord;
            double py4 = ycoord;

            // Moves to point x1,y1.
            InsertTreeNode(x, x1, y1);

            // Line to p2.
            EnablePciture(x, px2, py2);

            // Line to p3.
            EnablePciture(x, px3, py3);

            // Line to p4.
            EnablePciture(x, px4, py4);

            // Close path
            EnableOutline(x);
        }

        /// <summary>
        /// Appends a rotated rectangle with rounded corners to the
        /// current path, each corner drawn with a single curve.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="x1">Coordinate X1.</param>
        /// <param name="y1">Coordinate Y1.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="cornerWidth">The width of the corner.</param>
        /// <param name="cornerHeight">The height of the corner.</param>
        /// <param name="rotateAngle">The rotate angle.</param>

        internal static void DisconnectConfig(this Stream x, double x1,
           double y1, double width, double height,
           double cornerWidth, double cornerHeight, double rotateAngle)
        {
            // Rectangle corners.
            double aX1 = x1;
            // (aX1,aY1) is the pivot of the rotation, so it is not rotated.
            double aY1 = y1;

            double aX2 = x1 + width;
            double aY2 = y1;

            double aX3 = x1 + width;
            double aY3 = y1 + height;

            double aX4 = x1;
            double aY4 = y1 + height;

            // Points where the edges meet the rounded corners.
            double bX1 = aX1 + cornerWidth / 2;
            // The edges stop half a corner width or height short of each corner. With width 100
            // and cornerWidth 20, the top edge runs from x1+10 to x1+90.
            double bY1 = aY1;

            double bX2 = aX2 - cornerWidth / 2;
            double bY2 = aY2;

            double bX3 = aX2;
            double bY3 = aY2 + cornerHeight / 2;

            double bX4 = aX3;
            double bY4 = aY3 - cornerHeight / 2;

            double bX5 = aX3 - cornerWidth / 2;
            double bY5 = aY3;

            double bX6 = aX4 + cornerWidth / 2;
            double bY6 = aY4;

            double bX7 = aX4;
            double bY7 = aY4 - cornerHeight / 2;

            double bX8 = aX1;
            double bY8 = aY1 + cornerHeight / 2;

            // calculates corners
            GenerateContext(x1, y1, aX2, aY2, rotateAngle, out aX2, out aY2);

            GenerateContext(x1, y1, aX3, aY3, rotateAngle, out aX3, out aY3);

            GenerateContext(x1, y1, aX4, aY4, rotateAngle, out aX4, out aY4);

            // calculates edge points
            GenerateContext(x1, y1, bX1, bY1, rotateAngle, out bX1, out bY1);

            GenerateContext(x1, y1, bX2, bY2, rotateAngle, out bX2, out bY2);

            GenerateContext(x1, y1, bX3, bY3, rotateAngle, out bX3, out bY3);

            GenerateContext(x1, y1, bX4, bY4, rotateAngle, out bX4, out bY4);

            GenerateContext(x1, y1, bX5, bY5, rotateAngle, out bX5, out bY5);

            GenerateContext(x1, y1, bX6, bY6, rotateAngle, out bX6, out bY6);

            GenerateContext(x1, y1, bX7, bY7, rotateAngle, out bX7, out bY7);

            GenerateContext(x1, y1, bX8, bY8, rotateAngle, out bX8, out bY8);

            // Moves to point b1
            InsertTreeNode(x, bX1, bY1);

            EnablePciture(x, bX2, bY2);

            // The sharp corner serves as the single control point of a y curve, which rounds the
            // corner between two edge points.
            BuildEmulator(x, aX2, aY2, bX3, bY3);

            EnablePciture(x, bX4, bY4);

            BuildEmulator(x, aX3, aY3, bX5, bY5);

            EnablePciture(x, bX6, bY6);

            BuildEmulator(x, aX4, aY4, bX7, bY7);

            EnablePciture(x, bX8, bY8);

            // The last curve ends at b1, the start point, so the outline closes without an h. The
            // subpath is still left open for a later close.
            BuildEmulator(x, aX1, aY1, bX1, bY1);
        }

        /// <summary>
        ///  Draws a rotated rectangle with rounded corners, each corner
        ///  approximated by a bezier curve.
        /// </summary>
        /// <param name="x">Stream.</param>
        /// <param name="x1">Coordinate X1.</param>
        /// <param name="y1">Coordinate Y1.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="cornerWidth">The width of the corner.</param>
        /// <param name="cornerHeight">The height of the corner.</param>
        /// <param name="rotateAngle">The rotateAngle in degree.</param>

        internal static void CloneMethod(this Stream x, double x1, double y1, double width, double height,
           double cornerWidth, double cornerHeight, double rotateAngle)
        {
            // 0.55 is a rounded value of the quarter-ellipse constant, about 0.5523, so the
            // corners are close to, but not exactly, elliptical.
            const double KAPPA = 0.55;

            double cX = cornerWidth / 2.0;
            double cY = cornerHeight / 2.0;

            // Calculates control points.
            // a1
            double a1x = x1 + cX;
            double a1y = y1;

            // a2
            double a2x = x1 + width - cX;
            double a2y = y1;

            // a3
            double a3x = a2x + KAPPA * cX;
            double a3y = y1;

            // b1
            double b1x = x1 + width;
            double b1y = y1 + cY - KAPPA * cY;

            // b2
            double b2x = x1 + width;
            double b2y = y1 + cY;

            // b3
            double b3x = x1 + width;
            double b3y = y1 + height - cY;

            // c1
            double c1x = x1 + width;
            double c1y = b3y + KAPPA * cY;

            // c2
            double c2x = x1 + width - cX + KAPPA * cX;
            double c2y = y1 + height;

            // c3
            double c3x = x1 + width - cX;
            double c3y = y1 + height;

            // d1
            double d1x = x1 + cX;
            double d1y = y1 + height;

            // d2
            double d2x = d1x - KAPPA * cX;
            double d2y = y1 + height;

            // d3
            double d3x = x1;
            double d3y = y1 + height - cY + KAPPA * cY;

            // e1
            double e1x = x1;
            double e1y = y1 + height - cY;

            // e2
            double e2x = x1;
            double e2y = y1 + cY;

            // e3
            double e3x = x1;
            double e3y = y1 + cY - KAPPA * cY;

            // f1
            double f1x = x1 + cX - KAPPA * cX;
            double f1y = y1;

            // f2
            double f2x = a1x;
            double f2y = a1y;

            // calculates

            GenerateContext(x1, y1, a1x, a1y, rotateAngle, out a1x, out a1y);

            GenerateContext(x1, y1, a2x, a2y, rotateAngle, out a2x, out a2y);

            GenerateContext(x1, y1, a3x, a3y, rotateAngle, out a3x, out a3y);

            GenerateContext(x1, y1, b1x, b1y, rotateAngle, out b1x, out b1y);

            GenerateContext(x1, y1, b2x, b2y, rotateAngle, out b2x, out b2y);

            GenerateContext(x1, y1, b3x, b3y, rotateAngle, out b3x, out b3y);

            GenerateContext(x1, y1, c1x, c1y, rotateAngle, out c1x, out c1y);

            GenerateContext(x1, y1, c2x, c2y, rotateAngle, out c2x, out c2y);

            GenerateContext(x1, y1, c3x, c3y, rotateAngle, out c3x, out c3y);

            GenerateContext(x1, y1, d1x, d1y, rotateAngle, out d1x, out d1y);

            GenerateContext(x1, y1, d2x, d2y, rotateAngle, out d2x, out d2y);

            GenerateContext(x1, y1, d3x, d3y, rotateAngle, out d3x, out d3y);

            GenerateContext(x1, y1, e1x, e1y, rotateAngle, out e1x, out e1y);

            GenerateContext(x1, y1, e2x, e2y, rotateAngle, out e2x, out e2y);

            GenerateContext(x1, y1, e3x, e3y, rotateAngle, out e3x, out e3y);

            GenerateContext(x1, y1, f1x, f1y, rotateAngle, out f1x, out f1y);

            GenerateContext(x1, y1, f2x, f2y, rotateAngle, out f2x, out f2y);

            // The path runs edge, corner curve, edge and so on, and the last curve ends back at
            // a1. No h is written.
            InsertTreeNode(x, a1x, a1y);

            EnablePciture(x, a2x, a2y);

            ViewContext(x, a3x, a3y, b1x, b1y, b2x, b2y);

            EnablePciture(x, b3x, b3y);

            ViewContext(x, c1x, c1y, c2x, c2y, c3x, c3y);

            EnablePciture(x, d1x, d1y);

            ViewContext(x, d2x, d2y, d3x, d3y, e1x, e1y);

            EnablePciture(x, e2x, e2y);

            ViewContext(x, e3x, e3y, f1x, f1y, f2x, f2y);

        }

        /// <summary>
        ///  Draws a closed polygon given its coordinates.
        /// </summary>
        /// <param name="x">A x.</param>
        /// <param name="y">The y.</param>

        internal static void UpdateTemplate(this Stream x, double[] y)
        {
            // y holds x,y pairs and needs an even length of at least 2. An odd length reads past
            // the end in the loop.
            InsertTreeNode(x, y[0], y[1]);

            for (int i = 2; i < y.Length; i += 2)
            {
                EnablePciture(x, y[i], y[i + 1]);
            }

            EnableOutline(x);
        }

        /// <summary>
        ///  Draws the specified closed polygons.
        /// </summary>
        /// <param name="x">Stream.</param>
        /// <param name="y">A y.</param>

        internal static void UnregisterPlugin(this Stream x, double[][] y)
        {
            for (int i = 0; i < y.Length; i++)
            {
                // Each polygon becomes its own closed subpath, so the chosen fill rule decides how
                // overlapping polygons combine.
                UpdateTemplate(x, y[i]);
            }
        }

        /// <summary>
        ///  Draws an ellipse using beziers to approximate
        /// the curve.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="x">A x.</param>
        /// <param name="y">The y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="rotateAngle">The rotate angle.</param>

        internal static void ReduceIcon(this Stream stream, double x, double y,
           double width, double height, double rotateAngle)
        {
            // Same rounded constant as in CloneMethod. For width 100, the control points sit 27.5
            // from the middle of each side.
            const double KAPPA = 0.55;

            //Curve 1
            // It depends on the k factor
            //Point A1
            double x1 = x + width;
            // The path starts at the middle of the right side, and the four curves then go round
            // the ellipse and return there.
            double y1 = y + height / 2;

            //Point B
            double px3 = x + width;
            double py3 = y + height / 2 + KAPPA * height / 2;

            //Point C
            double px4 = x + width / 2 + KAPPA * width / 2;
            double py4 = y + height;

            //Point D
            double px2 = x + width / 2;
            double py2 = y + height;

            //Curve 2
            //Point E
            double px6 = x + width / 2 - KAPPA * width / 2;
            double py6 = y + height;

            //Point F
            double px7 = x;
            double py7 = y + height / 2 + KAPPA * height / 2;

            //Point G
            double px8 = x;
            double py8 = y + height / 2;

            //Curve 3
            //Point H
            double px9 = x;
            double py9 = y + height / 2 - KAPPA * height / 2;

            //Point I
            double px10 = x + width / 2 - KAPPA * width / 2;
            double py10 = y;

            //Point J
            double px11 = x + width / 2;
            double py11 = y;

            //Curve 4
            //Point K
            double px13 = x + width / 2 + KAPPA * width / 2;
            double py13 = y;

            //Point L
            double px14 = x + width;
            double py14 = y + height / 2 - KAPPA * height / 2;

            // Calculates Transformation

            GenerateContext(x, y, x1, y1, rotateAngle, out x1, out y1);

            GenerateContext(x, y, px3, py3, rotateAngle, out px3, out py3);

            GenerateContext(x, y, px4, py4, rotateAngle, out px4, out py4);

            GenerateContext(x, y, px2, py2, rotateAngle, out px2, out py2);

            GenerateContext(x, y, px6, py6, rotateAngle, out px6, out py6);

            GenerateContext(x, y, px7, py7, rotateAngle, out px7, out py7);

            GenerateContext(x, y, px8, py8, rotateAngle, out px8, out py8);

            GenerateContext(x, y, px9, py9, rotateAngle, out px9, out py9);

            GenerateContext(x, y, px10, py10, rotateAngle, out px10, out py10);

            GenerateContext(x, y, px11, py11, rotateAngle, out px11, out py11);

            GenerateContext(x, y, px13, py13, rotateAngle, out px13, out py13);

            GenerateContext(x, y, px14, py14, rotateAngle, out px14, out py14);

            InsertTreeNode(stream, x1, y1);

            ViewContext(stream, px3, py3, px4, py4, px2, py2);

            ViewContext(stream, px6, py6, px7, py7, px8, py8);

            ViewContext(stream, px9, py9, px10, py10, px11, py11);

            // The fourth curve ends at the start point. No h is written, so the subpath stays open
            // for a later close or fill.
            ViewContext(stream, px13, py13, px14, py14, x1, y1);
        }

        /// <summary>
        ///  Appends a rotated elliptical arc to the current path.
        /// </summary>
        /// <param name="stream">Stream.</param>
        /// <param name="x">X.</param>
        /// <param name="y">Coordinate Y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="angleStart">The angle start.</param>
        /// <param name="angleExtent">The angle extent.</param>
        /// <param name="rotateAngle">The rotate angle.</param>
        /// <param name="drawState">The draw state.</param>
        /// <param name="connected">Whether the arc continues the current path.</param>

        internal static void ToggleDrive(this Stream stream, double x, double y, double width, double height,
           double angleStart, double angleExtent, double rotateAngle, int drawState, bool connected)
        {
            double a;
            int sectors;

            // Same sector split as ResolveContext: at most 90 degrees per Bezier segment.
            if (Math.Abs(angleExtent) <= 90.0)
            {
                a = angleExtent;
                sectors = 1;
            }
            else
            {
                sectors = (int)Math.Ceiling(Math.Abs(angleExtent) / 90.0);
                a = angleExtent / sectors;
            }

            double hw = width / 2;
            double hh = height / 2;
            double aux = a * Math.PI / 360.0;
            double k = (double)Math.Abs(4.0 / 3.0 * (1 - Math.Cos(aux)) / Math.Sin(aux));

            // Only the first sector starts the path; later sectors continue it with curves alone.
            bool drawn = true;


            for (int i = 0; i < sectors; ++i)
            {
                double cx = x + width / 2;
                double cy = y + height / 2;

                double startRad = (angleStart + i * a) * Math.PI / 180.0;
                double endRad = (angleStart + (i + 1) * a) * Math.PI / 180.0;

                double startSin = (double)Math.Cos(startRad);
                double endSin = (double)Math.Cos(endRad);

                double startCos = (double)Math.Sin(startRad);
                double endCos = (double)Math.Sin(endRad);

                double[] curves = null;

                if (a > 0)
                {
                    curves = new double[] {cx + hw*startSin ,cy - hh*startCos,
               cx + hw*(startSin - k*startCos), cy - hh*(startCos + k*startSin),
               cx + hw*(endSin + k*endCos), cy - hh*(endCos - k*endSin),
               cx + hw*endSin, cy - hh*endCos};
                }
                else
                {
                    curves = new double[] {cx + hw*startSin ,cy - hh*startCos,
               cx + hw*(startSin + k*startCos), cy - hh*(startCos - k*startSin),
               cx + hw*(endSin - k*endCos), cy - hh*(endCos + k*endSin),
               cx + hw*endSin, cy - hh*endCos};
                }

                // calculate point cx,cy
                GenerateContext(x, y, cx, cy, rotateAngle, out cx, out cy);

                // calculate points.
                GenerateContext(x, y, curves[0], curves[1], rotateAngle, out curves[0], out curves[1]);

                GenerateContext(x, y, curves[2], curves[3], rotateAngle, out curves[2], out curves[3]);

                GenerateContext(x, y, curves[4], curves[5], rotateAngle, out curves[4], out curves[5]);

                GenerateContext(x, y, curves[6], curves[7], rotateAngle, out curves[6], out curves[7]);

                if (drawn)
                {
                    // For states 0, 2 and 3 the path starts at the arc start. State 3 with
                    // connected continues the current subpath with a line instead. State 1 starts
                    // at the centre, which gives a pie slice. Any other state writes no starting
                    // point.
                    switch (drawState)
                    {
                        case 0:
                        case 2:
                        case 3:
                            if (drawState == 3 && connected)
                            {
                                EnablePciture(stream, curves[0], curves[1]);
                            }
                            else
                            {
                                InsertTreeNode(stream, curves[0], curves[1]);
                            }

                            break;

                        case 1:
                            InsertTreeNode(stream, cx, cy);
                            EnablePciture(stream, curves[0], curves[1]);
                            break;
                    }

                    drawn = false;
                }

                ViewContext(stream, curves[2], curves[3], curves[4], curves[5], curves[6], curves[7]);
            }

            // A pie (1), a chord (2) and a connected arc (3) are closed. An open arc (0) is left
            // open.
            if (drawState == 1 || drawState == 2 ||
                 (drawState == 3 && connected))
            {
                EnableOutline(stream);
            }
        }

        /// <summary>
        ///  Draws a bezier curve starting at the specified point.
        /// </summary>
        /// <param name="x">The stream.</param>
        /// <param name="x0">Coordinate X.</param>
        /// <param name="y0">Coordinate Y.</param>
        /// <param name="x1">Coordinate X1.</param>
        /// <param name="y1">Coordinate Y.</param>
        /// <param name="x2">Coordinate X2.</param>
        /// <param name="y2">Coordinate Y2.</param>
        /// <param name="x3">Coordinate X3.</param>
        /// <param name="y3">Coordinate Y3.</param>

        internal static void JoinDockingPane(this Stream x, double x0,
           double y0, double x1, double y1, double x2, double y2,
           double x3, double y3)
        {
            InsertTreeNode(x, x0, y0);
            ViewContext(x, x1, y1, x2, y2, x3, y3);
        }

        /// <summary>
        ///  Draws a closed path made of bezier curves.
        /// </summary>
        /// <param name="x">The stream.</param>
        /// <param name="y">An array with values that defines the path</param>

        internal static void ExtractIcon(this Stream x, double[] y)
        {
            InsertTreeNode(x, y[0], y[1]);

            for (int i = 2; i < y.Length; i += 6)
            {
                ViewContext(x, y[i], y[i + 1], y[i + 2], y[i + 3], y[i + 4], y[i + 5]);
            }

            EnableOutline(x);
        }

        /// <summary>
        ///  Draws an image given a image name.
        /// </summary>
        /// <param name="stream">Stream.</param>
        /// <param name="imageName">imageName.</param>
        /// <param name="x">coordinate x.</param>
        /// <param name="y">coordinate y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="rotateAngle">rotateAngle.</param>
        /// <param name="scaleX">The horizontal scale.</param>
        /// <param name="scaleY">The vertical scale.</param>
        /// <param name="directionY">The vertical direction (-1 flips).</param>
        /// <param name="directionX">The horizontal direction (-1 flips).</param>
        /// <param name="forceImageMask">Force image mask.</param>

        internal static void AllocateBuilder(this Stream stream, string imageName, double x, double y,
           double width, double height, double rotateAngle,
           double scaleX, double scaleY, int directionY, int directionX, bool forceImageMask)
        {
            // It means anticlockwise direction.

            rotateAngle = -rotateAngle;

            // Calculates x,y points
            double sin = Math.Sin(Math.PI * rotateAngle / 180);
            double cos = Math.Cos(Math.PI * rotateAngle / 180);

            // This is the corner opposite (x,y) along the height, after rotation. The second cm
            // flips Y, so the image is drawn upward from this point.
            double xcoord = x - height * sin;
            double ycoord = y + height * cos;

            // Each flip moves the translation to the corner that the flipped image must start
            // from. When both axes are flipped, the start is the rotated top-right corner.
            if (directionY == -1 && directionX == -1)
            {
                GenerateContext(x, y, x + width, y, -rotateAngle, out xcoord, out ycoord);
            }
            else if (directionY == -1)
            {
                xcoord = x;
                ycoord = y;
            }
            else if (directionX == -1)
            {
                GenerateContext(x, y, x + width, y + height, -rotateAngle, out xcoord, out ycoord);
            }

            // q and the Q written after Do keep the cm and colour changes from leaking into later
            // content.
            AspectType.CloneServer(stream, "q\n");

            if (forceImageMask)
            {
                // The fill and stroke colours are set to gray 0 so that a stencil-mask image
                // paints in black.
                DisposeReference(stream, "/DeviceGray");

                DeployAction(stream, new PDFGrayColorSpace(),
                   new double[] { 0 }, 0, 1);

                TestTextFile(stream, "/DeviceGray");
                BuildWindow(stream, new PDFGrayColorSpace(),
                   new double[] { 0 }, 0, 1);
            }

            // Rotation about the chosen corner.
            AspectType.ResolvePartition(stream, new double[] { cos, sin, -sin, cos, xcoord, ycoord });
            AspectType.CloneServer(stream, "cm\n");
            // An image fills the unit square, so scaleX and scaleY must be the drawn size. The
            // direction values mirror the image, and the -scaleY undoes the page's downward Y.
            AspectType.ResolvePartition(
               stream, new double[] { scaleX * directionX, 0, 0,
         -scaleY * directionY, 0, 0 });
            AspectType.CloneServer(stream, "cm\n");
            AspectType.CloneServer(stream, imageName + " Do\nQ\n");
        }

        /// <summary>
        /// Shows the text.
        /// </summary>
        /// <param name="x">The stream.</param>
        /// <param name="identifier">The identifier.</param>
        /// <param name="fontName">The font name.</param>
        /// <param name="size">The size.</param>
        /// <param name="textRender">The text render.</param>
        /// <param name="charSpace">The char space.</param>
        /// <param name="x1">This point.</param>
        /// <param name="y1">This point.</param>
        /// <param name="rotateAngle">The rotate angle.</param>

        internal static void UncheckAddin(this Stream x, byte[] identifier,
           string fontName, double size, int textRender, double charSpace,
           double x1, double y1, double rotateAngle)
        {
            // The order matters: BT and the text state come first, then Tf, then TJ, and ET ends
            // the text object.
            DetachResource(x, textRender, charSpace, x1, y1, rotateAngle);
            PublishStore(x, fontName, size);
            PrintProject(x, identifier);
            DisconnectGroup(x);
        }

        /// <summary>
        /// Begins the text and sets the text matrix, rendering mode
        /// and character spacing.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="value">The mode.</param>
        /// <param name="charSpace">The char space.</param>
        /// <param name="x1">This point.</param>
        /// <param name="y1">This point.</param>
        /// <param name="rotateAngle">The rotate angle.</param>

        internal static void DetachResource(this Stream x, int value, double charSpace,
           double x1, double y1, double rotateAngle)
        {
            rotateAngle = -rotateAngle;

            double sin = Math.Sin(Math.PI * rotateAngle / 180);
            double cos = Math.Cos(Math.PI * rotateAngle / 180);

            AspectType.CloneServer(x, "BT\n");
            // The -cos entry mirrors Y so that glyphs stand upright in the downward-Y page space
            // set up by ChangeMemory.
            AspectType.ResolvePartition(
               x, new double[] { cos, sin, sin, -cos, x1, y1 });
            AspectType.CloneServer(x, "Tm\n");

            // The rendering mode is written as an integer.
            AspectType.CloneServer(x, value + " Tr\n");

            ProcessStub(x, charSpace);
        }

        /// <summary>
        /// Sets the text rendering mode.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="value">The mode.</param>

        internal static void ReplaceAction(this Stream x, int value)
        {
            AspectType.OpenIcon(x, new long[] { value });
            AspectType.CloneServer(x, "Tr\n");
        }

        /// <summary>
        /// Draws raw text.
        /// </summary>
        /// <param name="x">The stream.</param>
        /// <param name="value">The text.</param>

        internal static void PrintProject(this Stream x, byte[] value)
        {
            // value is written raw between the brackets, so it must already hold valid TJ array
            // contents, such as encoded strings and kerning numbers.
            x.WriteByte((byte)'[');
            x.Write(value, 0, value.Length);
            AspectType.CloneServer(x, "] TJ\n");
        }

        /// <summary>
        /// Sets the word spacing.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="value">The value.</param>

        internal static void DisableActivity(this Stream x, double value)
        {
            AspectType.ResolvePartition(x, new double[] { value });
            AspectType.CloneServer(x, "Tw\n");
        }

        /// <summary>
        /// Moves to the start of next line, offset from the start of
        /// the current line.
        /// </summary>
        /// <param name="x">The stream.</param>
        /// <param name="x1">Coordinate X1.</param>
        /// <param name="y1">Coordinate Y1</param>

        internal static void HideRegistry(this Stream x, double x1, double y1)
        {
            AspectType.ResolvePartition(x, new double[] { x1, y1 });
            AspectType.CloneServer(x, "Td\n");
        }

        /// <summary>
        /// Sets the font and the font size from this text object.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value.</param>

        internal static void PublishStore(this Stream x, string name, double value)
        {
            AspectType.CloneServer(x, name + " ");
            AspectType.ResolvePartition(x, new double[] { value });
            AspectType.CloneServer(x, "Tf\n");
        }

        /// <summary>
        /// Ends the text.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void DisconnectGroup(this Stream x)
        {
            AspectType.CloneServer(x, "ET\n");
        }

        /// <summary>
        /// Adds space between characters.
        /// </summary>
        /// <param name="x">The stream.</param>
        /// <param name="value">The value.</param>

        internal static void ProcessStub(this Stream x, double value)
        {
            AspectType.ResolvePartition(x, new double[] { value });
            AspectType.CloneServer(x, "Tc\n");
        }

        /// <summary>
        /// Sets horizontal scale of the text.
        /// </summary>
        /// <param name="x">The stream.</param>
        /// <param name="value">The value.</param>

        internal static void RegisterWindow(this Stream x, double value)
        {
            AspectType.ResolvePartition(x, new double[] { value });
            AspectType.CloneServer(x, "Tz\n");
        }

        /// <summary>
        /// Beginning a marked-content sequence with BMC operator.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="tag">The tag.</param>

        internal static void QuoteContext(this Stream x, string tag)
        {
            // The tag is passed along with whether it already starts with "/". A null tag throws
            // here.
            string res = DirectoryLoader.ResolveDisk(tag,
               tag.StartsWith("/"));
            AspectType.CloneServer(x, res + " BMC\n");
        }

        /// <summary>
        /// Beginning a marked-content sequence with BDC operator.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="tag">The tag.</param>
        /// <param name="properties">The properties.</param>

        internal static void QuoteContext(this Stream x, string tag,
           Core.Cos.PDFCosDictionary properties)
        {
            // properties is written inline, as a dictionary, right after the tag.
            string s = DirectoryLoader.ResolveDisk(tag,
               tag.StartsWith("/"));
            AspectType.CloneServer(x, s + " ");
            QueueOptions writer = new QueueOptions(0, x,
               new NetworkConverter(), false);
            properties.InsertTreeNode(writer, 0L);
            AspectType.CloneServer(x, " BDC\n");
        }

        /// <summary>
        /// Beginning a marked-content sequence with BDC operator.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <param name="name">The name.</param>

        internal static void DisposePartition(this Stream x, string name)
        {
            // name must be a property resource name. Every BDC or BMC needs a matching EMC from
            // LoadNetwork.
            AspectType.CloneServer(x, "/OC " + name + " BDC\n");
        }

        /// <summary>
        /// Ending a marked-content sequence.
        /// </summary>
        /// <param name="x">The x.</param>

        internal static void LoadNetwork(this Stream x)
        {
            AspectType.CloneServer(x, "EMC\n");
        }
    }
}
