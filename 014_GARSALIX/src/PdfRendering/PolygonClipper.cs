/*
 * Clips the unit square, mapped through a matrix, against an axis-aligned rectangle and returns
 * what remains as a four-corner box aligned with the matrix's rotation. ClipSegment maps the
 * square's corners and runs four Sutherland–Hodgman half-plane passes that cut away everything
 * above, right of, below and left of the rectangle. If any vertex survives, GetOrientedBounds
 * measures the survivors in a frame rotated about their centroid and maps the box back; otherwise
 * the result is null.
 */
namespace PdfRendering
{
    using GARSALIX.Components.EvmeLix;
    using System.Collections.Generic;

    internal class PolygonClipper
    {
        /// <summary>
        /// All members are static, so instantiation is blocked.
        /// </summary>
        private PolygonClipper()
        {
        }

        internal static PDFPoint[] ClipSegment(PDFPoint lowerLeft, PDFPoint upperRight, PDFMatrix matrix)
        {
            PDFPoint[] result = null;
            PDFPoint[] corners = GetTransformedUnitSquare(matrix);
			// lowerLeft must hold the minimum X and Y and upperRight the maximum, because
			// ClipPolygon uses index 1 for the top and right limits and index 0 for the bottom and
			// left limits.
			PDFPoint[] clipBounds = new PDFPoint[] { lowerLeft, upperRight };
            PDFPoint[] clipped = ClipPolygon(clipBounds, corners);
            if (clipped.Length > 0)
            {
                result = GetOrientedBounds(clipped, matrix);
            }
            return result;
        }

        private static PDFPoint[] GetTransformedUnitSquare(PDFMatrix matrix)
        {
            // Corners go around the square in order, so consecutive points, plus the last-to-first
            // pair, form its edges as the clipping passes expect. Under a pure scale by 100 and 50
            // they become (0,0), (100,0), (100,50), (0,50).
            PDFPoint[] corners = new PDFPoint[] { new PDFPoint(0.0, 0.0), new PDFPoint(1.0, 0.0), new PDFPoint(1.0, 1.0), new PDFPoint(0.0, 1.0) };
            for (int i = 0; i < corners.Length; i++)
            {
                corners[i] = matrix.TransformPoint(corners[i]);
            }
            return corners;
        }

        private static PDFPoint[] GetOrientedBounds(PDFPoint[] points, PDFMatrix matrix)
        {
            PDFPoint center = GetCentroid(points);
            double angle = matrix.GetRotationDegrees();
            PDFMatrix toLocal = new PDFMatrix();
            // Moving the centroid to the origin and rotating by 360 minus the matrix angle brings
            // the edges of a rotated, unskewed square parallel to the axes, so a plain min/max box
            // fits them.
            toLocal.Translate(-center.X, -center.Y);
            toLocal.Rotate(360.0 - angle);
            toLocal.TransformPoints(points);
            double minX = 999999.0;
            double minY = 999999.0;
            double maxX = -999999.0;
            double maxY = -999999.0;
            for (int i = 0; i < points.Length; i++)
            {
                if (minX > points[i].X)
                {
                    minX = points[i].X;
                }
                if (minY > points[i].Y)
                {
                    minY = points[i].Y;
                }
                if (maxX < points[i].X)
                {
                    maxX = points[i].X;
                }
                if (maxY < points[i].Y)
                {
                    maxY = points[i].Y;
                }
            }
			// The box corners are rebuilt in the same order as the unit square's corners, then
			// rotated by the angle and moved back by the centroid into the original coordinates.
			points = new PDFPoint[] { new PDFPoint(minX, minY), new PDFPoint(maxX, minY), new PDFPoint(maxX, maxY), new PDFPoint(minX, maxY) };
            PDFMatrix toPage = new PDFMatrix();
            toPage.Rotate(angle);
            toPage.Translate(center.X, center.Y);
            toPage.TransformPoints(points);
            return points;
        }

        private static PDFPoint GetCentroid(PDFPoint[] points)
        {
            PDFPoint center = new PDFPoint(0.0, 0.0);
            for (int i = 0; i < points.Length; i++)
            {
                center.X = center.X + points[i].X;
                center.Y = center.Y + points[i].Y;
            }
            // This is a vertex average, not an area centroid. ClipSegment calls this only for a
            // non-empty array, so Length is never 0 here; for (0,0), (2,0), (2,2), (0,2) the
            // result is (1,1).
            center.X = center.X / ( points.Length);
            center.Y = center.Y / ( points.Length);
            return center;
        }

        private static PDFPoint[] ClipPolygon(PDFPoint[] clipBounds, PDFPoint[] polygon)
        {
            // Example: clipping the square (10,20), (110,20), (110,70), (10,70) to the rectangle
            // (0,0)–(50,50). The top pass cuts the vertical edges at y=50, giving (10,20),
            // (110,20), (110,50), (10,50). The right pass cuts at x=50, giving (10,20), (50,20),
            // (50,50), (10,50), and the bottom and left passes change nothing. An empty list stays
            // empty through all later passes.
            List<PDFPoint> clipped = ClipBelowY(clipBounds[1].Y, new List<PDFPoint>(polygon));
            clipped = ClipLeftOfX(clipBounds[1].X, clipped);
            clipped = ClipAboveY(clipBounds[0].Y, clipped);
            clipped = ClipRightOfX(clipBounds[0].X, clipped);
            return clipped.ToArray();
        }

