using System;
using System.Collections.Generic;
using System.Linq;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Writes drawing operators into a PDF content stream and provides geometry helpers for page layout.
    /// </summary>
    internal class TreeNodeFactory
    {
        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public TreeNodeFactory()
        {
        }

        /// <summary>
        /// Rotates a point around another point
        /// </summary>
        /// <param name="x1">X coord. of point to rotate around</param>
        /// <param name="y1">Y coord. of point to rotate around</param>
        /// <param name="x2">X coord. of given point</param>
        /// <param name="y2">Y coord. of given point</param>
        /// <param name="rotAng">Rotation angle - degree</param>
        /// <param name="x2rot">X coordinate of (x2,y2) after rotation round (x1,y1)</param>
        /// <param name="y2rot">Y coordinate of (x2,y2) after rotation round (x1,y1)</param>
        internal static void ExitWindow(double x1, double y1, double x2, double y2, double rotAng, out double x2rot, out double y2rot)
        {
            x2rot = x2;
            y2rot = y2;

            // The point is rotated in polar form: its distance from the pivot is kept and only its
            // angle changes. When both points coincide, Atan2(0, 0) gives 0 and the result is the
            // pivot itself.
            double lineLength = Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
            // Y is taken as (y1 - y2) so that the angle is measured with y growing downward.
            // Adding the angle then turns the point counterclockwise as seen on a y-down page.
            double lineAng = Math.Atan2(y1 - y2, x2 - x1) * 180 / Math.PI;

            lineAng += rotAng;

            // Example: rotating (10, 0) about (0, 0) by 90 gives lineAng = 0 + 90, so x = 0 + 10 *
            // cos 90 = 0 and y = 0 - 10 * sin 90 = -10. The result is (0, -10).
            x2rot = x1 + lineLength * Math.Cos(lineAng * Math.PI / 180);
            y2rot = y1 - lineLength * Math.Sin(lineAng * Math.PI / 180);
        }

        /// <summary>
        /// Matrix calculated based on bounding box coordinates
        /// </summary>
        /// <param name="bbox"></param>
        /// <returns></returns>
        internal static double PrintReference(double[] bbox)
        {
            // The bbox is turned into a matrix and a single value is read from it.
            PDFMatrix matrix = new PDFMatrix(bbox);
            return matrix.CheckOutline();
        }

        /// <summary>
        /// Matrix Rotation se calcula sobre la base de bbox y rotAngle
        /// </summary>
        /// <param name="bbox"></param>
        /// <param name="rotAngle"></param>
        /// <returns></returns>
        internal static double[] DetachIcon(double[] bbox, int rotAngle)
        {
            double[] rotMat = null;
            switch (rotAngle)
            {
                // Each matrix moves the bbox corner that becomes the new origin to (0, 0) and
                // turns the axes by a quarter turn. Example: for rotation 0 the matrix translates
                // by (-llx, -lly).
                case 0: rotMat = new double[] { 1.0, 0, 0, 1.0, -bbox[0], -bbox[1] }; break;
                case 90: rotMat = new double[] { 0, 1.0, -1.0, 0, bbox[3], -bbox[0] }; break;
                case 180: rotMat = new double[] { -1.0, 0, 0, -1.0, bbox[2], bbox[3] }; break;
                case 270: rotMat = new double[] { 0, -1.0, 1.0, 0, -bbox[1], bbox[2] }; break;
            }
            // Null is returned for any angle other than 0, 90, 180 or 270, including -90. Callers
            // must check for it before using the matrix.
            return rotMat;
        }

        /// <summary>
        /// Uses PDFStandardRectangle.IsPointInRectangle
        /// Check if all points are inside the rectangle including border
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="polygon"></param>
        /// <returns>true if all points inside or on the border else false</returns>
        internal static bool CloneFile(PDFStandardRectangle rect, PDFPoint[] polygon)
        {
            // An empty polygon returns true, because no point fails the test. Points on the border
            // count as inside.
            bool isInside = true;
            for (int i = 0; i < polygon.Length; i++)
            {
                // The loop does not stop at the first outside point, so every point is always
                // tested.
                isInside = isInside && rect.IsPointInRectangle(polygon[i]);
            }
            return isInside;
        }

        /// <summary>
        /// Check if any one of the polygon's point inside the rectangle including border
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="polygon"></param>
        /// <returns>true if any one of the polygon's point inside or on the border else false</returns>
        internal static bool PrintPlugin(PDFStandardRectangle rect, PDFPoint[] polygon)
        {
            // True when at least one point is inside or on the border. An empty polygon gives
            // false.
            return rect.PrintPlugin(polygon).Length > 0;
        }

        /// <summary>
        /// Uses Sutherland-hodgeman algorithm to clip polygon by a rectangle
        /// </summary>
        /// <param name="rect">clip rect</param>
        /// <param name="polygon">polygon to be clipped.</param>
        /// <returns>The clipped polygon.</returns>
        internal static PDFPoint[] DetachDeployment(PDFPoint[] rect, PDFPoint[] polygon)
        {
            // The clip runs against four half-planes in turn, and each pass feeds its output to
            // the next. rect[1] is taken as the max corner (keep Y <= rect[1].Y, X <= rect[1].X),
            // and rect[0] as the min corner (keep Y >= rect[0].Y, X >= rect[0].X). If the two
            // corners are swapped, every point is dropped. The order only affects where the output
            // ring starts. An empty polygon gives an empty result.
            List<PDFPoint> clippedPolygon = ViewSelection(rect[1].Y, new List<PDFPoint>(polygon));
            clippedPolygon = QuoteDirectory(rect[1].X, clippedPolygon);
            clippedPolygon = CheckOutline(rect[0].Y, clippedPolygon);
            clippedPolygon = ChangeNetwork(rect[0].X, clippedPolygon);
            return clippedPolygon.ToArray();
        }

        /// <summary>
        /// clip by the horizontal line which should contain the first polygon point.
        /// </summary>
        /// <param name="p1Y">A point belongs to the polygon (Y)</param>
        /// <param name="polygon">polygon to be clipped.</param>
        /// <returns>clipped polygon</returns>
        private static List<PDFPoint> ViewSelection(double p1Y, List<PDFPoint> polygon)
        {
            List<PDFPoint> clippedPolygon = new List<PDFPoint>();

            int polyPointsNo = polygon.Count;

            for (int i = 0; i < polyPointsNo; i++)
            {
                PDFPoint current = polygon[i];
                PDFPoint next = (i == polyPointsNo - 1) ? polygon[0] : polygon[i + 1];

                // Vertices exactly on the clip line are kept. The crossing test below uses strict
                // inequalities, so an edge that only touches the line adds no duplicate point.
                if (current.Y <= p1Y)
                    clippedPolygon.Add(current);

                // An intersection is added only when the edge strictly straddles the line. It is
                // added after current and before next, so the vertex order of the ring is kept.
                // The last vertex wraps to the first one to close the ring.
                if (current.Y < p1Y && next.Y > p1Y || current.Y > p1Y && next.Y < p1Y) //edge intersects clipper line
                {
                    // A vertical edge has no finite slope. Its crossing with a horizontal line is
                    // just (current.X, line Y), so the slope formula is skipped.
                    if (current.X == next.X)
                    {
                        clippedPolygon.Add(new PDFPoint(current.X, p1Y));
                    }
                    else
                    {
                        // The edge straddles the line strictly, so its endpoints have different Y
                        // values. The slope therefore cannot be zero, and dividing by m in
                        // CleanDisk is defined.
                        PDFPoint p = CleanDisk(p1Y, current, next);
                        clippedPolygon.Add(p);
                    }
                }

            }

            return clippedPolygon;
        }

        /// <summary>
        /// clip by the vertical line which should contain the second polygon point.
        /// </summary>
        /// <param name="p2X">A point belongs to the polygon (X)</param>
        /// <param name="polygon">polygon to be clipped.</param>
        /// <returns>clipped polygon</returns>
        private static List<PDFPoint> QuoteDirectory(double p2X, List<PDFPoint> polygon)
        {
            List<PDFPoint> clippedPolygon = new List<PDFPoint>();

            int polyPointsNo = polygon.Count;

            for (int i = 0; i < polyPointsNo; i++)
            {
                PDFPoint current = polygon[i];
                PDFPoint next = (i == polyPointsNo - 1) ? polygon[0] : polygon[i + 1];

                if (current.X <= p2X)
                    clippedPolygon.Add(current);

                if (current.X < p2X && next.X > p2X ||
                    current.X > p2X && next.X < p2X) //edge intersects clipper line
                {
                    // A horizontal edge cannot strictly straddle a vertical line unless the X
                    // values differ. Its crossing keeps the edge's Y, so the slope calculation is
                    // not needed.
                    if (current.Y == next.Y)
                    {
                        clippedPolygon.Add(new PDFPoint(p2X, current.Y));
                    }
                    else
                    {
                        // Here current.X differs from next.X because the edge straddles the line,
                        // so the slope in ViewBookmark is finite.
                        PDFPoint p = CloseWindow(p2X, current, next);
                        clippedPolygon.Add(p);
                    }
                }
            }

            return clippedPolygon;
        }

        /// <summary>
        /// clip by the horizontal line which should contain the fourth polygon point
        /// </summary>
        /// <param name="p4Y">A point belongs to the polygon (Y)</param>
        /// <param name="polygon">polygon to be clipped.</param>
        /// <returns>clipped polygon</returns>
        private static List<PDFPoint> CheckOutline(double p4Y, List<PDFPoint> polygon)
        {
            List<PDFPoint> clippedPolygon = new List<PDFPoint>();

            int polyPointsNo = polygon.Count;

            for (int i = 0; i < polyPointsNo; i++)
            {
                PDFPoint current = polygon[i];
                PDFPoint next = (i == polyPointsNo - 1) ? polygon[0] : polygon[i + 1];

                // This pass keeps the side at or above the lower bound p4Y. It is the mirror of
                // the pass against the upper bound.
                if (current.Y >= p4Y)
                    clippedPolygon.Add(current);

                if (current.Y > p4Y && next.Y < p4Y ||
                    current.Y < p4Y && next.Y > p4Y) //edge intersects clipper line
                {
                    if (current.X == next.X)
                    {
                        clippedPolygon.Add(new PDFPoint(current.X, p4Y));
                    }
                    else
                    {
                        PDFPoint p = CleanDisk(p4Y, current, next);
                        clippedPolygon.Add(p);
                    }
                }
            }

            return clippedPolygon;
        }

        /// <summary>
        /// clip by the vertical line which should contain the third polygon point
        /// </summary>
        /// <param name="p3X">A point belongs to the polygon (x)</param>
        /// <param name="polygon">polygon to be clipped.</param>
        /// <returns>clipped polygon</returns>
        private static List<PDFPoint> ChangeNetwork(double p3X, List<PDFPoint> polygon)
        {
            List<PDFPoint> clippedPolygon = new List<PDFPoint>();

            int polyPointsNo = polygon.Count;

            for (int i = 0; i < polyPointsNo; i++)
            {
                PDFPoint current = polygon[i];
                PDFPoint next = (i == polyPointsNo - 1) ? polygon[0] : polygon[i + 1];

                // This pass keeps the side at or right of the left bound p3X. It is the last of
                // the four passes.
                if (current.X >= p3X)
                    clippedPolygon.Add(current);

                if (current.X < p3X && next.X > p3X ||
                    current.X > p3X && next.X < p3X) //edge intersects clipper line
                {
                    if (current.Y == next.Y)
                    {
                        clippedPolygon.Add(new PDFPoint(p3X, current.Y));
                    }
                    else
                    {
                        PDFPoint p = CloseWindow(p3X, current, next);
                        clippedPolygon.Add(p);
                    }
                }
            }

            return clippedPolygon;
        }

        private static PDFPoint CloseWindow(double x, PDFPoint p1, PDFPoint p2)
        {
            double m, c;
            ViewBookmark(p1, p2, out m, out c);
            // This is the crossing of the line y = m*x + c with the vertical line at x.
            return new PDFPoint { X = x, Y = m * x + c };
        }

        private static PDFPoint CleanDisk(double y, PDFPoint p1, PDFPoint p2)
        {
            double m, c;
            ViewBookmark(p1, p2, out m, out c);
            // Solving y = m*x + c for x needs m to be non-zero. Callers only reach this for edges
            // that strictly cross a horizontal line, so their Y values differ.
            return new PDFPoint { X = (y - c) / m, Y = y };
        }

        /// <summary>
        /// calculate slope and intercept.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="m">slope of line from p1 to p2 unless p1.X=p2.X</param>
        /// <param name="c">intercept of line from p1 to p2 unless p1.X=p2.X</param>
        private static void ViewBookmark(PDFPoint p1, PDFPoint p2, out double m, out double c)
        {
            // Example: for (0, 0) to (2, 4), m = 4 / 2 = 2 and c = (0*2 - 4*0) / 2 = 0, so the
            // line is y = 2x. Points with equal X must be handled by the caller before this is
            // called.
            m = (p2.Y - p1.Y) / (p2.X - p1.X);
            c = (p1.Y * p2.X - p2.Y * p1.X) / (p2.X - p1.X);
        }

        /// <summary>
        /// Построение арки
        /// </summary>
        /// <param name="x">Координата Х центра дуги</param>
        /// <param name="y">Координата Y центра дуги</param>
        /// <param name="width">Ширина арки</param>
        /// <param name="height">Высота арки</param>
        /// <param name="orintation">Углы оринтации</param>
        /// <param name="arc">Угловая величина</param>
        /// <returns>Координаты точек которые определяют кривые безье</returns>
        internal static double[] ConnectCommand(double x, double y, double width, double height, double orintation, double arc)
        {
            double delta;
            int arcs;
            // Same splitting as the arc writer: pieces of at most 90 degrees. For example, arc =
            // -270 gives arcs = 3 and delta = -90.
            if (Math.Abs(arc) <= 90)
            {
                delta = arc;
                arcs = 1;
            }
            else
            {
                arcs = (int)Math.Ceiling(Math.Abs(arc) / 90.0);
                delta = arc / arcs;
            }
            // Each segment takes 8 values {x0, y0, x1, y1, x2, y2, x3, y3}. A segment's end point
            // is repeated as the next segment's start point, so callers can read each segment on
            // its own.
            double[] arcMtrx = new double[arcs * 8];

            double r_x = width / 2.0;
            double r_y = height / 2.0;
            double midAng = (delta * Math.PI / 360.0);
            // tx1 = 4/3 * tan(delta / 4), the Bezier arm length for a unit circle. It is then
            // scaled on each axis by r_x or r_y, which gives an elliptical arc.
            double tx1 = Math.Abs((4.0 / 3.0) * (1 - Math.Cos(midAng)) / Math.Sin(midAng));

            for (int i = 0; i < arcs; i++)
            {
                // The code treats x and y as the corner of the bounding box, not the centre. The
                // centre is offset by half the width and half the height.
                double cx = x + width / 2.0;
                double cy = y + height / 2.0;
                double t1 = ((orintation + (i + 0) * delta) * Math.PI / 180.0);
                double t2 = ((orintation + (i + 1) * delta) * Math.PI / 180.0);
                double cs1 = Math.Cos(t1);
                double cs2 = Math.Cos(t2);
                double sn1 = Math.Sin(t1);
                double sn2 = Math.Sin(t2);

                // This branch sets only the arm direction. The end points are the same formula for
                // both signs.
                if (delta > 0)//arc rotated counterclockwise
                {
                    //matrix of format: {x0, y0, x1, y1, x2, y2, x3, y3}
                    arcMtrx[8 * i] = cx + r_x * cs1;
                    arcMtrx[8 * i + 1] = cy - r_y * sn1;
                    arcMtrx[8 * i + 2] = cx + r_x * (cs1 - tx1 * sn1);
                    arcMtrx[8 * i + 3] = cy - r_y * (sn1 + tx1 * cs1);

                    arcMtrx[8 * i + 4] = cx + r_x * (cs2 + tx1 * sn2);
                    arcMtrx[8 * i + 5] = cy - r_y * (sn2 - tx1 * cs2);
                    arcMtrx[8 * i + 6] = cx + r_x * cs2;
                    arcMtrx[8 * i + 7] = cy - r_y * sn2;
                }
                else//arc rotated clockwise            
                {
                    arcMtrx[8 * i] = cx + r_x * cs1;
                    arcMtrx[8 * i + 1] = cy - r_y * sn1;
                    arcMtrx[8 * i + 2] = cx + r_x * (cs1 + tx1 * sn1);
                    arcMtrx[8 * i + 3] = cy - r_y * (sn1 - tx1 * cs1);

                    arcMtrx[8 * i + 4] = cx + r_x * (cs2 - tx1 * sn2);
                    arcMtrx[8 * i + 5] = cy - r_y * (sn2 + tx1 * cs2);
                    arcMtrx[8 * i + 6] = cx + r_x * cs2;
                    arcMtrx[8 * i + 7] = cy - r_y * sn2;
                }
            }
            return arcMtrx;
        }



        /// <summary>
        /// Writes code into the stream object that depends on the rotation angle 
        /// of the Form XObject.
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="llx">X coord of lower left</param>
        /// <param name="lly">Y coord of lower left</param>
        /// <param name="urx">X coord of upper right</param>
        /// <param name="ury">Y coord of upper right</param>
        /// <param name="rotate">Angle of rotation</param>
        internal static void ReplaceProject(Stream stream, double llx, double lly, double urx, double ury, int rotate)
        {
            // Each rotation anchors a different bbox corner: 0 uses (llx, ury), 90 uses (llx,
            // lly), 180 uses (urx, lly), and 270 uses (urx, ury). Any other angle writes nothing.
            if (rotate == 0)
            {
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24244));
                ClientToken.PrintPlugin(stream, new double[] { llx, ury });
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24261));
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24268));
            }
            if (rotate == 90)
            {
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24244));
                ClientToken.PrintPlugin(stream, new double[] { llx, lly });
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24261));
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24301));
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24268));
            }
            if (rotate == 180)
            {
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24244));
                ClientToken.PrintPlugin(stream, new double[] { urx, lly });
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24261));
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24334));
            }
            // -90 is accepted here as the same rotation as 270.
            if (rotate == 270 || rotate == -90)
            {
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24244));
                ClientToken.PrintPlugin(stream, new double[] { urx, ury });
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24261));
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24367));
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24268));
            }
        }

        /// <summary>
        /// Writes the xLineWidth parameter to the stream object.
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="xLineWidth">xLineWidth parameter to be written to the stream</param>
        internal static void SelectVector(Stream stream, double xLineWidth)
        {
            ClientToken.PrintPlugin(stream, new double[] { xLineWidth });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24400));
        }

        /// <summary>
        /// Writes xLineCap parameter to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="xLineCap">xLineCap parameter to be written to the stream</param>
        internal static void FreeDirectory(Stream stream, double xLineCap)
        {
            ClientToken.PrintPlugin(stream, new double[] { xLineCap });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24405));
        }

        /// <summary>
        /// Writes xLineJoin parameter to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="xLineJoin">xLineJoin parameter to be written to the stream</param>
        internal static void SelectFunction(Stream stream, int xLineJoin)
        {
            ClientToken.PrintPlugin(stream, new double[] { xLineJoin });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24410));
        }

        /// <summary>
        /// Writes x_rendering parameter to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="xRenderingMode">xRenderingMode parameter to be written to the stream</param>
        internal static void ExtractComponent(Stream stream, int xRenderingMode)
        {
            ClientToken.PrintPlugin(stream, new double[] { xRenderingMode });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24415));
        }

        /// <summary>
        /// Writes DashArray to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="dashArray">Dash array to be written to the stream</param>
        /// <param name="dashPhase">Dash phase to be written to the stream</param>
        internal static void HideView(Stream stream, double[] dashArray, double dashPhase)
        {
            // With no dash array, only a fixed operator string is written and dashPhase is
            // ignored.
            if (dashArray == null)
            {
                ClientToken.PrintReference(stream, NetworkStream.PrintReference(24420));
                return;
            }

            // The array is written between its opening and closing delimiters, and then the phase
            // is written before the operator.
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24435));
            ClientToken.PrintPlugin(stream, dashArray);
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24438));
            ClientToken.PrintPlugin(stream, new double[] { dashPhase });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24443));
        }

        /// <summary>
        /// Writes six matrix operands followed by an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="a">a component of the matrix</param>
        /// <param name="b">b component of the matrix</param>
        /// <param name="c">c component of the matrix</param>
        /// <param name="d">d component of the matrix</param>
        /// <param name="e">e component of the matrix</param>
        /// <param name="f">f component of the matrix</param>
        internal static void InsertContext(Stream stream, double a, double b, double c, double d, double e, double f)
        {
            ClientToken.PrintPlugin(stream, new double[] { a, b, c, d, e, f });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24261));
        }

        /// <summary>
        /// Writes the given text followed by an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="strRenderingMode">Text written before the operator</param>
        internal static void DisposeServer(Stream stream, string strRenderingMode)
        {
            ClientToken.PrintReference(stream, strRenderingMode);
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24448));
        }

        /// <summary>
        /// Writes an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void DisconnectRegistry(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24457));
        }

        /// <summary>
        /// Writes an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void SaveView(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24462));
        }

        /// <summary>
        /// Writes an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void EnableControl(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24467));
        }

        /// <summary>
        /// Writes an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void ShowActivator(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24476));
        }

        /// <summary>
        /// Writes the given text followed by an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="strDash">Text written before the operator</param>
        internal static void QuoteTreeNode(Stream stream, string strDash)
        {
            ClientToken.PrintReference(stream, strDash);
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24487));
        }

        /// <summary>
        /// Writes the given text followed by an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="strRenderingMode">Text written before the operator</param>
        internal static void RegisterServer(Stream stream, string strRenderingMode)
        {
            ClientToken.PrintReference(stream, strRenderingMode);
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24496));
        }

        /// <summary>
        /// Method that writes into the stream the code that is associated with setting fill color space
        /// </summary>
        /// <param name="stream">Stream to write into</param>
        /// <param name="formatMode">The color space</param>
        /// <param name="code">Color component values</param>
        /// <param name="numComponents">The number of color components for the type of color space</param>
        /// <param name="os">Additional formatting value passed to the writer</param>
        internal static void FormatStore(Stream stream, GARSALIX.Components.PDF4NET.Graphics.PDFColorSpace formatMode, double[] code, int numComponents, int os)
        {
            ClientToken.PrintPlugin(stream, code, numComponents, os);
            // The colour space supplies the operator prefix. This and CloneDomain differ only in
            // which property of the colour space they use.
            ClientToken.PrintReference(stream, formatMode.HideView + NetworkStream.PrintReference(22601));
        }

        /// <summary>
        /// Method that writes into the stream the code that is associated with setting stroke color space
        /// </summary>
        /// <param name="stream">Stream to write into</param>
        /// <param name="formatMode">The color space</param>
        /// <param name="tint">The tint parameter</param>
        /// <param name="code">Color component values</param>
        /// <param name="numComponents">The number of color components for the type of color space</param>
        /// <param name="os">Additional formatting value passed to the writer</param>
        internal static void SelectEditor(Stream stream, GARSALIX.Components.PDF4NET.Graphics.PDFColorSpace formatMode, string tint, double[] code, int numComponents, int os)
        {
            // Both the component values and the tint name are optional. The operator is always
            // written, even when neither is given.
            if (code != null)
            {
                ClientToken.PrintPlugin(stream, code, numComponents, os);
            }
            if (tint != null)
            {
                ClientToken.PrintReference(stream, tint + NetworkStream.PrintReference(16916));
            }

            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24505));
        }

        /// <summary>
        /// Method that writes into the stream the code that is associated with setting fill color space
        /// </summary>
        /// <param name="stream">Stream to write into</param>
        /// <param name="formatMode">The color space</param>
        /// <param name="code">Color component values</param>
        /// <param name="numComponents">The number of color components for the type of color space</param>
        /// <param name="os">Additional formatting value passed to the writer</param>
        internal static void CloneDomain(Stream stream, GARSALIX.Components.PDF4NET.Graphics.PDFColorSpace formatMode, double[] code, int numComponents, int os)
        {
            ClientToken.PrintPlugin(stream, code, numComponents, os);
            ClientToken.PrintReference(stream, formatMode.InsertContext + NetworkStream.PrintReference(22601));
        }

        /// <summary>
        /// Method that writes into the stream the code that is associated with setting stroke color space
        /// </summary>
        /// <param name="stream">Stream to write into</param>
        /// <param name="formatMode">The color space</param>
        /// <param name="tint">The tint parameter</param>
        /// <param name="code">Color component values</param>
        /// <param name="numComponents">The number of color components for the type of color space</param>
        /// <param name="os">Additional formatting value passed to the writer</param>
        internal static void CheckEmulator(Stream stream, GARSALIX.Components.PDF4NET.Graphics.PDFColorSpace formatMode, string tint, double[] code, int numComponents, int os)
        {
            // This follows the same optional pattern as the other stroke/fill setter: it writes
            // the components if present, then the tint name if present, then always the operator.
            if (code != null)
            {
                ClientToken.PrintPlugin(stream, code, numComponents, os);
            }
            if (tint != null)
            {
                ClientToken.PrintReference(stream, tint + NetworkStream.PrintReference(16916));
            }
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24514));
        }

        /// <summary>
        /// Writes an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void SearchQueue(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24523));
        }

        /// <summary>
        /// Writes an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void FreeSelection(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24528));
        }

        /// <summary>
        /// Writes an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void IncreaseVector(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24533));
        }

        /// <summary>
        /// Writes an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void ResolveComponent(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24540));
        }

        /// <summary>
        /// Writes an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void SearchPath(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24545));
        }

        /// <summary>
        /// Writes an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void PublishAspect(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24552));
        }

        /// <summary>
        /// Writes the given text followed by an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="str">String to output</param>
        internal static void DetachStore(Stream stream, string str)
        {
            ClientToken.PrintReference(stream, str);
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24557));
        }

        /// <summary>
        /// Writes the operator that closes a figure to the stream object
        /// </summary>
        /// <param name="stream">Stream to write into</param>
        internal static void CloseAssistant(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24566));
        }

        /// <summary>
        /// Writes the start point of a figure to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="p1_x">X coord of the 1st point</param>
        /// <param name="p1_y">Y coord of the 1st point</param>
        internal static void BuildServer(Stream stream, double p1_x, double p1_y)
        {
            ClientToken.PrintPlugin(stream, new double[] { p1_x, p1_y });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24571));
        }

        /// <summary>
        /// Writes a point the figure is extended to with a line
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="p1_x">X coord of the 1st point</param>
        /// <param name="p1_y">Y coord of the 1st point</param>
        internal static void AllocateMethod(Stream stream, double p1_x, double p1_y)
        {
            ClientToken.PrintPlugin(stream, new double[] { p1_x, p1_y });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24576));
        }

        /// <summary>
        /// Writes the code for Bezier curve composing
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="p1_x">X coord of the 1st point</param>
        /// <param name="p1_y">Y coord of the 1st point</param>
        /// <param name="p2_x">X coord of the 2nd point</param>
        /// <param name="p2_y">Y coord of the 2nd point</param>
        /// <param name="p3_x">X coord of the 3rd point</param>
        /// <param name="p3_y">Y coord of the 3rd point</param>
        internal static void HideEmulator(Stream stream, double p1_x, double p1_y, double p2_x, double p2_y, double p3_x, double p3_y)
        {
            ClientToken.PrintPlugin(stream, new double[] { p1_x, p1_y, p2_x, p2_y, p3_x, p3_y });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24581));
        }

        /// <summary>
        /// Writes two points followed by an operator
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="p1_x">X coord of the 1st point</param>
        /// <param name="p1_y">Y coord of the 1st point</param>
        /// <param name="p2_x">X coord of the 2nd point</param>
        /// <param name="p2_y">Y coord of the 2nd point</param>
        internal static void ExtractAddin(Stream stream, double p1_x, double p1_y, double p2_x, double p2_y)
        {
            ClientToken.PrintPlugin(stream, new double[] { p1_x, p1_y, p2_x, p2_y });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24586));
        }

        /// <summary>
        /// Writes a curve defined by two points
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="x_p1">X coord of the 1st point</param>
        /// <param name="y_p1">Y coord of the 1st point</param>
        /// <param name="x_p2">X coord of the 2nd point</param>
        /// <param name="y_p2">Y coord of the 2nd point</param>
        internal static void SelectToolbar(Stream stream, double x_p1, double y_p1, double x_p2, double y_p2)
        {
            ClientToken.PrintPlugin(stream, new double[] { x_p1, y_p1, x_p2, y_p2 });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24591));
        }

        /// <summary>
        /// Writes a line from the 1st point to the 2nd point
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="x1">X coord of the 1st point</param>
        /// <param name="y1">Y coord of the 1st point</param>
        /// <param name="x2">X coord of the 2nd point</param>
        /// <param name="y2">Y coord of the 2nd point</param>
        internal static void AllocateContext(Stream stream, double x1, double y1, double x2, double y2)
        {
            // This only starts a subpath and extends it. Nothing is closed or painted here.
            BuildServer(stream, x1, y1);
            AllocateMethod(stream, x2, y2);
        }

        /// <summary>
        /// Writes a rotated rectangle as a closed figure
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="x1">X coord of the 1st point</param>
        /// <param name="y1">Y coord of the 1st point</param>
        /// <param name="width">Width of the rectangle</param>
        /// <param name="height">Height of the rectangle</param>
        /// <param name="orintation">Rotation angle around the 1st point</param>
        internal static void RemoveTreeNode(Stream stream, double x1, double y1, double width, double height, double orintation)
        {
            double p1_x, p1_y;
            // The first corner is the pivot and keeps its place. The other three corners are
            // rotated about it by the same angle, so the figure stays rectangular.
            ExitWindow(x1, y1, x1 + width, y1, orintation, out p1_x, out p1_y);
            double p2_x, p2_y;
            ExitWindow(x1, y1, x1 + width, y1 + height, orintation, out p2_x, out p2_y);
            double p3_x, p3_y;
            ExitWindow(x1, y1, x1, y1 + height, orintation, out p3_x, out p3_y);

            // Four corners are written, and closing the figure adds the fourth edge back to the
            // start.
            BuildServer(stream, x1, y1);
            AllocateMethod(stream, p1_x, p1_y);
            AllocateMethod(stream, p2_x, p2_y);
            AllocateMethod(stream, p3_x, p3_y);
            CloseAssistant(stream);
        }

        /// <summary>
        /// Writes a rectangle with rounded corners using two-point curves
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="x_arg">X coord of the rectangle corner</param>
        /// <param name="y_arg">Y coord of the rectangle corner</param>
        /// <param name="width_arg">Width</param>
        /// <param name="height_arg">Height</param>
        /// <param name="width1">Corner width</param>
        /// <param name="height1">Corner height</param>
        /// <param name="orientation">Rotation angle</param>
        internal static void IncreaseSelection(Stream stream, double x_arg, double y_arg, double width_arg, double height_arg, double width1, double height1, double orientation)
        {
            double p0_x = x_arg;
            double p0_y = y_arg;
            double p1_x = x_arg + width_arg;
            double p1_y = y_arg;
            double p2_x = x_arg + width_arg;
            double p2_y = y_arg + height_arg;
            double p3_x = x_arg;
            double p3_y = y_arg + height_arg;
            // Corner cut points lie half a corner size in from each rectangle corner along each
            // edge. Example: width1 = 20 moves p01 10 units right of p0.
            double p01_x = p0_x + width1 / 2.0;
            double p01_y = p0_y;
            double p02_x = p1_x - width1 / 2.0;
            double p02_y = p1_y;
            double p10_x = p1_x;
            double p10_y = p1_y + height1 / 2.0;
            double p11_x = p2_x;
            double p11_y = p2_y - height1 / 2.0;
            double p20_x = p2_x - width1 / 2.0;
            double p20_y = p2_y;
            double p21_x = p3_x + width1 / 2.0;
            double p21_y = p3_y;
            double p30_x = p3_x;
            double p30_y = p3_y - height1 / 2.0;
            double p31_x = p0_x;
            double p31_y = p0_y + height1 / 2.0;
            // p0 is the pivot, so rotating it would return it unchanged, and it is used as is
            // below. All other points turn about it.
            ExitWindow(x_arg, y_arg, p1_x, p1_y, orientation, out p1_x, out p1_y);
            ExitWindow(x_arg, y_arg, p2_x, p2_y, orientation, out p2_x, out p2_y);
            ExitWindow(x_arg, y_arg, p3_x, p3_y, orientation, out p3_x, out p3_y);
            ExitWindow(x_arg, y_arg, p01_x, p01_y, orientation, out p01_x, out p01_y);
            ExitWindow(x_arg, y_arg, p02_x, p02_y, orientation, out p02_x, out p02_y);
            ExitWindow(x_arg, y_arg, p10_x, p10_y, orientation, out p10_x, out p10_y);

            ExitWindow(x_arg, y_arg, p11_x, p11_y, orientation, out p11_x, out p11_y);
            ExitWindow(x_arg, y_arg, p20_x, p20_y, orientation, out p20_x, out p20_y);
            ExitWindow(x_arg, y_arg, p21_x, p21_y, orientation, out p21_x, out p21_y);
            ExitWindow(x_arg, y_arg, p30_x, p30_y, orientation, out p30_x, out p30_y);
            ExitWindow(x_arg, y_arg, p31_x, p31_y, orientation, out p31_x, out p31_y);

            // Each corner is written with the two-point curve operator, using the rectangle corner
            // as the control point and the cut point on the next edge as the end point.
            BuildServer(stream, p01_x, p01_y);
            AllocateMethod(stream, p02_x, p02_y);
            SelectToolbar(stream, p1_x, p1_y, p10_x, p10_y);

            AllocateMethod(stream, p11_x, p11_y);
            SelectToolbar(stream, p2_x, p2_y, p20_x, p20_y);

            AllocateMethod(stream, p21_x, p21_y);
            SelectToolbar(stream, p3_x, p3_y, p30_x, p30_y);

            AllocateMethod(stream, p31_x, p31_y);
            SelectToolbar(stream, p0_x, p0_y, p01_x, p01_y);
        }

        /// <summary>
        /// Writes a rectangle with rounded corners using Bezier curves
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="x_arg">X coord of the rectangle corner</param>
        /// <param name="y_arg">Y coord of the rectangle corner</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="width1">Corner width</param>
        /// <param name="height1">Corner height</param>
        /// <param name="orientation">Rotation angle</param>
        internal static void SplitSolution(Stream stream, double x_arg, double y_arg, double width, double height, double width1, double height1, double orientation)
        {
            // 0.55 is a rounded form of the circle-quadrant arm ratio 4/3 * tan(22.5) = 0.5523.
            // Each corner is drawn as a quarter ellipse with radii width1 / 2 and height1 / 2.
            double k = 0.55;

            // width1 and height1 are the full corner ellipse sizes, so the radii are half of them.
            // Example: width1 = 20 rounds 10 units of each horizontal edge.
            double width10 = width1 / 2.0;
            double height10 = height1 / 2.0;

            double p0_x = x_arg + width10;
            double p0_y = y_arg;
            double p1_x = x_arg + width - width10;
            double p1_y = y_arg;
            double p2_x = p1_x + k * width10;
            double p2_y = y_arg;
            double p3_x = x_arg + width;
            double p3_y = y_arg + height10 - k * height10;

            double p4_x = x_arg + width;
            double p4_y = y_arg + height10;
            double p5_x = x_arg + width;
            double p5_y = y_arg + height - height10;
            double p6_x = x_arg + width;
            double p6_y = p5_y + k * height10;
            double p7_x = p1_x + k * width10;
            double p7_y = y_arg + height;

            double p8_x = x_arg + width - width10;
            double p8_y = y_arg + height;
            double p9_x = x_arg + width10;
            double p9_y = y_arg + height;
            double p10_x = p9_x - k * width10;
            double p10_y = y_arg + height;
            double p11_x = x_arg;
            double p11_y = y_arg + height - height10 + k * height10;

            double p12_x = x_arg;
            double p12_y = y_arg + height - height10;
            double p13_x = x_arg;
            double p13_y = y_arg + height10;
            double p14_x = x_arg;
            double p14_y = y_arg + height10 - k * height10;
            double p15_x = x_arg + width10 - k * width10;
            double p15_y = y_arg;

            // The unrotated start point is copied before p0 is rotated. The last curve must end
            // where the figure began, and rotating the copy by the same angle keeps the two points
            // equal.
            double p16_x = p0_x;
            double p16_y = p0_y;
            // Every point is rotated about the unrotated corner (x_arg, y_arg). The whole figure
            // therefore pivots on that corner, not on its centre.
            ExitWindow(x_arg, y_arg, p0_x, p0_y, orientation, out p0_x, out p0_y);
            ExitWindow(x_arg, y_arg, p1_x, p1_y, orientation, out p1_x, out p1_y);

            ExitWindow(x_arg, y_arg, p2_x, p2_y, orientation, out p2_x, out p2_y);
            ExitWindow(x_arg, y_arg, p3_x, p3_y, orientation, out p3_x, out p3_y);
            ExitWindow(x_arg, y_arg, p4_x, p4_y, orientation, out p4_x, out p4_y);
            ExitWindow(x_arg, y_arg, p5_x, p5_y, orientation, out p5_x, out p5_y);
            ExitWindow(x_arg, y_arg, p6_x, p6_y, orientation, out p6_x, out p6_y);
            ExitWindow(x_arg, y_arg, p7_x, p7_y, orientation, out p7_x, out p7_y);


            ExitWindow(x_arg, y_arg, p8_x, p8_y, orientation, out p8_x, out p8_y);
            ExitWindow(x_arg, y_arg, p9_x, p9_y, orientation, out p9_x, out p9_y);
            ExitWindow(x_arg, y_arg, p10_x, p10_y, orientation, out p10_x, out p10_y);
            ExitWindow(x_arg, y_arg, p11_x, p11_y, orientation, out p11_x, out p11_y);
            ExitWindow(x_arg, y_arg, p12_x, p12_y, orientation, out p12_x, out p12_y);
            ExitWindow(x_arg, y_arg, p13_x, p13_y, orientation, out p13_x, out p13_y);
            ExitWindow(x_arg, y_arg, p14_x, p14_y, orientation, out p14_x, out p14_y);
            ExitWindow(x_arg, y_arg, p15_x, p15_y, orientation, out p15_x, out p15_y);

            ExitWindow(x_arg, y_arg, p16_x, p16_y, orientation, out p16_x, out p16_y);

            // Edges and corners alternate: line, corner curve, line, corner curve, and so on
            // around the rectangle. The path is left open for the caller to close or paint.
            BuildServer(stream, p0_x, p0_y);
            AllocateMethod(stream, p1_x, p1_y);
            HideEmulator(stream, p2_x, p2_y, p3_x, p3_y, p4_x, p4_y);

            AllocateMethod(stream, p5_x, p5_y);
            HideEmulator(stream, p6_x, p6_y, p7_x, p7_y, p8_x, p8_y);

            AllocateMethod(stream, p9_x, p9_y);
            HideEmulator(stream, p10_x, p10_y, p11_x, p11_y, p12_x, p12_y);

            AllocateMethod(stream, p13_x, p13_y);
            HideEmulator(stream, p14_x, p14_y, p15_x, p15_y, p16_x, p16_y);
        }

        /// <summary>
        /// Writes a closed polygon to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="points">Points</param>
        internal static void BatchBuildPlugin(Stream stream, double[] points)
        {
            // points holds x, y pairs and needs an even length of at least 2. An odd length reads
            // past the end on the last pair.
            BuildServer(stream, points[0], points[1]);
            for (int i = 2; i < points.Length; i += 2)
            {
                AllocateMethod(stream, points[i], points[i + 1]);
            }
            // The figure is closed explicitly, so the last point need not repeat the first.
            CloseAssistant(stream);
        }

        /// <summary>
        /// Writes fillBackground polygon code into The stream.
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="flips">Points for lines</param>
        internal static void SortDockingPane(Stream stream, double[][] flips)
        {
            // Each entry is written as its own closed subpath, so holes and separate areas can be
            // painted together in one fill.
            for (int i = 0; i < flips.Length; i++)
                BatchBuildPlugin(stream, flips[i]);
        }

        /// <summary>
        /// Draws an ellipse with the given x, y, height and width parameters
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="x">X coord of ellipse</param>
        /// <param name="y">Y coord of ellipse</param>
        /// <param name="width">Width of ellipse</param>
        /// <param name="height">Height of ellipse</param>
        /// <param name="orintation">Rotation angle</param>
        internal static void FindFunction(Stream stream, double x, double y, double width, double height, double orintation)
        {
            // 0.55 approximates the quadrant arm ratio 0.5523, so four curves give a near-exact
            // ellipse that fits the box at (x, y) with size width by height.
            double k = 0.55;
            double r_x = width / 2.0;
            double r_y = height / 2.0;

            // The ellipse starts at the rightmost point (3 o'clock, with y growing downward), runs
            // through the bottom, left and top, and ends back at the same point as p12.
            double p0_x = x + width;
            double p0_y = y + r_y;
            double p1_x = x + width;
            double p1_y = y + r_y + k * r_y;
            double p2_x = x + r_x + k * r_x;
            double p2_y = y + height;
            double p3_x = x + r_x;
            double p3_y = y + height;
            double p4_x = x + r_x - k * r_x;
            double p4_y = y + height;
            double p5_x = x;
            double p5_y = y + r_y + k * r_y;
            double p6_x = x;
            double p6_y = y + r_y;
            double p7_x = x;
            double p7_y = y + r_y - k * r_y;
            double p8_x = x + r_x - k * r_x;
            double p8_y = y;
            double p9_x = x + r_x;
            double p9_y = y;
            double p10_x = x + r_x + k * r_x;
            double p10_y = y;
            double p11_x = x + width;
            double p11_y = y + r_y - k * r_y;
            double p12_x = x + width;
            double p12_y = y + r_y;
            // Rotation turns about the box corner (x, y), not about the ellipse centre. A rotated
            // ellipse therefore moves as well as turns.
            ExitWindow(x, y, p0_x, p0_y, orintation, out p0_x, out p0_y);
            ExitWindow(x, y, p1_x, p1_y, orintation, out p1_x, out p1_y);
            ExitWindow(x, y, p2_x, p2_y, orintation, out p2_x, out p2_y);
            ExitWindow(x, y, p3_x, p3_y, orintation, out p3_x, out p3_y);
            ExitWindow(x, y, p4_x, p4_y, orintation, out p4_x, out p4_y);
            ExitWindow(x, y, p5_x, p5_y, orintation, out p5_x, out p5_y);
            ExitWindow(x, y, p6_x, p6_y, orintation, out p6_x, out p6_y);
            ExitWindow(x, y, p7_x, p7_y, orintation, out p7_x, out p7_y);
            ExitWindow(x, y, p8_x, p8_y, orintation, out p8_x, out p8_y);
            ExitWindow(x, y, p9_x, p9_y, orintation, out p9_x, out p9_y);
            ExitWindow(x, y, p10_x, p10_y, orintation, out p10_x, out p10_y);
            ExitWindow(x, y, p11_x, p11_y, orintation, out p11_x, out p11_y);
            ExitWindow(x, y, p12_x, p12_y, orintation, out p12_x, out p12_y);

            // Four curves each take 3 points. The start point p0 and the end point p12 coincide,
            // so the outline is closed even though no close operator is written.
            BuildServer(stream, p0_x, p0_y);
            HideEmulator(stream, p1_x, p1_y, p2_x, p2_y, p3_x, p3_y);
            HideEmulator(stream, p4_x, p4_y, p5_x, p5_y, p6_x, p6_y);
            HideEmulator(stream, p7_x, p7_y, p8_x, p8_y, p9_x, p9_y);
            HideEmulator(stream, p10_x, p10_y, p11_x, p11_y, p12_x, p12_y);
        }

        /// <summary>
        /// Writes an arc built from Bezier curves into the stream
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="x">X coord</param>
        /// <param name="y">Y coord</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <param name="orintation">Start angle of the arc</param>
        /// <param name="arc">Angle</param>
        /// <param name="rotation">Rotation angle around (x,y)</param>
        /// <param name="xMovingTo">Indicates whether the code with moving or without moving
        ///                         to the 1st point must be rendered</param>
        internal static void FormatNetwork(Stream stream, double x, double y, double width, double height, double orintation, double arc, double rotation, int xMovingTo)
        {
            double delta;
            int arcs;
            // An arc is split into equal pieces of at most 90 degrees, because one cubic Bezier
            // only tracks a circle closely over a short span. For example, arc = 200 gives arcs =
            // ceil(200 / 90) = 3 and delta = 66.67. A negative arc keeps its sign in delta, and
            // the sign picks the sweep direction below.
            if (Math.Abs(arc) <= 90)
            {
                delta = arc;
                arcs = 1;
            }
            else
            {
                arcs = (int)Math.Ceiling(Math.Abs(arc) / 90.0);
                delta = arc / arcs;
            }

            double r_x = width / 2.0;
            double r_y = height / 2.0;
            double midAng = (delta * Math.PI / 360.0);
            // This is the standard control-arm length for a cubic arc. (1 - cos h) / sin h equals
            // tan(h / 2), and h is half of delta, so tx1 = 4/3 * tan(delta / 4). For delta = 90
            // that is 4/3 * tan(22.5) = 0.5523. Abs keeps the length positive, and the branch on
            // the sign of delta chooses which way the arms point.
            double tx1 = Math.Abs((4.0 / 3.0) * (1 - Math.Cos(midAng)) / Math.Sin(midAng));

            // Only the first segment may write a start point. Later segments go on from the end
            // point of the previous curve, which repeats as the next segment's first point.
            bool is_firstLoop = true;

            for (int i = 0; i < arcs; i++)
            {
                // (x, y) is the top-left corner of the bounding box, so the centre sits half the
                // width and half the height away from it. The value is the same on every pass
                // through the loop.
                double cx = x + width / 2.0;
                double cy = y + height / 2.0;
                // Angles run from the start angle in steps of delta and are measured in degrees,
                // then converted to radians. Segment i covers [start + i*delta, start +
                // (i+1)*delta].
                double t1 = ((orintation + (i + 0) * delta) * Math.PI / 180.0);
                double t2 = ((orintation + (i + 1) * delta) * Math.PI / 180.0);
                double cs1 = Math.Cos(t1);
                double cs2 = Math.Cos(t2);
                double sn1 = Math.Sin(t1);
                double sn2 = Math.Sin(t2);
                //Construct Bezier curves
                double[] arcPoints = null;
                // Y is subtracted because page y grows downward in this geometry, so a positive
                // angle turns counterclockwise on screen. The control points sit on the tangents
                // at each end, with tangent directions opposite for the two sweep directions.
                if (delta > 0)//arc rotated counterclockwise
                    arcPoints = new double[]{
                        cx + r_x*cs1,
                        cy - r_y*sn1,
                        cx + r_x*(cs1 - tx1 * sn1),
                        cy - r_y* (sn1 + tx1 * cs1),

                        cx + r_x*(cs2 + tx1 * sn2),
                        cy - r_y * (sn2 - tx1 * cs2),
                        cx + r_x*cs2,
                        cy - r_y*sn2};
                else//arc rotated clockwise            
                    arcPoints = new double[]{
                        cx + r_x * cs1,
                        cy - r_y * sn1,
                        cx + r_x * (cs1 + tx1 * sn1),
                        cy - r_y * (sn1 - tx1 * cs1),

                        cx + r_x * (cs2 - tx1 * sn2),
                        cy - r_y * (sn2 + tx1 * cs2),
                        cx + r_x*cs2,
                        cy - r_y*sn2};

                // The centre is rotated with the same pivot as the curve points, so the pie start
                // point written when xMovingTo is 1 stays on the rotated arc's centre.
                ExitWindow(x, y, cx, cy, rotation, out cx, out cy);
                ExitWindow(x, y, arcPoints[0], arcPoints[1], rotation, out arcPoints[0], out arcPoints[1]);
                ExitWindow(x, y, arcPoints[2], arcPoints[3], rotation, out arcPoints[2], out arcPoints[3]);
                ExitWindow(x, y, arcPoints[4], arcPoints[5], rotation, out arcPoints[4], out arcPoints[5]);
                ExitWindow(x, y, arcPoints[6], arcPoints[7], rotation, out arcPoints[6], out arcPoints[7]);

                if (is_firstLoop)
                {
                    // Mode 0 leaves the arc open. Mode 1 starts at the centre and draws a line to
                    // the arc start, so closing it gives a pie slice. Mode 2 starts on the arc, so
                    // closing it draws a chord. Any other value writes no start point, and the
                    // curves then continue whatever path is already open.
                    switch (xMovingTo)
                    {
                        case 0:
                        case 2:
                            BuildServer(stream, arcPoints[0], arcPoints[1]);
                            break;
                        case 1:
                            BuildServer(stream, cx, cy);
                            AllocateMethod(stream, arcPoints[0], arcPoints[1]);
                            break;
                    }
                    is_firstLoop = false;
                }

                // Only the three control/end points are written for each segment. Its start point
                // is the current point left by the previous write.
                HideEmulator(stream, arcPoints[2], arcPoints[3], arcPoints[4], arcPoints[5], arcPoints[6], arcPoints[7]);
            }//end for loop

            // Only modes 1 and 2 close the figure. Mode 0 leaves the path open so the caller can
            // stroke the arc alone or keep extending it.
            if (xMovingTo == 1 || xMovingTo == 2)
            {
                CloseAssistant(stream);
            }
        }

        /// <summary>
        /// Writes a start point followed by a Bezier curve
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="p_x">X coord of the start point</param>
        /// <param name="p_y">Y coord of the start point</param>
        /// <param name="x1">X coord of the 1st curve point</param>
        /// <param name="y1">Y coord of the 1st curve point</param>
        /// <param name="x2">X coord of the 2nd curve point</param>
        /// <param name="y2">Y coord of the 2nd curve point</param>
        /// <param name="x3">X coord of the 3rd curve point</param>
        /// <param name="y3">Y coord of the 3rd curve point</param>
        internal static void ResolveTemplate(Stream stream, double p_x, double p_y, double x1, double y1, double x2, double y2, double x3, double y3)
        {
            BuildServer(stream, p_x, p_y);
            HideEmulator(stream, x1, y1, x2, y2, x3, y3);
        }

        /// <summary>
        /// Writes a closed figure built from Bezier curves
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="bezierPoints">The points</param>
        internal static void ReducePane(Stream stream, double[] bezierPoints)
        {
            // The layout is a start pair followed by groups of 6 values, one group per curve. The
            // length must be 2 + 6n.
            BuildServer(stream, bezierPoints[0], bezierPoints[1]);

            for (int i = 2; i < bezierPoints.Length; i += 6)
            {
                HideEmulator(stream, bezierPoints[i], bezierPoints[i + 1], bezierPoints[i + 2],
                    bezierPoints[i + 3], bezierPoints[i + 4], bezierPoints[i + 5]);
            }

            CloseAssistant(stream);
        }

        /// <summary>
        /// Writes the text position, rotation, scaling and font selection to the stream object
        /// </summary>
        /// <param name="stream">output stream for writing of code</param>
        /// <param name="fonttype">Font name</param>
        /// <param name="x">X coord of the text origin</param>
        /// <param name="y">Y coord of the text origin</param>
        /// <param name="width">Text width</param>
        /// <param name="lineOffset">Offset of the line from the origin</param>
        /// <param name="angle">Rotation angle</param>
        /// <param name="horizontalScale">Horizontal scale</param>
        /// <param name="verticalScale">Vertical scale</param>
        /// <param name="verticalDirection">Vertical direction, -1 for flipped</param>
        /// <param name="horizontalDirection">Horizontal direction, -1 for flipped</param>
        internal static void DisconnectDrive(Stream stream, string fonttype, double x, double y, double width,
            double lineOffset, double angle, double horizontalScale, double verticalScale,
            int verticalDirection, int horizontalDirection)
        {
            // The angle is negated to turn the y-down angle convention into the rotation used by
            // the matrix below.
            angle = -angle;
            double sin = Math.Sin(Math.PI * angle / 180);
            double cs = Math.Cos(Math.PI * angle / 180);

            // Without flips, the origin is moved along the rotated vertical by lineOffset. For
            // angle 0 this gives tx = x and ty = y + lineOffset.
            double tx = x - lineOffset * sin;
            double ty = y + lineOffset * cs;

            // When both directions are flipped, the text is mirrored through its end, so the
            // origin moves to the far end of the run, (x + width, y) rotated, and the line offset
            // is not applied.
            if ((verticalDirection == -1 && horizontalDirection == -1))
            {
                ExitWindow(x, y, x + width, y, -angle, out tx, out ty);
            }
            else if (verticalDirection == -1)
            {
                // A vertical flip alone keeps the raw origin and drops lineOffset.
                tx = x;
                ty = y;
            }
            else if (horizontalDirection == -1)
            {
                // A horizontal flip alone anchors at the right end of the run and still applies
                // lineOffset before rotating.
                ExitWindow(x, y, x + width, y + lineOffset, -angle, out tx, out ty);
            }

            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24457));
            ClientToken.PrintPlugin(stream, new double[] { cs, sin, -sin, cs, tx, ty});
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24261));
            // The y scale is negated, so for verticalDirection = 1 the text is flipped back
            // upright on a y-down page. Example: verticalScale 1 gives d = -1, while
            // verticalDirection -1 gives d = +1.
            ClientToken.PrintPlugin(stream, new double[] { 
                horizontalScale * horizontalDirection, 0, 0, -verticalScale * verticalDirection, 0, 0 });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24261));
            ClientToken.PrintReference(stream, fonttype + NetworkStream.PrintReference(24596));
        }
        /// <summary>
        /// Writes a rotated text string with its font and rendering mode to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="textString">Encoded text</param>
        /// <param name="fonttype">Font name</param>
        /// <param name="size">Font size</param>
        /// <param name="textRenderingMode">Rendering mode</param>
        /// <param name="x">X coord of the text origin</param>
        /// <param name="y">Y coord of the text origin</param>
        /// <param name="angle">Rotation angle</param>
        internal static void ChangeFile(Stream stream, byte[] textString, string fonttype, double size, 
            int textRenderingMode, double x, double y, double angle)
        {
            // The order is fixed: position and rendering mode first, then font and size, then the
            // text, then the closing operator. The font must be set before any glyphs are written.
            PublishContext(stream, textRenderingMode, x, y, angle);
            ResolveXmlFile(stream, fonttype, size);
            DisconnectForm(stream, textString);
            GenerateComponent(stream);
        }

        /// <summary>
        /// Writes transformation matrix and rendering mode
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="textRenderingMode">Rendering mode</param>
        /// <param name="x">X coord of the text origin</param>
        /// <param name="y">Y coord of the text origin</param>
        /// <param name="angle">Rotation angle</param>
        internal static void PublishContext(Stream stream, int textRenderingMode, double x, double y, double angle)
        {
            angle = -angle;
            double sin = Math.Sin(Math.PI * angle / 180);
            double cs = Math.Cos(Math.PI * angle / 180);
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24609));
            // {cs, sin, sin, -cs} is the rotation combined with a y reflection, which keeps glyphs
            // upright on a y-down page. For angle 0 it is {1, 0, 0, -1}.
            ClientToken.PrintPlugin(stream, new double[] { cs, sin, sin, -cs, x, y });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24616));
            ClientToken.PrintReference(stream, textRenderingMode.ToString() + NetworkStream.PrintReference(24623));
        }

        /// <summary>
        /// Writes an index followed by an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="index">Index</param>
        internal static void ExtractImage(Stream stream, int index)
        {
            ClientToken.DetachDeployment(stream, new long[] { index });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24632));
        }

        /// <summary>
        /// Writes the text bytes after an opening bracket, followed by the closing code
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="textString">Text string to write to the stream</param>
        internal static void DisconnectForm(Stream stream, byte[] textString)
        {
            // The text bytes are written raw after the opening byte, without escaping or
            // re-encoding. The caller must pass bytes that are already encoded.
            stream.WriteByte((byte)91);
            stream.Write(textString, 0, textString.Length);
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24639));
        }

        /// <summary>
        /// Writes a number followed by an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="index">Index</param>
        internal static void SaveComponent(Stream stream, double index)
        {
            ClientToken.PrintPlugin(stream, new double[] { index });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24650));
        }

        /// <summary>
        /// Text transformation
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="a">1st value</param>
        /// <param name="d">2nd value</param>
        internal static void GenerateServer(Stream stream, double a, double d)
        {
            ClientToken.PrintPlugin(stream, new double[] { a, d });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24657));
        }

        /// <summary>
        /// Writes the font name and size
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="strFont">Font name</param>
        /// <param name="s">Font size</param>
        internal static void ResolveXmlFile(Stream stream, string strFont, double s)
        {
            ClientToken.PrintReference(stream, strFont + NetworkStream.PrintReference(16916));
            ClientToken.PrintPlugin(stream, new double[] { s });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24664));
        }

        /// <summary>
        /// End text visualization method
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void GenerateComponent(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24671));
        }

        /// <summary>
        /// Writes a number followed by an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="integer">Integer number</param>
        internal static void AllocateMenu(Stream stream, double integer)
        {
            ClientToken.PrintPlugin(stream, new double[] { integer });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24678));
        }

        /// <summary>
        /// Writes a number followed by an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="integer">Integer number</param>
        internal static void TestFile(Stream stream, double integer)
        {
            ClientToken.PrintPlugin(stream, new double[] { integer });
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24685));
        }

        /// <summary>
        /// Writes the name followed by an operator
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="str">String</param>
        internal static void CheckResource(Stream stream, string str)
        {
            // Whether the name already starts with the prefix is passed on, so the name writer can
            // avoid adding it twice.
            string out_arg = AssistantEditor.PrintPlugin(str, str.StartsWith(NetworkStream.PrintReference(177)));
            ClientToken.PrintReference(stream, out_arg + NetworkStream.PrintReference(24692));
        }

        /// <summary>
        /// Writes the name, the dictionary and an operator
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="str">String</param>
        /// <param name="dictionary">Dictionary</param>
        internal static void CheckResource(Stream stream, string str, PDFCosDictionary dictionary)
        {
            string outName = AssistantEditor.PrintPlugin(str, str.StartsWith(NetworkStream.PrintReference(177)));
            ClientToken.PrintReference(stream, outName + NetworkStream.PrintReference(16916));
            // The dictionary is written inline between the name and the closing operator.
            SolutionDesigner solutionDesigner = new SolutionDesigner(0, stream, new ActionLayout(), false);
            dictionary.IncreaseVector(solutionDesigner, 0L);
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24703));
        }

        /// <summary>
        /// Writes the name between a prefix and an operator
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        /// <param name="str">String</param>
        internal static void EnableStub(Stream stream, string str)
        {
            // The name goes between a fixed prefix and the same closing operator used by the
            // dictionary overload.
            ClientToken.PrintReference(stream, (NetworkStream.PrintReference(24714) + str + NetworkStream.PrintReference(24703)));
        }

        /// <summary>
        /// Writes an operator to the stream object
        /// </summary>
        /// <param name="stream">Stream to write to</param>
        internal static void FreePciture(Stream stream)
        {
            ClientToken.PrintReference(stream, NetworkStream.PrintReference(24723));
        }

    }
}
