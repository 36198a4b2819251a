/*
 * Works out text layout for drawing strings. It sorts a string into a script category and maps
 * which of a pen and a brush have a colour to a small code. It also breaks text into lines that
 * fit a width, picks the lines that fit a height along with the first line's vertical offset, and
 * shifts a start point by the horizontal and vertical alignment. FindMenu's line list is the
 * natural input to GenerateStub, and the alignment overloads pass their offsets through
 * ReduceGroup to VectorTable.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    internal class FunctionTree
    {
        /// <summary>
        /// Returns a script code for the string. 0 means every char is at most 255. 1 means some
        /// char is above 255 but matched no range below. 2 means Hangul (U+1100–U+11FF,
        /// U+3130–U+318F, U+AC00–U+D7A3). 3 means CJK ideographs (U+3400–U+9FFF). 4 means
        /// U+3040–U+30FF (hiragana and katakana). For example "漢字かな" gets 3 at '漢' and then 4 at
        /// 'か'.
        /// </summary>
        internal static int DisconnectAssistant(string menuFlowAddress)
		{
			int num = 0;
			int _pos = 0;

			while (_pos < menuFlowAddress.Length)
			{
				// Only the first char above 255 can set 1, so a later non-Latin char can never
				// push a code of 2, 3 or 4 back down to 1.
				if (menuFlowAddress[_pos] > 255 && num == 0)
				{
					num = 1;
				}

				// Hangul wins at once: scanning stops, so no later char can change the result.
				if ((menuFlowAddress[_pos] >= '\u1100' && menuFlowAddress[_pos] <= '\u11ff') || (menuFlowAddress[_pos] >= '㄰' && menuFlowAddress[_pos] <= '㆏') || (menuFlowAddress[_pos] >= '가' && menuFlowAddress[_pos] <= '힣'))
				{
					num = 2;
					break;
				}

				// Scanning goes on after an ideograph, so a later Hangul or kana char still
				// replaces 3 with 2 or 4.
				if (menuFlowAddress[_pos] >= '\u3400' && menuFlowAddress[_pos] <= '鿿')
					num = 3;

				// Kana also stops the scan, so "漢か" returns 4, while "か漢" returns 4 as soon as 'か'
				// is reached.
				if (menuFlowAddress[_pos] >= 12352 && menuFlowAddress[_pos] <= 12543)
				{
					num = 4;
					break;
				}

				_pos++;
			}

			return num;
		}

        /// <summary>
        /// Returns 2 when both pen and brush are non-null with a colour, 1 when only the pen has
        /// one, 0 when only the brush has one, and 3 when neither has. The pen is checked first, so
        /// a pen colour is never shadowed by a brush colour.
        /// </summary>
        internal static int RemoveWindow(PDFPen menuFlowAddress, PDFBrush alarmName)
        {
            int num = 3;
            if (menuFlowAddress != null && menuFlowAddress.Color != null && alarmName != null && alarmName.Color != null)
            {
                num = 2;
                return num;
            }
            if (menuFlowAddress != null && menuFlowAddress.Color != null)
            {
                num = 1;
                return num;
            }
            if (alarmName != null && alarmName.Color != null)
            {
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Passes the value the font's ChangeSolution gives for the text to the numeric overload,
        /// which uses it as the text's horizontal extent.
        /// </summary>
        internal static void UnregisterSolution(string menuFlowAddress, PDFFont alarmName, PDFStringHorizontalAlign viewOptions, PDFStringVerticalAlign toolBoxBottom, ref double function, ref double trackPinTimer, double resizePage)
        {
            FunctionTree.UnregisterSolution(alarmName.ChangeSolution(menuFlowAddress), alarmName, viewOptions, toolBoxBottom, ref function, ref trackPinTimer, resizePage);
        }

        /// <summary>
        /// Turns the alignments into offsets. Vertical: Top uses the font's full ReduceAspect,
        /// Middle uses half of it, Bottom uses 0. Horizontal: Left uses 0, Center uses half the
        /// extent, Right uses the whole extent. An alignment value matching none of these cases
        /// leaves its offset at 0.
        /// </summary>
        internal static void UnregisterSolution(double menuFlowAddress, PDFFont alarmName, PDFStringHorizontalAlign viewOptions, PDFStringVerticalAlign toolBoxBottom, ref double function, ref double trackPinTimer, double resizePage)
        {
            double single = 0.0;
            double aspect = 0.0;
            if (toolBoxBottom == PDFStringVerticalAlign.Top)
            {
                aspect = (double)alarmName.ReduceAspect;
            }
            if (toolBoxBottom == PDFStringVerticalAlign.Middle)
            {
                aspect = (double)alarmName.ReduceAspect / 2;
            }
            if (toolBoxBottom == PDFStringVerticalAlign.Bottom)
            {
                aspect = 0;
            }
            if (viewOptions == PDFStringHorizontalAlign.Left)
            {
                single = 0;
            }
            if (viewOptions == PDFStringHorizontalAlign.Center)
            {
                single = (double)menuFlowAddress / 2;
            }
            if (viewOptions == PDFStringHorizontalAlign.Right)
            {
                single = (double)menuFlowAddress;
            }
            // Example: extent 100, Center and Middle, ReduceAspect 12 and point (200, 300) give
            // offsets 50 and 6. ReduceGroup then shifts the point to (150, 306) before VectorTable
            // sees it.
            FunctionTree.ReduceGroup(ref function, ref trackPinTimer, (double)single, (double)aspect, resizePage);
        }

        /// <summary>
        /// Subtracts the horizontal offset from x and adds the vertical offset to y. VectorTable
        /// receives both the unshifted point and the shifted one, together with the last argument,
        /// and writes the final coordinates back through the ref parameters.
        /// </summary>
        internal static void ReduceGroup(ref double function, ref double trackPinTimer, double resizePage, double toolBoxBottom, double shellState)
        {
            double num = function - resizePage;
            double num1 = trackPinTimer + toolBoxBottom;
            VectorTable.DisconnectAssistant(function, trackPinTimer, num, num1, shellState, out function, out trackPinTimer);
        }

        /// <summary>
        /// Splits the text into consecutive chunks, each as long as the font's GetFittedTextLength
        /// allows for the layout width. It first replaces every occurrence of one fixed string with
        /// another fixed string throughout the text.
        /// </summary>
        internal static List<string> FindMenu(string menuFlowAddress, PDFFont alarmName, PDFStringLayoutOptions viewOptions)
        {
            var pDFStrings = new List<string>();

            var pos = 0;
            var str = TextFileType.RemoveWindow(25286);
            var str1 = TextFileType.RemoveWindow(17205);
            var stringBuilder = new StringBuilder(menuFlowAddress);
            stringBuilder = stringBuilder.Replace(str, str1);
            string str2 = stringBuilder.ToString();
            while (true)
            {
                var width = (double)viewOptions.Width;
                // The width is widened by about 0.01 so that text which fits exactly is not
                // rejected by rounding.
                pos = alarmName.GetFittedTextLength(str2, width + 0.00999999977648258, viewOptions);
                // A fitted length of 0 ends the loop, so text whose first piece cannot be fitted
                // adds no line at all.
                if (pos == 0)
                {
                    break;
                }
                // A negative length is turned positive and still used as the chunk size.
                if (pos < 0)
                {
                    pos = -pos;
                }
                var str3 = str2.Substring(0, pos);
                pDFStrings.Add(str3);

                // The loop ends once a chunk takes all the remaining text, so the returned chunks
                // joined together give back the replaced text.
                if (pos == str2.Length)
                {
                    break;
                }
                str2 = str2.Substring(pos);
            }
            return pDFStrings;
        }

        /// <summary>
        /// Chooses which lines fit the layout height under the vertical alignment and sets
        /// toolBoxBottom to the first line's vertical offset. A layout height of 0 or less means no
        /// limit, and every line is kept. The line step starts at the font's PublishIcon and adds
        /// LineSpacingAdjustment only from the third line on.
        /// </summary>
        internal static List<string> GenerateStub(List<string> menuFlowAddress, PDFStringAppearanceOptions alarmName, PDFStringLayoutOptions viewOptions, out double toolBoxBottom)
        {
            // Stays NaN if the input list is empty under Middle or Bottom, or if the alignment
            // matches none of the three cases; in those cases the returned list is also empty.
            toolBoxBottom = Double.NaN;
            var num = (double)alarmName.Font.PublishIcon;
            bool flag1 = viewOptions.Height <= 0;
            var pDFStrings = new List<string>();
            if (viewOptions.VerticalAlign == PDFStringVerticalAlign.Top)
            {
                toolBoxBottom = alarmName.Font.ReduceAspect;
                double toolboxBottom = 0;
                for (var i = 0; i < menuFlowAddress.Count; i++)
                {
                    if (flag1)
                    {
                        pDFStrings.Add(menuFlowAddress[i]);
                    }
                    else if (toolboxBottom + num - viewOptions.Height <= 0.001)
                    {
                        pDFStrings.Add(menuFlowAddress[i]);
                        toolboxBottom = toolboxBottom + num;
                        if (i > 0)
                        {
                            num = (double)(alarmName.Font.PublishIcon + viewOptions.LineSpacingAdjustment);
                        }
                    }
                    else
                    {
                        break;
                    }
                }
            }
            // Middle starts at the offset that centres the whole block: (height − block height) /
            // 2. The block height is the first line's ReduceAspect plus (count − 1) steps that
            // already include the spacing adjustment.
            if (viewOptions.VerticalAlign == PDFStringVerticalAlign.Middle)
            {
                double num1 = (double)alarmName.Font.ReduceAspect + ((double)(menuFlowAddress.Count - 1) * (num + viewOptions.LineSpacingAdjustment));
                var lineHeight = (viewOptions.Height - num1) / 2;
                double ascender = num;
                for (int i = 0; i < menuFlowAddress.Count; i++)
                {
                    // The first line advances by ReduceAspect and later lines by the current step.
                    ascender = (i == 0 ? alarmName.Font.ReduceAspect : num);
                    if (flag1)
                    {
                        if (Double.IsNaN(toolBoxBottom))
                        {
                            toolBoxBottom = lineHeight + alarmName.Font.ReduceAspect;
                        }
                        pDFStrings.Add(menuFlowAddress[i]);
                    }
                    else 
                    {
                        // Lines whose position does not yet clear the top are skipped, but the
                        // running offset still advances. Only lines inside the box are returned,
                        // and toolBoxBottom is taken from the first line that clears the top.
                        if (lineHeight + num > (double)alarmName.Font.ReduceAspect)
                        {
                            if (Double.IsNaN(toolBoxBottom))
                            {
                                toolBoxBottom = lineHeight + alarmName.Font.ReduceAspect;
                            }
                            // Stops at the first line whose bottom would pass the layout height.
                            if (lineHeight + ascender > (double)viewOptions.Height)
                            {
                                break;
                            }
                            pDFStrings.Add(menuFlowAddress[i]);
                        }
                        lineHeight = lineHeight + ascender;
                        if (i > 0)
                        {
                            num = (double)(alarmName.Font.PublishIcon + viewOptions.LineSpacingAdjustment);
                        }
                    }
                }
            }
            // Bottom walks from the last line upward, starting at the full height. Each kept line
            // is inserted at the front, so the output keeps the input order.
            if (viewOptions.VerticalAlign == PDFStringVerticalAlign.Bottom)
            {
                double height = viewOptions.Height;
                for (int i = menuFlowAddress.Count - 1; i >= 0; i--)
                {
                    if (flag1)
                    {
                        if (i == 0)
                        {
                            toolBoxBottom = height;
                        }
                        pDFStrings.Insert(0, menuFlowAddress[i]);
                        height = height - num;
                    }
                    else if (height - alarmName.Font.ReduceAspect <= 0)
                    {
                        toolBoxBottom = height + num;
                        break;
                    }
                    else
                    {
                        pDFStrings.Insert(0, menuFlowAddress[i]);
                        height = height - num;
                        // When the first input line is reached, the offset is undone by one step,
                        // so toolBoxBottom marks where that line was placed.
                        if (i == 0)
                        {
                            toolBoxBottom = height + num;
                        }
                        if (i > 0)
                        {
                            num = (double)(alarmName.Font.PublishIcon + viewOptions.LineSpacingAdjustment);
                        }
                    }
                }
            }
            return pDFStrings;
        }

        /// <summary>
        /// Counts how often the char occurs in the string. A null or empty string returns 0.
        /// </summary>
        internal static int HideAssistant(string menuFlowAddress, char alarmName)
        {
            int num = 0;
            if (menuFlowAddress != null)
            {
                for (int i = 0; i < menuFlowAddress.Length; i++)
                {
                    if (menuFlowAddress[i] == alarmName)
                    {
                        num++;
                    }
                }
            }
            return num;
        }
    }
}
