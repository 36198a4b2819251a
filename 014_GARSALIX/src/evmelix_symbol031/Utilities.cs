/*
 * Static text and drawing helpers for a PDF renderer. SplitText breaks a string into lines that
 * fit a width, using the font's fitted-length measure and the paragraph's first-line indent.
 * FitLines then picks which of those lines fit a height for the paragraph's vertical alignment and
 * clip mode, and reports where the first line sits. AlignText turns alignment flags into
 * horizontal and vertical offsets from the measured width and the font height, and hands them to
 * OffsetPoint, which applies them together with the rotation. GetBorderStyle and CountChar stand
 * alone and share no state with the rest.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Graphics;
using System.Drawing;
using evmelix_symbol06;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using evmelix_symbol03;
using evmelix_symbol08;
using evmelix_symbol041;
using evmelix_symbol011;
using evmelix_symbol09;

namespace evmelix_symbol031
{
    sealed internal class Utilities
    {
		/// <summary>
		/// Returns a code based on which of pen and brush have a non-null Color: 2 for both, 1 for
		/// pen only, 0 for brush only, and 3 when neither does, including when both arguments are
		/// null. A pen or brush whose Color is null counts as absent.
		/// </summary>
		internal static int GetBorderStyle(global::evmelix_symbol061.PenInfo pen, global::evmelix_symbol08.evmelix_symbol05 brush)
        {
            int borderStyle = 3;
            if (pen != null && pen.Color != null
                && brush != null && brush.Color != null)
                borderStyle = 2;
            else if (pen != null && pen.Color != null)
                borderStyle = 1;
            else if (brush != null && brush.Color != null)
                borderStyle = 0;

            return borderStyle;
        }

		/// <summary>
		/// Measures the string with the font and delegates to the width-based overload, so both
		/// overloads compute the same shift for the same text.
		/// </summary>
		internal static void AlignText(String str, PDFFontBase normalFont, 
            global::evmelix_symbol08.evmelix_symbol061 pdfStringAlignment, ref double x,
            ref double y, double rotation)
		{
			double width = normalFont.MeasureString(str);
			AlignText(width, normalFont, 
				pdfStringAlignment, ref x, ref y, rotation);
		}
        
		/// <summary>
		/// Derives dx from the width and dy from the font's AbsoluteHeight, then moves the point
		/// through OffsetPoint. For example, a width of 100 with the center and baseline flags and
		/// an AbsoluteHeight of 10 gives dx 50 and dy 10. With no matching flags, both offsets stay
		/// 0 and only the rotation step is applied.
		/// </summary>
		internal static void AlignText(double width, PDFFontBase normalFont, 
            global::evmelix_symbol08.evmelix_symbol061 pdfStringAlignment, ref double x,
			ref double y, double rotation)
		{
			double dx = 0;
			double dy = 0;
            // The vertical tests run baseline, medial, top, and the horizontal tests run left,
            // center, right. When several flags in one group match, the value from the later test
            // is the one kept.
            if ((pdfStringAlignment & global::evmelix_symbol08.evmelix_symbol061.TextBaseline) == global::evmelix_symbol08.evmelix_symbol061.TextBaseline)
				dy = normalFont.AbsoluteHeight;
            if ((pdfStringAlignment & global::evmelix_symbol08.evmelix_symbol061.TextMedial) == global::evmelix_symbol08.evmelix_symbol061.TextMedial)
				dy = normalFont.AbsoluteHeight/2;
            if ((pdfStringAlignment & global::evmelix_symbol08.evmelix_symbol061.TextTop) == global::evmelix_symbol08.evmelix_symbol061.TextTop)
				dy = 0;
            if ((pdfStringAlignment & global::evmelix_symbol08.evmelix_symbol061.TextLeft) == global::evmelix_symbol08.evmelix_symbol061.TextLeft)
                dx = 0;
            if ((pdfStringAlignment & global::evmelix_symbol08.evmelix_symbol061.TextCenter) == global::evmelix_symbol08.evmelix_symbol061.TextCenter)
				dx = width/2;
            if ((pdfStringAlignment & global::evmelix_symbol08.evmelix_symbol061.TextRight) == global::evmelix_symbol08.evmelix_symbol061.TextRight)
                dx = width;

			OffsetPoint(ref x, ref y, dx, dy, rotation);
		}

		internal static void OffsetPoint(ref double x, ref double y, 
            double dx, double dy, double rotation)
		{
			// The shifted point has x reduced by dx and y increased by dy. The routine receives
			// the original point, this shifted point and the angle, and its two outputs overwrite
			// the caller's x and y.
			double dxrot = x - dx;
			double dyrot = y + dy;

			global::evmelix_symbol09.evmelix_symbol031.evmelix_symbol00(x, y, dxrot, dyrot, rotation, out x, out y);
        }

        //a utility function for cell
        internal static List<string> SplitText(string str, PDFFontBase normalFont, double maxWidth, global::evmelix_symbol011.evmelix_symbol07 para)
        {
            List<string> list = new List<string>();

            int indexString = 0;
            double str_width;
            bool firstLine = true;

            // Tabs become four spaces, and both CRLF and lone LF become CR. After this, CR is the
            // only line-break character the fitting loop sees, and a CRLF pair cannot turn into
            // two breaks.
            StringBuilder sb = new StringBuilder(str);
            sb.Replace("\t", "    ");
            sb.Replace("\r\n", "\r");
            sb.Replace("\n", "\r");
            string content = sb.ToString();

            do
            {

                // The first line of each paragraph gets FirstLineIndent less room. With maxWidth
                // 100 and an indent of 20, the first line gets 80 and later lines get 100.
                str_width = firstLine ?
                    maxWidth - para.FirstLineIndent :
                    maxWidth;

                // The 0.01 margin lets text whose width equals the available width within rounding
                // still count as fitting. If the font reports that no characters fit, the loop
                // ends: the lines collected so far are returned and the remaining content is
                // dropped.
                indexString =normalFont.GetFittedTextLength(content, str_width + 0.01f);
                if (indexString == 0)
                    break;
                firstLine = false;
                // A negative count is used by its magnitude, so either sign advances by the same
                // number of characters.
                if (indexString < 0)
                    indexString = -indexString;

                string str1 = content.Substring(0, indexString);

                list.Add(str1);

                // A line ending in CR closes a paragraph, so the next line gets the first-line
                // indent again. The CR stays in the stored line.
                char ch = str1[str1.Length - 1];
                if (ch == '\r')
                    firstLine = true;

                // The loop stops once the fitted length covers all the remaining content;
                // otherwise it continues with the text after this line.
                if (indexString == content.Length)
                    break;

                content = content.Substring(indexString);
            } while (true);

            return list;
        }

        //a utility function for Vertical Text
        internal static List<string> FitLines(List<string> listText, double maxHeight, PDFFontBase normalFont, global::evmelix_symbol011.evmelix_symbol07 para, out double fisrtLineOffset)
        {
            // NaN marks that no rule has set the first-line offset yet. It stays NaN when no
            // vertical flag matches, or in the medial block when no line qualifies. Height is used
            // as the line pitch, while AbsoluteHeight places the first line.
            fisrtLineOffset = double.NaN;
            double str_height = normalFont.Height;

            List<string> listTempText = new List<string>();
            // Each vertical flag block runs independently and appends to the same result list.
            if ((para.Align & global::evmelix_symbol08.evmelix_symbol061.TextBaseline) == global::evmelix_symbol08.evmelix_symbol061.TextBaseline)
            {
                fisrtLineOffset = normalFont.AbsoluteHeight;
                double tempHeight = 0;
                for (int i = 0; i < listText.Count; i++)
                {
                    switch (para.ClipText)
                    {
                        case global::evmelix_symbol081.evmelix_symbol05.ClipGlyphs:
                            listTempText.Add(listText[i]);
                            // ClipGlyphs keeps the line that crosses maxHeight and only then
                            // stops, while ClipWords below stops before adding it. With maxHeight
                            // 30, Height 10 and LineSpacing 2, ClipGlyphs keeps three lines (the
                            // third ends at 34) and ClipWords keeps two. Setting i to Count ends
                            // the loop after this pass.
                            if (tempHeight + str_height > maxHeight) i = listText.Count;
                            else tempHeight = tempHeight + str_height + para.LineSpacing;
                            break;
                        case global::evmelix_symbol081.evmelix_symbol05.ClipWords:
                            if (tempHeight + str_height > maxHeight) i = listText.Count;
                            else
                            {
                                listTempText.Add(listText[i]);
                                tempHeight = tempHeight + str_height + para.LineSpacing;
                            }
                            break;
                        case global::evmelix_symbol081.evmelix_symbol05.ClipNone:
                            listTempText.Add(listText[i]);
                            break;
                    }
                }
            }
            if ((para.Align & global::evmelix_symbol08.evmelix_symbol061.TextMedial) == global::evmelix_symbol08.evmelix_symbol061.TextMedial)
            {
                // Total block height: AbsoluteHeight for the first line, plus one Height and one
                // LineSpacing for each further line. With three lines, AbsoluteHeight 8, Height 10
                // and LineSpacing 2, this gives 8 + 20 + 4 = 32.
                double tempMaxHeight = normalFont.AbsoluteHeight + ((listText.Count - 1) * str_height) + ((listText.Count - 1) * para.LineSpacing);

                // Starting offset that centres the block. With maxHeight 50 and the block above,
                // it is (50 - 32) / 2 = 9. It goes negative when the text is taller than the box.
                double tempHeight = (maxHeight - tempMaxHeight) / 2;
                for (int i = 0; i < listText.Count; i++)
                {
                    switch (para.ClipText)
                    {
                        case global::evmelix_symbol081.evmelix_symbol05.ClipGlyphs:
                            // Lines that end at or before 0 are skipped. The first line kept sets
                            // the offset to its start plus AbsoluteHeight. A line that crosses
                            // maxHeight is still kept and ends the loop.
                            if (tempHeight + str_height > 0)
                            {
                                if (double.IsNaN(fisrtLineOffset)) fisrtLineOffset = tempHeight + normalFont.AbsoluteHeight;
                                listTempText.Add(listText[i]);
                            }
                            if ((tempHeight + str_height) > maxHeight) { i = listText.Count; }
                            else tempHeight = tempHeight + str_height + para.LineSpacing;

                            break;
                        case global::evmelix_symbol081.evmelix_symbol05.ClipWords:
                            // ClipWords keeps a line only when its end lies past AbsoluteHeight
                            // and not past maxHeight, and its offset is start plus Height.
                            // tempHeight advances whether or not the line is kept. A line past
                            // maxHeight ends the loop without being added.
                            if (tempHeight + str_height > normalFont.AbsoluteHeight)
                            {
                                if (double.IsNaN(fisrtLineOffset)) fisrtLineOffset = tempHeight + str_height;
                                if ((tempHeight + str_height) > maxHeight) i = listText.Count;
                                else listTempText.Add(listText[i]);
                            }
                            tempHeight = tempHeight + str_height + para.LineSpacing;
                            break;
                        case global::evmelix_symbol081.evmelix_symbol05.ClipNone:
                            // ClipNone keeps every line, and the offset is the centred start,
                            // which may be negative.
                            if (double.IsNaN(fisrtLineOffset)) fisrtLineOffset = tempHeight;
                            listTempText.Add(listText[i]);
                            break;
                    }
                }
            }

            if ((para.Align & global::evmelix_symbol08.evmelix_symbol061.TextTop) == global::evmelix_symbol08.evmelix_symbol061.TextTop)
            {
                double tempCount = listText.Count;
                // Lines are walked from last to first and inserted at the front, so the output
                // keeps the original order; when space runs out, the earliest lines are the ones
                // dropped. maxHeight is a by-value parameter used here as the remaining space, and
                // each line subtracts Height plus LineSpacing.
                for (int i = (int)(tempCount) - 1; i >= 0; i--)
                {
                    switch (para.ClipText)
                    {
                        case global::evmelix_symbol081.evmelix_symbol05.ClipGlyphs:
                            if (maxHeight > 0)
                            {
                                listTempText.Insert(0, listText[i]);
                                maxHeight -= (str_height + para.LineSpacing);
                                // The offset is the remaining space before the first line's
                                // subtraction. With maxHeight 25, Height 10, LineSpacing 2 and
                                // three lines, the remaining space goes 25, 13, 1, -11. All three
                                // lines are kept and the offset is -11 + 12 = 1.
                                if (i == 0)
                                    fisrtLineOffset = maxHeight + (str_height + para.LineSpacing);
                            }
                            else
                            {
                                // The offset comes from the space left before the last
                                // subtraction. Setting i to -1 ends the for loop, since the break
                                // only leaves the switch.
                                fisrtLineOffset = maxHeight + (str_height + para.LineSpacing);
                                i = -1; break;
                            }
                            break;
                        case global::evmelix_symbol081.evmelix_symbol05.ClipWords:
                            // ClipWords also needs room for AbsoluteHeight. With the numbers above
                            // and AbsoluteHeight 8, the first line fails because 1 - 8 is not
                            // positive. Two lines are kept and the offset is 1 + 12 = 13.
                            if (maxHeight - normalFont.AbsoluteHeight > 0)
                            {
                                listTempText.Insert(0, listText[i]);
                                maxHeight -= (str_height + para.LineSpacing);
                                if (i == 0)
                                    fisrtLineOffset = maxHeight + (str_height + para.LineSpacing);
                            }
                            else
                            {
                                fisrtLineOffset = maxHeight + (str_height + para.LineSpacing);
                                i = -1;
                            }
                            break;
                        case global::evmelix_symbol081.evmelix_symbol05.ClipNone:
                            // ClipNone keeps every line, and the offset is the space remaining
                            // just before the first line is subtracted.
                            if (i == 0)
                                fisrtLineOffset = maxHeight;
                            listTempText.Insert(0, listText[i]);
                            maxHeight -= (str_height + para.LineSpacing);
                            break;
                    }

                }
            }

            return listTempText;
            
        }

#region CountChar
        //a utility function of text
        internal static int CountChar(string str, char ch)
        {
            // A null string counts as zero occurrences.
            int count = 0;
            if (str != null)
            {
                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i] == ch)
                        count++;
                }
            }

            return count;
        }
#endregion
    }
}
