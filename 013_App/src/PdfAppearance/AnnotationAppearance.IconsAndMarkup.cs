using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using App.Forms;
using App.Resources;
using GARSALIX.Components.PDFEngine.PDFObjects;
using TextIcons = global::GARSALIX.Components.PDF4NET.Annotations.PDFTextAnnotation;

namespace PdfAppearance
{
	/// <summary>
	/// The icon data and the appearance builders that the other pieces call. The text icon
	/// streams are the ones PDF4NET's PDFTextAnnotation writes (one copy, read from there); the
	/// builders stand in the other versions of this class (012 AnnotationAppearanceBuilder, 014
	/// AnnotationAppearanceBuilder) under the names used here.
	/// </summary>
	internal partial class AnnotationAppearance
	{
		private static readonly string CommentIcon = TextIcons.strCommentIcon;
		private static readonly string CheckIcon = TextIcons.strCheckIcon;
		private static readonly string CircleIcon = TextIcons.strCircleIcon;
		private static readonly string CrossIcon = TextIcons.strCrossIcon;
		private static readonly string HelpIcon = TextIcons.strHelpIcon;
		private static readonly string InsertIcon = TextIcons.strInsertIcon;
		private static readonly string KeyIcon = TextIcons.strKeyIcon;
		private static readonly string NewParagraphIcon = TextIcons.strNewParagraphIcon;
		private static readonly string NoteIcon = TextIcons.strNoteIcon;
		private static readonly string ParagraphIcon = TextIcons.strParagraphIcon;
		private static readonly string RightArrowIcon = TextIcons.strRightArrowIcon;
		private static readonly string RightPointerIcon = TextIcons.strRightPointerIcon;
		private static readonly string StarIcon = TextIcons.strStarIcon;
		private static readonly string UpArrowIcon = TextIcons.strUpArrowIcon;
		private static readonly string UpLeftArrowIcon = TextIcons.strUpLeftArrowIcon;

		// Every text icon stream is drawn in the 0 0 20 20 box that PDFTextAnnotation gives it as /BBox.
		private const double commentWidth = 20.0, commentHeight = 20.0, checkWidth = 20.0, checkHeight = 20.0,
			circleWidth = 20.0, circleHeight = 20.0, crossWidth = 20.0, crossHeight = 20.0, helpWidth = 20.0, helpHeight = 20.0,
			insertWidth = 20.0, insertHeight = 20.0, keyWidth = 20.0, keyHeight = 20.0, newParagraphWidth = 20.0, newParagraphHeight = 20.0,
			noteWidth = 20.0, noteHeight = 20.0, paragraphWidth = 20.0, paragraphHeight = 20.0, rightArrowWidth = 20.0, rightArrowHeight = 20.0,
			rightPointerWidth = 20.0, rightPointerHeight = 20.0, starWidth = 20.0, starHeight = 20.0, upArrowWidth = 20.0, upArrowHeight = 20.0,
			upLeftArrowWidth = 20.0, upLeftArrowHeight = 20.0;

		// File attachment icons (Graph, Paperclip, PushPin, Tag): their streams and sizes stand in no part, so they stay empty and draw nothing.
		private static readonly string graphFormat = "", paperclipFormat = "", pushPinFormat = "", tagFormat = "";
		private static readonly double graphWidth, graphHeight, paperclipWidth, paperclipHeight, pushpinWidth, pushPinIconOffset, tagWidth, tagHeight;

		// The line-ending size per unit of line width stands in no part: absent, so endings are drawn with no size.
		private static readonly double SizeFactor;

