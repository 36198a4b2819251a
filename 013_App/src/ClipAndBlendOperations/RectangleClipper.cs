/*
 * Computes the part of a transformed unit square that lies inside an axis-aligned rectangle, then
 * fits a box around that part which is turned by the same angle as the transform. ClipUnitSquare
 * maps the unit square through the matrix, clips the resulting polygon against the rectangle one
 * edge at a time (top, right, bottom, left), each pass feeding the next, and hands any non-empty
 * result to GetRotatedBounds. All members are static, and the private constructor keeps the class
 * from being instantiated.
 */
using System.Collections.Generic;
using System.Linq;
using CMapCodespace;
namespace ClipAndBlendOperations {
    internal class RectangleClipper {
        #region Constructor
        private RectangleClipper() {
            // Hides the constructor method
        } 
        #endregion
        #region Methods
        /// <summary>
        /// minPoint must be the lower-left corner and maxPoint the upper-right, because
        /// ClipToRectangle reads them in that order. Returns null rather than an empty array when
        /// nothing of the square falls inside the rectangle.
        /// </summary>
        internal static PdfPoint[] ClipUnitSquare(PdfPoint minPoint, PdfPoint maxPoint, App.Primitives.AffineMatrix ctm) {
            PdfPoint[] points = null;
            PdfPoint[] imgBounds = GetTransformedUnitSquare(ctm);
            PdfPoint[] rotBounds = ClipToRectangle(new PdfPoint[] { minPoint, maxPoint }, imgBounds);
            if (rotBounds.Length > 0) {
                points = GetRotatedBounds(rotBounds, ctm);
            }
            return points;
        }
        /// <summary>
        /// Corners are listed in order around the square, so consecutive points, with the last
        /// wrapping back to the first, are exactly the edges the clip passes walk.
        /// </summary>
        private static PdfPoint[] GetTransformedUnitSquare(App.Primitives.AffineMatrix matrix) {
            PdfPoint[] points = {
                                    new PdfPoint(0, 0)
                                    , new PdfPoint(1, 0)
                                    , new PdfPoint(1, 1)
                                    , new PdfPoint(0, 1)
                                };
            for (int i = 0; i < points.Length; i++) {
                points[i] = matrix.TransformPoint(points[i]);
            }
            return points;
        }

        /// <summary>
        /// Sets the polygon upright by undoing the transform's rotation about its vertex average,
        /// takes the axis-aligned min and max there, and rotates that box back. With a rotation
        /// angle of 0 the result is simply the min/max box of the clipped polygon.
        /// </summary>
        private static PdfPoint[] GetRotatedBounds(PdfPoint[] polygon, App.Primitives.AffineMatrix ctm) {
            PdfPoint centre = GetCentre(polygon);
            double rotAngle = ctm.GetRotationAngle();

            App.Primitives.AffineMatrix matrix = new App.Primitives.AffineMatrix();
            matrix.Translate(-centre.X, -centre.Y);
            matrix.Rotate(360 - rotAngle);
            matrix.TransformPoints(polygon);

            // These sentinels assume every coordinate lies within plus or minus 999999.
            double minX = 999999, minY = 999999, maxX = -999999, maxY = -999999;
            for (int i = 0; i < polygon.Length; i++) {
                if (minX > polygon[i].X) minX = polygon[i].X;

                if (minY > polygon[i].Y) minY = polygon[i].Y;

                if (maxX < polygon[i].X) maxX = polygon[i].X;

                if (maxY < polygon[i].Y) maxY = polygon[i].Y;
            }

            // Box corners are built in the same order as the unit square, lower-left first.
            polygon = new PdfPoint[] {
                                            new PdfPoint(minX, minY),
                                            new PdfPoint(maxX, minY),
                                            new PdfPoint(maxX, maxY),
                                            new PdfPoint(minX, maxY)
                                        };
            App.Primitives.AffineMatrix mat2 = new App.Primitives.AffineMatrix();
            mat2.Rotate(rotAngle);
            mat2.Translate(centre.X, centre.Y);
            mat2.TransformPoints(polygon);

            return polygon;
        }

        /// <summary>
        /// Uses the plain average of the vertices, not the area centroid, so repeated vertices pull
        /// it toward themselves. For (0,0), (2,0), (2,2), (0,2) it gives (1,1). An empty array
        /// would divide by zero, but the only caller passes a non-empty one.
        /// </summary>
        private static PdfPoint GetCentre(PdfPoint[] polygon) {
            PdfPoint centre = new PdfPoint(0, 0);
            for (int i = 0; i < polygon.Length; i++) {
                centre.X += polygon[i].X;
                centre.Y += polygon[i].Y;
            }
            centre.X /= polygon.Length;
            centre.Y /= polygon.Length;
            return centre;
        }

        /// <summary>
        /// rectangle[0] is the minimum corner and rectangle[1] the maximum. Each pass returns a new
        /// list that the next pass takes as input.
        /// </summary>
        private static PdfPoint[] ClipToRectangle(PdfPoint[] rectangle, PdfPoint[] polygon) {
            List<PdfPoint> list = ClipMaxY(rectangle[1].Y
                , new List<PdfPoint>(polygon));
            list = ClipMaxX(rectangle[1].X, list);
            list = ClipMinY(rectangle[0].Y, list);
            list = ClipMinX(rectangle[0].X, list);

            return list.ToArray();
        }

