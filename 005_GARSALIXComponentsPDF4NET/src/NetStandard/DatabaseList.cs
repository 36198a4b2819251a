/*
 * Lays out text strings for drawing. OpenIcon wraps text into lines that fit the layout width, and
 * ResolveDisk keeps the lines that fit the layout height and reports the first baseline. AddAddin
 * turns the alignment into an offset from the string width and font metrics, and ResolvePartition
 * applies that offset with the angle through SelectionLoader.
 */
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.NetStandard {
  internal class DatabaseList {
		/// <summary>
		/// Empty text, and text with no character above 255, gives 0, and the first character above
		/// 255 sets 1. A character in the first group of ranges returns 2 at once, and one in
		/// 0x3040–0x30FF returns 4 at once. A character in 0x3400–0x9FFF sets 3 but scanning goes
		/// on, so a later character can still give 2 or 4.
		/// </summary>
		static internal int GenerateContext(string text) {
			int direction = 0;
			for(int i=0;i<text.Length;i++){
				if(text[i] > 255 && direction == 0) direction = 1;
				if((text[i] >= 0x1100 && text[i] <= 0x11ff)
					|| (text[i] >= 0x3130 && text[i] <= 0x318f)
					|| (text[i] >= 0xac00 && text[i] <= 0xd7a3)){
					direction = 2;
					break;
				}
				if(text[i] >= 0x3400 && text[i] <= 0x9fff ) direction = 3;
				if(text[i] >= 0x3040 && text[i] <= 0x30ff){
					direction = 4;
					break;
				}
			}
			return direction;
		}

		/// <summary>
		/// Both colored gives 2, pen only gives 1, brush only gives 0 and neither gives 3. A null
		/// pen or brush, or a null Color, counts as uncolored.
		/// </summary>
		static internal int CloneServer( PDFPen pen, PDFBrush brush) {
			int configuration = 3;
			if( pen != null && pen.Color != null && brush != null && brush.Color != null){
				configuration = 2;
			}
			else if (pen != null && pen.Color != null){
				configuration = 1;
			}
			else if (brush != null && brush.Color != null){
				configuration = 0;
			}
			return configuration;
		}

		static internal void AddAddin(string text, PDFFont font, PDFStringHorizontalAlign horizontalAlign, 
			PDFStringVerticalAlign verticalAlign, ref double x, ref double y, double angle) {
			AddAddin(font.DisposeReference(text), font, horizontalAlign, verticalAlign, ref x, ref y, angle);
		}

		/// <summary>
		/// Top matches no branch and leaves dy at 0, like Bottom. Example: width 100 with Center,
		/// and DisableLine 10 with Middle, give dx 50 and dy 5, so the point moves to x-50, y+5
		/// before rotation.
		/// </summary>
		static internal void AddAddin(double width,	PDFFont font, PDFStringHorizontalAlign horizontalAlign, 
			PDFStringVerticalAlign verticalAlign, ref double x, ref double y, double angle) {
			double dx = 0, dy = 0;
			if(verticalAlign == PDFStringVerticalAlign.Baseline) dy = font.DisableLine;
			if(verticalAlign == PDFStringVerticalAlign.Middle) dy = font.DisableLine / 2;
			if(verticalAlign == PDFStringVerticalAlign.Bottom) dy = 0;
			if(horizontalAlign == PDFStringHorizontalAlign.Left) dx = 0;
			if(horizontalAlign == PDFStringHorizontalAlign.Center) dx = width / 2;
			if(horizontalAlign == PDFStringHorizontalAlign.Right) dx = width;
			ResolvePartition( ref x, ref y , dx, dy, angle);
		}

		internal static void ResolvePartition(ref double x, ref double y, double dx, double dy, double angle) {
			double tx = x - dx;
			double ty = y + dy;
			SelectionLoader.GenerateContext(x, y, tx, ty, angle, out x, out y);
		}

		internal static List<string> OpenIcon(string text, PDFFont font, PDFStringLayoutOptions options){
			List<string> lines = new List<string>();
			int len = 0;
			StringBuilder sb = new StringBuilder(text);
			StringBuilder s2 = sb.Replace("\t", " ");
			string s = sb.ToString();
			while(true){
				double specWidth = options.Width;
				// The 0.01 allowance lets a line measuring just over options.Width still fit, and
				// a negative result counts as its absolute value. Example: 25 characters that fit
				// 10 per line give chunks of 10, 10 and 5.
				len = font.GetFittedTextLength(s, specWidth+0.01f, options);
				// A zero fit length ends the loop; the fonts return it only for empty text.
				if(len == 0) break;
				if(len<0) len = -len;
				var substr = s.Substring(0, len);
				lines.Add(substr);
				char lastChar = substr[substr.Length-1];
				if(len == s.Length) break;
				s = s.Substring(len);
			}
			return lines;
		}

		/// <summary>
		/// Keeps the lines that fit layout.Height for the vertical alignment and reports the first
		/// baseline. A height of 0 or less disables clipping. Top alignment fills the box from its top
		/// edge as Baseline does.
		/// </summary>
		internal static List<string> ResolveDisk(List<string> lines, PDFStringAppearanceOptions appearance, PDFStringLayoutOptions layout, out double baseline) {
			baseline = Double.NaN;
			// The first two lines both count RemoveCondition alone. LineSpacingAdjustment joins
			// lead only from the third line on, because the update runs only after i is above 0.
			// Example: Height 30, RemoveCondition 12 and no adjustment keep two lines, since a
			// third would reach 36.
			double lead = appearance.Font.RemoveCondition;
			bool oe = layout.Height <= 0;
			List<string> segments = new List<string>();
			if(layout.VerticalAlign == PDFStringVerticalAlign.Baseline || layout.VerticalAlign == PDFStringVerticalAlign.Top){
				baseline = appearance.Font.DisableLine;
				double accHeight = 0;
				for(int i = 0; i < lines.Count; i++){
					if(oe) {
						segments.Add(lines[i]);
					}
					else if( accHeight + lead - layout.Height > 0.001){  // 0.001 is a kludge for imprecise floating point comparison
						//Partial line space above line does not count
						i = lines.Count; //End loop
					}
					else {
						segments.Add(lines[i]);
						accHeight += lead;
						if(i > 0) lead = appearance.Font.RemoveCondition + layout.LineSpacingAdjustment;
					}
				}
			}
			if(layout.VerticalAlign == PDFStringVerticalAlign.Middle){
				//Calculate space used, including leading.
				double spaceUsed = appearance.Font.DisableLine + (lines.Count - 1)*(lead + layout.LineSpacingAdjustment);
				// Starts at half the spare height, which is negative when the text is taller than
				// the box. Lines whose accHeight plus lead does not pass DisableLine are skipped
				// but still advance accHeight, so overflow is cut at the top as well as the
				// bottom.
				double accHeight = (layout.Height - spaceUsed)/2;
				double h2 = lead;
				for(int i = 0; i < lines.Count; i++){
					h2 = i == 0 ? appearance.Font.DisableLine : lead;
					if(oe){
						if(Double.IsNaN(baseline)) baseline = accHeight + appearance.Font.DisableLine;
						segments.Add(lines[i]);
					}
					else {
						if(accHeight + lead > appearance.Font.DisableLine){
							if(Double.IsNaN(baseline)) baseline = accHeight + appearance.Font.DisableLine;
							if(accHeight + h2 > layout.Height){
								i = lines.Count;  //End loop
								continue;
							}
							else {
								segments.Add(lines[i]);
							}
						}
						accHeight += h2;
						if(i > 0) lead = appearance.Font.RemoveCondition + layout.LineSpacingAdjustment;
					}
				}
			}
			if(layout.VerticalAlign == PDFStringVerticalAlign.Bottom){
				double accHeight = layout.Height;
				// Fills upward from the bottom edge and keeps lines while accHeight stays above
				// DisableLine; baseline is taken from the topmost kept line. Without clipping,
				// lead stays RemoveCondition for every line.
				for(int i = lines.Count - 1; i >= 0; i--){
					if(oe) {
						if(i == 0) baseline = accHeight;
						segments.Insert(0, lines[i]);
						accHeight -= lead;
					}
					else if ((accHeight - appearance.Font.DisableLine) > 0) {
						segments.Insert(0, lines[i]);
						accHeight -= lead;
						if(i == 0) baseline = accHeight + lead;
					}
					else {
						baseline = accHeight + lead;
						i = -1;
						continue;
					}
					if(!oe && i > 0) lead = appearance.Font.RemoveCondition + layout.LineSpacingAdjustment;
				}
			}
			return segments;
		}

		internal static int ClearEditor(string text, char character) {
			int count = 0;
			if(text != null){
				for(int i = 0; i < text.Length; i++){
					if(text[i] == character) count ++;
				}
			}
			return count;
		}
	}
}
