/*
 * Exposes a form widget annotation's settings as typed properties that read and write its COS
 * dictionary. Border colour, background colour and rotation live in the MK dictionary, border
 * width in BS, and font and text colour in the DA string plus the DR font resources. The colour,
 * width, rotation and font setters call EnsureSynchroniered after writing. Focus and blur actions
 * are cached in fields and written through to the additional-actions dictionary, and QuoteContext
 * reads them back. DisconnectGroup rebuilds the font field from DA and DR. DrawBackground and
 * DrawBorder write content-stream operators into an appearance canvas.
 */
using System;

using System.Collections;
using System.Globalization;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// The representation of a PDF field widget.
	/// </summary>
	public class PDFFieldWidget : PDFAnnotation
	{
		/// <summary>
		/// Owning form field; Flatten uses it to detach this widget, or to remove the whole field
		/// when this is its last widget.
		/// </summary>
		PDFField field;
		/// <summary>
		/// Cached actions. The setters write them under the /Fo and /Bl keys, and QuoteContext
		/// loads them from an existing AA dictionary.
		/// </summary>
		PDFAction focus;
		PDFAction blur;
		/// <summary>
		/// Font used to build DA. It is set by the Font property, or recreated from DR by
		/// DisconnectGroup; null means DA gets no Tf part.
		/// </summary>
		PDFFont font = null;
		/// <summary>
		/// Kept apart from font, which alone drives the DA string; here it is only stored and
		/// returned by AppearanceFont.
		/// </summary>
		protected PDFFont appearanceFont = null;

		internal PDFFieldWidget()
		{
			// A new widget gets a BS dictionary with width 1, which matches the default the
			// BorderWidth getter returns when BS or W is missing.
			cosDictionary[PDFNames.Subtype] = PDFNames.Widget;

			PDFCosDictionary bs = new PDFCosDictionary();
			bs[PDFNames.S] = PDFNames.S;
			bs[PDFNames.W] = new PDFCosNumber(1d);
			cosDictionary[PDFNames.BS] = bs;

			annotationType = PDFAnnotationType.Widget;
		}

		internal PDFFieldWidget(PDFCosDictionary dictionary) : base(dictionary)
		{
			annotationType = PDFAnnotationType.Widget;
			// Loads the focus and blur fields from the dictionary's AA entry, so the getters
			// reflect an existing widget's actions.
			QuoteContext();
		}

		/// <summary>
		/// Gets the widget's field.
		/// </summary>
		public PDFField Field
		{
			get {return field;}
			internal set {field = value;}
		}

		/// <summary>
		/// Represents an action, which is performed when the widget receives the input focus.
		/// </summary>
		public PDFAction Focus
		{
			get {return focus;}
			set
			{
				focus = value; 
				SetActionDictionaryEntry("/Fo", focus);
			}
		}

		/// <summary>
		/// Represents an action, which is performed when the widget loses the input focus.
		/// </summary>
		public PDFAction Blur
		{
			get {return blur;}
			set
			{
				blur = value; 
				SetActionDictionaryEntry("/Bl", blur);
			}
		}

		/// <summary>
		/// Represents a widget border color.
		/// </summary>
		public PDFColor BorderColor
		{
			// page 639 (TABLE 8.43 Entries in a widget annotation's appearance characteristics dictionary)

			get
			{
				PDFColor borderColor = null;

				PDFCosDictionary appCharDictionary = cosDictionary[PDFNames.MK] as PDFCosDictionary;
				if (appCharDictionary != null)
				{
					// The component count decides the colour space: 1 is gray, 3 is RGB, 4 is
					// CMYK. Any other count, such as 0 or 2, leaves the result null.
					PDFCosArray bc = appCharDictionary.GetArray("/BC", null);

					if (bc != null)
					{
						double[] components = bc.ToDoubleArray();
						switch (components.Length)
						{
							case 1: borderColor = new PDFGrayColor(components[0]); break;
							// Each 0..1 component is scaled to a byte and rounded by adding 0.5
							// before truncating; for example 0.5 gives 127.5 + 0.5 = 128.
							case 3: borderColor = new PDFRgbColor((byte)(255 * components[0] + 0.5), (byte)(255 * components[1] + 0.5), (byte)(255 * components[2] + 0.5)); break;
							case 4: borderColor = new PDFCmykColor(components[0], components[1], components[2], components[3]); break;
						}
					}
				}

				return borderColor;
			}
			set
			{
				if (value != null)
				{
					if ((value.ColorSpace.Type != PDFColorSpaceType.Gray) && (value.ColorSpace.Type != PDFColorSpaceType.Rgb) && (value.ColorSpace.Type != PDFColorSpaceType.Cmyk))
						throw new ArgumentOutOfRangeException("BorderColor", "BorderColor must be Gray, RGB or CMYK.");

					PDFCosDictionary appCharDictionary = cosDictionary[PDFNames.MK] as PDFCosDictionary;
					if (appCharDictionary == null)
					{
						appCharDictionary = new PDFCosDictionary();
						cosDictionary[PDFNames.MK] = appCharDictionary;
					}

					// Components are written as given, so the array length (1, 3 or 4) is what the
					// getter later uses to recover the colour space.
					PDFCosArray bc = new PDFCosArray(value.Components);
					appCharDictionary[PDFNames.BC] = bc;
				}
				else
				{
					PDFCosDictionary appCharDictionary = cosDictionary[PDFNames.MK] as PDFCosDictionary;
					if (appCharDictionary != null)
					{
						// Setting null removes only BC; MK itself is dropped once it is empty, so
						// no empty MK dictionary stays behind.
						appCharDictionary[PDFNames.BC] = null;
						if (appCharDictionary.Count == 0) cosDictionary[PDFNames.MK] = null;
					}
				}

				EnsureSynchroniered();
			}
		} 

		/// <summary>
		/// Represents a widget border width.
		/// </summary>
		public double BorderWidth
		{
			get
			{
				double width = 1;

				PDFCosDictionary bsDictionary = cosDictionary[PDFNames.BS] as PDFCosDictionary;
				if (bsDictionary != null)
				{
					// A missing W entry also reads as 1, so width 1 is reported whether BS is
					// absent or incomplete.
					width = bsDictionary.GetNumber("/W", 1);
				}

				return width;
			}
			set
			{
				if (value < 0) throw new ArgumentOutOfRangeException("BorderWidth");

				// Comparing with the current width skips both the write and EnsureSynchroniered
				// when nothing changes; a width of 0 is allowed.
				if (value != BorderWidth)
				{
					PDFCosDictionary bsDictionary = cosDictionary[PDFNames.BS] as PDFCosDictionary;
					if (bsDictionary == null)
					{
						bsDictionary = new PDFCosDictionary();
						cosDictionary[PDFNames.BS] = bsDictionary;

						// A BS dictionary created here gets the same S entry the constructor
						// writes, so both paths give the same style.
						bsDictionary[PDFNames.S] = PDFNames.S;
					}

					bsDictionary[PDFNames.W] = new PDFCosNumber(value);

					EnsureSynchroniered();
				}
			}
		}

		/// <summary>
		/// Represents a widget background color.
		/// </summary>
		public PDFColor BackgroundColor
		{
			get
			{
				PDFColor backgroundColor = null;

				PDFCosDictionary appCharDictionary = cosDictionary[PDFNames.MK] as PDFCosDictionary;
				if (appCharDictionary != null)
				{
					// page 639 (TABLE 8.43 Entries in a widget annotation's appearance characteristics dictionary)
					PDFCosArray bg = appCharDictionary.GetArray("/BG", null);

					if (bg != null)
					{
						double[] components = bg.ToDoubleArray();
						switch (components.Length)
						{
							case 1: backgroundColor = new PDFGrayColor(components[0]); break;
							case 3: backgroundColor = new PDFRgbColor((byte)(255 * components[0] + 0.5), (byte)(255 * components[1] + 0.5), (byte)(255 * components[2] + 0.5)); break;
							case 4: backgroundColor = new PDFCmykColor(components[0], components[1], components[2], components[3]); break;
						}
					}
				}

				return backgroundColor;
			}
			set
			{
				if (value != null)
				{
					if ((value.ColorSpace.Type != PDFColorSpaceType.Gray) && (value.ColorSpace.Type != PDFColorSpaceType.Rgb) && (value.ColorSpace.Type != PDFColorSpaceType.Cmyk))
						throw new ArgumentOutOfRangeException("BackgroundColor", "BackgroundColor must be Gray, RGB or CMYK.");

					PDFCosDictionary appCharDictionary = cosDictionary[PDFNames.MK] as PDFCosDictionary;
					if (appCharDictionary == null)
					{
						appCharDictionary = new PDFCosDictionary();
						cosDictionary[PDFNames.MK] = appCharDictionary;
					}

					PDFCosArray bg = new PDFCosArray(value.Components);
					appCharDictionary[PDFNames.BG] = bg;
				}
				else
				{
					PDFCosDictionary appCharDictionary = cosDictionary[PDFNames.MK] as PDFCosDictionary;
					if (appCharDictionary != null)
					{
						appCharDictionary[PDFNames.BG] = null;
						if (appCharDictionary.Count == 0) cosDictionary[PDFNames.MK] = null;
					}
				}

				EnsureSynchroniered();
			}
		}

		/// <summary>
		/// Represents a widget text color.
		/// </summary>
		public PDFColor TextColor
		{
			get
			{
				PDFColor textColor = null;

				string da = cosDictionary.GetDefaultAppearance();

				if (da != "")
				{
					string[] tokens = da.Split(new char[]{' ', '\n', '\r'}, StringSplitOptions.RemoveEmptyEntries);

					// Tokens are scanned from the end, so the last colour operator in DA wins.
					// Example: "/Helv 12 Tf 0 0 1 rg" finds rg at index 6, reads b=1, g=0, r=0
					// from indices 5, 4, 3, and gives RGB (0, 0, 255).
					for (int i = tokens.Length - 1; i >= 0 ; i--)
					{
						string token = tokens[i];

						if (token == "g")
						{
							textColor = new PDFGrayColor(Double.Parse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture));
						}
						else if (token == "rg")
						{
							double b = Double.Parse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture);
							double g = Double.Parse(tokens[i - 2], NumberStyles.Float, CultureInfo.InvariantCulture);
							double r = Double.Parse(tokens[i - 3], NumberStyles.Float, CultureInfo.InvariantCulture);

							textColor = new PDFRgbColor((byte)(r * 255 + 0.5), (byte)(g * 255 + 0.5), (byte)(b * 255 + 0.5));

						}
						else if (token == "k")
						{
							double k = Double.Parse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture);
							double y = Double.Parse(tokens[i - 2], NumberStyles.Float, CultureInfo.InvariantCulture);
							double m = Double.Parse(tokens[i - 3], NumberStyles.Float, CultureInfo.InvariantCulture);
							double c = Double.Parse(tokens[i - 4], NumberStyles.Float, CultureInfo.InvariantCulture);

							textColor = new PDFCmykColor(c, m, y, k);
						}
						else if (token == "sc")
						{
							ArrayList components = new ArrayList(4);

							// Collects the unbroken run of numbers just before sc and stops at the
							// first non-number, so "/F1 12 Tf 0.2 0.4 0.6 sc" yields three
							// components and stops at Tf.
							for (int j = i-1; j >= 0; j--)
							{
								double d = 0d;
								if (!Double.TryParse(tokens[j], NumberStyles.Float, CultureInfo.InvariantCulture, out d)) break;
								components.Insert(0, d);
							}

							// A run of 2, or of more than 4, numbers sets no colour, and the outer
							// scan then moves on to earlier tokens.
							switch (components.Count)
							{
								case 1: textColor = new PDFGrayColor((double)components[0]); break;
								case 3: textColor = new PDFRgbColor((byte)(((double)components[0])*255 + 0.5), (byte)(((double)components[1])*255 + 0.5), (byte)(((double)components[2])*255 + 0.5)); break;
								case 4: textColor = new PDFCmykColor((double)components[0], (double)components[1], (double)components[2], (double)components[3]); break;
							}
						}

						// Stop at the first operator, scanning from the end, that produced a
						// colour.
						if (textColor != null) break;
					}
				}

				return textColor;
			}
			set
			{
				if (value != null)
				{
					if ((value.ColorSpace.Type != PDFColorSpaceType.Gray) && (value.ColorSpace.Type != PDFColorSpaceType.Rgb) && (value.ColorSpace.Type != PDFColorSpaceType.Cmyk))
						throw new ArgumentOutOfRangeException("TextColor", "TextColor must be Gray, RGB or CMYK.");
				}

				// Calc new DA string. It is font for text, bord color, text color etc.
				// Theory about DA generation:
				// http://www.adobe.com/devnet/acrobat/pdfs/AcroForms97.pdf
				SetDefaultAppearance(font, value);

				EnsureSynchroniered();
			}
		}

		/// <summary>
		/// Represents the number of degrees by which the widget is rotated counterclockwise
		/// relative to the page.The value must be either 0, 90, 180, or 270.
		/// The default value is 0.
		/// </summary>
		public override int Rotation
		{
			get
			{
				int r = 0;

				PDFCosDictionary appCharDictionary = cosDictionary[PDFNames.MK] as PDFCosDictionary;
				if (appCharDictionary != null)
				{
					// A missing MK dictionary or R entry reads as 0.
					r = appCharDictionary.TryGetInt("/R", 0);
				}

				return r;
			}
			set
			{
				if ((value != 0) && (value != 90) && (value != 180) && (value != 270))
					throw new ArgumentOutOfRangeException("Rotation");

				// Only a changed value is written, so setting the current rotation does not create
				// an MK dictionary.
				if (value != Rotation)
				{
					PDFCosDictionary appCharDictionary = cosDictionary[PDFNames.MK] as PDFCosDictionary;
					if (appCharDictionary == null)
					{
						appCharDictionary = new PDFCosDictionary();
						cosDictionary[PDFNames.MK] = appCharDictionary;
					}

					appCharDictionary[PDFNames.R] = new PDFCosNumber(value);
					EnsureSynchroniered();
				}
			}
		}

		/// <summary>
		/// Represents the font of the widget.
		/// </summary>
		public PDFFont Font
		{
			get {return font;}
			set
			{
				font = value;
				PDFTrueTypeFont trueTypeFont = font as PDFTrueTypeFont;
				if (trueTypeFont != null)
				{
					// Turns subsetting off on a TrueType font so the font is kept whole rather
					// than cut down to a subset.
					trueTypeFont.IsSubset = false; 
				}
				// TextColor is evaluated from the existing DA before SetDefaultAppearance
				// overwrites it, so changing the font keeps the current text colour.
				SetDefaultAppearance(font, TextColor);

				EnsureSynchroniered();
			}
		}

		/// <summary>
		/// Represents the font of the widget.
		/// </summary>
		public PDFFont AppearanceFont
		{
			get {return appearanceFont;}
			set {appearanceFont = value;}
		}

		/// <summary>
		/// Gets or sets the widget's visibility.
		/// </summary>
		public PDFFieldWidgetVisibility Visibility
		{
			get
			{
				PDFFieldWidgetVisibility fieldWidgetVisibility = PDFFieldWidgetVisibility.Visible;

				int visibility = 3;
				// The flags are tested in priority order: Hidden beats NoView, and NoView beats
				// Print. A widget with none of them set is visible but not printable.
				if (Hidden) visibility = 0;
				else if (NoView) visibility = 1;
				else if (Print) visibility = 3;
				else visibility = 2;

				switch (visibility)
				{
					case 3: fieldWidgetVisibility = PDFFieldWidgetVisibility.Visible; break;
					case 2: fieldWidgetVisibility = PDFFieldWidgetVisibility.VisibleNonPrintable; break;
					case 1: fieldWidgetVisibility = PDFFieldWidgetVisibility.HiddenPrintable; break;
					case 0: fieldWidgetVisibility = PDFFieldWidgetVisibility.Hidden; break;
				}

				return fieldWidgetVisibility;
			}
			// The enum's integer value is stored directly as the annotation flags entry F.
			set {cosDictionary[PDFNames.F] = new PDFCosNumber((int)value);}
		}

		/// <summary>
		/// Gets or sets the widget's index on its page.
		/// </summary>
		public int TabOrder
		{
			get
			{
				int index = -1;
				
				// Counts widget annotations up to and including this one, so the result is this
				// widget's zero-based rank among widgets. Example: [Link, WidgetA, Text, this]
				// goes from -1 to 0 at WidgetA and to 1 at this, giving 1. Without a page the
				// result is -1.
				if (page != null)
				{
					for (int i = 0; i < page.Annotations.Count; i++)
					{
						if (page.Annotations[i].Type == PDFAnnotationType.Widget) index++;
						if (page.Annotations[i] == this) break;
					}
				}
				
				return index;
			}
			set
			{
				if (value < 0) value = 0;

				int oldIndex = TabOrder;
				if ((oldIndex != value) && (page != null))
				{
					// The loop below steps one list slot at a time away from this widget. It
					// counts each slot in index and counts down offset at each widget passed,
					// stopping when offset reaches 0.
					int offset = value - oldIndex;
					int index = 0;
					
					int position = page.Annotations.IndexOf(this);
					if (offset < 0)
					{
						// Example: [W0, Link, W1, this] with value 0 gives offset -2. Stepping
						// back over W1, Link and W0 gives index -3, and offset reaches 0 at W0.
						for (int i = position - 1; i >= 0; i--)
						{
							index--;
							if (page.Annotations[i].Type == PDFAnnotationType.Widget) offset++;
							if (offset == 0) break;
						}
					}
					else
					{
						// If fewer widgets follow than requested, the loop runs to the end of the
						// list and index counts every remaining slot.
						for (int i = position + 1; i < page.Annotations.Count; i++)
						{
							index++;
							if (page.Annotations[i].Type == PDFAnnotationType.Widget) offset--;
							if (offset == 0) break;
						}
					}
					
					// index is the signed number of slots to move, as counted above; its result is
					// not used further here.
					bool moved = page.Annotations.MoveAnnotation(this, index);
				}
			}
		}

		/// <summary>
		/// Flattens the form field widget.
		/// </summary>
		/// <param name="structureElement">The parent structure element for new marked content.</param>
		public override void Flatten(PDFStructureElement structureElement)
		{
			// Page is saved before base.Flatten and restored afterwards, because the removal below
			// needs the page.
			PDFPage pg = Page;
			base.Flatten(structureElement);
			// in base.Flatten(structureElement) Page setter is called, that makes Page == null and MarkForDeletion wich is wrong
			page = pg;

			// Delete widget and its field

			if (Field.Widgets.Count == 1)
				page.Fields.Remove(Field);
			else
				Field.Widgets.Remove(this);

			// Cleared last, so that after flattening the widget no longer refers to a page.
			page = null; 
		}

		// Attaches font to widget,
		// Needs when file is opened from file, not in the same session, when fields was created.

		internal override void DisconnectGroup()
		{
			base.DisconnectGroup();

			// If DA has no usable Tf, fontName stays empty and the font field keeps its previous
			// value.
			string fontName = "";
			double fontSize = 0;

			string da = cosDictionary.GetDefaultAppearance();
			if (da != "")
			{
				string[] tokens = da.Split(new char[]{' ', '\r', '\n'}, StringSplitOptions.RemoveEmptyEntries);

				for (int i = tokens.Length - 1; i >= 0; i--)
				{
					if (tokens[i] == "Tf")
					{
						// For "/F1 12 Tf" the name is two tokens before Tf and the size one
						// before. A size that fails to parse becomes 0 through TryParse.
						if (i - 2 >= 0) fontName = tokens[i-2];
						Double.TryParse(tokens[i-1], NumberStyles.Float, CultureInfo.InvariantCulture, out fontSize);
					}
				}
			}

			if (fontName != "")
			{
				// The DA name is looked up among the dictionary's font resources; if it is not
				// found, or FromDictionary returns null, no size is applied.
				PDFCosDictionary fontDictionary = cosDictionary.GetResourceFont(fontName);
				if (fontDictionary != null)
				{
					font = PDFFont.FromDictionary(fontDictionary);
					if (font != null) font.Size = fontSize;
				}
			}
		}

		internal override void QuoteContext()
		{
			base.QuoteContext();

			PDFCosDictionary aa = cosDictionary[PDFNames.AA] as PDFCosDictionary;
			if (aa != null)
			{
				// Each call fills the field passed by ref from the AA entry under the given key.
				GetActionForAdditionalActionDictionaryEntry(aa, "/Fo", ref focus);
				GetActionForAdditionalActionDictionaryEntry(aa, "/Bl", ref blur);
			}
		}

		internal virtual string BuildDefaultAppearance(PDFFont font, PDFColor color)
		{
			string da = "";

			if (font != null)
				da = String.Format(CultureInfo.InvariantCulture,"{0} {1:0.######} Tf ", font.ResourceName, font.Size);

			string dac = "";

			if (color != null)
			{
				// WriteToBuffer fills the shared doubleBuffer and returns the component count,
				// which selects the g, rg or k operator. Any other count adds no colour part.
				int numberOfItems = color.WriteToBuffer(doubleBuffer, 0);
				switch (numberOfItems)
				{
					case 1:
						// DA - Token should be 'g' not 'sc'
						dac = String.Format(CultureInfo.InvariantCulture, "{0:0.######} g ", doubleBuffer[0]);
						break;

					case 3:
						// DA - Token should be 'rg' not 'sc'
						dac = String.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} rg ", doubleBuffer[0], doubleBuffer[1], doubleBuffer[2]);
						break;

					case 4:
						// DA - Token should be 'k' not 'sc'
						dac = String.Format(CultureInfo.InvariantCulture, "{0:0.######} {1:0.######} {2:0.######} {3:0.######} k ", doubleBuffer[0], doubleBuffer[1], doubleBuffer[2], doubleBuffer[3]);
						break;
				}
			}

			// Font comes before colour and each part ends with a space. For example, font N at 12
			// with red gives "N 12 Tf 1 0 0 rg ".
			return da + dac;
		}

		internal void SetDefaultAppearance(PDFFont font, PDFColor color)
		{
			string da = BuildDefaultAppearance(font, color);

			// DA is replaced outright, so a null font and a null colour leave an empty DA string.
			cosDictionary[PDFNames.DA] = new PDFCosString(da);


			if (font != null)
			{
				PDFCosDictionary dr = cosDictionary[PDFNames.DR] as PDFCosDictionary;
				if (dr == null)
				{
					dr = new PDFCosDictionary();
					cosDictionary[PDFNames.DR] = dr;
				}

				// The font is added to the existing Font resource dictionary, so the fonts already
				// listed in DR stay.
				PDFCosDictionary fontDictionary = dr[PDFNames.Font] as PDFCosDictionary;
				if (fontDictionary == null)
				{
					fontDictionary = new PDFCosDictionary();
					dr[PDFNames.Font] = fontDictionary;
				}
				// The entry is keyed by the font's resource name, the same name
				// BuildDefaultAppearance puts in DA. A font with an existing name replaces the old
				// entry.
				fontDictionary[font.ResourceName] = font.FontDictionary;
			}
		}

		// Dictionary, rectangle, matrix and padding under the names the text box widget uses.
		internal PDFCosDictionary m_fieldNode { get { return cosDictionary; } }
		internal PDFStandardRectangle m_rectBounds { get { return ClearConnection; } }
		internal PDFCosArray InitResources() { return EnableActivity(); }
		/// <summary>
		/// DrawPadding and LoadNetwork both forward to DrawBorder and return the same four offsets.
		/// </summary>
		internal double[] DrawPadding(PDFAnnotationAppearance appearance, bool addToAcroForm) { return DrawBorder(appearance, addToAcroForm); }
		// Appearance, default appearance and actions under the names the widgets call.
		private void EnsureSynchroniered() { ProcessStub(); }
		internal string RegisterWindow(PDFFont font, PDFColor color) { return BuildDefaultAppearance(font, color); }
		internal string ResolveFontString(PDFFont font, PDFColor color) { return BuildDefaultAppearance(font, color); }
		private void SetActionDictionaryEntry(string key, PDFAction action) { UnregisterControl(key, action); }
		private void GetActionForAdditionalActionDictionaryEntry(PDFCosDictionary aa, string key, ref PDFAction action) { InitAdditionalAction(aa, key, ref action); }
		// Background and border drawing under the names the widgets call.
		internal void DisposePartition(PDFAnnotationAppearance appearance) { DrawBackground(appearance); }
		internal double[] LoadNetwork(PDFAnnotationAppearance appearance, bool addToAcroForm) { return DrawBorder(appearance, addToAcroForm); }
		internal virtual void DrawBackground(PDFAnnotationAppearance dictionary)
		{
			PDFColor backgroundColor = BackgroundColor;
			// Without a background colour nothing is written to the canvas.
			if (backgroundColor != null)
			{
				double w = dictionary.Width;
				double h = dictionary.Height;

				// Fills the full 0,0 to width,height rectangle, setting the colour space before
				// the colour components read from doubleBuffer.
				ContentStreamOperators.MoveTo(dictionary.Canvas.Writer.InternalStream, 0, 0);
				ContentStreamOperators.LineTo(dictionary.Canvas.Writer.InternalStream, w, 0);
				ContentStreamOperators.LineTo(dictionary.Canvas.Writer.InternalStream, w, h);
				ContentStreamOperators.LineTo(dictionary.Canvas.Writer.InternalStream, 0, h);
				ContentStreamOperators.ClosePath(dictionary.Canvas.Writer.InternalStream);
				ContentStreamOperators.SetFillColorSpace(dictionary.Canvas.Writer.InternalStream, backgroundColor.ColorSpace.Name);
				int result = backgroundColor.WriteToBuffer(doubleBuffer, 0);

				ContentStreamOperators.SetFillColor(dictionary.Canvas.Writer.InternalStream, backgroundColor.ColorSpace, doubleBuffer, 0, result);
				ContentStreamOperators.Fill(dictionary.Canvas.Writer.InternalStream);
			}
		}

		internal virtual double[] DrawBorder(PDFAnnotationAppearance dictionary, bool addToAcroForm)
		{
			PDFColor borderColor = BorderColor;
			double borderWidth = BorderWidth;
			double offsetY1 = 0;
			double offsetX2 = 0;
			double offsetY2 = 0;
			double offsetX1 = 0;

			if (borderColor != null)
			{
				// A null colour or a zero width draws nothing and returns four zeros.
				if (borderWidth > 0)
				{
					double w = dictionary.Width;
					double h = dictionary.Height;

					// The path is inset by half the line width so the stroke stays inside the box.
					// Example: width 100, height 20 and border 2 give a rectangle from (1,1) to
					// (99,19), and the stroke covers 0..2 and 98..100.
					ContentStreamOperators.MoveTo(dictionary.Canvas.Writer.InternalStream, borderWidth / 2, borderWidth / 2);
					ContentStreamOperators.LineTo(dictionary.Canvas.Writer.InternalStream, w - borderWidth / 2, borderWidth / 2);
					ContentStreamOperators.LineTo(dictionary.Canvas.Writer.InternalStream, w - borderWidth / 2, h - borderWidth / 2);
					ContentStreamOperators.LineTo(dictionary.Canvas.Writer.InternalStream, borderWidth / 2, h - borderWidth / 2);
					ContentStreamOperators.ClosePath(dictionary.Canvas.Writer.InternalStream);

					ContentStreamOperators.SetStrokeColorSpace(dictionary.Canvas.Writer.InternalStream, borderColor.ColorSpace.Name);
					int result = borderColor.WriteToBuffer(doubleBuffer, 0);

					ContentStreamOperators.SetStrokeColor(dictionary.Canvas.Writer.InternalStream, borderColor.ColorSpace, doubleBuffer, 0, result);
					ContentStreamOperators.SetLineWidth(dictionary.Canvas.Writer.InternalStream, borderWidth);
					ContentStreamOperators.Stroke(dictionary.Canvas.Writer.InternalStream);
					// Each side reports the full border width, so callers can inset content by
					// that amount.
					offsetX1 = borderWidth;
					offsetY1 = borderWidth;
					offsetX2 = borderWidth;
					offsetY2 = borderWidth;
				}
			}

			// Order is left, bottom, right, top as named: X1, Y1, X2, Y2.
			return new double[]{offsetX1, offsetY1, offsetX2, offsetY2};
		}
	}
}
