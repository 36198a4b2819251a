/*
 * Clips a four-corner shape built from a matrix against the axis-aligned box spanned by two
 * points, then fits a box around what remains and returns that box's four corners. The entry
 * method builds the shape with the one-argument GetRectangle and trims it with four chained
 * half-plane passes run by the two-array GetRectangle. If any points survive, it hands them to the
 * point-and-matrix GetRectangle, which takes bounds in a frame centred on them and turned by the
 * matrix's angle. All clipping passes share GetLeftGross, GetRightGross and GetLine for edge
 * crossings, and no state survives between calls.
 */
using System.Collections.Generic;
using PdfPoint = pdfrender4net_symbol011.pdfrender4net_symbol01;
using PdfMatrix = pdfrender4net_symbol02.pdfrender4net_symbol03;

namespace pdfrender4net_symbol05
{
    internal class pdfrender4net_symbol06
    {
        /// <summary>
        /// The private constructor stops instances being made, since every member is static.
        /// </summary>
        private pdfrender4net_symbol06() { }

        /// <summary>
        /// Returns null when clipping leaves no points; otherwise it returns four corners. first
        /// acts as the low corner and second as the high corner of the clip box.
        /// </summary>
        internal static PdfPoint[] pdfrender4net_symbol00(PdfPoint first, PdfPoint second, PdfMatrix matrix)
        {
            PdfPoint[] result = null;

            // The unit-square corners are each replaced by what the matrix's
            // pdfrender4net_symbol00 returns for them, giving the polygon that gets clipped.
            PdfPoint[] beforeRotated = GetRectangle(matrix);

            PdfPoint[] beforeRotatedScale = new PdfPoint[] { first, second };
            PdfPoint[] amplComponents = GetRectangle(beforeRotatedScale, beforeRotated);

            // This check also keeps GetCenter from dividing by a zero count.
            if (amplComponents.Length > 0)
                result = GetRectangle(amplComponents, matrix); 

            return result;
        }

        private static PdfPoint[] GetRectangle(PdfMatrix matrix)
        {
            PdfPoint[] corners = new PdfPoint[] {
				new PdfPoint(0, 0),
				new PdfPoint(1, 0),
				new PdfPoint(1, 1),
				new PdfPoint(0, 1)
			};

            // Each corner is overwritten in place, so the returned array keeps the unit-square
            // order (0,0), (1,0), (1,1), (0,1).
            for (int i = 0; i < corners.Length; i++)
                corners[i] = matrix.pdfrender4net_symbol00(corners[i]);

            return corners;
        }

        private static PdfPoint[] GetRectangle(PdfPoint[] points, PdfMatrix matrix)
        {
            // The centre is the plain average of the vertices, so duplicate points pull it toward
            // themselves.
            var center = GetCenter(points);
            var angle = matrix.pdfrender4net_symbol06();
            var unrotate = new PdfMatrix();
            // unrotate receives the negated centre and then 360 minus the angle, and rotate later
            // gets the same angle and the centre in reverse order. Bounds are read from points
            // after they are passed to unrotate.
            unrotate.pdfrender4net_symbol00(-center.pdfrender4net_symbol00(), -center.bqg());
            unrotate.pdfrender4net_symbol06(360 - angle);
            unrotate.pdfrender4net_symbol00(points);

            // The starting values assume every coordinate lies between -999999 and 999999, because
            // a point outside that range would not move the matching bound.
            double left = 999999;
            double top = 999999;
            double right = -999999;
            double bottom = -999999;

            for (int i = 0; i < points.Length; i++)
            {
                if (left > points[i].pdfrender4net_symbol00())
                {
                    left = points[i].pdfrender4net_symbol00();
                }

                if (top > points[i].bqg())
                {
                    top = points[i].bqg();
                }

                if (right < points[i].pdfrender4net_symbol00())
                {
                    right = points[i].pdfrender4net_symbol00();
                }

                if (bottom < points[i].bqg())
                {
                    bottom = points[i].bqg();
                }
            }
            PdfMatrix rotate;
            // top holds the smallest bqg value and bottom the largest, so the corners run
            // (left,top), (right,top), (right,bottom), (left,bottom).
            points = new PdfPoint[] {
				 new PdfPoint(left, top),
				 new PdfPoint(right, top),
				 new PdfPoint(right, bottom),
				 new PdfPoint(left, bottom),
			};

            rotate = new PdfMatrix();
            rotate.pdfrender4net_symbol06(angle);
            rotate.pdfrender4net_symbol00(center.pdfrender4net_symbol00(), center.bqg());
            rotate.pdfrender4net_symbol00(points);

            return points;
        }