		private static PDFCosObject BuildLinkAppearance(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
		{
			PDFCosObject appearance = new PDFCosObject();
			appearance.Dictionary.SetNameValue("/Type", "/XObject");
			appearance.Dictionary.SetNameValue("/Subtype", "/Form");
			appearance.Dictionary.SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			appearance.Dictionary.SetDictionary("/Resources", resources);
			if (rotation == 90 || rotation == 270 || rotation == -90)
			{
				double swap = width;
				width = height;
				height = swap;
			}
			double[] boundingBox = new double[] { 0.0, 0.0, width, height };
			appearance.Dictionary.SetNumberArray("/BBox", boundingBox);
			appearance.Dictionary.SetNumberArray("/Matrix", GetRotationMatrix(boundingBox, rotation));
			double borderWidth = 1.0;
			PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				borderWidth = borderStyle.GetReal("/W", 1.0);
			}
			else
			{
				PDFArray borderArray = annotation["/Border"] as PDFArray;
				if (borderArray != null)
				{
					double[] border = borderArray.ToFloatArray();
					if (border.Length >= 3)
					{
						borderWidth = border[2];
					}
				}
			}
			string highlightMode = annotation.GetText("/H", "");
			if ((highlightMode == "/O" || highlightMode == "/I") && color == null)
			{
				color = new double[3];
			}
			string strokeOperator = "";
			StringBuilder builder = new StringBuilder();
			if (color != null && color.Length > 0 && borderWidth > 0.0)
			{
				builder.Append(FormatColorOperator(color).ToUpperInvariant() + "\n");
				strokeOperator = "S";
			}
			if (borderWidth > 0.0)
			{
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", borderWidth);
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re\n", borderWidth / 2.0, borderWidth / 2.0, width - borderWidth, height - borderWidth);
			}
			builder.Append(strokeOperator + "\n");
			appearance.Stream = Encoding.ASCII.GetBytes(builder.ToString());
			return appearance;
		}

