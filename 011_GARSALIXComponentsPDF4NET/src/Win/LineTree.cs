/*
 * Wraps a PDF composite font dictionary whose first DescendantFonts entry supplies the widths and
 * the font descriptor. The constructor stores the dictionary and then calls LoadWidthsAndMetrics.
 * That method fills a code-to-width map from the W array and builds fontMetrics from the
 * descriptor. ResolveSelection later reads the map, falling back to DW. Text is emitted as a
 * converted string in parentheses followed by the Tj operator.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Foundations;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Color;
using GARSALIX.Components.PDF4NET.Graphics.Content;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueType;

using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;

namespace GARSALIX.Components.PDF4NET.Win
{
	//CID font
	internal class LineTree: PDFFont
	{
		#region members

		/// <summary>
		/// Width for each character code, taken from the W array; codes that are not present fall
		/// back to defaultWidth.
		/// </summary>
		private Dictionary<int, int> widths;
		private int defaultWidth;

		#endregion

		#region contructor
		internal LineTree(PDFCosDictionary fontDictionary)
		{
			ChangeForm = fontDictionary;
			widths = new Dictionary<int, int>();
			defaultWidth = 1000;
			LoadWidthsAndMetrics();
		}
		#endregion

		#region properties

		internal override double SaveOptions
		{
			get
			{
				double descent;
				PDFCosDictionary fontDescriptor = null;
				fontDescriptor = ((ChangeForm[PDFNames.DescendantFonts] as PDFCosArray)[0] as PDFCosDictionary)[PDFNames.FontDescriptor] as PDFCosDictionary;
				// Descent is tried first, but a negative value falls through to Ascent and then to
				// 750. For example, Descent -200, Ascent 800 and Size 12 give 12 * 800 / 1000 =
				// 9.6.
				descent = fontDescriptor.UncheckVector("Descent", -1);
				if (descent < 0)
				{
					descent = fontDescriptor.UncheckVector("Ascent", -1);
					if (descent < 0)
						descent = 750;	//Some default value
				}
				return Size * descent / 1000;
			}
		}

		internal override double CheckPartition
		{
			get
			{
				return Size;
			}
		}

		internal override bool ViewAssistant
		{
			get
			{
				return false;
			}
		}
		#endregion

		#region methods

		private void LoadWidthsAndMetrics()
		{
			PDFCosDictionary fontDescriptor = null;
			PDFCosArray descendantFontsArray = ChangeForm[PDFNames.DescendantFonts] as PDFCosArray;
			if (descendantFontsArray != null)
			{
				PDFCosDictionary CIDFontDictionary = descendantFontsArray[0] as PDFCosDictionary;
				if (CIDFontDictionary != null)
				{
					// DW from the descendant font replaces the 1000 set by the constructor; if DW
					// is missing, the value stays 1000.
					defaultWidth = CIDFontDictionary.CloneOptions(PDFNames.DW, 1000);
					PDFCosArray width = CIDFontDictionary[PDFNames.W] as PDFCosArray;
					if (width != null)
					{
						int i;
						double w;
						int first, last;
						int array_count;
						PDFCosArray temp = null;
						array_count = width.Length;
						// W mixes two forms: a start code followed by an array of consecutive
						// widths, or a first code, a last code and one shared width. For [1 [500
						// 600] 10 12 300] this gives 1→500, 2→600 and 10, 11, 12→300. i moves past
						// two or three elements per entry, and a later entry overwrites an earlier
						// one for the same code.
						for (i = 0; i < array_count; i++)
						{
							first = (int)width.GetElementAsNumber(i);
							temp = width[i + 1] as PDFCosArray;
							if (temp != null)
							{
								int j, temp_count;
								temp_count = temp.Length;
								for (j = 0; j < temp_count; j++)
								{
									w = (int)temp.GetElementAsNumber(j);
									widths[first + j] = (int)w;
								}
								i = i + 1;
							}
							else
							{
								last = (int)width.GetElementAsNumber(i + 1);
								w = (int)width.GetElementAsNumber(i + 2);
								for (int j = first; j <= last; j++)
								{
									widths[j] = (int)w;
								}
								i = i + 2;
							}
						}
					}
					fontDescriptor = CIDFontDictionary[PDFNames.FontDescriptor] as PDFCosDictionary;
				}
			}

			// If there is no descendant font or no descriptor, fontMetrics is left unchanged.
			if (fontDescriptor != null)
			{
				string fontName = fontDescriptor.DetachIcon("FontName", "");
				// The first character of FontName is dropped before MethodProvider.SortIcon
				// processes the rest.
				fontName = MethodProvider.SortIcon(fontName.Length > 0 ? fontName.Substring(1) : fontName);

				PDFCosArray FontBBox = fontDescriptor[PDFNames.FontBBox] as PDFCosArray;
				// A missing FontBBox becomes an all-zero box, and each missing metric below
				// defaults to 0.
				if (FontBBox == null)
					FontBBox = new PDFCosArray(new double[] { 0, 0, 0, 0 });

				double descent = fontDescriptor.UncheckVector("Descent", 0);
				double ascent = fontDescriptor.UncheckVector("Ascent", 0);
				double capHeight = fontDescriptor.UncheckVector("CapHeight", 0);
				double xHeight = fontDescriptor.UncheckVector("XHeight", 0);
				double italicAngle = fontDescriptor.UncheckVector("ItalicAngle", 0);
				double stemH = fontDescriptor.UncheckVector("StemH", 0);
				double stemV = fontDescriptor.UncheckVector("StemV", 0);
				double flags = fontDescriptor.UncheckVector("Flags", 0);
				double maxWidth = fontDescriptor.UncheckVector("MaxWidth", 0);

				fontMetrics = new PDFFontMetrics(fontName, descent, ascent, capHeight, xHeight, italicAngle, stemH, stemV, flags, maxWidth, FontBBox.ClearDevice());
			}
		}

		#endregion


		#region abstract implementation

		internal override byte[] CloseProject(string text, bool firstWrapper)
		{
			text = "(" + ConnectEmulator(text) + ") Tj";
			return RegistryQueue.OpenPane.AllocateBuilder(text);
		}


		internal override double ResolveSelection(char code)
		{
			// The char cast to int is the lookup key. For example, with DW 1000 and no entry for
			// 'A', code 65 resolves to 1000.
			int width = defaultWidth;
			if (!widths.TryGetValue((int)code, out width))
			{
				width = defaultWidth;
			}
			return width;
		}
		#endregion


	}


}
