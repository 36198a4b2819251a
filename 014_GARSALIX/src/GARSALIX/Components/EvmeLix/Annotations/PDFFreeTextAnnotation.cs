/*
 * Builds and edits a PDF free-text annotation, keeping nearly all of its state in the annotation
 * dictionary: author, subject, contents, alignment, the border entries under /BS and /MK, and the
 * default appearance string /DA with its font resources under /DR. Property setters write straight
 * into that dictionary and raise change notifications. The font is the one value held in a field,
 * so LoadDefaultFont rebuilds it from /DA whenever an annotation is loaded from an existing object
 * or deserialized. CreateAppearance turns these settings into an appearance stream: it fills the
 * background, calls DrawBorder, clips to the box, wraps the contents with the resolved font and
 * writes one positioned text line per wrapped line. GetDA is the shared formatter that SetFont and
 * CreateAppearance both use to build the /DA text.
 */
using System;
using App.Pdf.PageMerging;
using System.Collections.Generic;
using System.Security;
using System.Text;
using PdfForms;
using FormFieldBindings;
using Annotations.Handles;
using PdfUtilities;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Forms;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;

namespace GARSALIX.Components.EvmeLix.Annotations
{
	/// <summary>
	/// The PDFFreeTextAnnotation class is used to present a PDF free text annotation.
	/// </summary>
	[Serializable()]
	public class PDFFreeTextAnnotation : PDFAnnotation, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Not stored in the dictionary directly; its name and size end up in /DA and its object in
		/// /DR, and it is rebuilt from /DA on load.
		/// </summary>
		private PDFFontBase font;

		/// <summary>
		/// Initializes a new instance of the PDFFreeTextAnnotation class.
		/// </summary>
		public PDFFreeTextAnnotation()
		{
			GetAnnotationDictionary().SetNameEntry("/Subtype", "/FreeText");
			// This initial /DA matters to the Font assignment below: the Font setter reads
			// TextColor back out of this string (black here) before it rewrites /DA.
			GetAnnotationDictionary().SetString("/DA", "/Courier 12 Tf 0 0 0 rg");
			BorderColor = new PDFRgbColor(0, 0, 0);
			BorderWidth = 1;
			Font = new GARSALIX.Components.EvmeLix.Graphics.Fonts.PDFFont(PDFFontFace.Courier, 12);
			annotationType = PDFAnnotationType.FreeText;
			// The author defaults to the operating-system user name of the running process.
			Author = Environment.UserName;
		}

		/// <summary>
		/// Initializes a new instance of the PDFAnnotation class.
		/// </summary>
		/// <param name="dictionary">Cos object dictionary.</param>
		internal PDFFreeTextAnnotation(PDFCosObject dictionary)
			: base(dictionary)
		{
			annotationType = PDFAnnotationType.FreeText;
			// Objects read from an existing dictionary carry no font field, so one is rebuilt from
			// the inherited /DA.
			LoadDefaultFont();
		}

		/// <summary>
		/// Used during de-serialization.
		/// </summary>
		protected PDFFreeTextAnnotation(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			annotationType = PDFAnnotationType.FreeText;
			// Deserialization restores only the base state, so the font field is rebuilt from /DA
			// here as well.
			LoadDefaultFont();
		}

		/// <summary>
		/// Gets the author of this comment.
		/// </summary>
		public string Author
		{
			get
			{
				return GetAnnotationDictionary().GetText("/T", "");
			}
			set
			{
				if (value != Author)
				{
					GetAnnotationDictionary().SetString("/T", value);

					NotifyPropertyChanged("Author");
				}
			}
		}

		/// <summary>
		/// Gets or sets the textarea text alignment.
		/// </summary>
		public PDFFieldTextAlign Align
		{
			get
			{
				// The stored /Q integer is cast straight to the enum; a missing entry gives 0.
				return (PDFFieldTextAlign)GetAnnotationDictionary().GetInt("/Q", 0);
			}
			set
			{
				if (value != Align)
				{
					GetAnnotationDictionary().SetInt("/Q", (int)value);

					NotifyPropertyChanged("Align", true);
				}
			}
		}

