/*
 * Turns geometry into content-stream text for a Stream. Static helpers rotate points about an
 * origin, build page-rotation matrices, clip polygons against a box, and split elliptical arcs
 * into cubic Bézier segments. The writing helpers share one pattern: numbers go to
 * BuilderType.FindConnection (integers to BuilderType.ReduceStore) and strings or tokens from
 * FileAttribute.DisablePackage go to BuilderType.DisablePackage, normally operands first and then
 * their token. Shape methods first compute their corner and control points, then rotate them with
 * CleanVector, then emit them through SelectActivity, PublishEditor, OrderDrive and ToggleBitmap.
 * The class holds no state, so the caller owns the stream and the order of calls.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Helper methods for geometry and for writing content stream operators.
	/// </summary>
	internal class ResourceFactory  
	{
		/// <summary>
		/// Rotates a point around a center by the angle specified (in degrees).
		/// <param name="centerX">X coordinate of the rotation center.</param>
		/// <param name="centerY">Y coordinate of the rotation center.</param>
		/// <param name="x">X coordinate of the point.</param>
		/// <param name="y">Y coordinate of the point.</param>
		/// <param name="angle">Angle of rotation.</param>
		/// <param name="newX">X coordinate of the transformed point.</param>
		/// <param name="newY">Y coordinate of the transformed point.</param>
		/// </summary>
		internal static void CleanVector(double centerX, double centerY, double x, double y, double angle, out double newX, out double newY)
		{
			newX = x;
			newY = y;
			// r is the distance from the center, and the rotation keeps it unchanged; only the
			// angle moves.
			double r = Math.Sqrt((x - centerX) * (x - centerX) + (y - centerY) * (y - centerY));
			// Y is flipped when taking the angle (centerY - y) and again when converting back.
			// Example: center (0,0), point (1,0), angle 90 gives phi 0 then 90, and the result is
			// (0,-1).
			double phi = Math.Atan2(centerY - y, x - centerX) * 180 / Math.PI;
			phi += angle;
			newX = centerX + r * Math.Cos(phi * Math.PI / 180);
			newY = centerY - r * Math.Sin(phi * Math.PI / 180);
		}

		internal static double DisablePackage(double[] values)
		{
			PDFMatrix matrix = new PDFMatrix(values);
			return matrix.PrintQueue();
		}

        /// <summary>
        /// Returns a six-value matrix that moves a rotated box so that it starts at the origin.
        /// Read as x' = a·x + c·y + e and y' = b·x + d·y + f, a rotation of 90 with box
        /// {10,20,110,220} maps (10,20) to (200,0) and (110,220) to (0,100).
        /// </summary>
        internal static double[] ConnectBuilder(double[] box, int rotation)
		{
			// Stays null for any rotation other than 0, 90, 180 or 270, including -90, so callers
			// get null in those cases.
			double[] matrix = null;
            switch (rotation)
 			{
				case 0:
					matrix = new double[]{1,0,0,1, -box[0],-box[1]};
					break;
				case 90:
					matrix = new double[]{0, 1, -1, 0,  box[3], -box[0]};
					break;
                case 180:
					matrix = new double[]{-1, 0, 0, -1, box[2], box[3]};
					break;
                case 270:
					matrix = new double[]{0, -1, 1, 0, -box[1], box[2]};
					break;
			}
			return matrix;
		}

		/// <summary>
		/// True only when every point passes IsPointInRectangle. An empty array gives true because
		/// result starts true. After the first failure, &amp;&amp; skips the remaining calls, but
		/// the loop still runs to the end.
		/// </summary>
		internal static bool FindConnection(PDFStandardRectangle rectangle, PDFPoint[] points)
		{
			bool result = true;
			for (int i = 0; i < points.Length; i++)
			{
				result = result && rectangle.IsPointInRectangle(points[i]);
			}
			return result;
		}

		/// <summary>
		/// True when the rectangle's own ReduceStore returns at least one point for the given
		/// array.
		/// </summary>
		internal static bool ReduceStore(PDFStandardRectangle rectangle, PDFPoint[] points)
		{
			return rectangle.ReduceStore(points).Length != 0;
		}

		/// <summary>
		/// Clips a closed polygon against the box in four passes. The first two passes use
		/// bounds[1] as the upper Y and X limits and keep points at or below them. The last two
		/// passes use bounds[0] as the lower limits and keep points at or above them. Each pass
		/// feeds the next, and an empty input gives an empty result.
		/// </summary>
		internal static PDFPoint[] ListBuilder(PDFPoint[] bounds, PDFPoint[] points)
		{
			List<PDFPoint> listTop = QuoteAssistant(bounds[1].Y, new List<PDFPoint>(points));
			listTop = PrintQueue(bounds[1].X, listTop);
			listTop = ConnectTemplate(bounds[0].Y, listTop);
			listTop = ConnectForm(bounds[0].X, listTop);
			return listTop.ToArray();
		}

		/// <summary>
		/// Keeps the vertices with Y at or below limit. Where an edge crosses limit, it adds the
		/// crossing point, and the last vertex is paired with the first. Example: square
		/// (0,0),(4,0),(4,4),(0,4) with limit 2 becomes (0,0),(4,0),(4,2),(0,2).
		/// </summary>
		private static List<PDFPoint> QuoteAssistant(double limit, List<PDFPoint> points)
		{
			List<PDFPoint> contents = new List<PDFPoint>();
			for (int i = 0; i < points.Count; i++)
			{
				PDFPoint curr = points[i];
				PDFPoint next = (i == points.Count - 1) ? points[0] : points[i + 1];
				if (curr.Y <= limit)
				{
					contents.Add(curr);
				}
				// The comparisons are strict, so a vertex lying exactly on limit is kept once by
				// the test above and never counted as a crossing.
				if (curr.Y < limit && next.Y > limit || curr.Y > limit && next.Y < limit)
				{
					// A vertical edge crosses at its own X, and taking this branch keeps
					// ListPciture from dividing by zero.
					if (curr.X == next.X)
					{
						contents.Add(new PDFPoint(curr.X, limit));
						continue;
					}
					//Else make interpolation
					PDFPoint point = ViewRegistry(limit, curr, next);
					contents.Add(point);
				}
			}
			return contents;
		}

		/// <summary>
		/// Same clipping as QuoteAssistant, but on X against the upper X limit, keeping vertices
		/// with X at or below it.
		/// </summary>
		private static List<PDFPoint> PrintQueue(double limit, List<PDFPoint> points)
		{
			List<PDFPoint> contents = new List<PDFPoint>();
			for (int i = 0; i < points.Count; i++)
			{
				PDFPoint curr = points[i];
				PDFPoint next = (i == points.Count - 1) ? points[0] : points[i + 1];
				if (curr.X <= limit)
				{
					contents.Add(curr);
				}
				if (curr.X < limit && next.X > limit ||
					curr.X > limit && next.X < limit)
				{
					// A horizontal edge crosses at its own Y, so the point can be built without
					// computing a line.
					if (curr.Y == next.Y)
					{
						contents.Add(new PDFPoint(limit, curr.Y));
						continue;
					}
					//Else make interpolation
					PDFPoint point = ExtractPackage(limit, curr, next);
					contents.Add(point);
				}
			}
			return contents;
		}

		/// <summary>
		/// Keeps vertices with Y at or above the lower Y limit and adds crossing points just as
		/// QuoteAssistant does.
		/// </summary>
		private static List<PDFPoint> ConnectTemplate(double limit, List<PDFPoint> points)
		{
			List<PDFPoint> contents = new List<PDFPoint>();
			for (int i = 0; i < points.Count; i++)
			{
				PDFPoint curr = points[i];
				PDFPoint next = (i == points.Count - 1) ? points[0] : points[i + 1];
				if (curr.Y >= limit)
				{
					contents.Add(curr);
				}
				if (curr.Y > limit && next.Y < limit ||
					curr.Y < limit && next.Y > limit)
				{
					if (curr.X == next.X)
					{
						contents.Add(new PDFPoint(curr.X, limit));
						continue;
					}
					//Else make interpolation
					PDFPoint point = ViewRegistry(limit, curr, next);
					contents.Add(point);
				}
			}
			return contents;
		}

		/// <summary>
		/// Keeps vertices with X at or above the lower X limit, which is the last clipping pass.
		/// </summary>
		private static List<PDFPoint> ConnectForm(double limit, List<PDFPoint> points)
		{
			List<PDFPoint> contents = new List<PDFPoint>();
			for (int i = 0; i < points.Count; i++)
			{
				PDFPoint curr = points[i];
				PDFPoint next = (i == points.Count - 1) ? points[0] : points[i + 1];
				if (curr.X >= limit)
				{
					contents.Add(curr);
				}
				if (curr.X < limit && next.X > limit ||
					curr.X > limit && next.X < limit)
				{
					if (curr.Y == next.Y)
					{
						contents.Add(new PDFPoint(limit, curr.Y));
						continue;
					}
					//Else make interpolation
					PDFPoint point = ExtractPackage(limit, curr, next);
					contents.Add(point);
				}

			}
			return contents;
		}

		/// <summary>
		/// Returns the point on the line through start and end at the given X, using the slope and
		/// intercept from ListPciture.
		/// </summary>
		private static PDFPoint ExtractPackage(double x, PDFPoint start, PDFPoint end)
		{
			double a, b;
			ListPciture(start, end, out a, out b);
			return new PDFPoint() { X = x, Y = (a) * x + (b) };
		}

		/// <summary>
		/// Solves y = a·x + b for x. Callers reach this only when the edge's X values differ and
		/// its Y values straddle y, so a is never zero here.
		/// </summary>
		private static PDFPoint ViewRegistry(double y, PDFPoint start, PDFPoint end)
		{
			double a, b;
			ListPciture(start, end, out a, out b);
			return new PDFPoint() { X = (y - (b)) / a, Y = y };
		}

		/// <summary>
		/// Computes slope a and intercept b of the line through both points. Example: (0,0) and
		/// (4,2) give a 0.5 and b 0, so ViewRegistry at y 1 returns x 2.
		/// </summary>
		private static void ListPciture(PDFPoint start, PDFPoint end, out double a, out double b)
		{
			a = (end.Y - start.Y) / (end.X - start.X);
			b = (start.Y * end.X - end.Y * start.X) / (end.X - start.X);
		}

		/// <summary>
		/// Splits an elliptical arc inside the box (x, y, width, height) into cubic Bézier segments
		/// of at most 90 degrees each. It returns eight values per segment: start point, two
		/// control points and end point. Angles are in degrees, and Y is subtracted from the
		/// center.
		/// </summary>
		internal static double[] LoadBookmark(double x, double y, double width, double height, double startAngle, double sweepAngle)
		{
			double angleCorrect;
			int subDivisions;
			if (Math.Abs(sweepAngle) <= 90)
			{
				angleCorrect = sweepAngle;
				subDivisions = 1;
			}
			else
			{
				// Example: a sweep of 200 gives ceil(200/90) = 3 segments of 66.67 degrees each,
				// and a sweep of -200 gives 3 segments of -66.67.
				subDivisions = (int)System.Math.Ceiling(System.Math.Abs(sweepAngle) / (double)90);
				angleCorrect = (double)sweepAngle / (double)subDivisions;
			}
			double[] contents = new double[subDivisions * 8];
			double a = width / 2;
			double b = height / 2;
			// This is half the segment angle, in radians, because it divides by 360 instead of
			// 180.
			double __angle = (double)(angleCorrect * Math.PI / 360);
			// Equals 4/3·tan(θ/4) for segment angle θ. For a 90-degree segment it is about 0.5523
			// of the radius. The absolute value drops the sign, so the branches below put the sign
			// back.
			double data = (double)Math.Abs(4 * (1.0 - Math.Cos(__angle))
				/ 3 / Math.Sin(__angle));

			for (int i = 0; i < subDivisions; i++)
			{
				double centerX = x + width / 2;
				double centerY = y + height / 2;
				double alfa = (startAngle + i * angleCorrect) * System.Math.PI / 180;
				double betta = (startAngle + (i + 1) * angleCorrect) * System.Math.PI / 180;
				double cosBegin = (double)Math.Cos(alfa);
				double cosEnd = (double)Math.Cos(betta);
				double sinBegin = (double)Math.Sin(alfa);
				double sinEnd = (double)Math.Sin(betta);
				// For a negative sweep, the control points are pushed the opposite way along each
				// tangent, so the curve still bulges outward.
				if (angleCorrect > 0)
				{
					contents[8 * i] = centerX + a * cosBegin;
					contents[8 * i + 1] = centerY - b * sinBegin;
					contents[8 * i + 2] = centerX + a * (cosBegin - data * sinBegin);
					contents[8 * i + 3] = centerY - b * (sinBegin + data * cosBegin);
					contents[8 * i + 4] = centerX + a * (cosEnd + data * sinEnd);
					contents[8 * i + 5] = centerY - b * (sinEnd - data * cosEnd);
					contents[8 * i + 6] = centerX + a * cosEnd;
					contents[8 * i + 7] = centerY - b * sinEnd;
				}
				else
				{
					contents[8 * i] = centerX + a * cosBegin;
					contents[8 * i + 1] = centerY - b * sinBegin;
					contents[8 * i + 2] = centerX + a * (cosBegin + data * sinBegin);
					contents[8 * i + 3] = centerY - b * (sinBegin - data * cosBegin);
					contents[8 * i + 4] = centerX + a * (cosEnd - data * sinEnd);
					contents[8 * i + 5] = centerY - b * (sinEnd + data * cosEnd);
					contents[8 * i + 6] = centerX + a * cosEnd;
					contents[8 * i + 7] = centerY - b * sinEnd;
				}
			}
			return contents;
		}

        /// <summary>
        /// Picks one corner of the box (x1,y1)-(x2,y2) as the operands written before the matrix
        /// token. The corner is (x1,y2) for 0, (x1,y1) for 90, (x2,y1) for 180 and (x2,y2) for 270
        /// or -90. Any other rotation writes nothing.
        /// </summary>
        internal static void CleanDrive(Stream stream, double x1, double y1, double x2, double y2, int rotation)
		{
            if (rotation == 0)
            {
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24705));//Save
                BuilderType.FindConnection(stream, new double[] { x1, y2 });
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24722));//Concat matrix
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24729));//Restore
            }
            if (rotation == 90)
            {
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24705));//Save
                BuilderType.FindConnection(stream, new double[] { x1, y1 });
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24722));//Concat matrix
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24762));//Rotate page
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24729));//Restore
            }
            if (rotation == 180)
            { 
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24705));//Save
                BuilderType.FindConnection(stream, new double[] { x2, y1 });
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24722));//Concat matrix
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24795));//Rotate page
            }
            if (rotation == 270 || rotation == -90)
            {
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24705));//Save
                BuilderType.FindConnection(stream, new double[] { x2, y2 });
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24722));//Concat matrix
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24828));//Rotate page
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24729));//Restore
            }
		}

		/// <summary>
		/// AddAspect, ReduceAction, QuoteSymbol and FreeComponent each write one number followed by
		/// their own token.
		/// </summary>
		internal static void AddAspect(Stream stream, double value)
		{
            BuilderType.FindConnection(stream, new double[] { value });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24861));
		}

		internal static void ReduceAction(Stream stream, double value)
		{
            BuilderType.FindConnection(stream, new double[] { value });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24866));
		}

		/// <summary>
		/// The int value is widened to double and written through the same numeric path as the
		/// double-valued helpers.
		/// </summary>
		internal static void QuoteSymbol(Stream stream, int value)
		{
            BuilderType.FindConnection(stream, new double[] { value });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24871));
		}

		internal static void FreeComponent(Stream stream, int value)
		{
            BuilderType.FindConnection(stream, new double[] { value });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24876));
		}

		/// <summary>
		/// A null dashArray writes a single token and nothing else. An empty, non-null array still
		/// takes the full path: token, array values, token, phase, token.
		/// </summary>
		internal static void BatchBuildVector(Stream stream, double[] dashArray, double dashPhase)
		{
			if (dashArray == null)
			{
                BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24881));
				return;
			}
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24896));
            BuilderType.FindConnection(stream, dashArray);
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24899));
            BuilderType.FindConnection(stream, new double[] { dashPhase });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24904));
		}

        /// <summary>
        /// Writes the six matrix values and then the same token that CleanDrive and
        /// ReduceDeployment use after their matrices.
        /// </summary>
        internal static void IncreaseMenu(Stream stream, double a, double b, double c, double d, double e, double f)
        {
            BuilderType.FindConnection(stream, new double[] { a, b, c, d, e, f});
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24722));//Concat matrix
        }

		/// <summary>
		/// The name is written before the token, which is the same order JoinPlugin, PrintContext
		/// and CleanResource use.
		/// </summary>
		internal static void UnregisterFile(Stream stream, string name)
		{
            BuilderType.DisablePackage(stream, name);
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24909));
		}

		internal static void OpenPage(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24918));
		}

		internal static void GenerateActivity(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24923));
		}

		internal static void ReplaceEmulator(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24928));
		}

		internal static void TestDevice(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24937));
		}
	
		internal static void JoinPlugin(Stream stream, string name)
		{
            BuilderType.DisablePackage(stream, name);
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24948));
		}

		internal static void PrintContext(Stream stream, string name)
		{
            BuilderType.DisablePackage(stream, name);
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24957));
		}

		/// <summary>
		/// The operator text comes from the color space's IncreaseMenu value joined with a shared
		/// suffix, so it varies with the color space. The components are written first, using count
		/// and index.
		/// </summary>
		internal static void EnableReference(Stream stream, PDFColorSpace colorSpace, double[] components, int count, int index)
		{
            BuilderType.FindConnection(stream, components, count, index);
            BuilderType.DisablePackage(stream, colorSpace.IncreaseMenu + FileAttribute.DisablePackage(22979));
		}

		/// <summary>
		/// Both parts are optional. The components are written if non-null, and the name is written
		/// with the suffix also used by ExitDomain. The fixed token is written in every case.
		/// </summary>
		internal static void JoinDrive(Stream stream, PDFColorSpace colorSpace, string name, double[] components, int count, int index)
		{
			if (components != null)
			{
                BuilderType.FindConnection(stream, components, count, index);
			}
			if (name != null)
			{
                BuilderType.DisablePackage(stream, name + FileAttribute.DisablePackage(17324));
			}
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24966));
		}

		/// <summary>
		/// Same as EnableReference, except that the operator text comes from the color space's
		/// UnregisterFile value.
		/// </summary>
		internal static void InsertProcess(Stream stream, PDFColorSpace colorSpace, double[] components, int count, int index)
		{
            BuilderType.FindConnection(stream, components, count, index);
            BuilderType.DisablePackage(stream, colorSpace.UnregisterFile + FileAttribute.DisablePackage(22979));
		}

		/// <summary>
		/// Same layout as JoinDrive but ends with a different fixed token.
		/// </summary>
		internal static void DisableComponent(Stream stream, PDFColorSpace colorSpace, string name, double[] components, int count, int index)
		{
			if (components != null)
			{
                BuilderType.FindConnection(stream, components, count, index);
			}
			if (name != null)
			{
                BuilderType.DisablePackage(stream, name + FileAttribute.DisablePackage(17324));
			}
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24975));
		}

		internal static void HideFunction(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24984));
		}

		internal static void DeleteBitmap(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24989));
		}

		internal static void CheckMenuItem(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24994));
		}

        internal static void BatchBuildNode(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25001));
		}

		internal static void RemoveToolbox(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25006));
		}

		internal static void ShowNetwork(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25013));
		}

		internal static void CleanResource(Stream stream, string name)
		{
            BuilderType.DisablePackage(stream, name);
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25018));
		}

		internal static void FreePage(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25027));
		}

		/// <summary>
		/// Writes one point as two operands and a token. Every path builder below writes its first
		/// point through this method.
		/// </summary>
		internal static void SelectActivity(Stream stream, double x, double y)
		{
            BuilderType.FindConnection(stream, new double[] { x, y });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25032));
		}

		/// <summary>
		/// Writes one point with a different token. The path builders use it for each later vertex
		/// after SelectActivity.
		/// </summary>
		internal static void PublishEditor(Stream stream, double x, double y)
		{
            BuilderType.FindConnection(stream, new double[] { x, y });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25037));
		}

		/// <summary>
		/// Writes three points (six numbers) with one token. The shape methods pass two control
		/// points and an end point.
		/// </summary>
		internal static void ToggleBitmap(Stream stream, double x1, double y1, double x2, double y2, double x3, double y3)
		{
            BuilderType.FindConnection(stream, new double[] { x1, y1, x2, y2, x3, y3 });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25042));
		}

		/// <summary>
		/// UnregisterPartition and OrderDrive each write two points with their own token. In
		/// SelectStub, OrderDrive takes a rotated corner followed by the next inner point.
		/// </summary>
		internal static void UnregisterPartition(Stream stream, double x1, double y1, double x2, double y2)
		{
            BuilderType.FindConnection(stream, new double[] { x1, y1, x2, y2});
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25047));
		}

		internal static void OrderDrive(Stream stream, double x1, double y1, double x2, double y2)
		{
            BuilderType.FindConnection(stream, new double[] { x1, y1, x2, y2 });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25052));
		}

		/// <summary>
		/// Emits a two-point path: a start at (x1,y1) and a segment to (x2,y2).
		/// </summary>
		internal static void ListLine(Stream stream, double x1, double y1, double x2, double y2)
		{
			SelectActivity(stream, x1, y1);
			PublishEditor(stream, x2, y2);
		}

		/// <summary>
		/// Rotates the rectangle's other three corners about (x,y) by angle, then writes a
		/// four-point path ended by FreePage. The corner (x,y) is the rotation center, so it is
		/// used as given.
		/// </summary>
		internal static void FreeDisk(Stream stream, double x, double y, double width, double height, double angle)
		{
			double arrowInnerX, arrowInnerY;
			// First rotate extending points
			CleanVector(x, y, x + width, y,
				angle, out arrowInnerX, out arrowInnerY);
			double arrowTopX, arrowTopY;
			CleanVector(x, y, x + width, 
				y + height,	angle, out arrowTopX, out arrowTopY);
			double arrowLeftX, arrowLeftY;
			CleanVector(x, y, x, 
				y + height, angle, out arrowLeftX, out arrowLeftY);

			SelectActivity(stream, x, y);
			PublishEditor(stream, arrowInnerX, arrowInnerY);
			PublishEditor(stream, arrowTopX, arrowTopY);
			PublishEditor(stream, arrowLeftX, arrowLeftY);
			FreePage(stream);
		}

		/// <summary>
		/// Builds a rectangle outline in which each corner is replaced by a piece between points
		/// cornerWidth/2 or cornerHeight/2 along the adjacent edges. The corner itself goes in
		/// through OrderDrive. All points are rotated about (x,y).
		/// </summary>
		internal static void SelectStub(Stream stream, double x, double y, double width, double height, double cornerWidth, double cornerHeight, double angle)
		{
			double arm1OriginalX = x;
			double arm1OriginalY = y;
			double arm2OriginalX = x + width;
			double arm2OriginalY = y;
			double arm3OriginalX = x + width;
			double arm3OriginalY = y + height;
			double arm4OriginalX = x;
			double arm4OriginalY = y + height;

			double arm1InnerX = arm1OriginalX + cornerWidth / 2;
			double arm1InnerY = arm1OriginalY;
			double arm2InnerX = arm2OriginalX - cornerWidth / 2;
			double arm2InnerY = arm2OriginalY;
			double arm3InnerX = arm2OriginalX;
			double arm3InnerY = arm2OriginalY + cornerHeight / 2;
			double arm4InnerX = arm3OriginalX;
			double arm4InnerY = arm3OriginalY - cornerHeight / 2;
			double arm5InnerX = arm3OriginalX - cornerWidth / 2;
			double arm5InnerY = arm3OriginalY;
			double arm6InnerX = arm4OriginalX + cornerWidth / 2;
			double arm6InnerY = arm4OriginalY;
			double arm7InnerX = arm4OriginalX;
			double arm7InnerY = arm4OriginalY - cornerHeight / 2;
			double arm8InnerX = arm1OriginalX;
			double arm8InnerY = arm1OriginalY + cornerHeight / 2;
			// First rotate extending points
			CleanVector(x, y, arm2OriginalX, arm2OriginalY, angle, 
				out arm2OriginalX, out arm2OriginalY);
			CleanVector(x, y, arm3OriginalX, arm3OriginalY, angle, 
				out arm3OriginalX, out arm3OriginalY);
			CleanVector(x, y, arm4OriginalX, arm4OriginalY, angle, 
				out arm4OriginalX, out arm4OriginalY);
			CleanVector(x, y, arm1InnerX, arm1InnerY, angle, 
				out arm1InnerX, out arm1InnerY);
			CleanVector(x, y, arm2InnerX, arm2InnerY, angle, 
				out arm2InnerX, out arm2InnerY);
			CleanVector(x, y, arm3InnerX, arm3InnerY, angle,
				out arm3InnerX, out arm3InnerY);
			CleanVector(x, y, arm4InnerX, arm4InnerY, angle, 
				out arm4InnerX, out arm4InnerY);
			CleanVector(x, y, arm5InnerX, arm5InnerY, angle, 
				out arm5InnerX, out arm5InnerY);
			CleanVector(x, y, arm6InnerX, arm6InnerY, angle, 
				out arm6InnerX, out arm6InnerY);
			CleanVector(x, y, arm7InnerX, arm7InnerY, angle, 
				out arm7InnerX, out arm7InnerY);
			CleanVector(x, y, arm8InnerX, arm8InnerY, angle, 
				out arm8InnerX, out arm8InnerY);

			// Walks the outline in a loop: a straight edge, then a corner through OrderDrive,
			// repeated four times, and it ends back at the first inner point.
			SelectActivity(stream, arm1InnerX, arm1InnerY);
			PublishEditor(stream, arm2InnerX, arm2InnerY);
			OrderDrive(stream, arm2OriginalX, arm2OriginalY, arm3InnerX, arm3InnerY);
			PublishEditor(stream, arm4InnerX, arm4InnerY);
			OrderDrive(stream, arm3OriginalX, arm3OriginalY, arm5InnerX, arm5InnerY);
			PublishEditor(stream, arm6InnerX, arm6InnerY);
			OrderDrive(stream, arm4OriginalX, arm4OriginalY, arm7InnerX, arm7InnerY);
			PublishEditor(stream, arm8InnerX, arm8InnerY);
			OrderDrive(stream, arm1OriginalX, arm1OriginalY, arm1InnerX, arm1InnerY);
		}

		/// <summary>
		/// Outlines a rectangle with curved corners. Note that dy comes from cornerWidth and dx
		/// from cornerHeight. Straight edges run between the "Original" points, and each corner is
		/// one Bézier curve whose controls are the "Modified" points. Everything is rotated about
		/// (x,y).
		/// </summary>
		internal static void AllocateMethod(Stream stream, double x, double y, double width, double height, double cornerWidth, double cornerHeight, double angle)
		{
			// Each control point sits 0.55 of the corner offset from the straight segment's end
			// toward the corner. Example: width 100 and cornerWidth 20 give dy 10, an edge end at
			// X 90, and a control point at X 95.5.
			double cornerPiece = 0.55;
			double dy = cornerWidth / 2;
			double dx = cornerHeight / 2;
			double point1OriginalX = x + dy;
			double point1OriginalY = y;
			double point2OriginalX = x + width - dy;
			double point2OriginalY = y;
			double point3OriginalX = x + width;
			double point3OriginalY = y + dx;
			double point4OriginalX = x + width;
			double point4OriginalY = y + height - dx;
			double point5OriginalX = x + width - dy;
			double point5OriginalY = y + height;
			double point6OriginalX = x + dy;
			double point6OriginalY = y + height;
			double point7OriginalX = x;
			double point7OriginalY = y + height - dx;
			double point8OriginalX = x;
			double point8OriginalY = y + dx;

			double point1ModifiedX = x + width - dy + cornerPiece * dy;
			double point1ModifiedY = y;
			double point2ModifiedX = x + width;
			double point2ModifiedY = y + dx - cornerPiece * dx;
			double point3ModifiedX = x + width;
			double point3ModifiedY = y + height - dx + cornerPiece * dx;
			double point4ModifiedX = x + width - dy + cornerPiece * dy;
			double point4ModifiedY = y + height;
			double point5ModifiedX = x + dy - cornerPiece * dy;
			double point5ModifiedY = y + height;
			double point6ModifiedX = x;
			double point6ModifiedY = y + height - dx + cornerPiece * dx;
			double point7ModifiedX = x;
			double point7ModifiedY = y + dx - cornerPiece * dx;
			double point8ModifiedX = x + dy - cornerPiece * dy;
			double point8ModifiedY = y;

			// This is a copy of the start point taken before rotation, so the last corner curve
			// ends where the outline began.
			double point9X = point1OriginalX;
			double point9Y = point1OriginalY;
			// First rotate extending points
			CleanVector(x, y, point1OriginalX, point1OriginalY, angle, 
				out point1OriginalX, out point1OriginalY);
			CleanVector(x, y, point2OriginalX, point2OriginalY, angle, 
				out point2OriginalX, out point2OriginalY);
			CleanVector(x, y, point1ModifiedX, point1ModifiedY, angle,
				out point1ModifiedX, out point1ModifiedY);
			CleanVector(x, y, point2ModifiedX, point2ModifiedY, angle,
				out point2ModifiedX, out point2ModifiedY);
			CleanVector(x, y, point3OriginalX, point3OriginalY, angle,
				out point3OriginalX, out point3OriginalY);
			CleanVector(x, y, point4OriginalX, point4OriginalY, angle,
				out point4OriginalX, out point4OriginalY);
			CleanVector(x, y, point3ModifiedX, point3ModifiedY, angle,
				out point3ModifiedX, out point3ModifiedY);
			CleanVector(x, y, point4ModifiedX, point4ModifiedY, angle,
				out point4ModifiedX, out point4ModifiedY);
			CleanVector(x, y, point5OriginalX, point5OriginalY, angle,
				out point5OriginalX, out point5OriginalY);
			CleanVector(x, y, point6OriginalX, point6OriginalY, angle,
				out point6OriginalX, out point6OriginalY);
			CleanVector(x, y, point5ModifiedX, point5ModifiedY, angle,
				out point5ModifiedX, out point5ModifiedY);
			CleanVector(x, y, point6ModifiedX, point6ModifiedY, angle,
				out point6ModifiedX, out point6ModifiedY);
			CleanVector(x, y, point7OriginalX, point7OriginalY, angle,
				out point7OriginalX, out point7OriginalY);
			CleanVector(x, y, point8OriginalX, point8OriginalY, angle,
				out point8OriginalX, out point8OriginalY);
			CleanVector(x, y, point7ModifiedX, point7ModifiedY, angle,
				out point7ModifiedX, out point7ModifiedY);
			CleanVector(x, y, point8ModifiedX, point8ModifiedY, angle,
				out point8ModifiedX, out point8ModifiedY);
			CleanVector(x, y, point9X, point9Y, angle,
				out point9X, out point9Y);

			// Emits one straight edge and then one corner curve per side, four times in all, and
			// finishes on point 9.
			SelectActivity(stream, point1OriginalX, point1OriginalY);
			PublishEditor(stream, point2OriginalX, point2OriginalY);
			ToggleBitmap(stream, point1ModifiedX, point1ModifiedY, point2ModifiedX,
				point2ModifiedY, point3OriginalX, point3OriginalY);
			PublishEditor(stream, point4OriginalX, point4OriginalY);
			ToggleBitmap(stream, point3ModifiedX, point3ModifiedY, point4ModifiedX,
				point4ModifiedY, point5OriginalX, point5OriginalY);
			PublishEditor(stream, point6OriginalX, point6OriginalY);
			ToggleBitmap(stream, point5ModifiedX, point5ModifiedY, point6ModifiedX,
				point6ModifiedY, point7OriginalX, point7OriginalY);
			PublishEditor(stream, point8OriginalX, point8OriginalY);
			ToggleBitmap(stream, point7ModifiedX, point7ModifiedY, point8ModifiedX,
				point8ModifiedY, point9X, point9Y);
		}

		/// <summary>
		/// points holds x,y pairs. It needs at least two values and an even count, or the indexing
		/// fails. The first pair starts the path, each later pair adds a vertex, and FreePage ends
		/// it.
		/// </summary>
		internal static void SaveProject(Stream stream, double[] points)
		{
			SelectActivity(stream, points[0], points[1]);
			for (int i = 2; i < points.Length; i += 2)
			{
				PublishEditor(stream, points[i], points[i + 1]);
			}
			FreePage(stream);
		}

		/// <summary>
		/// Writes each polygon as its own path, in array order.
		/// </summary>
		internal static void ChangeForm(Stream stream, double[][] polygons)
		{
			for (int i = 0; i < polygons.Length; i ++)
			{
				SaveProject(stream, polygons[i]);
			}
		}

		/// <summary>
		/// Approximates the ellipse inscribed in the box with four Bézier curves. Each control
		/// point sits 0.55 of the half-size from an axis end. Example: width 100 and height 50 give
		/// a start of (100,25) and first controls (100,38.75) and (77.5,50). All points are rotated
		/// about (x,y).
		/// </summary>
		internal static void UpdateMemory(Stream stream, double x, double y, double width, double height, double angle)
		{
			double cornerPiece = 0.55;
			double dy = width / 2;
			double dx = height / 2;

			double arm1Point1OriginalX = x + width;
			double arm1Point1OriginalY = y + dx;
			double arm1Point1ModifiedX = x + width;
			double arm1Point1ModifiedY = y + dx + cornerPiece * dx;
			double arm1Point2ModifiedX = x + dy + cornerPiece * dy;
			double arm1Point2ModifiedY = y + height;
			double arm1Point2OriginalX = x + dy;
			double arm1Point2OriginalY = y + height;

			double arm2Point1ModifiedX = x + dy - cornerPiece * dy;
			double arm2Point1ModifiedY = y + height;
			double arm2Point2ModifiedX = x;
			double arm2Point2ModifiedY = y + dx + cornerPiece * dx;
			double arm2Point2OriginalX = x;
			double arm2Point2OriginalY = y + dx;

			double arm3Point1ModifiedX = x;
			double arm3Point1ModifiedY = y + dx - cornerPiece * dx;
			double arm3Point2ModifiedX = x + dy - cornerPiece * dy;
			double arm3Point2ModifiedY = y;
			double arm3Point2OriginalX = x + dy;
			double arm3Point2OriginalY = y;

			double arm4Point1ModifiedX = x + dy + cornerPiece * dy;
			double arm4Point1ModifiedY = y;
			double arm4Point2ModifiedX = x + width;
			double arm4Point2ModifiedY = y + dx - cornerPiece * dx;
			double arm4Point2OriginalX = x + width;
			double arm4Point2OriginalY = y + dx;
            
            // First rotate points
			CleanVector(x, y, arm1Point1OriginalX, arm1Point1OriginalY, angle, 
				out arm1Point1OriginalX, out arm1Point1OriginalY);
			CleanVector(x, y, arm1Point1ModifiedX, arm1Point1ModifiedY, angle, 
				out arm1Point1ModifiedX, out arm1Point1ModifiedY);
			CleanVector(x, y, arm1Point2ModifiedX, arm1Point2ModifiedY, angle, 
				out arm1Point2ModifiedX, out arm1Point2ModifiedY);
			CleanVector(x, y, arm1Point2OriginalX, arm1Point2OriginalY, angle, 
				out arm1Point2OriginalX, out arm1Point2OriginalY);

			CleanVector(x, y, arm2Point1ModifiedX, arm2Point1ModifiedY, angle, 
				out arm2Point1ModifiedX, out arm2Point1ModifiedY);
			CleanVector(x, y, arm2Point2ModifiedX, arm2Point2ModifiedY, angle, 
				out arm2Point2ModifiedX, out arm2Point2ModifiedY);
			CleanVector(x, y, arm2Point2OriginalX, arm2Point2OriginalY, angle, 
				out arm2Point2OriginalX, out arm2Point2OriginalY);

			CleanVector(x, y, arm3Point1ModifiedX, arm3Point1ModifiedY, angle, 
				out arm3Point1ModifiedX, out arm3Point1ModifiedY);
			CleanVector(x, y, arm3Point2ModifiedX, arm3Point2ModifiedY, angle, 
				out arm3Point2ModifiedX, out arm3Point2ModifiedY);
			CleanVector(x, y, arm3Point2OriginalX, arm3Point2OriginalY, angle, 
				out arm3Point2OriginalX, out arm3Point2OriginalY);

			CleanVector(x, y, arm4Point1ModifiedX, arm4Point1ModifiedY, 
				angle, out arm4Point1ModifiedX, out arm4Point1ModifiedY);
			CleanVector(x, y, arm4Point2ModifiedX, arm4Point2ModifiedY, 
				angle, out arm4Point2ModifiedX, out arm4Point2ModifiedY);
			CleanVector(x, y, arm4Point2OriginalX, arm4Point2OriginalY, 
				angle, out arm4Point2OriginalX, out arm4Point2OriginalY);

			// The fourth curve ends at the same point the path started from. No FreePage call
			// follows.
			SelectActivity(stream, arm1Point1OriginalX, arm1Point1OriginalY);
			ToggleBitmap(stream, arm1Point1ModifiedX, arm1Point1ModifiedY, arm1Point2ModifiedX, 
				arm1Point2ModifiedY, arm1Point2OriginalX, arm1Point2OriginalY);
			ToggleBitmap(stream, arm2Point1ModifiedX, arm2Point1ModifiedY, arm2Point2ModifiedX, 
				arm2Point2ModifiedY, arm2Point2OriginalX, arm2Point2OriginalY);
			ToggleBitmap(stream, arm3Point1ModifiedX, arm3Point1ModifiedY, arm3Point2ModifiedX, 
				arm3Point2ModifiedY, arm3Point2OriginalX, arm3Point2OriginalY);
			ToggleBitmap(stream, arm4Point1ModifiedX, arm4Point1ModifiedY, arm4Point2ModifiedX, 
				arm4Point2ModifiedY, arm4Point2OriginalX, arm4Point2OriginalY);

		}

		/// <summary>
		/// Writes an elliptical arc split the same way as LoadBookmark, with every point rotated
		/// about (x,y) by angle. mode picks how the arc starts and whether FreePage ends it.
		/// </summary>
		internal static void ClearControl(Stream stream, double x, double y, double width,
			double height, double startAngle, double sweepAngle, double angle, int mode, bool continuePath)
		{
			double angleCorrect;
			int subDivisions;
			if (Math.Abs(sweepAngle) <= 90)
			{
				angleCorrect = sweepAngle;
				subDivisions = 1;
			}
			else
			{
				subDivisions = (int)System.Math.Ceiling(System.Math.Abs(sweepAngle) / (double)90);
				angleCorrect = (double)sweepAngle / (double)subDivisions;
			}
			double a = width / 2;
			double b = height / 2;
			double __angle = (double)(angleCorrect * Math.PI / 360);
			double sigma = (double)Math.Abs(4 * (1.0 - Math.Cos(__angle))
					/ 3 / Math.Sin(__angle));
			bool flag = true;
			for (int i = 0; i < subDivisions; i++)
			{
				double centerX = x + width / 2;
				double centerY = y + height / 2;
				double alfa = (startAngle + i * angleCorrect) * System.Math.PI / 180;
				double betta = (startAngle + (i + 1) * angleCorrect) * System.Math.PI / 180;
				double cosBegin = (double)Math.Cos(alfa);
				double cosEnd = (double)Math.Cos(betta);
				double sinBegin = (double)Math.Sin(alfa);
				double sinEnd = (double)Math.Sin(betta);
				double[] controls = null;
				if (angleCorrect > 0)
				{
					controls = new double[] {
						centerX + a * cosBegin, 
						centerY - b * sinBegin,
						centerX + a * (cosBegin - sigma * sinBegin),
						centerY - b * (sinBegin + sigma * cosBegin),
						centerX + a * (cosEnd + sigma * sinEnd),
						centerY - b * (sinEnd - sigma * cosEnd),
						centerX + a * cosEnd,
						centerY - b * sinEnd
					};
				}
				else
				{
					controls = new double[]{
						centerX + a * cosBegin,
						centerY - b * sinBegin,
						centerX + a * (cosBegin + sigma * sinBegin),
						centerY - b * (sinBegin - sigma * cosBegin),
						centerX + a * (cosEnd - sigma * sinEnd),
						centerY - b * (sinEnd + sigma * cosEnd),
						centerX + a * cosEnd,
						centerY - b * sinEnd
					};
				}
				// The center is rotated too, because mode 1 starts the path there.
				CleanVector(x, y, centerX, centerY, angle, 
					out centerX, out centerY);
				CleanVector(x, y, controls[0], controls[1], 
					angle, out controls[0], out controls[1]);
				CleanVector(x, y, controls[2], controls[3], 
					angle, out controls[2], out controls[3]);
				CleanVector(x, y, controls[4], controls[5], 
					angle, out controls[4], out controls[5]);
				CleanVector(x, y, controls[6], controls[7], 
					angle, out controls[6], out controls[7]);

				// The start of the path is written only before the first segment. Later segments
				// continue from the previous end point.
				if (flag)
				{
					// Modes 0, 2 and 3 start at the arc's first point. Mode 3 with continuePath
					// joins that point to the existing path with PublishEditor instead. Mode 1
					// starts at the center and then adds a segment to the arc start. Any other
					// mode writes curves with no start point.
					switch(mode)
					{
						case 0:
						case 2:
						case 3:
							if (mode == 3 && continuePath)
							{
								PublishEditor(stream, controls[0], controls[1]);
							}
							else
							{
								SelectActivity(stream, controls[0], controls[1]);
							}
							break;
						case 1:
							SelectActivity(stream, centerX, centerY);
							PublishEditor(stream, controls[0], controls[1]);
							break;
					}
					flag = false;
				}
				ToggleBitmap(stream, controls[2], controls[3], 
					controls[4], controls[5], controls[6], controls[7]);
			}
			// && binds tighter than ||, so FreePage runs for modes 1 and 2, and for mode 3 only
			// when continuePath is set.
			if (mode == 1 || mode == 2 
				|| mode == 3 && continuePath)
			{
				FreePage(stream);
			}
		}

		/// <summary>
		/// Writes a start point followed by a single three-point curve, with no closing token.
		/// </summary>
		internal static void ListStub(Stream stream, double x, double y, double x1, double y1, double x2, double y2, double x3, double y3)
		{
			SelectActivity(stream, x, y);
			ToggleBitmap(stream, x1, y1, 
				x2, y2, x3, y3);
		}

		/// <summary>
		/// points holds a start pair followed by groups of six values, one curve each. The length
		/// must be 2 + 6k for the indexing to stay in range.
		/// </summary>
		internal static void DisconnectCondition(Stream stream, double[] points)
		{
			SelectActivity(stream, points[0], points[1]);
			for (int i = 2; i < points.Length; i += 6)
			{
				ToggleBitmap(stream, points[i], points[i + 1], 
					points[i + 2], points[i + 3], points[i + 4], points[i + 5]);
			}
			FreePage(stream);
		}

		/// <summary>
		/// Writes a placement for the named object: an origin-and-rotation matrix, then a
		/// scale-and-flip matrix, then the name with its token. The origin corner depends on
		/// directionX and directionY.
		/// </summary>
		internal static void ReduceDeployment(Stream stream, string name, double x, double y,
			double width, double height, double angle, double scaleX, double scaleY, int directionY, 
			int directionX, bool resetColors)
		{			
			// The angle is negated once here. The CleanVector calls below pass -angle, which is
			// the caller's original value.
			angle = -angle;
			double sin = Math.Sin(Math.PI * angle / 180);
			double cos = Math.Cos(Math.PI * angle / 180);
			// The default origin is (x, y+height) rotated about (x,y). Example: angle 0 gives sin
			// 0 and cos 1, so the origin is (x, y+height).
			double originX = x - height * sin;
			double originY = y + height * cos;
			// When both directions are -1, the origin is the rotated (x+width, y). When only
			// directionY is -1, it is (x,y). When only directionX is -1, it is the rotated
			// (x+width, y+height).
			if (directionY == -1 && directionX == -1)
			{
				CleanVector(x, y, x + width, y,
					-angle, out originX, out originY);
			}
			else
				if(directionY == -1)
				{
					originX = x;
					originY = y;
				}
				else
					if (directionX == -1)
					{
						CleanVector(x, y, x + width, y + height,
							-angle, out originX, out originY);
					}
			BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24918));//Go to region beginning
			// Writes a name and a gray color with one zero component through both color helpers
			// before the matrices.
			if (resetColors)
			{
				PrintContext(stream, FileAttribute.DisablePackage(14045));
				InsertProcess(stream, new PDFGrayColorSpace(), new double[1], 0, 1);
				JoinPlugin(stream, FileAttribute.DisablePackage(14045));
				EnableReference(stream, new PDFGrayColorSpace(), new double[1], 0, 1);
			}
			//Rotate matrix
            BuilderType.FindConnection(stream, new double[] { cos, sin, -sin, cos, originX, originY });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24722));//Concat matrix
			//Apply scale and flip transforms
            BuilderType.FindConnection(stream, new double[] { scaleX * directionX, 0, 0, -scaleY * directionY, 0, 0 });
            // In the scale matrix written just before this, directionY 1 gives a negated Y scale
            // and -1 a positive one. directionX multiplies the X scale unchanged.
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(24722));//Concat matrix
			BuilderType.DisablePackage(stream, name + FileAttribute.DisablePackage(25057));//xobject
		}

		/// <summary>
		/// The order is fixed: placement and rotation, then the name with size, then the raw data,
		/// then the closing token.
		/// </summary>
		internal static void AttachControl(Stream stream, byte[] data, string name, double size,
			int index, double value, double x, double y, double angle)
		{
			AddDrive(stream, index, value, x, y, angle);
			ExitDomain(stream, name, size);
			NavigateRegistry(stream, data);
			DeleteDevice(stream);
        }

		/// <summary>
		/// The matrix {cos, sin, sin, -cos, x, y} has determinant -1, so it rotates and mirrors in
		/// a single step. RebuildContext then writes value after the index token.
		/// </summary>
		internal static void AddDrive(Stream stream, int index, double value, double x, double y, double angle)
		{
			angle = -angle;
			double sin = Math.Sin(Math.PI * angle / 180);
			double cos = Math.Cos(Math.PI * angle / 180);
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25070));//Move to the origin (begin of inner bounding box)
            BuilderType.FindConnection(stream, new double[] { cos, sin, sin, -cos, x, y });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25077));//Apply rotation and flipping transform
            BuilderType.DisablePackage(stream, index.ToString() + FileAttribute.DisablePackage(25084));//Draw group
			RebuildContext(stream, value);			
		}

		/// <summary>
		/// Writes the value as a long through ReduceStore, so it stays an integer operand instead
		/// of the double used elsewhere.
		/// </summary>
		internal static void InsertBuilder(Stream stream, int value)
		{
            BuilderType.ReduceStore(stream, new long[] { value });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25093));
		}

		/// <summary>
		/// Writes one opening byte, then the caller's bytes unchanged, then a closing token. data
		/// must be non-null.
		/// </summary>
		internal static void NavigateRegistry(Stream stream, byte[] data)
		{
			stream.WriteByte(91);
			stream.Write(data, 0, data.Length);
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25100));
		}

		internal static void SplitAssembly(Stream stream, double value)
		{
            BuilderType.FindConnection(stream, new double[] { value });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25111));
		}

		internal static void FormatMethod(Stream stream, double first, double second)
		{
            BuilderType.FindConnection(stream, new double[] { first, second });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25118));
		}

		/// <summary>
		/// The name, with the suffix also used by JoinDrive, comes before the size operand and the
		/// token.
		/// </summary>
		internal static void ExitDomain(Stream stream, string name, double size)
		{
            BuilderType.DisablePackage(stream, name + FileAttribute.DisablePackage(17324));
            BuilderType.FindConnection(stream, new double[] { size });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25125));
		}

		internal static void DeleteDevice(Stream stream)
		{
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25132));
		}

		internal static void RebuildContext(Stream stream, double value)
		{
            BuilderType.FindConnection(stream, new double[] { value });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25139));
		}

        internal static void CheckDrive(Stream stream, double value)
        {
            BuilderType.FindConnection(stream, new double[] { value });
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25146));
        }

        /// <summary>
        /// The name is first passed through MemoryOptions.ListBuilder, with a flag for whether it
        /// starts with a fixed prefix. The result is then written before the token.
        /// </summary>
        internal static void ReduceDirectory(Stream stream, string name)
        {
            string _line = MemoryOptions.ListBuilder(name, name.StartsWith(FileAttribute.DisablePackage(177)));
            BuilderType.DisablePackage(stream, _line + FileAttribute.DisablePackage(25153));
		}

        /// <summary>
        /// Writes the converted name, then serializes the dictionary into the same stream through a
        /// ResourceInfo built on it, then the closing token. The dictionary text therefore lands
        /// between the two.
        /// </summary>
        internal static void ReduceDirectory(Stream stream, string name, PDFCosDictionary dictionary)
        {

            string _line = MemoryOptions.ListBuilder(name, name.StartsWith(FileAttribute.DisablePackage(177)));
            BuilderType.DisablePackage(stream, _line + FileAttribute.DisablePackage(17324));
 
            ResourceInfo info = new ResourceInfo(0, stream, new PathQueue(), false);
            dictionary.SelectActivity(info, 0L);
            BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25164));
		}

        /// <summary>
        /// Places value between an opening token and the same closing token used by the dictionary
        /// overload above.
        /// </summary>
        internal static void RebuildSymbol(Stream stream, string value)
		{
			BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25175) + value + FileAttribute.DisablePackage(25164));
		}

		internal static void GenerateDeployment(Stream stream)
		{
			BuilderType.DisablePackage(stream, FileAttribute.DisablePackage(25184));
		}
	}
}
