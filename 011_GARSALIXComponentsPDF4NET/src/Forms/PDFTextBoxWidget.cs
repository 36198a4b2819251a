/*
 * Builds the normal appearance stream of a text box widget from its owning PDFTextBoxField, which
 * calls PublishEmulator on every widget when its value changes, as does the Align setter. The
 * canvas takes the widget rectangle's size, with width and height swapped for quarter-turn
 * rotations, and the text is then written as content-stream operators. Multiline fields wrap into
 * lines, single-line fields draw one vertically centred line, and comb fields place one character
 * per cell. A font size of zero means automatic sizing: the size is fitted to the box while
 * drawing and reset to zero afterwards.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// A representation of a text box form field widget.
	/// </summary>
	public class PDFTextBoxWidget : PDFFieldWidget
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of the PDFTextBoxWidget class.
		/// </summary>
		public PDFTextBoxWidget()
		{
		}

		internal PDFTextBoxWidget(PDFCosDictionary dictionary) : base(dictionary)
		{
		}

		#endregion

		#region Internal properties

		/// <summary>
		/// The owning field as a text box field, or null when the field is of another type or
		/// unset.
		/// </summary>
		internal PDFTextBoxField ViewEditor
		{
			get { return Field as PDFTextBoxField; }
		}
		
		#endregion
		
		#region Public properties

		/// <summary>
		/// Gets or sets the text alignment of the text box widget.
		/// </summary>
		public PDFStringHorizontalAlign Align
		{
			get
			{
				// Q is read from the widget first and then from each ancestor up the Parent chain,
				// so an alignment set on a parent field is inherited. -1 marks not found and ends
				// as 0. For example, no Q on the widget but Q 2 on its parent gives
				// (PDFStringHorizontalAlign)2.
				PDFCosDictionary parent = QuoteComponent[PDFNames.Parent] as PDFCosDictionary;
				
				int align = QuoteComponent.PrintSolution(PDFNames.Q, -1);
				while (align == -1 && parent != null)
				{
					align = parent.PrintSolution(PDFNames.Q, -1);
					parent = parent[PDFNames.Parent] as PDFCosDictionary;
				}
				if (align == -1) align = 0;
				return (PDFStringHorizontalAlign)align;
			}

			set
			{
				// The value is written only when it differs from the effective one, which avoids a
				// redraw. It goes on the widget's own dictionary, so it overrides any inherited Q.
				if (value != this.Align)
				{
					QuoteComponent[PDFNames.Q] = new PDFCosNumber((int)value);
					PublishEmulator();
				}
			}
		}

		#endregion

		#region WidgetAppearance

		internal override void PublishEmulator()
		{
			if (RebuildPartition.ToggleFunction)
				return;

			PDFStandardRectangle rect = RebuildPartition;
			int rotate = Rotation;

			double w = rect.Width;
			double h = rect.Height;

			// With a 90 or 270 degree rotation a 100 x 20 rectangle gives a canvas 20 wide and 100
			// high.
			if ((rotate == 90) || (rotate == 270) || (rotate == -90) || (rotate == -270))
			{
				double t = w;
				w = h;
				h = t;
			}

			NormalAppearance = new PDFAnnotationAppearance(w, h);
			NormalAppearance.Canvas.ShowPane();

			PDFCosArray matrix = RegisterDomain();

			this.appearance.ContentStreamContainer[PDFNames.Matrix] = matrix;

			ResolveServer(this.appearance);

			// Four insets: entries 0 and 2 narrow the width and entries 1 and 3 lower the height.
			// For example, w 100, h 20 and all insets 1 give an inset box at 1,1 sized 98 x 18,
			// which is written before any text.
			double[] padding = UpdateDevice(this.appearance, false);
			
			PageHelper.FreeEditor(this.appearance.Canvas.ToggleFunction.InternalStream,
				padding[0],
				padding[1],
				(w - padding[0] - padding[2]),
				(h - padding[1] - padding[3]), 0);
			PageHelper.ReplaceStub(this.appearance.Canvas.ToggleFunction.InternalStream);

			// A comb cell is the full width divided by MaxLength. For example, w 100 and MaxLength
			// 10 give 10 points per cell.
			double combSize = 0;
			if (this.ViewEditor.Comb)
			{
				combSize = w / this.ViewEditor.MaxLength;
				// Cell dividers need this dictionary entry and a positive left inset. MaxLength
				// minus one full-height lines are drawn between the cells.
				if (this.ViewEditor.DeleteToolbar[TreeNodeStack.SortEmulator(97683)] != null && padding[0] > 0)
				{			
					PDFPen borderPen = new PDFPen(BorderColor, 1);
					for (int i = 1; i < this.ViewEditor.MaxLength; i++)
						appearance.Canvas.DrawLine(borderPen,
							i * combSize,
							0,
							i * combSize,
							h);
				}
			}

			// Without a font, no text, resources or DA are written.
			if (Font == null)
				return;

			// A fresh Font subdictionary replaces any earlier one in DR, so it holds only the
			// current font.
			PDFCosDictionary resources = QuoteComponent[PDFNames.DR] as PDFCosDictionary;
			if (resources == null)
			{
				resources = new PDFCosDictionary();
				QuoteComponent[PDFNames.DR] = resources;
			}
			PDFCosDictionary fontResource = new PDFCosDictionary();
			resources[PDFNames.Font] = fontResource;
			fontResource[Font.FreeStream] = Font.RebuildSolution;
			
			string appearanceString = DeleteDomain(Font, TextColor);
			QuoteComponent[PDFNames.DA] = new PDFCosString(appearanceString);

			string text = this.ViewEditor.Text ?? "";
			
			// A font already cached on the widget wins. Otherwise the widget font is used, and a
			// TrueType font whose BuildForm check fails for the text is swapped for the font
			// BatchBuildMenu returns.
			PDFFont appearanceFont = this.appearanceFont;
			if (appearanceFont == null)
			{
				appearanceFont = Font;
				PDFTrueTypeFont ttf = appearanceFont as PDFTrueTypeFont;
				if (ttf != null)
				{
					if (!ttf.SortPartition.BuildForm(text))
					{
						appearanceFont = ttf.BatchBuildMenu();
					}
				} 
			}
			appearanceFont.FindControl(text);

			PDFCosDictionary streamResources = appearance.ContentStreamContainer[PDFNames.Resources] as PDFCosDictionary;
			if (streamResources == null)
			{
				streamResources = new PDFCosDictionary();
				appearance.ContentStreamContainer[PDFNames.Resources] = streamResources;
			}
			PDFCosDictionary streamFontResource = streamResources[PDFNames.Font] as PDFCosDictionary;
			if (streamFontResource == null)
			{
				streamFontResource = new PDFCosDictionary();
				streamResources[PDFNames.Font] = streamFontResource;
			}
			// The font is registered under the same key the selection string uses, so the text
			// operators resolve to it.
			streamFontResource[appearanceFont.FreeStream] = appearanceFont.RebuildSolution;

			PDFCosArray procSetArray = new PDFCosArray();
			procSetArray.Add(PDFNames.PDF);
			procSetArray.Add(PDFNames.Text);
			procSetArray.Add(PDFNames.ImageC);
			procSetArray.Add(PDFNames.ImageB);
			procSetArray.Add(PDFNames.ImageI);
			streamResources[PDFNames.ProcSet] = procSetArray;

			ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(97694));

			string appearanceString2 = DeleteDomain(appearanceFont, TextColor);
			// Line height is 1.2 times the font size. It drives both the fitting and the
			// line-to-line step.
			double lineFactor = 1.2f;
			List<string> lines = null;

			// Automatic sizing starts at 10 points. For multiline text it wraps, then lowers the
			// size by 0.25 until the lines fit or 4 points is reached. For example, h 30 with
			// three lines: 3*8.5*1.2 = 30.6 is too tall, and 3*8.25*1.2 = 29.7 stops at 8.25 if
			// rewrapping keeps three lines.
			bool forceAutomaticFontSize = Font.Size == 0;		
			if (forceAutomaticFontSize)
			{
				appearanceFont.Size = 10;
				if (text != "")
				{
					if (this.ViewEditor.Multiline)
					{
						PDFStringLayoutOptions layoutOptions = new PDFStringLayoutOptions();
						if (Field.Form == null ||
							Field.Form.FormFillOptions.PaddingForMultilineTextBoxFields)
							layoutOptions.Width = w - 4;
						else
							layoutOptions.Width = w - 4;
						 
						layoutOptions.ForceLongWordsWrap = true;
						bool forceMinFont = false;
						lines = FileInvoker.SaveConfig(text, appearanceFont, layoutOptions);
						while ((lines.Count * appearanceFont.Size * lineFactor) > h && !forceMinFont)
						{					
							appearanceFont.Size = appearanceFont.Size - .25;
							if (appearanceFont.Size <= 4) 
							{
								appearanceFont.Size = 4;
								forceMinFont = true;
							}
							lines = FileInvoker.SaveConfig(text, appearanceFont, layoutOptions);
						}
					}	
					else
					{
						// The size is scaled so the text width fills w minus 4, which assumes
						// width grows linearly with size. For example, a width of 200 at 10 points
						// and w 104 give 10 * 100/200 = 5.
						double width = appearanceFont.ShowTextFile(text);
						double fontSizeBy2 = (w - 4) / width;

						appearanceFont.Size = (appearanceFont.Size * fontSizeBy2);
						if (appearanceFont.Size < 4)
							appearanceFont.Size = 4;
						// Bounding-box height in points. If it reaches h, the size is scaled so
						// the box takes 80 percent of h. For example, a box of 1000 units at 20
						// points with h 15 gives 20 * 12/20 = 12.
						double et = (((appearanceFont.Metrics.BoundingBox.URY - appearanceFont.Metrics.BoundingBox.LLY) * appearanceFont.Size)/(long)1000);
						if (et >= h)
							appearanceFont.Size = appearanceFont.Size * (0.8 * h) / et;						
					
					}
				}
								
				appearanceString2 = DeleteDomain(appearanceFont, TextColor);
		
			}

			ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, appearanceString2);
			ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(22935));

			// XFA forms use a separate first-baseline formula.
			bool isXfa = Field.Form != null ? Field.Form.CosDictionary[PDFNames.XFA] != null : false;
			double offsetY = 0;
			if (this.ViewEditor.Multiline)
			{
				PDFStringLayoutOptions layoutOptions = new PDFStringLayoutOptions();
				if (Field.Form == null ||
					Field.Form.FormFillOptions.PaddingForMultilineTextBoxFields)
					layoutOptions.Width = w - 4;
				else
					layoutOptions.Width = w - 4;

				layoutOptions.ForceLongWordsWrap = true;
				lines = FileInvoker.SaveConfig(text, appearanceFont, layoutOptions);
				if (!isXfa)
				{
					// The first baseline sits near the top. For example, h 50 and size 10 give 50
					// - 2 - 12 = 36 in the padded case and 50 - 10 = 40 otherwise.
					if (Field.Form == null ||
						(Field.Form.FormFillOptions.PaddingForMultilineTextBoxFields
						&& !forceAutomaticFontSize))
						offsetY = h - 2 - appearanceFont.Size * lineFactor;
					else
						offsetY = h - appearanceFont.Size;
				}
				else
				{
					offsetY = h - 1 - appearanceFont.PrintAssistant;
				}
			}
			else
			{
				lines = new List<string>();
				lines.Add(text);
				// A single line is centred vertically. If the descent does not fit below the
				// baseline, the baseline is raised to the descent. If ascent plus descent exceed
				// h, the baseline splits h in their ratio. For example, h 8, ascent 8 and descent
				// 2 give 8 * 2/10 = 1.6.
				offsetY = (h - appearanceFont.PrintAssistant) / 2;

				if (appearanceFont.Metrics != null)
				{
					double descent = -(appearanceFont.Size * appearanceFont.Metrics.Descent) / 1000;
					if (descent > offsetY)
					{
						offsetY = descent;

						double ascent = (appearanceFont.Size * appearanceFont.Metrics.Ascent) / 1000;

						if (ascent + descent > h)
							offsetY = h * descent / (ascent + descent);
					} 
				}
			}
			// A negative baseline is clamped to 1 so the text starts inside the box.
			if (offsetY < 0)
				offsetY = 1;

			double offsetX = padding[0] * 2;
			double startOffsetX = 0;

			if (!this.ViewEditor.Comb)
			{
				if (forceAutomaticFontSize)
				{
					if (this.ViewEditor.Multiline)
					{
						// Second fitting pass for lines that still overflow, for example after
						// reaching the 4 point floor. The size is scaled by h over the total
						// height and a new selection string is written. Here
						// forceAutomaticFontSize is true, so the padded offset applies only when
						// there is no form.
						double totalHeight = lines.Count * appearanceFont.Size * lineFactor;
						if (totalHeight > h)
						{
							appearanceFont.Size = appearanceFont.Size * h / totalHeight;
							appearanceString2 = DeleteDomain(appearanceFont, TextColor);
							ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, appearanceString2);
							ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(22935));
							if (Field.Form == null ||
							(Field.Form.FormFillOptions.PaddingForMultilineTextBoxFields
							&& !forceAutomaticFontSize))
								offsetY = h - 2 - appearanceFont.Size * lineFactor;
							else
								offsetY = h - appearanceFont.Size;
						}
					}
				}
				// Each position is written relative to the previous line's start. For example,
				// lines centred at 30 and then 40 give a second move of +10, and after the first
				// line the vertical step is one line height downward.
				for (int i = 0; i < lines.Count; i++)
				{
					switch (Align)
					{
						case PDFStringHorizontalAlign.Left:
						case PDFStringHorizontalAlign.Justified:
							// Justified is drawn like Left, at twice the left inset but at least
							// 2.
							offsetX = Math.Max(padding[0] * 2, 2);
							break;

						case PDFStringHorizontalAlign.Center:
							offsetX = (w - appearanceFont.ShowTextFile(lines[i])) / 2;
							break;

						case PDFStringHorizontalAlign.Right:
							offsetX = (w - (padding[2] + 2) - appearanceFont.ShowTextFile(lines[i]));
							break;
					}

					ToolboxService.FindProject(this.appearance.Canvas.ToggleFunction.InternalStream,
						new double[] {
										 offsetX - startOffsetX,
										 offsetY});
					ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(25074));

					// Trailing CR and LF are trimmed and the line is encoded by the font before
					// being written.
					byte[] lineBuffer = appearanceFont.ReplaceStub(lines[i].TrimEnd(new char[] { '\r', '\n' }), false);
					this.appearance.Canvas.ToggleFunction.InternalStream.Write(lineBuffer, 0, lineBuffer.Length);
					ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94291));

					startOffsetX = offsetX;
					offsetY = -(appearanceFont.Size * lineFactor);
				}
			}
			else 
			{
				// Right alignment starts at MaxLength minus the text length, so the text ends in
				// the last cell. For example, MaxLength 8 and text "123" start at cell 5. Other
				// alignments start at 0.
				int startPos = 0;
				switch (Align)
				{
					case PDFStringHorizontalAlign.Left:
						startPos = 0;
						break;
					case PDFStringHorizontalAlign.Right:
						startPos = this.ViewEditor.MaxLength - text.Length;
						break;
				}
				double prevCharWidth = 0;
				for (int charPos = 0; charPos < text.Length; charPos++)
				{
					string textChar = this.ViewEditor.Text.Substring(charPos, 1);
					double charWidth = appearanceFont.ShowTextFile(textChar);
					// Each character is centred in its cell, and the move is relative to the
					// previous character's position. For example, with cells of 10, a 6-wide
					// character in cell 0 goes to 2 and a 4-wide one in cell 1 to 13, a move of
					// 11. Only the first move changes the height.
					double newOffsetX = (startPos + charPos) * combSize + ((combSize - charWidth)/2.0);
					offsetX = newOffsetX - prevCharWidth;
					ToolboxService.FindProject(this.appearance.Canvas.ToggleFunction.InternalStream,
						new double[] { offsetX, offsetY});
					ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(25074));

					byte[] lineBuffer = appearanceFont.ReplaceStub(text.Substring(charPos, 1), false);
					this.appearance.Canvas.ToggleFunction.InternalStream.Write(lineBuffer, 0, lineBuffer.Length);
					ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94291));

					prevCharWidth = newOffsetX;
					offsetY = 0;
				}
			}

			// Resetting to 0 keeps the widget in automatic mode for the next rebuild. A
			// substituted font keeps its fitted size.
			if (forceAutomaticFontSize && this.Font == appearanceFont)  
			{

				this.Font.Size = 0;
			}
			// The closing operator must come before CompressAndClose finalises the stream.
			ToolboxService.SortEmulator(this.appearance.Canvas.ToggleFunction.InternalStream, TreeNodeStack.SortEmulator(94300));
			this.appearance.Canvas.CompressAndClose();
		}

		#endregion
	}
}
