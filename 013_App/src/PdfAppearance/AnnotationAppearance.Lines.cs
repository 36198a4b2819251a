/*
 * Builds PDF form XObjects that draw line annotations and named note icons. For a line,
 * CreateLineAppearance reads the annotation dictionary (/CA, /BS, /IC, /L, /Rect, /LE) and maps
 * the endpoints into the form's own box. It then gets a four-letter direction code from
 * GetLineOrientationCode and writes start endings, the segment and end endings into one content
 * stream. The ending helpers return bare path fragments with no paint operator, so one operator at
 * the end paints them together with the line. CreateIconAppearance wraps a named icon string in a
 * similar form, and numbers formatted here use the invariant culture.
 */
using System;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System.Globalization;
using GARSALIX.Components.PDFRender4NET;

namespace PdfAppearance
{
	internal partial class AnnotationAppearance
	{
		/// <summary>
		/// Returns a form XObject whose stream holds an optional opacity state, stroke and fill
		/// colors, the line width, the ending shapes and the line itself, in that order. The
		/// iconName parameter is not read here. The width and height describe the annotation box
		/// before rotation, and rotation is matched only against the exact values listed in the
		/// switches below.
		/// </summary>
		private static PDFCosObject CreateLineAppearance(PDFDictionary annotation, string iconName, double[] color, double width, double height, int rotation)
		{
			PDFCosObject form = new PDFCosObject();
			form.Dictionary.SetNameValue("/Type", "/XObject");
			form.Dictionary.SetNameValue("/Subtype", "/Form");
			form.Dictionary.SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			// /CA defaults to 1.0, which is fully opaque and adds no graphics state.
			double opacity = annotation.GetReal("/CA", 1.0);
			string graphicsState = "";
			// Only values in [0, 1) get an ExtGState; 1.0 and out-of-range values such as 1.5 or
			// -0.2 leave the stream with no gs operator. The same opacity goes into /CA and /ca,
			// so strokes and fills fade alike, and the state is registered under the resource name
			// /Opacity that the gs line refers to.
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.Dictionary.SetNameValue("/Type", "/ExtGState");
				extGState.Dictionary.SetReal("/CA", opacity);
				extGState.Dictionary.SetReal("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary();
				extGStates["/Opacity"] = extGState;
				resources["/ExtGState"] = extGStates;
				graphicsState = "/Opacity gs\r\n";
			}
			form.Dictionary.SetDictionary("/Resources", resources);
			// For quarter turns the box's sides swap, so a 200 x 50 annotation rotated by 90 gets
			// the box [0 0 50 200]. The matrix from GetRotationMatrix is then built from this
			// swapped box.
			switch (rotation)
			{
			case 90:
			case 270:
			case -90:
			case -270:
			{
				double swap = width;
				width = height;
				height = swap;
				break;
			}
			}
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				width,
				height
			};
			form.Dictionary.SetNumberArray("/BBox", bbox);
			double[] matrix = GetRotationMatrix(bbox, rotation);
			form.Dictionary.SetNumberArray("/Matrix", matrix);
			FormatColorOperator(color);
			// With no /BS dictionary or no /W entry, the width is 1.
			double lineWidth = 1.0;
			PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				lineWidth = borderStyle.GetReal("/W", 1.0);
			}
			// The paint operator starts empty and is upgraded as colors are found. Stroke only
			// gives "S", stroke and interior together give "B", interior only gives "f", and
			// neither gives an empty string, so the stream ends with a bare newline.
			string paintOperator = "";
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(graphicsState);
			// Stroking needs both a non-empty color and a positive width. The formatter's text is
			// uppercased for the stroke color, while the interior color below uses it unchanged.
			if (color != null && color.Length > 0 && lineWidth > 0.0)
			{
				stringBuilder.Append(FormatColorOperator(color).ToUpperInvariant() + "\n");
				paintOperator = "S";
			}
			// /IC is read only when it is a PDF array; any other type counts as no interior color.
			double[] interiorColor = null;
			PDFArray interiorArray = annotation["/IC"] as PDFArray;
			if (interiorArray != null)
			{
				interiorColor = interiorArray.ToDoubleArray();
			}
			if (interiorColor != null && interiorColor.Length > 0)
			{
				stringBuilder.Append(FormatColorOperator(interiorColor) + "\n");
				if (paintOperator == "S")
				{
					paintOperator = "B";
				}
				else
				{
					paintOperator = "f";
				}
			}
			// With a width of zero or less, no geometry is written at all; only colors and the
			// paint operator remain.
			if (lineWidth > 0.0)
			{
				stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[]
				{
					lineWidth
				});
				// /L holds x1 y1 x2 y2 in page space. Whenever /L is present, /Rect must also be
				// an array, because it is dereferenced without a check.
				double[] line = null;
				PDFArray lineArray = annotation["/L"] as PDFArray;
				if (lineArray != null)
				{
					double[] rect = (annotation["/Rect"] as PDFArray).ToDoubleArray();
					line = lineArray.ToDoubleArray();
					double x1 = 0.0;
					double y1 = 0.0;
					double x2 = 0.0;
					double y2 = 0.0;
					// Moves the page-space endpoints into the form box, using the same rotation
					// cases as GetLineOrientationCode. With rotation 0, /Rect [100 200 300 250]
					// and /L [110 210 290 240] give [10 10 190 40]. With 90, the same input gives
					// x1 = 210 - 200 = 10 and y1 = 300 - 110 = 190. Any rotation not listed leaves
					// all four values at zero.
					switch (rotation)
					{
					case -270:
					case 90:
						x1 = line[1] - rect[1];
						y1 = rect[2] - line[0];
						x2 = line[3] - rect[1];
						y2 = rect[2] - line[2];
						break;
					case -180:
					case 180:
						x1 = rect[2] - line[0];
						y1 = rect[3] - line[1];
						x2 = rect[2] - line[2];
						y2 = rect[3] - line[3];
						break;
					case -90:
					case 270:
						x1 = rect[3] - line[1];
						y1 = line[0] - rect[0];
						x2 = rect[3] - line[3];
						y2 = line[2] - rect[0];
						break;
					case 0:
						x1 = line[0] - rect[0];
						y1 = line[1] - rect[1];
						x2 = line[2] - rect[0];
						y2 = line[3] - rect[1];
						break;
					}
					line[0] = x1;
					line[1] = y1;
					line[2] = x2;
					line[3] = y2;
				}
				else
				{
					// Without /L, the line runs diagonally across the whole box, from the origin
					// to (width, height).
					line = new double[]
					{
						0.0,
						0.0,
						width,
						height
					};
				}
				// Rotation 0 is passed because the coordinates are already in form space. For [10
				// 10 190 40], x and y both grow, so the result is "BLTR". The first two letters
				// ("BL") orient the start arrow and the last two ("TR") orient the end arrow.
				string orientation = GetLineOrientationCode(line, 0);
				string startEnding = "";
				string endEnding = "";
				// /LE needs at least two entries; a shorter or missing array leaves both endings
				// empty, and no ending shapes are drawn.
				PDFArray endings = annotation["/LE"] as PDFArray;
				if (endings != null && endings.Length >= 2)
				{
					startEnding = endings[0].ToString();
					endEnding = endings[1].ToString();
				}
				// Start endings are placed at (line[0], line[1]) and written before the segment.
				// Names other than the five compared here add nothing.
				if (startEnding == "/Square")
				{
					string ending = BuildSquareEnding(line[0], line[1], lineWidth);
					stringBuilder.Append(ending);
				}
				else if (startEnding == "/Diamond")
				{
					string ending = BuildDiamondEnding(line[0], line[1], lineWidth);
					stringBuilder.Append(ending);
				}
				else if (startEnding == "/Circle")
				{
					string ending = BuildCircleEnding(line[0], line[1], lineWidth);
					stringBuilder.Append(ending);
				}
				else if (startEnding == "/OpenArrow")
				{
					string ending = BuildArrowEnding(line[0], line[1], line[2], line[3], lineWidth, orientation.Substring(0, 2), false);
					stringBuilder.Append(ending);
				}
				else if (startEnding == "/ClosedArrow")
				{
					string ending = BuildArrowEnding(line[0], line[1], line[2], line[3], lineWidth, orientation.Substring(0, 2), true);
					stringBuilder.Append(ending);
				}
				// orientation, lineWidth and both ending names are passed, but BuildLinePath uses
				// only the four coordinates.
				string path = BuildLinePath(orientation, line, lineWidth, startEnding, endEnding);
				stringBuilder.Append(path);
				// End endings are placed at (line[2], line[3]) and written after the segment, so
				// every shape shares the single paint operator written below.
				if (endEnding == "/Square")
				{
					string ending = BuildSquareEnding(line[2], line[3], lineWidth);
					stringBuilder.Append(ending);
				}
				else if (endEnding == "/Diamond")
				{
					string ending = BuildDiamondEnding(line[2], line[3], lineWidth);
					stringBuilder.Append(ending);
				}
				else if (endEnding == "/Circle")
				{
					string ending = BuildCircleEnding(line[2], line[3], lineWidth);
					stringBuilder.Append(ending);
				}
				else if (endEnding == "/OpenArrow")
				{
					// Arrows always get both endpoints, because the head's angle comes from the
					// whole line. The half of the orientation code decides which corner of the
					// line's bounding box the tip sits on.
					string ending = BuildArrowEnding(line[0], line[1], line[2], line[3], lineWidth, orientation.Substring(2, 2), false);
					stringBuilder.Append(ending);
				}
				else if (endEnding == "/ClosedArrow")
				{
					string ending = BuildArrowEnding(line[0], line[1], line[2], line[3], lineWidth, orientation.Substring(2, 2), true);
					stringBuilder.Append(ending);
				}
			}
			// This is the only paint operator, so the line and all ending shapes are stroked or
			// filled together.
			stringBuilder.Append(paintOperator + "\n");
			// ASCII encoding is enough because every piece is built from operators, names and
			// invariant-culture numbers.
			form.Stream = Encoding.ASCII.GetBytes(stringBuilder.ToString());
			return form;
		}

		/// <summary>
		/// Builds a four-character code that interleaves the vertical and horizontal directions,
		/// with a space for an axis on which both ends are equal. A horizontal line at rotation 0
		/// gives " L R", and a vertical line going upward gives "B T ". Callers split the code into
		/// two-character halves for the start and end arrows. A rotation not listed falls back to
		/// "LR" and "BT", which gives "BLTR".
		/// </summary>
		internal static string GetLineOrientationCode(double[] line, int rotation)
		{
			string horizontal = "LR";
			string vertical = "BT";
			// Each rotation case reads the axes the way the matching coordinate mapping in
			// CreateLineAppearance does. For 90 and 270 the x and y inputs trade roles, and 180
			// and 270 reverse the sense of a comparison.
			switch (rotation)
			{
			case -270:
			case 90:
				if (line[3] > line[1])
				{
					horizontal = "LR";
				}
				else if (line[3] < line[1])
				{
					horizontal = "RL";
				}
				else
				{
					horizontal = "  ";
				}
				if (line[2] > line[0])
				{
					vertical = "TB";
				}
				else if (line[2] < line[0])
				{
					vertical = "BT";
				}
				else
				{
					vertical = "  ";
				}
				break;
			case -180:
			case 180:
				if (line[2] > line[0])
				{
					horizontal = "RL";
				}
				else if (line[2] < line[0])
				{
					horizontal = "LR";
				}
				else
				{
					horizontal = "  ";
				}
				if (line[3] > line[1])
				{
					vertical = "TB";
				}
				else if (line[3] < line[1])
				{
					vertical = "BT";
				}
				else
				{
					vertical = "  ";
				}
				break;
			case -90:
			case 270:
				if (line[3] > line[1])
				{
					horizontal = "RL";
				}
				else if (line[3] < line[1])
				{
					horizontal = "LR";
				}
				else
				{
					horizontal = "  ";
				}
				if (line[2] > line[0])
				{
					vertical = "BT";
				}
				else if (line[2] < line[0])
				{
					vertical = "TB";
				}
				else
				{
					vertical = "  ";
				}
				break;
			case 0:
				if (line[2] > line[0])
				{
					horizontal = "LR";
				}
				else if (line[2] < line[0])
				{
					horizontal = "RL";
				}
				else
				{
					horizontal = "  ";
				}
				if (line[3] > line[1])
				{
					vertical = "BT";
				}
				else if (line[3] < line[1])
				{
					vertical = "TB";
				}
				else
				{
					vertical = "  ";
				}
				break;
			}
			// Interleaving lets Substring(0, 2) return the start corner, such as "BL", and
			// Substring(2, 2) return the end corner, such as "TR".
			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}", new object[]
			{
				vertical[0],
				horizontal[0],
				vertical[1],
				horizontal[1]
			});
		}

		/// <summary>
		/// Emits a single move and line-to from (line[0], line[1]) to (line[2], line[3]), with up
		/// to five decimals and trailing zeros dropped, so 1.50 prints as 1.5.
		/// </summary>
		private static string BuildLinePath(string orientation, double[] line, double lineWidth, string startEnding, string endEnding)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
			{
				line[0],
				line[1],
				line[2],
				line[3]
			});
		}

		/// <summary>
		/// Writes a square centered on (x, y) with side lineWidth * SizeFactor. It uses the re
		/// operator, so no h is needed to close it.
		/// </summary>
		private static string BuildSquareEnding(double x, double y, double lineWidth)
		{
			double size = lineWidth * SizeFactor;
			return string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re ", new object[]
			{
				x - size / 2.0,
				y - size / 2.0,
				size,
				size
			});
		}

		/// <summary>
		/// Writes a closed five-point diamond of half-diagonal size next to the named corner of a
		/// width x height box. The box is inset by half the line width, so a stroke stays inside
		/// the box. For "TL" the diamond's center is (size + lineWidth/2, height - lineWidth/2 -
		/// size). Any other corner name returns an empty string.
		/// </summary>
		private static string BuildCornerBrackets(double width, double height, double lineWidth, string corner)
		{
			double size = lineWidth * SizeFactor;
			string result = "";
			if (!(corner == "TL"))
			{
				if (!(corner == "TR"))
				{
					if (!(corner == "BR"))
					{
						if (corner == "BL")
						{
							result = string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6:0.#####} {7:0.#####} l {8:0.#####} {9:0.#####} l ", new object[]
							{
								size + lineWidth / 2.0,
								2.0 * size + lineWidth / 2.0,
								size * 2.0,
								size + lineWidth / 2.0,
								size + lineWidth / 2.0,
								lineWidth / 2.0,
								lineWidth / 2.0,
								size + lineWidth / 2.0,
								size + lineWidth / 2.0,
								2.0 * size + lineWidth / 2.0
							});
						}
					}
					else
					{
						result = string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6:0.#####} {7:0.#####} l {8:0.#####} {9:0.#####} l ", new object[]
						{
							width - size - lineWidth / 2.0,
							2.0 * size + lineWidth / 2.0,
							width - lineWidth / 2.0,
							size + lineWidth / 2.0,
							width - size - lineWidth / 2.0,
							lineWidth / 2.0,
							width - 2.0 * size - lineWidth / 2.0,
							size + lineWidth / 2.0,
							width - size - lineWidth / 2.0,
							2.0 * size + lineWidth / 2.0
						});
					}
				}
				else
				{
					result = string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6:0.#####} {7:0.#####} l {8:0.#####} {9:0.#####} l ", new object[]
					{
						width - size - lineWidth / 2.0,
						height - lineWidth / 2.0,
						width - lineWidth / 2.0,
						height - lineWidth / 2.0 - size,
						width - size - lineWidth / 2.0,
						height - lineWidth / 2.0 - 2.0 * size,
						width - 2.0 * size - lineWidth / 2.0,
						height - lineWidth / 2.0 - size,
						width - size - lineWidth / 2.0,
						height - lineWidth / 2.0
					});
				}
			}
			else
			{
				result = string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6:0.#####} {7:0.#####} l {8:0.#####} {9:0.#####} l ", new object[]
				{
					size + lineWidth / 2.0,
					height - lineWidth / 2.0,
					size * 2.0,
					height - lineWidth / 2.0 - size,
					size + lineWidth / 2.0,
					height - lineWidth / 2.0 - 2.0 * size,
					lineWidth / 2.0,
					height - lineWidth / 2.0 - size,
					size + lineWidth / 2.0,
					height - lineWidth / 2.0
				});
			}
			return result;
		}

		/// <summary>
		/// Writes a diamond centered on (x, y) by visiting left, top, right and bottom points, each
		/// size/2 from the center, then closing with h.
		/// </summary>
		private static string BuildDiamondEnding(double x, double y, double lineWidth)
		{
			double size = lineWidth * SizeFactor;
			return string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6:0.#####} {7:0.#####} l h ", new object[]
			{
				x - size / 2.0,
				y,
				x,
				y + size / 2.0,
				x + size / 2.0,
				y,
				x,
				y - size / 2.0
			});
		}

		/// <summary>
		/// Converts the centered point into the top-left corner BuildEllipsePath expects. For a
		/// size of 6 at (10, 10), it passes left 7 and top 13, and the center comes back out as
		/// (10, 10) with radius 3.
		/// </summary>
		private static string BuildCircleEnding(double x, double y, double lineWidth)
		{
			double size = lineWidth * SizeFactor;
			return BuildEllipsePath(x - size / 2.0, y + size / 2.0, size, size);
		}

		/// <summary>
		/// Takes a top-left corner in a y-up space, so the center lies height/2 below top. It draws
		/// four cubic curves counterclockwise from the rightmost point and returns there, with no h
		/// and no paint operator. Coordinates here keep four decimals rather than five.
		/// </summary>
		private static string BuildEllipsePath(double left, double top, double width, double height)
		{
			StringBuilder stringBuilder = new StringBuilder(64);
			// This factor places each Bézier control point along the tangent so that a
			// quarter-ellipse is approximated by one cubic curve.
			double kappa = 0.552299976348877;
			double centerX = left + width / 2.0;
			double centerY = top - height / 2.0;
			double radiusX = width / 2.0;
			double radiusY = height / 2.0;
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m\n", new object[]
			{
				centerX + radiusX,
				centerY
			});
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", new object[]
			{
				centerX + radiusX,
				centerY + radiusY * kappa,
				centerX + radiusX * kappa,
				centerY + radiusY,
				centerX,
				centerY + radiusY
			});
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", new object[]
			{
				centerX - radiusX * kappa,
				centerY + radiusY,
				centerX - radiusX,
				centerY + radiusY * kappa,
				centerX - radiusX,
				centerY
			});
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", new object[]
			{
				centerX - radiusX,
				centerY - radiusY * kappa,
				centerX - radiusX * kappa,
				centerY - radiusY,
				centerX,
				centerY - radiusY
			});
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} {4:0.####} {5:0.####} c\n", new object[]
			{
				centerX + radiusX * kappa,
				centerY - radiusY,
				centerX + radiusX,
				centerY - radiusY * kappa,
				centerX + radiusX,
				centerY
			});
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Returns an open or closed V shape whose tip sits on one corner, or one edge midpoint, of
		/// the line's bounding box. The wings trail back along the line. Results are offset by left
		/// and bottom, so all geometry is first worked out relative to the box's lower-left corner.
		/// </summary>
		private static string BuildArrowEnding(double x1, double y1, double x2, double y2, double lineWidth, string direction, bool closed)
		{
			// headAngle is the half-angle of the head in degrees, and the head length grows with
			// the line width.
			double headAngle = 25.0;
			double headLength = lineWidth * SizeFactor * 1.5;
			string closePath = closed ? "h " : "";
			// Only the sizes of dx and dy matter; which corner holds the tip comes from direction,
			// not from the sign of the line.
			double dx = Math.Abs(x2 - x1);
			double dy = Math.Abs(y2 - y1);
			double left = Math.Min(x1, x2);
			double bottom = Math.Min(y1, y2);
			// 57.2957... converts radians to degrees. angleX is the line's angle from vertical and
			// angleY its angle from horizontal. Dividing by a zero dy or dx gives an infinite
			// ratio, so a horizontal line yields angleX = 90 and angleY = 0.
			double angleX = Math.Atan(dx / dy) * 57.295779513082323;
			double angleY = Math.Atan(dy / dx) * 57.295779513082323;
			double wing1X = 0.0;
			double wing1Y = 0.0;
			double tipX = 0.0;
			double tipY = 0.0;
			double wing2X = 0.0;
			double wing2Y = 0.0;
			// Subtracting the half-angle turns each axis angle into the angle of one wing. For a
			// 45-degree line both become 20, so the wings lie 20 and 70 degrees from the
			// horizontal, 25 degrees either side of the line.
			angleX -= headAngle;
			angleY -= headAngle;
			if (direction != null)
			{
				int length = direction.Length;
				if (length == 2)
				{
					char c = direction[0];
					if (c == 'B')
					{
						// For "BR" the tip is the bottom-right corner (left + dx, bottom). Both
						// wings step left and upward from it, the first by headLength along the
						// 20-degree-from-vertical angle in the 45-degree example and the second
						// along the angleY direction.
						if (direction == "BR")
						{
							wing1X = dx - headLength * Math.Sin(angleX * 3.1415926535897931 / 180.0) + left;
							wing1Y = headLength * Math.Cos(angleX * 3.1415926535897931 / 180.0) + bottom;
							tipX = dx + left;
							tipY = 0.0 + bottom;
							wing2X = dx - headLength * Math.Cos(angleY * 3.1415926535897931 / 180.0) + left;
							wing2Y = headLength * Math.Sin(angleY * 3.1415926535897931 / 180.0) + bottom;
						}
						else if (direction == "BL")
						{
							wing1X = headLength * Math.Sin(angleX * 3.1415926535897931 / 180.0) + left;
							wing1Y = headLength * Math.Cos(angleX * 3.1415926535897931 / 180.0) + bottom;
							tipX = 0.0 + left;
							tipY = 0.0 + bottom;
							wing2X = headLength * Math.Cos(angleY * 3.1415926535897931 / 180.0) + left;
							wing2Y = headLength * Math.Sin(angleY * 3.1415926535897931 / 180.0) + bottom;
						}
						else if (direction == "B ")
						{
							// For a vertical line, dx is zero, so the tip sits at the bottom
							// edge's midpoint and the wings open at plus and minus headAngle
							// around vertical.
							wing1X = dx / 2.0 - headLength * Math.Sin(headAngle * 3.1415926535897931 / 180.0) + left;
							wing1Y = headLength * Math.Cos(headAngle * 3.1415926535897931 / 180.0) + bottom;
							tipX = dx / 2.0 + left;
							tipY = 0.0 + bottom;
							wing2X = dx / 2.0 + headLength * Math.Sin(headAngle * 3.1415926535897931 / 180.0) + left;
							wing2Y = headLength * Math.Cos(headAngle * 3.1415926535897931 / 180.0) + bottom;
						}
					}
					else if (c == ' ')
					{
						if (direction == " L")
						{
							// For a horizontal line, the tip sits at mid-height on the left edge
							// and the wings open at plus and minus headAngle around horizontal. An
							// unknown direction code leaves every point at zero.
							wing1X = headLength * Math.Cos(headAngle * 3.1415926535897931 / 180.0) + left;
							wing1Y = dy / 2.0 + headLength * Math.Sin(headAngle * 3.1415926535897931 / 180.0) + bottom;
							tipX = 0.0 + left;
							tipY = dy / 2.0 + bottom;
							wing2X = headLength * Math.Cos(headAngle * 3.1415926535897931 / 180.0) + left;
							wing2Y = dy / 2.0 - headLength * Math.Sin(headAngle * 3.1415926535897931 / 180.0) + bottom;
						}
						else if (direction == " R")
						{
							wing1X = dx - headLength * Math.Cos(headAngle * 3.1415926535897931 / 180.0) + left;
							wing1Y = dy / 2.0 + headLength * Math.Sin(headAngle * 3.1415926535897931 / 180.0) + bottom;
							tipX = dx + left;
							tipY = dy / 2.0 + bottom;
							wing2X = dx - headLength * Math.Cos(headAngle * 3.1415926535897931 / 180.0) + left;
							wing2Y = dy / 2.0 - headLength * Math.Sin(headAngle * 3.1415926535897931 / 180.0) + bottom;
						}
					}
					else if (c == 'T')
					{
						if (direction == "TL")
						{
							wing1X = headLength * Math.Sin(angleX * 3.1415926535897931 / 180.0) + left;
							wing1Y = dy - headLength * Math.Cos(angleX * 3.1415926535897931 / 180.0) + bottom;
							tipX = 0.0 + left;
							tipY = dy + bottom;
							wing2X = headLength * Math.Cos(angleY * 3.1415926535897931 / 180.0) + left;
							wing2Y = dy - headLength * Math.Sin(angleY * 3.1415926535897931 / 180.0) + bottom;
						}
						else if (direction == "TR")
						{
							wing1X = dx - headLength * Math.Sin(angleX * 3.1415926535897931 / 180.0) + left;
							wing1Y = dy - headLength * Math.Cos(angleX * 3.1415926535897931 / 180.0) + bottom;
							tipX = dx + left;
							tipY = dy + bottom;
							wing2X = dx - headLength * Math.Cos(angleY * 3.1415926535897931 / 180.0) + left;
							wing2Y = dy - headLength * Math.Sin(angleY * 3.1415926535897931 / 180.0) + bottom;
						}
						else if (direction == "T ")
						{
							wing1X = dx / 2.0 - headLength * Math.Sin(headAngle * 3.1415926535897931 / 180.0) + left;
							wing1Y = dy - headLength * Math.Cos(headAngle * 3.1415926535897931 / 180.0) + bottom;
							tipX = dx / 2.0 + left;
							tipY = dy + bottom;
							wing2X = dx / 2.0 + headLength * Math.Sin(headAngle * 3.1415926535897931 / 180.0) + left;
							wing2Y = dy - headLength * Math.Cos(headAngle * 3.1415926535897931 / 180.0) + bottom;
						}
					}
				}
			}
			// Wing, tip, wing: the path traces a V, and "h " closes it into a triangle only for
			// closed arrows.
			return string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l {4:0.#####} {5:0.#####} l {6}", new object[]
			{
				wing1X,
				wing1Y,
				tipX,
				tipY,
				wing2X,
				wing2Y,
				closePath
			});
		}

		/// <summary>
		/// Builds a form XObject for a named note icon. The box comes from GetIconSize for the
		/// /Text type, and the stream is the color operator, an optional opacity state, then the
		/// icon's drawing string.
		/// </summary>
		private static PDFCosObject CreateIconAppearance(string iconName, double[] color, double opacity, double width, double height, int rotation)
		{
			// The box comes from the icon size, not directly from width and height, and rotation
			// affects only the matrix; the box is never swapped.
			PDFSize size = GetIconSize("/Text", iconName, width, height);
			PDFCosObject form = new PDFCosObject();
			form.Dictionary.SetNameValue("/Type", "/XObject");
			form.Dictionary.SetNameValue("/Subtype", "/Form");
			form.Dictionary.SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			string graphicsState = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.Dictionary.SetNameValue("/Type", "/ExtGState");
				extGState.Dictionary.SetReal("/CA", opacity);
				extGState.Dictionary.SetReal("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary();
				extGStates["/Opacity"] = extGState;
				resources["/ExtGState"] = extGStates;
				graphicsState = "/Opacity gs\r\n";
			}
			form.Dictionary.SetDictionary("/Resources", resources);
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				size.Width,
				size.Height
			};
			form.Dictionary.SetNumberArray("/BBox", bbox);
			double[] matrix = GetRotationMatrix(bbox, rotation);
			form.Dictionary.SetNumberArray("/Matrix", matrix);
			// Here the color comes before the gs operator, unlike the line stream, which puts the
			// graphics state first.
			string content = FormatColorOperator(color) + graphicsState;
			// Adding a missing leading slash lets "Note" and "/Note" match the same case below.
			if (!iconName.StartsWith("/"))
			{
				iconName = "/" + iconName;
			}
			if (iconName != null)
			{
				// Picks a branch by name length and one character, then confirms with a full
				// string compare. A name that matches no case appends nothing, so the stream holds
				// only the color and opacity setup.
				int length = iconName.Length;
				switch (length)
				{
				case 4:
					if (iconName == "/Key")
					{
						content += KeyIcon;
					}
					break;
				case 5:
				{
					char c = iconName[1];
					if (c != 'H')
					{
						if (c != 'N')
						{
							if (c == 'S')
							{
								if (iconName == "/Star")
								{
									content += StarIcon;
								}
							}
						}
						else if (iconName == "/Note")
						{
							content += NoteIcon;
						}
					}
					else if (iconName == "/Help")
					{
						content += HelpIcon;
					}
					break;
				}
				case 6:
				{
					char c = iconName[2];
					if (c != 'h')
					{
						if (c == 'r')
						{
							if (iconName == "/Cross")
							{
								content += CrossIcon;
							}
						}
					}
					else if (iconName == "/Check")
					{
						content += CheckIcon;
					}
					break;
				}
				case 7:
				{
					char c = iconName[1];
					if (c != 'C')
					{
						if (c == 'I')
						{
							if (iconName == "/Insert")
							{
								content += InsertIcon;
							}
						}
					}
					else if (iconName == "/Circle")
					{
						content += CircleIcon;
					}
					break;
				}
				case 8:
				{
					char c = iconName[1];
					if (c != 'C')
					{
						if (c == 'U')
						{
							if (iconName == "/UpArrow")
							{
								content += UpArrowIcon;
							}
						}
					}
					else if (iconName == "/Comment")
					{
						content += CommentIcon;
					}
					break;
				}
				// "/Comments" reuses the drawing for "/Comment".
				case 9:
					if (iconName == "/Comments")
					{
						content += CommentIcon;
					}
					break;
				case 10:
					if (iconName == "/Paragraph")
					{
						content += ParagraphIcon;
					}
					break;
				case 11:
					if (iconName == "/RightArrow")
					{
						content += RightArrowIcon;
					}
					break;
				case 12:
					if (iconName == "/UpLeftArrow")
					{
						content += UpLeftArrowIcon;
					}
					break;
				case 13:
				{
					char c = iconName[1];
					if (c != 'N')
					{
						if (c == 'R')
						{
							if (iconName == "/RightPointer")
							{
								content += RightPointerIcon;
							}
						}
					}
					else if (iconName == "/NewParagraph")
					{
						content += NewParagraphIcon;
					}
					break;
				}
				}
			}
			// The icon strings are encoded as ASCII, like the line stream.
			form.Stream = Encoding.ASCII.GetBytes(content);
			return form;
		}
	}
}