        private static PdfPoint GetCenter(PdfPoint[] points)
        {
            // Example: (0,0), (2,0), (2,2), (0,2) sum to (4,4), which divides down to a centre of
            // (1,1).
            PdfPoint center = new PdfPoint(0, 0);

            for (int i = 0; i < points.Length; i++)
            {
                center.pdfrender4net_symbol00(center.pdfrender4net_symbol00() + points[i].pdfrender4net_symbol00());
                center.bqg(center.bqg() + points[i].bqg());
            }

            center.pdfrender4net_symbol00(center.pdfrender4net_symbol00() / points.Length);
            center.bqg(center.bqg() / points.Length);

            return center;
        }

        /// <summary>
        /// Each pass takes the previous pass's output, so the pass order fixes where new vertices
        /// appear. bounds[1] gives the upper limits and bounds[0] the lower ones, each on both
        /// coordinates.
        /// </summary>
        private static PdfPoint[] GetRectangle(PdfPoint[] bounds, PdfPoint[] polygon)
        {

            List<PdfPoint> result = LeftMerge(
                bounds[1].bqg(),
                new List<PdfPoint>(polygon)
                );

            result = RightMerge(
                bounds[1].pdfrender4net_symbol00(),
                result
                );

            result = TopMerge(
                bounds[0].bqg(),
                result
                );

            result = BottomMerge(
                bounds[0].pdfrender4net_symbol00(),
                result
                );

            return result.ToArray();
        }