        private static List<PDFPoint> ClipBelowY(double limit, List<PDFPoint> points)
        {
			List<PDFPoint> list = new List<PDFPoint>();
            for (int i = 0; i < points.Count; i++)
            {
				PDFPoint current = points[i];
				PDFPoint next = (i == (points.Count - 1)) ? points[0] : points[i + 1];
                // Vertices on or below the limit are kept. A vertex exactly on the limit never
                // counts as crossing, so no duplicate intersection is added.
                if (current.Y <= limit)
                {
                    list.Add(current);
                }
                if (((current.Y < limit) && (next.Y > limit)) || ((current.Y > limit) && (next.Y < limit)))
                {
                    // A vertical edge has no finite slope, so its crossing point is taken directly
                    // instead of through GetLineCoefficients.
                    if (current.X == next.X)
                    {
                        list.Add(new PDFPoint(current.X, limit));
                    }
                    else
                    {
                        PDFPoint item = IntersectHorizontal(limit, current, next);
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        private static List<PDFPoint> ClipLeftOfX(double limit, List<PDFPoint> points)
        {
			List<PDFPoint> list = new List<PDFPoint>();
            for (int i = 0; i < points.Count; i++)
            {
				PDFPoint current = points[i];
				PDFPoint next = (i == (points.Count - 1)) ? points[0] : points[i + 1];
                if (current.X <= limit)
                {
                    list.Add(current);
                }
                if (((current.X < limit) && (next.X > limit)) || ((current.X > limit) && (next.X < limit)))
                {
                    // A horizontal edge meets x = limit at its own Y. Crossing edges never have
                    // equal X, so IntersectVertical never divides by zero.
                    if (current.Y == next.Y)
                    {
                        list.Add(new PDFPoint(limit, current.Y));
                    }
                    else
                    {
                        PDFPoint item = IntersectVertical(limit, current, next);
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        private static List<PDFPoint> ClipAboveY(double limit, List<PDFPoint> points)
        {
			List<PDFPoint> list = new List<PDFPoint>();
            for (int i = 0; i < points.Count; i++)
            {
				PDFPoint current = points[i];
				PDFPoint next = (i == (points.Count - 1)) ? points[0] : points[i + 1];
                // Mirror of ClipBelowY: keeps vertices on or above the bottom limit.
                if (current.Y >= limit)
                {
                    list.Add(current);
                }
                if (((current.Y > limit) && (next.Y < limit)) || ((current.Y < limit) && (next.Y > limit)))
                {
                    if (current.X == next.X)
                    {
                        list.Add(new PDFPoint(current.X, limit));
                    }
                    else
                    {
                        PDFPoint item = IntersectHorizontal(limit, current, next);
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        private static List<PDFPoint> ClipRightOfX(double limit, List<PDFPoint> points)
        {
			List<PDFPoint> list = new List<PDFPoint>();
            for (int i = 0; i < points.Count; i++)
            {
				PDFPoint current = points[i];
				PDFPoint next = (i == (points.Count - 1)) ? points[0] : points[i + 1];
                if (current.X >= limit)
                {
                    list.Add(current);
                }
                if (((current.X < limit) && (next.X > limit)) || ((current.X > limit) && (next.X < limit)))
                {
                    if (current.Y == next.Y)
                    {
                        list.Add(new PDFPoint(limit, current.Y));
                    }
                    else
                    {
                        PDFPoint item = IntersectVertical(limit, current, next);
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        private static PDFPoint IntersectVertical(double x, PDFPoint start, PDFPoint end)
        {
            double slope;
			double offset;
            GetLineCoefficients(start, end, out slope, out offset);
            PDFPoint point = new PDFPoint();
            point.X = x;
            point.Y = (slope * x) + offset;
            return point;
        }

        private static PDFPoint IntersectHorizontal(double y, PDFPoint start, PDFPoint end)
        {
            double slope;
			double offset;
            GetLineCoefficients(start, end, out slope, out offset);
            PDFPoint point = new PDFPoint();
            // Inverts y = slope·x + offset. The slope is nonzero here because callers only pass
            // edges whose Y values differ.
            point.X = (y - offset) / slope;
            point.Y = y;
            return point;
        }

        private static void GetLineCoefficients(PDFPoint start, PDFPoint end, out double slope, out double offset)
        {
            // Describes the line through both points as y = slope·x + offset, where offset is the
            // y value at x = 0. For (0,0) and (2,4) the slope is 2 and the offset 0, so
            // IntersectHorizontal at y = 1 gives x = 0.5.
            slope = (end.Y - start.Y) / (end.X - start.X);
            offset = ((start.Y * end.X) - (end.Y * start.X)) / (end.X - start.X);
        }
    }
}
