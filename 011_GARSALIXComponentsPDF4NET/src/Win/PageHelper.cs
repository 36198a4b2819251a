/*
 * Collects static helpers that compute page geometry and write content sequences to a caller-owned
 * Stream, with no state kept between calls. ShowPane turns one point about another, and the shape
 * writers (FreeEditor, ConnectStub, PublishProcess, HideNetwork, HidePage, SelectMenuItem) pass
 * every computed point through it, pivoting on the shape's (x, y) before writing. Output goes
 * through small writers that pass numeric operands to ToolboxService.FindProject and a string
 * picked by number from TreeNodeStack.SortEmulator to ToolboxService.SortEmulator, mostly operands
 * first and string second. Figures open with RemoveWindow and continue with single-point
 * SaveDirectory calls or three-point TestBookmark calls, and some are then closed with
 * BatchBuildMenu. AddBuilder clips a polygon against a box in four passes, and HideReference
 * returns Bezier arc points instead of writing them.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// helper methods for PDF page manipulation
    /// </summary>
    internal class PageHelper
    {

        /// <summary>
        /// Gets the specified point after rotation.
        /// </summary>
        /// <param name="pointX">The point x.</param>
        /// <param name="pointY">The point y.</param>
        /// <param name="centerX">The center x.</param>
        /// <param name="centerY">The center y.</param>
        /// <param name="degrees">angle to rotate in degree.</param>
        /// <param name="resultX">The result x.</param>
        /// <param name="resultY">The result y.</param>
        internal static void ShowPane(double pointX, double pointY,
            double centerX, double centerY,
            double degrees, out double resultX, out double resultY)
        {
            // set result as the point
            resultX = centerX;
            // Despite the parameter names, the result is (centerX, centerY) turned about (pointX,
            // pointY). The distance between the two points is kept, and degrees is added to their
            // direction. Y enters with its sign flipped, so a positive angle moves toward smaller
            // Y. Example: point (0,0), center (1,0), degrees 90 gives len 1, a start angle of 0, a
            // new angle of 90, and the result (0, -1). At degrees 0 the center comes back
            // unchanged, and when the two points coincide len is 0 and the pivot itself is
            // returned.
            resultY = centerY;

            //get length
            double len = Math.Sqrt(
                (centerX - pointX) * (centerX - pointX)
                + (centerY - pointY) * (centerY - pointY));

            //get angle
            double rad = Math.Atan2(pointY - centerY, centerX - pointX) * 180 / Math.PI;

            //get new angle
            rad += degrees;

            //calc result
            resultX = pointX + len * Math.Cos(rad * Math.PI / 180);
            // rad holds degrees between the steps, so it is converted back to radians here. Y is
            // subtracted to match the flipped sign used when the angle was measured.
            resultY = pointY - len * Math.Sin(rad * Math.PI / 180);
        }

        /// <summary>
        /// Gets the angle of the specfied affine matrix(transform matrix,CTM)  
        /// </summary>
        /// <param name="affineMatrix">The matrix.</param>
        /// <returns>angle of the matrix</returns>
        internal static double SortEmulator(double[] affineMatrix)
        {
            // The array goes to the PDFMatrix constructor as is, and whatever ReduceFunction
            // returns is passed straight back. No length check happens here.
            PDFMatrix newMatrix = new PDFMatrix(affineMatrix);
            return newMatrix.ReduceFunction(); ;
        }

        /// <summary>
        /// Gets the matrix after rotation.
        /// </summary>    
        /// <param name="originalCorners">The affineMatrix.</param>
        /// <param name="rotation">The rotation value.</param>
        /// <returns>a double array of rotated corners</returns>
        internal static double[] FindProject(double[] originalCorners, int rotation)
        {
            // Any rotation other than 0, 90, 180 or 270 leaves newMatrix null, and that includes
            // -90. The 0 case reads two entries of originalCorners, and the other cases read up to
            // index 3.
            double[] newMatrix = null;
            // Read as a, b, c, d, e, f with x' = a·x + c·y + e and y' = b·x + d·y + f, each case
            // moves one corner of originalCorners to the origin. The examples below use corners
            // [10, 20, 200, 100].
            switch (rotation)
            {
                // This is a pure translation: [1,0,0,1,-10,-20] sends (10,20) to (0,0).
                case 0:
                    {
                        newMatrix = new double[] { 1, 0, 0, 1,
                        -originalCorners[0], -originalCorners[1] } ;
                        break;
                    }
                // With the example corners this gives [0,1,-1,0,100,-10], so x' = -y + 100 and y'
                // = x - 10, which sends (10,100) to (0,0).
                case 90:
                    {
                        newMatrix = new double[]{0, 1, -1, 0,
                        originalCorners[3],
                         -originalCorners[0] };
                        break;
                    }
                // With the example corners this gives x' = -x + 200 and y' = -y + 100, which sends
                // (200,100) to (0,0).
                case 180:
                    {
                        newMatrix = new double[]{-1, 0, 0, -1,  originalCorners[2],
                             originalCorners[3]};
                        break;
                    }
                // With the example corners this gives [0,-1,1,0,-20,200], so x' = y - 20 and y' =
                // -x + 200, which sends (200,20) to (0,0).
                case 270:
                    {
                        newMatrix = new double[]{0, -1, 1, 0,
                         -originalCorners[1], originalCorners[2]};
                        break;
                    }
            }

            return newMatrix;
        }

        /// <summary>
        /// Determines whether [the specified the rectangle is inside the bounds of region.]
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="points">point set.</param>
        /// <returns>whether point set is contained in the rectangle</returns>
        internal static bool ToggleFunction(PDFStandardRectangle rectangle, PDFPoint[] points)
        {
            // res starts true, so an empty array yields true. Once any point falls outside, the &&
            // skips the remaining IsPointInRectangle calls and res stays false.
            bool res = true;
            for (int i = 0; i < points.Length; i++)
            {
                res = (res) && rectangle.IsPointInRectangle(points[i]);
            }
            return res;
        }

        /// <summary>
        /// Determines whether [the specified the rectangle is intersected with the collection given.]
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="points">point set.</param>
        /// <returns>whether point set is disjoint with the rectangle</returns>
        internal static bool SaveConfig(PDFStandardRectangle rectangle, PDFPoint[] points)
        {
            // The result is true when the rectangle's own SaveConfig returns at least one element
            // for these points, and false for an empty result.
            return rectangle.SaveConfig(points).Length > 0;
        }



        /// <summary>
        /// Adds the first polygon to second polygon.
        /// </summary>
        /// <param name="first">The first polygon.</param>
        /// <param name="second">The second polygon.</param>
        /// <returns>collection of added polygon</returns>
        internal static PDFPoint[] AddBuilder(PDFPoint[] first, PDFPoint[] second)
        {
            //determine how we clip the polygon does
            List<PDFPoint> clipped = CleanMemory(first[1].Y, new List<PDFPoint>(second));
            // first[0] serves as the low corner and first[1] as the high corner of the clip box,
            // so first needs at least two points. The polygon copied from second is cut by one
            // edge at a time (Y max, then X max, Y min, X min), with each pass feeding the next,
            // in the Sutherland–Hodgman manner. Example: box (0,0)-(5,5) and square
            // (0,0),(0,10),(10,10),(10,0) become (0,0),(0,5),(5,5),(5,0).
            clipped = ReduceFunction(first[1].X, clipped);
            clipped = EditPath(first[0].Y, clipped);
            clipped = UncheckAspect(first[0].X, clipped);

            // An empty second polygon passes through all four passes as an empty list and comes
            // back as an empty array. The second array itself is never modified, because the
            // passes work on a copy.
            return clipped.ToArray();
        }

        /// <summary>
        /// Cleans the specified polygons vertical from maximum.
        /// </summary>
        /// <param name="max">The maximum.</param>
        /// <param name="toClip">To clip.</param>
        /// <returns></returns>
        private static List<PDFPoint> CleanMemory(double max, List<PDFPoint> toClip)
        {
            // Keeps each vertex whose Y is at or below max. For each edge that strictly crosses
            // max, it adds the crossing point right after the edge's start vertex. A vertex lying
            // exactly on max is kept and adds no crossing. Example with max 5 on the square above:
            // edge (0,0)->(0,10) keeps (0,0) and adds (0,5), and edge (10,10)->(10,0) drops
            // (10,10) and adds (10,5).
            List<PDFPoint> newList = new List<PDFPoint>();
            for (int i = 0; i < toClip.Count; i++)
            {
                //position
                PDFPoint pos = toClip[i];
                // The last vertex pairs with the first, so the closing edge is clipped too.
                PDFPoint nextPos = (i == toClip.Count - 1 ? toClip[0] : toClip[i + 1]);

                if (pos.Y <= max)
                {
                    newList.Add(pos);
                }

                if ((pos.Y < max && nextPos.Y > max)
                    || (pos.Y > max && nextPos.Y < max))
                {
                    // A vertical edge has no finite slope for TestPartition, so its crossing is
                    // built directly from the edge's own X.
                    if (pos.X == nextPos.X)
                    {
                        newList.Add(new PDFPoint(pos.X, max));
                    }
                    else
                    {
                        //get intersection
                        PDFPoint intPos = InsertDisk(max, pos, nextPos);

                        //add to list
                        newList.Add(intPos);
                    }
                }
            }
            return newList;
        }

        /// <summary>
        /// Cleans the specified polygon with the maximum horizontal distance.
        /// </summary>
        /// <param name="max">The maximum.</param>
        /// <param name="toClip">To clip.</param>
        /// <returns></returns>
        private static List<PDFPoint> ReduceFunction(double max, List<PDFPoint> toClip)
        {
            // This is the same pass as CleanMemory on the X axis: it keeps vertices with X at or
            // below max and inserts the point where an edge strictly crosses X = max.
            List<PDFPoint> newList = new List<PDFPoint>();
            for (int i = 0; i < toClip.Count; i++)
            {
                //position
                PDFPoint pos = toClip[i];
                // Wrapping to index 0 clips the closing edge as well.
                PDFPoint nextPos = (i == toClip.Count - 1 ? toClip[0] : toClip[i + 1]);

                if (pos.X <= max)
                {
                    newList.Add(pos);
                }

                if ((pos.X < max && nextPos.X > max)
                    || (pos.X > max && nextPos.X < max))
                {
                    // A horizontal edge meets X = max at its own Y, so that point is built
                    // directly. Otherwise CleanProcess solves the edge's line at X = max. A strict
                    // crossing means the two X values differ, so the slope is finite.
                    if (pos.Y == nextPos.Y)
                    {
                        newList.Add(new PDFPoint(max, pos.Y));
                    }
                    else
                    {
                        //get intersection
                        PDFPoint intPos = CleanProcess(max, pos, nextPos);

                        //add to list
                        newList.Add(intPos);
                    }
                }
            }
            return newList;
        }

        /// <summary>
        /// Edits the specified points based with the minimum vertical distance.
        /// </summary>
        /// <param name="min">The minimum.</param>
        /// <param name="toClip">To clip.</param>
        /// <returns></returns>
        private static List<PDFPoint> EditPath(double min, List<PDFPoint> toClip)
        {
            // This mirrors CleanMemory for the lower Y bound: it keeps vertices with Y at or above
            // min and inserts the crossings of Y = min.
            List<PDFPoint> newList = new List<PDFPoint>();
            for (int i = 0; i < toClip.Count; i++)
            {
                //position
                PDFPoint pos = toClip[i];
                PDFPoint nextPos = (i == toClip.Count - 1 ? toClip[0] : toClip[i + 1]);

                if (pos.Y >= min)
                {
                    newList.Add(pos);
                }

                if ((pos.Y > min && nextPos.Y < min)
                    || (pos.Y < min && nextPos.Y > min))
                {
                    // A vertical edge gets its crossing from its own X, because the slope formula
                    // would divide by zero.
                    if (pos.X == nextPos.X)
                    {
                        newList.Add(new PDFPoint(pos.X, min));
                    }
                    else
                    {
                        //get intersection
                        PDFPoint intPos = InsertDisk(min, pos, nextPos);

                        //add to list
                        newList.Add(intPos);
                    }
                }
            }
            return newList;
        }

        /// <summary>
        /// Uncheck aspect of points reduce with the minimum horizontal distance.
        /// </summary>
        /// <param name="min">The minimum.</param>
        /// <param name="toClip">To clip.</param>
        private static List<PDFPoint> UncheckAspect(double min, List<PDFPoint> toClip)
        {
            // This mirrors ReduceFunction for the lower X bound: it keeps vertices with X at or
            // above min and inserts the crossings of X = min. It is the last of the four
            // AddBuilder passes.
            List<PDFPoint> newList = new List<PDFPoint>();
            for (int i = 0; i < toClip.Count; i++)
            {
                //position
                PDFPoint pos = toClip[i];
                PDFPoint nextPos = (i == toClip.Count - 1 ? toClip[0] : toClip[i + 1]);

                if (pos.X >= min)
                {
                    newList.Add(pos);
                }

                if ((pos.X < min && nextPos.X > min)
                    || (pos.X > min && nextPos.X < min))
                {
                    // A horizontal edge meets X = min at its own Y. Any other crossing edge goes
                    // through CleanProcess.
                    if (pos.Y == nextPos.Y)
                    {
                        newList.Add(new PDFPoint(min, pos.Y));
                    }
                    else
                    {
                        //get intersection
                        PDFPoint intPos = CleanProcess(min, pos, nextPos);

                        //add to list
                        newList.Add(intPos);
                    }
                }
            }
            return newList;
        }

        /// <summary>
        /// Gets the intersection with given vertical distance.
        /// </summary>
        /// <param name="intersectPoint">The intersect point.</param>
        /// <param name="pos">The position.</param>
        /// <param name="nextPos">The next position.</param>
        /// <returns>point reduction</returns>
        private static PDFPoint CleanProcess(double intersectPoint, PDFPoint pos, PDFPoint nextPos)
        {
            // TestPartition gives the slope m and intercept b of y = m·x + b through the two
            // points, with b = (y1·x2 − y2·x1)/(x2 − x1). The result is the point on that line at
            // X = intersectPoint. Example: pos (0,1) and nextPos (2,5) give m 2 and b 1, so
            // intersectPoint 1 yields (1, 3). The two points must have different X.
            double lineM, lineB;

            TestPartition(pos, nextPos, out lineM, out lineB);

            return new PDFPoint()
            {
                X = intersectPoint,
                Y = (lineM * intersectPoint) + lineB
            };
        }

        /// <summary>
        /// Gets the intersection with given horizontal distance.
        /// </summary>
        /// <param name="intersectPoint">The intersect point.</param>
        /// <param name="pos">The position.</param>
        /// <param name="nextPos">The next position.</param>
        /// <returns>point reduction</returns>
        private static PDFPoint InsertDisk(double intersectPoint, PDFPoint pos, PDFPoint nextPos)
        {
            // The result is the point on the line through pos and nextPos at Y = intersectPoint,
            // with X = (Y − b)/m. Example: (2,-4) and (6,4) give m 2 and b −8, so Y 0 yields (4,
            // 0). This needs distinct X values and a nonzero slope, and the callers supply both
            // whenever an edge strictly crosses the line.
            double lineM, lineB;

            TestPartition(pos, nextPos, out lineM, out lineB);

            return new PDFPoint()
            {
                X = (intersectPoint - lineB) / lineM,
                Y = intersectPoint
            };
        }

        /// <summary>
        /// Calculates the offset.
        /// </summary>
        /// <param name="start">The start.</param>
        /// <param name="end">The end.</param>
        /// <param name="m">The m.</param>
        /// <param name="b">The b.</param>
        private static void TestPartition(PDFPoint start, PDFPoint end, out double m, out double b)
        {
            //calculate m
            m = (end.Y - start.Y) /
                 (end.X - start.X);

            //calculate b
            b = (start.Y * end.X - end.Y * start.X) /
                 (end.X - start.X);
        }

        /// <summary>
        /// Approximates an elliptical arc with cubic Bezier segments of at most 90 degrees each. It
        /// returns one flat array holding 8 doubles per segment: start point, first control, second
        /// control and end point, each as X then Y. The ellipse center is (cx + width/2, cy +
        /// height/2), so cx and cy act as a bounding-box corner. Angles are in degrees, and nothing
        /// is written.
        /// </summary>
        internal static double[] HideReference(double cx, double cy, double width,
                                double height, double startAngle, double sweepAngle)
        {
            double singleSweep;
            int numberSegment;
            //do we need to split up the arc into multiple segments?
            if (Math.Abs(sweepAngle) <= 90)
            {
                // A sweep of up to 90 degrees either way fits in a single segment.
                singleSweep = sweepAngle;
                numberSegment = 1; //only need one segment
            }
            else
            {
                // Example: a sweep of 200 gives ceil(200/90) = 3 segments of about 66.67 degrees
                // each. A sweep of −200 gives 3 segments of about −66.67, so singleSweep keeps the
                // sweep's sign.
                numberSegment = (int)(Math.Ceiling(Math.Abs(sweepAngle) / 90d));
                singleSweep = sweepAngle / numberSegment;
            }

            //storage for the arcs
            double[] newPoints = new double[numberSegment * 8];

            // rx and ry are the radii. The factor below is 4/3·(1 − cos(θ/2))/sin(θ/2) for the
            // segment sweep θ, with θ/2 in radians held in spanAngle. For 90 degrees it is about
            // 0.5523, and Math.Abs keeps it positive when the sweep is negative.
            var rx = width / 2;
            var ry = height / 2;

            //get the angle of the sweep
            double spanAngle = singleSweep * Math.PI / 360; //half angle converted to rad

            //magic number for bezier curves
            double magic_n = Math.Abs(4 / 3d* (1 - Math.Cos(spanAngle))
                                / Math.Sin(spanAngle));

            //loop for each segment
            for (int i = 0; i < numberSegment; i++)
            {
                // The center is the same on every pass; only the segment's angles change.
                var x = cx + width / 2;
                var y = cy + height / 2;

                // Segment i runs from startAngle + i·singleSweep to the next boundary, so each
                // segment starts where the previous one ended, and the last ends at startAngle +
                // sweepAngle.
                var s_angle = (startAngle + i * singleSweep) * Math.PI / 180; //start angle
                var e_angle = (startAngle + (i + 1) * singleSweep) * Math.PI / 180; //end angle

                var cosS_angle = Math.Cos(s_angle);
                var cosE_angle = Math.Cos(e_angle);
                var sinS_angle = Math.Sin(s_angle);
                var sinE_angle = Math.Sin(e_angle);

                // Each point uses minus sine for Y, so growing angles move toward smaller Y. For a
                // positive sweep, each control point steps from its end point along the tangent
                // (−sin, −cos), scaled by the factor and the radii. Because the factor is always
                // positive, the negative branch flips those tangent signs instead.
                if (singleSweep > 0)
                {
                    // Slots 0–1 hold the start point, 2–3 the first control, 4–5 the second
                    // control and 6–7 the end point.
                    newPoints[8 * i] = (double)(x + rx * cosS_angle);
                    newPoints[8 * i + 1] = (double)(y - ry * sinS_angle);
                    newPoints[8 * i + 2] = (double)(x + rx * (cosS_angle - magic_n * sinS_angle));
                    newPoints[8 * i + 3] = (double)(y - ry * (sinS_angle + magic_n * cosS_angle));
                    newPoints[8 * i + 4] = (double)(x + rx * (cosE_angle + magic_n * sinE_angle));
                    newPoints[8 * i + 5] = (double)(y - ry * (sinE_angle - magic_n * cosE_angle));
                    newPoints[8 * i + 6] = (double)(x + rx * cosE_angle);
                    newPoints[8 * i + 7] = (double)(y - ry * sinE_angle);
                }
                else
                {
                    // This is the same slot layout, with the tangent terms reversed for a negative
                    // sweep.
                    newPoints[8 * i] = (double)(x + rx * cosS_angle);
                    newPoints[8 * i + 1] = (double)(y - ry * sinS_angle);
                    newPoints[8 * i + 2] = (double)(x + rx * (cosS_angle + magic_n * sinS_angle));
                    newPoints[8 * i + 3] = (double)(y - ry * (sinS_angle - magic_n * cosS_angle));
                    newPoints[8 * i + 4] = (double)(x + rx * (cosE_angle - magic_n * sinE_angle));
                    newPoints[8 * i + 5] = (double)(y - ry * (sinE_angle + magic_n * cosE_angle));
                    newPoints[8 * i + 6] = (double)(x + rx * cosE_angle);
                    newPoints[8 * i + 7] = (double)(y - ry * sinE_angle);
                }
            }

            // The length is always 8 × numberSegment.
            return newPoints;
        }



        /// <summary>
        /// Writes the translation for the specified rotation on the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="rotation">The rotation.</param>
        internal static void DetachQueue(Stream stream,
                                            double x, double y,
                                            double width, double height, int rotation)
        {
            // Each branch passes two operands to FindProject, surrounded by strings chosen by
            // number. Only rotations 0, 90, 180, 270 and −90 write anything, and any other value
            // leaves the stream untouched. At most one branch can match.
            if (rotation == 0)
            {
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24661));
                // Rotation 0 uses x and height as its two operands.
                ToolboxService.FindProject(stream, new double[] { x, height });
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24678));
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24685));
            }
            if (rotation == 90)
            {
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24661));
                // Rotation 90 uses x and y, and adds one extra string before the closing string it
                // shares with the 0 and 270 branches.
                ToolboxService.FindProject(stream, new double[] { x, y });
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24678));
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24718));
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24685));
            }
            if (rotation == 180)
            {
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24661));
                // Rotation 180 uses width and y, and ends on its own string without the closing
                // string the other branches write.
                ToolboxService.FindProject(stream, new double[] { width, y });
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24678));
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24751));
            }
            // −90 is handled exactly like 270.
            if (rotation == 270 || rotation == -90)
            {
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24661));
                // These are width and height, followed by the 270 string and the shared closing
                // string.
                ToolboxService.FindProject(stream, new double[] { width, height });
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24678));
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24784));
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24685));
            }
        }


        /// <summary>
        /// Writes the operand and operator to the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="x">The x.</param>
        internal static void DeleteToolbar(Stream stream, double x)
        {
            // The operand is written before its string. DeleteToolbar, OrderNetwork,
            // SearchAssembly and BuildForm differ only in the string number.
            ToolboxService.FindProject(stream, new double[] { x });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24817));
        }

        internal static void OrderNetwork(Stream stream, double x)
        {
            // One operand, then its own string.
            ToolboxService.FindProject(stream, new double[] { x });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24822));
        }

        internal static void SearchAssembly(Stream stream, int color)
        {
            // The int color is widened to a double to fit the operand array.
            ToolboxService.FindProject(stream, new double[] { color });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24827));
        }


        internal static void BuildForm(Stream stream, int color)
        {
            // This has the same shape as SearchAssembly, with a different string number.
            ToolboxService.FindProject(stream, new double[] { color });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24832));
        }

        internal static void FormatActivity(Stream stream, double[] glyphWidths, double letterSpace)
        {
            // A null glyphWidths writes one string and nothing else, and letterSpace is then
            // ignored.
            if (glyphWidths == null)
            {
                ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24837));
                return;
            }
            // Otherwise the order is: string, the whole glyphWidths array, string, letterSpace,
            // string. An empty glyphWidths array still takes this path.
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24852));
            ToolboxService.FindProject(stream, glyphWidths);
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24855));
            ToolboxService.FindProject(stream, new double[] { letterSpace });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24860));
        }

        internal static void SplitWindow(Stream stream, double startX, double startY,
            double cornerX, double cornerY, double nextCornerX, double nextCornerY)
        {
            // Six operands are followed by string 24678, which AttachPage also writes after each
            // of its six-number arrays.
            ToolboxService.FindProject(stream, new double[] { startX, startY, cornerX, cornerY, nextCornerX, nextCornerY });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24678));
        }

        internal static void PrintAssistant(Stream stream, string hexString)
        {
            // hexString is written as given, without any checking here, before the string.
            ToolboxService.SortEmulator(stream, hexString);
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24865));
        }

        internal static void ReplaceBuilder(Stream stream)
        {
            // AttachPage writes this same string number directly when it starts.
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24874));
        }

        internal static void DisableQueue(Stream stream)
        {
            // This and the following no-operand writers each write exactly one string picked by
            // number.
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24879));
        }

        internal static void ReplaceStub(Stream stream)
        {
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24884));
        }

        internal static void RebuildCommand(Stream stream)
        {
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24893));
        }

        internal static void DisconnectCondition(Stream stream, string tLow)
        {
            // tLow goes first, unchanged. AttachPage pairs this writer with ShowTextFile around
            // its gray color calls.
            ToolboxService.SortEmulator(stream, tLow);
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24904));
        }

        internal static void ShowTextFile(Stream stream, string hexString)
        {
            // AttachPage passes the same numbered string here as it passes to DisconnectCondition.
            ToolboxService.SortEmulator(stream, hexString);
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24913));
        }

        internal static void FindControl(Stream stream, PDFColorSpace colorSpace, double[] color, int widthAntialiasing, int heightAntialiasing)
        {
            // FindProject here also receives widthAntialiasing and heightAntialiasing. The string
            // is the colorSpace's SplitWindow text joined to string 22935, written in a single
            // call.
            ToolboxService.FindProject(stream, color, widthAntialiasing, heightAntialiasing);
            ToolboxService.SortEmulator(stream, colorSpace.SplitWindow + TreeNodeStack.SortEmulator(22935));
        }

        internal static void DisposeMemory(Stream stream, PDFColorSpace colorSpace, string key, double[] color, int widthAntialiasing, int heightAntialiasing)
        {
            //if it's a real color type, just copy the color
            if (color != null)
            {
                // color and key are both optional. With both null, only the final string is
                // written.
                ToolboxService.FindProject(stream, color, widthAntialiasing, heightAntialiasing);
            }
            //if it's also a pattern
            if (key != null)
            {
                // 17285 is the same suffix that PublishEmulator and UpdateDevice append after a
                // name.
                ToolboxService.SortEmulator(stream, key + TreeNodeStack.SortEmulator(17285));
            }
            // This final string is always written, whichever of color and key were given.
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24922));
        }

        internal static void CheckAssembly(Stream stream, PDFColorSpace colorSpace, double[] color, int widthAntialiasing, int heightAntialiasing)
        {
            ToolboxService.FindProject(stream, color, widthAntialiasing, heightAntialiasing);
            // This has the same shape as FindControl, but uses the colorSpace's PrintAssistant
            // text. AttachPage calls it with a gray color space.
            ToolboxService.SortEmulator(stream, colorSpace.PrintAssistant + TreeNodeStack.SortEmulator(22935));

        }

        internal static void NavigateDomain(Stream stream, PDFColorSpace colorSpace, string key, double[] color, int widthAntialiasing, int heightAntialiasing)
        {
            //if it's a real color type, just copy the color
            if (color != null)
            {
                // This matches DisposeMemory except for the final string number.
                ToolboxService.FindProject(stream, color, widthAntialiasing, heightAntialiasing);
            }
            //if it's also a pattern
            if (key != null)
            {
                ToolboxService.SortEmulator(stream, key + TreeNodeStack.SortEmulator(17285));
            }
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24931));
        }

        internal static void GenerateWindow(Stream stream)
        {
            // This and the one-string writers below take no operands.
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24940));
        }

        internal static void AllocateStore(Stream stream)
        {
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24945));
        }

        internal static void ViewTextFile(Stream stream)
        {
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24950));
        }

        internal static void SavePath(Stream stream)
        {
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24957));
        }

        internal static void ExitTreeNode(Stream stream)
        {
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24962));
        }

        internal static void DisconnectDisk(Stream stream)
        {
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24969));
        }

        internal static void CloseMethod(Stream stream, string hexString)
        {
            ToolboxService.SortEmulator(stream, hexString);
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24974));
        }

        /// <summary>
        /// This is written after the last point of the figures built by FreeEditor,
        /// EnableDockingPane, Search, and HidePage patterns 1, 2 and 3 with isOutline.
        /// </summary>
        internal static void BatchBuildMenu(Stream stream)
        {
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24983));
        }

        internal static void RemoveWindow(Stream stream, double x, double y)
        {
            // Every figure writer in this class opens with this point writer.
            ToolboxService.FindProject(stream, new double[] { x, y });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24988));
        }

        internal static void SaveDirectory(Stream stream, double x, double y)
        {
            // This writes one further point. Shape writers call it between curve calls and for the
            // corners of polygons.
            ToolboxService.FindProject(stream, new double[] { x, y });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24993));
        }

        internal static void TestBookmark(Stream stream, double x, double y,
            double x1, double y1, double x2, double y2)
        {
            // Three points in one call. The arc writers fill them as first control, second control
            // and end point.
            ToolboxService.FindProject(stream, new double[] { x, y, x1, y1, x2, y2 });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24998));
        }

        internal static void SortPartition(Stream stream, double x, double y,
            double cx, double cy)
        {
            // Four operands, written as two points.
            ToolboxService.FindProject(stream, new double[] { x, y, cx, cy });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25003));
        }

        internal static void RebuildSolution(Stream stream, double x, double y,
            double cx, double cy)
        {
            // ConnectStub passes a corner and the point just past it here, giving two points per
            // call.
            ToolboxService.FindProject(stream, new double[] { x, y, cx, cy });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25008));
        }

        internal static void FreeStream(Stream stream, double x, double y,
            double cx, double cy)
        {

            // Writes a start point and one further point, with no closing string.
            RemoveWindow(stream, x, y);
            SaveDirectory(stream, cx, cy);
        }

        internal static void FreeEditor(Stream stream,
            double x, double y, double width, double height,
            double angle)
        {
            // Writes a rectangle turned by angle about its corner (x, y). The other three corners
            // are rotated through ShowPane, and the figure is closed with BatchBuildMenu. Example:
            // x 0, y 0, width 10, height 5, angle 90 turns (10,0) into (0,−10), (10,5) into
            // (5,−10) and (0,5) into (5,0).
            double newx, newy;
            ShowPane(x, y, x + width, y, angle, out newx, out newy);

            double newcx, newcy;
            ShowPane(x, y, x + width, y + height, angle, out newcx, out newcy);

            double newn, newny;
            ShowPane(x, y, x, y + height, angle, out newn, out newny);

            // (x, y) is the pivot, so it is written without rotation.
            RemoveWindow(stream, x, y);
            SaveDirectory(stream, newx, newy);
            SaveDirectory(stream, newcx, newcy);
            SaveDirectory(stream, newn, newny);
            BatchBuildMenu(stream);
        }

        internal static void ConnectStub(Stream stream,
            double x, double y, double width, double height, double hor_round,
            double ver_round, double angle)
        {
            //Store the points
            double x1 = x;
            // The corners run (x, y), (x+width, y), (x+width, y+height), (x, y+height). Each
            // rounded corner is cut back by half of hor_round along the horizontal edges and half
            // of ver_round along the vertical ones. Example: width 100, height 50, hor_round 20,
            // ver_round 10 give k (10,0), l (90,0) and l2 (100,5).
            double y1 = y;
            double x2 = x + width;
            double y2 = y;
            double x3 = x + width;
            double y3 = y + height;
            double x4 = x;
            double y4 = y + height;

            //rounded corner points
            double kx = x1 + hor_round / 2, ky = y1,
                lx = x2 - hor_round / 2, ly = y2,
                l2x = x2, l2y = y2 + ver_round / 2,
                mx = x3, my = y3 - ver_round / 2,
                m2x = x3 - hor_round / 2, m2y = y3,
                nx = x4 + hor_round / 2, ny = y4,
                n2x = x4, n2y = y4 - ver_round / 2,
                k2x = x1, k2y = y1 + ver_round / 2;

            //rotate points
            ShowPane(x, y, x2, y2, angle, out x2, out y2);
            // The first corner is not rotated because it equals the pivot (x, y), which ShowPane
            // would return unchanged.
            ShowPane(x, y, x3, y3, angle, out x3, out y3);
            ShowPane(x, y, x4, y4, angle, out x4, out y4);

            // The cut-back points are rotated about the same pivot, so the whole outline turns as
            // one.
            ShowPane(x, y, kx, ky, angle, out kx, out ky);
            ShowPane(x, y, lx, ly, angle, out lx, out ly);
            ShowPane(x, y, l2x, l2y, angle, out l2x, out l2y);
            ShowPane(x, y, mx, my, angle, out mx, out my);
            ShowPane(x, y, m2x, m2y, angle, out m2x, out m2y);
            ShowPane(x, y, nx, ny, angle, out nx, out ny);
            ShowPane(x, y, n2x, n2y, angle, out n2x, out n2y);
            ShowPane(x, y, k2x, k2y, angle, out k2x, out k2y);

            //draw the shape
            RemoveWindow(stream, kx, ky);
            // For each corner in turn, the outline writes a point before the corner, then a
            // two-point call with the rotated corner followed by the point past it. It ends back
            // at (kx, ky), and no closing string is written.
            SaveDirectory(stream, lx, ly);
            RebuildSolution(stream, x2, y2, l2x, l2y);
            SaveDirectory(stream, mx, my);
            RebuildSolution(stream, x3, y3, m2x, m2y);
            SaveDirectory(stream, nx, ny);
            RebuildSolution(stream, x4, y4, n2x, n2y);
            SaveDirectory(stream, k2x, k2y);
            // The unrotated x1, y1 is used here; it equals the pivot, so it is correct for any
            // angle.
            RebuildSolution(stream, x1, y1, kx, ky);
        }

        internal static void PublishProcess(Stream stream,
            double x, double y, double width, double height,
            double hor_round, double ver_round, double angle)
        {
            //magic number part value
            double part = 0.55;

            //half rounding
            double hr = hor_round / 2, vr = ver_round / 2;

            //Store the points
            double x1 = x + hr;
            // part 0.55 is close to the factor HideReference computes for a 90-degree sweep (about
            // 0.5523). Each corner becomes one TestBookmark curve whose control points sit 0.55 of
            // the half rounding from the corner's ends toward the corner. Example: x 0, y 0, width
            // 100, height 50, hor_round 20, ver_round 10 give hr 10 and vr 5, an edge from (10,0)
            // to (90,0), controls (95.5,0) and (100,2.25), and the corner ending at (100,5).
            double y1 = y;
            double x2 = x + width - hr;
            double y2 = y;
            double x3 = x2 + part * hr;
            double y3 = y;
            double x4 = x + width;
            double y4 = y + vr - part * vr;
            double x5 = x + width;
            double y5 = y + vr;
            double x6 = x + width;
            double y6 = y + height - vr;
            double x7 = x + width;
            double y7 = y6 + part * vr;
            double x8 = x + width - hr + part * hr;
            double y8 = y + height;
            double x9 = x + width - hr;
            double y9 = y + height;
            double x10 = x + hr;
            double y10 = y + height;
            double x11 = x10 - part * hr;
            double y11 = y + height;
            double x12 = x;
            double y12 = y + height - vr + part * vr;
            double x13 = x;
            double y13 = y + height - vr;
            double x14 = x;
            double y14 = y + vr;
            double x15 = x;
            double y15 = y + vr - part * vr;
            double x16 = x + hr - part * hr;
            double y16 = y;
            // Point 17 repeats the start point so that the last corner ends where the outline
            // began. It is copied before rotation and rotated like the others.
            double x17 = x1;
            double y17 = y1;

            //rotate points
            ShowPane(x, y, x1, y1, angle, out x1, out y1);
            // All 17 points are turned about (x, y), the box corner, not its center.
            ShowPane(x, y, x2, y2, angle, out x2, out y2);
            ShowPane(x, y, x3, y3, angle, out x3, out y3);
            ShowPane(x, y, x4, y4, angle, out x4, out y4);
            ShowPane(x, y, x5, y5, angle, out x5, out y5);
            ShowPane(x, y, x6, y6, angle, out x6, out y6);
            ShowPane(x, y, x7, y7, angle, out x7, out y7);
            ShowPane(x, y, x8, y8, angle, out x8, out y8);
            ShowPane(x, y, x9, y9, angle, out x9, out y9);
            ShowPane(x, y, x10, y10, angle, out x10, out y10);
            ShowPane(x, y, x11, y11, angle, out x11, out y11);
            ShowPane(x, y, x12, y12, angle, out x12, out y12);
            ShowPane(x, y, x13, y13, angle, out x13, out y13);
            ShowPane(x, y, x14, y14, angle, out x14, out y14);
            ShowPane(x, y, x15, y15, angle, out x15, out y15);
            ShowPane(x, y, x16, y16, angle, out x16, out y16);
            ShowPane(x, y, x17, y17, angle, out x17, out y17);

            //draw the rectangle
            RemoveWindow(stream, x1, y1);
            // The order is: edge at y, corner at (x+width, y), edge at x+width, corner at
            // (x+width, y+height), edge at y+height, corner at (x, y+height), edge at x, and the
            // last corner back to the start. No closing string is written.
            SaveDirectory(stream, x2, y2);
            TestBookmark(stream, x3, y3, x4, y4, x5, y5);
            SaveDirectory(stream, x6, y6);
            TestBookmark(stream, x7, y7, x8, y8, x9, y9);
            SaveDirectory(stream, x10, y10);
            TestBookmark(stream, x11, y11, x12, y12, x13, y13);
            SaveDirectory(stream, x14, y14);
            TestBookmark(stream, x15, y15, x16, y16, x17, y17);
        }

        internal static void EnableDockingPane(Stream stream, double[] points)
        {
            // points is a flat X, Y list. The first pair opens the figure, each later pair is
            // written with SaveDirectory, and BatchBuildMenu closes it. The list needs an even
            // length of at least two, since points[i + 1] is read for each pair.
            RemoveWindow(stream, points[0], points[1]);
            for (int i = 2; i < points.Length; i += 2)
            {
                SaveDirectory(stream, points[i], points[i + 1]);
            }
            BatchBuildMenu(stream);
        }

        internal static void PublishDomain(Stream stream, double[][] pointArrays)
        {
            // Each inner array becomes its own closed figure, written in array order. An empty
            // outer array writes nothing.
            for (int i = 0; i < pointArrays.Length; i++)
            {
                EnableDockingPane(stream, pointArrays[i]);
            }
        }

        internal static void HideNetwork(Stream stream,
            double x, double y, double width, double height,
            double angle)
        {
            //magic number part value
            double part = 0.55;

            //half width and height
            double w = width / 2, h = height / 2;

            //store points
            double x1 = x + width;
            // Builds a full ellipse in the box from (x, y), width by height, out of four cubic
            // curves, using the same 0.55 part as PublishProcess. It starts at the middle of the
            // x+width edge, curves to the middle of the y+height edge, then the x edge, then the y
            // edge, and ends back on (x1, y1). Example: width 100, height 50 give w 50 and h 25, a
            // start at (100,25), controls (100,38.75) and (77.5,50), and the first end at (50,50).
            double y1 = y + h;
            double x2 = x + width;
            double y2 = y + h + h * part;
            double x3 = x + w + w * part;
            double y3 = y + height;
            double x4 = x + w;
            double y4 = y + height;
            double x5 = x + w - w * part;
            double y5 = y + height;
            double x6 = x;
            double y6 = y + h + h * part;
            double x7 = x;
            double y7 = y + h;
            double x8 = x;
            double y8 = y + h - h * part;
            double x9 = x + w - w * part;
            double y9 = y;
            double x10 = x + w;
            double y10 = y;
            double x11 = x + w + w * part;
            double y11 = y;
            double x12 = x + width;
            double y12 = y + h - h * part;

            //rotate points
            ShowPane(x, y, x1, y1, angle, out x1, out y1);
            // Every point turns about the box corner (x, y), not the ellipse center.
            ShowPane(x, y, x2, y2, angle, out x2, out y2);
            ShowPane(x, y, x3, y3, angle, out x3, out y3);
            ShowPane(x, y, x4, y4, angle, out x4, out y4);
            ShowPane(x, y, x5, y5, angle, out x5, out y5);
            ShowPane(x, y, x6, y6, angle, out x6, out y6);
            ShowPane(x, y, x7, y7, angle, out x7, out y7);
            ShowPane(x, y, x8, y8, angle, out x8, out y8);
            ShowPane(x, y, x9, y9, angle, out x9, out y9);
            ShowPane(x, y, x10, y10, angle, out x10, out y10);
            ShowPane(x, y, x11, y11, angle, out x11, out y11);
            ShowPane(x, y, x12, y12, angle, out x12, out y12);

            //draw the shape
            RemoveWindow(stream, x1, y1);
            // The start point is written once. The last curve reuses the rotated (x1, y1) as its
            // end, and no closing string follows.
            TestBookmark(stream, x2, y2, x3, y3, x4, y4);
            TestBookmark(stream, x5, y5, x6, y6, x7, y7);
            TestBookmark(stream, x8, y8, x9, y9, x10, y10);
            TestBookmark(stream, x11, y11, x12, y12, x1, y1);
        }

        /// <summary>
        /// Writes an elliptic arc path to the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="startAngle">The start angle.</param>
        /// <param name="sweepAngle">The sweep angle.</param>
        /// <param name="angle">The rotation angle.</param>
        /// <param name="pattern">The pattern.</param>
        /// <param name="isOutline">if set to <c>true</c> [is outline].</param>
        internal static void HidePage(Stream stream,
            double x, double y, double width, double height,
            double startAngle, double sweepAngle, double angle,
            int pattern, bool isOutline)
        {
            //determine whether sweepAngle is greater than 90 or not.
            double singleSweep;
            // Segmenting and control points follow HideReference, except that the center starts at
            // (x + width/2, y + height/2), and every point, plus the center, is turned by angle
            // about (x, y) before being written.
            int numberSegment;
            //do we need to split up the arc into multiple segments?
            //-90:90
            if (Math.Abs(sweepAngle) <= 90)
            {
                // A sweep within ±90 degrees is drawn as a single curve.
                singleSweep = sweepAngle;
                numberSegment = 1; //only need one segment
            }
            else
            {
                //(2+ segments) this is slighlty more sophisticated: we work out how many 90 
                // degree segments are involved.
                numberSegment = (int)(Math.Ceiling(Math.Abs(sweepAngle) / 90d));
                // Example: a sweep of 270 gives 3 segments of 90 degrees each.
                singleSweep = sweepAngle / numberSegment;
            }

            // innerWidth and innerHeight are the radii. The same positive factor as in
            // HideReference is computed from the half segment angle below.
            var innerWidth = width / 2;
            var innerHeight = height / 2;

            //get the angle of the sweep
            double spanAngle = singleSweep * Math.PI / 360; //half angle converted to rad

            //magic number for bezier curves
            double magic_n = Math.Abs(4 /3d* (1 - Math.Cos(spanAngle))
                                / Math.Sin(spanAngle));

            //added for points
            bool addPoint = true;
            // curr holds the current segment's 8 values. addPoint lets only the first segment
            // write a start point, because later segments begin where the previous curve ended.
            double[] curr = null;

            //loop for each segment
            for (int i = 0; i < numberSegment; i++)
            {
                // The center is recomputed on each pass because the previous pass overwrote it
                // with its rotated value.
                var centerX = x + width / 2;
                var centerY = y + height / 2;

                // Angles are in degrees, converted to radians per segment.
                var s_angle = (startAngle + i * singleSweep) * Math.PI / 180; //start angle
                var e_angle = (startAngle + (i + 1) * singleSweep) * Math.PI / 180; //end angle

                var cosS_angle = Math.Cos(s_angle);
                var cosE_angle = Math.Cos(e_angle);
                var sinS_angle = Math.Sin(s_angle);
                var sinE_angle = Math.Sin(e_angle);

                // The slot layout and tangent signs match HideReference.
                if (singleSweep > 0)
                {
                    curr = new[]{
                                    centerX + innerWidth * cosS_angle,
                                    centerY - innerHeight * sinS_angle,
                                    centerX + innerWidth *
                                        (cosS_angle - magic_n * sinS_angle),
                                    centerY - innerHeight *
                                        (sinS_angle + magic_n * cosS_angle),
                                    centerX + innerWidth *
                                        (cosE_angle + magic_n * sinE_angle),
                                    centerY - innerHeight *
                                        (sinE_angle - magic_n * cosE_angle),
                                    centerX + innerWidth * cosE_angle,
                                    centerY - innerHeight * sinE_angle
                                 };
                }
                else
                {
                    curr = new[]{
                                    centerX + innerWidth * cosS_angle,
                                    centerY - innerHeight * sinS_angle,
                                    centerX + innerWidth *
                                        (cosS_angle + magic_n * sinS_angle),
                                    centerY - innerHeight *
                                        (sinS_angle - magic_n * cosS_angle),
                                    centerX + innerWidth *
                                        (cosE_angle - magic_n * sinE_angle),
                                    centerY - innerHeight *
                                        (sinE_angle + magic_n * cosE_angle),
                                    centerX + innerWidth * cosE_angle,
                                    centerY - innerHeight * sinE_angle
                                 };
                }

                //rotate the point
                ShowPane(x, y, centerX, centerY,
                    angle, out centerX, out centerY);

                // The four arc points are rotated in place inside curr.
                ShowPane(x, y, curr[0], curr[1],
                    angle, out curr[0], out curr[1]);
                ShowPane(x, y, curr[2], curr[3],
                    angle, out curr[2], out curr[3]);
                ShowPane(x, y, curr[4], curr[5],
                    angle, out curr[4], out curr[5]);
                ShowPane(x, y, curr[6], curr[7],
                    angle, out curr[6], out curr[7]);

                //points
                if (addPoint)
                {
                    // For patterns 0, 2 and 3, the start point opens a new figure at the arc
                    // start. The exception is pattern 3 with isOutline, which adds a single point
                    // to the figure already in progress. Pattern 1 opens at the rotated center and
                    // then adds the arc start. Any other pattern writes no start point, only the
                    // curves.
                    switch (pattern)
                    {
                        case 0:
                        case 2:
                        case 3:
                            {
                                // & on two bools evaluates both sides and gives the same result as
                                // && here.
                                if (pattern == 3 & isOutline)
                                {
                                    SaveDirectory(stream, curr[0], curr[1]);
                                }
                                else
                                {
                                    RemoveWindow(stream, curr[0], curr[1]);
                                }
                                break;
                            }
                        case 1:
                            {
                                RemoveWindow(stream, centerX, centerY);
                                SaveDirectory(stream, curr[0], curr[1]);
                                break;
                            }
                    }
                    // Cleared so that later segments only write curves.
                    addPoint = false;
                }
                // Every segment writes its two control points and its end point.
                TestBookmark(stream, curr[2], curr[3], curr[4],
                    curr[5], curr[6], curr[7]);
            }
            //do action
            if (pattern == 1 || pattern == 2 || (pattern == 3 & isOutline))
            {
                // Patterns 1 and 2, and pattern 3 with isOutline, get the closing string. Pattern
                // 0 and plain pattern 3 leave the figure open.
                BatchBuildMenu(stream);
            }
        }


        /// <summary>
        /// Writes an elliptic arc path in reverse order to the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="startAngle">The start angle.</param>
        /// <param name="sweepAngle">The sweep angle.</param>
        /// <param name="angle">The rotation angle.</param>
        /// <param name="outline">is for outline</param>
        internal static void SelectMenuItem(Stream stream,
            double x, double y, double width, double height,
            double startAngle, double sweepAngle, double angle, bool outline)
        {
            //determine whether sweepAngle is greater than 90 or not.
            double singleSweep;
            // This uses the same arc geometry as HidePage, but the points are collected first and
            // then written from the arc's end back to its start.
            int numberSegment;
            //do we need to split up the arc into multiple segments?
            //-90:90
            if (Math.Abs(sweepAngle) <= 90)
            {
                // A single segment covers sweeps within ±90 degrees.
                singleSweep = sweepAngle;
                numberSegment = 1; //only need one segment
            }
            else
            {
                //(2+ segments) this is slighlty more sophisticated: we work out how many 90 
                // degree segments are involved.
                numberSegment = (int)(Math.Ceiling(Math.Abs(sweepAngle) / 90d));
                // The segment count is rounded up, and the sign is kept in singleSweep.
                singleSweep = sweepAngle / numberSegment;
            }

            // These are the radii. The factor below matches HideReference.
            var innerWidth = width / 2;
            var innerHeight = height / 2;

            //get the angle of the sweep
            double spanAngle = singleSweep * Math.PI / 360; //half angle converted to rad

            //magic number for bezier curves
            double magic_n = Math.Abs(4 / 3d * (1 - Math.Cos(spanAngle))
                                / Math.Sin(spanAngle));

            //to store after modified points
            List<double> points = new List<double>();

            //added for points
            bool addPoint = true;
            // curr holds one segment's 8 values. addPoint keeps the start point from being stored
            // more than once.
            double[] curr = null;

            //loop for each segment
            int i;
            double centerX, centerY, s_angle, e_angle, cosS_angle, cosE_angle, sinS_angle, sinE_angle;
            // The center is reset at the top of each pass because the rotation below overwrites
            // it.
            for (i = 0; i < numberSegment; i++)
            {
                centerX = x + width / 2;
                centerY = y + height / 2;

                s_angle = (startAngle + i * singleSweep) * Math.PI / 180; //start angle
                e_angle = (startAngle + (i + 1) * singleSweep) * Math.PI / 180; //end angle

                cosS_angle = Math.Cos(s_angle);
                cosE_angle = Math.Cos(e_angle);
                sinS_angle = Math.Sin(s_angle);
                sinE_angle = Math.Sin(e_angle);

                //draw the arc
                if (singleSweep > 0)
                {
                    // The same control-point layout as HidePage, for a positive sweep.
                    curr = new[]{
                                    centerX + innerWidth * cosS_angle,
                                    centerY - innerHeight * sinS_angle,
                                    centerX + innerWidth *
                                        (cosS_angle - magic_n * sinS_angle),
                                    centerY - innerHeight *
                                        (sinS_angle + magic_n * cosS_angle),
                                    centerX + innerWidth *
                                        (cosE_angle + magic_n * sinE_angle),
                                    centerY - innerHeight *
                                        (sinE_angle - magic_n * cosE_angle),
                                    centerX + innerWidth * cosE_angle,
                                    centerY - innerHeight * sinE_angle
                                 };
                }
                else
                {
                    // The negative-sweep layout, with the tangent terms reversed.
                    curr = new[]{
                                    centerX + innerWidth * cosS_angle,
                                    centerY - innerHeight * sinS_angle,
                                    centerX + innerWidth *
                                        (cosS_angle + magic_n * sinS_angle),
                                    centerY - innerHeight *
                                        (sinS_angle - magic_n * cosS_angle),
                                    centerX + innerWidth *
                                        (cosE_angle - magic_n * sinE_angle),
                                    centerY - innerHeight *
                                        (sinE_angle + magic_n * cosE_angle),
                                    centerX + innerWidth * cosE_angle,
                                    centerY - innerHeight * sinE_angle
                                 };
                }

                //rotate the point
                ShowPane(x, y, centerX, centerY,
                    angle, out centerX, out centerY);

                // The arc points are rotated in place about (x, y).
                ShowPane(x, y, curr[0], curr[1],
                    angle, out curr[0], out curr[1]);
                ShowPane(x, y, curr[2], curr[3],
                    angle, out curr[2], out curr[3]);
                ShowPane(x, y, curr[4], curr[5],
                    angle, out curr[4], out curr[5]);
                ShowPane(x, y, curr[6], curr[7],
                    angle, out curr[6], out curr[7]);

                //add points
                if (addPoint)
                {
                    // Each pair is stored Y first, so that Reverse later yields X, Y pairs in
                    // reversed point order. Example with one segment: the stored values
                    // c1,c0,c3,c2,c5,c4,c7,c6 reverse to c6,c7,c4,c5,c2,c3,c0,c1, which is the end
                    // point, second control, first control and start point.
                    points.Add(curr[1]);
                    points.Add(curr[0]);
                    addPoint = false;
                }
                // Each segment adds 6 entries, so the list holds 2 + 6 × segments entries.
                points.Add(curr[3]);
                points.Add(curr[2]);
                points.Add(curr[5]);
                points.Add(curr[4]);
                points.Add(curr[7]);
                points.Add(curr[6]);
            }

            if (outline)
            {
                // With outline set, the arc's final end point (the last two entries) is dropped
                // and no start point is written. The output therefore begins with a curve, and the
                // count left is a multiple of six.
                points.RemoveRange(points.Count - 2, 2);
            }

            // After reversal, the first curve runs from the arc's end toward its start.
            points.Reverse();

            //(re)draw the path
            int index = 0;
            if (outline == false)
            {
                // C# evaluates arguments left to right, so this passes points[0] and then
                // points[1], leaving index at 2.
                RemoveWindow(stream, points[index++], points[index++]);
            }
            // Each pass consumes six entries, which are three reversed points. The counts above
            // keep what remains a multiple of six.
            while (index < points.Count)
            {
                TestBookmark(stream, points[index], points[index + 1],
                    points[index + 2], points[index + 3],
                        points[index + 4], points[index + 5]);
                index += 6;
            }
        }

        /// <summary>
        /// Moves to a point and writes one bezier curve.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        /// <param name="horizontalInset">The horizontal inset.</param>
        /// <param name="verticalInset">The vertical inset.</param>
        /// <param name="startAngle">The start angle.</param>
        /// <param name="sweepAngle">The sweep angle.</param>
        internal static void ExtractDrive(Stream stream,
            double x, double y, double width, double height,
            double horizontalInset, double verticalInset,
            double startAngle, double sweepAngle)
        {
            // The six values after x and y are passed straight to TestBookmark as three points, in
            // parameter order, whatever their names. Nothing is computed.
            RemoveWindow(stream, x, y);
            TestBookmark(stream, width, height, horizontalInset,
                 verticalInset, startAngle, sweepAngle);
        }

        /// <summary>
        /// Sets the points for arc.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="points">The points.</param>
        internal static void Search(Stream stream, double[] points)
        {
            // points holds a start pair followed by groups of six. Its length must be 2 plus a
            // multiple of six, since each group reads up to points[i + 5]. Example: 8 values write
            // one start point and one curve, then BatchBuildMenu closes the figure.
            RemoveWindow(stream, points[0], points[1]);
            for (int i = 2; i < points.Length; i += 6) //reduced half since c needs 3 points
            {
                TestBookmark(stream, points[i], points[i + 1],
                    points[i + 2], points[i + 3],
                    points[i + 4], points[i + 5]);
            }
            BatchBuildMenu(stream);
        }

        /// <summary>
        /// Writes rotated text to the specified stream.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="hexString">The encoded text.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <param name="letterSpace">The letter space.</param>
        /// <param name="wordSpace">The word space.</param>
        /// <param name="degrees">The degrees.</param>
        /// <param name="widthSuperSmpling">The horizontal scale.</param>
        /// <param name="heightSuperSmpling">The vertical scale.</param>
        /// <param name="widthAntialiasing">The horizontal direction.</param>
        /// <param name="heightAntialiasing">The vertical direction.</param>
        /// <param name="convertToGray">whether to set gray color.</param>
        internal static void AttachPage(Stream stream,
            string hexString,
            double x, double y, double letterSpace,
            double wordSpace, double degrees, double widthSuperSmpling, double heightSuperSmpling, int widthAntialiasing, int heightAntialiasing, bool convertToGray)
        {
            //conver the degree
            degrees = -degrees;

            //ajust the x&y
            var radius = Math.Sin(Math.PI * degrees / 180);
            // degrees was negated above, so radius and cos hold the sine and cosine of the negated
            // angle. The −degrees passed to ShowPane below is therefore the caller's value again.
            var cos = Math.Cos(Math.PI * degrees / 180);
            // This default origin is used when neither antialiasing value is −1: (x, y) shifted by
            // wordSpace along the rotated vertical. Example: degrees 0 gives (x, y + wordSpace).
            double newx = x - wordSpace * radius;
            double newy = y + wordSpace * cos;

            //first of all calculate the actual x and y
            if (widthAntialiasing == -1)
            {
                // If both antialiasing values are −1, the origin becomes (x + letterSpace, y)
                // turned about (x, y). If only widthAntialiasing is −1, the origin stays at (x,
                // y).
                if (heightAntialiasing == -1)
                {
                    ShowPane(x, y, x + letterSpace, y, -degrees, out newx, out newy);
                }
                else
                {
                    newx = x;
                    newy = y;
                }
            }
            else if (heightAntialiasing == -1)
            {
                // If only heightAntialiasing is −1, the origin becomes (x + letterSpace, y +
                // wordSpace) turned about (x, y).
                ShowPane(x, y, x + letterSpace, y + wordSpace, -degrees, out newx, out newy);
            }


            //write the text to the stream
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24874));

            //set gray color when requested
            if (convertToGray == true)
            {
                // The gray path writes its fixed string, then calls CheckAssembly and FindControl,
                // each with a new gray color space, one zero component (new double[1] holds {0}),
                // and 0 and 1 as the antialiasing values.
                ShowTextFile(stream, TreeNodeStack.SortEmulator(14006));
                CheckAssembly(stream, new PDFGrayColorSpace(), new double[1], 0, 1);
                DisconnectCondition(stream, TreeNodeStack.SortEmulator(14006));
                FindControl(stream, new PDFGrayColorSpace(), new double[1], 0, 1);
            }

            // Six operands, [cos, sin, −sin, cos, newx, newy], for the negated angle, followed by
            // string 24678.
            ToolboxService.FindProject(stream, new[]{   cos, radius, -radius, cos, 
                                                newx, newy});
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24678));

            // The diagonal holds widthSuperSmpling × heightAntialiasing and −heightSuperSmpling ×
            // widthAntialiasing. With both scales and both antialiasing values at 1, it is [1, 0,
            // 0, −1, 0, 0], which flips Y.
            ToolboxService.FindProject(stream, new[] { widthSuperSmpling * heightAntialiasing, 0d, 0d,
                                            -heightSuperSmpling * widthAntialiasing, 0d, 0d });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(24678));

            // The encoded text is written as given, joined to its closing string in one write.
            ToolboxService.SortEmulator(stream, hexString + TreeNodeStack.SortEmulator(25013));
        }

        internal static void ListMemory(Stream stream, byte[] array,
            string encode,
            double x, int dashPhase,
            double height, double translateX,
            double translateY, double degrees)
        {
            // Writes in a fixed order: the setup and matrix through DisconnectBitmap, then the
            // encode name with x, then the bracketed raw bytes, then DeleteDomain's string.
            DisconnectBitmap(stream, dashPhase, height, translateX, translateY, degrees);
            PublishEmulator(stream, encode, x);
            CloseBuilder(stream, array);
            DeleteDomain(stream);
        }

        internal static void DisconnectBitmap(Stream stream, int dashPhase,
            double height, double x, double y, double degrees)
        {
            //conver the degree
            degrees = -degrees;

            //ajust the x&y
            double radius = Math.Sin(Math.PI * degrees / 180);
            // The matrix below is [cos, sin, sin, −cos, x, y] for the negated angle. Unlike
            // AttachPage's rotation, it also reverses one axis. Example: degrees 0 gives [1, 0, 0,
            // −1, x, y].
            double cos = Math.Cos(Math.PI * degrees / 180);

            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25026));

            ToolboxService.FindProject(stream, new[]{
                                                cos, radius, 
                                                radius, -cos, 
                                            x, y});
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25033));

            // dashPhase is turned into text with int.ToString and written together with its string
            // in a single call.
            ToolboxService.SortEmulator(stream, dashPhase.ToString() + TreeNodeStack.SortEmulator(25040));

            // The height operand and its string close the setup.
            PrintSolution(stream, height);
        }

        internal static void ListConnection(Stream stream, int value)
        {
            // The value goes through ToolboxService.ToggleFunction as a one-element long array,
            // not through FindProject.
            ToolboxService.ToggleFunction(stream, new long[] { value });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25049));
        }

        internal static void CloseBuilder(Stream stream, byte[] array)
        {
            // Writes '[' as one byte, then every byte of array unchanged, followed by string
            // 25056. The bytes are not escaped or encoded here.
            stream.WriteByte((byte)'[');
            stream.Write(array, 0, array.Length);
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25056));
        }

        internal static void RegisterView(Stream stream, double x)
        {
            // One operand, then its string.
            ToolboxService.FindProject(stream, new[] { x });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25067));
        }

        internal static void DeleteIcon(Stream stream, double y, double height)
        {
            // y and height are written as two operands.
            ToolboxService.FindProject(stream, new double[] { y, height });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25074));
        }

        internal static void PublishEmulator(Stream stream, string encode, double x)
        {
            // The encode name and its 17285 suffix come first, then x and its string.
            ToolboxService.SortEmulator(stream, encode + TreeNodeStack.SortEmulator(17285));
            ToolboxService.FindProject(stream, new[] { x });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25081));
        }

        internal static void DeleteDomain(Stream stream)
        {
            // This closes the sequence that ListMemory writes.
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25088));
        }

        internal static void PrintSolution(Stream stream, double height)
        {
            // DisconnectBitmap ends with this call.
            ToolboxService.FindProject(stream, new[] { height });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25095));
        }

        internal static void ResolveServer(Stream stream, double width)
        {
            // One operand, then its string.
            ToolboxService.FindProject(stream, new[] { width });
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25102));
        }

        internal static void UpdateDevice(Stream stream, string name)
        {
            // The flag passed to ReferenceSettings.AddBuilder is whether name begins with the
            // string for 177. The converted name is then joined to its string in one write.
            string converted = ReferenceSettings.AddBuilder(name, name.StartsWith(TreeNodeStack.SortEmulator(177)));
            ToolboxService.SortEmulator(stream, converted + TreeNodeStack.SortEmulator(25109));
        }

        internal static void UpdateDevice(Stream stream, string name, PDFCosDictionary dict)
        {
            // The name is converted the same way as in the other overload.
            string converted = ReferenceSettings.AddBuilder(name, name.StartsWith(TreeNodeStack.SortEmulator(177)));

            ToolboxService.SortEmulator(stream, converted + TreeNodeStack.SortEmulator(17285));

            // dict is written to the same stream through a MethodSite built on it, between the
            // name with its 17285 suffix and string 25120.
            MethodSite filterCtx = new MethodSite(0, stream, new BookmarkQueue(), false);
            dict.SaveDirectory(filterCtx, 0L);

            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25120));
        }

        internal static void RebuildPartition(Stream stream, string name)
        {
            // Unlike UpdateDevice, name is written unconverted, between two strings, in a single
            // write.
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25131) + name + TreeNodeStack.SortEmulator(25120));
        }

        internal static void ToggleCondition(Stream stream)
        {
            // One fixed string with no operands.
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(25140));
        }
    }

}