        /// <summary>
        /// Walks each edge from a point to its successor, wrapping at the end. A point at or below
        /// the limit is kept, and an edge that strictly crosses the limit adds its crossing point.
        /// A point lying exactly on the limit is kept without an extra point.
        /// </summary>
        private static List<PdfPoint> ClipMaxY(double limit, List<PdfPoint> polygon) {
            List<PdfPoint> list = new List<PdfPoint>();

            for (int i = 0; i < polygon.Count; i++) {
                PdfPoint pnt = polygon[i];
                PdfPoint nextPnt = (i == polygon.Count - 1) ? polygon[0] : polygon[i + 1];

                if (pnt.Y <= limit)  // remove objects that are above imageArea
                    list.Add(pnt);

                if ((pnt.Y < limit && nextPnt.Y > limit) || (pnt.Y > limit && nextPnt.Y < limit)) {
                    // Vertical edges are handled here because their slope would divide by zero in
                    // GetLineCoefficients.
                    if (pnt.X == nextPnt.X) {
                        list.Add(new PdfPoint(pnt.X, limit));
                    } else {
                        PdfPoint pntInsertect = IntersectAtY(limit, pnt, nextPnt);
                        list.Add(pntInsertect);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Mirror of ClipMaxY for the right edge: it keeps points at or left of the limit. For a
        /// horizontal edge the crossing takes the shared Y directly.
        /// </summary>
        private static List<PdfPoint> ClipMaxX(double limit, List<PdfPoint> polygon) {
            List<PdfPoint> list = new List<PdfPoint>();

            for (int i = 0; i < polygon.Count; i++) {
                PdfPoint pnt1 = polygon[i];
                PdfPoint pnt2 = (i == polygon.Count - 1) ? polygon[0] : polygon[i + 1];

                if (pnt1.X <= limit)  // remove objects that are left than imageArea
                    list.Add(pnt1);

                if ((pnt1.X < limit && pnt2.X > limit) || (pnt1.X > limit && pnt2.X < limit)) {
                    if (pnt1.Y == pnt2.Y) {
                        list.Add(new PdfPoint(limit, pnt1.Y));
                    } else {
                        PdfPoint pntInsertect = IntersectAtX(limit, pnt1, pnt2);
                        list.Add(pntInsertect);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Bottom-edge pass: it keeps points at or above the limit and adds strict crossings, again
        /// treating vertical edges separately.
        /// </summary>
        private static List<PdfPoint> ClipMinY(double limit, List<PdfPoint> polygon) {
            List<PdfPoint> list = new List<PdfPoint>();

            for (int i = 0; i < polygon.Count; i++) {
                PdfPoint pnt1 = polygon[i];
                PdfPoint pnt2 = (i == polygon.Count - 1) ? polygon[0] : polygon[i + 1];

                if (pnt1.Y >= limit)
                    list.Add(pnt1);

                if ((pnt1.Y > limit && pnt2.Y < limit) || (pnt1.Y < limit && pnt2.Y > limit)) {
                    if (pnt1.X == pnt2.X) {
                        list.Add(new PdfPoint(pnt1.X, limit));
                    } else {
                        PdfPoint pntInsertect = IntersectAtY(limit, pnt1, pnt2);
                        list.Add(pntInsertect);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Left-edge pass, the last one. It keeps points at or right of the limit, so what remains
        /// lies inside all four edges.
        /// </summary>
        private static List<PdfPoint> ClipMinX(double limit, List<PdfPoint> polygon) {
            List<PdfPoint> list = new List<PdfPoint>();

            for (int i = 0; i < polygon.Count; i++) {
                PdfPoint pnt1 = polygon[i];
                PdfPoint pnt2 = (i == polygon.Count - 1) ? polygon[0] : polygon[i + 1];

                if (pnt1.X >= limit)
                    list.Add(pnt1);

                if ((pnt1.X < limit && pnt2.X > limit) || (pnt1.X > limit && pnt2.X < limit)) {
                    if (pnt1.Y == pnt2.Y) {
                        list.Add(new PdfPoint(limit, pnt1.Y));
                    } else {
                        PdfPoint pntInsertect = IntersectAtX(limit, pnt1, pnt2);
                        list.Add(pntInsertect);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Callers reach this only for a strict X crossing, so the two X values differ. Example:
        /// the edge (0,0) to (4,2) at x = 2 gives slope 0.5, intercept 0, and the point (2,1).
        /// </summary>
        private static PdfPoint IntersectAtX(double x, PdfPoint start, PdfPoint end) {
            double a, b;
            GetLineCoefficients(start, end, out a, out b);
            return new PdfPoint() { X = x, Y = a * x + b };
        }

        /// <summary>
        /// The slope is not zero here, since a horizontal edge cannot strictly cross a Y limit.
        /// Example: the edge (0,0) to (2,4) at y = 2 gives slope 2, intercept 0, and the point
        /// (1,2).
        /// </summary>
        private static PdfPoint IntersectAtY(double y, PdfPoint start, PdfPoint end) {
            double a, b;
            GetLineCoefficients(start, end, out a, out b);
            return new PdfPoint() { X = (y - b) / a, Y = y };
        }

        /// <summary>
        /// Solves y = slope * x + intercept through both points. The intercept is y1 - slope * x1
        /// rearranged over the common denominator x2 - x1, which must not be zero.
        /// </summary>
        private static void GetLineCoefficients(PdfPoint start, PdfPoint end, out double slope, out double intercept) {
            slope = (end.Y - start.Y) / (end.X - start.X);
            intercept = (start.Y * end.X - end.Y * start.X) / (end.X - start.X);
        } 
        #endregion
    }
}
