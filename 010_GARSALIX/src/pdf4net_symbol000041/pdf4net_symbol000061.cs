/*
 * Renders a text form field's appearance as PDF content-stream operators. The text is laid out
 * into lines, optionally after shrinking the font until the lines fit the box height. It is then
 * written as one clipped Tx block: a text matrix below the top margin, then one Td/Tj pair per
 * line. The stored default appearance is rewritten with the chosen font resource and size.
 */
using System;
using System.IO;
using System.Text;

namespace pdf4net_symbol000041
{
	/// <summary>
	/// Text Box for Pdf output
	/// </summary>
	internal class pdf4net_symbol000061 : GARSALIX.Components.PDF4NET.Graphics.Shapes.PDFTextBox
	{
		/// <summary>
		/// The first two space-separated tokens are replaced by the font resource name and size,
		/// and the field itself is overwritten, so each instance is meant to be written once.
		/// </summary>
		private string defaultAppearance;

		private float leftMargin;
		private float rightMargin;
		private float topMargin;
		private float bottomMargin;

		private int fieldRotation;
		private int pageRotation;

		private bool autoSizeFont;
		private bool forceTopAlign;

		/// <summary>
		/// Passes no pen, a zero position and the box size to the base; BreakLongWords lets layout
		/// split words wider than the box.
		/// </summary>
		public pdf4net_symbol000061(string text,
			GARSALIX.Components.PDF4NET.Graphics.PDFFont font,
			GARSALIX.Components.PDF4NET.Graphics.PDFBrush brush,
			float width,
			float height,
			float leftMargin,
			float rightMargin,
			float topMargin,
			float bottomMargin,
			GARSALIX.Components.PDF4NET.Graphics.Shapes.TextAlign align,
			int fieldRotation,
			int pageRotation,
			string defaultAppearance,
			bool autoSizeFont,
			bool forceTopAlign) :
			base(text, font, null, brush, 0, 0, width, height, 0f, align, false, 0f)
		{
			this.leftMargin = leftMargin;
			this.rightMargin = rightMargin;
			this.topMargin = topMargin;
			this.bottomMargin = bottomMargin;
			this.fieldRotation = fieldRotation;
			this.pageRotation = pageRotation;
			this.defaultAppearance = defaultAppearance;
			textFormatOptions.BreakLongWords = true;
			this.autoSizeFont = autoSizeFont;
			this.forceTopAlign = forceTopAlign;
		}

		internal override void pdf4net_symbol00003(Stream stream, ref int position)
		{
			float height = Height;
			float width = Width;

			textString.Replace("\r\n", "\r");
			textString.Replace("\n", "\r");

			System.Collections.ArrayList lines = new System.Collections.ArrayList();
			int lineCount = 0;

			if (autoSizeFont)
			{
				lines.Add(textString.ToString());
			}
			else
			{
				var layoutLines = pdf4net_symbol00007(ref lineCount);
				for (int i = 0; i < layoutLines.Count; i++)
				{
					var line = ((global::pdf4net_symbol00003.pdf4net_symbol00007)layoutLines[i]).afw;
					lines.Add(line);
				}
			}

			StringBuilder appearance = new StringBuilder();

			// Drops the first token; the second IndexOf/Substring below drops the next one and
			// keeps its leading space. A value with no space makes IndexOf return -1 and Substring
			// throw.
			int spaceIndex = defaultAppearance.IndexOf(" ");
			defaultAppearance = defaultAppearance.Substring(spaceIndex).Trim();

			global::pdf4net_symbol00003.pdf4net_symbol000041 fontResource = null;
			// Each font type is cast so that its own pdf4net_symbol00005 supplies the resource
			// whose name is written after the slash.
			if (font is GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueTypeFont)
			{
				fontResource = ((GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueTypeFont)font).pdf4net_symbol00005();
			}
			else if (font is GARSALIX.Components.PDF4NET.Graphics.Fonts.PostScriptFont)
			{
				fontResource = ((GARSALIX.Components.PDF4NET.Graphics.Fonts.PostScriptFont)font).pdf4net_symbol00005();
			}
			else if (font is GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFont)
			{
				fontResource = ((GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFont)font).pdf4net_symbol00005();
			}
			else
			{
				fontResource = font.pdf4net_symbol00005();
			}

			spaceIndex = defaultAppearance.IndexOf(" ");
			defaultAppearance = defaultAppearance.Substring(spaceIndex);

			float autoSize = this.CalculateAutoFontSize(lines, width, height);

			if (autoSizeFont)
			{
				lines.Clear();
				lineCount = 0;
				// font.Size is left at the fitted size, so MeasureString in the line loop measures
				// with it.
				font.Size = autoSize;
				var layoutLines = pdf4net_symbol00007(ref lineCount);
				for (int i = 0; i < layoutLines.Count; i++)
				{
					var line = ((global::pdf4net_symbol00003.pdf4net_symbol00007)layoutLines[i]).afw;
					lines.Add(line);
				}
			}

			defaultAppearance = string.Format("/{0} {1} {2}",
				fontResource.pdf4net_symbol00001(),
				autoSize.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture),
				defaultAppearance);

