/*
 * Builds PDF form XObjects that serve as annotation appearance streams. CreateAnnotationAppearance
 * reads /Rect, /C, /CA and /Rotate from an annotation and hands them to a builder chosen by
 * /Subtype. Most builders follow one pattern: a form dictionary with a /BBox sized to the content,
 * a /Matrix from GetRotationMatrix that turns the box by the annotation's rotation, /Resources
 * with a /ProcSet and an optional "/Opacity" ExtGState, and an ASCII content stream. FreeText
 * appearances also pick a font resource and lay out wrapped /Contents text in BuildFreeTextStream.
 * ComputeIconPosition gives the placement point for fixed-size Text and FileAttachment icons.
 */
using PdfCore;
using PdfUtilities;
using PdfFonts;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
namespace AnnotationAppearance
{
	internal partial class AnnotationAppearanceBuilder
	{
		/// <summary>
		/// Wraps a bitmap in a form whose /BBox is the bitmap size in pixels. The image is stored
		/// as the resource /ImageStamp, and the content stream scales it to width by height before
		/// painting it.
		/// </summary>
		internal static PDFCosObject CreateImageStampForm(Bitmap bitmap, int rotation)
		{
			PDFCosObject form = new PDFCosObject();
			form.Dictionary().SetName("/Type", "/XObject");
			form.Dictionary().SetName("/Subtype", "/Form");
			form.Dictionary().SetInt("/FormType", 1);
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				bitmap.Width,
				bitmap.Height
			};
			form.Dictionary().SetDoubleArray("/BBox", bbox);
			double[] matrix = null;
			// Each matrix turns the box and shifts it back to positive coordinates. For example,
			// with rotation 90 and bbox [0 0 200 100] the matrix is [0 1 -1 0 100 0], which maps
			// (x, y) to (100 - y, x). The corner (200, 100) lands on (0, 200) and the origin lands
			// on (100, 0), so the turned box fills x 0..100 and y 0..200.
			switch (rotation)
			{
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
			case 90:
			case -270:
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
			case 180:
			case -180:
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
			case 270:
			case -90:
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
			}
			form.Dictionary().SetDoubleArray("/Matrix", matrix);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			procSet.Add(new PDFName("/Text"));
			procSet.Add(new PDFName("/ImageB"));
			procSet.Add(new PDFName("/ImageC"));
			PDFCosObject image = BitmapHelper.CreateImageXObject(bitmap);
			PDFDictionary xObjects = new PDFDictionary();
			xObjects["/ImageStamp"] = image;
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			resources["/XObject"] = xObjects;
			form.Dictionary()["/Resources"] = resources;
			// An image XObject is drawn into the unit square, so the cm operator scales it by the
			// pixel width and height. The invariant culture keeps '.' as the decimal separator in
			// the stream.
			string s = string.Format(CultureInfo.InvariantCulture, "{0:0.####} 0 0 {1:0.####} 0 0 cm\n/ImageStamp Do", new object[]
			{
				bitmap.Width,
				bitmap.Height
			});
			form.StreamData(Encoding.ASCII.GetBytes(s));
			// /Length is the byte count of the ASCII stream, so it is set only after StreamData
			// has been filled.
			form.Dictionary().SetInt("/Length", form.StreamData().Length);
			return form;
		}
		/// <summary>
		/// Returns null for any subtype that no branch below handles. Width and height come from
		/// /Rect as stored, so a reversed /Rect gives negative values here.
		/// </summary>
		internal static PDFCosObject CreateAnnotationAppearance(PDFDictionary annotation, PDFDictionary page, Hashtable fonts)
		{
			PDFCosObject result = null;
			double[] rect = (annotation["/Rect"] as PDFArray).ToDoubleArray();
			double width = rect[2] - rect[0];
			double height = rect[3] - rect[1];
			double[] color = null;
			PDFArray colorArray = annotation["/C"] as PDFArray;
			int rotation = annotation.GetInt("/Rotate", 0);
			// Negative angles are moved into 0..359, so -90 becomes 270 before any builder sees
			// it.
			if (rotation < 0)
			{
				rotation += 360;
			}
			if (colorArray != null)
			{
				color = colorArray.ToDoubleArray();
			}
			// Opacity defaults to 1.0 (opaque). Only the icon and stamp builders receive this
			// value; the FreeText builder reads /CA on its own.
			double opacity = annotation.GetFloat("/CA", 1.0);
			string subtype = annotation.GetString("/Subtype", "");
			// The branches are separate ifs rather than else-ifs. Because each compares against a
			// different subtype, at most one of them assigns result.
			if (subtype == "/Text")
			{
				string iconName = annotation.GetString("/Name", "/Note");
				result = AnnotationAppearanceBuilder.CreateTextIconAppearance(iconName, color, opacity, width, height, rotation);
			}
			if (subtype == "/Stamp")
			{
				string stampName = annotation.GetString("/Name", "/Draft");
				result = AnnotationAppearanceBuilder.CreateStampAppearance(stampName, color, opacity, width, height, rotation);
			}
			if (subtype == "/FileAttachment")
			{
				string iconName = annotation.GetString("/Name", "/PushPin");
				result = AnnotationAppearanceBuilder.CreateFileAttachmentAppearance(iconName, color, opacity, width, height, rotation);
			}
			if (subtype == "/Square" || subtype == "/Circle")
			{
				result = AnnotationAppearanceBuilder.CreateSquareCircleAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Line")
			{
				result = AnnotationAppearanceBuilder.CreateLineAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Link")
			{
				result = AnnotationAppearanceBuilder.CreateLinkAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Ink")
			{
				result = AnnotationAppearanceBuilder.BuildInkAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Polygon")
			{
				result = AnnotationAppearanceBuilder.BuildPolygonAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/PolyLine")
			{
				result = AnnotationAppearanceBuilder.BuildPolylineAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Highlight")
			{
				result = AnnotationAppearanceBuilder.CreateHighlightAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Underline")
			{
				result = AnnotationAppearanceBuilder.CreateUnderlineAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/StrikeOut")
			{
				result = AnnotationAppearanceBuilder.CreateMarkupAppearance(annotation, subtype, color, width, height, rotation);
			}
			if (subtype == "/Squiggly")
			{
				result = AnnotationAppearanceBuilder.CreateMarkupAppearanceFixed(annotation, subtype, color, width, height, rotation);
			}
			// Widget and FreeText appearances need the font table. Widgets also need the page, so
			// they get the dictionaries instead of the precomputed size and colour.
			if (subtype == "/Widget")
			{
				result = AnnotationAppearanceBuilder.CreateFieldAppearance(annotation, page, fonts);
			}
			if (subtype == "/FreeText")
			{
				result = AnnotationAppearanceBuilder.CreateFreeTextAppearance(annotation, fonts, rotation);
			}
			return result;
		}
		/// <summary>
		/// Works on a normalised copy of /Rect, so that [0] &lt;= [2] and [1] &lt;= [3]. The point
		/// starts at the lower-left corner. For a known icon name, Y becomes the rect top minus
		/// that icon's offset. For example, rect [100 50 120 80] with an offset of 20 gives Y = 50
		/// + 30 - 20 = 60. Unknown names keep the lower-left corner, and the default names /Note
		/// and /PushPin match those used by CreateAnnotationAppearance.
		/// </summary>
		internal static PDFPoint ComputeIconPosition(PDFDictionary annotation)
		{
			double[] rect = (annotation["/Rect"] as PDFArray).ToDoubleArray();
			if (rect[0] > rect[2])
			{
				double temp = rect[0];
				rect[0] = rect[2];
				rect[2] = temp;
			}
			if (rect[3] < rect[1])
			{
				double temp = rect[1];
				rect[1] = rect[3];
				rect[3] = temp;
			}
			double height = rect[3] - rect[1];
			PDFPoint result = new PDFPoint(rect[0], rect[1]);
			string subtype = annotation.GetString("/Subtype", "");
			if (subtype == "/Text")
			{
				string iconName = annotation.GetString("/Name", "/Note");
				if (iconName == "/Comment")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.commentIconOffset;
				}
				if (iconName == "/Check")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.checkIconOffset;
				}
				if (iconName == "/Circle")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.circleIconOffset;
				}
				if (iconName == "/Cross")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.crossIconOffset;
				}
				if (iconName == "/Help")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.helpIconOffset;
				}
				if (iconName == "/Insert")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.insertIconOffset;
				}
				if (iconName == "/Key")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.keyIconOffset;
				}
				if (iconName == "/NewParagraph")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.newParagraphIconOffset;
				}
				if (iconName == "/Note")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.noteIconOffset;
				}
				if (iconName == "/Paragraph")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.paragraphIconOffset;
				}
				if (iconName == "/RightArrow")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.rightArrowIconOffset;
				}
				if (iconName == "/RightPointer")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.rightPointerIconOffset;
				}
				if (iconName == "/Star")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.starIconOffset;
				}
				if (iconName == "/UpArrow")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.upArrowIconOffset;
				}
				if (iconName == "/UpLeftArrow")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.upLeftArrowIconOffset;
				}
			}
			if (subtype == "/FileAttachment")
			{
				string iconName = annotation.GetString("/Name", "/PushPin");
				if (iconName == "/Graph")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.graphIconOffset;
				}
				if (iconName == "/Paperclip")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.paperclipIconOffset;
				}
				if (iconName == "/PushPin")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.pushPinIconOffset;
				}
				if (iconName == "/Tag")
				{
					result.Y = result.Y + height - AnnotationAppearanceBuilder.tagIconOffset;
				}
			}
			return result;
		}
		/// <summary>
		/// Uses the same angle table as CreateImageStampForm. It returns null for any angle other
		/// than 0, ±90, ±180 and ±270.
		/// </summary>
		private static double[] GetRotationMatrix(double[] bbox, int rotation)
		{
			double[] result = null;
			switch (rotation)
			{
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
			case 90:
			case -270:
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
			case 180:
			case -180:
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
			case 270:
			case -90:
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
			}
			return result;
		}
		/// <summary>
		/// The /BBox is the icon size from GetIconSize, not the annotation rect. The colour is put
		/// into the chosen icon's content template. An icon name outside the four listed leaves the
		/// stream data unset.
		/// </summary>
		private static PDFCosObject CreateFileAttachmentAppearance(string iconName, double[] color, double opacity, double width, double height, int rotation)
		{
			PDFSize iconSize = AnnotationAppearanceBuilder.GetIconSize("/FileAttachment", iconName, width, height);
			PDFCosObject form = new PDFCosObject();
			form.Dictionary().SetName("/Type", "/XObject");
			form.Dictionary().SetName("/Subtype", "/Form");
			form.Dictionary().SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			string opacityOperator = "";
			// A gs operator is emitted only for opacity in [0, 1). The ExtGState sets both stroke
			// (/CA) and fill (/ca) alpha.
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject graphicsState = new PDFCosObject();
				graphicsState.Dictionary().SetName("/Type", "/ExtGState");
				graphicsState.Dictionary().SetNumber("/CA", opacity);
				graphicsState.Dictionary().SetNumber("/ca", opacity);
				PDFDictionary graphicsStates = new PDFDictionary();
				graphicsStates["/Opacity"] = graphicsState;
				resources["/ExtGState"] = graphicsStates;
				opacityOperator = "/Opacity gs\r\n";
			}
			form.Dictionary().SetDictionary("/Resources", resources);
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				iconSize.Width,
				iconSize.Height
			};
			form.Dictionary().SetDoubleArray("/BBox", bbox);
			double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(bbox, rotation);
			form.Dictionary().SetDoubleArray("/Matrix", matrix);
			string colorText = AnnotationAppearanceBuilder.FormatColor(color);
			if (iconName == "/Graph")
			{
				form.StreamData(Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearanceBuilder.graphIconFormat, colorText)));
			}
			if (iconName == "/Paperclip")
			{
				form.StreamData(Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearanceBuilder.paperclipIconFormat, colorText)));
			}
			if (iconName == "/PushPin")
			{
				form.StreamData(Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearanceBuilder.pushPinIconFormat, colorText)));
			}
			if (iconName == "/Tag")
			{
				form.StreamData(Encoding.ASCII.GetBytes(opacityOperator + string.Format(AnnotationAppearanceBuilder.tagIconFormat, colorText)));
			}
			return form;
		}
		/// <summary>
		/// The font comes from the /Resources /Font of an existing /AP /N form when there is one.
		/// An empty font dictionary gets a new Courier Type1 font. Otherwise the first key and its
		/// object are used, and if that object is not a PDFCosObject, the Courier fallback below is
		/// paired with that first key's name.
		/// </summary>
		private static PDFCosObject CreateFreeTextAppearance(PDFDictionary annotation, Hashtable fonts, int rotation)
		{
			string fontName = "/Courier";
			PDFCosObject font = null;
			PDFCosObject form = null;
			PDFDictionary dictionary = annotation.GetDictionary("/AP", null);
			if (dictionary != null)
			{
				form = (dictionary["/N"] as PDFCosObject);
				if (form != null)
				{
					dictionary = form.Dictionary();
					PDFDictionary existingResources = dictionary.GetDictionary("/Resources", null);
					if (existingResources != null)
					{
						PDFDictionary existingFonts = existingResources.GetDictionary("/Font", null);
						if (existingFonts != null)
						{
							if (existingFonts.Count() == 0)
							{
								font = new PDFCosObject();
								font.Dictionary().SetName("/Type", "/Font");
								font.Dictionary().SetName("/Subtype", "/Type1");
								font.Dictionary().SetName("/Encoding", "/WinAnsiEncoding");
								font.Dictionary().SetName("/BaseFont", "/Courier");
							}
							else
							{
								string[] fontNames = existingFonts.Keys();
								if (fontNames.Length > 0)
								{
									fontName = fontNames[0];
									font = (existingFonts[fontName] as PDFCosObject);
								}
							}
						}
					}
				}
			}
			if (font == null)
			{
				font = new PDFCosObject();
				font.Dictionary().SetName("/Type", "/Font");
				font.Dictionary().SetName("/Subtype", "/Type1");
				font.Dictionary().SetName("/Encoding", "/WinAnsiEncoding");
				font.Dictionary().SetName("/BaseFont", "/Courier");
			}
			PDFDictionary fontResources = new PDFDictionary();
			fontResources.SetCosObject(fontName, font);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			procSet.Add(new PDFName("/Text"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			resources.SetDictionary("/Font", fontResources);
			string opacityOperator = "";
			double opacity = annotation.GetFloat("/CA", 1.0);
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject graphicsState = new PDFCosObject();
				graphicsState.Dictionary().SetName("/Type", "/ExtGState");
				graphicsState.Dictionary().SetDouble("/CA", opacity);
				graphicsState.Dictionary().SetDouble("/ca", opacity);
				PDFDictionary graphicsStates = new PDFDictionary();
				graphicsStates["/Opacity"] = graphicsState;
				resources["/ExtGState"] = graphicsStates;
				opacityOperator = "/Opacity gs\r\n";
			}
			// A new form replaces the existing /N form; the old one is only read for its font.
			form = new PDFCosObject();
			dictionary = form.Dictionary();
			dictionary.SetName("/Type", "/XObject");
			dictionary.SetName("/Subtype", "/Form");
			dictionary.SetInt("/FormType", 1);
			dictionary.SetDictionary("/Resources", resources);
			// Math.Abs keeps the size positive even when /Rect is stored reversed.
			double[] rect = (annotation["/Rect"] as PDFArray).ToRawDoubleArray();
			double width = Math.Abs(rect[2] - rect[0]);
			double height = Math.Abs(rect[3] - rect[1]);
			// For quarter turns, width and height are swapped so the BBox lies in the text's own
			// orientation. The rotation matrix then turns it to fit the rect.
			if (rotation == 90 || rotation == 270 || rotation == -90)
			{
				double temp = width;
				width = height;
				height = temp;
			}
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				width,
				height
			};
			dictionary.SetDoubleArray("/BBox", bbox);
			double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(bbox, rotation);
			dictionary.SetDoubleArray("/Matrix", matrix);
			form.StreamData(AnnotationAppearanceBuilder.BuildFreeTextStream(annotation, font.Dictionary(), fontName, opacityOperator, rotation));
			return form;
		}
		/// <summary>
		/// Writes the stream in this order: opacity gs, fill colour from /C, stroke colour derived
		/// from /DA, border rectangle, and finally the text block inside /Tx BMC ... EMC.
		/// </summary>
		private static byte[] BuildFreeTextStream(PDFDictionary annotation, PDFDictionary fontDictionary, string fontName, string opacityOperator, int rotation)
		{
			PdfFont font = PdfFont.Create(fontDictionary);
			StringBuilder builder = new StringBuilder();
			builder.Append(opacityOperator);
			double fontSize = 12.0;
			double borderWidth = 1.0;
			bool hasFill = false;
			bool hasBorder = true;
			PdfRectangle rect = (annotation["/Rect"] as PDFArray).ToRectangle();
			double width = rect.Width;
			double height = rect.Height;
			if (rotation == 90 || rotation == 270 || rotation == -90)
			{
				width = rect.Height;
				height = rect.Width;
			}
			string defaultAppearance = annotation.GetString("/DA", "") + "\n";
			// A "\n" is always appended, so a length of 1 means /DA was missing or empty. In that
			// case black fill is used.
			if (defaultAppearance.Length == 1)
			{
				defaultAppearance = "0 0 0 rg\n";
			}
			string strokeColor = "";
			string[] tokens = defaultAppearance.Split(new char[]
			{
				' ',
				'\r',
				'\n'
			}, StringSplitOptions.RemoveEmptyEntries);
			int colorIndex = -1;
			// Scans the tokens backwards. The first colour operator met, which is the last one in
			// /DA, is recorded. Each Tf overwrites fontSize, so the earliest Tf in the string
			// wins. A zero size, or an operand that fails to parse (which TryParse sets to 0),
			// falls back to 12. For example, "/Helv 0 Tf 1 0 0 rg" gives size 12 with colorIndex
			// on "rg".
			for (int i = tokens.Length - 1; i >= 0; i--)
			{
				if (colorIndex < 0 && (tokens[i] == "rg" || tokens[i] == "k" || tokens[i] == "g" || tokens[i] == "sc"))
				{
					colorIndex = i;
					continue;
				}
				if (tokens[i] == "Tf" && i > 0)
				{
					double.TryParse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out fontSize);
					if (fontSize == 0.0)
					{
						fontSize = 12.0;
					}
				}
			}
			if (colorIndex >= 0)
			{
				int operandIndex = colorIndex - 1;
				// Collects the operands just before the colour operator, stopping at a token that
				// starts with a letter. In "/Helv 10 Tf 0 0 1 rg" the walk takes "1", "0" and "0"
				// and stops at "Tf", giving "0 0 1 ".
				while (operandIndex >= 0)
				{
					if (char.IsLetter(tokens[operandIndex][0]))
					{
						break;
					}
					strokeColor = tokens[operandIndex] + " " + strokeColor;
					operandIndex--;
				}
				// Upper-casing turns the fill operator into its stroke form: rg becomes RG, k
				// becomes K and g becomes G. For sc, the operand count picks G, RG or K instead.
				// Any other count appends no operator.
				if (tokens[colorIndex] != "sc")
				{
					strokeColor = strokeColor + tokens[colorIndex].ToUpper() + "\n";
				}
				else
				{
					int operandCount = colorIndex - operandIndex - 1;
					switch (operandCount)
					{
					case 1:
						strokeColor += "G\n";
						break;
					case 3:
						strokeColor += "RG\n";
						break;
					case 4:
						strokeColor += "K\n";
						break;
					}
				}
			}
			PDFArray colorArray = annotation["/C"] as PDFArray;
			// /C sets the background fill. The number of components picks gray, RGB or CMYK, an
			// empty array means no fill, and any other length sets hasFill without setting a colour.
			if (colorArray != null)
			{
				double[] color = colorArray.ToDoubleArray();
				hasFill = color.Length > 0;
				if (color.Length == 1)
				{
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} g\n", new object[]
					{
						color[0]
					});
				}
				if (color.Length == 3)
				{
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", new object[]
					{
						color[0],
						color[1],
						color[2]
					});
				}
				if (color.Length == 4)
				{
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} k\n", new object[]
					{
						color[0],
						color[1],
						color[2],
						color[3]
					});
				}
			}
			PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				// /BS /W replaces the default border width of 1.
				borderWidth = borderStyle.GetFloat("/W", borderWidth);
			}
			// hasBorder is never cleared, so the box is drawn when the border width is positive or
			// a fill exists. The paint operator is B (fill and stroke) by default, f (fill only)
			// for a zero width, and s (close and stroke) for a border without fill.
			if ((borderWidth > 0.0 && hasBorder) || hasFill)
			{
				if (strokeColor.Length > 0)
				{
					builder.Append(strokeColor);
				}
				string paintOperator = "B";
				if (borderWidth == 0.0)
				{
					paintOperator = "f";
				}
				else
				{
					if (hasBorder)
					{
						builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[]
						{
							borderWidth
						});
						if (!hasFill)
						{
							paintOperator = "s";
						}
					}
				}
				// The rectangle is inset by half the border width so the stroke stays inside the
				// BBox. For example, width 100, height 50 and border 2 give "1 1 98 48 re".
				double x = borderWidth / 2.0;
				double y = borderWidth / 2.0;
				double rectWidth = width - borderWidth;
				double rectHeight = height - borderWidth;
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re {4}\n", new object[]
				{
					x,
					y,
					rectWidth,
					rectHeight,
					paintOperator
				});
			}
			// Each line advances by 1.2 times the font size.
			double lineSpacing = 1.2000000476837158;
			string contents = annotation.GetString("/Contents", "");
			// The wrap width leaves 2 points of padding plus the border on each side. For example,
			// width 100 and border 1 give 96.
			List<string> lines = font.WrapText(contents, width - 2.0 - 2.0 * borderWidth, fontSize);
			builder.Append("/Tx BMC\nBT\n");
			// /DA is emitted inside BT so its colour applies to the text. The Tf that follows
			// overrides any font in it with the chosen resource name and the parsed size.
			builder.Append(defaultAppearance);
			builder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1} Tf\n", fontName, fontSize);
			// The first baseline starts at x = border + 1 and y = height - 2 - size * 1.2. For
			// example, height 50 and size 12 give y = 33.6.
			builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", new object[]
			{
				borderWidth + 1.0,
				height - 2.0 - fontSize * lineSpacing
			});
			for (int i = 0; i < lines.Count; i++)
			{
				if (lines[i].Length > 0)
				{
					// Text is encoded as Windows-1252, matching the WinAnsiEncoding of the
					// fallback font, and is written as a hex string. Because of this the stream
					// stays pure ASCII. Empty lines emit no Tj but still move down.
					string hexText = PdfStringUtilities.ToHexLiteral(Encoding.GetEncoding("windows-1252").GetBytes(lines[i]));
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[]
					{
						hexText
					});
				}
				// Moves to the next line between lines only, never after the last one.
				if (lines.Count - i > 1)
				{
					builder.AppendFormat(CultureInfo.InvariantCulture, "0 {0:0.#####} Td\n", new object[]
					{
						-fontSize * lineSpacing
					});
				}
			}
			builder.Append("ET\nEMC\n");
			return Encoding.ASCII.GetBytes(builder.ToString());
		}
		/// <summary>
		/// Line annotations with /IT /LineDimension get the dimension builder; every other Line
		/// annotation gets the plain builder.
		/// </summary>
		private static PDFCosObject CreateLineAppearance(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
		{
			PDFCosObject result = null;
			string intent = annotation.GetString("/IT", "");
			if (intent == "/LineDimension")
			{
				result = AnnotationAppearanceBuilder.CreateLineDimensionAppearance(annotation, subtype, color, width, height, rotation);
			}
			else
			{
				result = AnnotationAppearanceBuilder.CreatePlainLineAppearance(annotation, subtype, color, width, height, rotation);
			}
			return result;
		}
	}
}
