/*
 * Lays out text for PDF drawing: it finds the drawing point for an alignment, wraps text into rows
 * that fit a width, and keeps only the rows that fit a height. GetTextPosition turns alignment
 * flags and font metrics into x and y offsets, and OffsetPoint hands the shifted point to
 * CoordinateTransform. SplitText wraps a plain string with one font, while SplitTextWithFonts
 * wraps fragments that each carry their own font, pen and brush. ClipLines and ClipRows then
 * filter those rows by the clip mode and report the first kept row's baseline. Every method is
 * static and shares no state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Shapes;

namespace GARSALIX.Components.PDF4NET.Utilities
{
	#region Types

	internal class TextLayoutHelper
	{
		/// <summary>Evaluate PDFColor options for the shapes</summary>
		/// <param name="pen">Pen parameter</param>
		/// <param name="brush">Brush parameter</param>
		/// <returns>result of the evaluation :
		/// - 3 nothing
		/// - 2 both fill and border
		/// - 1 border only
		/// - 0 fill only</returns>
		internal static int EvaluateColorOptions(PDFPen pen, PDFBrush brush)
		{
			// Stays 3 when neither pen nor brush has a color, including when both are null.
			int result = 3;

			// The case with both colors must be tested first, or a pen with a color would return 1
			// before the brush is looked at.
			if (pen != null && pen.Color != null && brush != null && brush.Color != null)
			{
				result = 2;
			}
			else if (pen != null && pen.Color != null)
			{
				result = 1;
			}
			else if (brush != null && brush.Color != null)
			{
				result = 0;
			}

			return result;
		}

		/// <summary>Get point where the text will be drawn</summary>
		/// <param name="text">Text value</param>
		/// <param name="font">Font instance</param>
		/// <param name="align">Align parameter</param>
		/// <param name="x">X position</param>
		/// <param name="y">Y position</param>
		/// <param name="angle">Angle parameter</param>
		/// <param name="xAxis">PDFX axis direction</param>
		/// <param name="yAxis">PDFY axis direction</param>
		internal static void GetTextPosition(string text, PDFFontBase font,
			PDFTextAlign align, ref double x, ref double y,
			double angle, PDFXAxisDirection xAxis, PDFYAxisDirection yAxis)
		{
			// The text is measured with the given font, so font must not be null, and the
			// width-based overload then does the placement.
			double textWidth = font.MeasureString(text);

			GetTextPosition(textWidth, font, align, ref x, ref y, angle, xAxis, yAxis);
		}

		/// <summary>Get point where the text will be drawn</summary>
		/// <param name="textWidth">Width of the text</param>
		/// <param name="font">Font instance</param>
		/// <param name="align">Align parameter</param>
		/// <param name="x">X position</param>
		/// <param name="y">Y position</param>
		/// <param name="angle">Angle parameter</param>
		/// <param name="xAxis">PDFX axis direction</param>
		/// <param name="yAxis">PDFY axis direction</param>
		internal static void GetTextPosition(double textWidth, PDFFontBase font, 
			PDFTextAlign align, ref double x, ref double y, 
			double angle, PDFXAxisDirection xAxis, PDFYAxisDirection yAxis)
		{
			// Offsets stay 0 when no flag matches, so the point is then only passed through
			// OffsetPoint unchanged in offset.
			double xOffset = 0, yOffset = 0;
			
			// Vertical alignment
			if ((align & PDFTextAlign.Top) == PDFTextAlign.Top)
			{
				// The sign follows the y axis direction: TopToBottom adds AbsoluteHeight to y, and
				// any other direction subtracts it.
				yOffset = (yAxis == PDFYAxisDirection.TopToBottom) ? font.AbsoluteHeight : -font.AbsoluteHeight;
			}
			
			if ((align & PDFTextAlign.VerticalCenter) == PDFTextAlign.VerticalCenter)
			{
				yOffset = (yAxis == PDFYAxisDirection.TopToBottom) ? font.AbsoluteHeight / 2 : -font.AbsoluteHeight / 2;
			}

			if ((align & PDFTextAlign.Bottom) == PDFTextAlign.Bottom)
			{
				yOffset = 0;
			}

			if ((align & PDFTextAlign.Descender) == PDFTextAlign.Descender)
			{
				// Descent is scaled by Size / 1000 into user units and then by 1.2; with Descent
				// -200 and Size 10, TopToBottom gives 1.2 * -200 * 10 / 1000 = -2.4.
				yOffset = (yAxis == PDFYAxisDirection.TopToBottom) ? 1.2 * font.Metrics.Descent * font.Size / 1000 : -1.2 * font.Metrics.Descent * font.Size / 1000;
			}

			if ((align & PDFTextAlign.VerticalCenterAscenderDescender) == PDFTextAlign.VerticalCenterAscenderDescender)
			{
				// Uses half of AbsoluteHeight plus the scaled descent, without the 1.2 factor used
				// for Descender.
				yOffset = (yAxis == PDFYAxisDirection.TopToBottom) ? 
					(font.AbsoluteHeight + font.Metrics.Descent * font.Size / 1000) / 2 : 
					-(font.AbsoluteHeight + font.Metrics.Descent * font.Size / 1000) / 2;
			}

			// Horizontal alignment
			if ((align & PDFTextAlign.Left) == PDFTextAlign.Left)
			{
				xOffset = 0;
			}

			// With a 80-unit wide text, Center gives xOffset 40, which OffsetPoint subtracts from
			// x; Right subtracts the full 80.
			if ((align & PDFTextAlign.Center) == PDFTextAlign.Center)
			{
				xOffset = textWidth / 2;
			}

			if ((align & PDFTextAlign.Right) == PDFTextAlign.Right)
			{
				xOffset = textWidth;
			}

			OffsetPoint (ref x, ref y, xOffset, yOffset, angle, xAxis, yAxis);
		}

		/// <summary>Get point where the text will be drawn</summary>
		/// <param name="x">Pointer to the X position</param>
		/// <param name="y">Pointer to the Y position</param>
		/// <param name="xOffset">Value to subtract from X</param>
		/// <param name="yOffset">Value to add to Y</param>
		/// <param name="angle">Angle parameter</param>
		/// <param name="xAxis">PDFX axis direction</param>
		/// <param name="yAxis">PDFY axis direction</param>
		internal static void OffsetPoint (ref double x, ref double y, double xOffset, double yOffset,
			double angle, PDFXAxisDirection xAxis, PDFYAxisDirection yAxis)
		{
			// The offset point and the original point are both passed with the angle and axis
			// directions to TransformPoint, whose outputs overwrite x and y.
			double newX = x - xOffset;
			double newY = y + yOffset;

			CoordinateTransform.TransformPoint (x, y, newX, newY, angle, xAxis, yAxis, out x,out y);
		}

		/// <summary>Fit the text within the width and make
		/// rows according to newlines</summary>
		/// <returns>List of PDFText rows</returns>
		internal static List<string> SplitText(string text, PDFFontBase font, double width, PDFTextFormatOptions options)
		{
			List<string> rows = new List<string>();
			int length = 0;
			double available;
			bool firstLine = true;

			StringBuilder builder = new StringBuilder(text);
			// Tabs become four spaces before measuring, so their width is counted as spaces.
			builder.Replace("\t", "    ");

			// "\r\n" is replaced before "\n" so each Windows break becomes one CR rather than two;
			// every break is then a single character the fitter can end a row on.
			builder.Replace("\r\n", "\x0D");
			builder.Replace("\n", "\x0D");

			text = builder.ToString();
			while (true)
			{
				// The indent applies only to the first row and to rows that follow a row ending in
				// a break.
				available = (firstLine) ? width - options.FirstLineIndent : width;
				// The 0.01 allowance lets text whose width equals the available space stay on the
				// row despite rounding.
				length = font.GetFittedTextLength (text, available + 0.01f, options);

				// When nothing fits, the loop stops and any remaining text is left out of the
				// result.
				if (length == 0)
					break;
				firstLine = false;
				// A negative result is taken by its absolute value as the row length.
				if (length < 0)
					length = -length;

				string row = text.Substring(0, length);
				rows.Add(row);

				// The break character stays at the end of the row, and it makes the next row
				// indented again.
				char lastChar = row[row.Length - 1];
				if (lastChar == '\x0D')
					firstLine = true;

				// The loop ends once a row takes all remaining text; otherwise it continues with
				// the rest.
				if (length == text.Length)
					break;
				text = text.Substring(length);
			}
			return rows;
		}

		/// <summary>Fit the text within the width and make
		/// rows according to newlines and with their font</summary>
		/// <returns>List of PDFText rows</returns>
		internal static List<PDFTextRow> SplitTextWithFonts(string text, int mode,
			PDFFontBase font, PDFPen pen, PDFBrush brush,
			double width, PDFTextFormatOptions options)
		{
			PDFTextWithFonts textWithFonts = new PDFTextWithFonts ();
			// PrepareText uses mode to change the text before SplitIntoFragments cuts it into
			// fragments with their own font, pen and brush; fragments flagged NewLine mark the
			// breaks.
			text = textWithFonts.PrepareText(text, mode);
			List<PDFTextFragment> fragments = 
				textWithFonts.SplitIntoFragments (text, font, pen, brush);
			PDFTextFragment fragment = null;
			int index = 0, fitted = 0;
			// fullWidth is kept so the code can tell later whether a full-width row is still
			// empty. On an indented first row that test fails, so a word that doesn't fit there
			// moves to a new row.
			double fullWidth = width, available = width - options.FirstLineIndent;
			List<PDFTextRow> rows =
				new List<PDFTextRow> ();

			// There is always a current row to add to, and it is the last item in rows.
			rows.Add (new PDFTextRow ());
			bool lineStart = true;
			
			while (true)
			{
				// Requires at least one fragment; with an empty list, indexing the first one
				// throws.
				fragment = fragments [index];
				// A break fragment is added to the current row and marks it, then a new indented
				// row is started unless it was the last fragment.
				if (fragment.NewLine)
				{
					PDFTextRow lastRow = 
						rows [rows.Count - 1];
					
					lastRow.EndsWithNewLine = true;
					lastRow.Fragments.Add (fragment);

					index++;
					if (index == fragments.Count)
						break;

					rows.Add(new PDFTextRow());
					available = width - options.FirstLineIndent;
					lineStart = true;
				}
				else
				{
					fitted = fragment.Font.GetFittedTextLength(fragment.Text, available, options);
					// The whole fragment fits, so a copy holds its text, minus leading spaces at a
					// row start, and index moves to the next fragment.
					if (fitted == fragment.Text.Length)
					{
						PDFTextFragment part = new PDFTextFragment (fragment);
						part.Text = fragment.Text.Substring(0, fitted);
						if (lineStart)
						{
							part.Text = part.Text.TrimStart (' ');
						}

						part.TextWidth = 
							part.Font.MeasureString(part.Text);
						// Here fitted equals the length, so the source fragment is left with empty
						// text.
						fragment.Text = fragment.Text.Substring(fitted);

						index++;

						available -= part.TextWidth;
						lineStart = false;

						PDFTextRow lastRow = 
							rows[rows.Count - 1];
						lastRow.Fragments.Add(part);

						if (index == fragments.Count)
							break;
					}
					else if (fitted > 0)
					{
						PDFTextFragment part =
							new PDFTextFragment (fragment);

						part.Text = fragment.Text.Substring(0, fitted);
						if (lineStart)
						{
							part.Text = part.Text.TrimStart(' ');
						}

						part.TextWidth = part.Font.MeasureString(part.Text);
						fragment.Text = fragment.Text.Substring(fitted);
						PDFTextRow lastRow = rows[rows.Count - 1];
						lastRow.Fragments.Add(part);

						rows.Add(new PDFTextRow());
						available = width;
						lineStart = true;
					}
					else
					{
						// A non-positive result means nothing fits. The leading word is forced
						// onto a row only if the row is empty; otherwise a new row is started and
						// the same fragment is tried again.
						if (available == fullWidth)
						{
							// The negative result is used as the length of the leading word.
							string word = fragment.Text.Substring(0, -fitted);
							if (options.BreakLongWords && word.Length > 1)
							{
								double wordWidth = 0, charWidth = 0;
								fitted = 0;

								// Characters are added one by one until the next would exceed the
								// row, but the first is always taken so the loop advances. With
								// width 50 and 20-unit characters, "abcd" gives fitted 2: "ab" is
								// placed and "cd" stays.
								for (; fitted < word.Length; fitted++)
								{
									charWidth = fragment.Font.MeasureString(word.Substring(fitted, 1));
									if (wordWidth + charWidth > available && fitted > 0)
										break;

									wordWidth += charWidth;
								}
								// Negated back to match the sign the lines below expect.
								fitted = -fitted;
							}

							PDFTextFragment part =
								new PDFTextFragment(fragment);

							part.Text = fragment.Text.Substring(0, -fitted);
							if (lineStart)
							{
								part.Text = part.Text.TrimStart(' ');
							}

							part.TextWidth =
								part.Font.MeasureString(part.Text);

							fragment.Text = fragment.Text.Substring(-fitted);
							// available can drop below zero when a forced word is wider than the
							// row. The next fragment then fits nothing, and since available no
							// longer equals fullWidth, it goes to a new row.
							available -= part.TextWidth;
							lineStart = false;

							PDFTextRow lastRow =
								rows[rows.Count - 1];

							lastRow.Fragments.Add(part);
						}
						else
						{
							rows.Add(new PDFTextRow());
							available = width;
							lineStart = true;
						}
					}
				}
			}

			return rows;
		}

		/// <summary>Set one part of the text
		/// on each element of the list
		/// for illustration/clipping labeling
		/// with multiple words</summary>
		internal static List<string> ClipLines(List<string> lines, double height,
			PDFFontBase font, PDFTextFormatOptions options, out double firstBaseline)
		{
			// Stays NaN if no alignment block matches, or if a centered block keeps no line.
			firstBaseline = double.NaN;
			double lineHeight = font.Height;
			List<string> result = new List<string>();

			// Each alignment block is a separate if, so when options.Align matches more than one,
			// each matching block adds to the same result.
			if ((options.Align & PDFTextAlign.Top) == PDFTextAlign.Top)
			{
				// With Top, the first line's baseline sits AbsoluteHeight below the top edge.
				firstBaseline = font.AbsoluteHeight;

				double offset = 0;
				for (int i = 0; i < lines.Count; i++)
				{
					switch (options.ClipText)
					{
						case PDFClipText.ClipGlyphs:
							// ClipGlyphs adds the line before the height test, so the line that
							// crosses the bottom edge is kept; ClipWords tests first and keeps
							// only whole lines.
							result.Add(lines[i]);
							if (offset + lineHeight > height)
							{
								// The break only leaves the switch; setting i to lines.Count is
								// what ends the for loop.
								i = lines.Count;
								break;
							}
							offset += lineHeight + options.LineSpacing;
							break;
						case PDFClipText.ClipWords:
							if (offset + lineHeight > height)
							{
								i = lines.Count;
								break;
							}
							result.Add(lines[i]);
							offset += lineHeight + options.LineSpacing;
							break;
						case PDFClipText.ClipNone:
							result.Add(lines[i]);
							break;
						default:
							break;
					}
				}
			}
			if ((options.Align & PDFTextAlign.VerticalCenter) == PDFTextAlign.VerticalCenter)
			{
				// The first line counts AbsoluteHeight and each further line counts Height plus
				// spacing. For 3 lines with AbsoluteHeight 8, Height 10, spacing 2 and height 50,
				// textHeight is 32 and offset starts at 9.
				double textHeight = font.AbsoluteHeight + (Convert.ToDouble(lines.Count) - 1) * lineHeight + (Convert.ToDouble(lines.Count) - 1) * options.LineSpacing;
				double offset = (height - textHeight) / 2;
				
				for (int i = 0; i < lines.Count; i++)
				{
					switch (options.ClipText)
					{
						case PDFClipText.ClipGlyphs:
							// Lines that end at or above the top edge are skipped, while lines
							// partly inside are kept.
							if (offset + lineHeight > 0)
							{
								if (double.IsNaN(firstBaseline))
								{
									firstBaseline = offset + font.AbsoluteHeight;
								}
								result.Add(lines[i]);
							}
							if (offset + lineHeight > height)
							{
								i = lines.Count;
								break;
							}
							offset += lineHeight + options.LineSpacing;
							break;
						case PDFClipText.ClipWords:
							// Lines whose top part would be above the box are skipped; a line
							// crossing the bottom edge is kept only if it is the first and its
							// AbsoluteHeight part fits.
							if (offset + lineHeight > font.AbsoluteHeight)
							{
								if (double.IsNaN(firstBaseline))
								{
									firstBaseline = offset + font.AbsoluteHeight;
								}
								if (offset + lineHeight > height)
								{
									if (i == 0 && offset + font.AbsoluteHeight <= height)
									{
										result.Add(lines[i]);
									}
									i = lines.Count;
									break;
								}
								result.Add(lines[i]);
							}
							offset += lineHeight + options.LineSpacing;
							break;
						case PDFClipText.ClipNone:
							if (double.IsNaN(firstBaseline))
							{
								firstBaseline = offset + font.AbsoluteHeight;
							}
							result.Add(lines[i]);
							break;
						default:
							break;
					}
				}
			}
			if ((options.Align & PDFTextAlign.VerticalCenterAscenderDescender) == PDFTextAlign.VerticalCenterAscenderDescender)
			{
				// lineHeight is reassigned from Ascent - Descent scaled by Size / 1000. With
				// Ascent 800, Descent -200 and Size 10 it is 10, and a later Bottom or Descender
				// block also uses this value.
				lineHeight = (font.Metrics.Ascent - font.Metrics.Descent) * font.Size / 1000;
				double textHeight = Convert.ToDouble(lines.Count) * lineHeight + (Convert.ToDouble(lines.Count) - 1) * options.LineSpacing;
				double offset = (height - textHeight) / 2;
				
				for (int i = 0; i < lines.Count; i++)
				{
					switch (options.ClipText)
					{
						case PDFClipText.ClipGlyphs:
							if (offset + lineHeight > 0)
							{
								if (double.IsNaN(firstBaseline))
								{
									firstBaseline = offset + font.AbsoluteHeight;
								}
								result.Add(lines[i]);
							}
							if (offset + lineHeight > height)
							{
								i = lines.Count;
								break;
							}
							offset += lineHeight + options.LineSpacing;
							break;
						case PDFClipText.ClipWords:
							if (offset + lineHeight > font.AbsoluteHeight)
							{
								if (double.IsNaN(firstBaseline))
								{
									firstBaseline = offset + font.AbsoluteHeight;
								}
								if (offset + lineHeight > height)
								{
									if (i == 0 && offset + font.AbsoluteHeight <= height)
									{
										result.Add(lines[i]);
									}
									i = lines.Count;
									break;
								}
								result.Add(lines[i]);
							}
							offset += lineHeight + options.LineSpacing;
							break;
						case PDFClipText.ClipNone:
							if (double.IsNaN(firstBaseline))
							{
								firstBaseline = offset + font.AbsoluteHeight;
							}
							result.Add(lines[i]);
							break;
						default:
							break;
					}
				}
			}
			if ((options.Align & PDFTextAlign.Bottom) == PDFTextAlign.Bottom)
			{
				// Bottom walks from the last line upward from the bottom edge, inserting at index
				// 0 so the kept lines stay in their order.
				double offset = height;
				for (int i = lines.Count - 1; i >= 0; i--)
				{
					switch (options.ClipText)
					{
						case PDFClipText.ClipGlyphs:
							if (offset > 0)
							{
								result.Insert(0, lines[i]);
								offset -= lineHeight + options.LineSpacing;
								if (i == 0)
								{
									firstBaseline = offset + (lineHeight + options.LineSpacing);
								}
								break;
							}
							else
							{
								// Stopping early gives firstBaseline the baseline of the topmost
								// kept line, and i = -1 ends the loop.
								firstBaseline = offset + (lineHeight + options.LineSpacing);
								i = -1;
							}
							break;
						case PDFClipText.ClipWords:
							// ClipWords keeps a line only if its whole AbsoluteHeight fits below
							// the top edge.
							if (offset - font.AbsoluteHeight > 0)
							{
								result.Insert(0, lines[i]);
								offset -= lineHeight + options.LineSpacing;
								if (i == 0)
								{
									firstBaseline = offset + (lineHeight + options.LineSpacing);
								}
								break;
							}
							else
							{
								firstBaseline = offset + (lineHeight + options.LineSpacing);
								i = -1;
							}
							break;
						case PDFClipText.ClipNone:
							if (i == 0)
							{
								firstBaseline = offset;
							}
							result.Insert(0, lines[i]);
							offset -= lineHeight + options.LineSpacing;
							break;
						default:
							break;
					}
				}
			}
			if ((options.Align & PDFTextAlign.Descender) == PDFTextAlign.Descender)
			{
				double offset = height;
				for (int i = lines.Count - 1; i >= 0; i--)
				{
					switch (options.ClipText)
					{
						case PDFClipText.ClipGlyphs:
							if (offset > 0)
							{
								result.Insert(0, lines[i]);
								offset -= lineHeight + options.LineSpacing;
								if (i == 0)
								{
									// Same as Bottom, but each baseline is shifted by 1.2 times
									// the scaled descent.
									firstBaseline = offset + (lineHeight + options.LineSpacing) + 1.2 * font.Metrics.Descent * font.Size / 1000;
								}
								break;
							}
							else
							{
								firstBaseline = offset + (lineHeight + options.LineSpacing) + 1.2 * font.Metrics.Descent * font.Size / 1000;
								i = -1;
							}
							break;
						case PDFClipText.ClipWords:
							if (offset - font.AbsoluteHeight > 0)
							{
								result.Insert(0, lines[i]);
								offset -= lineHeight + options.LineSpacing;
								if (i == 0)
								{
									firstBaseline = offset + (lineHeight + options.LineSpacing) + 1.2 * font.Metrics.Descent * font.Size / 1000;
								}
								break;
							}
							else
							{
								firstBaseline = offset + (lineHeight + options.LineSpacing) + 1.2 * font.Metrics.Descent * font.Size / 1000;
								i = -1;
							}
							break;
						case PDFClipText.ClipNone:
							if (i == 0)
							{
								firstBaseline = offset + 1.2 * font.Metrics.Descent * font.Size / 1000;
							}
							result.Insert(0, lines[i]);
							offset -= lineHeight + options.LineSpacing;
							break;
						default:
							break;
					}
				}
			}
			return result;
		}

		/// <summary>Set one part of the text
		/// on each element of the list
		/// for illustration/clipping labelling
		/// with multiple words and text with fonts</summary>
		internal static List<PDFTextRow> ClipRows(List<PDFTextRow> rows,
			double height, PDFTextFormatOptions options, out double firstBaseline)
		{
			// Works like ClipLines, but each row's height comes from its MaxHeightFont, so rows of
			// mixed size are stacked by their own heights.
			firstBaseline = double.NaN;
			List<PDFTextRow> result = new List<PDFTextRow> ();

			if ((options.Align & PDFTextAlign.Top) == PDFTextAlign.Top)
			{
				// Top reads rows[0], so rows must not be empty here.
				firstBaseline = rows[0].MaxHeightFont.AbsoluteHeight;
			
				double rowHeight = 0, offset = 0;
				for (int i = 0; i < rows.Count; i++)
				{
					rowHeight = rows[i].MaxHeightFont.Height;
					switch (options.ClipText)
					{
						case PDFClipText.ClipGlyphs:
							result.Add (rows[i]);
							if (rowHeight + offset > height)
							{
								i = rows.Count;
								break;
							}
							offset += rowHeight + options.LineSpacing;
							break;
						case PDFClipText.ClipWords:
							if (offset + rowHeight > height)
							{
								i = rows.Count;
								break;
							}
							result.Add (rows[i]);
							offset += rowHeight + options.LineSpacing;
							break;
						case PDFClipText.ClipNone:
							result.Add (rows[i]);
							break;
						default:
							break;
					}
				}
			}
			if ((options.Align & PDFTextAlign.VerticalCenter) == PDFTextAlign.VerticalCenter)
			{
				// Spacing is counted between rows; the first row adds its AbsoluteHeight and each
				// later row adds its Height.
				double rowHeight = 0, textHeight = (rows.Count - 1) * options.LineSpacing;
				for (int i = 0; i < rows.Count; i++)
				{
					if (i == 0)
					{
						textHeight += rows[i].MaxHeightFont.AbsoluteHeight;
					}
					else
					{
						textHeight += rows[i].MaxHeightFont.Height;
					}
				}
				double offset = (height - textHeight) / 2;
				for (int i = 0; i < rows.Count; i++)
				{
					rowHeight = rows[i].MaxHeightFont.Height;
					switch (options.ClipText)
					{
						case PDFClipText.ClipGlyphs:
							if (offset + rowHeight > 0)
							{
								if (double.IsNaN(firstBaseline))
								{
									firstBaseline = offset + rows[i].MaxHeightFont.AbsoluteHeight;
								}
								result.Add (rows[i]);
							}
							if (offset + rowHeight > height)
							{
								i = rows.Count;
								break;
							}
							offset += rowHeight + options.LineSpacing;
							break;
						case PDFClipText.ClipWords:
							if (offset + rowHeight > rows[i].MaxHeightFont.AbsoluteHeight)
							{
								if (double.IsNaN(firstBaseline))
								{
									firstBaseline = offset + rows[i].MaxHeightFont.AbsoluteHeight;
								}
								if (offset + rowHeight > height)
								{
									i = rows.Count;
									break;
								}
								result.Add(rows[i]);
							}
							offset += rowHeight + options.LineSpacing;
							break;
						case PDFClipText.ClipNone:
							if (double.IsNaN(firstBaseline))
							{
								firstBaseline = offset + rows[i].MaxHeightFont.AbsoluteHeight;
							}
							result.Add(rows[i]);
							break;
						default:
							break;
					}
				}
			}
			if ((options.Align & PDFTextAlign.Bottom) == PDFTextAlign.Bottom)
			{
				double rowHeight = 0, offset = height;
				for (int i = rows.Count - 1; i >= 0; i--)
				{
					rowHeight = rows[i].MaxHeightFont.Height;
					switch (options.ClipText)
					{
						case PDFClipText.ClipGlyphs:
							if (offset > 0)
							{
								result.Insert (0, rows[i]);
								offset -= rowHeight + options.LineSpacing;
								if (i == 0)
								{
									firstBaseline = offset + (rowHeight + options.LineSpacing);
								}
								break;
							}
							else
							{
								// When stopping, offset had been lowered by the row below, i + 1,
								// so its height is added back to get the topmost kept row's
								// baseline; if there is no row below, the current row's height is
								// used.
								firstBaseline = offset + ((i + 1 < rows.Count ? rows[i + 1].MaxHeightFont.Height : rowHeight) + options.LineSpacing);
								i = -1;
							}
							break;
						case PDFClipText.ClipWords:
							if (offset - rows[i].MaxHeightFont.AbsoluteHeight > 0)
							{
								result.Insert (0, rows[i]);
								offset -= rowHeight + options.LineSpacing;
								if (i == 0)
								{
									firstBaseline = offset + (rowHeight + options.LineSpacing);
								}
								break;
							}
							else
							{
								firstBaseline = offset + ((i + 1 < rows.Count ? rows[i + 1].MaxHeightFont.Height : rowHeight) + options.LineSpacing);
								i = -1;
							}
							break;
						case PDFClipText.ClipNone:
							if (i == 0)
							{
								firstBaseline = offset;
							}
							result.Insert (0, rows[i]);
							offset -= rowHeight + options.LineSpacing;
							break;
						default:
							break;
					}
				}
			}
			return result;
		}

		/// <summary>Count occurence of a char in a string</summary>
		/// <param name="str">string parameter</param>
		/// <param name="c">char parameter</param>
		/// <returns>Number of occurence</returns>
		internal static int CountChar(string str, char c)
		{
			int count = 0;
			// Returns 0 for a null string.
			if (str != null)
			{
				for (int i = 0; i < str.Length; i++)
				{
					if (str[i] == c)
					{
						count++;
					}
				}
			}

			return count;
		}
	}

	#endregion
}
