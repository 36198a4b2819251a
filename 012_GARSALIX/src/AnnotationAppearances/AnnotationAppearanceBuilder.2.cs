/*
 * Builds Form XObject appearance streams for ink, polygon and polyline annotations. Each builder
 * returns a new PDFCosObject whose dictionary gets /Type, /Subtype, /FormType, /Resources and
 * /BBox, and whose stream is ASCII path operators. All three follow the same steps: a /PDF
 * ProcSet, an optional /Opacity graphics state from the annotation's /CA, and a border width from
 * /BS /W (default 1). Path coordinates are then shifted so the lower-left corner of /Rect becomes
 * the origin. Polygon and polyline also map vertices for page rotation and add a /Matrix from
 * GetRotationMatrix, while polygon can also fill with /PIC and draw hatch lines clipped to its
 * outline.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
using System;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Text;

namespace AnnotationAppearances
{
	internal partial class AnnotationAppearanceBuilder
	{
		/// <summary>
		/// Draws each /InkList stroke as an open polyline in Rect-relative coordinates. The
		/// rotation and appearanceName parameters are not used, and no /Matrix is set, so the form
		/// is drawn unrotated inside a width by height BBox.
		/// </summary>
		private static PDFCosObject BuildInkAppearance(PDFDictionary annotation, string appearanceName, double[] strokeColor, double width, double height, int rotation)
		{
			PDFCosObject appearance = new PDFCosObject();
			appearance.method_0().method_17("/Type", "/XObject");
			appearance.method_0().method_17("/Subtype", "/Form");
			appearance.method_0().method_16("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.method_1(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			// Opacity defaults to 1.0 when /CA is absent. Only values in [0, 1) produce an
			// ExtGState, so fully opaque or out-of-range values leave the stream without a gs
			// operator.
			double opacity = annotation.method_5("/CA", 1.0);
			string opacityOperator = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.method_0().method_17("/Type", "/ExtGState");
				// Stroking (/CA) and nonstroking (/ca) alpha get the same value, so strokes and
				// fills fade alike.
				extGState.method_0().method_15("/CA", opacity);
				extGState.method_0().method_15("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary();
				extGStates["/Opacity"] = extGState;
				resources["/ExtGState"] = extGStates;
				// The name /Opacity in this operator must match the key stored in extGStates just
				// above, because the content stream looks the state up by that name.
				opacityOperator = "/Opacity gs\r\n";
			}
			appearance.method_0().method_20("/Resources", resources);
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				width,
				height
			};
			// The BBox starts at the origin because every path coordinate below is shifted by the
			// Rect's lower-left corner.
			appearance.method_0().method_22("/BBox", bbox);
			AnnotationAppearanceBuilder.smethod_0(strokeColor);
			// Border width defaults to 1 when there is no /BS dictionary or it has no /W. A width
			// of 0 suppresses all drawing in this method.
			double borderWidth = 1.0;
			PDFDictionary borderStyle = annotation.method_11("/BS", null);
			if (borderStyle != null)
			{
				borderWidth = borderStyle.method_5("/W", 1.0);
			}
			StringBuilder content = new StringBuilder();
			content.Append(opacityOperator);
			// RG sets the DeviceRGB stroke color from the first three components, so strokeColor
			// needs at least three entries. With a null color the path below is still stroked,
			// using whatever stroke color is current.
			if (strokeColor != null && borderWidth > 0.0)
			{
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", strokeColor[0], strokeColor[1], strokeColor[2]);
			}
			if (borderWidth > 0.0)
			{
				// Rect entries [0] and [1] are its lower-left x and y, used to move page
				// coordinates into form space.
				double[] rect = (annotation["/Rect"] as PDFArray).method_7();
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", borderWidth);
				PDFArray inkList = annotation["/InkList"] as PDFArray;
				if (inkList != null)
				{
					// Each InkList entry is an array of x,y pairs: the first pair starts a subpath
					// with m and each later pair adds a segment with l. For Rect [100 200 300
					// 260], a point (130, 250) becomes "30 50". Subpaths stay open, with no h.
					for (int i = 0; i < inkList.method_0(); i++)
					{
						double[] points = (inkList[i] as PDFArray).method_7();
						content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", points[0] - rect[0], points[1] - rect[1]);
						for (int j = 2; j < points.Length; j += 2)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", points[j] - rect[0], points[j + 1] - rect[1]);
						}
					}
				}
				// A single S strokes every subpath together, once all of them have been built.
				content.Append("S \n");
			}
			// The invariant-culture "0.#####" format keeps a decimal point and at most five
			// fractional digits, so 12.3456789 is written as 12.34568, and the text fits in ASCII.
			appearance.method_8(Encoding.ASCII.GetBytes(content.ToString()));
			return appearance;
		}

		/// <summary>
		/// Builds a closed polygon outline, then paints it in order: fill with /PIC, hatch lines
		/// from the custom hatch keys, and finally the border stroke, which lies on top.
		/// </summary>
		private static PDFCosObject BuildPolygonAppearance(PDFDictionary annotation, string appearanceName, double[] strokeColor, double width, double height, int rotation)
		{
			PDFCosObject appearance = new PDFCosObject();
			appearance.method_0().method_17("/Type", "/XObject");
			appearance.method_0().method_17("/Subtype", "/Form");
			appearance.method_0().method_16("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.method_1(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			double opacity = annotation.method_5("/CA", 1.0);
			string opacityOperator = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.method_0().method_17("/Type", "/ExtGState");
				extGState.method_0().method_15("/CA", opacity);
				extGState.method_0().method_15("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary();
				extGStates["/Opacity"] = extGState;
				resources["/ExtGState"] = extGStates;
				opacityOperator = "/Opacity gs\r\n";
			}
			appearance.method_0().method_20("/Resources", resources);
			// For rotations 90, 270 and -90 the box is taken as height by width. A 200 x 60
			// annotation rotated 90 gets BBox [0 0 60 200].
			if (rotation == 90 || rotation == 270 || rotation == -90)
			{
				double swap = width;
				width = height;
				height = swap;
			}
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				width,
				height
			};
			appearance.method_0().method_22("/BBox", bbox);
			// The matrix is built from the swapped BBox and the rotation; the per-rotation vertex
			// mapping below targets that rotated box.
			double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(bbox, rotation);
			appearance.method_0().method_22("/Matrix", matrix);
			AnnotationAppearanceBuilder.smethod_0(strokeColor);
			double borderWidth = 1.0;
			PDFDictionary borderStyle = annotation.method_11("/BS", null);
			if (borderStyle != null)
			{
				borderWidth = borderStyle.method_5("/W", 1.0);
			}
			StringBuilder content = new StringBuilder();
			content.Append(opacityOperator);
			// interiorColor stays null unless /PIC is present and comes back as an array; only
			// then is a fill emitted.
			double[] interiorColor = null;
			if (annotation["/PIC"] != null)
			{
				PDFArray interiorColorArray = annotation.method_3("/PIC", null);
				if (interiorColorArray != null)
				{
					interiorColor = interiorColorArray.method_8();
				}
			}
			double[] rect = (annotation["/Rect"] as PDFArray).method_7();
			// Line width is written here and again before the border stroke, because the hatch
			// section changes it in between.
			content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", borderWidth);
			StringBuilder pathBuilder = new StringBuilder();
			PDFArray verticesArray = annotation["/Vertices"] as PDFArray;
			// When /Vertices is missing or fails the size check, no subpath is built and the path
			// is only the close operator.
			if (verticesArray != null && verticesArray.method_0() >= 2)
			{
				double[] vertices = verticesArray.method_7();
				// Each case maps a page vertex (x, y) into rotated form space relative to Rect.
				// With Rect [100 200 300 260] and vertex (150, 230): 0 gives (50, 30), 90 gives
				// (30, 150), 180 gives (150, 30), and 270 gives (30, 50). Any other rotation value
				// emits no vertices.
				switch (rotation)
				{
				case 90:
				case -270:
					pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", vertices[1] - rect[1], rect[2] - vertices[0]);
					for (int i = 2; i < vertices.Length; i += 2)
					{
						pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", vertices[i + 1] - rect[1], rect[2] - vertices[i]);
					}
					break;
				case 0:
					pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", vertices[0] - rect[0], vertices[1] - rect[1]);
					for (int j = 2; j < vertices.Length; j += 2)
					{
						pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", vertices[j] - rect[0], vertices[j + 1] - rect[1]);
					}
					break;
				case 180:
				case -180:
					pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[2] - vertices[0], rect[3] - vertices[1]);
					for (int k = 2; k < vertices.Length; k += 2)
					{
						pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[2] - vertices[k], rect[3] - vertices[k + 1]);
					}
					break;
				case 270:
				case -90:
					pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[3] - vertices[1], vertices[0] - rect[0]);
					for (int l = 2; l < vertices.Length; l += 2)
					{
						pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[3] - vertices[l + 1], vertices[l] - rect[0]);
					}
					break;
				}
			}
			// h closes the outline back to its first vertex. The same path text is reused for
			// fill, clip and stroke, because each painting operator consumes the current path.
			pathBuilder.Append("h ");
			string path = pathBuilder.ToString();
			if (interiorColor != null)
			{
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", interiorColor[0], interiorColor[1], interiorColor[2]);
				content.Append(path);
				// rg sets the fill color, separately from the stroke color, and f fills the closed
				// path using the nonzero winding rule.
				content.Append("f\n");
			}
			// Hatching is opt-in: the type defaults to /None. An unrecognized type name still sets
			// up the clip and stroke operators but draws no lines.
			string hatchType = annotation.method_8("/GARSALIX:HatchType", "/None");
			if (hatchType != "/None")
			{
				double hatchWidth = annotation.method_4("/GARSALIX:HatchWidth", 0.0);
				double[] hatchColor = null;
				PDFArray hatchColorArray = annotation["/GARSALIX:HatchColor"] as PDFArray;
				if (hatchColorArray != null)
				{
					hatchColor = hatchColorArray.method_7();
				}
				// A positive hatch width is needed both to show lines and to keep every loop
				// advancing. With width 0 the step 5 * hatchWidth would be 0, and the loops would
				// never end.
				if (hatchColor != null && hatchWidth > 0.0)
				{
					// q saves the graphics state, and the path followed by W n sets it as the clip
					// without painting it, so hatch lines are cut to the polygon. The matching Q
					// restores the unclipped state before the border.
					content.Append("q\n");
					content.Append(path);
					content.Append("W n\n");
					double offset;
					switch (hatchType)
					{
					// Backward diagonals run at 45 degrees from (offset, 0) to (offset + height,
					// height). Starting at -height makes the first line end at the box's left
					// edge, so the lines cover the whole box up to width.
					case "/BackwardDiagonal":
						offset = -height;
						while (offset <= width)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
							{
								offset,
								0,
								offset + height,
								height
							});
							offset += 5.0 * hatchWidth;
						}
						break;
					// Forward diagonals mirror the backward ones, running from the top at (offset,
					// height) down to (offset + height, 0).
					case "/ForwardDiagonal":
						offset = -height;
						while (offset <= width)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
							{
								offset,
								height,
								offset + height,
								0
							});
							offset += 5.0 * hatchWidth;
						}
						break;
					// DiagonalCross repeats both diagonal loops, each restarting at -height.
					case "/DiagonalCross":
						offset = -height;
						while (offset <= width)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
							{
								offset,
								0,
								offset + height,
								height
							});
							offset += 5.0 * hatchWidth;
						}
						offset = -height;
						while (offset <= width)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
							{
								offset,
								height,
								offset + height,
								0
							});
							offset += 5.0 * hatchWidth;
						}
						break;
					// Horizontal lines start one step above the bottom edge. With hatchWidth 2 and
					// height 40 the step is 10, so lines are drawn at y 10, 20, 30 and 40.
					case "/Horizontal":
						offset = 5.0 * hatchWidth;
						while (offset <= height)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
							{
								0,
								offset,
								width,
								offset
							});
							offset += 5.0 * hatchWidth;
						}
						break;
					case "/Vertical":
						offset = 5.0 * hatchWidth;
						while (offset <= width)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
							{
								offset,
								0,
								offset,
								height
							});
							offset += 5.0 * hatchWidth;
						}
						break;
					// Cross combines the horizontal and vertical loops, each starting one step in
					// from its edge.
					case "/Cross":
						offset = 5.0 * hatchWidth;
						while (offset <= height)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
							{
								0,
								offset,
								width,
								offset
							});
							offset += 5.0 * hatchWidth;
						}
						offset = 5.0 * hatchWidth;
						while (offset <= width)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
							{
								offset,
								0,
								offset,
								height
							});
							offset += 5.0 * hatchWidth;
						}
						break;
					}
					// All hatch segments are stroked by one S, using the hatch width and the first
					// three hatch color entries as RGB.
					content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", hatchWidth);
					content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\nS\n", hatchColor[0], hatchColor[1], hatchColor[2]);
					content.Append("Q\n");
				}
			}
			// The border is stroked last, over the fill and hatching, and again needs three stroke
			// color entries.
			if (strokeColor != null && borderWidth > 0.0)
			{
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", borderWidth);
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", strokeColor[0], strokeColor[1], strokeColor[2]);
				content.Append(path);
				content.Append("S\n");
			}
			appearance.method_8(Encoding.ASCII.GetBytes(content.ToString()));
			return appearance;
		}

		/// <summary>
		/// Builds an open polyline from /Vertices. It is stroked only when a stroke color is given
		/// and the border width is positive; no fill, hatch or closing h is written.
		/// </summary>
		private static PDFCosObject BuildPolylineAppearance(PDFDictionary annotation, string appearanceName, double[] strokeColor, double width, double height, int rotation)
		{
			PDFCosObject appearance = new PDFCosObject();
			appearance.method_0().method_17("/Type", "/XObject");
			appearance.method_0().method_17("/Subtype", "/Form");
			appearance.method_0().method_16("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.method_1(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			double opacity = annotation.method_5("/CA", 1.0);
			string opacityOperator = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.method_0().method_17("/Type", "/ExtGState");
				extGState.method_0().method_15("/CA", opacity);
				extGState.method_0().method_15("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary();
				extGStates["/Opacity"] = extGState;
				resources["/ExtGState"] = extGStates;
				opacityOperator = "/Opacity gs\r\n";
			}
			appearance.method_0().method_20("/Resources", resources);
			// The same quarter-turn width and height exchange as in the polygon builder, so the
			// BBox matches the rotated vertex mapping.
			if (rotation == 90 || rotation == 270 || rotation == -90)
			{
				double swap = width;
				width = height;
				height = swap;
			}
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				width,
				height
			};
			appearance.method_0().method_22("/BBox", bbox);
			double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(bbox, rotation);
			appearance.method_0().method_22("/Matrix", matrix);
			AnnotationAppearanceBuilder.smethod_0(strokeColor);
			double borderWidth = 1.0;
			PDFDictionary borderStyle = annotation.method_11("/BS", null);
			if (borderStyle != null)
			{
				borderWidth = borderStyle.method_5("/W", 1.0);
			}
			StringBuilder content = new StringBuilder();
			content.Append(opacityOperator);
			// paintOperators is indexed by paintIndex: 0 selects the empty operator and 1 selects
			// S, so the index records whether a stroke color was set.
			string[] paintOperators = new string[]
			{
				"",
				"S"
			};
			int paintIndex = 0;
			if (strokeColor != null && borderWidth > 0.0)
			{
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", strokeColor[0], strokeColor[1], strokeColor[2]);
				paintIndex++;
			}
			// Without a stroke color, or with zero width, nothing beyond the opacity operator is
			// written and the form stays empty.
			if (paintIndex != 0)
			{
				double[] rect = (annotation["/Rect"] as PDFArray).method_7();
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", borderWidth);
				PDFArray verticesArray = annotation["/Vertices"] as PDFArray;
				if (verticesArray != null && verticesArray.method_0() >= 2)
				{
					double[] vertices = verticesArray.method_7();
					// The vertex mapping matches BuildPolygonAppearance case for case, so both
					// shapes land in the same place for a given rotation.
					switch (rotation)
					{
					case 90:
					case -270:
						content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", vertices[1] - rect[1], rect[2] - vertices[0]);
						for (int i = 2; i < vertices.Length; i += 2)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", vertices[i + 1] - rect[1], rect[2] - vertices[i]);
						}
						break;
					case 0:
						content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", vertices[0] - rect[0], vertices[1] - rect[1]);
						for (int j = 2; j < vertices.Length; j += 2)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", vertices[j] - rect[0], vertices[j + 1] - rect[1]);
						}
						break;
					case 180:
					case -180:
						content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[2] - vertices[0], rect[3] - vertices[1]);
						for (int k = 2; k < vertices.Length; k += 2)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[2] - vertices[k], rect[3] - vertices[k + 1]);
						}
						break;
					case 270:
					case -90:
						content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", rect[3] - vertices[1], vertices[0] - rect[0]);
						for (int l = 2; l < vertices.Length; l += 2)
						{
							content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", rect[3] - vertices[l + 1], vertices[l] - rect[0]);
						}
						break;
					}
				}
				// The selected operator paints the open path. No h is added, so the last vertex is
				// not joined to the first.
				content.AppendFormat(" {0} \n", paintOperators[paintIndex]);
			}
			appearance.method_8(Encoding.ASCII.GetBytes(content.ToString()));
			return appearance;
		}
	}
}
