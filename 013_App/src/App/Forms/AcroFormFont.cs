/*
 * Holds a form field's font settings and the PDF font dictionary behind them, and derives a cap
 * height from that dictionary.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
using System;

namespace App.Forms
{
	internal class AcroFormFont
	{
		private string defaultAppearance;

		private string fontLabel;

		private double fontSize;

		private PDFCosObject fontDictionaryObject;

		private Imaging.Tiff.FontInfo fontData;

		public string DefaultAppearance
		{
			get
			{
				return this.defaultAppearance;
			}
			set
			{
				this.defaultAppearance = value;
			}
		}

		public string FontLabel
		{
			get
			{
				return this.fontLabel;
			}
			set
			{
				this.fontLabel = value;
			}
		}

		public double FontSize
		{
			get
			{
				return this.fontSize;
			}
			set
			{
				this.fontSize = value;
			}
		}

		internal PDFCosObject FontDictionaryObject
		{
			get
			{
				return this.fontDictionaryObject;
			}
			set
			{
				this.fontDictionaryObject = value;
			}
		}

		internal Imaging.Tiff.FontInfo FontData
		{
			get
			{
				return this.fontData;
			}
			set
			{
				this.fontData = value;
			}
		}

		public double CapHeight
		{
			get
			{
				// Stays 0 without a font dictionary, or when it has no descriptor and its subtype
				// is not /Type1.
				double num = 0.0;
				if (this.fontDictionaryObject != null)
				{
					string text = this.fontDictionaryObject.GetText("/Subtype", "");
					PDFDictionary pDFDictionary = this.fontDictionaryObject["/FontDescriptor"] as PDFDictionary;
					if (pDFDictionary != null)
					{
						num = pDFDictionary.GetNumber("/CapHeight", 0.0);
						// A missing or zero /CapHeight falls back to /Ascent, which may also be 0.
						if (num == 0.0)
						{
							num = pDFDictionary.GetNumber("/Ascent", 0.0);
						}
					}
					else if (text == "/Type1")
					{
						// Index 0 of the standard tables is used when the base font is empty or
						// matches no standard name.
						int num2 = 0;
						string text2 = this.fontDictionaryObject.GetText("/BaseFont", "");
						if (text2.Length > 0)
						{
							// Drops the leading '/' of the PDF name, so "/Helvetica" becomes
							// "Helvetica".
							text2 = text2.Substring(1);
							int i;
							for (i = 0; i < App.Fonts.GlyphListTable.StandardFontNames.Length; i++)
							{
								// The name must be followed by '*' within an entry, so "Helvetica"
								// would not match an entry holding "Helvetica-Bold*".
								if (App.Fonts.GlyphListTable.StandardFontNames[i].IndexOf(text2 + "*") != -1)
								{
									num2 = i;
									break;
								}
							}
						}
						num = App.Fonts.GlyphListTable.StandardCapHeights[num2];
					}
				}
				return num;
			}
		}
	}
}