			// The output opens with Q and ends with an unclosed q, so it balances only inside a q
			// … Q written around it.
			appearance.Append("Q\n");

			// clip to the text box
			appearance.AppendFormat("0 0 {0:0.####} {1:0.####} re W n\n", width, height);

			appearance.AppendFormat("/Tx BMC\nq BT\n{0}\n", defaultAppearance);

			// moves to text coords
			if (textAlign == GARSALIX.Components.PDF4NET.Graphics.Shapes.TextAlign.TopLeft)
			{
				appearance.AppendFormat("1 0 0 1 2 {0:0.###} Tm\n", height - topMargin); // add a 2 margin
			}
			else
			{
				appearance.AppendFormat("1 0 0 1 0 {0:0.###} Tm\n", height - topMargin);
			}

			float dx = 0;
			float dy = 0;
			string lineText = "";

			// Line spacing comes from the font bounding box: size 10 with URY−LLY of 900 gives 9,
			// which is below 10 and so becomes 11.
			float lineHeight = autoSize * (font.Metrics.BoundingBox.URY - font.Metrics.BoundingBox.LLY) / 1000;
			if (lineHeight < autoSize) lineHeight = autoSize + 1;

			bool isUnicode = false;

			GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueTypeFont trueTypeFont = font as GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueTypeFont;
			if (trueTypeFont != null)
				isUnicode = trueTypeFont.pdf4net_symbol00001();
			if (font is GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFont)
				isUnicode = true;

			var firstLine = forceTopAlign;

			// write the text
			for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
			{
				lineText = lines[lineIndex] as string;

				if (textAlign != GARSALIX.Components.PDF4NET.Graphics.Shapes.TextAlign.TopLeft)
				{
					lineText = lineText.Trim();
				}

				// Sets the line's horizontal start; other alignments keep the previous line's
				// value, which is 0 for the first line.
				switch (textAlign)
				{
					case GARSALIX.Components.PDF4NET.Graphics.Shapes.TextAlign.TopLeft:
						dy = leftMargin;
						break;
					case GARSALIX.Components.PDF4NET.Graphics.Shapes.TextAlign.TopCenter:
						dy = (width - leftMargin - rightMargin - font.MeasureString(lineText)) / 2;
						break;
					case GARSALIX.Components.PDF4NET.Graphics.Shapes.TextAlign.TopRight:
						dy = (width - rightMargin - font.MeasureString(lineText)) - 1;
						break;
				}

				byte[] text = null;

				// Unicode fonts go through the TrueType font's own conversion and are written as
				// UTF-16BE; other fonts use the single-byte encoder, remapped for
				// MacRomanEncoding.
				if (isUnicode)
				{
					if (trueTypeFont != null)
						lineText = trueTypeFont.pdf4net_symbol00001(lineText.TrimEnd('\r'));
					text = Encoding.BigEndianUnicode.GetBytes(lineText);
				}
				else
				{
					text = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(lineText.TrimEnd('\r'));
					if (font.pdf4net_symbol00001() == "/MacRomanEncoding")
						text = global::pdf4net_symbol00002.pdf4net_symbol000011.pdf4net_symbol00001(text);
				}

				var lineOffset = lineHeight;
				// With forceTopAlign the first line drops only by the cap height, so capitals meet
				// the top margin: size 12 with CapHeight 700 gives 8.4.
				if (firstLine)
				{
					lineOffset = font.Size * font.Metrics.CapHeight / 1000f;
					firstLine = false; // only the first line
				}
				appearance.AppendFormat("{0:0.###} {1:0.###} Td\n", dy - dx, -lineOffset);

				appearance.AppendFormat("{0} Tj\n", global::pdf4net_symbol00001.pdf4net_symbol00004.pdf4net_symbol00002(text));
				dx = dy;
			}

			appearance.Append("ET\nQ EMC\nq ");

			writeStringToStream(stream, appearance.ToString());
		}

		/// <summary>
		/// Lowers font.Size by 0.5 while the laid-out line count times the line height exceeds the
		/// box height, stopping once the size is 4 or less. It then restores the size and returns
		/// the fitted one: 5 lines at 13.2 is 66 &gt; 50, so it shrinks. Outside auto mode, or with
		/// no lines, it returns the current size.
		/// </summary>
		private float CalculateAutoFontSize(System.Collections.ArrayList lines, float width, float height)
		{
			if (!autoSizeFont || lines.Count == 0)
			{
				return font.Size;
			}
			var originalSize = font.Size;
			while (font.Size > 4.0f)
			{
				var lineHeight = font.Size * (font.Metrics.BoundingBox.URY - font.Metrics.BoundingBox.LLY) / 1000;
				int count = new int();
				lines = this.pdf4net_symbol00007(ref count);
				if (lines.Count * lineHeight > height)
				{
					font.Size -= 0.5f;
				}
				else
				{
					break;
				}
			}
			var size = font.Size;
			font.Size = originalSize;
			return size;
		}
	}
}