        /// <summary>
        /// Keeps the part of the closed polygon whose bqg value is at most limit. The last point
        /// pairs with the first, and an empty list comes back empty.
        /// </summary>
        private static List<PdfPoint> LeftMerge(double limit, List<PdfPoint> points)
        {
            List<PdfPoint> result = new List<PdfPoint>();

            for (int i = 0; i < points.Count; i++)
            {
                PdfPoint current = points[i];
                PdfPoint next = i == points.Count - 1 ? points[0] : points[i + 1];

                // A point exactly on the limit is kept, and the strict tests below then add no
                // crossing for it.
                if (current.bqg() <= limit)
                {
                    result.Add(current);
                }

                // Example with limit 1 on (0,0), (2,0), (2,2), (0,2): the output is (0,0), (2,0),
                // (2,1), (0,1).
                if ((current.bqg() < limit && next.bqg() > limit) || (current.bqg() > limit && next.bqg() < limit))
                {
                    // An edge with equal pdfrender4net_symbol00 values has an undefined slope, so
                    // its crossing is built directly instead of through GetLine.
                    if (current.pdfrender4net_symbol00() == next.pdfrender4net_symbol00())
                    {
                        result.Add(new PdfPoint(current.pdfrender4net_symbol00(), limit));
                    }
                    else
                    {
                        PdfPoint cross = GetRightGross(limit, current, next);

                        result.Add(cross);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps points whose pdfrender4net_symbol00 value is at most limit. A strict crossing
        /// means the two values differ, so GetLine never divides by zero here.
        /// </summary>
        private static List<PdfPoint> RightMerge(double limit, List<PdfPoint> points)
        {
            List<PdfPoint> result = new List<PdfPoint>();

            for (int i = 0; i < points.Count; i++)
            {
                PdfPoint current = points[i];
                PdfPoint next = i == points.Count - 1 ? points[0] : points[i + 1];

                if (current.pdfrender4net_symbol00() <= limit)
                {
                    result.Add(current);
                }

                if ((current.pdfrender4net_symbol00() < limit && next.pdfrender4net_symbol00() > limit) || (current.pdfrender4net_symbol00() > limit && next.pdfrender4net_symbol00() < limit))
                {
                    // A flat edge crosses at its own bqg value, which skips the line calculation.
                    if (current.bqg() == next.bqg())
                    {
                        result.Add(new PdfPoint(limit, current.bqg()));
                    }
                    else
                    {
                        PdfPoint cross = GetLeftGross(limit, current, next);

                        result.Add(cross);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Mirrors LeftMerge on bqg but keeps points at or above the limit.
        /// </summary>
        private static List<PdfPoint> TopMerge(double limit, List<PdfPoint> points)
        {
            List<PdfPoint> result = new List<PdfPoint>();

            for (int i = 0; i < points.Count; i++)
            {
                PdfPoint current = points[i];
                PdfPoint next = i == points.Count - 1 ? points[0] : points[i + 1];

                if (current.bqg() >= limit)
                {
                    result.Add(current);
                }

                if ((current.bqg() > limit && next.bqg() < limit) || (current.bqg() < limit && next.bqg() > limit))
                {
                    if (current.pdfrender4net_symbol00() == next.pdfrender4net_symbol00())
                    {
                        result.Add(new PdfPoint(current.pdfrender4net_symbol00(), limit));
                    }
                    else
                    {
                        PdfPoint cross = GetRightGross(limit, current, next);

                        result.Add(cross);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Mirrors RightMerge on pdfrender4net_symbol00 but keeps points at or above the limit.
        /// </summary>
        private static List<PdfPoint> BottomMerge(double limit, List<PdfPoint> points)
        {
            List<PdfPoint> result = new List<PdfPoint>();

            for (int i = 0; i < points.Count; i++)
            {
                PdfPoint current = points[i];
                PdfPoint next = i == points.Count - 1 ? points[0] : points[i + 1];

                if (current.pdfrender4net_symbol00() >= limit)
                {
                    result.Add(current);
                }

                if ((current.pdfrender4net_symbol00() < limit && next.pdfrender4net_symbol00() > limit) || (current.pdfrender4net_symbol00() > limit && next.pdfrender4net_symbol00() < limit))
                {
                    if (current.bqg() == next.bqg())
                    {
                        result.Add(new PdfPoint(limit, current.bqg()));
                    }
                    else
                    {
                        PdfPoint cross = GetLeftGross(limit, current, next);

                        result.Add(cross);
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// Takes the bqg value on the line through start and end at the given
        /// pdfrender4net_symbol00 value x.
        /// </summary>
        private static PdfPoint GetLeftGross(double x, PdfPoint start, PdfPoint end)
        {
            double slope, intercept;

            GetLine(start, end, out slope, out intercept);

            PdfPoint cross = new PdfPoint();
            cross.pdfrender4net_symbol00(x);
            cross.bqg(slope * x + intercept);

            return cross;
        }

        /// <summary>
        /// Solves the line for the pdfrender4net_symbol00 value at the given bqg value y. Callers
        /// only reach it when the edge is neither flat nor upright, so slope is never zero here.
        /// </summary>
        private static PdfPoint GetRightGross(double y, PdfPoint start, PdfPoint end)
        {
            double slope, intercept;

            GetLine(start, end, out slope, out intercept);

            PdfPoint cross = new PdfPoint();
            cross.pdfrender4net_symbol00((y - intercept) / slope);
            cross.bqg(y);

            return cross;
        }

        /// <summary>
        /// Example: start (0,0) and end (2,4) give slope 4/2 = 2 and intercept (0·2 − 4·0)/2 = 0.
        /// GetRightGross at y = 2 then returns (1,2).
        /// </summary>
        private static void GetLine(PdfPoint start, PdfPoint end, out double slope, out double intercept)
        {
            slope = (end.bqg() - start.bqg()) / (end.pdfrender4net_symbol00() - start.pdfrender4net_symbol00());
            // This is start's bqg value minus slope times its pdfrender4net_symbol00 value, put
            // over a common denominator.
            intercept = (start.bqg() * end.pdfrender4net_symbol00() - end.bqg() * start.pdfrender4net_symbol00()) / (end.pdfrender4net_symbol00() - start.pdfrender4net_symbol00());
        }
    }
}
