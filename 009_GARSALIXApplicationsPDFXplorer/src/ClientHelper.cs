/*
 * Holds static geometry helpers and a family of small writers that put drawing operands and tokens
 * onto a Stream. ExtractControl rotates a point about a pivot, and every shape writer passes its
 * computed points through it before output. BuildFile trims a polygon against four axis bounds in
 * four passes, each built on ListActivity's line through two vertices. AttachView, ExitTemplate
 * and EditMenu split an elliptical arc into segments of four points each. The writers pass numbers
 * to PaneSerializer.RebuildToolbar and then a token from LineManager.ExtractControl to
 * PaneSerializer.SearchFile, so the order of calls on one stream decides the output.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using System.IO;

    /// <summary>
    /// The class declares no fields and every member except the empty constructor is static, so
    /// whatever state a caller sees lives in the Stream arguments and in the helpers called here.
    /// </summary>
    internal class ClientHelper
    {
        public ClientHelper()
        {
        }

        /// <summary>
        /// Rotates (px, py) about (cx, cy) by rotation degrees through polar form: it takes the
        /// distance, finds the angle, adds rotation and converts back. Example: centre (0,0), point
        /// (10,0), rotation 90 gives length 10 and angle 0 then 90, so the result is about (0,-10).
        /// A point equal to the centre has length 0 and comes back unchanged, so callers can leave
        /// the pivot itself unrotated.
        /// </summary>
        internal static void ExtractControl(double cx, double cy, double px, double py, double rotation, out double xr, out double yr)
        {
            xr = px;
            yr = py;
            double length = Math.Sqrt((px - cx) * (px - cx) + (py - cy) * (py - cy));
            // The y difference is taken as cy - py, and yr below subtracts the sine, so angles are
            // measured with y growing downward; a positive rotation moves a point toward smaller
            // y.
            double angle = Math.Atan2(cy - py, px - cx) * (360.0 / (2.0 * Math.PI));
            angle = angle + rotation;
            xr = cx + length * Math.Cos(angle * (2.0 * Math.PI / 360.0));
            yr = cy - length * Math.Sin(angle * (2.0 * Math.PI / 360.0));
        }

        /// <summary>
        /// Builds an AffineTransform from the flat array and returns its DisconnectBitmap result;
        /// the array must have whatever layout that constructor expects.
        /// </summary>
        internal static double SearchFile(double[] points)
        {
            AffineTransform store = new AffineTransform(points);
            return store.DisconnectBitmap();
        }

        /// <summary>
        /// Returns a six-element array whose first four entries are 1,0,0,1 and whose last two are
        /// offset[0] and offset[1] with signs picked by borderStyle: 0 gives (-,-), 1 gives (+,-),
        /// 2 gives (+,+) and 3 gives (-,+). Example: offset {5,7} with style 1 gives
        /// {1,0,0,1,5,-7}. Any other style returns null without reading offset, so callers must
        /// handle null; styles 0 to 3 need at least two offset entries.
        /// </summary>
        internal static double[] RebuildToolbar(double[] offset, int borderStyle)
        {
            double[] result = null;
            switch (borderStyle)
            {
                case (0) :
                    result = new double[6] { 1.0, 0.0, 0.0, 1.0, -offset[0], -offset[1] };
                    break;
                case (1):
                    result = new double[6] { 1.0, 0.0, 0.0, 1.0, offset[0], -offset[1] };
                    break;
                case (2):
                    result = new double[6] { 1.0, 0.0, 0.0, 1.0, offset[0], offset[1] };
                    break;
                case (3):
                    result = new double[6] { 1.0, 0.0, 0.0, 1.0, -offset[0], offset[1] };
                    break;
            }
            return result;
        }

        /// <summary>
        /// Passes the points to domainDesigner.AttachView and reports true only when the returned
        /// array has three or more entries.
        /// </summary>
        internal static bool ToggleAssistant(DomainDesigner domainDesigner, PartitionCollection[] points)
        {
            PartitionCollection[] q = domainDesigner.AttachView(points);
            return (q.Length > 2);
        }

        /// <summary>
        /// Trims a closed polygon to an axis-aligned box in four passes, each reading the previous
        /// pass's output. clipBox[0] supplies the upper limits for RebuildToolbar and SearchFile,
        /// and clipBox[1] supplies the lower limits, so clipBox needs at least two entries.
        /// Vertices lying exactly on a limit are kept. Once a pass returns an empty list, the later
        /// passes also return empty lists.
        /// </summary>
        internal static PartitionCollection[] BuildFile(PartitionCollection[] clipBox, PartitionCollection[] polygon)
        {
            List<PartitionCollection> clipped = DeleteDomain(clipBox[0].RebuildToolbar, new List<PartitionCollection>(polygon));
            clipped = DeployEditor(clipBox[0].SearchFile, clipped);
            clipped = LoadOutline(clipBox[1].RebuildToolbar, clipped);
            clipped = ToggleBitmap(clipBox[1].SearchFile, clipped);

            return clipped.ToArray();
        }

        /// <summary>
        /// Keeps each vertex whose RebuildToolbar is at or below bound and inserts a crossing point
        /// wherever an edge crosses bound. Example: square (0,0),(10,0),(10,10),(0,10) as
        /// (SearchFile, RebuildToolbar) pairs with bound 5 keeps (0,0) and (10,0), adds (10,5) for
        /// the edge up the right side, skips the two upper vertices, and adds (0,5) on the closing
        /// edge, giving (0,0),(10,0),(10,5),(0,5).
        /// </summary>
        private static List<PartitionCollection> DeleteDomain(double bound, List<PartitionCollection> polygon)
        {
            List<PartitionCollection> result = new List<PartitionCollection>();

            for (int i = 0; i < polygon.Count; i++)
            {
                PartitionCollection current = polygon[i];
                // The last vertex pairs with the first, so the closing edge is tested as well; a
                // one-vertex polygon pairs with itself and never crosses.
                PartitionCollection next = (i != polygon.Count - 1) ? polygon[i + 1] : polygon[0];

                if (current.RebuildToolbar <= bound)
                {
                    result.Add(current);
                }
                // The comparisons are strict, so an edge that only touches bound at an endpoint
                // adds no extra point; that endpoint is already kept by the test above.
                if ((current.RebuildToolbar < bound && next.RebuildToolbar > bound) || (current.RebuildToolbar > bound && next.RebuildToolbar < bound))
                {
                    // When both ends share a SearchFile value, ListActivity would divide by zero,
                    // so the crossing is built directly from that SearchFile and the bound.
                    if (current.SearchFile == next.SearchFile)
                    {
                        result.Add(new PartitionCollection(current.SearchFile, bound));
                    }
                    else
                    {
                        PartitionCollection newP = OpenNetwork(bound, current, next);
                        result.Add(newP);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same pass as DeleteDomain with the coordinates swapped: it keeps vertices whose
        /// SearchFile is at or below bound and finds crossings by solving for RebuildToolbar.
        /// </summary>
        private static List<PartitionCollection> DeployEditor(double bound, List<PartitionCollection> polygon)
        {
            List<PartitionCollection> result = new List<PartitionCollection>();

            for (int i = 0; i < polygon.Count; i++)
            {
                PartitionCollection current = polygon[i];
                PartitionCollection next = (i != polygon.Count - 1) ? polygon[i + 1] : polygon[0];

                if (current.SearchFile <= bound)
                {
                    result.Add(current);
                }
                if ((current.SearchFile < bound && next.SearchFile > bound) || (current.SearchFile > bound && next.SearchFile < bound))
                {
                    // Edges with equal RebuildToolbar ends get their crossing directly at (bound,
                    // that RebuildToolbar), skipping the line fit.
                    if (current.RebuildToolbar == next.RebuildToolbar)
                    {
                        result.Add(new PartitionCollection(bound, current.RebuildToolbar));
                    }
                    else
                    {
                        PartitionCollection newP = IncreaseXmlFile(bound, current, next);
                        result.Add(newP);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Lower-limit counterpart of DeleteDomain: it keeps vertices whose RebuildToolbar is at or
        /// above bound, and the straddle test is the same strict test written in the other order.
        /// </summary>
        private static List<PartitionCollection> LoadOutline(double bound, List<PartitionCollection> polygon)
        {
            List<PartitionCollection> result = new List<PartitionCollection>();

            for (int i = 0; i < polygon.Count; i++)
            {
                PartitionCollection current = polygon[i];
                PartitionCollection next = (i != polygon.Count - 1) ? polygon[i + 1] : polygon[0];

                if (current.RebuildToolbar >= bound)
                {
                    result.Add(current);
                }
                if ((current.RebuildToolbar > bound && next.RebuildToolbar < bound) || (current.RebuildToolbar < bound && next.RebuildToolbar > bound))
                {
                    if (current.SearchFile == next.SearchFile)
                    {
                        result.Add(new PartitionCollection(current.SearchFile, bound));
                    }
                    else
                    {
                        PartitionCollection newP = OpenNetwork(bound, current, next);
                        result.Add(newP);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Lower-limit counterpart of DeployEditor: it keeps vertices whose SearchFile is at or
        /// above bound.
        /// </summary>
        private static List<PartitionCollection> ToggleBitmap(double bound, List<PartitionCollection> polygon)
        {
            List<PartitionCollection> result = new List<PartitionCollection>();

            for (int i = 0; i < polygon.Count; i++)
            {
                PartitionCollection current = polygon[i];
                PartitionCollection next = (i != polygon.Count - 1) ? polygon[i + 1] : polygon[0];

                if (current.SearchFile >= bound)
                {
                    result.Add(current);
                }
                if ((current.SearchFile < bound && next.SearchFile > bound) || (current.SearchFile > bound && next.SearchFile < bound))
                {
                    if (current.RebuildToolbar == next.RebuildToolbar)
                    {
                        result.Add(new PartitionCollection(bound, current.RebuildToolbar));
                    }
                    else
                    {
                        PartitionCollection newP = IncreaseXmlFile(bound, current, next);
                        result.Add(newP);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the point on the line through the two vertices where SearchFile equals bound,
        /// taking RebuildToolbar from m * bound + b. Callers reach this only when the SearchFile
        /// values strictly straddle bound, so they differ and the slope is finite. Example: (0,0)
        /// and (10,20) with bound 5 give m 2, b 0 and the point (5,10).
        /// </summary>
        private static PartitionCollection IncreaseXmlFile(double bound, PartitionCollection pointi, PartitionCollection pointj)
        {
            double m, b;
            ListActivity(pointi, pointj, out m, out b);
            PartitionCollection pnew = new PartitionCollection();
            pnew.SearchFile = bound;
            pnew.RebuildToolbar = (m * bound + b);

            return pnew;
        }

        /// <summary>
        /// Inverse of IncreaseXmlFile: it solves the line for the SearchFile at which
        /// RebuildToolbar equals bound. Callers come here only when the RebuildToolbar values
        /// strictly straddle bound, so m is nonzero, and only when the SearchFile values differ, so
        /// m is finite. Example: (0,0) and (10,20) with bound 10 give (10 - 0) / 2 = 5, so the
        /// point is (5,10).
        /// </summary>
        private static PartitionCollection OpenNetwork(double bound, PartitionCollection pointi, PartitionCollection pointj)
        {
            double m, b;
            ListActivity(pointi, pointj, out m, out b);
            PartitionCollection pnew = new PartitionCollection();

            pnew.SearchFile = (bound - b) / m;
            pnew.RebuildToolbar = bound;
            return pnew;
        }

        /// <summary>
        /// Fits RebuildToolbar = m * SearchFile + b through the two points. Example: (2,1) and
        /// (4,5) give m = 4/2 = 2 and b = (1*4 - 5*2)/2 = -3, and 2*2 - 3 = 1 checks out. Equal
        /// SearchFile values divide by zero, which in double arithmetic yields infinity or NaN
        /// rather than an exception, so callers test for that case first.
        /// </summary>
        private static void ListActivity(PartitionCollection pointi, PartitionCollection pointj, out double m, out double b)
        {
            m = (pointj.RebuildToolbar - pointi.RebuildToolbar) / (pointj.SearchFile - pointi.SearchFile);
            b = (pointi.RebuildToolbar * pointj.SearchFile - pointj.RebuildToolbar * pointi.SearchFile) / (pointj.SearchFile - pointi.SearchFile);
        }

        /// <summary>
        /// Splits an elliptical arc into equal segments and returns eight doubles per segment:
        /// start x,y, two inner points, then end x,y. The centre is placed at the first two
        /// arguments plus half of each size, so those arguments act as the box corner, and half of
        /// each size is the radius. Output y decreases as the sine grows, matching ExtractControl.
        /// Because each segment's end angle is the next segment's start angle, consecutive segments
        /// share an end point.
        /// </summary>
        internal static double[] AttachView(double axisCenterX, double axisCenterY, double sizeOuterX, double sizeOuterY, double startAngle, double sweepAngle)
        {
            double delta;
            int num;
            // A sweep within the limit from QueueHelper.ToggleAssistant is emitted as a single
            // segment; the limit and the step used below come from separate calls.
            if (Math.Abs(sweepAngle) <= QueueHelper.ToggleAssistant(62833))
            {
                delta = sweepAngle;
                num = 1;
            }
            else
            {
                // Uses the ceiling of the sweep over the step, so no segment is longer than the
                // step, and divides the signed sweep so delta keeps its direction. Example: a
                // sweep of 3.2 steps gives num 4 and four segments of 0.8 step each.
                num = (int)Math.Ceiling(Math.Abs(sweepAngle) / QueueHelper.ToggleAssistant(62849));
                delta = sweepAngle / num;
            }

            // Eight slots per segment: two coordinates for each of four points.
            double[] array = new double[num * 8];

            double width = sizeOuterX / 2.0;
            double height = sizeOuterY / 2.0;

            double anw = delta * QueueHelper.ToggleAssistant(62877) / QueueHelper.ToggleAssistant(62885);
            // kc scales the tangent offsets of the inner points relative to the radius. It depends
            // only on delta, so it is computed once for every segment, and Math.Abs removes the
            // sign, which the delta branch below restores.
            double kc = Math.Abs(QueueHelper.ToggleAssistant(62893) * (QueueHelper.ToggleAssistant(62901) - Math.Cos(anw)) / Math.Sin(anw));

            for (int j = 0; j < num; j++)
            {
                double xc = axisCenterX + sizeOuterX / 2.0;
                double yc = axisCenterY + sizeOuterY / 2.0;
                // Segment j runs from startAngle + j*delta to startAngle + (j+1)*delta, scaled by
                // a ratio of two QueueHelper values before the trigonometry.
                double alpha = (startAngle + j * delta) * QueueHelper.ToggleAssistant(62929) / QueueHelper.ToggleAssistant(62937);
                double beta = (startAngle + (j + 1) * delta) * QueueHelper.ToggleAssistant(62949) / QueueHelper.ToggleAssistant(62957);
                double cosAlpha = Math.Cos(alpha);
                double cosBeta = Math.Cos(beta);
                double sinAlpha = Math.Sin(alpha);
                double sinBeta = Math.Sin(beta);

                // For a positive delta the first inner point moves from the start along (-sin,
                // cos) times kc and the second moves from the end along (sin, -cos); the negative
                // branch flips both signs so the offsets follow the direction of travel.
                if (delta > 0.0)
                {
                    array[8 * j] = xc + width * cosAlpha;
                    array[8 * j + 1] = yc - height * sinAlpha;
                    array[8 * j + 2] = xc + width * (cosAlpha - kc * sinAlpha);
                    array[8 * j + 3] = yc - height * (sinAlpha + kc * cosAlpha);
                    array[8 * j + 4] = xc + width * (cosBeta + kc * sinBeta);
                    array[8 * j + 5] = yc - height * (sinBeta - kc * cosBeta);
                    array[8 * j + 6] = xc + width * cosBeta;
                    array[8 * j + 7] = yc - height * sinBeta;
                }
                else
                {
                    array[8 * j] = xc + width * cosAlpha;
                    array[8 * j + 1] = yc - height * sinAlpha;
                    array[8 * j + 2] = xc + width * (cosAlpha + kc * sinAlpha);
                    array[8 * j + 3] = yc - height * (sinAlpha - kc * cosAlpha);
                    array[8 * j + 4] = xc + width * (cosBeta - kc * sinBeta);
                    array[8 * j + 5] = yc - height * (sinBeta + kc * cosBeta);
                    array[8 * j + 6] = (xc + width * cosBeta);
                    array[8 * j + 7] = (yc - height * sinBeta);
                }
            }

            return array;
        }

        /// <summary>
        /// Passes a token, one corner chosen by borderStyle, and a few more tokens to
        /// PaneSerializer. Style 0 uses (x1,y4), 1 uses (x1,y1), 2 uses (x4,y1), and 3 uses
        /// (x4,y4). Styles 1 and 3 write an extra token before the final one, and style 2 ends
        /// without the final token used by the others. Each style is tested in its own if, so a
        /// value matching two conditions writes two blocks.
        /// </summary>
        internal static void ExitProject(Stream o, double x1, double y1, double x4, double y4, int borderStyle)
        {
            if (borderStyle == 0)
            {
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347445));
                PaneSerializer.RebuildToolbar(o, new double[] { x1, y4 });
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347462));
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347469));
            }
            if (borderStyle == 1)
            {
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347445));
                PaneSerializer.RebuildToolbar(o, new double[] { x1, y1 });
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347462));
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347502));
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347469));
            }
            if (borderStyle == 2)
            {
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347445));
                PaneSerializer.RebuildToolbar(o, new double[] { x4, y1 });
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347462));
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347535));
            }
            // The value returned by QueueHelper.SearchFile is handled the same way as style 3.
            if (borderStyle == 3 || borderStyle == QueueHelper.SearchFile(63149))
            {
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347445));
                PaneSerializer.RebuildToolbar(o, new double[] { x4, y4 });
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347462));
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347568));
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347469));
            }
        }

        /// <summary>
        /// Writes one number followed by its token. CheckBookmark, ResolvePane, OpenOutline and
        /// JoinStub share this shape and differ only in the token; the int arguments of the last
        /// two become doubles in the array.
        /// </summary>
        internal static void CheckBookmark(Stream o, double dpi)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { dpi });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347601));
        }

        internal static void ResolvePane(Stream o, double dpi)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { dpi });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347606));
        }

        internal static void OpenOutline(Stream o, int width)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { width });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347611));
        }

        internal static void JoinStub(Stream o, int height)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { height });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347616));
        }

        /// <summary>
        /// A null pattern writes a single token. Otherwise it writes a token, the pattern numbers,
        /// another token, rect_type, and a closing token, in that order.
        /// </summary>
        internal static void FormatTextFile(Stream o, double[] pattern, double rect_type)
        {
            if (pattern == null)
            {
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347621));
            }
            else
            {
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347636));
                PaneSerializer.RebuildToolbar(o, pattern);
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347639));
                PaneSerializer.RebuildToolbar(o, new double[] { rect_type });
                PaneSerializer.SearchFile(o, LineManager.ExtractControl(347644));
            }
        }

        /// <summary>
        /// Passes six numbers in the order m11, m12, m21, m22, dx, dy, followed by the same token
        /// that ExitProject and JoinTextFile use after their numbers.
        /// </summary>
        internal static void DisableOutline(Stream o, double m11, double m12, double m21, double m22, double dx, double dy)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { m11, m12, m21, m22, dx, dy });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347462));
        }

        /// <summary>
        /// Writes path and then the token as two separate calls. SaveComponent and CopyProcess
        /// follow the same pattern with their own tokens.
        /// </summary>
        internal static void SortEmulator(Stream o, string path)
        {
            PaneSerializer.SearchFile(o, path);
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347649));
        }

        /// <summary>
        /// PublishReference writes the same token that JoinTextFile writes directly at its start.
        /// </summary>
        internal static void PublishReference(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(31886));
        }

        internal static void BatchBuildToolbar(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(31909));
        }
        internal static void BuildDevice(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347658));
        }

        internal static void IncreaseForm(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347667));
        }

        internal static void SaveComponent(Stream o, string path)
        {
            PaneSerializer.SearchFile(o, path);
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347678));
        }

        /// <summary>
        /// JoinTextFile calls this and SaveComponent with the same token as tagName, around its
        /// EnableWindow call.
        /// </summary>
        internal static void NavigateAssembly(Stream o, string tagName)
        {
            PaneSerializer.SearchFile(o, tagName);
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347687));
        }

        /// <summary>
        /// Passes paintOptions together with x and y to the three-argument
        /// PaneSerializer.RebuildToolbar overload, then writes index.SelectResource joined to a
        /// token as one string. EnableWindow is identical except that it reads
        /// index.GenerateRegistry.
        /// </summary>
        internal static void UncheckTextFile(Stream o, BitmapInvoker index, double[] paintOptions, int x, int y)
        {
            PaneSerializer.RebuildToolbar(o, paintOptions, x, y);
            PaneSerializer.SearchFile(o, index.SelectResource + LineManager.ExtractControl(28747));
        }

        /// <summary>
        /// Each of paintOptions and flip is skipped when null, and the final token is always
        /// written. Unlike SortEmulator, flip and its token are joined into one string. SearchLine
        /// has the same shape with a different final token.
        /// </summary>
        internal static void AllocateNode(Stream o, BitmapInvoker index, string flip, double[] paintOptions, int flip_x, int flip_y)
        {
            if (paintOptions != null)
            {
                PaneSerializer.RebuildToolbar(o, paintOptions, flip_x, flip_y);
            }
            if (flip != null)
            {
                PaneSerializer.SearchFile(o, flip + LineManager.ExtractControl(1317));
            }
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347696));
        }

        internal static void EnableWindow(Stream o, BitmapInvoker index, double[] paintOptions, int x, int y)
        {
            PaneSerializer.RebuildToolbar(o, paintOptions, x, y);
            PaneSerializer.SearchFile(o, index.GenerateRegistry + LineManager.ExtractControl(28747));
        }

        internal static void SearchLine(Stream o, BitmapInvoker index, string flip, double[] paintOptions, int flip_x, int flip_y)
        {
            if (paintOptions != null)
            {
                PaneSerializer.RebuildToolbar(o, paintOptions, flip_x, flip_y);
            }
            if (flip != null)
            {
                PaneSerializer.SearchFile(o, flip + LineManager.ExtractControl(1317));
            }
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347705));
        }

        internal static void SelectResource(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347714));
        }

        internal static void GenerateRegistry(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347719));
        }

        internal static void DisconnectBitmap(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347724));
        }
        
        internal static void CheckDialog(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347731));
        }

        internal static void ExitDevice(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347736));
        }


        internal static void DeleteEditor(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347743));
        }

        internal static void CopyProcess(Stream o, string path)
        {
            PaneSerializer.SearchFile(o, path);
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347748));
        }

        internal static void DisableAddin(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347757));
        }

        /// <summary>
        /// Passes a single point and its token. Every shape writer below uses this for its first
        /// point.
        /// </summary>
        internal static void UncheckDevice(Stream o, double x, double y)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { x, y });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347762));
        }

        /// <summary>
        /// Passes a point with a different token from UncheckDevice. The shape writers use it for
        /// each point after the first.
        /// </summary>
        internal static void ToggleMenu(Stream o, double x, double y)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { x, y });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347767));
        }
        
        /// <summary>
        /// Passes six numbers as three points. In the arc and corner writers, the first two are
        /// inner points and the third is where the piece ends.
        /// </summary>
        internal static void LoadConnection(Stream o, double v1_x, double v1_y, double v2_x, double v2_y, double v3_x, double v3_y)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { v1_x, v1_y, v2_x, v2_y, v3_x, v3_y });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347772));
        }

        internal static void OpenStream(Stream o, double x, double y, double x4, double y4)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { x, y, x4, y4 });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347777));
        }

        /// <summary>
        /// Passes two points. AttachProcess gives it a box corner and then the next point on the
        /// following edge.
        /// </summary>
        internal static void GenerateView(Stream o, double x, double y, double x4, double y4)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { x, y, x4, y4 });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347782));
        }

        /// <summary>
        /// Writes a two-point segment from (x1,y1) to (x2,y2) with no final token.
        /// </summary>
        internal static void AllocateTemplate(Stream o, double x1, double y1, double x2, double y2)
        {
            UncheckDevice(o, x1, y1);
            ToggleMenu(o, x2, y2);
        }

        /// <summary>
        /// Writes a d1 by d2 rectangle anchored at (x1,y1) and turned about that corner by rotation
        /// degrees. The path goes from the anchor to +d1 on x, then to the far corner, then to +d2
        /// on y, and ends with the DisableAddin token. The anchor is written unrotated because it
        /// is the pivot.
        /// </summary>
        internal static void ReplaceFunction(Stream o, double x1, double y1, double d1, double d2, double rotation)
        {
            double x, y;
            ExtractControl(x1, y1, x1 + d1, y1, rotation, out x, out y);
            double k, l;
            ExtractControl(x1, y1, x1 + d1, y1 + d2, rotation, out k, out l);
            double m, n;
            ExtractControl(x1, y1, x1, y1 + d2, rotation, out m, out n);

            UncheckDevice(o, x1, y1);
            ToggleMenu(o, x, y);
            ToggleMenu(o, k, l);
            ToggleMenu(o, m, n);
            DisableAddin(o);
        }

        /// <summary>
        /// Writes a rectangle with its corners cut by two-point pieces, turned about (x1,y1). Each
        /// edge is pulled back from both corners by rx or ry divided by a QueueHelper value. The
        /// path starts just past corner one on the first edge and alternates between a straight
        /// edge and a GenerateView corner piece. The last corner piece ends on the start point, and
        /// no DisableAddin token is written.
        /// </summary>
        internal static void AttachProcess(Stream o, double x1, double y1, double d1, double d2, double rx, double ry, double parallelPropIndex)
        {
            double _x1 = x1;
            double _y1 = y1;
            double _x2 = x1 + d1;
            double _y2 = y1;
            double _x3 = x1 + d1;
            double _y3 = y1 + d2;
            double _x4 = x1;
            double _y4 = y1 + d2;

            // The four divisors come from separate QueueHelper calls, so the insets at the two
            // ends of an edge need not match.
            double _x26 = _x1 + rx / QueueHelper.ToggleAssistant(63329);
            double _y26 = _y1;
            double _x25 = _x2 - rx / QueueHelper.ToggleAssistant(63337);
            double _y25 = _y2;

            double _x23 = _x2;
            double _y23 = _y2 + ry / QueueHelper.ToggleAssistant(63345);
            double _x24 = _x3;
            double _y24 = _y3 - ry / QueueHelper.ToggleAssistant(63353);

            double _x21 = _x3 - rx / QueueHelper.ToggleAssistant(63361);
            double _y21 = _y3;
            double _x22 = _x4 + rx / QueueHelper.ToggleAssistant(63369);
            double _y22 = _y4;

            double _x20 = _x4;
            double _y20 = _y4 - ry / QueueHelper.ToggleAssistant(63377);
            double _x19 = _x1;
            double _y19 = _y1 + ry / QueueHelper.ToggleAssistant(63385);


            // Corner one is not rotated because it is the pivot and would come back unchanged;
            // every other point is rotated in place through the out parameters.
            ExtractControl(x1, y1, _x2, _y2, parallelPropIndex, out _x2, out _y2);
            ExtractControl(x1, y1, _x3, _y3, parallelPropIndex, out _x3, out _y3);
            ExtractControl(x1, y1, _x4, _y4, parallelPropIndex, out _x4, out _y4);

            ExtractControl(x1, y1, _x26, _y26, parallelPropIndex, out _x26, out _y26);
            ExtractControl(x1, y1, _x25, _y25, parallelPropIndex, out _x25, out _y25);

            ExtractControl(x1, y1, _x23, _y23, parallelPropIndex, out _x23, out _y23);
            ExtractControl(x1, y1, _x24, _y24, parallelPropIndex, out _x24, out _y24);

            ExtractControl(x1, y1, _x21, _y21, parallelPropIndex, out _x21, out _y21);
            ExtractControl(x1, y1, _x22, _y22, parallelPropIndex, out _x22, out _y22);

            ExtractControl(x1, y1, _x20, _y20, parallelPropIndex, out _x20, out _y20);
            ExtractControl(x1, y1, _x19, _y19, parallelPropIndex, out _x19, out _y19);


            UncheckDevice(o, _x26, _y26);
            ToggleMenu(o, _x25, _y25);

            GenerateView(o, _x2, _y2, _x23, _y23);

            ToggleMenu(o, _x24, _y24);
            GenerateView(o, _x3, _y3, _x21, _y21);

            ToggleMenu(o, _x22, _y22);
            GenerateView(o, _x4, _y4, _x20, _y20);

            ToggleMenu(o, _x19, _y19);
            GenerateView(o, _x1, _y1, _x26, _y26);
        }


        /// <summary>
        /// Writes a rectangle whose corners are rounded by three-point LoadConnection pieces,
        /// turned about (x1,y1) by perpendicularPropIndex degrees. Each corner piece runs from an
        /// inset point on one edge, through two inner points pushed toward the corner by ratio
        /// times the inset, to an inset point on the next edge. Straight ToggleMenu edges join the
        /// corner pieces, and no final token is written.
        /// </summary>
        internal static void JoinEmulator(Stream o, double x1, double y1, double d1, double d2, double rx, double ry, double perpendicularPropIndex)
        {
            double ratio = QueueHelper.ToggleAssistant(63393);
            double dx = rx / QueueHelper.ToggleAssistant(63401);
            double dy = ry / QueueHelper.ToggleAssistant(63409);

            double p0x = x1 + dx;
            double p0y = y1;
            double p1x = x1 + d1 - dx;
            double p1y = y1;

            // p2 lies on the first edge beyond p1 by ratio*dx, and p3 lies on the second edge
            // above p4 by ratio*dy, so both inner points stay on the box sides around that corner.
            double p2x = p1x + ratio * dx;
            double p2y = y1;
            double p3x = x1 + d1;
            double p3y = y1 + dy - ratio * dy;

            double p4x = x1 + d1;
            double p4y = y1 + dy;
            double p5x = x1 + d1;
            double p5y = y1 + d2 - dy;

            double p6x = x1 + d1;
            double p6y = p5y + ratio * dy;
            double p7x = x1 + d1 - dx + ratio * dx;
            double p7y = y1 + d2;

            double p8x = x1 + d1 - dx;
            double p8y = y1 + d2;
            double p9x = x1 + dx;
            double p9y = y1 + d2;

            double p10x = p9x - ratio * dx;
            double p10y = y1 + d2;
            double p11x = x1;
            double p11y = y1 + d2 - dy + ratio * dy;

            double p12x = x1;
            double p12y = y1 + d2 - dy;
            double p13x = x1;
            double p13y = y1 + dy;

            double p14x = x1;
            double p14y = y1 + dy - ratio * dy;
            double p15x = x1 + dx - ratio * dx;
            double p15y = y1;

            // p16 copies p0 before rotation and is rotated the same way, so the last corner piece
            // ends exactly on the path's first point.
            double p16x = p0x;
            double p16y = p0y;


            ExtractControl(x1, y1, p0x, p0y, perpendicularPropIndex, out p0x, out p0y);
            ExtractControl(x1, y1, p1x, p1y, perpendicularPropIndex, out p1x, out p1y);
            ExtractControl(x1, y1, p2x, p2y, perpendicularPropIndex, out p2x, out p2y);
            ExtractControl(x1, y1, p3x, p3y, perpendicularPropIndex, out p3x, out p3y);

            ExtractControl(x1, y1, p4x, p4y, perpendicularPropIndex, out p4x, out p4y);
            ExtractControl(x1, y1, p5x, p5y, perpendicularPropIndex, out p5x, out p5y);
            ExtractControl(x1, y1, p6x, p6y, perpendicularPropIndex, out p6x, out p6y);
            ExtractControl(x1, y1, p7x, p7y, perpendicularPropIndex, out p7x, out p7y);

            ExtractControl(x1, y1, p8x, p8y, perpendicularPropIndex, out p8x, out p8y);
            ExtractControl(x1, y1, p9x, p9y, perpendicularPropIndex, out p9x, out p9y);
            ExtractControl(x1, y1, p10x, p10y, perpendicularPropIndex, out p10x, out p10y);
            ExtractControl(x1, y1, p11x, p11y, perpendicularPropIndex, out p11x, out p11y);

            ExtractControl(x1, y1, p12x, p12y, perpendicularPropIndex, out p12x, out p12y);
            ExtractControl(x1, y1, p13x, p13y, perpendicularPropIndex, out p13x, out p13y);
            ExtractControl(x1, y1, p14x, p14y, perpendicularPropIndex, out p14x, out p14y);
            ExtractControl(x1, y1, p15x, p15y, perpendicularPropIndex, out p15x, out p15y);

            ExtractControl(x1, y1, p16x, p16y, perpendicularPropIndex, out p16x, out p16y);

            // The order is start, edge, corner, repeated four times; reordering these calls
            // changes the outline.
            UncheckDevice(o, p0x, p0y);
            ToggleMenu(o, p1x, p1y);
            LoadConnection(o, p2x, p2y, p3x, p3y, p4x, p4y);
            ToggleMenu(o, p5x, p5y);
            LoadConnection(o, p6x, p6y, p7x, p7y, p8x, p8y);
            ToggleMenu(o, p9x, p9y);
            LoadConnection(o, p10x, p10y, p11x, p11y, p12x, p12y);
            ToggleMenu(o, p13x, p13y);
            LoadConnection(o, p14x, p14y, p15x, p15y, p16x, p16y);
        }

        /// <summary>
        /// Reads a flat array of x,y pairs: the first pair starts the path, each later pair
        /// continues it, and the DisableAddin token ends it. Example: {0,0,10,0,10,10} writes a
        /// start at (0,0), points at (10,0) and (10,10), then the token. An empty array or an odd
        /// length throws IndexOutOfRangeException.
        /// </summary>
        internal static void NavigateTextFile(Stream o, double[] points)
        {
            UncheckDevice(o, points[0], points[1]);
            for (int i = 2; i < points.Length; i += 2)
            {
                ToggleMenu(o, points[i], points[i + 1]);
            }
            DisableAddin(o);
        }

        /// <summary>
        /// Writes each inner array as its own path, each closed by its own DisableAddin token.
        /// </summary>
        internal static void AllocateView(Stream o, double[][] _x_in_pieces)
        {
            for (int i = 0; i < _x_in_pieces.Length; i++)
            {
                NavigateTextFile(o, _x_in_pieces[i]);
            }
        }

        /// <summary>
        /// Writes a four-piece curved outline inside a box at (x1,y1), taking x2 and y2 as the box
        /// sizes, turned about (x1,y1). The piece ends sit at (x1+x2, y1+dy), (x1+dx, y1+y2), (x1,
        /// y1+dy) and (x1+dx, y1), where dx and dy are the sizes over QueueHelper values. The inner
        /// points are pushed ratio*dx or ratio*dy along the side from each end.
        /// </summary>
        internal static void RegisterConfig(Stream o, double x1, double y1, double x2, double y2, double parallelPropIndex)
        {
            double ratio = QueueHelper.ToggleAssistant(63445);
            double dx = x2 / QueueHelper.ToggleAssistant(63453);
            double dy = y2 / QueueHelper.ToggleAssistant(63461);

            double x3 = x1 + x2;
            double y3 = y1 + dy;
            double x4 = x1 + x2;
            double y4 = y1 + dy + ratio * dy;
            double x5 = x1 + dx + ratio * dx;
            double y5 = y1 + y2;
            double x6 = x1 + dx;
            double y6 = y1 + y2;
            double x7 = x1 + dx - ratio * dx;
            double y7 = y1 + y2;
            double x8 = x1;
            double y8 = y1 + dy + ratio * dy;
            double x9 = x1;
            double y9 = y1 + dy;
            double x10 = x1;
            double y10 = y1 + dy - ratio * dy;
            double x2_ = x1 + dx - ratio * dx;
            double y2_ = y1;
            double x22_ = x1 + dx;
            double y22_ = y1;
            double x23_ = x1 + dx + ratio * dx;
            double y23_ = y1;
            double x24_ = x1 + x2;
            double y24_ = y1 + dy - ratio * dy;

            ExtractControl(x1, y1, x3, y3, parallelPropIndex, out x3, out y3);

            ExtractControl(x1, y1, x4, y4, parallelPropIndex, out x4, out y4);

            ExtractControl(x1, y1, x5, y5, parallelPropIndex, out x5, out y5);

            ExtractControl(x1, y1, x6, y6, parallelPropIndex, out x6, out y6);

            ExtractControl(x1, y1, x7, y7, parallelPropIndex, out x7, out y7);

            ExtractControl(x1, y1, x8, y8, parallelPropIndex, out x8, out y8);

            ExtractControl(x1, y1, x9, y9, parallelPropIndex, out x9, out y9);

            ExtractControl(x1, y1, x10, y10, parallelPropIndex, out x10, out y10);

            ExtractControl(x1, y1, x2_, y2_, parallelPropIndex, out x2_, out y2_);

            ExtractControl(x1, y1, x22_, y22_, parallelPropIndex, out x22_, out y22_);

            ExtractControl(x1, y1, x23_, y23_, parallelPropIndex, out x23_, out y23_);

            ExtractControl(x1, y1, x24_, y24_, parallelPropIndex, out x24_, out y24_);

            // The last piece ends at (x3,y3), the point the path started from, and no DisableAddin
            // token is written.
            UncheckDevice(o, x3, y3);
            LoadConnection(o, x4, y4, x5, y5, x6, y6);
            LoadConnection(o, x7, y7, x8, y8, x9, y9);
            LoadConnection(o, x10, y10, x2_, y2_, x22_, y22_);
            LoadConnection(o, x23_, y23_, x24_, y24_, x3, y3);
        }

        /// <summary>
        /// Writes an elliptical arc in the box at (x1,y1) with sizes d1 and d2, turned about
        /// (x1,y1) by rotation degrees. It subdivides the sweep as AttachView does, builds the same
        /// four points per segment, and rotates them. type1 decides how the first segment starts
        /// and whether DisableAddin ends the path.
        /// </summary>
        internal static void ExitTemplate(Stream o, double x1, double y1, double d1, double d2, double startAngle, double sweepAngle, double rotation, int type1, bool first_line)
        {
            double x;
            int num;

            // A sweep within the QueueHelper limit is one segment; a longer one is split into the
            // ceiling of its size over the step, keeping the sign.
            if (Math.Abs(sweepAngle) <= QueueHelper.ToggleAssistant(63469))
            {
                x = sweepAngle;
                num = 1;
            }
            else
            {
                num = (int)Math.Ceiling(Math.Abs(sweepAngle) / QueueHelper.ToggleAssistant(63485));
                x = sweepAngle / num;
            }

            double d3 = d1 / 2.0;
            double d4 = d2 / 2.0;
            double alpha = x * QueueHelper.ToggleAssistant(63509) / QueueHelper.ToggleAssistant(63517);
            double kappa = Math.Abs(QueueHelper.ToggleAssistant(63525) * (QueueHelper.ToggleAssistant(63533) - Math.Cos(alpha)) / Math.Sin(alpha));

            bool check_line = true;
            double[] _x = null;

            for (int i = 0; i < num; i++)
            {
                double xc = x1 + d1 / 2.0;
                double yc = y1 + d2 / 2.0;
                double begin_angle = startAngle + i * x;
                double halt_angle = startAngle + (i + 1) * x;
                double v1_ = begin_angle * QueueHelper.ToggleAssistant(63565) / QueueHelper.ToggleAssistant(63573);
                double v2_ = halt_angle * QueueHelper.ToggleAssistant(63585) / QueueHelper.ToggleAssistant(63593);
                double w1 = Math.Cos(v1_);
                double w2 = Math.Cos(v2_);
                double u1 = Math.Sin(v1_);
                double u2 = Math.Sin(v2_);
                if (x > 0.0)
                {
                    _x = new double[8] { xc + d3 * w1, yc - d4 * u1, xc + d3 * (w1 - kappa * u1), yc - d4 * (u1 + kappa * w1), xc + d3 * (w2 + kappa * u2), yc - d4 * (u2 - kappa * w2), xc + d3 * w2, yc - d4 * u2 };
                }
                else
                {
                    _x = new double[8] { xc + d3 * w1, yc - d4 * u1, xc + d3 * (w1 + kappa * u1), yc - d4 * (u1 - kappa * w1), xc + d3 * (w2 - kappa * u2), yc - d4 * (u2 + kappa * w2), xc + d3 * w2, yc - d4 * u2 };
                }

                // The centre is rotated as well, because type1 1 starts its path there.
                ExtractControl(x1, y1, xc, yc, rotation, out xc, out yc);

                ExtractControl(x1, y1, _x[0], _x[1], rotation, out _x[0], out _x[1]);

                ExtractControl(x1, y1, _x[2], _x[3], rotation, out _x[2], out _x[3]);

                ExtractControl(x1, y1, _x[4], _x[5], rotation, out _x[4], out _x[5]);

                ExtractControl(x1, y1, _x[6], _x[7], rotation, out _x[6], out _x[7]);

                // Only the first segment writes a starting point; the later ones continue from the
                // previous segment's end.
                if (check_line)
                {
                    switch (type1)
                    {
                        case 0:
                        case 2:
                        case 3:
                            // Types 0, 2 and 3 start at the arc's first point. Type 3 with
                            // first_line set continues the current path with ToggleMenu instead.
                            // Type 1 starts at the centre and draws a straight edge to the arc.
                            // Any other value writes no starting point at all.
                            if (type1 == 3 && first_line)
                            {
                                ToggleMenu(o, _x[0], _x[1]);
                            }
                            else
                            {
                                UncheckDevice(o, _x[0], _x[1]);
                            }
                            break;
                        case 1:
                            UncheckDevice(o, xc, yc);
                            ToggleMenu(o, _x[0], _x[1]);
                            break;
                    }
                    check_line = false;
                }

                // Each segment writes its two inner points and its end point as one three-point
                // piece.
                LoadConnection(o, _x[2], _x[3], _x[4], _x[5], _x[6], _x[7]);
            }

            // The DisableAddin token is written for type1 1, for type1 2, and for type1 3 only
            // when first_line is set; types 0 and 3 without first_line leave the path open.
            if (type1 == 1 || type1 == 2 || (type1 == 3 && first_line))
            {
                DisableAddin(o);
            }
        }

        /// <summary>
        /// Builds the same rotated arc as ExitTemplate but gathers the points into a list and
        /// writes them from the arc's end back to its start. When fill is false, no starting point
        /// is written and the pieces continue whatever path is already open.
        /// </summary>
        internal static void EditMenu(Stream o, double x1, double y1, double d1, double d2, double startAngle, double sweepAngle, double rotation, bool fill)
        {
            double x;
            int num;

            if (Math.Abs(sweepAngle) <= QueueHelper.ToggleAssistant(63821))
            {
                x = sweepAngle;
                num = 1;
            }
            else
            {
                num = (int)Math.Ceiling(Math.Abs(sweepAngle) / QueueHelper.ToggleAssistant(63837));
                x = sweepAngle / num;
            }

            double d3 = d1 / 2.0;
            double d4 = d2 / 2.0;
            double alpha = x * QueueHelper.ToggleAssistant(63861) / QueueHelper.ToggleAssistant(63869);
            double kappa = Math.Abs(QueueHelper.ToggleAssistant(63877) * (QueueHelper.ToggleAssistant(63885) - Math.Cos(alpha)) / Math.Sin(alpha));

            List<double> res = new List<double>();

            bool check_line = true;
            double[] _x = null;
            for (int i = 0; i < num; i++)
            {
                double xc = x1 + d1 / 2.0;
                double yc = y1 + d2 / 2.0;
                double begin_angle = startAngle + i * x;
                double halt_angle = startAngle + (i + 1) * x;
                double v1_ = begin_angle * QueueHelper.ToggleAssistant(63917) / QueueHelper.ToggleAssistant(63925);
                double v2_ = halt_angle * QueueHelper.ToggleAssistant(63937) / QueueHelper.ToggleAssistant(63945);
                double w1 = Math.Cos(v1_);
                double w2 = Math.Cos(v2_);
                double u1 = Math.Sin(v1_);
                double u2 = Math.Sin(v2_);

                if (x > 0.0)
                {
                    _x = new double[8] { xc + d3 * w1, yc - d4 * u1, xc + d3 * (w1 - kappa * u1), yc - d4 * (u1 + kappa * w1), xc + d3 * (w2 + kappa * u2), yc - d4 * (u2 - kappa * w2), xc + d3 * w2, yc - d4 * u2 };
                }
                else
                {
                    _x = new double[8] { xc + d3 * w1, yc - d4 * u1, xc + d3 * (w1 + kappa * u1), yc - d4 * (u1 - kappa * w1), xc + d3 * (w2 - kappa * u2), yc - d4 * (u2 + kappa * w2), xc + d3 * w2, yc - d4 * u2 };
                }

                ExtractControl(x1, y1, xc, yc, rotation, out xc, out yc);

                ExtractControl(x1, y1, _x[0], _x[1], rotation, out _x[0], out _x[1]);

                ExtractControl(x1, y1, _x[2], _x[3], rotation, out _x[2], out _x[3]);

                ExtractControl(x1, y1, _x[4], _x[5], rotation, out _x[4], out _x[5]);

                ExtractControl(x1, y1, _x[6], _x[7], rotation, out _x[6], out _x[7]);


                // The start pair is added only once, so before trimming res holds 2 + 6*num
                // values.
                if (check_line)
                {
                    res.Add(_x[0]);
                    res.Add(_x[1]);
                    check_line = false;
                }

                res.Add(_x[2]);
                res.Add(_x[3]);
                res.Add(_x[4]);
                res.Add(_x[5]);
                res.Add(_x[6]);
                res.Add(_x[7]);
            }

            // With fill set, a block of values counted by QueueHelper.SearchFile is removed from
            // the end of the list before reversal.
            if (fill)
            {
                res.RemoveRange(res.Count - QueueHelper.SearchFile(64137), QueueHelper.SearchFile(64141));
            }
            // Reverses the order of the x,y pairs without swapping within a pair. Example:
            // {a0,a1,b0,b1,c0,c1} becomes {c0,c1,b0,b1,a0,a1}. Each segment's inner points
            // therefore come out in the opposite order, which retraces the same segment backwards.
            List<double> reversed = new List<double>();
            for (int k = res.Count - 2; k >= 0; k -= 2)
            {
                reversed.Add(res[k]);
                reversed.Add(res[k + 1]);
            }
            res = reversed;

            int l = 0;
            if (fill)
            {
                // C# evaluates arguments left to right, so this passes res[0] as x and res[1] as y
                // and leaves l at 2.
                UncheckDevice(o, res[l++], res[l++]);
            }
            else
            {
                // Without fill, the first pair (the reversed start) is skipped, and drawing begins
                // with the first three-point piece.
                l = 2;
            }

            // Each step writes six values as one three-point piece, so the count of values from l
            // to the end must be a multiple of six or the last read goes out of range.
            for (; l < res.Count; l += 6)
            {
                LoadConnection(o, res[(l) + 0], res[(l) + 1], res[(l) + 2], res[(l) + 3], res[(l) + 4], res[(l) + 5]);
            }
        }

        /// <summary>
        /// Writes (x1,y1) as the start and then passes d1, d2, p, a, t and w in that order as the
        /// three points of one LoadConnection piece.
        /// </summary>
        internal static void NavigateStub(Stream o, double x1, double y1, double d1, double d2, double p, double a, double t, double w)
        {
            UncheckDevice(o, x1, y1);
            LoadConnection(o, d1, d2, p, a, t, w);
        }

        /// <summary>
        /// Reads a flat array with a start pair followed by groups of six values, one three-point
        /// piece each, and ends with DisableAddin. The length must be 2 + 6k; any other length
        /// throws when the last group is read.
        /// </summary>
        internal static void SaveSymbol(Stream o, double[] points)
        {
            UncheckDevice(o, points[0], points[1]);
            for (int i = 2; i < points.Length; i += 6)
            {

                LoadConnection(o, points[(i) + 0], points[(i) + 1], points[(i) + 2], points[(i) + 3], points[(i) + 4], points[(i) + 5]);
            }
            DisableAddin(o);
        }

        /// <summary>
        /// Positions a named item: it works out an anchor point from the modes, passes a
        /// rotation-and-anchor matrix and then an offset, and finally writes path joined to a
        /// token. applyColors adds the colour steps built from GrayColorSpace before the matrix.
        /// </summary>
        internal static void JoinTextFile(Stream o, string path, double x1, double y1, double width, double height, double angle, double offsetX, double offsetY, int verticalMode, int horizontalMode, bool applyColors)
        {
            // The angle is negated for s and c. The ExtractControl calls below pass -angle, which
            // undoes this and rotates by the caller's original angle.
            angle = -angle;
            double s = Math.Sin(QueueHelper.ToggleAssistant(64221) * angle / QueueHelper.ToggleAssistant(64229));
            double c = Math.Cos(QueueHelper.ToggleAssistant(64237) * angle / QueueHelper.ToggleAssistant(64245));

            // The default anchor is (x1,y1) moved by height along the rotated y direction. It
            // stays in effect when neither mode matches the QueueHelper values checked below.
            double x2 = x1 - height * s;
            double y2 = y1 + height * c;

            // When both modes match, the anchor is the far end of the width edge. When only
            // verticalMode matches, the anchor is (x1,y1) itself. Otherwise, when horizontalMode
            // matches, the anchor is the corner opposite (x1,y1). Each corner is rotated about
            // (x1,y1).
            if (verticalMode == QueueHelper.SearchFile(64253) && horizontalMode == QueueHelper.SearchFile(64257))
            {
                ExtractControl(x1, y1, x1 + width, y1, -angle, out x2, out y2);
            }
            else
            {
                if (verticalMode == QueueHelper.SearchFile(64265))
                {
                    x2 = x1;
                    y2 = y1;
                }
                else
                {
                    if (horizontalMode == QueueHelper.SearchFile(64269))
                    {
                        ExtractControl(x1, y1, x1 + width, y1 + height, -angle, out x2, out y2);
                    }
                }
            }

            PaneSerializer.SearchFile(o, LineManager.ExtractControl(31886));
            if (applyColors)
            {
                NavigateAssembly(o, LineManager.ExtractControl(15784));
                EnableWindow(o, new GrayColorSpace(), new double[QueueHelper.SearchFile(64273)], QueueHelper.SearchFile(64277), QueueHelper.SearchFile(64281));
                SaveComponent(o, LineManager.ExtractControl(15784));
                UncheckTextFile(o, new GrayColorSpace(), new double[QueueHelper.SearchFile(64285)], QueueHelper.SearchFile(64289), QueueHelper.SearchFile(64293));
            }

            // Passes c, s, -s, c together with the anchor, a rotation of the item about that
            // anchor.
            PaneSerializer.RebuildToolbar(o, new double[] { c, s, -s, c, x2, y2 });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347462));

            // The offsets are multiplied by the mode values, so a mode of 0 cancels its offset.
            // Example: offsetX 3 with horizontalMode 2 passes 6. The y offset is negated.
            PaneSerializer.RebuildToolbar(o, new double[] { offsetX * horizontalMode, -offsetY * verticalMode });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347462));

            PaneSerializer.SearchFile(o, path + LineManager.ExtractControl(347787));
        }

        /// <summary>
        /// Writes the four parts in a fixed order: positioning and values, path and size, the raw
        /// bytes, then the end token.
        /// </summary>
        internal static void FindDialog(Stream o, byte[] _data, string path, double size, int mode, double firstValue, double secondValue, double x, double y, double angle)
        {
            CheckDeployment(o, mode, firstValue, secondValue, x, y, angle);
            ExitIcon(o, path, size);
            TestCondition(o, _data);
            ConnectAction(o);
        }

        /// <summary>
        /// Writes a start token, a six-number matrix with its token, mode joined to a token, and
        /// then firstValue and secondValue through QuoteAssembly and OrderTreeNode. The matrix c,
        /// s, s, -c has determinant -c² - s² = -1, so it combines rotation with a mirror flip,
        /// unlike the c, s, -s, c matrix in JoinTextFile.
        /// </summary>
        internal static void CheckDeployment(Stream o, int mode, double firstValue, double secondValue, double x, double y, double angle)
        {
            angle = -angle;
            double s = Math.Sin(QueueHelper.ToggleAssistant(64337) * angle / QueueHelper.ToggleAssistant(64345));
            double c = Math.Cos(QueueHelper.ToggleAssistant(64353) * angle / QueueHelper.ToggleAssistant(64361));

            PaneSerializer.SearchFile(o, LineManager.ExtractControl(31498));

            PaneSerializer.RebuildToolbar(o, new double[] { c, s, s, -c, x, y });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347800));

            PaneSerializer.SearchFile(o, mode.ToString() + LineManager.ExtractControl(347807));

            QuoteAssembly(o, firstValue);

            OrderTreeNode(o, secondValue);
        }

        /// <summary>
        /// Passes x as a long array to PaneSerializer.ToggleDialog rather than as doubles, then
        /// writes its token.
        /// </summary>
        internal static void ChangeResource(Stream o, int x)
        {
            PaneSerializer.ToggleDialog(o, new long[] { x });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347816));
        }

        /// <summary>
        /// Writes every byte of data; a null array throws NullReferenceException when Length is
        /// read.
        /// </summary>
        internal static void TestCondition(Stream o, byte[] data)
        {
            TestCondition(o, data, data.Length);
        }

        /// <summary>
        /// Writes one byte taken from QueueHelper.SearchFile, then the first len bytes of _data
        /// straight to the stream, then a token. A len larger than the array makes Stream.Write
        /// throw an ArgumentException.
        /// </summary>
        internal static void TestCondition(Stream o, byte[] _data, int len)
        {
            o.WriteByte((byte)QueueHelper.SearchFile(64405));
            o.Write(_data, 0, len);
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347823));
        }

        internal static void SearchNode(Stream o, double width)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { width });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347834));
        }

        /// <summary>
        /// Passes id and height as two numbers ahead of a single token.
        /// </summary>
        internal static void DisposeDockingPane(Stream o, double id, double height)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { id, height });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(28750));
        }

        /// <summary>
        /// path and its token are joined into one string, so no separator is added beyond what the
        /// token holds; the size and its token follow.
        /// </summary>
        internal static void ExitIcon(Stream o, string path, double ifActive2)
        {
            PaneSerializer.SearchFile(o, path + LineManager.ExtractControl(1317));
            PaneSerializer.RebuildToolbar(o, new double[] { ifActive2 });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347841));
        }

        internal static void ConnectAction(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(31879));
        }

        internal static void QuoteAssembly(Stream o, double x)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { x });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347848));
        }

        internal static void OrderTreeNode(Stream o, double x)
        {
            PaneSerializer.RebuildToolbar(o, new double[] { x });
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347855));
        }

        /// <summary>
        /// Tells ToolboxSettings.ToggleAssistant whether c starts with a fixed token, then writes
        /// the returned text with another token appended. A null c throws when StartsWith is
        /// called.
        /// </summary>
        internal static void SplitActivator(Stream o, string c)
        {
            string text_output = ToolboxSettings.ToggleAssistant(c, c.StartsWith(LineManager.ExtractControl(2002)));
            PaneSerializer.SearchFile(o, text_output + LineManager.ExtractControl(347862));
        }

        /// <summary>
        /// Writes the converted name, then the dictionary through a MethodStream built around o,
        /// then a closing token straight to o. The closing token must stay after WriteTo so that it
        /// follows the dictionary.
        /// </summary>
        internal static void SplitActivator(Stream o, string c, PdfDictionary _c)
        {
            string text_output = ToolboxSettings.ToggleAssistant(c, c.StartsWith(LineManager.ExtractControl(2002)));
            PaneSerializer.SearchFile(o, text_output + LineManager.ExtractControl(1317));

            MethodStream o_2 = new MethodStream(QueueHelper.SearchFile(64457), o, new NodeType(), QueueHelper.SearchFile(64461) != 0);

            _c.WriteTo(o_2, QueueHelper.SearchFile(64465));

            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347873));
        }

        /// <summary>
        /// Joins the two tokens and p into one string and writes it in a single call; the closing
        /// token is the one the dictionary overload of SplitActivator also writes.
        /// </summary>
        internal static void SaveConfig(Stream o, string p)
        {
            string output = LineManager.ExtractControl(347884) + p + LineManager.ExtractControl(347873);
            PaneSerializer.SearchFile(o, output);
        }

        internal static void AttachToolbox(Stream o)
        {
            PaneSerializer.SearchFile(o, LineManager.ExtractControl(347893));
        }
    }
}
