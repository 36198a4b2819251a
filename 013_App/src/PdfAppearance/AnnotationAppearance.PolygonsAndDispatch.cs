/*
 * Builds PDF Form XObject appearance streams for annotations: closed polygons with optional fill,
 * hatching and border, open polylines, bitmap stamps and file-attachment icons.
 * BuildAnnotationAppearance is the entry point; it reads /Rect, /C, /Rotate and /Subtype and
 * passes width, height and rotation to the builder for that subtype. Each builder fills a
 * dictionary with /BBox and a /Matrix from GetRotationMatrix, adds a /Resources entry, and writes
 * content-stream operators as ASCII text. Vertex builders shift page coordinates so they are
 * relative to the rectangle's corner, and the matrix then turns the box back to page orientation.
 * GetIconLocation separately computes where a fixed-size icon sits inside its rectangle.
 */
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Text;
using CMapCodespace;
using Fonts.Parsing;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFRender4NET;

namespace PdfAppearance
{
	internal partial class AnnotationAppearance
	{
		/// <summary>
		/// Builds a closed polygon from /Vertices and paints it in three layers: the interior fill,
		/// then clipped hatch lines, then the border. The closed path text is built once and
		/// appended for each layer.
		/// </summary>
		private static PDFCosObject BuildPolygonAppearance(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
		{
			PDFCosObject formObject = new PDFCosObject();
			formObject.Dictionary.SetNameValue("/Type", "/XObject");
			formObject.Dictionary.SetNameValue("/Subtype", "/Form");
			formObject.Dictionary.SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			// Only an opacity in [0, 1) adds an ExtGState named /Opacity, which sets both stroke
			// (/CA) and fill (/ca) alpha. A value of 1.0, or one outside the range, leaves the
			// stream without a gs operator.
			double opacity = annotation.GetReal("/CA", 1.0);
			string opacityOperator = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.Dictionary.SetNameValue("/Type", "/ExtGState");
				extGState.Dictionary.SetReal("/CA", opacity);
				extGState.Dictionary.SetReal("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary();
				extGStates["/Opacity"] = extGState;
				resources["/ExtGState"] = extGStates;
				opacityOperator = "/Opacity gs\r\n";
			}
			formObject.Dictionary.SetDictionary("/Resources", resources);
			// For quarter turns the form box is built in the rotated frame, so its width and
			// height swap. For example, a 300 x 100 rectangle at 90 degrees gets a BBox of 0 0 100
			// 300.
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
			formObject.Dictionary.SetNumberArray("/BBox", bbox);
			// For 90 degrees the matrix maps (x, y) to (height - y, x). With the 100 x 300 box,
			// the point (50, 250) maps back to (50, 50) in the unrotated frame.
			double[] matrix = AnnotationAppearance.GetRotationMatrix(bbox, rotation);
			formObject.Dictionary.SetNumberArray("/Matrix", matrix);
			AnnotationAppearance.FormatColorOperator(color);
			// The stroke width defaults to 1 when there is no /BS dictionary, or when /BS has no
			// /W.
			double borderWidth = 1.0;
			PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				borderWidth = borderStyle.GetReal("/W", 1.0);
			}
			StringBuilder builder = new StringBuilder();
			builder.Append(opacityOperator);
			double[] interiorColor = null;
			// /IC wins when both keys are present, and /PIC is only a fallback. The interior fill
			// is painted only when one of them yields an array.
			if (annotation["/IC"] != null || annotation["/PIC"] != null)
			{
				PDFArray interiorColorArray = annotation.GetArray("/IC", null) ?? annotation.GetArray("/PIC", null);
				if (interiorColorArray != null)
				{
					interiorColor = interiorColorArray.ToDoubleArray();
				}
			}
			double[] rect = (annotation["/Rect"] as PDFArray).ToFloatArray();
			// This width applies to the fill and is set again before the border stroke, because
			// the hatch block changes it in between.
			builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[]
			{
				borderWidth
			});
			StringBuilder pathBuilder = new StringBuilder();
			PDFArray vertexArray = annotation["/Vertices"] as PDFArray;
			// /Vertices holds flat x,y pairs in page space. Fewer than two numbers gives a path
			// made of the close operator alone.
			if (vertexArray != null && vertexArray.Length >= 2)
			{
				double[] vertices = vertexArray.ToFloatArray();
				// Each case subtracts a rectangle edge so that coordinates start at the box origin
				// in the rotated frame. A rotation with no case writes no points.
				switch (rotation)
				{
				case -270:
				// Rect [100 200 400 300] with vertex (150, 250) gives (250-200, 400-150) = (50,
				// 250), which lies inside the swapped 100 x 300 box.
				case 90:
					pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", new object[]
					{
						vertices[1] - rect[1],
						rect[2] - vertices[0]
					});
					for (int i = 2; i < vertices.Length; i += 2)
					{
						pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", new object[]
						{
							vertices[i + 1] - rect[1],
							rect[2] - vertices[i]
						});
					}
					break;
				// A half turn measures from the top-right corner. With rect [100 200 400 300],
				// vertex (150, 250) becomes (400-150, 300-250) = (250, 50).
				case -180:
				case 180:
					pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", new object[]
					{
						rect[2] - vertices[0],
						rect[3] - vertices[1]
					});
					for (int i = 2; i < vertices.Length; i += 2)
					{
						pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", new object[]
						{
							rect[2] - vertices[i],
							rect[3] - vertices[i + 1]
						});
					}
					break;
				case -90:
				// Three quarter turns measure x from the top edge and y from the left edge. With
				// rect [100 200 400 300], vertex (150, 250) becomes (300-250, 150-100) = (50, 50).
				case 270:
					pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", new object[]
					{
						rect[3] - vertices[1],
						vertices[0] - rect[0]
					});
					for (int i = 2; i < vertices.Length; i += 2)
					{
						pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", new object[]
						{
							rect[3] - vertices[i + 1],
							vertices[i] - rect[0]
						});
					}
					break;
				// With no rotation the vertices are only shifted by the lower-left corner. With
				// rect [100 200 400 300], vertex (150, 250) becomes (50, 50).
				case 0:
					pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", new object[]
					{
						vertices[0] - rect[0],
						vertices[1] - rect[1]
					});
					for (int i = 2; i < vertices.Length; i += 2)
					{
						pathBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", new object[]
						{
							vertices[i] - rect[0],
							vertices[i + 1] - rect[1]
						});
					}
					break;
				}
			}
			// The h operator closes the shape back to its first vertex. The resulting string is
			// reused for the fill, the clip and the border.
			pathBuilder.Append("h ");
			string path = pathBuilder.ToString();
			// The fill is painted first so that the hatching and then the border are drawn over
			// it. Without /IC or /PIC the interior stays unpainted.
			if (interiorColor != null && interiorColor.Length > 0)
			{
				builder.Append(AnnotationAppearance.FormatColorOperator(interiorColor) + "\n");
				builder.Append(path);
				builder.Append("f\n");
			}
			// Hatching is controlled by non-standard annotation keys. A missing hatch type counts
			// as /None and skips the whole block.
			string hatchType = annotation.GetText("/GARSALIX:HatchType", "/None");
			if (hatchType != "/None")
			{
				double hatchWidth = annotation.GetNumber("/GARSALIX:HatchWidth", 0.0);
				double[] hatchColor = null;
				PDFArray hatchColorArray = annotation["/GARSALIX:HatchColor"] as PDFArray;
				if (hatchColorArray != null)
				{
					hatchColor = hatchColorArray.ToFloatArray();
				}
				// Both a hatch color and a positive width are needed. The positive width also
				// makes every loop below advance, since each step is 5 times the width.
				if (hatchColor != null && hatchWidth > 0.0)
				{
					// The q ... Q pair confines the clip to the hatch lines. W n makes the polygon
					// the clip region without painting it, so later drawing outside the shape is
					// not cut off.
					builder.Append("q\n");
					builder.Append(path);
					builder.Append("W n\n");
					double x = 0.0;
					string pattern = hatchType;
					// The chain compares the pattern name against the known values. A name outside
					// the chain sets the clip and strokes an empty set of lines.
					if (pattern != "/BackwardDiagonal")
					{
						if (pattern != "/ForwardDiagonal")
						{
							if (pattern != "/DiagonalCross")
							{
								if (pattern != "/Horizontal")
								{
									if (pattern != "/Vertical")
									{
										if (pattern == "/Cross")
										{
											// A cross is the horizontal and vertical patterns
											// drawn together. For example, with hatch width 2 and
											// a 30 x 25 box, lines fall at y = 10 and 20, and at x
											// = 10, 20 and 30.
											double y = 5.0 * hatchWidth;
											while (y <= height)
											{
												builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
												{
													0,
													y,
													width,
													y
												});
												y += 5.0 * hatchWidth;
											}
											x = 5.0 * hatchWidth;
											while (x <= width)
											{
												builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
												{
													x,
													0,
													x,
													height
												});
												x += 5.0 * hatchWidth;
											}
										}
									}
									else
									{
										x = 5.0 * hatchWidth;
										while (x <= width)
										{
											builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
											{
												x,
												0,
												x,
												height
											});
											x += 5.0 * hatchWidth;
										}
									}
								}
								else
								{
									// The first horizontal line sits one step above the bottom
									// edge and the last one is at or below the top edge.
									double y = 5.0 * hatchWidth;
									while (y <= height)
									{
										builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
										{
											0,
											y,
											width,
											y
										});
										y += 5.0 * hatchWidth;
									}
								}
							}
							else
							{
								// Each diagonal spans the full box height at 45 degrees. Starting
								// at x = -height makes the lines that begin left of the box still
								// cross its lower-left part. Both diagonal directions are drawn
								// here.
								x = -height;
								while (x <= width)
								{
									builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
									{
										x,
										0,
										x + height,
										height
									});
									x += 5.0 * hatchWidth;
								}
								x = -height;
								while (x <= width)
								{
									builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
									{
										x,
										height,
										x + height,
										0
									});
									x += 5.0 * hatchWidth;
								}
							}
						}
						else
						{
							// These lines run from the top edge down to the right, the mirror
							// image of the backward-diagonal lines below.
							x = -height;
							while (x <= width)
							{
								builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
								{
									x,
									height,
									x + height,
									0
								});
								x += 5.0 * hatchWidth;
							}
						}
					}
					else
					{
						x = -height;
						while (x <= width)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[]
							{
								x,
								0,
								x + height,
								height
							});
							x += 5.0 * hatchWidth;
						}
					}
					// All hatch lines are stroked together by a single S, with the hatch width and
					// the first three hatch-color components as RGB.
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[]
					{
						hatchWidth
					});
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\nS\n", new object[]
					{
						hatchColor[0],
						hatchColor[1],
						hatchColor[2]
					});
					builder.Append("Q\n");
				}
			}
			// The border is stroked only with a /C color and a positive width, and it uses the
			// first three /C components as RGB.
			if (color != null && borderWidth > 0.0)
			{
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[]
				{
					borderWidth
				});
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", new object[]
				{
					color[0],
					color[1],
					color[2]
				});
				builder.Append(path);
				builder.Append("S\n");
			}
			// Every number is written with invariant formatting, so the ASCII encoding keeps the
			// operator text intact.
			formObject.Stream = Encoding.ASCII.GetBytes(builder.ToString());
			return formObject;
		}

		/// <summary>
		/// Draws an open polyline from /Vertices as a stroke only, with no fill, hatching or
		/// closing h. The vertex mapping matches the polygon builder case for case.
		/// </summary>
		private static PDFCosObject BuildPolyLineAppearance(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
		{
			PDFCosObject formObject = new PDFCosObject();
			formObject.Dictionary.SetNameValue("/Type", "/XObject");
			formObject.Dictionary.SetNameValue("/Subtype", "/Form");
			formObject.Dictionary.SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			double opacity = annotation.GetReal("/CA", 1.0);
			string opacityOperator = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.Dictionary.SetNameValue("/Type", "/ExtGState");
				extGState.Dictionary.SetReal("/CA", opacity);
				extGState.Dictionary.SetReal("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary();
				extGStates["/Opacity"] = extGState;
				resources["/ExtGState"] = extGStates;
				opacityOperator = "/Opacity gs\r\n";
			}
			formObject.Dictionary.SetDictionary("/Resources", resources);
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
			formObject.Dictionary.SetNumberArray("/BBox", bbox);
			double[] matrix = AnnotationAppearance.GetRotationMatrix(bbox, rotation);
			formObject.Dictionary.SetNumberArray("/Matrix", matrix);
			AnnotationAppearance.FormatColorOperator(color);
			double borderWidth = 1.0;
			PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				borderWidth = borderStyle.GetReal("/W", 1.0);
			}
			StringBuilder builder = new StringBuilder();
			builder.Append(opacityOperator);
			// paintIndex selects the painting operator: 0 means nothing to paint, and 1 means
			// stroke.
			string[] paintOperators = new string[]
			{
				"",
				"S"
			};
			int paintIndex = 0;
			// When there is no /C color or the width is not positive, the stream holds only the
			// optional opacity operator and no path.
			if (color != null && borderWidth > 0.0)
			{
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", new object[]
				{
					color[0],
					color[1],
					color[2]
				});
				paintIndex++;
			}
			if (paintIndex != 0)
			{
				double[] rect = (annotation["/Rect"] as PDFArray).ToFloatArray();
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[]
				{
					borderWidth
				});
				PDFArray vertexArray = annotation["/Vertices"] as PDFArray;
				// Points are written straight into the content stream rather than into a reusable
				// path, because the line is painted only once.
				if (vertexArray != null && vertexArray.Length >= 2)
				{
					double[] vertices = vertexArray.ToFloatArray();
					switch (rotation)
					{
					case -270:
					case 90:
						builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", new object[]
						{
							vertices[1] - rect[1],
							rect[2] - vertices[0]
						});
						for (int i = 2; i < vertices.Length; i += 2)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", new object[]
							{
								vertices[i + 1] - rect[1],
								rect[2] - vertices[i]
							});
						}
						break;
					case -180:
					case 180:
						builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", new object[]
						{
							rect[2] - vertices[0],
							rect[3] - vertices[1]
						});
						for (int i = 2; i < vertices.Length; i += 2)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", new object[]
							{
								rect[2] - vertices[i],
								rect[3] - vertices[i + 1]
							});
						}
						break;
					case -90:
					case 270:
						builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", new object[]
						{
							rect[3] - vertices[1],
							vertices[0] - rect[0]
						});
						for (int i = 2; i < vertices.Length; i += 2)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", new object[]
							{
								rect[3] - vertices[i + 1],
								vertices[i] - rect[0]
							});
						}
						break;
					case 0:
						builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", new object[]
						{
							vertices[0] - rect[0],
							vertices[1] - rect[1]
						});
						for (int i = 2; i < vertices.Length; i += 2)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} l\n", new object[]
							{
								vertices[i] - rect[0],
								vertices[i + 1] - rect[1]
							});
						}
						break;
					}
				}
				// The path is left open so the last vertex is not joined back to the first.
				builder.AppendFormat(" {0} \n", paintOperators[paintIndex]);
			}
			formObject.Stream = Encoding.ASCII.GetBytes(builder.ToString());
			return formObject;
		}

		/// <summary>
		/// Wraps a bitmap in a form whose box is the bitmap's pixel size. The image XObject is
		/// painted into that box.
		/// </summary>
		internal static PDFCosObject CreateImageStampAppearance(Bitmap bitmap, int rotation)
		{
			PDFCosObject formObject = new PDFCosObject();
			formObject.Dictionary.SetNameValue("/Type", "/XObject");
			formObject.Dictionary.SetNameValue("/Subtype", "/Form");
			formObject.Dictionary.SetInt("/FormType", 1);
			int width = bitmap.Width;
			int height = bitmap.Height;
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				width,
				height
			};
			formObject.Dictionary.SetNumberArray("/BBox", bbox);
			// These matrices are the same as those built by GetRotationMatrix. A rotation with no
			// case leaves the matrix null.
			double[] matrix = null;
			switch (rotation)
			{
			case -270:
			case 90:
				matrix = new double[]
				{
					0.0,
					1.0,
					-1.0,
					0.0,
					bbox[3],
					-bbox[0]
				};
				break;
			case -180:
			case 180:
				matrix = new double[]
				{
					-1.0,
					0.0,
					0.0,
					-1.0,
					bbox[2],
					bbox[3]
				};
				break;
			case -90:
			case 270:
				matrix = new double[]
				{
					0.0,
					-1.0,
					1.0,
					0.0,
					-bbox[1],
					bbox[2]
				};
				break;
			case 0:
				matrix = new double[]
				{
					1.0,
					0.0,
					0.0,
					1.0,
					-bbox[0],
					-bbox[1]
				};
				break;
			}
			formObject.Dictionary.SetNumberArray("/Matrix", matrix);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			procSet.Add(new PDFName("/Text"));
			procSet.Add(new PDFName("/ImageB"));
			procSet.Add(new PDFName("/ImageC"));
			PDFCosObject image = BitmapImageFactory.CreateImageXObject(bitmap);
			PDFDictionary xObjects = new PDFDictionary();
			xObjects["/ImageStamp"] = image;
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			resources["/XObject"] = xObjects;
			formObject.Dictionary["/Resources"] = resources;
			// Image XObjects are drawn in a 1 x 1 unit square, so the cm operator scales it to
			// width x height. For example, a 200 x 100 bitmap gives "200 0 0 100 0 0 cm".
			string content = string.Format(CultureInfo.InvariantCulture, "{0:0.####} 0 0 {1:0.####} 0 0 cm\n/ImageStamp Do", new object[]
			{
				width,
				height
			});
			formObject.Stream = Encoding.ASCII.GetBytes(content);
			// Unlike the other builders, this one writes /Length explicitly, using the byte count
			// of the encoded stream.
			formObject.Dictionary.SetInt("/Length", formObject.Stream.Length);
			return formObject;
		}

		/// <summary>
		/// Returns null for subtypes that have no builder, and for a /Rect that cannot be read as
		/// four numbers. The subtype values are distinct, so at most one builder runs.
		/// </summary>
		internal static PDFCosObject BuildAnnotationAppearance(PDFDictionary annotation, PDFDictionary form, Hashtable resources)
		{
			PDFCosObject result = null;
			PDFArray rectArray = annotation["/Rect"] as PDFArray;
			if (rectArray == null)
			{
				// A missing /Rect becomes a zero rectangle, which gives the builders a width and
				// height of 0.
				rectArray = new PDFArray(new double[4]);
			}
			if (rectArray.Length != 4)
			{
				// A /Rect that is not four numbers long is accepted only when its first element is
				// itself an array, which is then used in its place.
				rectArray = (rectArray[0] as PDFArray);
				if (rectArray == null)
				{
					return null;
				}
			}
			double[] rect = rectArray.ToFloatArray();
			double width = rect[2] - rect[0];
			double height = rect[3] - rect[1];
			double[] color = null;
			PDFArray colorArray = annotation["/C"] as PDFArray;
			// Negative rotations are turned into their positive equivalent, for example -90
			// becomes 270. The builders then only see 0, 90, 180 or 270 for quarter turns.
			int rotation = annotation.GetInt("/Rotate", 0);
			if (rotation < 0)
			{
				rotation = 360 + rotation;
			}
			if (colorArray != null)
			{
				color = colorArray.ToFloatArray();
			}
			double opacity = annotation.GetReal("/CA", 1.0);
			string subtype = annotation.GetText("/Subtype", "");
			if (subtype == "/Text")
			{
				// Icon-based subtypes get the icon name and opacity passed in, with /Note, /Draft
				// and /PushPin as defaults. The shape builders read what they need from the
				// annotation itself.
				result = AnnotationAppearance.CreateIconAppearance(annotation.GetText("/Name", "/Note"), color, opacity, width, height, rotation);
			}
			if (subtype == "/Stamp")
			{
				result = AnnotationAppearance.CreateStampAppearance(annotation.GetText("/Name", "/Draft"), color, opacity, width, height, rotation);
			}
			if (subtype == "/FileAttachment")
			{
				result = AnnotationAppearance.BuildFileAttachmentAppearance(annotation.GetText("/Name", "/PushPin"), color, opacity, width, height, rotation);
			}
			if (subtype == "/Square" || subtype == "/Circle")
			{
				result = AnnotationAppearance.CreateHatchedShapeAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Line")
			{
				result = AnnotationAppearance.CreateAnnotationAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Link")
			{
				result = AnnotationAppearance.BuildLinkAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Ink")
			{
				result = AnnotationAppearance.BuildInkAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Polygon")
			{
				result = AnnotationAppearance.BuildPolygonAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/PolyLine")
			{
				result = AnnotationAppearance.BuildPolyLineAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Highlight")
			{
				result = AnnotationAppearance.CreateHighlightAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Underline")
			{
				result = AnnotationAppearance.CreateTextMarkupAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/StrikeOut")
			{
				result = AnnotationAppearance.CreateTextMarkupAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Squiggly")
			{
				result = AnnotationAppearance.CreateTextMarkupAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Widget")
			{
				// Widgets and free text ignore the computed size and color. They receive the form
				// dictionary and the resource table instead.
				result = AnnotationAppearance.CreateWidgetAppearance(annotation, form, resources);
			}
			if (subtype == "/FreeText")
			{
				result = AnnotationAppearance.CreateTextFieldAppearance(annotation, resources, rotation);
			}
			return result;
		}

		/// <summary>
		/// Returns the lower-left corner at which a fixed-size icon is placed so its top lines up
		/// with the top of the annotation rectangle. Subtypes and names that are not listed keep
		/// the plain lower-left corner.
		/// </summary>
		internal static PdfPoint GetIconLocation(PDFDictionary annotation)
		{
			double[] rect = (annotation["/Rect"] as PDFArray).ToFloatArray();
			// Swapping the corners first makes the code below work even when /Rect is given in
			// reversed order.
			if (rect[0] > rect[2])
			{
				double swap = rect[0];
				rect[0] = rect[2];
				rect[2] = swap;
			}
			if (rect[3] < rect[1])
			{
				double swap = rect[1];
				rect[1] = rect[3];
				rect[3] = swap;
			}
			double height = rect[3] - rect[1];
			PdfPoint result = new PdfPoint(rect[0], rect[1]);
			string subtype = annotation.GetText("/Subtype", "");
			if (subtype == "/Text")
			{
				string iconName = annotation.GetText("/Name", "/Note");
				if (iconName == "/Comment")
				{
					// Y is moved up by the rectangle height minus the icon height. For example, a
					// rectangle from y = 500 to 530 holding an icon 20 high puts the icon at y =
					// 510.
					result.Y = result.Y + height - AnnotationAppearance.commentHeight;
				}
				if (iconName == "/Check")
				{
					result.Y = result.Y + height - AnnotationAppearance.checkHeight;
				}
				if (iconName == "/Circle")
				{
					result.Y = result.Y + height - AnnotationAppearance.circleHeight;
				}
				if (iconName == "/Cross")
				{
					result.Y = result.Y + height - AnnotationAppearance.crossHeight;
				}
				if (iconName == "/Help")
				{
					result.Y = result.Y + height - AnnotationAppearance.helpHeight;
				}
				if (iconName == "/Insert")
				{
					result.Y = result.Y + height - AnnotationAppearance.insertHeight;
				}
				if (iconName == "/Key")
				{
					result.Y = result.Y + height - AnnotationAppearance.keyHeight;
				}
				if (iconName == "/NewParagraph")
				{
					result.Y = result.Y + height - AnnotationAppearance.newParagraphHeight;
				}
				if (iconName == "/Note")
				{
					result.Y = result.Y + height - AnnotationAppearance.noteHeight;
				}
				if (iconName == "/Paragraph")
				{
					result.Y = result.Y + height - AnnotationAppearance.paragraphHeight;
				}
				if (iconName == "/RightArrow")
				{
					result.Y = result.Y + height - AnnotationAppearance.rightArrowHeight;
				}
				if (iconName == "/RightPointer")
				{
					result.Y = result.Y + height - AnnotationAppearance.rightPointerHeight;
				}
				if (iconName == "/Star")
				{
					result.Y = result.Y + height - AnnotationAppearance.starHeight;
				}
				if (iconName == "/UpArrow")
				{
					result.Y = result.Y + height - AnnotationAppearance.upArrowHeight;
				}
				if (iconName == "/UpLeftArrow")
				{
					result.Y = result.Y + height - AnnotationAppearance.upLeftArrowHeight;
				}
			}
			// File attachments follow the same top alignment, with /PushPin as the default name,
			// as in the appearance builder.
			if (subtype == "/FileAttachment")
			{
				string iconName = annotation.GetText("/Name", "/PushPin");
				if (iconName == "/Graph")
				{
					result.Y = result.Y + height - AnnotationAppearance.graphHeight;
				}
				if (iconName == "/Paperclip")
				{
					result.Y = result.Y + height - AnnotationAppearance.paperclipHeight;
				}
				if (iconName == "/PushPin")
				{
					result.Y = result.Y + height - AnnotationAppearance.pushPinIconOffset;
				}
				if (iconName == "/Tag")
				{
					result.Y = result.Y + height - AnnotationAppearance.tagHeight;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the /Matrix entry that maps a form box drawn in the rotated frame back onto the
		/// page. Any rotation other than the listed values returns null.
		/// </summary>
		internal static double[] GetRotationMatrix(double[] bbox, int rotation)
		{
			double[] result = null;
			switch (rotation)
			{
			// For 90 degrees this computes x' = bbox[3] - y and y' = x - bbox[0], following the
			// PDF rule x' = a*x + c*y + e and y' = b*x + d*y + f.
			case -270:
			case 90:
				result = new double[]
				{
					0.0,
					1.0,
					-1.0,
					0.0,
					bbox[3],
					-bbox[0]
				};
				break;
			case -180:
			// For 180 degrees both axes flip, and the shift by the box's width and height puts the
			// content back into the positive quadrant.
			case 180:
				result = new double[]
				{
					-1.0,
					0.0,
					0.0,
					-1.0,
					bbox[2],
					bbox[3]
				};
				break;
			case -90:
			case 270:
				result = new double[]
				{
					0.0,
					-1.0,
					1.0,
					0.0,
					-bbox[1],
					bbox[2]
				};
				break;
			// With no rotation only a translation remains. It is zero for the boxes in this class
			// because they all start at the origin.
			case 0:
				result = new double[]
				{
					1.0,
					0.0,
					0.0,
					1.0,
					-bbox[0],
					-bbox[1]
				};
				break;
			}
			return result;
		}

		/// <summary>
		/// Builds a file-attachment icon whose box is the icon's own size rather than the
		/// annotation rectangle. Its content is a format string for that name, with the color
		/// operator in place of the first placeholder.
		/// </summary>
		private static PDFCosObject BuildFileAttachmentAppearance(string iconName, double[] color, double opacity, double width, double height, int rotation)
		{
			// GetIconSize receives the rectangle size as well as the subtype and name, so it
			// decides the box dimensions from those inputs.
			PDFSize iconSize = AnnotationAppearance.GetIconSize("/FileAttachment", iconName, width, height);
			PDFCosObject formObject = new PDFCosObject();
			formObject.Dictionary.SetNameValue("/Type", "/XObject");
			formObject.Dictionary.SetNameValue("/Subtype", "/Form");
			formObject.Dictionary.SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			string opacityOperator = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.Dictionary.SetNameValue("/Type", "/ExtGState");
				extGState.Dictionary.SetReal("/CA", opacity);
				extGState.Dictionary.SetReal("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary();
				extGStates["/Opacity"] = extGState;
				resources["/ExtGState"] = extGStates;
				opacityOperator = "/Opacity gs\r\n";
			}
			formObject.Dictionary.SetDictionary("/Resources", resources);
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				iconSize.Width,
				iconSize.Height
			};
			formObject.Dictionary.SetNumberArray("/BBox", bbox);
			double[] matrix = AnnotationAppearance.GetRotationMatrix(bbox, rotation);
			formObject.Dictionary.SetNumberArray("/Matrix", matrix);
			string colorOperator = AnnotationAppearance.FormatColorOperator(color);
			// A name matching none of the four icons leaves the form without any stream content.
			if (iconName == "/Graph")
			{
				formObject.Stream = Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearance.graphFormat, colorOperator));
			}
			if (iconName == "/Paperclip")
			{
				formObject.Stream = Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearance.paperclipFormat, colorOperator));
			}
			if (iconName == "/PushPin")
			{
				formObject.Stream = Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearance.pushPinFormat, colorOperator));
			}
			if (iconName == "/Tag")
			{
				formObject.Stream = Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearance.tagFormat, colorOperator));
			}
			return formObject;
		}
	}
}
