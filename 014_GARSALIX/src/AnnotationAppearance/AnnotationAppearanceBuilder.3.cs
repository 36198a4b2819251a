/*
 * Builds form XObject appearance streams for two kinds of annotation: markup annotations, where
 * one line is drawn through each quadrilateral in /QuadPoints, and form-field widgets, which get a
 * border, a background, the default appearance string and content for their field type. For a
 * widget, CreateFieldAppearance first picks the dictionary that holds the field type. It then
 * calls ResolveDefaultAppearance to get the font resource name, size and font object, builds a
 * /BBox and /Matrix that account for /MK /R rotation, and has BuildFieldContent write the content
 * stream. ResolveDefaultAppearance can write a synthesized /DR into the field dictionary it is
 * given, and it stores created PdfFont objects in the caller's fontCache, keyed by object number
 * text, so later calls reuse them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;
using PdfCore;
using PdfFonts;

namespace AnnotationAppearance
{
	internal partial class AnnotationAppearanceBuilder
	{
		/// <summary>
		/// For each complete group of 8 numbers in /QuadPoints (four x,y points), strokes one
		/// segment whose coordinates are taken relative to the /Rect corners, and offsets it upward
		/// by half the distance between the group's second and third points. Example at rotation 0:
		/// first point y 30, Rect LLY 20 and a distance of 12 put the segment at y 30 - 20 + 6 = 16
		/// in form space. The subtype argument is not read here.
		/// </summary>
		private static PDFCosObject CreateMarkupAppearance(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
		{
			// For the quarter-turn values listed, width and height are exchanged before the BBox
			// is built, so the box is laid out in unrotated form space and the /Matrix derived
			// from bbox and rotation maps it onto the annotation.
			switch (rotation)
			{
				case 90:
				case 270:
				case -90:
				{
					double temp = width;
					width = height;
					height = temp;
					break;
				}
			}
			PdfRectangle rect = (annotation["/Rect"] as PDFArray).ToRectangle();
			PDFCosObject appearance = new PDFCosObject();
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				width,
				height
			};
			appearance.Dictionary.SetDoubleArray("/BBox", bbox);
			double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(bbox, rotation);
			appearance.Dictionary.SetDoubleArray("/Matrix", matrix);
			PDFDictionary resources = new PDFDictionary();
			resources.SetNameValue("/ProcSet", "[/PDF]");
			// Only an opacity in [0, 1) adds an ExtGState, which sets both the stroking (/CA) and
			// non-stroking (/ca) alpha, and the stream then begins with "/Opacity gs". A value of
			// 1.0 or any value outside that range adds no graphics state.
			double opacity = annotation.GetFloat("/CA", 1.0);
			string graphicsState = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.Dictionary.SetName("/Type", "/ExtGState");
				extGState.Dictionary.SetNumber("/CA", opacity);
				extGState.Dictionary.SetNumber("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary();
				extGStates["/Opacity"] = extGState;
				resources["/ExtGState"] = extGStates;
				graphicsState = "/Opacity gs\r\n";
			}
			appearance.Dictionary.SetDictionary("/Resources", resources);
			appearance.Dictionary.SetName("/Subtype", "/Form");
			appearance.Dictionary.SetName("/Type", "/XObject");
			appearance.Dictionary.SetInt("/FormType", 1);
			// With a null color, no stream data is set, and the result is a form dictionary
			// without drawing operators.
			if (color != null)
			{
				double[] quadPoints = (annotation["/QuadPoints"] as PDFArray).ToRawDoubleArray();
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(graphicsState);
				// Only the first three color components are used, as an RGB stroke color, with a
				// fixed 0.8 line width. InvariantCulture keeps '.' as the decimal separator
				// whatever the machine locale is.
				stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} RG\n0.8 w\n", color[0], color[1], color[2]);
				for (int i = 0; i < quadPoints.Length; i += 8)
				{
					// Any trailing numbers that do not fill a whole group of 8 are ignored.
					if (i + 8 > quadPoints.Length)
					{
						break;
					}
					// The sentinels give the quad's axis-aligned bounding box, provided its
					// coordinates lie within plus or minus 999999.
					double minX = 999999.0;
					double minY = 999999.0;
					double maxX = -999999.0;
					double maxY = -999999.0;
					for (int j = i; j < i + 8; j += 2)
					{
						if (quadPoints[j] < minX)
						{
							minX = quadPoints[j];
						}
						if (quadPoints[j] > maxX)
						{
							maxX = quadPoints[j];
						}
						if (quadPoints[j + 1] < minY)
						{
							minY = quadPoints[j + 1];
						}
						if (quadPoints[j + 1] > maxY)
						{
							maxY = quadPoints[j + 1];
						}
					}
					double lineHeight = MatrixMath.GetDistance(quadPoints[i + 2], quadPoints[i + 3], quadPoints[i + 4], quadPoints[i + 5]);
					// Any rotation not listed below draws nothing for this quad, though the color
					// and width setup stays in the stream.
					switch (rotation)
					{
						// The segment runs from the first point's x to the second point's x, at
						// the first point's y plus half lineHeight.
						case 0:
							stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
								quadPoints[i] - rect.LLX,
								quadPoints[i + 1] - rect.LLY + lineHeight / 2.0,
								quadPoints[i + 2] - rect.LLX,
								quadPoints[i + 1] - rect.LLY + lineHeight / 2.0);
							break;
						// Page x and y trade roles here, and the vertical position is counted down
						// from height, which already holds the swapped value, that is, the width
						// argument.
						case 90:
						case -270:
							stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
								quadPoints[i + 1] - rect.LLY,
								height - (quadPoints[i] - rect.LLX) + lineHeight / 2.0,
								quadPoints[i + 3] - rect.LLY,
								height - (quadPoints[i] - rect.LLX) + lineHeight / 2.0);
							break;
						// Mirrored from the Rect's upper-right corner. Example: URX 200 with minX
						// 50 and maxX 150 gives x from 50 to 150, and y is URY - maxY plus half
						// lineHeight.
						case 180:
						case -180:
							stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
								rect.URX - maxX,
								rect.URY - maxY + lineHeight / 2.0,
								rect.URX - minX,
								rect.URY - maxY + lineHeight / 2.0);
							break;
						// The segment spans the quad's y-range measured from URY, and it is placed
						// at the horizontal centre of the quad relative to LLX. lineHeight plays
						// no part in this case.
						case 270:
						case -90:
							stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
								rect.URY - maxY,
								minX - rect.LLX + (maxX - minX) / 2.0,
								rect.URY - minY,
								minX - rect.LLX + (maxX - minX) / 2.0);
							break;
					}
				}
				// The stream contains only operators and formatted numbers, so ASCII encoding
				// carries it unchanged.
				appearance.StreamData = Encoding.ASCII.GetBytes(stringBuilder.ToString());
			}
			return appearance;
		}
		/// <summary>
		/// Lays out the same path as CreateMarkupAppearance, but uses constant offsets instead of
		/// half the measured distance: 0.15 for rotations 0 and 90, and 0.75 for 180 and 270.
		/// Example at rotation 0: first point y 30 and Rect LLY 20 give y 10.15.
		/// </summary>
		private static PDFCosObject CreateMarkupAppearanceFixed(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
		{
			switch (rotation)
			{
				case 90:
				case 270:
				case -90:
				{
					double temp = width;
					width = height;
					height = temp;
					break;
				}
			}
			PdfRectangle rect = (annotation["/Rect"] as PDFArray).ToRectangle();
			PDFCosObject appearance = new PDFCosObject();
			double[] bbox = new double[]
			{
				0.0,
				0.0,
				width,
				height
			};
			appearance.Dictionary.SetDoubleArray("/BBox", bbox);
			double[] matrix = AnnotationAppearanceBuilder.GetRotationMatrix(bbox, rotation);
			appearance.Dictionary.SetDoubleArray("/Matrix", matrix);
			PDFDictionary resources = new PDFDictionary();
			resources.SetNameValue("/ProcSet", "[/PDF]");
			double opacity = annotation.GetFloat("/CA", 1.0);
			string graphicsState = "";
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.Dictionary.SetName("/Type", "/ExtGState");
				extGState.Dictionary.SetNumber("/CA", opacity);
				extGState.Dictionary.SetNumber("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary();
				extGStates["/Opacity"] = extGState;
				resources["/ExtGState"] = extGStates;
				graphicsState = "/Opacity gs\r\n";
			}
			appearance.Dictionary.SetDictionary("/Resources", resources);
			appearance.Dictionary.SetName("/Subtype", "/Form");
			appearance.Dictionary.SetName("/Type", "/XObject");
			appearance.Dictionary.SetInt("/FormType", 1);
			if (color != null)
			{
				double[] quadPoints = (annotation["/QuadPoints"] as PDFArray).ToRawDoubleArray();
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.Append(graphicsState);
				stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} RG\n0.8 w\n", color[0], color[1], color[2]);
				for (int i = 0; i < quadPoints.Length; i += 8)
				{
					if (i + 8 > quadPoints.Length)
					{
						break;
					}
					double minX = 999999.0;
					double minY = 999999.0;
					double maxX = -999999.0;
					double maxY = -999999.0;
					for (int j = i; j < i + 8; j += 2)
					{
						if (quadPoints[j] < minX)
						{
							minX = quadPoints[j];
						}
						if (quadPoints[j] > maxX)
						{
							maxX = quadPoints[j];
						}
						if (quadPoints[j + 1] < minY)
						{
							minY = quadPoints[j + 1];
						}
						if (quadPoints[j + 1] > maxY)
						{
							maxY = quadPoints[j + 1];
						}
					}
					switch (rotation)
					{
						case 0:
							stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
								quadPoints[i] - rect.LLX,
								quadPoints[i + 1] - rect.LLY + 0.15,
								quadPoints[i + 2] - rect.LLX,
								quadPoints[i + 1] - rect.LLY + 0.15);
							break;
						case 90:
						case -270:
							stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
								quadPoints[i + 1] - rect.LLY,
								height - (quadPoints[i] - rect.LLX) + 0.15,
								quadPoints[i + 3] - rect.LLY,
								height - (quadPoints[i] - rect.LLX) + 0.15);
							break;
						case 180:
						case -180:
							stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
								rect.URX - maxX,
								rect.URY - maxY + 0.75,
								rect.URX - minX,
								rect.URY - maxY + 0.75);
							break;
						case 270:
						// Unlike the other method, this case is placed 0.75 from minX - LLX rather
						// than at the quad's horizontal centre.
						case -90:
							stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ",
								rect.URY - maxY,
								minX - rect.LLX + 0.75,
								rect.URY - minY,
								minX - rect.LLX + 0.75);
							break;
					}
				}
				appearance.StreamData = Encoding.ASCII.GetBytes(stringBuilder.ToString());
			}
			return appearance;
		}
		/// <summary>
		/// Returns null when the widget carries no /FT and has no /Parent object to supply one.
		/// Otherwise it returns a Form XObject sized to the widget's /Rect.
		/// </summary>
		private static PDFCosObject CreateFieldAppearance(PDFDictionary widget, PDFDictionary acroForm, Hashtable fontCache)
		{
			PDFDictionary field;
			string fieldType = widget.GetString("/FT", "");
			// A widget merged with its field carries /FT itself. Otherwise the field type and
			// value are read from the parent dictionary.
			if (fieldType.Length > 0)
			{
				field = widget;
			} else
			{
				PDFCosObject parent = widget["/Parent"] as PDFCosObject;
				if (parent == null)
				{
					return null;
				}
				field = parent.Dictionary;
			}
			string defaultAppearance = widget.GetString("/DA", "");
			// The widget's own /DA takes precedence. When it is empty, the lookup starts from the
			// field, and font embedding is requested.
			FontInfo fontInfo = AnnotationAppearanceBuilder.ResolveDefaultAppearance((defaultAppearance.Length <= 0) ? field : widget, acroForm, fontCache, true);
			double[] rectValues = (widget["/Rect"] as PDFArray).ToDoubleArray();
			Hashtable formEntries = new Hashtable();
			formEntries["/Type"] = new PDFName("/XObject");
			formEntries["/Subtype"] = new PDFName("/Form");
			formEntries["/FormType"] = new PDFNumber(1.0);
			List<PDFObject> procSet = new List<PDFObject>();
			procSet.Add(new PDFName("/PDF"));
			procSet.Add(new PDFName("/Text"));
			Hashtable resourceEntries = new Hashtable();
			resourceEntries["/ProcSet"] = new PDFArray(procSet);
			// The font is registered under the resource name parsed from /DA (held in the encoding
			// slot), so the Tf operator in the copied /DA string can find it. Without a font
			// object the /Font entry is left out.
			if (fontInfo.GetCosObject() != null)
			{
				PDFDictionary fonts = new PDFDictionary();
				fonts[fontInfo.GetEncoding()] = fontInfo.GetCosObject();
				resourceEntries["/Font"] = fonts;
			}
			PDFDictionary resources = new PDFDictionary(resourceEntries);
			formEntries["/Resources"] = resources;
			int rotation = 0;
			PDFDictionary appearanceCharacteristics = widget.GetDictionary("/MK", null);
			if (appearanceCharacteristics != null)
			{
				rotation = appearanceCharacteristics.GetInt("/R", 0);
			}
			// Math.Abs keeps the size positive even when the Rect corners are stored in reverse
			// order.
			double width = Math.Abs(rectValues[2] - rectValues[0]);
			double height = Math.Abs(rectValues[3] - rectValues[1]);
			PDFArray bbox = new PDFArray(new double[]
			{
				0.0,
				0.0,
				width,
				height
			});
			PDFArray matrix = new PDFArray(new double[]
			{
				1.0,
				0.0,
				0.0,
				1.0,
				0.0,
				0.0
			});
			// This matrix maps x' = -y + width and y' = x. Example: width 100 and height 20 give a
			// BBox of 0 0 20 100, and its corner (0,100) maps to (0,0) while (20,0) maps to
			// (100,20), filling the widget's 100 by 20 area.
			if (rotation == 90 || rotation == -270)
			{
				matrix = new PDFArray(new double[]
				{
					0.0,
					1.0,
					-1.0,
					0.0,
					width,
					0.0
				});
				bbox = new PDFArray(new double[]
				{
					0.0,
					0.0,
					height,
					width
				});
			}
			// A half turn flips both axes and shifts the box by width and height, so the BBox
			// keeps its original size.
			if (rotation == 180 || rotation == -180)
			{
				matrix = new PDFArray(new double[]
				{
					-1.0,
					0.0,
					0.0,
					-1.0,
					width,
					height
				});
				bbox = new PDFArray(new double[]
				{
					0.0,
					0.0,
					width,
					height
				});
			}
			// This matrix maps x' = y and y' = -x + height. Example: with width 100 and height 20,
			// the BBox corner (20,100) lands at (100,0). Rotation values not covered keep the
			// identity matrix.
			if (rotation == 270 || rotation == -90)
			{
				matrix = new PDFArray(new double[]
				{
					0.0,
					-1.0,
					1.0,
					0.0,
					0.0,
					height
				});
				bbox = new PDFArray(new double[]
				{
					0.0,
					0.0,
					height,
					width
				});
			}
			formEntries["/BBox"] = bbox;
			formEntries["/Matrix"] = matrix;
			PDFDictionary formDictionary = new PDFDictionary(formEntries);
			PDFCosObject formObject = new PDFCosObject(formDictionary);
			formObject.StreamData = AnnotationAppearanceBuilder.BuildFieldContent(field, widget, fontInfo);
			return formObject;
		}
		/// <summary>
		/// The /DA string is taken from the field or from the nearest /Parent ancestor that has a
		/// non-empty one. The last "Tf" token then supplies the resource name (the token two places
		/// before it) and the size (the token just before it). Example: "/Helv 12 Tf 0 g" yields
		/// /Helv at size 12.
		/// </summary>
		internal static FontInfo ResolveDefaultAppearance(PDFDictionary field, PDFDictionary acroForm, Hashtable fontCache, bool embedFont)
		{
			FontInfo fontInfo = new FontInfo();
			fontInfo.SetFontName(field.GetString("/DA", ""));
			if (fontInfo.GetFontName().Length == 0)
			{
				PDFDictionary parent;
				for (parent = field.GetDictionary("/Parent", null); parent != null; parent = parent.GetDictionary("/Parent", null))
				{
					fontInfo.SetFontName(parent.GetString("/DA", ""));
					if (fontInfo.GetFontName().Length > 0)
					{
						break;
					}
				}
			}
			if (fontInfo.GetFontName().Length > 0)
			{
				string[] tokens = fontInfo.GetFontName().Split(new char[]
				{
					' ',
					'\r',
					'\n',
					'\t'
				}, StringSplitOptions.RemoveEmptyEntries);
				for (int i = tokens.Length - 1; i >= 0; i--)
				{
					if (tokens[i] == "Tf")
					{
						fontInfo.SetEncoding(tokens[i - 2]);
						fontInfo.SetFontSize(double.Parse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture));
						break;
					}
				}
			}
			// When no Tf operator was found, /Helvetica at size 10 is used.
			if (fontInfo.GetEncoding() == null)
			{
				fontInfo.SetEncoding("/Helvetica");
				fontInfo.SetFontSize(10.0);
			}
			// /DR is searched on the field, then on its ancestors, then on the AcroForm, and
			// finally the page's /Resources is tried.
			PDFDictionary defaultResources = field.GetDictionary("/DR", null);
			if (defaultResources == null)
			{
				PDFDictionary ancestor;
				for (ancestor = field.GetDictionary("/Parent", null); ancestor != null; ancestor = ancestor.GetDictionary("/Parent", null))
				{
					defaultResources = ancestor.GetDictionary("/DR", null);
					if (defaultResources != null)
					{
						break;
					}
				}
			}
			if (defaultResources == null && acroForm != null)
			{
				defaultResources = acroForm.GetDictionary("/DR", null);
			}
			if (defaultResources == null)
			{
				PDFDictionary page = field.GetDictionary("/P", null);
				if (page != null)
				{
					defaultResources = page.GetDictionary("/Resources", null);
				}
				// When no resource dictionary exists anywhere, a Helvetica Type1 font with
				// WinAnsiEncoding is created under the parsed name and stored as the field's /DR,
				// so later lookups on this field find it.
				if (defaultResources == null)
				{
					PDFCosObject defaultFont = new PDFCosObject();
					defaultFont.Dictionary.SetName("/Type", "/Font");
					defaultFont.Dictionary.SetName("/Subtype", "/Type1");
					defaultFont.Dictionary.SetName("/BaseFont", "/Helvetica");
					defaultFont.Dictionary.SetName("/Encoding", "/WinAnsiEncoding");
					PDFDictionary fonts = new PDFDictionary();
					fonts.SetCosObject(fontInfo.GetEncoding(), defaultFont);
					defaultResources = new PDFDictionary();
					defaultResources.SetDictionary("/Font", fonts);
					field.SetDictionary("/DR", defaultResources);
				}
			}
			if (defaultResources != null && fontInfo.GetEncoding() != null && fontInfo.GetEncoding().Length > 0)
			{
				PDFDictionary resourceFonts = defaultResources.GetDictionary("/Font", null);
				if (resourceFonts != null)
				{
					// If the name is missing from the /Font dictionary, a Type1 Helvetica is
					// substituted, or Helvetica-Bold when the name contains "Bold". It is given
					// object number -2, which is also the key it is cached under.
					fontInfo.SetCosObject(resourceFonts[fontInfo.GetEncoding()] as PDFCosObject);
					if (fontInfo.GetCosObject() == null)
					{
						PDFCosObject fallbackFont = new PDFCosObject();
						fallbackFont.ObjectNumber = -2L;
						fallbackFont.Dictionary.SetName("/Type", "/Font");
						fallbackFont.Dictionary.SetName("/Subtype", "/Type1");
						if (fontInfo.GetEncoding().IndexOf("Bold") != -1)
						{
							fallbackFont.Dictionary.SetName("/BaseFont", "/Helvetica-Bold");
						} else
						{
							fallbackFont.Dictionary.SetName("/BaseFont", "/Helvetica");
						}
						fallbackFont.Dictionary.SetName("/Encoding", "/WinAnsiEncoding");
						fontInfo.SetCosObject(fallbackFont);
					}
					// The cache key is the object number as text. A PdfFont is cached only when
					// CreateOrNull returns one. Without a cache, a new PdfFont is built on each
					// call.
					if (fontCache != null)
					{
						fontInfo.SetResource(fontCache[fontInfo.GetCosObject().ObjectNumber.ToString()] as PdfFont);
						if (fontInfo.GetResource() == null)
						{
							fontInfo.SetResource(PdfFont.CreateOrNull(fontInfo.GetCosObject().Dictionary, embedFont));
							if (fontInfo.GetResource() != null)
							{
								fontCache[fontInfo.GetCosObject().ObjectNumber.ToString()] = fontInfo.GetResource();
							}
						}
					} else
					{
						fontInfo.SetResource(PdfFont.CreateOrNull(fontInfo.GetCosObject().Dictionary, embedFont));
					}
				}
			}
			return fontInfo;
		}
		/// <summary>
		/// Writes, in this order, the border and background color operators, a rectangle that
		/// paints them, the /DA string, and text content for text, list and combo fields.
		/// </summary>
		private static byte[] BuildFieldContent(PDFDictionary field, PDFDictionary widget, FontInfo fontInfo)
		{
			StringBuilder stringBuilder = new StringBuilder();
			double borderWidth = 0.0;
			bool hasBackground = false;
			bool hasBorder = false;
			int rotation = 0;
			PdfRectangle rect = (widget["/Rect"] as PDFArray).ToRectangle();
			PDFDictionary appearanceCharacteristics = widget.GetDictionary("/MK", null);
			if (appearanceCharacteristics != null)
			{
				rotation = appearanceCharacteristics.GetInt("/R", 0);
				PDFArray borderColorArray = appearanceCharacteristics["/BC"] as PDFArray;
				if (borderColorArray != null)
				{
					// A /BC entry sets a 1-point default border. Its component count of 1, 3 or 4
					// selects the gray, RGB or CMYK stroke operator. Any other count emits no
					// color, though the border still counts as present.
					borderWidth = 1.0;
					double[] borderColor = borderColorArray.ToDoubleArray();
					hasBorder = true;
					if (borderColor.Length == 1)
					{
						stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} G\n", borderColor[0]);
					}
					if (borderColor.Length == 3)
					{
						stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", borderColor[0], borderColor[1], borderColor[2]);
					}
					if (borderColor.Length == 4)
					{
						stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} K\n", borderColor[0], borderColor[1], borderColor[2], borderColor[3]);
					}
				}
				PDFArray backgroundColorArray = appearanceCharacteristics["/BG"] as PDFArray;
				if (backgroundColorArray != null)
				{
					double[] backgroundColor = backgroundColorArray.ToDoubleArray();
					hasBackground = true;
					if (backgroundColor.Length == 1)
					{
						stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} g\n", backgroundColor[0]);
					}
					if (backgroundColor.Length == 3)
					{
						stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", backgroundColor[0], backgroundColor[1], backgroundColor[2]);
					}
					if (backgroundColor.Length == 4)
					{
						stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} k\n", backgroundColor[0], backgroundColor[1], backgroundColor[2], backgroundColor[3]);
					}
				}
			}
			PDFDictionary borderStyle = widget.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				// /BS /W overrides the border width, including setting it to 0, which removes the
				// stroke.
				borderWidth = borderStyle.GetFloat("/W", borderWidth);
			}
			// Zero width gives fill only ("f"). A border with a background gives fill and stroke
			// ("B"). A border alone gives close and stroke ("s").
			if ((borderWidth > 0.0 && hasBorder) || hasBackground)
			{
				string paintOperator = "B";
				if (borderWidth == 0.0)
				{
					paintOperator = "f";
				} else
				{
					if (hasBorder)
					{
						stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", borderWidth);
						if (!hasBackground)
						{
							paintOperator = "s";
						}
					}
				}
				// The rectangle is inset by half the border width so that the stroke stays inside
				// the box. Example: a 100 by 20 Rect with a 1-point border gives "0.5 0.5 99 19
				// re". For 90 and 270 the sides are exchanged to match the rotated BBox.
				double x = borderWidth / 2.0;
				double y = borderWidth / 2.0;
				double width = rect.Width - borderWidth;
				double height = rect.Height - borderWidth;
				if (rotation == 90 || rotation == 270)
				{
					double temp = width;
					width = height;
					height = temp;
				}
				stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re {4}\n", x, y, width, height, paintOperator);
			}
			string defaultAppearance = widget.GetString("/DA", "");
			if (defaultAppearance.Length == 0)
			{
				defaultAppearance = field.GetString("/DA", "");
			}
			// The /DA string is copied verbatim so that its font and color operators apply to the
			// field text drawn after it.
			stringBuilder.Append(defaultAppearance + "\n");
			string fieldType = field.GetString("/FT", "");
			int fieldFlags = field.GetInt("/Ff", 0);
			if (fieldType == "/Tx")
			{
				fieldType = "TextBox";
			}
			// These are the standard field flags: 65536 marks a push button, 32768 marks a radio
			// button (checked only when the push-button flag is clear), and 131072 marks a combo
			// box.
			if (fieldType == "/Btn" && (fieldFlags & 65536) == 65536)
			{
				fieldType = "PushButton";
			}
			if (fieldType == "/Btn" && (fieldFlags & 65536) == 0 && (fieldFlags & 32768) == 0)
			{
				fieldType = "CheckBox";
			}
			if (fieldType == "/Btn" && (fieldFlags & 65536) == 0 && (fieldFlags & 32768) == 32768)
			{
				fieldType = "RadioButton";
			}
			if (fieldType == "/Ch" && (fieldFlags & 131072) == 131072)
			{
				fieldType = "DropDownList";
			}
			if (fieldType == "/Ch" && (fieldFlags & 131072) == 0)
			{
				fieldType = "ListBox";
			}
			// Only text, list and combo fields get content beyond the border, background and /DA.
			// Buttons of any kind, and any other field type, stop here.
			if (fieldType == "TextBox")
			{
				StringBuilder textContent = AnnotationAppearanceBuilder.BuildTextFieldAppearance(field, widget, fontInfo);
				stringBuilder.Append(textContent.ToString());
			}
			if (fieldType == "ListBox")
			{
				StringBuilder listContent = AnnotationAppearanceBuilder.BuildListBoxAppearance(field, widget, fontInfo);
				stringBuilder.Append(listContent.ToString());
			}
			if (fieldType == "DropDownList")
			{
				StringBuilder comboContent = AnnotationAppearanceBuilder.BuildComboBoxAppearance(field, widget, fontInfo);
				stringBuilder.Append(comboContent.ToString());
			}
			// Encoding.ASCII replaces any character outside ASCII that appears in /DA or in the
			// generated text with '?'.
			return Encoding.ASCII.GetBytes(stringBuilder.ToString());
		}
	}
}