		/// <summary>
		/// Gets the subject.
		/// </summary>
		public string Subject
		{
			get
			{
				return GetAnnotationDictionary().GetText("/Subj", "");
			}
			set
			{
				if (value != Subject)
				{
					GetAnnotationDictionary().SetString("/Subj", value);

					NotifyPropertyChanged("Subject");
				}
			}
		}

		/// <summary>
		/// Gets or sets a text that is displayed for the annotation or, if this type of annotation does not display text, an alternate description of the annotation’s contents.
		/// </summary>
		public override string Contents
		{
			get
			{
				return base.Contents;
			}
			set
			{
				if (value != Contents)
				{
					GetAnnotationDictionary().SetString("/Contents", value);
					NotifyPropertyChanged("Contents", true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of the freetext border in points. If 0 or -1 then no border is drawn.
		/// </summary>
		public double BorderWidth
		{
			get
			{
				// With no /BS dictionary the width reads as 0, which DrawBorder treats as no
				// border.
				double width = 0;
				PDFDictionary dictBorderStyle = GetAnnotationDictionary().GetDictionary("/BS", null);
				if (dictBorderStyle != null)
					width = dictBorderStyle.GetNumber("/W", 0);
				return width;
			}
			set
			{
				// Negative widths are clamped to 0 before storing, so -1 is never written by this
				// setter.
				if (value < 0)
					value = 0;
				PDFDictionary dictBorderStyle = GetAnnotationDictionary().GetDictionary("/BS", null);
				if (dictBorderStyle == null)
				{
					dictBorderStyle = new PDFDictionary();
					GetAnnotationDictionary().SetDictionary("/BS", dictBorderStyle);
				}
				dictBorderStyle.SetReal("/W", value);
				NotifyPropertyChanged("BorderWidth", true);
			}
		}

		/// <summary>
		/// Gets or sets the freetext border style.
		/// </summary>
		public PDFBorderStyle BorderStyle
		{
			get
			{
				PDFBorderStyle style = PDFBorderStyle.Solid;
				PDFDictionary dictBorderStyle = GetAnnotationDictionary().GetDictionary("/BS", null);
				if (dictBorderStyle != null)
				{
					// A missing /S defaults to "/S" (solid), and any unrecognised name also leaves
					// the solid default.
					string value = dictBorderStyle.GetText("/S", "/S");
					switch (value)
					{
						case "/S": style = PDFBorderStyle.Solid; break;
						case "/D": style = PDFBorderStyle.Dashed; break;
						case "/U": style = PDFBorderStyle.Underline; break;
						case "/B": style = PDFBorderStyle.Beveled; break;
						case "/I": style = PDFBorderStyle.Inset; break;
					}
				}
				return style;
			}
			set
			{
				PDFDictionary dictBorderStyle = GetAnnotationDictionary().GetDictionary("/BS", null);
				if (dictBorderStyle == null)
				{
					dictBorderStyle = new PDFDictionary();
					GetAnnotationDictionary().SetDictionary("/BS", dictBorderStyle);
				}
				// The stored name is "/" plus the first letter of the enum name (Solid gives /S,
				// Dashed /D, Underline /U, Beveled /B, Inset /I), which matches the cases the
				// getter decodes.
				dictBorderStyle.SetNameEntry("/S", "/" + value.ToString().Substring(0, 1));
				if (value == PDFBorderStyle.Dashed)
				{
					// Dashed borders also get a /D dash array of [3]; switching to another style
					// leaves an existing /D entry in place.
					PDFArray array = new PDFArray(new double[] { 3 });
					dictBorderStyle.SetArray("/D", array);
				}
				NotifyPropertyChanged("BorderStyle", true);
			}
		}

		/// <summary>
		/// Gets of sets the freetext border color.
		/// </summary>
		public PDFDeviceColor BorderColor
		{
			get
			{
				PDFDeviceColor color = null;
				PDFDictionary dictMk = GetAnnotationDictionary().GetDictionary("/MK", null);
				if (dictMk != null)
				{
					PDFArray array = dictMk.GetArray("/BC", null);
					// The getter returns null when there is no /MK dictionary.
					color = PDFDeviceColor.FromPdfArray(array);
				}
				return color;
			}
			set
			{
				if (value != null)
				{
					PDFDictionary dictMk = GetAnnotationDictionary().GetDictionary("/MK", null);
					if (dictMk == null)
					{
						dictMk = new PDFDictionary();
						GetAnnotationDictionary().SetDictionary("/MK", dictMk);
					}
					double[] bc = value.GetComponents();
					// Three-component (RGB) colors are scaled from 0–255 to the 0–1 range PDF
					// expects, e.g. (255, 128, 0) becomes [1, 0.502, 0]. One- or four-component
					// colors are stored unchanged.
					if (bc.Length == 3)
					{
						bc[0] /= 255;
						bc[1] /= 255;
						bc[2] /= 255;
					}

					PDFArray array = new PDFArray(bc);
					dictMk.SetArray("/BC", array);
				}
				else
				{
					PDFDictionary dictMk = GetAnnotationDictionary().GetDictionary("/MK", null);
					if (dictMk != null)
					{
						dictMk.RemoveEntry("/BC");
						// /MK is dropped entirely once removing /BC leaves it empty.
						if (dictMk.Count == 0)
						{
							GetAnnotationDictionary().RemoveEntry("/MK");
						}
					}
				}
				NotifyPropertyChanged("BorderColor", true);
			}
		}

		/// <summary>
		/// Gets or sets the freetext font.
		/// </summary>
		public PDFFontBase Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
				// A TrueType font is made non-unique (no subset tag) before it is written into /DA and /DR.
				TrueTypeFont ttf = font as TrueTypeFont;
				if (ttf != null)
				{
					ttf.SetSubset(false);
				}
				// TextColor is evaluated from the current /DA before SetFont overwrites it, so the
				// existing text color carries over into the new /DA.
				SetFont(font, TextColor);
				NotifyPropertyChanged("Font", true);
			}
		}

		/// <summary>
		/// Gets or sets the freetext text color.
		/// </summary>
		public PDFRgbColor TextColor
		{
			get
			{
				PDFRgbColor color = new PDFRgbColor(0, 0, 0);
				string da = GetAnnotationDictionary().GetText("/DA", "");
				if (da.Length > 0)
				{
					// The color is taken from the last operator in /DA. Numbers are collected
					// walking backwards, so they end up in reverse order.
					string[] list = da.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
					int index = list.Length - 1;
					if (index >= 0)
					{
						if (list[index] == "rg" || list[index] == "k" || list[index] == "g" || list[index] == "sc")
						{
							List<double> codes = new List<double>();

							for (int i = index - 1; i >= 0; i--)
							{
								// Collection stops at the first token starting with a letter (for
								// example the preceding Tf), so only the operands of the color
								// operator are gathered.
								if (Char.IsLetter(list[i][0])) break;

                                double temp1 = 0;
								double.TryParse(list[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out temp1);
								codes.Add(temp1);
							}

							// Trace for "/Helv 12 Tf 0 0.5 1 rg": the codes are [1, 0.5, 0], so r
							// = codes[2] → 0, green → 128 and b = codes[0] → 255. Four operands
							// (CMYK) or any other count keep the black default.
							switch (codes.Count)
							{
								case 4:
									break;
								case 1:
									// Adding 0.5 before the byte cast rounds to the nearest value,
									// e.g. 0.5 gray → 128.
									byte g = (byte)(255.0 * codes[0] + 0.5);// g
									color = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(g, g, g);
									break;
								case 3:
									byte r = (byte)(255.0 * codes[2] + 0.5);// r
									byte green = (byte)(255.0 * codes[1] + 0.5);// g
									byte b = (byte)(255.0 * codes[0] + 0.5);// b
									color = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(r, green, b);
									break;
							}
						}
					}
				}
				return color;
			}
			set
			{
				if (Color != value)
				{
					if (value != null)
					{
						//set DA //rg RGB colours
						string da = GetAnnotationDictionary().GetText("/DA", "");
						da += string.Format(System.Globalization.CultureInfo.InvariantCulture, " {0} {1} {2} rg ", value.R / 255f, value.G / 255f, value.B / 255f);
						GetAnnotationDictionary().SetString("/DA", da);
					}
					else
					{
						GetAnnotationDictionary().RemoveEntry("/DA");
					}
					NotifyPropertyChanged("TextColor", true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the annotation rectangle defines the location of the annotation on the page.
		/// </summary>
		public override PDFRectangle PDFRectangle
		{
			get
			{
				return base.PDFRectangle;
			}
			set
			{
				if (value == null)
					throw new ArgumentNullException("PDFRectangle", "The annotation rectangle cannot be null.");
				// Reversed corners are swapped in place on the passed rectangle, e.g. LLX 100 and
				// URX 20 become 20 and 100, so the stored /Rect is always normalised.
				if (value.LLX > value.URX)
				{
					double temp = value.LLX;
					value.LLX = value.URX;
					value.URX = temp;
				}
				if (value.LLY > value.URY)
				{
					double temp = value.LLY;
					value.LLY = value.URY;
					value.URY = temp;
				}
				GetAnnotationDictionary()["/Rect"] = value.RawRectArray;
				NotifyPropertyChanged("PDFRectangle", true);
			}
		}

		internal override void LoadDefaultFont()
		{
			base.LoadDefaultFont();
			string fontname = "";
			double size = 0;
			string da = FormFieldUtilities.GetInheritedDefaultAppearance(GetAnnotationDictionary());
			if (da != "")
			{
				string[] toks = da.Split(new[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
				// The loop runs backwards without breaking, so when /DA contains several Tf
				// operators, the first one in the string sets the final name and size.
				for (int i = toks.Length - 1; i >= 0; i--)
				{
					if (toks[i] == "Tf")
					{
						if (i - 2 >= 0)
						{
							fontname = toks[i - 2];
						}
						double.TryParse(toks[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out size);
					}
				}
			}
			if (fontname != "")
			{
				// The font name is first looked up in the document form's resources; without a
				// page, document or form, null is passed for that dictionary.
				PDFCosObject fontObject = FormFieldUtilities.FindDefaultFont(Page != null && Page.Document != null && Page.Document.Form != null ? Page.Document.Form.GetCosObject() : null, fontname);
				if (fontObject != null)
				{
					font = PDFFontBase.CreateFont(fontObject);
				}
				else
				{
					// The fallback picks a base-14 face by substring match, and later matches
					// override earlier ones. For example "/TimesBold" maps to Times Roman with
					// Bold set, and an unmatched name falls through to Helvetica.
					if (fontname.IndexOf("Arial") != -1 || fontname.IndexOf("Helv") != -1)
					{
						font = new PDFFont(PDFFontFace.Helvetica, 10);
					}
					if (fontname.IndexOf("/Times") != -1 || fontname.IndexOf("/TiRo") != -1)
					{
						font = new PDFFont(PDFFontFace.TimesRoman, 10);
					}
					if (fontname.IndexOf("/Courier") != -1)
					{
						font = new PDFFont(PDFFontFace.Courier, 10);
					}
					if (font != null && fontname.IndexOf("/Bold") != -1)
					{
						font.Bold = true;
					}
					if (font == null)
					{
						font = new PDFFont(PDFFontFace.Helvetica, 10);
					}
				}
				if (font != null)
				{
					// Any font found here gets the size parsed from /DA, which can be 0 when /DA
					// uses auto size.
					font.Size = size;
				}
			}
		}

		/// <summary>
		/// Rewrites /DA completely and replaces /DR /Font with a dictionary holding only this font,
		/// keyed by its FontName.
		/// </summary>
		private void SetFont(PDFFontBase font, PDFDeviceColor color)
		{
			string DA = GetDA(font, color);
			GetAnnotationDictionary().SetString("/DA", DA);
			if (font != null)
			{
				PDFDictionary dr = GetAnnotationDictionary().GetDictionary("/DR", null);
				if (dr == null)
				{
					dr = new PDFDictionary();
					GetAnnotationDictionary()["/DR"] = dr;
				}
				PDFDictionary dictFont = new PDFDictionary();
				dictFont[font.FontName] = font.GetCosObject();
				dr["/Font"] = dictFont;
			}
		}

		/// <summary>
		/// Example: font "/Helv" at size 12 with RGB (255, 0, 0) gives "/Helv 12 Tf 1 0 0 rg ". RGB
		/// components are divided by 255, gray and CMYK components are written as-is, and a null
		/// font yields only the color part.
		/// </summary>
		internal static string GetDA(PDFFontBase font, PDFDeviceColor color)
		{
			string DA = "";
			if (font != null)
			{
				DA = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1:0.######} Tf ", font.FontName, font.Size);
			}
			string c = "";
			if (color != null)
			{
				double[] comps = color.GetComponents();
				switch (comps.Length)
				{
					case 1:
                        c = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} g ", comps[0]);
						break;
					case 3:
                        c = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} rg ", comps[0] / 255.0, comps[1] / 255.0, comps[2] / 255.0);
						break;
					case 4:
                        c = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######} k ", comps[0], comps[1], comps[2], comps[3]);
						break;
				}
			}
			return DA + c;
		}

		internal override void CreateAppearance()
		{
			// No appearance is built for an empty rectangle; any existing appearance is then left
			// untouched.
			if (PDFRectangle.IsEmpty)
				return;
			if (appearance != null)
			{
				appearance.GetCosObject().SetRenderedMetafile(null);
				appearance = null;
			}
			// The flag is switched off only while the new appearance object is assigned, then
			// switched back on.
			this.enableAppearanceChangedNotification = false;
			Appearance = new PDFAnnotationAppearance();
			this.enableAppearanceChangedNotification = true;
			PDFRectangle rect = GetRectangle();
			if (rect.Width > 0) Appearance.Width = rect.Width;
			if (rect.Height > 0) Appearance.Height = rect.Height;
			appearance.GetContentWriter().SaveState();
			// The matrix from GetMatrix is stored as the form XObject's /Matrix, mapping the
			// 0-based appearance box into page space.
			PDFArray matrix = GetMatrix();
			appearance.GetCosObject().Dictionary.SetArray("/Matrix", matrix);

			if (Color != null)
			{
				ColorHolder brush = new ColorHolder(Color);
				appearance.GetContentWriter().FillRectangle(brush, 0, 0, appearance.Width, appearance.Height);
			}
			double myBorder = 0;
			DrawBorder(appearance);
			// The clip is set after the border is drawn, so text that overflows cannot paint
			// outside the annotation box.
			ContentOperators.AddRectangle(appearance.GetContentWriter().GetContentObject().InternalStream, 0, 0, appearance.Width, appearance.Height, 0);
			ContentOperators.Clip(appearance.GetContentWriter().GetContentObject().InternalStream);

			if (this.Font == null) return;

			PDFDictionary dr = GetAnnotationDictionary().GetDictionary("/DR", null);
			if (dr == null)
			{
				dr = new PDFDictionary();
				GetAnnotationDictionary().SetDictionary("/DR", dr);
			}
			PDFDictionary dictFont = new PDFDictionary();
			dr.SetDictionary("/Font", dictFont);
			dictFont.SetCosObject(this.Font.FontName, this.Font.GetCosObject());
			// /DR and /DA are regenerated from the current Font and TextColor at each build,
			// replacing any earlier font entries.
			string DA = GetDA(this.Font, this.TextColor);
			GetAnnotationDictionary().SetString("/DA", DA);

			// The font actually used for drawing is resolved against the contents, and the text is
			// registered with it so the needed glyphs are available when the font object is
			// written.
			PDFFontBase appFont = PDFFontBase.ResolveFont(this.Font, this.Contents, null);
			appFont.RegisterText(this.Contents);

			PDFDictionary dictApResources = appearance.GetCosObject().Dictionary.GetDictionary("/Resources", null);
			if (dictApResources == null)
			{
				dictApResources = new PDFDictionary();
				appearance.GetCosObject().Dictionary.SetDictionary("/Resources", dictApResources);
			}
			PDFDictionary dictApFont = new PDFDictionary();
			dictApResources.SetDictionary("/Font", dictApFont);
			dictApFont.SetCosObject(appFont.FontName, appFont.GetCosObject());
			PDFArray procset = new PDFArray();
			procset.Add(new PDFName("/PDF"));
			procset.Add(new PDFName("/Text"));
			procset.Add(new PDFName("/ImageC"));
			procset.Add(new PDFName("/ImageB"));
			procset.Add(new PDFName("/ImageI"));
			dictApResources.SetArray("/ProcSet", procset);

			// The text is wrapped in a /Tx marked-content section, inside a single BT/ET text
			// object.
			FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, "/Tx BMC\nBT\n");

			DA = GetDA(appFont, this.TextColor);
			// A size of 0 (auto size in /DA) would stack every line at one position, so a 10-point
			// size is substituted and /DA is rebuilt.
			if (appFont.Size == 0)
			{
				appFont.Size = 10;
				DA = GetDA(appFont, this.TextColor);
			}
			FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, DA);
			FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, "\n");

			List<string> lines = null;
			double y = 0;
			double factor = 1.2f;

			lines = TextWrapper.WrapText(this.Contents, appFont, rect.Width, new LineBreakPolicy());
			// The first baseline sits 2 points below the top plus one line height. With height 50
			// and size 12 it is 50 − 2 − 14.4 = 33.6, and it is clamped to 1 when the box is too
			// short.
			y = rect.Height - 2 - appFont.Size * factor;
			if (y < 0) y = 1;
			double initY = y;

			double startX = myBorder + 2;
			double currentX = 0;
			for (int i = 0; i < lines.Count; i++)
			{
				switch (Align)
				{
					case PDFFieldTextAlign.Left:
						startX = myBorder + 2;
						break;
					case PDFFieldTextAlign.Center:
						// Centering example: width 200 and a line measuring 80 gives startX 60.
						startX = (rect.Width - appFont.MeasureString(lines[i])) / 2;
						break;
					case PDFFieldTextAlign.Right:
						startX = rect.Width - appFont.MeasureString(lines[i]) - myBorder - 2;
						break;
				}
				// Td is relative to the previous line start. The first move goes from the origin
				// to (startX, initY); later moves shift by the change in startX and drop by one
				// line height (−14.4 at size 12).
				string textMove = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} Td\n", startX - currentX, initY);
				FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, textMove);
				// Trailing line breaks left by the wrapper are trimmed before the line is encoded
				// in the font's own encoding.
				byte[] textBytes = appFont.EncodeText(lines[i].TrimEnd(new[] { '\r', '\n' }));
				appearance.GetContentWriter().GetContentObject().InternalStream.Write(textBytes, 0, textBytes.Length);
				FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, " Tj\n");
				currentX = startX;
				initY = -appFont.Size * factor;
			}

			FilterHelpers.WriteAsciiString(appearance.GetContentWriter().GetContentObject().InternalStream, "ET\nEMC\n");
			// The finished stream is Flate-compressed, and /Filter is set to match so readers
			// decode it.
			appearance.GetContentWriter().GetContentObject().Stream = FilterHelpers.CompressWithCipher(appearance.GetContentWriter().GetContentObject().Stream, null, 0);
			appearance.GetContentWriter().GetContentObject().Dictionary.SetNameEntry("/Filter", "/FlateDecode");
		}

		internal PDFRectangle DrawBorder(PDFAnnotationAppearance appearance)
		{
			PDFDeviceColor color = this.BorderColor;
			double bw = this.BorderWidth;
			PDFBorderStyle bs = BorderStyle;
			// A width of -1 read from an existing file is drawn as 1 when a border color exists.
			if (bw == -1 && color != null) bw = 1;

			double leftWidth = 0;
			double bottomWidth = 0;
			double rightWidth = 0;
			double topWidth = 0;
			// A stroked border needs both a positive width and a color.
			if (bw > 0 && color != null)
			{
				StrokePen pen = new StrokePen(color, bw);
				if (bs == PDFBorderStyle.Underline)
				{
					// Underline draws only a bottom line, centred bw/2 above the edge so the whole
					// stroke stays inside.
					appearance.GetContentWriter().DrawLine(pen, 0, bw / 2, appearance.Width, bw / 2);
					bottomWidth = bw;
				}
				else
				{
					if (bs == PDFBorderStyle.Dashed)
					{
						pen.SetDashStyle(DashStyle2.Undefined);
						// Dashes scale with the width, e.g. bw 2 gives 6-point dashes.
						pen.SetDashPattern(new[] { 3 * bw });
					}
					// The stroke rectangle is inset by half the width so the stroke stays within
					// the box. For a 100×100 box with bw 2 it runs from (1, 1) with size 98×98.
					appearance.GetContentWriter().DrawRectangle(pen, bw / 2, bw / 2, appearance.Width - bw, appearance.Height - bw);
					rightWidth = leftWidth = bottomWidth = topWidth = bw;
				}
			}
			// The bevel bands are painted even without a border color. They use the same width bw,
			// so with width 0 the polygons collapse.
			if (bs == PDFBorderStyle.Beveled || bs == PDFBorderStyle.Inset)
			{
				ColorHolder lightBrush = null, darkBrush = null;
				switch (bs)
				{
					case PDFBorderStyle.Beveled:
						lightBrush = new ColorHolder(new PDFGrayColor(0.75293)); // Light gray.
						darkBrush = new ColorHolder(new PDFGrayColor(0.501953)); // Medium Gray.
						break;
					case PDFBorderStyle.Inset:
						lightBrush = new ColorHolder(new PDFGrayColor(0.501953)); // Medium Gray.
						darkBrush = new ColorHolder(new PDFGrayColor(0.75293)); // Light gray.
						break;
				}
				PDFPoint[] lightPoints = new PDFPoint[6];
				// The six points trace an L-shaped band along the left and top edges, inside any
				// stroked border. The dark polygon below traces the matching band along the bottom
				// and right.
				lightPoints[0] = new PDFPoint(leftWidth, bottomWidth);
				lightPoints[1] = new PDFPoint(leftWidth, appearance.Height - topWidth);
				lightPoints[2] = new PDFPoint(appearance.Width - rightWidth, appearance.Height - topWidth);
				lightPoints[3] = new PDFPoint(appearance.Width - rightWidth - bw, appearance.Height - topWidth - bw);
				lightPoints[4] = new PDFPoint(leftWidth + bw, appearance.Height - topWidth - bw);
				lightPoints[5] = new PDFPoint(leftWidth + bw, bottomWidth + bw);
				appearance.GetContentWriter().PaintPolygon(null, lightBrush, lightPoints, Pair.Beta);

				PDFPoint[] darkPoints = new PDFPoint[6];
				darkPoints[0] = new PDFPoint(leftWidth, bottomWidth);
				darkPoints[1] = new PDFPoint(appearance.Width - rightWidth, bottomWidth);
				darkPoints[2] = new PDFPoint(appearance.Width - rightWidth, appearance.Height - topWidth);
				darkPoints[3] = new PDFPoint(appearance.Width - rightWidth - bw, appearance.Height - topWidth - bw);
				darkPoints[4] = new PDFPoint(appearance.Width - rightWidth - bw, bottomWidth + bw);
				darkPoints[5] = new PDFPoint(leftWidth + bw, bottomWidth + bw);
				appearance.GetContentWriter().PaintPolygon(null, darkBrush, darkPoints, Pair.Beta);
				leftWidth += bw;
				bottomWidth += bw;
				rightWidth += bw;
				topWidth += bw;
			}
			// Returns the area left inside all borders. For a 100×100 box with bw 2 and a beveled
			// stroked border, each edge is 4, giving (4, 4, 96, 96).
			return new PDFRectangle(leftWidth, bottomWidth, appearance.Width - rightWidth, appearance.Height - topWidth);
		}

		/// <summary>
		/// Populates the SerializationInfo with the data needed to serialize the freetext annotation.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Only base state is serialized; the font is reconstructed from /DA by the
			// deserialization constructor.
			base.GetObjectData(info, context);
		}
	}
}
