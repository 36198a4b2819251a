/*
 * Serves widths and metrics for a font given as a PDF dictionary with DescendantFonts. The
 * constructor stores the dictionary, and NavigatePath then reads the first descendant font. Its DW
 * default width and its W array go into a map from char code to width, and its FontDescriptor
 * becomes fontMetrics. RebuildProcess answers per-character widths from that map. HideMenuItem
 * reads a height from the same descriptor and scales it by Size.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class OptionsProvider : PDFFont
	{
		private Dictionary<int, int> messageInitialized;

		private int cancelInstance;

		internal OptionsProvider(PDFCosDictionary cosDictionary)
		{
			AddAssembly = cosDictionary;
			messageInitialized = new Dictionary<int, int>();
			// This default width applies when DW is absent and for any code with no W entry.
			cancelInstance = 1000;
			// NavigatePath must run after AddAssembly and the map are set, because it reads the
			// one and fills the other.
			NavigatePath();
		}

		internal override double HideMenuItem
		{
			get
			{
				double height = 750;
				PDFCosDictionary fontDescriptor = null;
				fontDescriptor = (AddAssembly[PDFNames.DescendantFonts] as PDFCosArray)[0] as PDFCosDictionary;
				fontDescriptor = (fontDescriptor[PDFNames.FontDescriptor] as PDFCosDictionary);
				// Tries one descriptor key, then a second, then falls back to 750. The value is in
				// thousandths of Size, so a height of 700 at Size 12 gives 8.4.
				height = fontDescriptor.EnableIcon(AddinList.ToggleFile(68034), -1.0);
				if (height < 0.0)
				{
					height = fontDescriptor.EnableIcon(AddinList.ToggleFile(67985), -1.0);
					if (height < 0.0)
					{
						height = 750;
					}
				}
				return Size * height / 1000.0;
			}
		}

		internal override double ListAssistant
		{
			get
			{
				return Size;
			}
		}

		internal override bool SearchCommand
		{
			get
			{
				return false;
			}
		}

		private void NavigatePath()
		{
			PDFCosDictionary fontDescriptor = null;
			PDFCosArray descendantFonts = AddAssembly[PDFNames.DescendantFonts] as PDFCosArray;
			if (descendantFonts != null)
			{
				PDFCosDictionary descendantFont = descendantFonts[0] as PDFCosDictionary;
				if (descendantFont != null)
				{
					cancelInstance = descendantFont.ExitDisk(PDFNames.DW, cancelInstance);
					PDFCosArray widths = descendantFont[PDFNames.W] as PDFCosArray;
					if (widths != null)
					{
						PDFCosArray widthList = null;
						int length = widths.Length;
						int i = 0;
						while (i < length)
						{
							// W entries take two forms: a start code followed by an array of
							// consecutive widths, or a first code, a last code and one shared
							// width.
							int firstCode = (int)widths.GetElementAsNumber(i);
							widthList = (widths[i + 1] as PDFCosArray);
							if (widthList != null)
							{
								int count = widthList.Length;
								for (int j = 0; j < count; j++)
								{
									int value = (int)widthList.GetElementAsNumber(j);
									// For example, 1 [500 600] sets code 1 to 500 and code 2 to
									// 600; a later entry for the same code overwrites the earlier
									// one.
									messageInitialized[firstCode + j] = value;
								}
								i += 2;
							}
							else
							{
								int lastCode = (int)widths.GetElementAsNumber(i + 1);
								int value = (int)widths.GetElementAsNumber(i + 2);
								int rangeStart = Math.Max(firstCode, 0);
								// The span is clamped to 0 through 65535, the range of char, so 10
								// 12 300 sets codes 10, 11 and 12 to 300.
								int rangeEnd = Math.Min(lastCode, (int)char.MaxValue);
								for (int k = rangeStart; k <= rangeEnd; k++)
								{
									messageInitialized[k] = value;
								}
								i += 3;
							}
						}
					}
					fontDescriptor = (descendantFont[PDFNames.FontDescriptor] as PDFCosDictionary);
				}
			}
			if (fontDescriptor != null)
			{
				string text = IconFactory.ClearDatabase(fontDescriptor.AllocateVector(AddinList.ToggleFile(67966), AddinList.ToggleFile(177)).Substring(1));
				PDFCosArray fontBBox = fontDescriptor[PDFNames.FontBBox] as PDFCosArray;
				if (fontBBox == null)
				{
					// A missing bounding box becomes four zeros, and each of the nine metrics
					// below defaults to 0.0.
					fontBBox = new PDFCosArray(new double[4]);
				}
				double metric1 = fontDescriptor.EnableIcon(AddinList.ToggleFile(67985), 0.0);
				double metric2 = fontDescriptor.EnableIcon(AddinList.ToggleFile(68000), 0.0);
				double metric3 = fontDescriptor.EnableIcon(AddinList.ToggleFile(68017), 0.0);
				double metric4 = fontDescriptor.EnableIcon(AddinList.ToggleFile(68034), 0.0);
				double metric5 = fontDescriptor.EnableIcon(AddinList.ToggleFile(68055), 0.0);
				double metric6 = fontDescriptor.EnableIcon(AddinList.ToggleFile(68072), 0.0);
				double metric7 = fontDescriptor.EnableIcon(AddinList.ToggleFile(68085), 0.0);
				double metric8 = fontDescriptor.EnableIcon(AddinList.ToggleFile(68098), 0.0);
				double metric9 = fontDescriptor.EnableIcon(AddinList.ToggleFile(68117), 0.0);
				fontMetrics = new PDFFontMetrics(text, metric1, metric2, metric3, metric4, metric5, metric6, metric7, metric8, metric9, fontBBox.EnableBookmark());
			}
		}

		internal override byte[] DeletePath(string requestData, bool dataNode)
		{
			requestData = AddinList.ToggleFile(32602) + OpenToolbar(requestData) + AddinList.ToggleFile(32605);
			return DatabaseOptions.RebuildDeployment.InsertPackage(requestData);
		}

		internal override double RebuildProcess(char item)
		{
			int result = cancelInstance;
			// TryGetValue sets result to 0 on a miss, so result is reset to the default width.
			if (!messageInitialized.TryGetValue((int)item, out result))
			{
				result = cancelInstance;
			}
			return result;
		}
	}
}
