/*
 * Builds the drawing content that PDF annotations show: Form XObjects for stamps, plain squares
 * and circles, and hatched squares and circles, plus helpers that format color operators, look up
 * fixed icon sizes and turn a page distance into units taken from a scale string. Each Create
 * method follows the same order. It makes a Form XObject with a /PDF ProcSet. When opacity lies in
 * [0, 1) it adds an ExtGState named /Opacity and puts "/Opacity gs" at the start of the content.
 * It then sets /BBox and /Matrix through GetRotationMatrix and fills the stream. The shape methods
 * read /CA, /BS /W and /IC from the annotation dictionary, and all numbers are written with the
 * invariant culture, so the decimal separator is always a period.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using App.Pdf.PageMerging;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.PDFRender4NET;

namespace PdfAppearance
{
	internal partial class AnnotationAppearance
	{
		/// <summary>
		/// Picks the fill operator from the number of components: gray "g" for one, RGB "rg" for
		/// three, CMYK "k" for four. Values get at most four decimals and a trailing space. Callers
		/// upper-case the result to get the stroke operators G, RG and K.
		/// </summary>
		private static string FormatColorOperator(double[] color)
		{
			// With no color given, the fill falls back to white.
			if (color == null)
			{
				return "1 1 1 rg ";
			}
			if (color.Length == 1)
			{
				return string.Format(CultureInfo.InvariantCulture, "{0:0.####} g ", new object[] { color[0] });
			}
			if (color.Length == 3)
			{
				return string.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} rg ", new object[] { color[0], color[1], color[2] });
			}
			if (color.Length == 4)
			{
				return string.Format(CultureInfo.InvariantCulture, "{0:0.####} {1:0.####} {2:0.####} {3:0.####} k ", new object[] { color[0], color[1], color[2], color[3] });
			}
			// Any other component count, zero included, yields an empty string, so no color
			// operator is written.
			return "";
		}

		/// <summary>
		/// Parses a scale such as "1 in = 10 ft" and turns a page distance in points into the
		/// second unit of that scale. The second unit text is returned in targetUnit. Example:
		/// scale "1 in = 10 ft" with value 144 gives 10 * 144 / (72 * 1) = 20, with targetUnit
		/// "ft".
		/// </summary>
		internal static double ConvertToPoints(string scale, double value, out string targetUnit)
		{
			int pos = 0;
			int start = 0;
			// Reads the first number from digits and dots only, so a leading space or sign leaves
			// it empty.
			while (pos < scale.Length)
			{
				if (!(char.IsDigit(scale[pos]) || (scale[pos] == '.')))
				{
					break;
				}
				pos++;
			}
			string sourceNumber = scale.Substring(start, pos - start);
			start = pos;
			// Reads the first unit over letters and spaces, so "1in" and "1 in " both give "in"
			// after the trim.
			for (; pos < scale.Length; pos++)
			{
				if (!(char.IsLetter(scale[pos]) || (scale[pos] == ' ')))
				{
					break;
				}
			}
			// The first unit is lower-cased for the switch, but the second unit below keeps its
			// case.
			string sourceUnit = scale.Substring(start, pos - start).ToLower().Trim();
			// Skips separators such as "=" and spaces up to the first digit of the second number.
			while (pos < scale.Length)
			{
				if (char.IsDigit(scale[pos]))
				{
					break;
				}
				pos++;
			}
			start = pos;
			while (pos < scale.Length)
			{
				if (!(char.IsDigit(scale[pos]) || (scale[pos] == '.')))
				{
					break;
				}
				pos++;
			}
			string targetNumber = scale.Substring(start, pos - start);
			start = pos;
			while (pos < scale.Length)
			{
				if (!(char.IsLetter(scale[pos]) || (scale[pos] == ' ')))
				{
					break;
				}
				pos++;
			}
			// The trimmed second unit is handed back unchanged, for the caller to label the
			// result.
			string unitText = scale.Substring(start, pos - start).Trim();
			targetUnit = unitText;
			double sourceValue = 1.0;
			// TryParse writes 0 when the text is not a number, so the 1.0 set first stays only
			// when parsing succeeds.
			double.TryParse(sourceNumber, NumberStyles.Float, CultureInfo.InvariantCulture, out sourceValue);
			double targetValue = 1.0;
			double.TryParse(targetNumber, NumberStyles.Float, CultureInfo.InvariantCulture, out targetValue);
			// Each divisor is the number of points in sourceValue units at 72 points per inch. An
			// unknown first unit leaves value unchanged.
			switch (sourceUnit)
			{
				case "m":
					// 0.0254 m per inch, so 72 / 0.0254 is the number of points per metre.
					value = (targetValue * value) / ((sourceValue * 72.0) / 0.0254);
					break;
				case "ft":
					// 864 is 72 * 12, the number of points per foot.
					value = (targetValue * value) / (864.0 * sourceValue);
					break;
				case "cm":
					value = (targetValue * value) / ((sourceValue * 72.0) / 2.54);
					break;
				case "pt":
					value = (targetValue * value) / sourceValue;
					break;
				case "in":
					value = (targetValue * value) / (72.0 * sourceValue);
					break;
				case "km":
					value = (targetValue * value) / ((sourceValue * 72.0) / 2.54e-05);
					break;
				case "mm":
					value = (targetValue * value) / ((sourceValue * 72.0) / 25.4);
					break;
				case "mi":
					// 4561920 is 72 * 63360, the number of points per mile.
					value = (targetValue * value) / (4561920.0 * sourceValue);
					break;
			}
			return value;
		}

		/// <summary>
		/// Returns the fixed size of a named icon for /Text and /FileAttachment annotations. The
		/// size starts at 0 by 0, and at most one name branch matches. Each match copies that
		/// icon's stored width and height when they are greater than zero, so unknown names and
		/// other subtypes give 0 by 0.
		/// </summary>
		private static PDFSize GetIconSize(string subtype, string iconName, double width, double height)
		{
			double iconWidth = 0.0;
			double iconHeight = 0.0;
			if (subtype == "/Text")
			{
				// Text icon names may come without the leading slash. The compare after this is
				// case-sensitive.
				if (!iconName.StartsWith("/"))
				{
					iconName = "/" + iconName;
				}
				if ((iconName == "/Comment") || (iconName == "/Comments"))
				{
					if (iconWidth < commentWidth)
					{
						iconWidth = commentWidth;
					}
					if (iconHeight < commentHeight)
					{
						iconHeight = commentHeight;
					}
				}
				if (iconName == "/Check")
				{
					if (iconWidth < checkWidth)
					{
						iconWidth = checkWidth;
					}
					if (iconHeight < checkHeight)
					{
						iconHeight = checkHeight;
					}
				}
				if (iconName == "/Circle")
				{
					if (iconWidth < circleWidth)
					{
						iconWidth = circleWidth;
					}
					if (iconHeight < circleHeight)
					{
						iconHeight = circleHeight;
					}
				}
				if (iconName == "/Cross")
				{
					if (iconWidth < crossWidth)
					{
						iconWidth = crossWidth;
					}
					if (iconHeight < crossHeight)
					{
						iconHeight = crossHeight;
					}
				}
				if (iconName == "/Help")
				{
					if (iconWidth < helpWidth)
					{
						iconWidth = helpWidth;
					}
					if (iconHeight < helpHeight)
					{
						iconHeight = helpHeight;
					}
				}
				if (iconName == "/Insert")
				{
					if (iconWidth < insertWidth)
					{
						iconWidth = insertWidth;
					}
					if (iconHeight < insertHeight)
					{
						iconHeight = insertHeight;
					}
				}
				if (iconName == "/Key")
				{
					if (iconWidth < keyWidth)
					{
						iconWidth = keyWidth;
					}
					if (iconHeight < keyHeight)
					{
						iconHeight = keyHeight;
					}
				}
				if (iconName == "/NewParagraph")
				{
					if (iconWidth < newParagraphWidth)
					{
						iconWidth = newParagraphWidth;
					}
					if (iconHeight < newParagraphHeight)
					{
						iconHeight = newParagraphHeight;
					}
				}
				if (iconName == "/Note")
				{
					if (iconWidth < noteWidth)
					{
						iconWidth = noteWidth;
					}
					if (iconHeight < noteHeight)
					{
						iconHeight = noteHeight;
					}
				}
				if (iconName == "/Paragraph")
				{
					if (iconWidth < paragraphWidth)
					{
						iconWidth = paragraphWidth;
					}
					if (iconHeight < paragraphHeight)
					{
						iconHeight = paragraphHeight;
					}
				}
				if (iconName == "/RightArrow")
				{
					if (iconWidth < rightArrowWidth)
					{
						iconWidth = rightArrowWidth;
					}
					if (iconHeight < rightArrowHeight)
					{
						iconHeight = rightArrowHeight;
					}
				}
				if (iconName == "/RightPointer")
				{
					if (iconWidth < rightPointerWidth)
					{
						iconWidth = rightPointerWidth;
					}
					if (iconHeight < rightPointerHeight)
					{
						iconHeight = rightPointerHeight;
					}
				}
				if (iconName == "/Star")
				{
					if (iconWidth < starWidth)
					{
						iconWidth = starWidth;
					}
					if (iconHeight < starHeight)
					{
						iconHeight = starHeight;
					}
				}
				if (iconName == "/UpArrow")
				{
					if (iconWidth < upArrowWidth)
					{
						iconWidth = upArrowWidth;
					}
					if (iconHeight < upArrowHeight)
					{
						iconHeight = upArrowHeight;
					}
				}
				if (iconName == "/UpLeftArrow")
				{
					if (iconWidth < upLeftArrowWidth)
					{
						iconWidth = upLeftArrowWidth;
					}
					if (iconHeight < upLeftArrowHeight)
					{
						iconHeight = upLeftArrowHeight;
					}
				}
			}
			// File attachment names are lower-cased before the compare, but no slash is added
			// here, so a name must already start with "/".
			if (subtype == "/FileAttachment")
			{
				iconName = iconName.ToLower();
				if (iconName == "/graph")
				{
					if (iconWidth < graphWidth)
					{
						iconWidth = graphWidth;
					}
					if (iconHeight < graphHeight)
					{
						iconHeight = graphHeight;
					}
				}
				if (iconName == "/paperclip")
				{
					if (iconWidth < paperclipWidth)
					{
						iconWidth = paperclipWidth;
					}
					if (iconHeight < paperclipHeight)
					{
						iconHeight = paperclipHeight;
					}
				}
				if (iconName == "/pushpin")
				{
					if (iconWidth < pushpinWidth)
					{
						iconWidth = pushpinWidth;
					}
					if (iconHeight < pushPinIconOffset)
					{
						iconHeight = pushPinIconOffset;
					}
				}
				if (iconName == "/tag")
				{
					if (iconWidth < tagWidth)
					{
						iconWidth = tagWidth;
					}
					if (iconHeight < tagHeight)
					{
						iconHeight = tagHeight;
					}
				}
			}
			// The result carries only the looked-up icon size; the width and height arguments do
			// not change it.
			return new PDFSize(iconWidth, iconHeight);
		}

		/// <summary>
		/// Builds a stamp Form XObject whose content is taken from an embedded resource chosen by
		/// stampName. The stream stays as stored, and /Filter is set to /FlateDecode without
		/// compressing anything here, so the stored bytes must already be Flate data. A name not in
		/// the list leaves resourceName empty, and the form then has no stream.
		/// </summary>
		private static PDFCosObject CreateStampAppearance(string stampName, double[] color, double opacity, double width, double height, int rotation)
		{
			PDFCosObject form = new PDFCosObject();
			form.Dictionary.SetNameValue("/Type", "/XObject");
			form.Dictionary.SetNameValue("/Subtype", "/Form");
			// Declares Flate compression for the stream bytes set at the end.
			form.Dictionary.SetNameValue("/Filter", "/FlateDecode");
			form.Dictionary.SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			string opacityCommand = "";
			// Opacity counts only inside [0, 1). A value of 1 or more, or a negative one, adds no
			// graphics state.
			if ((opacity < 1.0) && (opacity >= 0.0))
			{
				PDFCosObject graphicsState = new PDFCosObject();
				graphicsState.Dictionary.SetNameValue("/Type", "/ExtGState");
				graphicsState.Dictionary.SetReal("/CA", opacity);
				graphicsState.Dictionary.SetReal("/ca", opacity);
				PDFDictionary extGState = new PDFDictionary();
				extGState["/Opacity"] = graphicsState;
				resources["/ExtGState"] = extGState;
				opacityCommand = "/Opacity gs\r\n";
			}
			form.Dictionary.SetDictionary("/Resources", resources);
			// This fixed box fits the stored stamp content, whatever width and height are passed
			// in.
			double[] bbox = new double[] { 179.75, 374.06201171875, 424.4530029296875, 438.5920104980469 };
			form.Dictionary.SetNumberArray("/BBox", bbox);
			// The rotation matrix is built from the same box, so the turned stamp maps to the
			// annotation rectangle.
			double[] matrix = GetRotationMatrix(bbox, rotation);
			form.Dictionary.SetNumberArray("/Matrix", matrix);
			string resourceName = "";
			if (stampName == "/Approved")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationApprovedAppearance.dat";
			}
			if (stampName == "/AsIs")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationAsIsAppearance.dat";
			}
			if (stampName == "/Confidential")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationConfidentialAppearance.dat";
			}
			if (stampName == "/Departmental")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationDepartmentalAppearance.dat";
			}
			if (stampName == "/Draft")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationDraftAppearance.dat";
			}
			if (stampName == "/Experimental")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationExperimentalAppearance.dat";
			}
			if (stampName == "/Expired")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationExpiredAppearance.dat";
			}
			if (stampName == "/Final")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationFinalAppearance.dat";
			}
			if (stampName == "/ForComment")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationForCommentAppearance.dat";
			}
			if (stampName == "/ForPublicRelease")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationForPublicReleaseAppearance.dat";
			}
			if (stampName == "/NotApproved")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationNotApprovedAppearance.dat";
			}
			if (stampName == "/NotForPublicRelease")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationNotForPublicReleaseAppearance.dat";
			}
			if (stampName == "/Sold")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationSoldAppearance.dat";
			}
			if (stampName == "/TopSecret")
			{
				resourceName = "GARSALIX.Components.PDFRender4NET.GARSALIX.Components.PDFRender4NET.Resources.Annotations.StampAnnotationTopSecretAppearance.dat";
			}
			// The stamp .dat resources are absent from this build: a stamp without /AP draws nothing.
			Stream resourceStream = resourceName.Length > 0 ? Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName) : null;
			if (resourceStream != null)
			{
				// The whole stream is read into memory in one go, with its length cast to int.
				byte[] content = new BinaryReader(resourceStream).ReadBytes((int) resourceStream.Length);
				resourceStream.Close();
				// To add the opacity command, the stored content is inflated, prefixed with
				// "/Opacity gs" and compressed again, because bytes cannot be put in front of a
				// Flate stream.
				if (opacityCommand.Length > 0)
				{
					content = FilterHelpers.FlateDecompress(content);
					byte[] prefix = Encoding.ASCII.GetBytes(opacityCommand);
					byte[] combined = new byte[prefix.Length + content.Length];
					Array.Copy(prefix, 0, combined, 0, prefix.Length);
					Array.Copy(content, 0, combined, prefix.Length, content.Length);
					// Recompresses the combined bytes so the /FlateDecode filter set above still
					// matches them.
					content = FilterHelpers.CompressWithCipher(combined, null, 0);
				}
				form.Stream = content;
			}
			return form;
		}

		/// <summary>
		/// Builds an uncompressed Form XObject that strokes and/or fills a square or circle. It
		/// takes opacity from /CA, border width from /BS /W and interior color from /IC, and ends
		/// with a single paint operator chosen from which of the two are present.
		/// </summary>
		private static PDFCosObject CreateShapeAppearance(PDFDictionary annotation, string shape, double[] color, double width, double height, int rotation)
		{
			PDFCosObject form = new PDFCosObject();
			form.Dictionary.SetNameValue("/Type", "/XObject");
			form.Dictionary.SetNameValue("/Subtype", "/Form");
			form.Dictionary.SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			// /CA defaults to 1, which means opaque, so no ExtGState is added.
			double opacity = annotation.GetReal("/CA", 1.0);
			string opacityCommand = "";
			if ((opacity < 1.0) && (opacity >= 0.0))
			{
				PDFCosObject graphicsState = new PDFCosObject();
				graphicsState.Dictionary.SetNameValue("/Type", "/ExtGState");
				graphicsState.Dictionary.SetReal("/CA", opacity);
				graphicsState.Dictionary.SetReal("/ca", opacity);
				PDFDictionary extGState = new PDFDictionary();
				extGState["/Opacity"] = graphicsState;
				resources["/ExtGState"] = extGState;
				opacityCommand = "/Opacity gs\r\n";
			}
			form.Dictionary.SetDictionary("/Resources", resources);
			// For quarter turns the width and height are swapped so that the box holds the
			// unrotated shape and the matrix turns it into the annotation rectangle. A 180 turn
			// keeps them as they are.
			switch (rotation)
			{
				case 90:
				case 270:
				case -90:
				{
					double swap = width;
					width = height;
					height = swap;
					break;
				}
			}
			double[] bbox = new double[] { 0.0, 0.0, width, height };
			form.Dictionary.SetNumberArray("/BBox", bbox);
			double[] matrix = GetRotationMatrix(bbox, rotation);
			form.Dictionary.SetNumberArray("/Matrix", matrix);
			// With no /BS dictionary, or no /W in it, the border is 1 point wide.
			double borderWidth = 1.0;
			PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				borderWidth = borderStyle.GetReal("/W", 1.0);
			}
			string paintOperator = "";
			StringBuilder builder = new StringBuilder();
			builder.Append(opacityCommand);
			// Only the first three components are used, as an RGB stroke color, so a color with
			// fewer components cannot be handled here.
			if ((color != null) && (borderWidth > 0.0))
			{
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", new object[] { color[0], color[1], color[2] });
				paintOperator = "S";
			}
			double[] interiorColor = null;
			PDFArray interiorArray = annotation["/IC"] as PDFArray;
			if (interiorArray != null)
			{
				interiorColor = interiorArray.ToFloatArray();
			}
			// Combines the paint operators: stroke plus fill becomes "B", and fill alone becomes
			// "f".
			if (interiorColor != null)
			{
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} rg\n", new object[] { interiorColor[0], interiorColor[1], interiorColor[2] });
				if (paintOperator == "S")
				{
					paintOperator = "B";
				}
				else
				{
					paintOperator = "f";
				}
			}
			// A zero border with no interior color writes no path at all.
			if ((borderWidth > 0.0) || (interiorColor != null))
			{
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[] { borderWidth });
				if (shape == "/Square")
				{
					// The rectangle is inset by half the border width so the stroke stays inside
					// the box. Example: width 100, height 50 and border 2 give "1 1 98 48 re".
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re\n", new object[] { borderWidth / 2.0, borderWidth / 2.0, width - borderWidth, height - borderWidth });
				}
				if (shape == "/Circle")
				{
					// Draws the ellipse as four Bezier quarter arcs. The control points sit at
					// 0.5523 of the radius, close to the usual circle constant 4(sqrt 2 - 1)/3.
					double kappa = 0.5523;
					double centerX = width / 2.0;
					double centerY = height / 2.0;
					// The radius is reduced by half the border and by one more point. Example:
					// width 100, height 50 and border 2 give center (50, 25) and radii 48 and 23,
					// so the path starts at (98, 25).
					double radiusX = ((width - borderWidth) / 2.0) - 1.0;
					double radiusY = ((height - borderWidth) / 2.0) - 1.0;
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", new object[] { centerX + radiusX, centerY });
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", new object[] { centerX + radiusX, centerY + (radiusY * kappa), centerX + (radiusX * kappa), centerY + radiusY, centerX, centerY + radiusY });
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", new object[] { centerX - (radiusX * kappa), centerY + radiusY, centerX - radiusX, centerY + (radiusY * kappa), centerX - radiusX, centerY });
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", new object[] { centerX - radiusX, centerY - (radiusY * kappa), centerX - (radiusX * kappa), centerY - radiusY, centerX, centerY - radiusY });
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c h\n", new object[] { centerX + (radiusX * kappa), centerY - radiusY, centerX + radiusX, centerY - (radiusY * kappa), centerX + radiusX, centerY });
				}
			}
			// The chosen operator paints the path once. The stroke and fill colors were set before
			// the path was built, as PDF requires.
			builder.Append(paintOperator + "\n");
			form.Stream = Encoding.ASCII.GetBytes(builder.ToString());
			return form;
		}

		/// <summary>
		/// Builds a square or circle whose shape is filled, hatched with lines and then outlined.
		/// The path text is built once and used again for the fill, the clip and the border. The
		/// hatch style, width and color come from the /GARSALIX:HatchType, /GARSALIX:HatchWidth and
		/// /GARSALIX:HatchColor entries.
		/// </summary>
		private static PDFCosObject CreateHatchedShapeAppearance(PDFDictionary annotation, string shape, double[] color, double width, double height, int rotation)
		{
			PDFCosObject form = new PDFCosObject();
			form.Dictionary.SetNameValue("/Type", "/XObject");
			form.Dictionary.SetNameValue("/Subtype", "/Form");
			form.Dictionary.SetInt("/FormType", 1);
			PDFArray procSet = new PDFArray();
			procSet.Add(new PDFName("/PDF"));
			PDFDictionary resources = new PDFDictionary();
			resources["/ProcSet"] = procSet;
			double opacity = annotation.GetReal("/CA", 1.0);
			string opacityCommand = "";
			if ((opacity < 1.0) && (opacity >= 0.0))
			{
				PDFCosObject graphicsState = new PDFCosObject();
				graphicsState.Dictionary.SetNameValue("/Type", "/ExtGState");
				graphicsState.Dictionary.SetReal("/CA", opacity);
				graphicsState.Dictionary.SetReal("/ca", opacity);
				PDFDictionary extGState = new PDFDictionary();
				extGState["/Opacity"] = graphicsState;
				resources["/ExtGState"] = extGState;
				opacityCommand = "/Opacity gs\r\n";
			}
			form.Dictionary.SetDictionary("/Resources", resources);
			switch (rotation)
			{
				case 90:
				case 270:
				case -90:
				{
					double swap = width;
					width = height;
					height = swap;
					break;
				}
			}
			double[] bbox = new double[] { 0.0, 0.0, width, height };
			form.Dictionary.SetNumberArray("/BBox", bbox);
			double[] matrix = GetRotationMatrix(bbox, rotation);
			form.Dictionary.SetNumberArray("/Matrix", matrix);
			double borderWidth = 1.0;
			PDFDictionary borderStyle = annotation.GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				borderWidth = borderStyle.GetReal("/W", 1.0);
			}
			StringBuilder builder = new StringBuilder();
			builder.Append(opacityCommand);
			// Path text is kept as a string so each later layer can append it again. Any other
			// shape leaves it empty.
			string path = "";
			if (shape == "/Square")
			{
				path = string.Format(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} re\n", new object[] { borderWidth / 2.0, borderWidth / 2.0, width - borderWidth, height - borderWidth });
			}
			if (shape == "/Circle")
			{
				StringBuilder circle = new StringBuilder();
				double kappa = 0.5523;
				double centerX = width / 2.0;
				double centerY = height / 2.0;
				double radiusX = ((width - borderWidth) / 2.0) - 1.0;
				double radiusY = ((height - borderWidth) / 2.0) - 1.0;
				circle.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m\n", new object[] { centerX + radiusX, centerY });
				circle.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", new object[] { centerX + radiusX, centerY + (radiusY * kappa), centerX + (radiusX * kappa), centerY + radiusY, centerX, centerY + radiusY });
				circle.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", new object[] { centerX - (radiusX * kappa), centerY + radiusY, centerX - radiusX, centerY + (radiusY * kappa), centerX - radiusX, centerY });
				circle.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c\n", new object[] { centerX - radiusX, centerY - (radiusY * kappa), centerX - (radiusX * kappa), centerY - radiusY, centerX, centerY - radiusY });
				circle.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} {3:0.#####} {4:0.#####} {5:0.#####} c h\n", new object[] { centerX + (radiusX * kappa), centerY - radiusY, centerX + radiusX, centerY - (radiusY * kappa), centerX + radiusX, centerY });
				path = circle.ToString();
			}
			double[] interiorColor = null;
			PDFArray interiorArray = annotation["/IC"] as PDFArray;
			if (interiorArray != null)
			{
				interiorColor = interiorArray.ToFloatArray();
			}
			// The fill goes first so the hatch and the border are drawn over it.
			// FormatColorOperator allows gray, RGB or CMYK here.
			if (interiorColor != null && interiorColor.Length > 0)
			{
				builder.Append(FormatColorOperator(interiorColor) + "\n");
				builder.Append(path);
				builder.Append("f\n");
			}
			// A missing hatch type reads as "/None", and then no hatching is drawn.
			string hatchType = annotation.GetText("/GARSALIX:HatchType", "/None");
			if (hatchType != "/None")
			{
				double hatchWidth = annotation.GetNumber("/GARSALIX:HatchWidth", 0.0);
				double[] hatchColor = null;
				PDFArray hatchArray = annotation["/GARSALIX:HatchColor"] as PDFArray;
				if (hatchArray != null)
				{
					hatchColor = hatchArray.ToFloatArray();
				}
				// Hatching needs both a color and a width above zero. The width also sets the line
				// spacing to five times itself.
				if ((hatchColor != null) && (hatchWidth > 0.0))
				{
					// Saves the graphics state and clips to the shape path with "W n", so the
					// hatch lines are cut to the shape without painting the path itself.
					builder.Append("q\n");
					builder.Append(path);
					builder.Append("W n\n");
					double x = 0.0;
					double y;
					// Diagonal lines run at 45 degrees from (x, 0) to (x + height, height).
					// Starting x at -height lets the first lines still reach the lower right
					// corner. Example: width 20, height 10 and hatch width 1 give spacing 5 and
					// lines at x = -10, -5, 0, 5, 10, 15 and 20.
					if (hatchType == "/BackwardDiagonal")
					{
						x = -height;
						while (x <= width)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[] { x, 0, x + height, height });
							x += 5.0 * hatchWidth;
						}
					}
					else if (hatchType == "/ForwardDiagonal")
					{
						x = -height;
						while (x <= width)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[] { x, height, x + height, 0 });
							x += 5.0 * hatchWidth;
						}
					}
					else if (hatchType == "/DiagonalCross")
					{
						x = -height;
						while (x <= width)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[] { x, 0, x + height, height });
							x += 5.0 * hatchWidth;
						}
						x = -height;
						while (x <= width)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[] { x, height, x + height, 0 });
							x += 5.0 * hatchWidth;
						}
					}
					else if (hatchType == "/Horizontal")
					{
						// Horizontal and vertical lines start one spacing in from the edge and
						// stop at the far edge, so no line is drawn on the starting edge.
						y = 5.0 * hatchWidth;
						while (y <= height)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[] { 0, y, width, y });
							y += 5.0 * hatchWidth;
						}
					}
					else if (hatchType == "/Vertical")
					{
						x = 5.0 * hatchWidth;
						while (x <= width)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[] { x, 0, x, height });
							x += 5.0 * hatchWidth;
						}
					}
					else if (hatchType == "/Cross")
					{
						y = 5.0 * hatchWidth;
						while (y <= height)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[] { 0, y, width, y });
							y += 5.0 * hatchWidth;
						}
						x = 5.0 * hatchWidth;
						while (x <= width)
						{
							builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} m {2:0.#####} {3:0.#####} l\n", new object[] { x, 0, x, height });
							x += 5.0 * hatchWidth;
						}
					}
					// Every hatch segment appended above is stroked at once with this width and
					// the first three components of the hatch color as RGB.
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[] { hatchWidth });
					builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} {2:0.#####} RG\n", new object[] { hatchColor[0], hatchColor[1], hatchColor[2] });
					builder.Append("S\n");
					// Restoring the state removes the clip, so the border drawn next is not cut to
					// the inside of the shape.
					builder.Append("Q\n");
				}
			}
			// The border is drawn last and on top. It needs a color with at least one component
			// and a width above zero.
			if ((color != null) && (color.Length > 0) && (borderWidth > 0.0))
			{
				builder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} w\n", new object[] { borderWidth });
				// Upper-casing turns the fill operator from FormatColorOperator into the matching
				// stroke operator, such as "rg" into "RG".
				builder.Append(FormatColorOperator(color).ToUpperInvariant() + "\n");
				builder.Append(path);
				builder.Append("S\n");
			}
			form.Stream = Encoding.ASCII.GetBytes(builder.ToString());
			return form;
		}
	}
}
