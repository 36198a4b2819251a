using System;
using System.Collections.Generic;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;

namespace Annotations.Handles
{
	/// <summary>
	/// How text is broken into lines: at spaces and line breaks, a word wider than the line at
	/// its characters (the only policy the callers use).
	/// </summary>
	internal class LineBreakPolicy
	{
	}

	/// <summary>
	/// Text layout helpers of the appearance writers.
	/// </summary>
	internal static class TextWrapper
	{
		/// <summary>
		/// Splits the text into the lines that fit the width in the font (its size included);
		/// CR, LF and CR LF end a line.
		/// </summary>
		internal static List<string> WrapText(string text, PDFFontBase font, double width, LineBreakPolicy policy)
		{
			List<string> lines = new List<string>();
			string[] paragraphs = (text ?? "").Replace("\r\n", "\r").Replace('\n', '\r').Split('\r');
			foreach (string paragraph in paragraphs)
			{
				string rest = paragraph;
				do
				{
					int count = rest.Length == 0 ? 0 : Math.Max(1, Math.Min(rest.Length, font.GetFittedTextLength(rest, width)));
					lines.Add(rest.Substring(0, count).TrimEnd(' '));
					rest = rest.Substring(count).TrimStart(' ');
				}
				while (rest.Length > 0);
			}
			return lines;
		}

		internal static List<string> WordWrap(string text, PDFFontBase font, double width, LineBreakPolicy policy)
		{
			return WrapText(text, font, width, policy);
		}

		/// <summary>
		/// The text rendering mode (Tr) for the pen and brush: 0 fill, 1 stroke, 2 both, 3 neither.
		/// </summary>
		internal static int GetRenderMode(StrokePen pen, ColorHolder brush)
		{
			bool stroke = pen != null && pen.Color != null;
			bool fill = brush != null && brush.Color != null;
			return stroke ? (fill ? 2 : 1) : (fill ? 0 : 3);
		}

		/// <summary>
		/// Moves the start of the text back along its baseline (turned by angle degrees) by its
		/// whole width for right and by half of it for centred alignment. The box positions
		/// (LeftTop ... RightBottom) come from the top-down barcode drawer: y is the top, middle or
		/// bottom of the text, so top and middle move y down to the baseline by the font's ascent or
		/// half of it, as the form widgets centre their text.
		/// </summary>
		internal static void ApplyAlignment(string text, PDFFontBase font, TextAlignment alignment, ref double x, ref double y, double angle)
		{
			// The nine box positions run row by row (top, middle, bottom), left to right.
			int box = alignment - TextAlignment.LeftTop;
			bool inBox = box >= 0 && box < 9;
			double part = (alignment == TextAlignment.Right || (inBox && box % 3 == 2)) ? 1.0 : ((alignment == TextAlignment.Center || (inBox && box % 3 == 1)) ? 0.5 : 0.0);
			double shift = part * font.MeasureString(text);
			double radians = angle * Math.PI / 180.0;
			x -= shift * Math.Cos(radians);
			y -= shift * Math.Sin(radians);
			y += inBox ? font.GetAscent() * (box / 3 == 0 ? 1.0 : (box / 3 == 1 ? 0.5 : 0.0)) : 0.0;
		}
	}
}