		private static PDFCosObject BuildInkAppearance(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
		{
			PDFCosObject appearance = new PDFCosObject();
			appearance.Dictionary.SetNameValue("/Type", "/XObject");
			appearance.Dictionary.SetNameValue("/Subtype", "/Form");
			appearance.Dictionary.SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			string opacityOperator = OpacityState(annotation, resources);
			appearance.Dictionary.SetDictionary("/Resources", resources);
			appearance.Dictionary.SetNumberArray("/BBox", new double[] { 0.0, 0.0, width, height });
			double lineWidth = 1.0;
			PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				lineWidth = borderStyle.GetReal("/W", 1.0);
			}
			StringBuilder content = new StringBuilder();
			content.Append(opacityOperator);
			if (color != null && lineWidth > 0.0)
			{
				content.Append(FormatColorOperator(color).ToUpperInvariant() + "\n");
			}
			if (lineWidth > 0.0)
			{
				// Ink points are page coordinates; the form's origin is the lower-left corner of /Rect.
				double[] rect = (annotation["/Rect"] as PDFArray).ToFloatArray();
				content.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", lineWidth);
				PDFArray inkList = annotation["/InkList"] as PDFArray;
				if (inkList != null)
				{
					for (int i = 0; i < inkList.Length; i++)
					{
						double[] points = (inkList[i] as PDFArray).ToFloatArray();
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
				content.Append("S \n");
			}
			appearance.Stream = Encoding.ASCII.GetBytes(content.ToString());
			return appearance;
		}

		/// <summary>
		/// Adds the /Opacity graphics state to the resources when /CA is in [0, 1) and returns the
		/// operator that selects it; otherwise returns "".
		/// </summary>
		private static string OpacityState(PDFDictionary annotation, PDFDictionary resources)
		{
			double opacity = annotation.GetReal("/CA", 1.0);
			if (opacity < 1.0 && opacity >= 0.0)
			{
				PDFCosObject extGState = new PDFCosObject();
				extGState.Dictionary.SetNameValue("/Type", "/ExtGState");
				extGState.Dictionary.SetReal("/CA", opacity);
				extGState.Dictionary.SetReal("/ca", opacity);
				PDFDictionary extGStates = new PDFDictionary();
				extGStates["/Opacity"] = extGState;
				resources["/ExtGState"] = extGStates;
				return "/Opacity gs\r\n";
			}
			return "";
		}

		/// <summary>
		/// Returns a three-level form chain: the outer form sets the Multiply blend and draws the
		/// form holding one filled rectangle per quad, so the text under the highlight stays readable.
		/// </summary>
		private static PDFCosObject CreateHighlightAppearance(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
		{
			if (rotation == 90 || rotation == 270 || rotation == -90)
			{
				double swap = width;
				width = height;
				height = swap;
			}
			PdfRectangle rect = (annotation["/Rect"] as PDFArray).GetRectangle();
			// The forms are not read from the file, so each gets a random source id as its cache key.
			Random random = new Random();
			PDFCosObject highlightForm = new PDFCosObject();
			highlightForm.SourceObjectId = random.Next(int.MinValue, int.MaxValue);
			highlightForm.Dictionary.SetNumberArray("/BBox", new double[] { 0.0, 0.0, width, height });
			PDFDictionary resources = new PDFDictionary();
			resources.SetNameValue("/ProcSet", "[/PDF]");
			highlightForm.Dictionary.SetDictionary("/Resources", resources);
			highlightForm.Dictionary.SetNameValue("/Subtype", "/Form");
			highlightForm.Dictionary.SetNameValue("/Type", "/XObject");
			highlightForm.Dictionary.SetInt("/FormType", 1);
			if (color != null)
			{
				double[] quadPoints = (annotation["/QuadPoints"] as PDFArray).ToDoubleArray();
				StringBuilder builder = new StringBuilder();
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} rg {0:0.####} {1:0.####} {2:0.####} RG\r\n", color[0], color[1], color[2]);
				for (int i = 0; i + 8 <= quadPoints.Length; i += 8)
				{
					double x = quadPoints[i];
					double y = quadPoints[i + 1];
					// With a horizontal first edge, corners 3 and 4 are swapped when corner 2 and
					// corner 3 are not vertically aligned, and y moves to the lower corner.
					if (quadPoints[i + 1] == quadPoints[i + 3])
					{
						if (quadPoints[i + 2] != quadPoints[i + 4])
						{
							double temp = quadPoints[i + 4];
							quadPoints[i + 4] = quadPoints[i + 6];
							quadPoints[i + 6] = temp;
							temp = quadPoints[i + 5];
							quadPoints[i + 5] = quadPoints[i + 7];
							quadPoints[i + 7] = temp;
						}
						if (quadPoints[i + 1] > quadPoints[i + 7])
						{
							y = quadPoints[i + 7];
						}
					}
					double quadWidth = Fonts.Parsing.RotationMath.Distance(quadPoints[i], quadPoints[i + 1], quadPoints[i + 2], quadPoints[i + 3]);
					double quadHeight = Fonts.Parsing.RotationMath.Distance(quadPoints[i + 2], quadPoints[i + 3], quadPoints[i + 4], quadPoints[i + 5]);
					if (rotation == 0)
					{
						builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} re f ", x - rect.LowerLeftX, y - rect.LowerLeftY, quadWidth, quadHeight);
					}
					else
					{
						// On rotated pages each quad fills the whole box.
						builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} re f ", 0, 0, width, height);
					}
				}
				highlightForm.Stream = Encoding.ASCII.GetBytes(builder.ToString());
			}
			PDFCosObject innerForm = new PDFCosObject();
			innerForm.SourceObjectId = random.Next(int.MinValue, int.MaxValue);
			innerForm.Dictionary.SetNumberArray("/BBox", new double[] { 0.0, 0.0, width, height });
			innerForm.Dictionary.SetNumberArray("/Matrix", new double[] { 1.0, 0.0, 0.0, 1.0, 0.0, 0.0 });
			PDFDictionary formResources = new PDFDictionary();
			formResources.SetNameValue("/ProcSet", "[/PDF]");
			PDFDictionary xObjects = new PDFDictionary();
			xObjects.SetCosObject("/HighlightXO", highlightForm);
			formResources.SetDictionary("/XObject", xObjects);
			innerForm.Dictionary.SetDictionary("/Resources", formResources);
			innerForm.Dictionary.SetNameValue("/Subtype", "/Form");
			innerForm.Dictionary.SetNameValue("/Type", "/XObject");
			innerForm.Dictionary.SetInt("/FormType", 1);
			innerForm.Stream = Encoding.ASCII.GetBytes("/HighlightXO Do");
			PDFCosObject outerForm = new PDFCosObject();
			outerForm.SourceObjectId = random.Next(int.MinValue, int.MaxValue);
			double[] outerBoundingBox = new double[] { 0.0, 0.0, width, height };
			outerForm.Dictionary.SetNumberArray("/BBox", outerBoundingBox);
			outerForm.Dictionary.SetNumberArray("/Matrix", GetRotationMatrix(outerBoundingBox, rotation));
			formResources = new PDFDictionary();
			formResources.SetNameValue("/ProcSet", "[/PDF]");
			xObjects = new PDFDictionary();
			xObjects.SetCosObject("/Highlight2XO", highlightForm);
			formResources.SetDictionary("/XObject", xObjects);
			PDFDictionary graphicsState = new PDFDictionary();
			graphicsState.SetNameValue("/Type", "/ExtGState");
			graphicsState.SetNameValue("/BM", "/Multiply");
			graphicsState.SetBool("/AIS", false);
			PDFDictionary graphicsStates = new PDFDictionary();
			graphicsStates.SetDictionary("/HighlightGS", graphicsState);
			formResources.SetDictionary("/ExtGState", graphicsStates);
			outerForm.Dictionary.SetDictionary("/Resources", formResources);
			outerForm.Dictionary.SetNameValue("/Subtype", "/Form");
			outerForm.Dictionary.SetNameValue("/Type", "/XObject");
			outerForm.Dictionary.SetInt("/FormType", 1);
			outerForm.Stream = Encoding.ASCII.GetBytes("/HighlightGS gs /Highlight2XO Do");
			return outerForm;
		}

		/// <summary>
		/// Underline (1 wide, lifted 0.15 or 0.75), StrikeOut (0.8 wide, at half the quad height)
		/// and Squiggly (0.8 wide, lifted 0.15 or 0.75): one stroked line per quad of /QuadPoints.
		/// </summary>
		private static PDFCosObject CreateTextMarkupAppearance(PDFDictionary annotation, string subtype, double[] color, double width, double height, int rotation)
		{
			if (rotation == 90 || rotation == 270 || rotation == -90)
			{
				double swap = width;
				width = height;
				height = swap;
			}
			PdfRectangle rect = (annotation["/Rect"] as PDFArray).GetRectangle();
			PDFCosObject appearance = new PDFCosObject();
			double[] bbox = new double[] { 0.0, 0.0, width, height };
			appearance.Dictionary.SetNumberArray("/BBox", bbox);
			appearance.Dictionary.SetNumberArray("/Matrix", GetRotationMatrix(bbox, rotation));
			PDFDictionary resources = new PDFDictionary();
			resources.SetNameValue("/ProcSet", "[/PDF]");
			string opacityOperator = OpacityState(annotation, resources);
			appearance.Dictionary.SetDictionary("/Resources", resources);
			appearance.Dictionary.SetNameValue("/Subtype", "/Form");
			appearance.Dictionary.SetNameValue("/Type", "/XObject");
			appearance.Dictionary.SetInt("/FormType", 1);
			// With no colour the form has no stream and draws nothing.
			if (color != null)
			{
				double[] quadPoints = (annotation["/QuadPoints"] as PDFArray).ToDoubleArray();
				StringBuilder builder = new StringBuilder();
				builder.Append(opacityOperator);
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} RG\n{3} w\n", color[0], color[1], color[2], subtype == "/Underline" ? "1" : "0.8");
				for (int i = 0; i + 8 <= quadPoints.Length; i += 8)
				{
					double minX = 999999.0;
					double minY = 999999.0;
					double maxX = -999999.0;
					double maxY = -999999.0;
					for (int j = i; j < i + 8; j += 2)
					{
						minX = Math.Min(minX, quadPoints[j]);
						maxX = Math.Max(maxX, quadPoints[j]);
						minY = Math.Min(minY, quadPoints[j + 1]);
						maxY = Math.Max(maxY, quadPoints[j + 1]);
					}
					double lift = 0.15;
					double sideLift = 0.75;
					if (subtype == "/StrikeOut")
					{
						// Half the quad height puts the line at mid-height.
						lift = (maxY - minY) / 2.0;
						sideLift = lift;
					}
					string line = "{0:0.####} {1:0.####} m {2:0.####} {3:0.####} l S ";
					switch (rotation)
					{
						case 0:
							builder.AppendFormat(CultureInfo.InvariantCulture, line, quadPoints[i] - rect.LowerLeftX, minY - rect.LowerLeftY + lift, quadPoints[i + 2] - rect.LowerLeftX, minY - rect.LowerLeftY + lift);
							break;
						case 90:
						case -270:
							builder.AppendFormat(CultureInfo.InvariantCulture, line, quadPoints[i + 1] - rect.LowerLeftY, height - (quadPoints[i] - rect.LowerLeftX) + lift, quadPoints[i + 3] - rect.LowerLeftY, height - (quadPoints[i] - rect.LowerLeftX) + lift);
							break;
						case 180:
						case -180:
							builder.AppendFormat(CultureInfo.InvariantCulture, line, rect.UpperRightX - maxX, rect.UpperRightY - maxY + sideLift, rect.UpperRightX - minX, rect.UpperRightY - maxY + sideLift);
							break;
						case 270:
						case -90:
							builder.AppendFormat(CultureInfo.InvariantCulture, line, rect.UpperRightY - maxY, minX - rect.LowerLeftX + (subtype == "/StrikeOut" ? (maxX - minX) / 2.0 : sideLift), rect.UpperRightY - minY, minX - rect.LowerLeftX + (subtype == "/StrikeOut" ? (maxX - minX) / 2.0 : sideLift));
							break;
					}
				}
				appearance.Stream = Encoding.ASCII.GetBytes(builder.ToString());
			}
			return appearance;
		}

