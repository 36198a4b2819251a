/*
 * Static helpers for laying out text strings. They classify a string's characters into a script
 * code, pick a fill or stroke mode from a pen and brush, and shift a start point for horizontal
 * and vertical alignment. They also break text into lines that fit a width and trim those lines to
 * a box height. WrapShowStringText produces the list that FormatShowStringLines takes as showList.
 * The alignment overloads chain down to CalculateShowStringRelativeOffset, which applies the
 * shift.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ContextTree
	{
		/// <summary>
		/// Returns 0 when every character is at most 255, 1 when some character is larger but in
		/// none of the ranges below, 2 for Hangul, 3 for CJK ideographs 0x3400–0x9FFF and 4 for
		/// kana 0x3040–0x30FF. Hangul and kana end the scan, so a later 2 or 4 replaces a 3.
		/// Example: "A" then an ideograph then a katakana letter gives 4; an empty string gives 0.
		/// </summary>
		internal static int GetFontType(string str)
		{
			int fontType = 0;
			for(int i = 0; i < str.Length; i++)
			{
				if(str[i] > 255)
				{
					// 1 is only set from 0, so it never replaces a more specific code already
					// found.
					if(fontType == 0) fontType = 1;//mixed win ansi and large character.
				}
				//Hangul Jamo or HangUL
				if(((str[i] >= 0x1100) && (str[i] <= 0x11FF)) || ((str[i] >= 0x3130) && (str[i] <= 0x318F)) || ((str[i] >= 0xAC00) && (str[i] <= 0xD7A3)))
				{
					fontType = 2;
					break;
				}
				if(str[i] >= 0x3400)
					if(str[i] <= 0x9FFF)
						fontType = 3;
				if(str[i] >= 0x3040)
					if(str[i] <= 0x30ff)
					{
						fontType = 4;
						break;
					}
			}
			return fontType;
		}

		/// <summary>
		/// Returns 2 when pen and brush both have a color, 1 for pen only, 0 for brush only and 3
		/// for neither; this matches the numbering of PDF text rendering modes (fill, stroke, fill
		/// and stroke, invisible).
		/// </summary>
		internal static int GetFillMode(PDFPen pen, PDFBrush brush)
		{
			int mode = 3;
			if(pen!=null && pen.Color!=null && brush!=null && brush.Color!=null)
			{
				mode = 2;
			}
			else if(pen!=null && pen.Color!=null)
			{
				mode = 1;
			}
			else if(brush!=null && brush.Color!=null)
			{
				mode = 0;
			}
			return mode;
		}

		/// <summary>
		/// Converts the text through font.GetGlyphIndicesFromString and forwards it, with the same
		/// alignment and start point, to another overload.
		/// </summary>
		internal static void CalculateShowStringImplicitOffset(string text, PDFFont font, PDFStringHorizontalAlign alignment, PDFStringVerticalAlign verAlignment, ref double startPointX, ref double startPointY, double width)
		{
			CalculateShowStringImplicitOffset(font.GetGlyphIndicesFromString(text), font, alignment, verAlignment, ref startPointX, ref startPointY, width);
		}

		/// <summary>
		/// Vertical shift is Descent for Baseline, half of Descent for Middle, and 0 for Bottom or
		/// any other value; horizontal shift is 0, half or all of textWidth for Left, Center and
		/// Right. Example: textWidth 100, Center, Middle, Descent 4 gives shifts 50 and 2.
		/// </summary>
		internal static void CalculateShowStringImplicitOffset(double textWidth, PDFFont font, PDFStringHorizontalAlign alignment, PDFStringVerticalAlign verAlignment, ref double startPointX, ref double startPointY, double width)
		{
			double horzOffset = 0;
			double vertOffset = 0;
			if(verAlignment == PDFStringVerticalAlign.Baseline)
				vertOffset =  font.Descent;
			if(verAlignment == PDFStringVerticalAlign.Middle)
				vertOffset =  font.Descent/2f;
			if(verAlignment == PDFStringVerticalAlign.Bottom)
				vertOffset =  0f;

			if(alignment == PDFStringHorizontalAlign.Left)
				horzOffset = 0f;
			if(alignment == PDFStringHorizontalAlign.Center)
				horzOffset = textWidth/2f;
			if(alignment == PDFStringHorizontalAlign.Right)
				horzOffset = textWidth;

				CalculateShowStringRelativeOffset(ref startPointX,ref startPointY,horzOffset,vertOffset,width);
		}

		/// <summary>
		/// The shifted point is x minus widthDelta and y plus heightDelta;
		/// XmlFileProvider.TransformRotatedPoint derives the final start point from the original
		/// point, the shifted one and width, and writes it back through the ref parameters.
		/// </summary>
		internal static void CalculateShowStringRelativeOffset(ref double startPointX, ref double startPointY, double widthDelta, double heightDelta, double width)
		{
			double tempStartPointX = startPointX - widthDelta;
			double tempStartPointY = startPointY + heightDelta;
			XmlFileProvider.TransformRotatedPoint(startPointX, startPointY, tempStartPointX, tempStartPointY, width, out startPointX, out startPointY);
		}

		/// <summary>
		/// Splits text into consecutive prefixes, each as long as GetFittedTextLength allows for
		/// layoutOptions.Width; no characters are trimmed between lines.
		/// </summary>
		internal static List<string> WrapShowStringText(string text, PDFFont font, PDFStringLayoutOptions layoutOptions)
		{
			List<string> graphicsElements = new List<string>();
			int showedIndex = 0;
			StringBuilder textbuf = new StringBuilder(text);
			// Soft hyphens (U+00AD) become hyphen-minus (U+002D) before any fitting.
			text = textbuf.Replace((char)0xad,(char)0x002D).ToString();
			while(true)
			{
				double lineWidth = layoutOptions.Width;
				// The extra 0.01 lets text whose width equals the limit within rounding still fit.
				showedIndex = font.GetFittedTextLength(text,lineWidth+0.01f,layoutOptions);		
				// A zero length ends wrapping, and any text not yet placed is not returned.
				if(showedIndex ==  0)
					break;
				// Only the magnitude of a negative result is used as the character count.
				if(showedIndex < 0)
					showedIndex = - showedIndex;
				string lineString = text.Substring(0, showedIndex);
				graphicsElements.Add(lineString);

				if(showedIndex == text.Length)
					break;
				text = text.Substring(showedIndex);
			}
			return graphicsElements;
		}

		/// <summary>
		/// Keeps as many wrapped lines as fit layoutOptions.Height under the vertical alignment,
		/// and returns through OS the vertical offset of the first kept line. A Height of zero or
		/// less keeps every line. The first two lines step by plain LineGap; later lines add
		/// LineSpacingAdjustment, because lineSpace is only widened after the second line. Any
		/// other alignment leaves the list empty and OS NaN.
		/// </summary>
		internal static List<string> FormatShowStringLines(List<string> showList, PDFStringAppearanceOptions appOptions, PDFStringLayoutOptions layoutOptions, out double OS)
		{
			OS = double.NaN;
			double lineSpace = appOptions.Font.LineGap;

			bool testHeight = (layoutOptions.Height <= 0);
			List<string> outputList = new List<string>();
			if(layoutOptions.VerticalAlign == PDFStringVerticalAlign.Baseline)
			{
				OS = appOptions.Font.Descent;
				double lineSum = 0;
				for(int i = 0; i <showList.Count; i++)
				{
					if(testHeight)
					{
						outputList.Add(showList[i]);
						continue;
					}
					// Baseline keeps lines from the top and stops at the first that passes Height
					// by more than 0.001. Example: LineGap 10, adjustment 2, Height 25: sums 10
					// and 20 fit, and 20 + 12 does not, so two lines remain.
					if(lineSum+lineSpace - layoutOptions.Height>1E-3)
					{
						// Setting i to Count ends the loop at its next check.
						i = showList.Count;
						continue;
					}
					outputList.Add(showList[i]);
					lineSum+=lineSpace;
					if(i>0)
					{
						lineSpace = appOptions.Font.LineGap + layoutOptions.LineSpacingAdjustment;
					}
				}
			}
			if(layoutOptions.VerticalAlign == PDFStringVerticalAlign.Middle)
			{
				// Block height is Descent plus one spacing for each further line; half the spare
				// height is the starting offset that centres the block.
				double lineHeight = appOptions.Font.Descent + (showList.Count -1) * (lineSpace + layoutOptions.LineSpacingAdjustment);
				double curHeight = (layoutOptions.Height - lineHeight)/2.0;
				
				double nextstep = lineSpace;
				for(int i = 0; i <showList.Count; i++)
				{
					nextstep = i == 0?appOptions.Font.Descent:lineSpace;
					if(testHeight)
					{
						if(double.IsNaN(OS))
							OS = curHeight + appOptions.Font.Descent;
						outputList.Add(showList[i]);
						continue;
					}
					// A line is considered only once its position plus a spacing passes Descent,
					// and OS comes from the first such line; lines stop once the next step would
					// pass Height. Example: Descent 8, LineGap 10, three lines, Height 40 gives
					// start 6, OS 14, and all three kept.
					if(curHeight + lineSpace > appOptions.Font.Descent)
					{
						if(double.IsNaN(OS))
							OS = curHeight + appOptions.Font.Descent;
						if(curHeight + nextstep > layoutOptions.Height)
						{
							i = showList.Count;
							continue;
						}
						outputList.Add(showList[i]);
					}
					curHeight += nextstep;
					if(i>0)
					{
						lineSpace = appOptions.Font.LineGap + layoutOptions.LineSpacingAdjustment;
					}
				}
			}
			if(layoutOptions.VerticalAlign == PDFStringVerticalAlign.Bottom)
			{
				double bottompos = layoutOptions.Height;
				// Walks from the last line back, inserting at the front, so when space runs out
				// the earliest lines are dropped.
				for(int i = showList.Count - 1; i>=0; i --)
				{
					if(testHeight)
					{
						if(i == 0)
							OS = bottompos;
						outputList.Insert(0, showList[i]);
						bottompos -= lineSpace;
						continue;
					}
					// Each kept line moves bottompos up one spacing, and OS ends at the topmost
					// kept line's position, one spacing back from bottompos.
					if(bottompos - appOptions.Font.Descent > 0)
					{
						outputList.Insert(0, showList[i]);
						bottompos-=lineSpace;
						if(i==0)
							OS = bottompos + lineSpace;
					}
					else
					{
						{
							// The first line that doesn't fit ends the loop through i = -1,
							// leaving out it and all earlier lines.
							OS = bottompos + lineSpace;
							i = -1;
							continue;
						}
					}
					if(i>0)
					{
						lineSpace = appOptions.Font.LineGap+ layoutOptions.LineSpacingAdjustment;
					}
				}
			}
			return outputList;
		}

		/// <summary>
		/// A null string gives 0.
		/// </summary>
		internal static int GetCharCount(string s, char c)
		{
			int count = 0;
			if(s != null)
			for(int i = 0; i < s.Length; i++)
			{
				if(s[i] == c)
					count++;
			}
			return count;
		}
	}
}
