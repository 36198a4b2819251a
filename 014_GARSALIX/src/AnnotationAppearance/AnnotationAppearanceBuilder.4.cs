/*
 * Builds the PDF content-stream text for the normal appearance of text, list-box and combo-box
 * form fields, and returns each one as a StringBuilder that wraps a /Tx marked-content section
 * around a BT/ET text object. Each builder reads the widget's /Rect and the /MK /R rotation, and
 * swaps width and height for 90 or 270 so that layout happens in the rotated frame. The builders
 * share the passed FontInfo and change it: a size of zero is set to 10 and a Tf operator is
 * written. Strings go out as hex literals, encoded as big-endian UTF-16 with a byte-order mark
 * when StreamDecoder.NeedsUnicode says so, otherwise as code page 1252.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;

using GARSALIX.Components.PDFEngine.PDFObjects;

using PdfCore;
using PdfFonts;
using PdfUtilities;

namespace AnnotationAppearance
{
	internal partial class AnnotationAppearanceBuilder
	{
		/// <summary>
		/// The value comes from /V, then /DV, then the empty string. Flag bit 4096 selects
		/// multiline wrapping from the top. Otherwise one line is centred vertically, and comb
		/// layout is used when flag bit 16777216 is set and /MaxLen is positive. A /Q on the widget
		/// overrides the field's /Q.
		/// </summary>
		private static StringBuilder BuildTextFieldAppearance(PDFDictionary field, PDFDictionary widget, FontInfo font)
		{
			StringBuilder stringBuilder = new StringBuilder();
			int flags = field.GetInt("/Ff", 0);
			PdfRectangle rect = (widget["/Rect"] as PDFArray).ToRectangle();
			int rotation = 0;
			PDFDictionary appearanceCharacteristics = widget.GetDictionary("/MK", null);
			if (appearanceCharacteristics != null)
			{
				rotation = appearanceCharacteristics.GetInt("/R", 0);
			}
			double width = rect.Width;
			double height = rect.Height;
			if (rotation == 90 || rotation == 270)
			{
				double swap = width;
				width = height;
				height = swap;
			}
			string text = field.GetString("/V", null);
			if (text == null)
			{
				text = field.GetString("/DV", "");
			}
			List<string> lines = new List<string>();
			stringBuilder.Append("/Tx BMC\nBT\n");
			// With no font resource, the stream is just the empty BT/ET wrapped in /Tx.
			if (font.GetResource() != null)
			{
				if (font.FontSize == 0.0)
				{
					font.SetFontSize(10.0);
					stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#####} Tf\n", new object[]
					{
						font.GetEncoding(),
						font.FontSize
					});
				}
				else
				{
					// When a size is already set, the font's own line is written unchanged, with
					// no Tf built here.
					stringBuilder.Append(font.GetFontName() + "\n");
				}
				bool comb = false;
				int maxLength = field.GetInt("/MaxLen", 0);
				int quadding = widget.GetInt("/Q", -1);
				if (quadding == -1)
				{
					quadding = field.GetInt("/Q", 0);
				}
				double startY = 0.0;
				double lineSpacing = 1.2000000476837158;
				// A negative cap height leaves lines empty, so no text operators are written.
				if (font.GetCapHeight() >= 0.0)
				{
					if ((flags & 4096) == 4096)
					{
						lines = font.GetResource().SplitIntoLines(text, width, font.FontSize);
						// First baseline sits 2 points below the top less one line; for example,
						// height 100 and size 10 give 100 - 2 - 12 = 86.
						startY = height - 2.0 - font.FontSize * lineSpacing;
					}
					else
					{
						lines.Add(text);
						// Glyph height is in 1000-unit glyph space; for example, height 20, glyph
						// height 700 and size 10 give (20 - 7) / 2 = 6.5.
						startY = (height - font.GetResource().GetGlyphHeight() * font.FontSize / 1000.0) / 2.0;
						comb = ((flags & 16777216) == 16777216 && maxLength > 0);
					}
				}
				double cellWidth = 0.0;
				if (comb)
				{
					// For example, width 100 and /MaxLen 5 give cells 20 wide.
					cellWidth = width / maxLength;
				}
				// A box shorter than the text gives a negative start, which is clamped to 1.
				if (startY < 0.0)
				{
					startY = 1.0;
				}
				double offsetY = startY;
				double x = 2.0;
				double lastX = 0.0;
				for (int i = 0; i < lines.Count; i++)
				{
					// Values 0, 1 and 2 mean left, centred and right with 2-point padding; any
					// other value keeps the previous x. For example, centred with width 100 and
					// text width 40 gives (100 - 4 - 40) / 2 = 28.
					switch (quadding)
					{
					case 0:
						x = 2.0;
						break;
					case 1:
						x = (width - 2.0 - 2.0 - font.GetResource().GetTextWidth(lines[i], font.FontSize)) / 2.0;
						break;
					case 2:
						x = width - 2.0 - font.GetResource().GetTextWidth(lines[i], font.FontSize);
						break;
					}
					if (comb)
					{
						// Td is relative, so the first character moves to x plus a quarter cell,
						// and each later one moves exactly one cell right with no vertical change.
						// With 20-point cells and left quadding, the first offset is 7, then 20
						// each time.
						x += cellWidth / 4.0;
						for (int j = 0; j < lines[i].Length; j++)
						{
							stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} Td\n", new object[]
							{
								x,
								offsetY
							});
							// Comb characters always use code page 1252, one character per Tj.
							byte[] bytes = Encoding.GetEncoding(1252).GetBytes(lines[i].Substring(j, 1));
							string hexText = PdfStringUtilities.ToHexLiteral(bytes);
							stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[]
							{
								hexText
							});
							x = cellWidth;
							offsetY = 0.0;
						}
					}
					else
					{
						// Because Td is relative to the previous line start, x - lastX turns the
						// absolute x into a step; for example, x values 28 then 30 give steps 28
						// and 2.
						stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###} Td\n", new object[]
						{
							x - lastX,
							offsetY
						});
						byte[] array;
						if (StreamDecoder.NeedsUnicode(lines[i]))
						{
							array = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + lines[i]);
						}
						else
						{
							array = Encoding.GetEncoding(1252).GetBytes(lines[i]);
						}
						string lineText = PdfStringUtilities.ToHexLiteral(array);
						stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[]
						{
							lineText
						});
					}
					lastX = x;
					// Every line after the first moves down by size times 1.2, which is -12 at
					// size 10.
					offsetY = -font.FontSize * lineSpacing;
				}
			}
			stringBuilder.Append("ET\nEMC\n");
			return stringBuilder;
		}

		/// <summary>
		/// Items are read from /Opt starting at /TI. Each entry is either an [export, display] pair
		/// or a single string used for both. The selected index is the absolute /Opt index of the
		/// first export value equal to /V.
		/// </summary>
		private static StringBuilder BuildListBoxAppearance(PDFDictionary field, PDFDictionary widget, FontInfo font)
		{
			StringBuilder stringBuilder = new StringBuilder();
			PdfRectangle rect = (widget["/Rect"] as PDFArray).ToRectangle();
			int rotation = 0;
			PDFDictionary appearanceCharacteristics = widget.GetDictionary("/MK", null);
			if (appearanceCharacteristics != null)
			{
				rotation = appearanceCharacteristics.GetInt("/R", 0);
			}
			double width = rect.Width;
			double height = rect.Height;
			if (rotation == 90 || rotation == 270)
			{
				double swap = width;
				width = height;
				height = swap;
			}
			string text = field.GetString("/V", null);
			int topIndex = field.GetInt("/TI", 0);
			int selectedIndex = -1;
			List<string> items = new List<string>();
			PDFArray options = field["/Opt"] as PDFArray;
			if (options != null)
			{
				for (int i = topIndex; i < options.Count(); i++)
				{
					string exportValue = null;
					string displayValue = null;
					PDFArray pair = options[i] as PDFArray;
					if (pair != null)
					{
						PDFString first = pair[0] as PDFString;
						if (first != null)
						{
							exportValue = first.Value;
						}
						PDFString second = pair[1] as PDFString;
						if (second != null)
						{
							displayValue = second.Value;
						}
						// A pair whose first element is not a string falls back to its display
						// text; entries with no usable string are skipped entirely.
						if (exportValue == null)
						{
							exportValue = displayValue;
						}
					}
					else
					{
						PDFString single = options[i] as PDFString;
						if (single != null)
						{
							exportValue = single.Value;
							displayValue = exportValue;
						}
					}
					if (exportValue != null)
					{
						items.Add(displayValue);
						if (exportValue == text && selectedIndex == -1)
						{
							selectedIndex = i;
						}
					}
				}
			}
			// A size of 0 means auto-size; as for the other fields it is fixed at 10 points.
			bool autoSize = font.FontSize == 0.0;
			if (autoSize)
			{
				font.SetFontSize(10.0);
			}
			// Rows are size times 1.1 high, truncated; for example, height 50 and size 10 give 4
			// visible rows.
			int visibleCount = (int)(height / (font.FontSize * 1.100000023841858));
			if (selectedIndex >= topIndex && selectedIndex < topIndex + visibleCount)
			{
				// For example, height 50, size 10 and the selection one row below the top give 50
				// - 22 - 1 = 27. The rectangle starts at x 2, spans the width and is one row tall,
				// filled in the system highlight colour scaled to 0–1 inside q/Q so the colour
				// does not carry into the text.
				double highlightY = height - font.FontSize * 1.100000023841858 * (selectedIndex - topIndex + 1) - font.FontSize * 0.10000000149011612;
				Color highlight = SystemColors.Highlight;
				stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "q {0:0.#####} {1:0.#####} {2:0.#####} rg 2 {3:0.#####} {4:0.#####} {5:0.#####} re f Q", new object[]
				{
					highlight.R / 255f,
					highlight.G / 255f,
					highlight.B / 255f,
					highlightY,
					width,
					font.FontSize * 1.100000023841858
				});
			}
			stringBuilder.Append("/Tx BMC\nBT\n");
			// Here the name line always comes first, and the Tf for an auto size follows it.
			stringBuilder.Append(font.GetFontName() + "\n");
			if (autoSize)
			{
				stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#####} Tf\n", new object[]
				{
					font.GetEncoding(),
					font.FontSize
				});
			}
			// The first baseline is one row below the top, for example 50 - 11 = 39. All collected
			// items are written, including those past the visible rows.
			double startY = height - font.FontSize * 1.100000023841858;
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", new object[]
			{
				2,
				startY
			});
			for (int j = 0; j < items.Count; j++)
			{
				byte[] bytes;
				if (StreamDecoder.NeedsUnicode(items[j]))
				{
					bytes = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + items[j]);
				}
				else
				{
					bytes = Encoding.GetEncoding(1252).GetBytes(items[j]);
				}
				string itemText = PdfStringUtilities.ToHexLiteral(bytes);
				stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[]
				{
					itemText
				});
				// After each item the text position steps down one row.
				stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "0 {0:0.#####} Td\n", new object[]
				{
					-font.FontSize * 1.100000023841858
				});
			}
			stringBuilder.Append("ET\nEMC\n");
			return stringBuilder;
		}

		/// <summary>
		/// Shows the display text of the first /Opt entry whose export value equals /V; with no
		/// match, the raw /V or the empty string is shown.
		/// </summary>
		private static StringBuilder BuildComboBoxAppearance(PDFDictionary field, PDFDictionary widget, FontInfo font)
		{
			StringBuilder stringBuilder = new StringBuilder();
			PdfRectangle rect = (widget["/Rect"] as PDFArray).ToRectangle();
			int rotation = 0;
			PDFDictionary appearanceCharacteristics = widget.GetDictionary("/MK", null);
			if (appearanceCharacteristics != null)
			{
				rotation = appearanceCharacteristics.GetInt("/R", 0);
			}
			double width = rect.Width;
			double height = rect.Height;
			if (rotation == 90 || rotation == 270)
			{
				double swap = width;
				width = height;
				height = swap;
			}
			string text = field.GetString("/V", null);
			string displayText = (text == null) ? "" : text;
			PDFArray options = field["/Opt"] as PDFArray;
			if (options != null)
			{
				for (int i = 0; i < options.Count(); i++)
				{
					string exportValue = null;
					string value = null;
					PDFArray pair = options[i] as PDFArray;
					if (pair != null)
					{
						PDFString first = pair[0] as PDFString;
						if (first != null)
						{
							exportValue = first.Value;
						}
						PDFString second = pair[1] as PDFString;
						if (second != null)
						{
							value = second.Value;
						}
						if (exportValue == null)
						{
							exportValue = value;
						}
					}
					else
					{
						PDFString single = options[i] as PDFString;
						if (single != null)
						{
							exportValue = single.Value;
							value = exportValue;
						}
					}
					if (exportValue != null && exportValue == text)
					{
						displayText = value;
						break;
					}
				}
			}
			stringBuilder.Append("/Tx BMC\nBT\n");
			stringBuilder.Append(font.GetFontName() + "\n");
			if (font.FontSize == 0.0)
			{
				font.SetFontSize(10.0);
				stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:0.#####} Tf\n", new object[]
				{
					font.GetEncoding(),
					font.FontSize
				});
			}
			double offsetY = 0.0;
			// The line is centred on cap height when it is positive, otherwise the baseline sits
			// at the bottom; for example, height 20, cap height 700 and size 10 give (20 - 7 -
			// 0.25) / 2 = 6.375.
			if (font.GetCapHeight() > 0.0)
			{
				offsetY = (height - font.GetCapHeight() * font.FontSize / 1000.0 - 2.5 / font.FontSize) / 2.0;
			}
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:0.#####} {1:0.#####} Td\n", new object[]
			{
				2,
				offsetY
			});
			byte[] bytes;
			if (StreamDecoder.NeedsUnicode(displayText))
			{
				bytes = Encoding.BigEndianUnicode.GetBytes("\uFEFF" + displayText);
			}
			else
			{
				bytes = Encoding.GetEncoding(1252).GetBytes(displayText);
			}
			string valueText = PdfStringUtilities.ToHexLiteral(bytes);
			stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0} Tj\n", new object[]
			{
				valueText
			});
			stringBuilder.Append("ET\nEMC\n");
			return stringBuilder;
		}
	}
}
