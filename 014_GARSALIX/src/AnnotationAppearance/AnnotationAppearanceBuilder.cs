/*
 * Builds Form XObject appearance streams for ink, polygon and polyline annotations. Each builder
 * starts a /Form XObject with a /PDF ProcSet and adds an /Opacity ExtGState when /CA is in [0, 1).
 * It sets /BBox from the given width and height and reads the stroke width from /BS /W, defaulting
 * to 1. Vertices are shifted so the /Rect origin becomes (0, 0), and the text is built with
 * invariant-culture numbers and stored as ASCII stream data. The polygon and polyline builders
 * also swap width and height for quarter turns, write a /Matrix from GetRotationMatrix and map
 * each vertex into the rotated frame.
 */
#pragma warning disable 1591

namespace AnnotationAppearance
{
	using System;
	using System.Globalization;
	using System.Text;
	using GARSALIX.Components.PDFEngine.PDFObjects;

	internal partial class AnnotationAppearanceBuilder
	{
		private static PDFCosObject BuildInkAppearance(PDFDictionary annotation, string appearanceName, double[] color, double width, double height, int rotation)
		{
			PDFCosObject result = new PDFCosObject();
			result.Dictionary().SetName("/Type", "/XObject");
			result.Dictionary().SetName("/Subtype", "/Form");
			result.Dictionary().SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary
			{
				["/ProcSet"] = procSet
			};
			// A missing /CA gives 1.0, so no ExtGState is made. A value such as 0.5 sets both
			// stroke (/CA) and fill (/ca) alpha and prefixes the stream with "/Opacity gs". Values
			// outside [0, 1), such as 1.2 or -0.1, are treated as opaque.
			double opacity = annotation.GetFloat("/CA", 1.0);
			string opacityOperator = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.Dictionary().SetName("/Type", "/ExtGState");
				extGState.Dictionary().SetNumber("/CA", opacity);
				extGState.Dictionary().SetNumber("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary
				{
					["/Opacity"] = extGState
				};
				resources["/ExtGState"] = extGStates;
				opacityOperator = "/Opacity gs\r\n";
			}
			result.Dictionary().SetDictionary("/Resources", resources);
			// The box starts at the origin, which is why every point below has the /Rect lower
			// corner subtracted from it.
			double[] bbox = new double[4]
			{
				0.0,
				0.0,
				width,
				height
			};
			result.Dictionary().SetDoubleArray("/BBox", bbox);
			ValidateColor(color);
			double lineWidth = 1.0;
			PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				lineWidth = borderStyle.GetFloat("/W", 1.0);
			}
			StringBuilder content = new StringBuilder();
			content.Append(opacityOperator);
			// A width of 0 or less suppresses all drawing, so the stream then holds at most the
			// opacity operator.
			if (color != null && lineWidth > 0.0)
			{
				// The 0.##### format keeps up to five decimals and drops trailing zeros, so
				// 0.333333 is written as 0.33333 and 1.0 as 1.
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", color[0], color[1], color[2]);
			}
			if (lineWidth > 0.0)
			{
				double[] rect = (annotation["/Rect"] as PDFArray).ToDoubleArray();
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", lineWidth);
				PDFArray inkList = annotation["/InkList"] as PDFArray;
				if (inkList != null)
				{
					// Each entry is one stroke stored as a flat x y x y array. Strokes with fewer
					// than two numbers are skipped, and an odd trailing number is ignored by the j
					// + 1 bound. For example, with /Rect starting at (100, 200), the point (110,
					// 215) becomes "10 15 m".
					for (int i = 0; i < inkList.Count(); i++)
					{
						double[] points = (inkList[i] as PDFArray).ToDoubleArray();
						if (points.Length < 2)
						{
							continue;
						}
						content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", points[0] - rect[0], points[1] - rect[1]);
						for (int j = 2; j + 1 < points.Length; j += 2)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", points[j] - rect[0], points[j + 1] - rect[1]);
						}
					}
				}
				// All strokes are gathered into one path and painted by this single S, which is
				// appended even when /InkList is absent.
				content.Append("S \n");
			}
			result.StreamData(System.Text.Encoding.ASCII.GetBytes(content.ToString()));
			return result;
		}

		private static PDFCosObject BuildPolygonAppearance(PDFDictionary annotation, string appearanceName, double[] color, double width, double height, int rotation)
		{
			PDFCosObject result = new PDFCosObject();
			result.Dictionary().SetName("/Type", "/XObject");
			result.Dictionary().SetName("/Subtype", "/Form");
			result.Dictionary().SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary
			{
				["/ProcSet"] = procSet
			};
			double opacity = annotation.GetFloat("/CA", 1.0);
			string opacityOperator = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.Dictionary().SetName("/Type", "/ExtGState");
				extGState.Dictionary().SetNumber("/CA", opacity);
				extGState.Dictionary().SetNumber("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary
				{
					["/Opacity"] = extGState
				};
				resources["/ExtGState"] = extGStates;
				opacityOperator = "/Opacity gs\r\n";
			}
			result.Dictionary().SetDictionary("/Resources", resources);
			// For quarter turns the box is built in the rotated frame. A 50 x 30 area at rotation
			// 90 gets /BBox [0 0 30 50].
			switch (rotation)
			{
			case 90:
			case 270:
				{
					double temp = width;
					width = height;
					height = temp;
					break;
				}
			case -90:
				{
					double temp = width;
					width = height;
					height = temp;
					break;
				}
			}
			double[] bbox = new double[4]
			{
				0.0,
				0.0,
				width,
				height
			};
			result.Dictionary().SetDoubleArray("/BBox", bbox);
			double[] matrix = GetRotationMatrix(bbox, rotation);
			result.Dictionary().SetDoubleArray("/Matrix", matrix);
			ValidateColor(color);
			double lineWidth = 1.0;
			PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				lineWidth = borderStyle.GetFloat("/W", 1.0);
			}
			StringBuilder content = new StringBuilder();
			content.Append(opacityOperator);
			double[] interiorColor = null;
			// The interior colour is used only if it has at least three components. It is painted
			// with rg, the non-stroking colour, so it does not affect the outline colour.
			if (annotation["/PIC"] != null)
			{
				PDFArray interiorColorArray = annotation.GetArray("/PIC", null);
				if (interiorColorArray != null)
				{
					interiorColor = interiorColorArray.ToRawDoubleArray();
				}
			}
			// Below, rect[0] and rect[1] serve as the origin and rect[2] and rect[3] as the far
			// edges when the vertices are mirrored for rotation.
			double[] rect = (annotation["/Rect"] as PDFArray).ToDoubleArray();
			content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", lineWidth);
			// The path text is kept separate because the same outline is reused up to three times:
			// for the fill, for the hatch clip and for the final stroke.
			StringBuilder path = new StringBuilder();
			PDFArray vertices = annotation["/Vertices"] as PDFArray;
			if (vertices != null && vertices.Count() >= 2)
			{
				double[] points = vertices.ToDoubleArray();
				// Example with /Rect [100 200 150 230] and the vertex (110, 205): rotation 0 gives
				// (10, 5), 90 gives (5, 40), 270 gives (25, 10) and 180 gives (40, 25). Any
				// rotation not listed leaves the path empty apart from the closing h.
				switch (rotation)
				{
				case 0:
				{
					path.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", points[0] - rect[0], points[1] - rect[1]);
					for (int i = 2; i + 1 < points.Length; i += 2)
					{
						path.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", points[i] - rect[0], points[i + 1] - rect[1]);
					}
					break;
				}
				case 90:
				case -270:
				{
					path.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", points[1] - rect[1], rect[2] - points[0]);
					for (int j = 2; j + 1 < points.Length; j += 2)
					{
						path.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", points[j + 1] - rect[1], rect[2] - points[j]);
					}
					break;
				}
				case 270:
				case -90:
				{
					path.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[3] - points[1], points[0] - rect[0]);
					for (int k = 2; k + 1 < points.Length; k += 2)
					{
						path.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[3] - points[k + 1], points[k] - rect[0]);
					}
					break;
				}
				case 180:
				case -180:
				{
					path.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[2] - points[0], rect[3] - points[1]);
					for (int l = 2; l + 1 < points.Length; l += 2)
					{
						path.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[2] - points[l], rect[3] - points[l + 1]);
					}
					break;
				}
				}
			}
			// h closes the subpath, so the last vertex joins the first for both the fill and the
			// stroke.
			path.Append("h ");
			string pathText = path.ToString();
			if (interiorColor != null && interiorColor.Length >= 3)
			{
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", interiorColor[0], interiorColor[1], interiorColor[2]);
				content.Append(pathText);
				content.Append("f\n");
			}
			// Hatching is driven by custom annotation keys, and the default "/None" turns it off.
			string hatchType = annotation.GetString("/GARSALIX:HatchType", "/None");
			if (hatchType != "/None")
			{
				double hatchWidth = annotation.GetDouble("/GARSALIX:HatchWidth", 0.0);
				double[] hatchColor = null;
				PDFArray hatchColorArray = annotation["/GARSALIX:HatchColor"] as PDFArray;
				if (hatchColorArray != null)
				{
					hatchColor = hatchColorArray.ToDoubleArray();
				}
				// A positive hatchWidth is required, and it also keeps the loop step of 5 ×
				// hatchWidth above zero so the loops below end.
				if (hatchColor != null && hatchColor.Length >= 3 && hatchWidth > 0.0)
				{
					// The polygon is set as the clip inside q/Q, so hatch lines can span the whole
					// box and are trimmed to the shape. Q then restores the earlier clip, width
					// and colour.
					content.Append("q\n");
					content.Append(pathText);
					content.Append("W n\n");
					// The diagonal loops start at -height so that 45-degree lines also cover the
					// left corner. With width 100, height 40 and hatchWidth 2, the step is 10 and
					// x runs over -40, -30 … 100, giving 15 lines from (x, 0) to (x + 40, 40).
					double x = 0.0;
					switch (hatchType)
					{
					case "/BackwardDiagonal":
					{
						for (x = 0.0 - height; x <= width; x += 5.0 * hatchWidth)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", x, 0, x + height, height);
						}
						break;
					}
					case "/ForwardDiagonal":
					{
						// Forward lines run from the top edge down to the bottom, from (x, height)
						// to (x + height, 0), mirroring the backward set.
						for (x = 0.0 - height; x <= width; x += 5.0 * hatchWidth)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", x, height, x + height, 0);
						}
						break;
					}
					case "/DiagonalCross":
					{
						for (x = 0.0 - height; x <= width; x += 5.0 * hatchWidth)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", x, 0, x + height, height);
						}
						for (x = 0.0 - height; x <= width; x += 5.0 * hatchWidth)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", x, height, x + height, 0);
						}
						break;
					}
					case "/Horizontal":
					{
						// Horizontal lines start one step above the bottom edge. With height 40
						// and hatchWidth 2, lines fall at y = 10, 20, 30 and 40.
						for (double y = 5.0 * hatchWidth; y <= height; y += 5.0 * hatchWidth)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", 0, y, width, y);
						}
						break;
					}
					case "/Vertical":
					{
						for (x = 5.0 * hatchWidth; x <= width; x += 5.0 * hatchWidth)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", x, 0, x, height);
						}
						break;
					}
					case "/Cross":
					{
						for (double y = 5.0 * hatchWidth; y <= height; y += 5.0 * hatchWidth)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", 0, y, width, y);
						}
						for (x = 5.0 * hatchWidth; x <= width; x += 5.0 * hatchWidth)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", x, 0, x, height);
						}
						break;
					}
					}
					// The hatch segments are painted by one S, using the hatch width and the hatch
					// colour written just before it.
					content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", hatchWidth);
					content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\nS\n", hatchColor[0], hatchColor[1], hatchColor[2]);
					content.Append("Q\n");
				}
			}
			// The outline is stroked last so it lies on top of the fill and the hatching.
			if (color != null && lineWidth > 0.0)
			{
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", lineWidth);
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", color[0], color[1], color[2]);
				content.Append(pathText);
				content.Append("S\n");
			}
			// ASCII is enough because the stream contains only operators and invariant-culture
			// numbers.
			result.StreamData(System.Text.Encoding.ASCII.GetBytes(content.ToString()));
			return result;
		}

		private static PDFCosObject BuildPolylineAppearance(PDFDictionary annotation, string appearanceName, double[] color, double width, double height, int rotation)
		{
			PDFCosObject result = new PDFCosObject();
			result.Dictionary().SetName("/Type", "/XObject");
			result.Dictionary().SetName("/Subtype", "/Form");
			result.Dictionary().SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary
			{
				["/ProcSet"] = procSet
			};
			double opacity = annotation.GetFloat("/CA", 1.0);
			string opacityOperator = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.Dictionary().SetName("/Type", "/ExtGState");
				extGState.Dictionary().SetNumber("/CA", opacity);
				extGState.Dictionary().SetNumber("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary
				{
					["/Opacity"] = extGState
				};
				resources["/ExtGState"] = extGStates;
				opacityOperator = "/Opacity gs\r\n";
			}
			result.Dictionary().SetDictionary("/Resources", resources);
			switch (rotation)
			{
			case 90:
			case 270:
				{
					double temp = width;
					width = height;
					height = temp;
					break;
				}
			case -90:
				{
					double temp = width;
					width = height;
					height = temp;
					break;
				}
			}
			double[] bbox = new double[4]
			{
				0.0,
				0.0,
				width,
				height
			};
			result.Dictionary().SetDoubleArray("/BBox", bbox);
			double[] matrix = GetRotationMatrix(bbox, rotation);
			result.Dictionary().SetDoubleArray("/Matrix", matrix);
			ValidateColor(color);
			double lineWidth = 1.0;
			PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				lineWidth = borderStyle.GetFloat("/W", 1.0);
			}
			StringBuilder content = new StringBuilder();
			content.Append(opacityOperator);
			// operatorIndex selects the paint operator. It becomes 1 only when a stroke colour is
			// set, so inside the block below the choice is always "S".
			string[] paintOperators = new string[2]
			{
				"",
				"S"
			};
			int operatorIndex = 0;
			if (color != null && lineWidth > 0.0)
			{
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", color[0], color[1], color[2]);
				operatorIndex++;
			}
			// With no stroke colour, nothing is drawn and the stream keeps only the opacity
			// operator.
			if (operatorIndex != 0)
			{
				double[] rect = (annotation["/Rect"] as PDFArray).ToDoubleArray();
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", lineWidth);
				PDFArray vertices = annotation["/Vertices"] as PDFArray;
				// The vertex mapping is the same as in the polygon builder, but no h is written,
				// so the line stays open between its first and last vertex.
				if (vertices != null && vertices.Count() >= 2)
				{
					double[] points = vertices.ToDoubleArray();
					switch (rotation)
					{
					case 0:
					{
						content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", points[0] - rect[0], points[1] - rect[1]);
						for (int i = 2; i + 1 < points.Length; i += 2)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", points[i] - rect[0], points[i + 1] - rect[1]);
						}
						break;
					}
					case 90:
					case -270:
					{
						content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", points[1] - rect[1], rect[2] - points[0]);
						for (int j = 2; j + 1 < points.Length; j += 2)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", points[j + 1] - rect[1], rect[2] - points[j]);
						}
						break;
					}
					case 270:
					case -90:
					{
						content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[3] - points[1], points[0] - rect[0]);
						for (int k = 2; k + 1 < points.Length; k += 2)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[3] - points[k + 1], points[k] - rect[0]);
						}
						break;
					}
					case 180:
					case -180:
					{
						content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[2] - points[0], rect[3] - points[1]);
						for (int l = 2; l + 1 < points.Length; l += 2)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[2] - points[l], rect[3] - points[l + 1]);
						}
						break;
					}
					}
				}
				// The chosen operator is written with surrounding spaces, so the stream ends in "
				// S ".
				content.AppendFormat(CultureInfo.InvariantCulture, " {0} \n", paintOperators[operatorIndex]);
			}
			result.StreamData(System.Text.Encoding.ASCII.GetBytes(content.ToString()));
			return result;
		}
	}
}