		/// <summary>
		/// Builds the form for one widget. A widget without /FT takes its field from /Parent; with
		/// neither, it returns null.
		/// </summary>
		private static PDFCosObject CreateWidgetAppearance(PDFDictionary widget, PDFDictionary acroForm, Hashtable fontCache)
		{
			PDFDictionary field = widget;
			if (widget.GetText("/FT", "").Length == 0)
			{
				PDFCosObject parent = widget["/Parent"] as PDFCosObject;
				if (parent == null)
				{
					return null;
				}
				field = parent.Dictionary;
			}
			// The widget's own /DA wins over the field's.
			AcroFormFont font = ResolveAppearanceFont((widget.GetText("/DA", "").Length <= 0) ? field : widget, acroForm, fontCache, true);
			double[] rect = (widget["/Rect"] as PDFArray).ToFloatArray();
			Dictionary<string, PDFObject> formEntries = new Dictionary<string, PDFObject>();
			formEntries["/Type"] = new PDFName("/XObject");
			formEntries["/Subtype"] = new PDFName("/Form");
			formEntries["/FormType"] = new PDFNumber(1.0);
			Dictionary<string, PDFObject> resourceEntries = new Dictionary<string, PDFObject>();
			resourceEntries["/ProcSet"] = new PDFArray(new List<PDFObject> { new PDFName("/PDF"), new PDFName("/Text") });
			if (font.FontDictionaryObject != null)
			{
				// The font is filed under the label from /DA, so the Tf in the copied /DA finds it.
				PDFDictionary fonts = new PDFDictionary();
				fonts[font.FontLabel] = font.FontDictionaryObject;
				resourceEntries["/Font"] = fonts;
			}
			formEntries["/Resources"] = new PDFDictionary(resourceEntries);
			int rotation = 0;
			PDFDictionary characteristics = widget.GetDictionary("/MK", null);
			if (characteristics != null)
			{
				rotation = characteristics.GetInt("/R", 0);
			}
			double width = Math.Abs(rect[2] - rect[0]);
			double height = Math.Abs(rect[3] - rect[1]);
			// Quarter turns draw in a height-by-width box that the matrix turns back into the rect.
			PDFArray bbox = new PDFArray(new double[] { 0.0, 0.0, width, height });
			PDFArray matrix = new PDFArray(new double[] { 1.0, 0.0, 0.0, 1.0, 0.0, 0.0 });
			if (rotation == 90 || rotation == -270)
			{
				matrix = new PDFArray(new double[] { 0.0, 1.0, -1.0, 0.0, width, 0.0 });
				bbox = new PDFArray(new double[] { 0.0, 0.0, height, width });
			}
			if (rotation == 180 || rotation == -180)
			{
				matrix = new PDFArray(new double[] { -1.0, 0.0, 0.0, -1.0, width, height });
			}
			if (rotation == 270 || rotation == -90)
			{
				matrix = new PDFArray(new double[] { 0.0, -1.0, 1.0, 0.0, 0.0, height });
				bbox = new PDFArray(new double[] { 0.0, 0.0, height, width });
			}
			formEntries["/BBox"] = bbox;
			formEntries["/Matrix"] = matrix;
			PDFCosObject appearance = new PDFCosObject(new PDFDictionary(formEntries));
			appearance.Stream = BuildWidgetAppearance(field, widget, font);
			return appearance;
		}
	}
}
