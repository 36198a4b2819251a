/*
 * Static helpers for laying out text. They classify the script of a string and turn a pen and
 * brush into a paint-mode number. They also shift a text anchor for its alignment, using a font
 * width and a font value. SplitTextToLines cuts text into pieces that the font reports as fitting
 * a width. FitLinesToHeight picks which of those lines fit the layout height for the vertical
 * alignment and reports where the first line sits. All state comes from the arguments.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// PDF page graphical operations helper functions class.
    /// </summary>
    internal class PDFHelper
    {
        public PDFHelper()
        {
        }
        #region Internal functions
        /// <summary>
        /// Returns the script category of the specified text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>0 for Latin-1 text, 1 for other characters, 2 for Korean, 3 for Chinese, 4 for Japanese.</returns>
        internal static int GetScriptType(string text)
        {
            int result = 0;
            // A Hangul, Hiragana or Katakana character ends the scan at once with 2 or 4. A CJK
            // ideograph sets 3 but keeps scanning, so later kana turn it into 4 and later Hangul
            // into 2. Other non-Latin-1 characters only change a result of 0 to 1. Example: "A漢"
            // gives 3, "漢か" gives 4, and an empty string gives 0. text must not be null.
            for (int i = 0; i < text.Length; ++i)
            {
                //	Check for characters outside the Latin-1 range.
                if (text[i] > (char)255)
                {
                    if (result == 0)
                    {
                        result = 1;
                    }
                }
                //	Check for Korean alphabets
                if ((text[i] >= '\u1100' && text[i] <= '\u11ff') ||	// Hangul Jamo
                    (text[i] >= '\u3130' && text[i] <= '\u318f') ||	// Hangul Compatibility Jamo
                    (text[i] >= '\uac00' && text[i] <= '\ud7a3'))	// Hangul Syllables
                {
                    result = 2;
                    break;
                }
                //	Check for Chinese characters
                if (text[i] >= '\u3400' && text[i] <= '\u9fff')	// CJK Ideographs Extension A + CJK Unified Ideographs
                {
                    result = 3;
                }
                //	Check for Japanese letters
                if (text[i] >= '\u3040' && text[i] <= '\u309f')	// Hiragana
                {
                    result = 4;
                    break;
                }
                if (text[i] >= '\u30a0' && text[i] <= '\u30ff')	// Katakana
                {
                    result = 4;
                    break;
                }
            }
            return result;
        }
        internal static int GetPaintMode(PDFPen pen, PDFBrush brush)
        {
            // A pen or brush counts only if it and its Color are both non-null. Both counted gives
            // 2, pen only gives 1, brush only gives 0, and neither gives 3.
            int result = 3;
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
        internal static void AlignTextPosition(string text, PDFFont font, PDFStringHorizontalAlign horizontalAlign, PDFStringVerticalAlign verticalAlign,
            ref double x, ref double y, double angle)
        {
            // The width passed on is whatever font.ShowTextFile returns for the whole text.
            double d = font.ShowTextFile(text);
            AlignTextPosition(d, font, horizontalAlign, verticalAlign, ref x, ref y, angle);
        }

        internal static void AlignTextPosition(double textWidth, PDFFont font, PDFStringHorizontalAlign horizontalAlign, PDFStringVerticalAlign verticalAlign,
            ref double x, ref double y, double angle)
        {
            // Vertical alignment offsets by font.PrintAssistant for Top, half of it for Middle and
            // 0 for Bottom. Horizontal alignment offsets by 0, half or all of the width. Example:
            // Center with width 100 and Top with PrintAssistant 8 give offsets (50, 8).
            double textTx = 0, textTy = 0;
            switch (verticalAlign)
            {
                case PDFStringVerticalAlign.Top:
                    textTy = font.PrintAssistant;
                    break;
                case PDFStringVerticalAlign.Middle:
                    textTy = font.PrintAssistant / 2;
                    break;
                case PDFStringVerticalAlign.Bottom:
                    textTy = 0;
                    break;
            }
            switch (horizontalAlign)
            {
                case PDFStringHorizontalAlign.Left:
                    textTx = 0;
                    break;
                case PDFStringHorizontalAlign.Center:
                    textTx = textWidth / 2;
                    break;
                case PDFStringHorizontalAlign.Right:
                    textTx = textWidth;
                    break;
            }
            ApplyTextOffset(ref x, ref y, textTx, textTy, angle);
        }

        /// <summary>
        /// The offset point is x minus offsetX and y plus offsetY. PageHelper.ShowPane receives
        /// both the original and the offset point with the angle and writes the final coordinates
        /// back into x and y.
        /// </summary>
        internal static void ApplyTextOffset(ref double x, ref double y, double offsetX, double offsetY,
            double angle)
        {
            double newX = x - offsetX;
            double newY = y + offsetY;
            PageHelper.ShowPane(x, y, newX, newY, angle, out x, out y);
        }

        internal static List<string> SplitTextToLines(string text, PDFFont font, PDFStringLayoutOptions layoutOptions)
        {
            List<string> result = new List<string>();
            int num = 0;
            StringBuilder sb = new StringBuilder(text);
            // Every occurrence of one fixed string is replaced with another before any fitting
            // takes place.
            sb.Replace(TreeNodeStack.SortEmulator(25418), TreeNodeStack.SortEmulator(17285));
            string remainingText = sb.ToString();
            do
            {
                // The tiny extra width lets text that measures exactly the layout width still
                // count as fitting.
                double width = layoutOptions.Width + 0.01f;// fix some rounding errors
                // Get the length of the string that fits the specified width value
                num = font.GetFittedTextLength(remainingText, width, layoutOptions);
                // Check if an error has occurred, usually rounding error
                if (num == 0)
                {
                    // A zero result stops splitting, and whatever text remains is not added to any
                    // line.
                    break;
                }
                if (num < 0)
                {
                    // A negative fitted length is used as its magnitude.
                    num = -num;
                }
                string line = remainingText.Substring(0, num);
                result.Add(line);
                if (num == remainingText.Length)
                {
                    break;
                }
                // Example: 25 characters left with a fitted length of 10 yields a 10-character
                // line and leaves 15 characters for the next pass.
                remainingText = remainingText.Substring(num);		// remove the processed part of the string
            }
            while (true);
            return result;
        }

        /// <summary>
        /// Returns the subset of lines that fits layoutOptions.Height under the vertical alignment.
        /// firstLineY receives the first kept line's offset, and stays NaN when Top, Middle and
        /// Bottom all fail to match.
        /// </summary>
        internal static List<string> FitLinesToHeight(List<string> lines, PDFStringAppearanceOptions appearanceOptions, PDFStringLayoutOptions layoutOptions, out double firstLineY)
        {
            firstLineY = double.NaN;
            double num = appearanceOptions.Font.ReplaceBuilder;
            // A non-positive height means no limit. Every line is then kept, and only firstLineY
            // is computed.
            bool flag = layoutOptions.Height <= 0.0;
            List<string> list = new List<string>();
            if (layoutOptions.VerticalAlign == PDFStringVerticalAlign.Top)
            {
                firstLineY = appearanceOptions.Font.PrintAssistant;
                double num2 = 0.0;
                int i = 0;
                while (i < lines.Count)
                {
                    if (flag)
                    {
                        list.Add(lines[i]);
                    }
                    else if (num2 + num - layoutOptions.Height > 0.001)
                    {
                        i = lines.Count;
                    }
                    else
                    {
                        list.Add(lines[i]);
                        num2 += num;
                        if (i > 0)
                        {
                            num = appearanceOptions.Font.ReplaceBuilder + layoutOptions.LineSpacingAdjustment;
                        }
                    }
                    i++;
                }
            }
            if (layoutOptions.VerticalAlign == PDFStringVerticalAlign.Middle)
            {
                // The whole block's height is PrintAssistant for the first line plus one pitch per
                // further line; half of what is left of Height becomes the starting offset, which
                // is negative when the block is too tall.
                double num3 = appearanceOptions.Font.PrintAssistant + (lines.Count - 1) * (num + layoutOptions.LineSpacingAdjustment);
                double num4 = (layoutOptions.Height - num3) / 2.0;
                double num5 = num;
                int j = 0;
                while (j < lines.Count)
                {
                    num5 = ((j == 0) ? appearanceOptions.Font.PrintAssistant : num);
                    if (flag)
                    {
                        if (double.IsNaN(firstLineY))
                        {
                            firstLineY = num4 + appearanceOptions.Font.PrintAssistant;
                        }
                        list.Add(lines[j]);
                    }
                    else
                    {
                        // Lines whose end would not clear PrintAssistant are skipped, yet still
                        // advance the offset, so overflow is trimmed from both ends. The first
                        // line kept sets firstLineY. The loop stops at the first line that would
                        // pass Height.
                        if (num4 + num > appearanceOptions.Font.PrintAssistant)
                        {
                            if (double.IsNaN(firstLineY))
                            {
                                firstLineY = num4 + appearanceOptions.Font.PrintAssistant;
                            }
                            if (num4 + num5 > layoutOptions.Height)
                            {
                                break;
                            }
                            list.Add(lines[j]);
                        }
                        num4 += num5;
                        if (j > 0)
                        {
                            num = appearanceOptions.Font.ReplaceBuilder + layoutOptions.LineSpacingAdjustment;
                        }
                    }
                    j++;
                }
            }
            if (layoutOptions.VerticalAlign == PDFStringVerticalAlign.Bottom)
            {
                // Lines are filled from the bottom upward and inserted at the front to keep their
                // order. Filling stops once the remaining space is no larger than PrintAssistant.
                // firstLineY is the offset just above the topmost line kept.
                double num6 = layoutOptions.Height;
                for (int k = lines.Count - 1; k >= 0; k--)
                {
                    if (flag)
                    {
                        if (k == 0)
                        {
                            firstLineY = num6;
                        }
                        list.Insert(0, lines[k]);
                        num6 -= num;
                    }
                    else
                    {
                        if (num6 - appearanceOptions.Font.PrintAssistant > 0.0)
                        {
                            list.Insert(0, lines[k]);
                            num6 -= num;
                            if (k == 0)
                            {
                                firstLineY = num6 + num;
                            }
                        }
                        else
                        {
                            firstLineY = num6 + num;
                            k = -1;
                        }
                        if (k > 0)
                        {
                            num = appearanceOptions.Font.ReplaceBuilder + layoutOptions.LineSpacingAdjustment;
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Null text gives 0 rather than an exception.
        /// </summary>
        internal static int CountChar(string text, char character)
        {
            int result = 0;
            if (text != null)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    if (text[i] == character)
                    {
                        result++;
                    }
                }
            }
            return result;
        }
        #endregion
    }
}
