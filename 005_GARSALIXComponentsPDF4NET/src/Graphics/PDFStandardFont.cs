/*
 * Models a PDF font that is either one of the standard Type 1 faces or, for face values of 100 and
 * above, a wrapper around an AsianStandardFont. The face enum holds all the state. Bold and Italic
 * are read from it, and setting them swaps the face for its counterpart through FontFace, which
 * rebuilds the font dictionary and metrics. CreateFontDictionary chooses between the two modes,
 * sets nonStandardFont and the encoding, and then calls InitFontMetrics. The width, line and
 * text-encoding members then branch on whether nonStandardFont is null, reading ActivatorHelper
 * tables indexed by the face's integer value.
 */
using System;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents one of the 14 standard fonts provided by PDF.
	/// </summary>
	public class PDFStandardFont : PDFFont
	{
		/// <summary>
		/// Set only by CreateFontDictionary: null for face values below 100, otherwise the delegate
		/// that serves widths, metrics, line values and text encoding.
		/// </summary>
		private AsianStandardFont nonStandardFont;
		/// <summary>
		/// The current face; its integer value indexes every ActivatorHelper table used in this
		/// class.
		/// </summary>
		private PDFStandardFontFace face;

		/// <summary>
		/// Wraps a dictionary read from an existing document. The dictionary is kept as is rather
		/// than rebuilt, and nonStandardFont stays null, so this instance uses the standard-font
		/// tables.
		/// </summary>
		internal PDFStandardFont(PDFCosDictionary fontDictionary)
			: base()
		{
			PublishDatabase = fontDictionary;

			// Names are compared with their leading slash, so "/Courier-Bold" maps to CourierBold;
			// a BaseFont not in this list leaves face at the enum's default value.
			string txt = fontDictionary.QuoteContext("/BaseFont", null);

			if (txt == "/Helvetica")
			{
				this.face = PDFStandardFontFace.Helvetica;
			}
			else if (txt == "/Helvetica-Bold")
			{
				this.face = PDFStandardFontFace.HelveticaBold;
			}
			else if (txt == "/Helvetica-Oblique")
			{
				this.face = PDFStandardFontFace.HelveticaItalic;
			}
			else if (txt == "/Helvetica-BoldOblique")
			{
				this.face = PDFStandardFontFace.HelveticaBoldItalic;
			}
			else if (txt == "/Times-Roman")
			{
				this.face = PDFStandardFontFace.TimesRoman;
			}
			else if (txt == "/Times-Bold")
			{
				this.face = PDFStandardFontFace.TimesRomanBold;
			}
			else if (txt == "/Times-Italic")
			{
				this.face = PDFStandardFontFace.TimesRomanItalic;
			}
			else if (txt == "/Times-BoldItalic")
			{
				this.face = PDFStandardFontFace.TimesRomanBoldItalic;
			}
			else if (txt == "/Courier")
			{
				this.face = PDFStandardFontFace.Courier;
			}
			else if (txt == "/Courier-Bold")
			{
				this.face = PDFStandardFontFace.CourierBold;
			}
			else if (txt == "/Courier-Oblique")
			{
				this.face = PDFStandardFontFace.CourierItalic;
			}
			else if (txt == "/Courier-BoldOblique")
			{
				this.face = PDFStandardFontFace.CourierBoldItalic;
			}
			else if (txt == "/Symbol")
			{
				this.face = PDFStandardFontFace.Symbol;
			}
			else if (txt == "/ZapfDingbats")
			{
				this.face = PDFStandardFontFace.ZapfDingbats;
			}

			// Only the metrics are built here; CreateFontDictionary is not called because the
			// dictionary already exists.
			InitFontMetrics();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStandardFont"/> class.
		/// </summary>
		public PDFStandardFont()
			: this(PDFStandardFontFace.Helvetica, 10)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStandardFont"/> class.
		/// </summary>
		/// <param name="fontFace">The font face.</param>
		/// <param name="size">The size.</param>
		public PDFStandardFont(PDFStandardFontFace fontFace, double size)
		{
			// Size must be assigned before CreateFontDictionary, because an Asian face passes Size
			// to the AsianStandardFont it constructs.
			Size = size;
			face = fontFace;
			Underline = false;
			Strikethrough = false;
			PublishDatabase = CreateFontDictionary();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFStandardFont"/> class.
		/// </summary>
		/// <param name="font">The font.</param>
		public PDFStandardFont(PDFStandardFont font)
		{
			Size = font.Size;
			face = font.FontFace;
			// Face already matches the source, so these setters find that the counterpart equals
			// face and only record the flags in the base class.
			Italic = font.Italic;
			Bold = font.Bold;
			Underline = font.Underline;
			Strikethrough = font.Strikethrough;
			// Each copy gets its own new dictionary instead of sharing the source's.
			PublishDatabase = CreateFontDictionary();
		}

		/// <summary>
		/// Gets or sets the font face.
		/// </summary>
		/// <value>The font face.</value>
		public PDFStandardFontFace FontFace
		{
			get { return face; }
			set
			{
				// Rebuilding only on change avoids replacing the dictionary and metrics when the
				// same face is assigned again.
				if (face != value)
				{
					face = value;
					PublishDatabase = CreateFontDictionary();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [bold].
		/// </summary>
		/// <value><c>true</c> if [bold]; otherwise, <c>false</c>.</value>
		public override bool Bold
		{
			get
			{
				// Derived from the face alone, not from base.Bold.
				bool isBold = true;
				switch (face)
				{
					case PDFStandardFontFace.Helvetica:
					case PDFStandardFontFace.HelveticaItalic:
					case PDFStandardFontFace.TimesRoman:
					case PDFStandardFontFace.TimesRomanItalic:
					case PDFStandardFontFace.Courier:
					case PDFStandardFontFace.CourierItalic:
					case PDFStandardFontFace.Symbol:
					case PDFStandardFontFace.ZapfDingbats:
						isBold = false;
						break;
				}
				return isBold;
			}
			set
			{
				// The flag is stored in the base class, then the face is swapped for its bold or
				// regular counterpart in the same family, keeping italic: HelveticaItalic with
				// value true becomes HelveticaBoldItalic. Symbol, ZapfDingbats and faces not
				// listed keep their face.
				base.Bold = value;
				PDFStandardFontFace newFace = face;
				switch (face)
				{
					case PDFStandardFontFace.Helvetica:
						if (value) { newFace = PDFStandardFontFace.HelveticaBold; }
						break;
					case PDFStandardFontFace.HelveticaBold:
						if (!value) { newFace = PDFStandardFontFace.Helvetica; }
						break;
					case PDFStandardFontFace.HelveticaItalic:
						if (value) { newFace = PDFStandardFontFace.HelveticaBoldItalic; }
						break;
					case PDFStandardFontFace.HelveticaBoldItalic:
						if (!value) { newFace = PDFStandardFontFace.HelveticaItalic; }
						break;
					case PDFStandardFontFace.Courier:
						if (value) { newFace = PDFStandardFontFace.CourierBold; }
						break;
					case PDFStandardFontFace.CourierBold:
						if (!value) { newFace = PDFStandardFontFace.Courier; }
						break;
					case PDFStandardFontFace.CourierItalic:
						if (value) { newFace = PDFStandardFontFace.CourierBoldItalic; }
						break;
					case PDFStandardFontFace.CourierBoldItalic:
						if (!value) { newFace = PDFStandardFontFace.CourierItalic; }
						break;
					case PDFStandardFontFace.TimesRoman:
						if (value) { newFace = PDFStandardFontFace.TimesRomanBold; }
						break;
					case PDFStandardFontFace.TimesRomanBold:
						if (!value) { newFace = PDFStandardFontFace.TimesRoman; }
						break;
					case PDFStandardFontFace.TimesRomanItalic:
						if (value) { newFace = PDFStandardFontFace.TimesRomanBoldItalic; }
						break;
					case PDFStandardFontFace.TimesRomanBoldItalic:
						if (!value) { newFace = PDFStandardFontFace.TimesRomanItalic; }
						break;
					case PDFStandardFontFace.Symbol:
					case PDFStandardFontFace.ZapfDingbats:
						break;
				}

				// Assigning through FontFace rather than the field rebuilds the dictionary,
				// nonStandardFont and metrics for the new face.
				if (newFace != face) { FontFace = newFace; }
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether [italic].
		/// </summary>
		/// <value><c>true</c> if [italic]; otherwise, <c>false</c>.</value>
		public override bool Italic
		{
			get
			{
				bool isItalic = true;
				switch (face)
				{
					case PDFStandardFontFace.Helvetica:
					case PDFStandardFontFace.HelveticaBold:
					case PDFStandardFontFace.TimesRoman:
					case PDFStandardFontFace.TimesRomanBold:
					case PDFStandardFontFace.Courier:
					case PDFStandardFontFace.CourierBold:
					case PDFStandardFontFace.Symbol:
					case PDFStandardFontFace.ZapfDingbats:
						isItalic = false;
						break;
				}
				return isItalic;
			}
			set
			{
				// Same scheme as Bold: TimesRomanBold with value true becomes
				// TimesRomanBoldItalic, while with value false it stays as it is.
				base.Italic = value;
				PDFStandardFontFace newFace = face;
				switch (face)
				{
					case PDFStandardFontFace.Helvetica:
						if (value) { newFace = PDFStandardFontFace.HelveticaItalic; }
						break;
					case PDFStandardFontFace.HelveticaBold:
						if (value) { newFace = PDFStandardFontFace.HelveticaBoldItalic; }
						break;
					case PDFStandardFontFace.HelveticaItalic:
						if (!value) { newFace = PDFStandardFontFace.Helvetica; }
						break;
					case PDFStandardFontFace.HelveticaBoldItalic:
						if (!value) { newFace = PDFStandardFontFace.HelveticaBold; }
						break;
					case PDFStandardFontFace.Courier:
						if (value) { newFace = PDFStandardFontFace.CourierItalic; }
						break;
					case PDFStandardFontFace.CourierBold:
						if (value) { newFace = PDFStandardFontFace.CourierBoldItalic; }
						break;
					case PDFStandardFontFace.CourierItalic:
						if (!value) { newFace = PDFStandardFontFace.Courier; }
						break;
					case PDFStandardFontFace.CourierBoldItalic:
						if (!value) { newFace = PDFStandardFontFace.CourierBold; }
						break;
					case PDFStandardFontFace.TimesRoman:
						if (value) { newFace = PDFStandardFontFace.TimesRomanItalic; }
						break;
					case PDFStandardFontFace.TimesRomanBold:
						if (value) { newFace = PDFStandardFontFace.TimesRomanBoldItalic; }
						break;
					case PDFStandardFontFace.TimesRomanItalic:
						if (!value) { newFace = PDFStandardFontFace.TimesRoman; }
						break;
					case PDFStandardFontFace.TimesRomanBoldItalic:
						if (!value) { newFace = PDFStandardFontFace.TimesRomanBold; }
						break;
					case PDFStandardFontFace.Symbol:
					case PDFStandardFontFace.ZapfDingbats:
						break;
				}

				if (newFace != face) { FontFace = newFace; }
			}
		}

		/// <summary>
		/// Returns the width of one character, read from the face's row of the width table or from
		/// the Asian delegate.
		/// </summary>
		internal override double SaveEditor(char ch)
		{
			if (nonStandardFont == null)
			{
				// The character is encoded to a single code-page byte that indexes the face's row,
				// so a character encoded as byte 65 reads keywordsAvailable[face][65].
				byte[] bytes = CodePageEncoding.Shared.Encode(ch.ToString());
				return ActivatorHelper.keywordsAvailable[(int)this.face][bytes[0]];
			}
			else
			{
				return nonStandardFont.SaveEditor(ch);
			}
		}

		internal override double DisableLine
		{
			get
			{
				if (nonStandardFont == null)
				{
					// The table value is in thousandths of the font size: a value of 700 at Size
					// 10 gives 7.
					return Size * ActivatorHelper.nameSet[(int)face] / 1000;
				}
				else
				{
					return nonStandardFont.DisableLine;
				}
			}
		}

		internal override double RemoveCondition
		{
			get
			{
				if (nonStandardFont == null)
				{
					// Standard faces return the font size itself.
					return Size;
				}
				else
				{
					return nonStandardFont.RemoveCondition;
				}
			}
		}

		internal override bool SplitSymbol
		{
			get
			{
				if (nonStandardFont == null)
				{
					// Standard faces always report true.
					return true;
				}
				else
				{
					return nonStandardFont.SplitSymbol;
				}
			}
		}

		private PDFCosDictionaryContainer CreateFontDictionary()
		{
			PDFCosDictionaryContainer fontDictionary = null;
			int faceIndex = (int)this.face;
			// Values of 100 and above take the Asian path.
			if (faceIndex < 100)
			{
				nonStandardFont = null;
				fontDictionary = new PDFCosDictionaryContainer();
				fontDictionary[PDFNames.Type] = PDFNames.Font;
				fontDictionary[PDFNames.Subtype] = PDFNames.Type1;
				// Indexes 12 to 99 get no Encoding entry, so the font's built-in encoding applies.
				if (faceIndex < 12)
				{
					fontDictionary[PDFNames.Encoding] = PDFNames.WinAnsiEncoding;
				}
				fontDictionary[PDFNames.BaseFont] = new PDFCosName(ActivatorHelper.activeManager[faceIndex]);
				// This base-class field is a single-byte code-page encoding for standard faces and
				// a TwoByteEncoding on the Asian path.
				encoding = new CodePageEncoding();
			}
			else
			{
				nonStandardFont = new AsianStandardFont(this.face, Size);
				// The delegate's own dictionary is reused; the as-cast yields null if that
				// dictionary is of another type.
				fontDictionary = nonStandardFont.PublishDatabase as PDFCosDictionaryContainer;
				encoding = new TwoByteEncoding();
			}

			// Must run after nonStandardFont is assigned, because InitFontMetrics branches on it.
			InitFontMetrics();

			return fontDictionary;
		}

		private void InitFontMetrics()
		{
			if (nonStandardFont == null)
			{
				int i = (int)this.face;
				// Drops the first character of the stored name; the same table entry supplies the
				// BaseFont name in CreateFontDictionary.
				string fontName = ActivatorHelper.activeManager[i].Substring(1);
				double[] metricTable = ActivatorHelper.firstUri[i];
				double metric1 = ActivatorHelper.colorPosition[i];
				double metric2 = ActivatorHelper.rootFilter[i];
				// Four of the ten metric arguments are passed as zero for standard faces.
				double metric3 = 0;
				double metric4 = ActivatorHelper.nameSet[i];
				double metric5 = ActivatorHelper.userDataDisposed[i];
				double metric6 = 0;
				double metric7 = 0;
				double metric8 = ActivatorHelper.versionToken[i];
				double metric9 = 0;
				fontMetrics = new PDFFontMetrics(fontName, metric1, metric2, metric3, metric4, metric5, metric6, metric7, metric8, metric9, metricTable);
			}
			else
			{
				fontMetrics = nonStandardFont.Metrics;
			}
		}

		internal override byte[] RegisterMethod(string text, bool flag)
		{
			if (nonStandardFont == null)
			{
				// Wraps the result of CloseComponent in parentheses, the PDF literal-string form,
				// before encoding; flag is not used on this path.
				text = "(" + CloseComponent(text) + ")";
				return CodePageEncoding.Shared.Encode(text);
			}
			else
			{
				return nonStandardFont.RegisterMethod(text, flag);
			}
		}
	}
}
