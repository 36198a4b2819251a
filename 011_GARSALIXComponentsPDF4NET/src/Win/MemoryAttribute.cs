/*
 * Turns outlines, colour values, names and matrices into sequences of numbers and fixed tokens
 * sent to a Stream, and supplies the geometry those sequences need. The geometry helpers only
 * compute values: IncreaseForm rotates a point about a pivot, UpdateLine builds right-angle
 * rotation matrices, SortIcon clips a polygon to a rectangle in four one-sided passes, and
 * DetachMenuItem cuts an elliptical arc into cubic Bézier pieces of at most 90 degrees. The
 * emitters hand numbers to ConnectionQueue.PrintDatabase and text from
 * StubEventArgs.EnableReference to ConnectionQueue.EnableReference, usually numbers first. Shape
 * builders compute unrotated points, rotate each about the shape's origin with IncreaseForm, then
 * send a start point through QuoteDeployment followed by segments or curves, some ending with
 * IncreaseProcess. The class has no fields and every method is static, so the output order comes
 * only from the order of calls.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Font;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Filter;
using GARSALIX.Components.PDF4NET.Graphics.Shading;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Pdf Content Streams memory
    /// </summary>
    internal class MemoryAttribute
    {
        /// <summary>
        /// Rotates the target point about the pivot (offset_x_you, offset_y_you) by angle_target
        /// degrees, keeping its distance from the pivot. The angle is measured with y flipped, so a
        /// positive angle turns toward smaller y. Example: pivot (0,0), target (10,0), angle 90
        /// give Length 10, koef 0 then 90, and a result of (0,-10). A target equal to the pivot has
        /// Length 0 and comes back as the pivot. Callers pass the same variables as input and out;
        /// this works because the inputs are by-value copies.
        /// </summary>
        internal static void IncreaseForm(
            double offset_x_you, 
            double offset_y_you, 
            double offset_x_target, 
            double offset_y_target, 
            double angle_target, 
            out double out_offset_x_target, 
            out double out_offset_y_target)
        {
            out_offset_x_target = offset_x_target;
            out_offset_y_target = offset_y_target;
            double Length = Math.Sqrt(
               (offset_x_target - offset_x_you) * (offset_x_target - offset_x_you) +
               (offset_y_target - offset_y_you) * (offset_y_target - offset_y_you));
            // Atan2 of (pivot y minus target y, target x minus pivot x) gives the current
            // direction in degrees in the y-down sense, and also copes with a zero x difference.
            double koef = Math.Atan2(offset_y_you - offset_y_target, offset_x_target - offset_x_you) * 180 / Math.PI;

            koef += angle_target;

            // Subtracting the sine term for y mirrors the flipped y used in the Atan2 call, so a
            // zero angle returns the target unchanged.
            out_offset_x_target = offset_x_you + Length * Math.Cos(koef * Math.PI / 180);        
            out_offset_y_target = offset_y_you - Length * Math.Sin(koef * Math.PI / 180); 
        }

        /// <summary>
        /// Wraps the array in a PDFMatrix and returns that object's AllocateBuilder result.
        /// </summary>
        internal static double EnableReference(double[] matrice)
        {
            PDFMatrix _matrice = new PDFMatrix(matrice);
            return _matrice.AllocateBuilder();
        }

        /// <summary>
        /// Builds a six-entry affine matrix for a rotation of 0, 90, 180 or 270 whose translation
        /// comes from the first four entries of matrice, so 90, 180 and 270 need at least four
        /// entries. Any other rotate, including -90 or 360, matches no case and the method returns
        /// null. Example: matrice {10, 20, 110, 220} with rotate 0 gives {1, 0, 0, 1, -10, -20},
        /// and with rotate 180 gives {-1, 0, 0, -1, 110, 220}.
        /// </summary>
        internal static double[] UpdateLine(double[] matrice, int rotate)
        {
            double[] new_matrice = null;
            switch (rotate)
            {
                case 0:
                    {
                        new_matrice = new double[6] { 1, 0, 0, 1, -matrice[0], -matrice[1] };
                        break;
                    }
                case 90:
                    {
                        new_matrice = new double[6] { 0, 1, -1, 0, matrice[3], -matrice[0] };
                        break;
                    }
                case 180:
                    {
                        new_matrice = new double[6] { -1, 0, 0, -1, matrice[2], matrice[3] };
                        break;
                    }
                case 270:
                    {
                        new_matrice = new double[6] { 0, -1, 1, 0, -matrice[1], matrice[2] };
                        break;
                    }
            }
            return new_matrice;
        }

        /// <summary>
        /// True only when every point passes rect.IsPointInRectangle; an empty array yields true.
        /// After one point fails, the short-circuiting &amp;&amp; skips further IsPointInRectangle
        /// calls, though the loop still runs to the end.
        /// </summary>
        internal static bool RegisterPath(PDFStandardRectangle rect, PDFPoint[] points)
        {
            bool isWith = true;
            for (int i = 0; i < points.Length; i++)
            {
                isWith = isWith && rect.IsPointInRectangle(points[i]);
            }
            return isWith;
        }

        /// <summary>
        /// True when rect.PrintDatabase returns a non-empty array for these points.
        /// </summary>
        internal static bool PrintDatabase(PDFStandardRectangle rect, PDFPoint[] points)
        {            
            return rect.PrintDatabase(points).Length > 0;
        }

        /// <summary>
        /// Clips a closed polygon to the axis-aligned rectangle given by two corners, cutting
        /// against one boundary at a time: keep Y at most rect[1].Y, then X at most rect[1].X, then
        /// Y at least rect[0].Y, then X at least rect[0].X. So rect[0] must hold the smaller
        /// coordinates and rect[1] the larger. Each pass works on the previous pass's output, and
        /// the edge from the last vertex back to the first is treated like any other. An empty
        /// input stays empty.
        /// </summary>
        internal static PDFPoint[] SortIcon(PDFPoint[] rect, PDFPoint[] points)
        {
            List<PDFPoint> newPoints = RebuildControl(rect[1].Y, new List<PDFPoint>(points));
            newPoints = ReduceWindow(rect[1].X, newPoints);
            newPoints = AllocateBuilder(rect[0].Y, newPoints);
            newPoints = HideMenu(rect[0].X, newPoints);
            return newPoints.ToArray();
        }

        /// <summary>
        /// One pass against the horizontal line Y = sizeE, keeping the side with Y &lt;= sizeE. For
        /// each edge from currentP to nextP it keeps currentP if inside, then adds the crossing if
        /// the edge goes strictly from one side to the other; vertices on the line are kept and add
        /// no crossing. Example with sizeE 5 and points (0,0), (10,10): (0,0) is kept, its edge
        /// crosses at (5,5), (10,10) is dropped, and the closing edge back to (0,0) crosses again,
        /// giving (0,0), (5,5), (5,5).
        /// </summary>
        private static List<PDFPoint> RebuildControl(double sizeE, List<PDFPoint> points)
        {
            List<PDFPoint> newPoints = new List<PDFPoint>();
            for (int i = 0; i < points.Count; i++)
            {
                PDFPoint currentP = points[i];
                PDFPoint nextP = i == points.Count - 1 ? points[0] : points[i + 1];

                if (currentP.Y <= sizeE)
                {
                    newPoints.Add(currentP);
                }
                if (currentP.Y < sizeE && nextP.Y > sizeE || currentP.Y > sizeE && nextP.Y < sizeE)
                {
                    // A vertical edge has no finite slope, so its crossing is taken at currentP.X
                    // directly instead of through OpenPane.
                    if (currentP.X == nextP.X)
                    {
                        newPoints.Add(new PDFPoint(currentP.X, sizeE));
                    }
                    else
                    {
                        // ReplaceComponent divides by the slope; it is nonzero here because a
                        // strict crossing means the two Y values differ.
                        PDFPoint p = ReplaceComponent(sizeE, currentP, nextP);
                        newPoints.Add(p);
                    }
                }
            }
            return newPoints;
        }

        /// <summary>
        /// Same pass as RebuildControl against the vertical line at X, keeping points with X &lt;=
        /// X. A horizontal edge gets its crossing at currentP.Y directly; otherwise BuildImage
        /// evaluates the edge's line at X, which works because a strict crossing means the two X
        /// values differ.
        /// </summary>
        private static List<PDFPoint> ReduceWindow(double X, List<PDFPoint> points)
        {
            List<PDFPoint> newPoints = new List<PDFPoint>();
            for (int i = 0; i < points.Count; i++)
            {
                PDFPoint currentP = points[i];
                PDFPoint nextP = i == points.Count - 1 ? points[0] : points[i + 1];

                if (currentP.X <= X)
                {
                    newPoints.Add(currentP);
                }

                if (currentP.X < X && nextP.X > X || currentP.X > X && nextP.X < X)
                {
                    if (currentP.Y == nextP.Y)
                    {
                        newPoints.Add(new PDFPoint(X, currentP.Y));
                    }
                    else
                    {
                        PDFPoint p = BuildImage(X, currentP, nextP);
                        newPoints.Add(p);
                    }
                }
            }
            return newPoints;
        }

        /// <summary>
        /// Mirror of RebuildControl for the lower bound: keeps points with Y &gt;= Y and inserts a
        /// crossing wherever an edge passes strictly over the line, with the same vertical-edge
        /// shortcut.
        /// </summary>
        private static List<PDFPoint> AllocateBuilder(double Y, List<PDFPoint> points)
        {
            List<PDFPoint> newPoints = new List<PDFPoint>();
            for (int i = 0; i < points.Count; i++)
            {
                PDFPoint currentP = points[i];
                PDFPoint nextP = i == points.Count - 1 ? points[0] : points[i + 1];

                if (currentP.Y >= Y)
                {
                    newPoints.Add(currentP);
                }
                if (currentP.Y > Y && nextP.Y < Y || currentP.Y < Y && nextP.Y > Y)
                {
                    if (currentP.X == nextP.X)
                    {
                        newPoints.Add(new PDFPoint(currentP.X, Y));
                    }
                    else
                    {
                        PDFPoint p = ReplaceComponent(Y, currentP, nextP);
                        newPoints.Add(p);
                    }
                }
            }
            return newPoints;
        }

        /// <summary>
        /// Mirror of ReduceWindow for the lower bound: keeps points with X &gt;= X and inserts
        /// crossings with the vertical line at X.
        /// </summary>
        private static List<PDFPoint> HideMenu(double X, List<PDFPoint> points)
        {
            List<PDFPoint> newPoints = new List<PDFPoint>();
            for (int i = 0; i < points.Count; i++)
            {
                PDFPoint currentP = points[i];
                PDFPoint nextP = i == points.Count - 1 ? points[0] : points[i + 1];

                if (currentP.X >= X)
                {
                    newPoints.Add(currentP);
                }
                if (currentP.X < X && nextP.X > X || currentP.X > X && nextP.X < X)
                {
                    if (currentP.Y == nextP.Y)
                    {
                        newPoints.Add(new PDFPoint(X, currentP.Y));
                    }
                    else
                    {
                        PDFPoint p = BuildImage(X, currentP, nextP);
                        newPoints.Add(p);
                    }
                }
            }
            return newPoints;
        }

        /// <summary>
        /// Returns the point where the line through the two points meets the vertical line at X,
        /// from slope k and intercept b. Callers only reach here when the two X values differ.
        /// </summary>
        private static PDFPoint BuildImage(double X, PDFPoint currentP, PDFPoint nextP)
        {
            double k;
            double b;
            OpenPane(currentP, nextP, out k, out b);
            PDFPoint p = new PDFPoint();
            p.X = X;
            p.Y = k * X + b;
            return p;
        }

        /// <summary>
        /// Returns the point where the line through the two points meets the horizontal line at Y,
        /// solving Y = kX + b for X.
        /// </summary>
        private static PDFPoint ReplaceComponent(double Y, PDFPoint currentP, PDFPoint nextP)
        {
            double k;
            double b;
            OpenPane(currentP, nextP, out k, out b);
            PDFPoint p = new PDFPoint();
            p.X = (Y - b) / k;
            p.Y = Y;
            return p;
        }

        /// <summary>
        /// Slope k and intercept b of the line y = kx + b through two points; b is y1 - k*x1
        /// written over one denominator. Example: (0,1) and (2,5) give k = 4/2 = 2 and b = (1*2 -
        /// 5*0)/2 = 1. Equal X values make both denominators zero.
        /// </summary>
        private static void OpenPane(PDFPoint currentP, PDFPoint nextP, out double k, out double b)
        {
            k = (nextP.Y - currentP.Y) / (nextP.X - currentP.X);
            b = (currentP.Y * nextP.X - nextP.Y * currentP.X) / (nextP.X - currentP.X);                      
        }

        /// <summary>
        /// Splits an elliptical arc into cubic Bézier pieces and returns 8 numbers per piece: start
        /// point, first control point, second control point, end point. The ellipse fills the box
        /// at (xcenter, ycenter) of size xradius by yradius: its centre is that corner plus half
        /// the size, and its semi-axes are xradius/2 and yradius/2. Angles are degrees from
        /// startAngle over sweepAngle, with y decreasing as the angle grows, as in IncreaseForm.
        /// </summary>
        internal static double[] DetachMenuItem(double xcenter, double ycenter, double xradius, double yradius, double startAngle, double sweepAngle)
        {
            double fragmentAngle;
            int fragmentCount;

            // Each piece spans at most 90 degrees. Example: a sweep of 200 gives Ceiling(200/90) =
            // 3 pieces of 66.67 each; a sweep of -120 gives 2 pieces of -60, keeping the sign.
            if (Math.Abs(sweepAngle) <= 90.0)
            {
                fragmentAngle = sweepAngle;
                fragmentCount = 1;
            }
            else
            {
                fragmentCount = (int)Math.Ceiling(Math.Abs(sweepAngle) / 90.00);
                fragmentAngle = sweepAngle / fragmentCount;
            }
            double[] fragments = new double[fragmentCount * 8];

            double a = xradius / 2.0;
            double b = yradius / 2.0;

            double alfa = (double)(fragmentAngle * Math.PI / 360);
            // alfa is half the piece angle in radians, and (1 - cos alfa)/sin alfa equals
            // tan(alfa/2), so krok is 4/3 times the tangent of a quarter of the piece angle: the
            // control-point distance as a fraction of the semi-axis. For a 90-degree piece alfa is
            // 45 degrees and krok is about 0.5523. Abs keeps it positive; direction is handled by
            // the branch below.
            double krok = (double)Math.Abs((1.333333333333333 * (1 - Math.Cos(alfa)) / Math.Sin(alfa)));

            for (int i = 0; i < fragmentCount; i++)
            {
                double cx = xcenter + xradius / 2.0;
                double cy = ycenter + yradius / 2.0;
                // Piece i runs from startAngle + i*fragmentAngle to startAngle +
                // (i+1)*fragmentAngle, so consecutive pieces share their joining point exactly.
                double ux = (double)((startAngle + i * fragmentAngle) * Math.PI / 180);
                double vx = (double)((startAngle + (i + 1) * fragmentAngle) * Math.PI / 180);
                double uxc = (double)Math.Cos(ux);
                double vxc = (double)Math.Cos(vx);
                double uxs = (double)Math.Sin(ux);
                double vxs = (double)Math.Sin(vx);
                // Control points lie along the tangent at each end of the piece, and the tangent's
                // direction follows the direction of travel: a positive piece angle subtracts krok
                // times the sine term at the start and adds it at the end, a negative one does the
                // reverse.
                if (fragmentAngle > 0)
                {
                    fragments[8 * i + 0] = cx + a * uxc;
                    fragments[8 * i + 1] = cy - b * uxs;
                    fragments[8 * i + 2] = cx + a * (uxc - krok * uxs);
                    fragments[8 * i + 3] = cy - b * (uxs + krok * uxc);
                    fragments[8 * i + 4] = cx + a * (vxc + krok * vxs);
                    fragments[8 * i + 5] = cy - b * (vxs - krok * vxc);
                    fragments[8 * i + 6] = cx + a * vxc;
                    fragments[8 * i + 7] = cy - b * vxs;
                }
                else
                {
                    fragments[8 * i + 0] = cx + a * uxc;
                    fragments[8 * i + 1] = cy - b * uxs;
                    fragments[8 * i + 2] = cx + a * (uxc + krok * uxs);
                    fragments[8 * i + 3] = cy - b * (uxs - krok * uxc);
                    fragments[8 * i + 4] = cx + a * (vxc - krok * vxs);
                    fragments[8 * i + 5] = cy - b * (vxs + krok * vxc);
                    fragments[8 * i + 6] = cx + a * vxc;
                    fragments[8 * i + 7] = cy - b * vxs;
                }
            }

            return fragments;
        }

        #region move
        /// <summary>
        /// Sends a fixed token, one corner of the box spanned by (startX, startY) and (endX, endY),
        /// and further fixed tokens that depend on rotate. rotate 0 uses (startX, endY), 90 uses
        /// (startX, startY), 180 uses (endX, startY), and 270 or -90 uses (endX, endY). Any other
        /// value sends nothing; the values are exclusive, so at most one block runs.
        /// </summary>
        internal static void NavigateLine(Stream outputStream, double startX, double startY, double endX, double endY, int rotate)
        {       
            if (rotate == 0)
            {
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24343));
                ConnectionQueue.PrintDatabase(outputStream, new double[] { startX, endY });
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24360));
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24367));
            }

            if (rotate == 90)
            {
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24343));
                ConnectionQueue.PrintDatabase(outputStream, new double[] { startX, startY });
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24360));
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24400));
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24367));
            }

            if (rotate == 180)
            {
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24343));
                ConnectionQueue.PrintDatabase(outputStream, new double[] { endX, startY });
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24360));
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24433));
            }

            if (rotate == 270 || rotate == -90)
            {
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24343));
                ConnectionQueue.PrintDatabase(outputStream, new double[] { endX, endY });
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24360));
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24466));
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24367));
            }        
        }

        /// <summary>
        /// Sends the value through ConnectionQueue.PrintDatabase, then its own fixed token; the
        /// single-number emitters in this region differ only in that token.
        /// </summary>
        internal static void SplitForm(Stream outputStream, double x)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { x });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24499));
        }

        internal static void BuildMenu(Stream outputStream, double y)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { y });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24504));
        }

        /// <summary>
        /// lineWidth is an int but goes out as a double inside the one-element array.
        /// </summary>
        internal static void ResolveSelection(Stream outputStream, int lineWidth)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { lineWidth });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24509));
        }

        internal static void SaveOptions(Stream outputStream, int endCap)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { endCap });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24514));
        }

        /// <summary>
        /// A null dasharay sends one fixed token and nothing else. Otherwise the array and then the
        /// phase are sent between three other fixed tokens; an empty, non-null array still takes
        /// this longer path.
        /// </summary>
        internal static void CheckPartition(Stream outputStream, double[] dasharay, double dashphase)
        {
            if (dasharay == null)
            {
                ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24519));
                return;
            }

            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24534));
            ConnectionQueue.PrintDatabase(outputStream, dasharay);
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24537));
            ConnectionQueue.PrintDatabase(outputStream, new double[] { dashphase });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24542));
        }

        /// <summary>
        /// Sends six numbers followed by the same token ProcessTextFile sends after each of its
        /// six-number arrays.
        /// </summary>
        internal static void ViewAssistant(Stream outputStream, double f, double g, double h, double i, double j, double k)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { f, g, h, i, j, k });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24360));
        }

        /// <summary>
        /// The shading string is sent as its own call before the fixed token, with no token
        /// appended to it, unlike the names that get the token from key 17015.
        /// </summary>
        internal static void CloseProject(Stream outputStream, string shading)
        {
            ConnectionQueue.EnableReference(outputStream, shading);
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24547));
        }

        internal static void ViewNetwork(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24556));
        }

        internal static void ConnectQueue(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24561));
        }

        internal static void ConnectEmulator(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24566));
        }

        internal static void ReduceMenu(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24575));
        }

        /// <summary>
        /// Same pattern as CloseProject: a caller-supplied name, then a fixed token in a second
        /// call.
        /// </summary>
        internal static void UncheckBuilder(Stream outputStream, string markId)
        {
            ConnectionQueue.EnableReference(outputStream, markId);
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24586));
        }

        internal static void RebuildRegistry(Stream outputStream, string shName)
        {
            ConnectionQueue.EnableReference(outputStream, shName);
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24595));
        }

        /// <summary>
        /// Sends the components through the four-argument PrintDatabase overload with
        /// numarOfComponents and colorNumber, then colorSpace.CheckPartition with the token from
        /// key 22700 appended. SortActivator differs only in using colorSpace.ViewAssistant.
        /// </summary>
        internal static void HidePackage(Stream outputStream, PDFColorSpace colorSpace, double[] color, int numarOfComponents, int colorNumber)
        {
            ConnectionQueue.PrintDatabase(outputStream, color, numarOfComponents, colorNumber);
            ConnectionQueue.EnableReference(outputStream, colorSpace.CheckPartition + StubEventArgs.EnableReference(22700));
        }

        /// <summary>
        /// objColor is sent only when non-null and user only when non-null, with the token from key
        /// 17015 appended; colorSpace is not read. The final fixed token goes out in every case,
        /// even when both are null. GenerateClient has the same steps with a different final token.
        /// </summary>
        internal static void HideVector(Stream outputStream, PDFColorSpace colorSpace, string user, double[] objColor, int numarOfComponents, int colorNumber)
        {
            if (objColor != null)
            {
                ConnectionQueue.PrintDatabase(outputStream, objColor, numarOfComponents, colorNumber);
            }
            if (user != null)
            {
                ConnectionQueue.EnableReference(outputStream, user + StubEventArgs.EnableReference(17015));
            }
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24604));
        }

        internal static void SortActivator(Stream outputStream, PDFColorSpace colorSpace, double[] color, int numarOfComponents, int colorNumber)
        {
            ConnectionQueue.PrintDatabase(outputStream, color, numarOfComponents, colorNumber);
            ConnectionQueue.EnableReference(outputStream, colorSpace.ViewAssistant + StubEventArgs.EnableReference(22700));
        }

        internal static void GenerateClient(Stream outputStream, PDFColorSpace colorSpace, string user, double[] objColor, int numarOfComponents, int colorNumber)
        {
            if (objColor != null)
            {
                ConnectionQueue.PrintDatabase(outputStream, objColor, numarOfComponents, colorNumber);
            }
            if (user != null)
            {
                ConnectionQueue.EnableReference(outputStream, user + StubEventArgs.EnableReference(17015));
            }
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24613));
        }

        internal static void ChangeForm(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24622));
        }

        internal static void ListIcon(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24627));
        }

        internal static void DisconnectImage(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24632));
        }

        internal static void LoadLine(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24639));
        }

        internal static void EnableConfig(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24644));
        }

        internal static void PublishDomain(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24651));
        }

        internal static void JoinActivity(Stream outputStream, string updateNetwork)
        {
            ConnectionQueue.EnableReference(outputStream, updateNetwork);
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24656));
        }

        internal static void IncreaseProcess(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24665));
        }

        /// <summary>
        /// Takes one point; the shape builders below send their first point through this call.
        /// </summary>
        internal static void QuoteDeployment(Stream outputStream, double x, double y)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { x, y });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24670));
        }
        #endregion

        #region draw
        /// <summary>
        /// Takes one point; the builders call it for each further vertex of straight-sided
        /// outlines.
        /// </summary>
        internal static void DetachControl(Stream outputStream, double x, double y)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { x, y });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24675));
        }

        /// <summary>
        /// Takes three points as six numbers; the arc and rounded-corner builders pass two control
        /// points and then the end point.
        /// </summary>
        internal static void RegisterAssembly(Stream outputStream, double x, double y, double x1, double y1, double x2, double y2)
        {
            ConnectionQueue.PrintDatabase(outputStream,
                new double[] { x, y, x1, y1, x2, y2 });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24680));
        }

        internal static void ReplaceFunction(Stream outputStream, double x, double y, double x1, double y1)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { x, y, x1, y1 });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24685));
        }

        /// <summary>
        /// Takes two points; AllocateServer passes a corner and then the inset point on the next
        /// side.
        /// </summary>
        internal static void ClearDevice(Stream outputStream, double x1, double y1, double x2, double y2)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { x1, y1, x2, y2 });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24690));
        }

        /// <summary>
        /// Sends (x, y) as a start point and (x1, y1) as a second point, with no closing call.
        /// </summary>
        internal static void LoadMemory(Stream outputStream, double x, double y, double x1, double y1)
        {
            MemoryAttribute.QuoteDeployment(outputStream, x, y);
            MemoryAttribute.DetachControl(outputStream, x1, y1);
        }

        /// <summary>
        /// Builds a rectangle with one corner at (x, y), width xRadius and height yRadius, rotated
        /// by angle about (x, y); the pivot corner needs no rotation. The corners go out in the
        /// order (x,y), (x+xRadius,y), (x+xRadius,y+yRadius), (x,y+yRadius) before rotation,
        /// followed by IncreaseProcess. Example with angle 0, origin (0,0), size 4 by 2: (0,0),
        /// (4,0), (4,2), (0,2).
        /// </summary>
        internal static void InsertNode(Stream outputStream, double x, double y, double xRadius, double yRadius, double angle)
        {
            double x1;
            double y1;
            MemoryAttribute.IncreaseForm(x, y, x + xRadius, y, angle, out x1, out y1);
            double x2;
            double y2;
            MemoryAttribute.IncreaseForm(x, y, x + xRadius, y + yRadius, angle, out x2, out y2);
            double x3;
            double y3;
            MemoryAttribute.IncreaseForm(x, y, x, y + yRadius, angle, out x3, out y3);

            MemoryAttribute.QuoteDeployment(outputStream, x, y);
            MemoryAttribute.DetachControl(outputStream, x1, y1);
            MemoryAttribute.DetachControl(outputStream, x2, y2);
            MemoryAttribute.DetachControl(outputStream, x3, y3);
            MemoryAttribute.IncreaseProcess(outputStream);
        }

        /// <summary>
        /// Builds a rectangle of size xRD by yRD at (x, y) whose corners are cut by points on each
        /// adjacent side, set back xAR/2 along x and yAR/2 along y, then rotates everything by
        /// Angle about (x, y). The outline starts at the first inset point and its last ClearDevice
        /// returns to that point; no closing token is sent.
        /// </summary>
        internal static void AllocateServer(Stream outputStream, double x, double y, double xRD, double yRD, double xAR, double yAR, double Angle)
        {
            double _x1 = x;
            double _y1 = y;
            double _x2 = x + xRD;
            double _y2 = y;
            double _x3 = x + xRD;
            double _y3 = y + yRD;
            double _x4 = x;
            double _y4 = y + yRD;

            // Inset points come from the unrotated corners, so they must be computed before the
            // rotations below overwrite the corners. Example: origin (0,0), xRD 100, yRD 50, xAR
            // 20, yAR 10 give (10,0), (90,0), (100,5), (100,45), (90,50), (10,50), (0,45), (0,5).
            double _x1_1 = _x1 + xAR / 2;
            double _y1_1 = _y1;
            double _x1_2 = _x2 - xAR / 2;
            double _y1_2 = _y2;
            double _x1_3 = _x2;
            double _y1_3 = _y2 + yAR / 2;
            double _x1_4 = _x3;
            double _y1_4 = _y3 - yAR / 2;
            double _x1_5 = _x3 - xAR / 2;
            double _y1_5 = _y3;
            double _x1_6 = _x4 + xAR / 2;
            double _y1_6 = _y4;
            double _x1_7 = _x4;
            double _y1_7 = _y4 - yAR / 2;
            double _x1_8 = _x1;
            double _y1_8 = _y1 + yAR / 2;

            // The first corner is (x, y) itself, the pivot, so it is left out of the rotations.
            MemoryAttribute.IncreaseForm(x, y, _x2, _y2, Angle, out _x2, out _y2);
            MemoryAttribute.IncreaseForm(x, y, _x3, _y3, Angle, out _x3, out _y3);
            MemoryAttribute.IncreaseForm(x, y, _x4, _y4, Angle, out _x4, out _y4);
            MemoryAttribute.IncreaseForm(x, y, _x1_1, _y1_1, Angle, out _x1_1, out _y1_1);
            MemoryAttribute.IncreaseForm(x, y, _x1_2, _y1_2, Angle, out _x1_2, out _y1_2);
            MemoryAttribute.IncreaseForm(x, y, _x1_3, _y1_3, Angle, out _x1_3, out _y1_3);
            MemoryAttribute.IncreaseForm(x, y, _x1_4, _y1_4, Angle, out _x1_4, out _y1_4);
            MemoryAttribute.IncreaseForm(x, y, _x1_5, _y1_5, Angle, out _x1_5, out _y1_5);
            MemoryAttribute.IncreaseForm(x, y, _x1_6, _y1_6, Angle, out _x1_6, out _y1_6);
            MemoryAttribute.IncreaseForm(x, y, _x1_7, _y1_7, Angle, out _x1_7, out _y1_7);
            MemoryAttribute.IncreaseForm(x, y, _x1_8, _y1_8, Angle, out _x1_8, out _y1_8);

            // Each side is a straight segment between its two inset points, and each corner is a
            // ClearDevice call with the corner and the inset point on the next side.
            MemoryAttribute.QuoteDeployment(outputStream, _x1_1, _y1_1);
            MemoryAttribute.DetachControl(outputStream, _x1_2, _y1_2);
            MemoryAttribute.ClearDevice(outputStream, _x2, _y2, _x1_3, _y1_3);
            MemoryAttribute.DetachControl(outputStream, _x1_4, _y1_4);
            MemoryAttribute.ClearDevice(outputStream, _x3, _y3, _x1_5, _y1_5);
            MemoryAttribute.DetachControl(outputStream, _x1_6, _y1_6);
            MemoryAttribute.ClearDevice(outputStream, _x4, _y4, _x1_7, _y1_7);
            MemoryAttribute.DetachControl(outputStream, _x1_8, _y1_8);
            MemoryAttribute.ClearDevice(outputStream, _x1, _y1, _x1_1, _y1_1);
        }

        /// <summary>
        /// Builds the same inset outline as AllocateServer, but each corner is a three-point curve:
        /// the first control point lies a fraction a of the way from the incoming inset point
        /// toward the corner, the second a of the way from the outgoing inset point toward it, and
        /// the curve ends at that outgoing inset point. The last curve ends at _x1_1, closing the
        /// outline without a closing token.
        /// </summary>
        internal static void SplitClient(Stream outputStream, double x, double y, double xRD, double yRD, double xAR, double yAR, double Angle)
        {
            // Example with xAR 20: the margin is 10, so the first control point sits 0.55 * 10 =
            // 5.5 past the inset point, 4.5 short of the corner.
            double a = 0.55;
            double x1_margin = xAR / 2;
            double y1_margin = yAR / 2;

            double _x1_1 = x + x1_margin;
            double _y1_1 = y;

            double _x1 = x + xRD - x1_margin;
            double _y1 = y;

            double _x1_2 = _x1 + a * x1_margin;
            double _y1_2 = y;

            double _x1_3 = x + xRD;
            double _y1_3 = y + y1_margin - a * y1_margin;

            double _x1_4 = x + xRD;
            double _y1_4 = y + y1_margin;

            double _x1_5 = x + xRD;
            double _y1_5 = y + yRD - y1_margin;

            double _x1_6 = x + xRD;
            double _y1_6 = y + yRD - y1_margin + a * y1_margin;
         
            double _x1_7 = x + xRD - x1_margin + a * x1_margin;
            double _y1_7 = y + yRD;

            double _x1_8 = x + xRD - x1_margin;
            double _y1_8 = y + yRD;

            double _x1_9 = x + x1_margin;
            double _y1_9 = y + yRD;
         
            double _x1_10 = x + x1_margin - a * x1_margin;
            double _y1_10 = y + yRD;
 
            double _x1_11 = x;
            double _y1_11 = y + yRD - y1_margin + a * y1_margin;
 
            double _x1_12 = x;
            double _y1_12 = y + yRD - y1_margin;
     
            double _x1_13 = x;
            double _y1_13 = y + y1_margin;

            double _x1_14 = x;
            double _y1_14 = y + y1_margin - a * y1_margin;

            double _x1_15 = x + x1_margin - a * x1_margin;
            double _y1_15 = y;

            // _x1_1 is rotated here once and reused as the end of the final curve, so it must not
            // be rotated a second time.
            MemoryAttribute.IncreaseForm(x, y, _x1_1, _y1_1, Angle, out _x1_1, out _y1_1);
            MemoryAttribute.IncreaseForm(x, y, _x1, _y1, Angle, out _x1, out _y1);
            MemoryAttribute.IncreaseForm(x, y, _x1_2, _y1_2, Angle, out _x1_2, out _y1_2);
            MemoryAttribute.IncreaseForm(x, y, _x1_3, _y1_3, Angle, out _x1_3, out _y1_3);
            MemoryAttribute.IncreaseForm(x, y, _x1_4, _y1_4, Angle, out _x1_4, out _y1_4);
            MemoryAttribute.IncreaseForm(x, y, _x1_5, _y1_5, Angle, out _x1_5, out _y1_5);
            MemoryAttribute.IncreaseForm(x, y, _x1_6, _y1_6, Angle, out _x1_6, out _y1_6);
            MemoryAttribute.IncreaseForm(x, y, _x1_7, _y1_7, Angle, out _x1_7, out _y1_7);
            MemoryAttribute.IncreaseForm(x, y, _x1_8, _y1_8, Angle, out _x1_8, out _y1_8);
            MemoryAttribute.IncreaseForm(x, y, _x1_9, _y1_9, Angle, out _x1_9, out _y1_9);
            MemoryAttribute.IncreaseForm(x, y, _x1_10, _y1_10, Angle, out _x1_10, out _y1_10);
            MemoryAttribute.IncreaseForm(x, y, _x1_11, _y1_11, Angle, out _x1_11, out _y1_11);
            MemoryAttribute.IncreaseForm(x, y, _x1_12, _y1_12, Angle, out _x1_12, out _y1_12);
            MemoryAttribute.IncreaseForm(x, y, _x1_13, _y1_13, Angle, out _x1_13, out _y1_13);
            MemoryAttribute.IncreaseForm(x, y, _x1_14, _y1_14, Angle, out _x1_14, out _y1_14);
            MemoryAttribute.IncreaseForm(x, y, _x1_15, _y1_15, Angle, out _x1_15, out _y1_15);

       
            MemoryAttribute.QuoteDeployment(outputStream, _x1_1, _y1_1);
            MemoryAttribute.DetachControl(outputStream, _x1, _y1);
            MemoryAttribute.RegisterAssembly(outputStream, _x1_2, _y1_2, _x1_3, _y1_3, _x1_4, _y1_4);
            MemoryAttribute.DetachControl(outputStream, _x1_5, _y1_5);
            MemoryAttribute.RegisterAssembly(outputStream, _x1_6, _y1_6, _x1_7, _y1_7, _x1_8, _y1_8);
            MemoryAttribute.DetachControl(outputStream, _x1_9, _y1_9);
            MemoryAttribute.RegisterAssembly(outputStream, _x1_10, _y1_10, _x1_11, _y1_11, _x1_12, _y1_12);
            MemoryAttribute.DetachControl(outputStream, _x1_13, _y1_13);
            MemoryAttribute.RegisterAssembly(outputStream, _x1_14, _y1_14, _x1_15, _y1_15, _x1_1, _y1_1);
        }

        /// <summary>
        /// Reads points as x0, y0, x1, y1, ...; the first pair starts the outline, each later pair
        /// goes through DetachControl, and IncreaseProcess follows. The length must be even and at
        /// least 2: an odd length reads points[i + 1] past the end and throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal static void ViewEmulator(Stream outputStream, double[] points)
        {
            MemoryAttribute.QuoteDeployment(outputStream, points[0], points[1]);
            for (int i = 2; i < points.Length; i += 2)
            {
                MemoryAttribute.DetachControl(outputStream, points[i], points[i + 1]);
            }
            MemoryAttribute.IncreaseProcess(outputStream);
        }

        /// <summary>
        /// Each inner array becomes a separate outline with its own start and closing call, in
        /// array order.
        /// </summary>
        internal static void UncheckVector(Stream outputStream, double[][] buffer)
        {
            for (int i = 0; i < buffer.Length; i++)
            {
                MemoryAttribute.ViewEmulator(outputStream, buffer[i]);
            }
        }

        /// <summary>
        /// Builds an ellipse filling the box at (x, y) of size xRadius by yRadius from four
        /// three-point curves, rotated by angle about (x, y). It starts at the midpoint of the side
        /// at x + xRadius and passes the midpoints of the sides at y + yRadius, x and y before
        /// ending back at the start. Each control point sits a fraction a of the half-size from a
        /// midpoint along its side: for xRadius 10 that is 0.55 * 5 = 2.75. No closing token is
        /// sent.
        /// </summary>
        internal static void CloneOptions(Stream outputStream, double x, double y, double xRadius, double yRadius, double angle)
        {
            double a = 0.55;
            double xradiusmargin = xRadius / 2;
            double yradiusmargin = yRadius / 2;
            double x1 = x + xRadius;
            double y1 = y + yradiusmargin;

            double x2 = x + xRadius;
            double y2 = y + yradiusmargin + a * yradiusmargin;

            double x3 = x + xradiusmargin + a * xradiusmargin;
            double y3 = y + yRadius;

            double x4 = x + xradiusmargin;
            double y4 = y + yRadius;

            double x5 = x + xradiusmargin - a * xradiusmargin;
            double y5 = y + yRadius;

            double x6 = x;
            double y6 = y + yradiusmargin + a * yradiusmargin;

            double x7 = x;
            double y7 = y + yradiusmargin;

            double x8 = x;
            double y8 = y + yradiusmargin - a * yradiusmargin;

            double x9 = x + xradiusmargin - a * xradiusmargin;
            double y9 = y;

            double x10 = x + xradiusmargin;
            double y10 = y;

            double x11 = x + xradiusmargin + a * xradiusmargin;
            double y11 = y;

            double x12 = x + xRadius;
            double y12 = y + yradiusmargin - a * yradiusmargin;

            double x13 = x + xRadius;
            double y13 = y + yradiusmargin;

            MemoryAttribute.IncreaseForm(x, y, x1, y1, angle, out x1, out y1);
            MemoryAttribute.IncreaseForm(x, y, x2, y2, angle, out x2, out y2);
            MemoryAttribute.IncreaseForm(x, y, x3, y3, angle, out x3, out y3);
            MemoryAttribute.IncreaseForm(x, y, x4, y4, angle, out x4, out y4);
            MemoryAttribute.IncreaseForm(x, y, x5, y5, angle, out x5, out y5);
            MemoryAttribute.IncreaseForm(x, y, x6, y6, angle, out x6, out y6);
            MemoryAttribute.IncreaseForm(x, y, x7, y7, angle, out x7, out y7);
            MemoryAttribute.IncreaseForm(x, y, x8, y8, angle, out x8, out y8);
            MemoryAttribute.IncreaseForm(x, y, x9, y9, angle, out x9, out y9);
            MemoryAttribute.IncreaseForm(x, y, x10, y10, angle, out x10, out y10);
            MemoryAttribute.IncreaseForm(x, y, x11, y11, angle, out x11, out y11);
            MemoryAttribute.IncreaseForm(x, y, x12, y12, angle, out x12, out y12);
            MemoryAttribute.IncreaseForm(x, y, x13, y13, angle, out x13, out y13);

            MemoryAttribute.QuoteDeployment(outputStream, x1, y1);
            MemoryAttribute.RegisterAssembly(outputStream, x2, y2, x3, y3, x4, y4);
            MemoryAttribute.RegisterAssembly(outputStream, x5, y5, x6, y6, x7, y7);
            MemoryAttribute.RegisterAssembly(outputStream, x8, y8, x9, y9, x10, y10);
            MemoryAttribute.RegisterAssembly(outputStream, x11, y11, x12, y12, x13, y13);
        }

        /// <summary>
        /// Same arc split as DetachMenuItem, but each piece is rotated by angle about (x, y) and
        /// sent at once instead of returned. style 0 sends the arc alone, 1 starts at the ellipse
        /// centre with a segment to the arc start, and 2 starts at the arc start; styles 1 and 2
        /// end with IncreaseProcess. Any other style sends only the curves, with no start point and
        /// no closing call.
        /// </summary>
        internal static void DetachIcon(Stream outputStream, double x, double y, double xRad, double yRad, double start, double angl, double angle, int style)
        {
            double fragmentAngle;
            int fragmentCount;
            if (Math.Abs(angl) <= 90.0)
            {
                fragmentAngle = angl;
                fragmentCount = 1;
            }
            else
            {
                fragmentCount = (int)Math.Ceiling(Math.Abs(angl) / 90.00);
                fragmentAngle = angl / fragmentCount;
            }

            double a = xRad / 2.0;
            double b = yRad / 2.0;

            double alfa = (double)(fragmentAngle * Math.PI / 360);
            double krok = (double)Math.Abs((1.333333333333333 * (1 - Math.Cos(alfa)) / Math.Sin(alfa)));
            // flag lets the start point go out only before the first piece; later pieces need no
            // start because each begins where the previous one ended.
            bool flag = true;
            for (int i = 0; i < fragmentCount; i++)
            {
                // Recomputed from x and y on every pass because the rotation below overwrites
                // these variables in place.
                double cxxx = x + xRad / 2.0;
                double cyyy = y + yRad / 2.0;
                double ux = (double)((start + i * fragmentAngle) * Math.PI / 180);
                double vx = (double)((start + (i + 1) * fragmentAngle) * Math.PI / 180);
                double uxc = (double)Math.Cos(ux);
                double vxc = (double)Math.Cos(vx);
                double uxs = (double)Math.Sin(ux);
                double vxs = (double)Math.Sin(vx);
                double[] fragments = null;
                if (fragmentAngle > 0)
                {
                    fragments = new double[] {cxxx + a * uxc, cyyy - b * uxs, cxxx + a * (uxc - krok * uxs), cyyy - b * (uxs + krok * uxc),
                                                   cxxx + a * (vxc + krok * vxs), cyyy - b * (vxs - krok * vxc), cxxx + a * vxc, cyyy - b * vxs};                
                }
                else
                {
                    fragments = new double[] {cxxx + a * uxc, cyyy - b * uxs, cxxx + a * (uxc + krok * uxs), cyyy - b * (uxs - krok * uxc),
                                                    cxxx + a * (vxc - krok * vxs), cyyy - b * (vxs + krok * vxc), cxxx + a * vxc, cyyy - b * vxs};         
                }
          
                // The centre is only sent for style 1, but it is rotated with the arc so that both
                // line up.
                MemoryAttribute.IncreaseForm(x, y, cxxx, cyyy, angle, out cxxx, out cyyy);
                MemoryAttribute.IncreaseForm(x, y, fragments[0], fragments[1], angle, out fragments[0], out fragments[1]);
                MemoryAttribute.IncreaseForm(x, y, fragments[2], fragments[3], angle, out fragments[2], out fragments[3]);
                MemoryAttribute.IncreaseForm(x, y, fragments[4], fragments[5], angle, out fragments[4], out fragments[5]);
                MemoryAttribute.IncreaseForm(x, y, fragments[6], fragments[7], angle, out fragments[6], out fragments[7]);

                if (flag)
                {
                    switch (style)
                    {
                        case 0:
                        case 2:
                            MemoryAttribute.QuoteDeployment(outputStream, fragments[0], fragments[1]);
                            break;
                        case 1:
                            MemoryAttribute.QuoteDeployment(outputStream, cxxx, cyyy);
                            MemoryAttribute.DetachControl(outputStream, fragments[0], fragments[1]);
                            break;
                    }

                    flag = false;
                }

                MemoryAttribute.RegisterAssembly(outputStream, fragments[2], fragments[3], fragments[4], fragments[5], fragments[6], fragments[7]);
            }

            if (style == 1 || style == 2)
            {
                MemoryAttribute.IncreaseProcess(outputStream);
            }
        }

        /// <summary>
        /// Starts at (x, y) and sends one curve whose six numbers are xRad, yRad, start, angl,
        /// angle and style, in that order, as its three point pairs.
        /// </summary>
        internal static void ProcessImage(Stream outputStream, double x, double y, double xRad, double yRad, double start, double angl, double angle, double style)
        {
            MemoryAttribute.QuoteDeployment(outputStream, x, y);
            MemoryAttribute.RegisterAssembly(outputStream, xRad, yRad, start, angl, angle, style);
        }

        /// <summary>
        /// Reads fragments as one start pair followed by groups of six numbers, one curve per
        /// group, and closes with IncreaseProcess. The length must be 2 plus a multiple of 6, or
        /// the last group reads past the end.
        /// </summary>
        internal static void SplitTextFile(Stream outputStream, double[] fragments)
        {
            MemoryAttribute.QuoteDeployment(outputStream, fragments[0], fragments[1]);
            for (int i = 2; i < fragments.Length; i += 6)
            {
                MemoryAttribute.RegisterAssembly(outputStream, fragments[i], fragments[i + 1], fragments[i + 2], fragments[i + 3],
                    fragments[i + 4], fragments[i + 5]);
            }
            MemoryAttribute.IncreaseProcess(outputStream);
        }

        /// <summary>
        /// Sends an anchor-and-rotation matrix, a scale matrix, then tf with a fixed token
        /// appended. The anchor (x1, y1) is a corner of the width-by-height box at (x, y), turned
        /// by the caller's angle about (x, y): with neither scale -1 it is (x, y + height), both -1
        /// give (x + width, y), only cScale -1 gives (x, y), and only fScale -1 gives (x + width, y
        /// + height).
        /// </summary>
        internal static void ProcessTextFile(Stream outputStream, string tf, double x, double y, double width, double height, double angle, double xScale, double yScale, int cScale, int fScale)
        {
            // The matrix is built from the negated angle; the -angle passed to IncreaseForm below
            // undoes the negation, so the anchor turns by the caller's angle.
            angle = -angle;
            double a1 = Math.Sin(Math.PI * angle / 180);
            double b1 = Math.Cos(Math.PI * angle / 180);

            // This default is what IncreaseForm gives for (x, y + height): with angle 90, negated
            // to -90, a1 = -1 and b1 = 0, so x1 = x + height and y1 = y, the same as rotating (x,
            // y + height) by 90 about (x, y).
            double x1 = x - height * a1;
            double y1 = y + height * b1;

            if (((cScale == -1) && (fScale == -1)))
            {
                MemoryAttribute.IncreaseForm(x, y, x + width, y, -angle, out x1, out y1);
            }
            else if (((cScale == -1) && (fScale != -1)))
            {
                x1 = x;
                y1 = y;
            }
            else if (((cScale != -1) && (fScale == -1)))
            {
                MemoryAttribute.IncreaseForm(x, y, x + width, y + height, -angle, out x1, out y1);
            } 
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24556));
            ConnectionQueue.PrintDatabase(outputStream, new double[] { b1, a1, -a1, b1, x1, y1 });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24360));
            // fScale multiplies the x entry and cScale the y entry, which is also negated: xScale
            // 2, yScale 3, fScale 1, cScale 1 give [2, 0, 0, -3, 0, 0], and a scale of -1 flips
            // the sign.
            ConnectionQueue.PrintDatabase(outputStream, new double[] { xScale * fScale, 0, 0, -yScale * cScale, 0, 0 });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24360));
            ConnectionQueue.EnableReference(outputStream, tf + StubEventArgs.EnableReference(24695));
        }

        /// <summary>
        /// Runs BuildMenuItem with i, position j, k and angle l, then CloneEditor with gs and
        /// alpha, then DeployRegistry with the raw rgb bytes, then SearchRegistry; the output
        /// follows this call order.
        /// </summary>
        internal static void ChangeFile(Stream outputStream, byte[] rgb, string gs, double alpha, int i, double j, double k, double l)
        {
            MemoryAttribute.BuildMenuItem(outputStream, i, j, k, l);
            MemoryAttribute.CloneEditor(outputStream, gs, alpha);
            MemoryAttribute.DeployRegistry(outputStream, rgb);
            MemoryAttribute.SearchRegistry(outputStream);
        }

        /// <summary>
        /// Sends a fixed token, the matrix [cos, sin, sin, -cos, x, y] of the negated angle, a
        /// second token, then i as decimal text with a third token appended. At angle 0, cos is 1
        /// and sin is 0, so the matrix only flips y and moves to (x, y).
        /// </summary>
        internal static void BuildMenuItem(Stream outputStream, int i, double x, double y, double angle)
        {
            angle = -angle;
            double Sin_O = Math.Sin(Math.PI * angle / 180);
            double Cos_O = Math.Cos(Math.PI * angle / 180);
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24708));
            ConnectionQueue.PrintDatabase(outputStream, new double[] { Cos_O, Sin_O, Sin_O, -Cos_O, x, y });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24715));
            ConnectionQueue.EnableReference(outputStream, i.ToString() + StubEventArgs.EnableReference(24722));
        }

        /// <summary>
        /// Sends i through ConnectionQueue.SortIcon as a one-element long array, then a fixed
        /// token.
        /// </summary>
        internal static void ReplaceCondition(Stream outputStream, int i)
        {
            ConnectionQueue.SortIcon(outputStream, new long[] { i });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24731));
        }

        /// <summary>
        /// Writes the byte 91 and every byte of Rgb straight to outputStream, outside
        /// ConnectionQueue, before the closing token goes through ConnectionQueue. Rgb must be
        /// non-null; a null array throws at Rgb.Length only after the byte 91 has been written.
        /// </summary>
        internal static void DeployRegistry(Stream outputStream, byte[] Rgb)
        {
            outputStream.WriteByte(91);
            outputStream.Write(Rgb, 0, Rgb.Length);
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24738));
        }

        /// <summary>
        /// The argument goes out as one number before the fixed token.
        /// </summary>
        internal static void JoinDockingPane(Stream outputStream, double iName)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { iName });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24749));
        }

        internal static void ChangeOptions(Stream outputStream, double height, double alpha)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { height, alpha });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24756));
        }

        /// <summary>
        /// tan is sent with the token from key 17015 appended, then augle as a number, then a fixed
        /// token.
        /// </summary>
        internal static void CloneEditor(Stream outputStream, string tan, double augle)
        {
            ConnectionQueue.EnableReference(outputStream, tan + StubEventArgs.EnableReference(17015));
            ConnectionQueue.PrintDatabase(outputStream, new double[] { augle });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24763));
        }

        internal static void SearchRegistry(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24770));
        }

        internal static void NavigateFunction(Stream outputStream, double width)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { width });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24777));
        }

        internal static void CopyAssembly(Stream outputStream, double x)
        {
            ConnectionQueue.PrintDatabase(outputStream, new double[] { x });
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24784));
        }
        #endregion

        /// <summary>
        /// The name is converted by MethodProvider.PrintDatabase, whose second argument says
        /// whether state already begins with the token from key 177; the result goes out with a
        /// fixed token appended.
        /// </summary>
        internal static void SearchMenu(Stream outputStream, string state)
        {
            string x = MethodProvider.PrintDatabase(state, state.StartsWith(StubEventArgs.EnableReference(177)));
            ConnectionQueue.EnableReference(outputStream, x + StubEventArgs.EnableReference(24791));
        }

        /// <summary>
        /// Same conversion as the one-argument overload, but the name is followed by the token from
        /// key 17015. Then resources.SortActivator is called with a new ConfigSite built over the
        /// same outputStream, and the token from key 24802 follows.
        /// </summary>
        internal static void SearchMenu(Stream outputStream, string state, PDFCosDictionary resources)
        {
            string x = MethodProvider.PrintDatabase(state, state.StartsWith(StubEventArgs.EnableReference(177)));
            ConnectionQueue.EnableReference(outputStream, x + StubEventArgs.EnableReference(17015));
            ConfigSite svg = new ConfigSite(0, outputStream, new SolutionEditor(), false);
            resources.SortActivator(svg, 0L);
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24802));
        }

        /// <summary>
        /// Joins the token for key 24813, v and the token for key 24802 into one string and sends
        /// it in a single call; the overload of SearchMenu that takes resources also ends with the
        /// 24802 token.
        /// </summary>
        internal static void SearchView(Stream outputStream, string v)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24813) + v + StubEventArgs.EnableReference(24802));
        }

        /// <summary>
        /// Sends one fixed token and reads no other input.
        /// </summary>
        internal static void CleanDisk(Stream outputStream)
        {
            ConnectionQueue.EnableReference(outputStream, StubEventArgs.EnableReference(24822));
        }
    }
}
