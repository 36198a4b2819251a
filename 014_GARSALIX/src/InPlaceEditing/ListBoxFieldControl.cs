/*
 * Edits a PDF list-box field in place as a Windows Forms control. OnWidgetAssigned reads the
 * widget's size, rotation, /TI top index, /MK colours, /BS border width and /DA font size and text
 * colour. Painting draws an off-screen bitmap in points, then copies it to the screen. Mouse
 * clicks and arrow keys change the field's SelectedIndex. Key moves and the scrollbar keep
 * topIndex, the scrollbar value and /TI in step. The scrollbar exists only while the control has
 * focus. The selection handler is raised on lost focus and on tab navigation.
 */
using System;
using PdfColor = ColorCore.ColorSpace;
using ColorModels;
using PdfGrayColors;
using App.Primitives;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AnnotationAppearance;


namespace InPlaceEditing
{
	using Point = System.Drawing.Point; // the renderer declares a global Point
	internal class ListBoxFieldControl : FieldEditorControl, IFieldWidgetHolder
	{
		public ListBoxFieldControl()
		{
		}

		/// <summary>
		/// Synchronized locks on the instance, so adding and removing handlers cannot interleave.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public void AddSelectionChangedHandler(EventHandler<AnnotationEditorEventArgs> handler)
		{
			this.selectionChangedHandler += handler;
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		public void RemoveSelectionChangedHandler(EventHandler<AnnotationEditorEventArgs> handler)
		{
			this.selectionChangedHandler -= handler;
		}

		public GARSALIX.Components.EvmeLix.Forms.PDFListField Field
		{
			get
			{
				return base.FieldWidget.Field as GARSALIX.Components.EvmeLix.Forms.PDFListField;
			}
		}

		public int SelectedIndex
		{
			get
			{
				return this.Field.SelectedIndex;
			}
			// Assigning goes through the field, whose setter throws outside -1..Items.Count-1 and
			// updates /I; the control is repainted only when the index actually changes.
			set
			{
				if (this.SelectedIndex != value)
				{
					this.Field.SelectedIndex = value;
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// The height in points is divided by the row height and truncated: a 50-point-high box
		/// with a 10-point font has rows of 11 points, giving 4.54, so 4 visible rows.
		/// </summary>
		public int VisibleItemCount()
		{
			return (int)(this.GetSize().Height / this.ItemHeight());
		}

		public double ItemHeight()
		{
			return this.FontSize * 1.100000023841858;
		}

		/// <summary>
		/// Returning true for the arrow keys makes them reach the key handlers instead of being
		/// used to move focus.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
					return true;
				default:
					return base.IsInputKey(keyData);
			}
		}

		/// <summary>
		/// The scrollbar range is 0..Count−visible, so its value is always a valid topIndex; with
		/// 10 items and 4 visible rows it runs 0..6, and with LargeChange 1 the top value 6 is
		/// reachable.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			if (this.Field.Items.Count > this.VisibleItemCount())
			{
				ScrollBar scrollBar = new VScrollBar();
				scrollBar.Dock = DockStyle.Right;
				base.Controls.Add(scrollBar);
				scrollBar.Minimum = 0;
				scrollBar.Maximum = this.Field.Items.Count - this.VisibleItemCount();
				scrollBar.SmallChange = 1;
				scrollBar.LargeChange = 1;
				scrollBar.Scroll += this.OnScrollBarScroll;
			}
		}

		/// <summary>
		/// The new top row is stored in /TI, so OnWidgetAssigned restores it next time; topIndex is
		/// then clamped so the last page of rows stays full.
		/// </summary>
		private void OnScrollBarScroll(object sender, ScrollEventArgs e)
		{
			this.topIndex = e.NewValue;
			this.Field.GetCosObject().Dictionary.SetInt("/TI", this.topIndex);
			if (this.topIndex + this.VisibleItemCount() > this.Field.Items.Count)
			{
				this.topIndex = this.Field.Items.Count - this.VisibleItemCount();
			}
			this.Refresh();
		}

		/// <summary>
		/// The scrollbar is taken as Controls[0], the only child OnGotFocus adds. The selection
		/// handler is then raised with both flags false.
		/// </summary>
		protected override void OnLostFocus(EventArgs e)
		{
			if (base.Controls.Count > 0)
			{
				ScrollBar scrollBar = base.Controls[0] as ScrollBar;
				scrollBar.Scroll -= this.OnScrollBarScroll;
				base.Controls.Remove(scrollBar);
				scrollBar.Dispose();
			}
			if (this.selectionChangedHandler != null)
			{
				this.selectionChangedHandler(this, new AnnotationEditorEventArgs(false, false, new Point(0, 0)));
			}
			base.OnLostFocus(e);
		}

		/// <summary>
		/// Tab navigation raises the handler only when the page view has this widget selected,
		/// passing true and the commit state.
		/// </summary>
		protected override void OnTabNavigate(bool commitState)
		{
			if (!base.PageView.IsWidgetSelected(base.FieldWidget))
			{
				return;
			}
			if (this.selectionChangedHandler != null)
			{
				this.selectionChangedHandler(this, new AnnotationEditorEventArgs(true, commitState, new Point(0, 0)));
			}
		}

		/// <summary>
		/// Assigning SelectedIndex repaints on change; a click below the last row selects the last
		/// item, because GetItemIndexAt clamps.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			int index = this.GetItemIndexAt(e.X, e.Y);
			if (index != this.SelectedIndex)
			{
				this.SelectedIndex = index;
				this.Refresh();
			}
			base.OnMouseClick(e);
		}

		/// <summary>
		/// Up and Down move one row and scroll by one when the selection leaves the visible window,
		/// mirroring the scrollbar and /TI. End and Home jump to the ends without changing
		/// topIndex.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Up:
					if (this.SelectedIndex > 0)
					{
						this.SelectedIndex--;
						if (this.SelectedIndex < this.topIndex)
						{
							this.topIndex = this.SelectedIndex;
							(base.Controls[0] as ScrollBar).Value = this.topIndex;
							this.Field.GetCosObject().Dictionary.SetInt("/TI", this.topIndex);
						}
					}
					break;
				case Keys.Down:
					if (this.SelectedIndex < this.Field.Items.Count - 1)
					{
						this.SelectedIndex++;
						if (this.SelectedIndex >= this.topIndex + this.VisibleItemCount())
						{
							this.topIndex++;
							(base.Controls[0] as ScrollBar).Value = this.topIndex;
							this.Field.GetCosObject().Dictionary.SetInt("/TI", this.topIndex);
						}
					}
					break;
				case Keys.End:
					this.SelectedIndex = this.Field.Items.Count - 1;
					break;
				case Keys.Home:
					this.SelectedIndex = 0;
					break;
			}
			Graphics graphics = base.CreateGraphics();
			this.DrawControl(graphics);
			graphics.Dispose();
			base.OnKeyUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			this.DrawControl(e.Graphics);
		}

		/// <summary>
		/// The bitmap's DPI is multiplied by the scale factor and the page unit is points, so all
		/// drawing below uses PDF point sizes before the bitmap is stretched to the control.
		/// </summary>
		private void DrawControl(Graphics target)
		{
			Bitmap image = new Bitmap(base.Width, base.Height, PixelFormat.Format24bppRgb);
			image.SetResolution(target.DpiX * (float)this.GetScaleFactor(), target.DpiY * (float)this.GetScaleFactor());
			Graphics graphics = Graphics.FromImage(image);
			graphics.SmoothingMode = SmoothingMode.AntiAlias;
			graphics.PageUnit = GraphicsUnit.Point;
			PageGeometry.SetGraphicsTransform(0.0, 0.0, this.GetSize().Width, this.GetSize().Height, this.GetEffectiveRotation(), graphics);
			graphics.Clear(this.BackColor);
			if (!this.BorderColor.Equals(Color.Empty) && this.BorderWidth > 0.0)
			{
				Pen pen = new Pen(this.BorderColor, (float)this.BorderWidth);
				// The border rectangle is inset by half the pen width so the whole stroke stays
				// inside: with width 1 it is drawn at 0.5,0.5 with size W−1 by H−1.
				graphics.DrawRectangle(pen, (float)this.BorderWidth / 2f, (float)this.BorderWidth / 2f, this.GetSize().Width - (float)this.BorderWidth, this.GetSize().Height - (float)this.BorderWidth);
				pen.Dispose();
			}
			this.DrawItems(graphics);
			target.DrawImage(image, 0, 0, base.Width, base.Height);
			graphics.Dispose();
			image.Dispose();
		}

		private void DrawItems(Graphics graphics)
		{
			// The first row is placed at height − itemHeight and each next row is shifted by
			// −itemHeight. The highlight starts a tenth of a row below each row's origin, so
			// descenders are covered.
			double top = (double)this.GetSize().Height - this.ItemHeight();
			graphics.TranslateTransform((float)this.BorderWidth + 2f, (float)top, MatrixOrder.Prepend);
			if (this.Field.Items.Count - this.topIndex < this.VisibleItemCount())
			{
				this.topIndex = 0;
			}
			int lastIndex = this.topIndex + this.VisibleItemCount();
			if (lastIndex > this.Field.Items.Count)
			{
				lastIndex = this.Field.Items.Count;
			}
			for (int i = this.topIndex; i < lastIndex; i++)
			{
				if (i == this.SelectedIndex)
				{
					graphics.FillRectangle(SystemBrushes.Highlight, 0f, (float)(-(float)this.ItemHeight()) * 0.1f, (float)this.GetSize().Width, (float)this.ItemHeight());
				}
				this.DrawText(graphics, this.Field.Items[i].Name);
				graphics.TranslateTransform(0f, (float)(-(float)this.ItemHeight()), MatrixOrder.Prepend);
			}
		}

		/// <summary>
		/// Glyph outlines are appended at running offsets in thousandths of an em, then the whole
		/// path is scaled once. If the font program gives a zero advance, the Widths table is used.
		/// Characters below space still advance but add no outline. For a 10-point font, an advance
		/// of 500 moves the next glyph 5 points.
		/// </summary>
		private void DrawText(Graphics graphics, string text)
		{
			GraphicsPath textPath = new GraphicsPath();
			double offset = 0.0;
			double advance = 0.0;
			double unitsPerEm = 1000.0;
			for (int i = 0; i < text.Length; i++)
			{
				advance = this.GetFontResource().FontProgram.GetCharacterAdvance(text[i]) / this.GetFontResource().FontProgram.GetFontUnitsPerThousand();
				int code = text[i];
				if (advance == 0.0 && code < this.GetFontResource().Widths.Length)
				{
					advance = this.GetFontResource().Widths[code] / this.GetFontResource().FontProgram.GetFontUnitsPerThousand();
				}
				if (text[i] >= ' ')
				{
					GraphicsPath glyphPath = this.GetFontResource().FontProgram.GetCharacterOutline(text[i]);
					// Dividing the offset by the glyph-space scale cancels the same factor in the
					// final scale, so offsets end up as advance × FontSize / 1000.
					this.AppendGlyph(textPath, glyphPath, offset / (double)this.GetFontResource().FontProgram.GetGlyphSpaceScale());
				}
				offset += advance;
			}
			double scale = (double)this.FontSize / unitsPerEm * (double)this.GetFontResource().FontProgram.GetGlyphSpaceScale();
			Matrix matrix = new Matrix((float)scale, 0f, 0f, (float)scale, 0f, 0f);
			textPath.Transform(matrix);
			textPath.FillMode = FillMode.Winding;
			SolidBrush solidBrush = new SolidBrush(this.ForeColor);
			graphics.FillPath(solidBrush, textPath);
			textPath.Dispose();
			solidBrush.Dispose();
		}

		/// <summary>
		/// The glyph is shifted into place, copied into the text path, and then shifted back, so
		/// the caller's glyph path is left at its original position.
		/// </summary>
		private void AppendGlyph(GraphicsPath textPath, GraphicsPath glyphPath, double offset)
		{
			if (glyphPath != null && glyphPath.PointCount != 0)
			{
				Matrix matrix = new Matrix(1f, 0f, 0f, 1f, (float)offset, 0f);
				glyphPath.Transform(matrix);
				textPath.AddPath(glyphPath, false);
				matrix = new Matrix(1f, 0f, 0f, 1f, (float)(0.0 - offset), 0f);
				glyphPath.Transform(matrix);
			}
		}

		protected override void OnWidgetAssigned()
		{
			// A negative /TI is treated as 0.
			this.topIndex = this.Field.GetCosObject().Dictionary.GetInt("/TI", 0);
			if (this.topIndex < 0)
			{
				this.topIndex = 0;
			}
			this.SetSize(new SizeF((float)base.FieldWidget.PDFRectangle.Width, (float)base.FieldWidget.PDFRectangle.Height));
			this.SetRotation((int)base.FieldWidget.Rotation);
			this.SetPageRotation((int)base.FieldWidget.Page.Rotation);
			// At 90 or 270 degrees, width and height are swapped so the control's own size is
			// measured along the rotated text direction.
			if (this.GetRotation() == 0 || this.GetRotation() == 180 || this.GetRotation() == -180)
			{
				this.SetSize(new SizeF((float)base.FieldWidget.PDFRectangle.Width, (float)base.FieldWidget.PDFRectangle.Height));
			}
			else
			{
				this.SetSize(new SizeF((float)base.FieldWidget.PDFRectangle.Height, (float)base.FieldWidget.PDFRectangle.Width));
			}
			GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject appearanceStream = base.FieldWidget.GetAppearanceStream();
			if (appearanceStream != null)
			{
				if (appearanceStream.Dictionary["/Matrix"] != null)
				{
					double[] matrixValues = (appearanceStream.Dictionary["/Matrix"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray).ToFloatArray();
					this.SetMatrix(new Matrix((float)matrixValues[0], (float)matrixValues[1], (float)matrixValues[2], (float)matrixValues[3], (float)matrixValues[4], (float)matrixValues[5]));
				}
			}
			else
			{
				appearanceStream = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(base.FieldWidget.GetAnnotationDictionary(), null, null);
			}
			this.SetFontResource(this.CreateFontResource(base.FieldWidget.GetAnnotationCosObject()));
			base.BackColor = Color.White;
			this.BorderColor = Color.Empty;
			GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary appearanceCharacteristics = base.FieldWidget.GetAnnotationDictionary().GetDictionary("/MK", null);
			if (appearanceCharacteristics != null)
			{
				GARSALIX.Components.PDFEngine.PDFObjects.PDFArray backgroundArray = appearanceCharacteristics["/BG"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
				if (backgroundArray != null)
				{
					// /MK colour arrays are read by component count: 1 is gray, 3 is RGB and 4 is
					// CMYK; any other count leaves the default white background or no border.
					PdfColor color = null;
					double[] backgroundValues = backgroundArray.ToFloatArray();
					if (backgroundValues.Length == 1)
					{
						color = new GrayColor(backgroundValues[0]);
					}
					if (backgroundValues.Length == 3)
					{
						color = new RgbColor(backgroundValues[0], backgroundValues[1], backgroundValues[2]);
					}
					if (backgroundValues.Length == 4)
					{
						color = new CmykColor(backgroundValues[0], backgroundValues[1], backgroundValues[2], backgroundValues[3]);
					}
					if (color != null)
					{
						base.BackColor = color.FullColor();
					}
				}
				GARSALIX.Components.PDFEngine.PDFObjects.PDFArray borderArray = appearanceCharacteristics["/BC"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
				if (borderArray != null)
				{
					PdfColor borderColor = null;
					double[] borderValues = borderArray.ToFloatArray();
					if (borderValues.Length == 1)
					{
						borderColor = new GrayColor(borderValues[0]);
					}
					if (borderValues.Length == 3)
					{
						borderColor = new RgbColor(borderValues[0], borderValues[1], borderValues[2]);
					}
					if (borderValues.Length == 4)
					{
						borderColor = new CmykColor(borderValues[0], borderValues[1], borderValues[2], borderValues[3]);
					}
					if (borderColor != null)
					{
						this.BorderColor = borderColor.FullColor();
					}
				}
			}
			this.BorderWidth = 1.0;
			GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary borderStyle = base.FieldWidget.GetAnnotationDictionary().GetDictionary("/BS", null);
			if (borderStyle != null)
			{
				this.BorderWidth = borderStyle.GetReal("/W", 1.0);
			}
			// When the widget has no /DA, the /Parent chain is walked upward and the first
			// non-empty /DA is used.
			string text = base.FieldWidget.GetAnnotationDictionary().GetText("/DA", "");
			if (text.Length == 0)
			{
				GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary parent = base.FieldWidget.GetAnnotationDictionary().GetDictionary("/Parent", null);
				while (parent != null)
				{
					text = parent.GetText("/DA", "");
					if (text.Length > 0)
					{
						break;
					}
					parent = parent.GetDictionary("/Parent", null);
				}
			}
			if (text.Length > 0)
			{
				// /DA operands come before their operator: "/Helv 0 Tf 0 g" sets the font size to
				// 0, which is replaced by 10, and sets a black foreground from the gray value 0.
				string[] tokens = text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < tokens.Length; i++)
				{
					if (tokens[i] == "Tf")
					{
						this.SetFontSize(double.Parse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture));
						if (FontSize == 0.0)
						{
							this.SetFontSize(10.0);
						}
					}
					if (tokens[i] == "g")
					{
						double gray = double.Parse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture);
						GrayColor grayColor = new GrayColor(gray);
						base.ForeColor = grayColor.FullColor();
					}
					if (tokens[i] == "rg")
					{
						double red = double.Parse(tokens[i - 3], NumberStyles.Float, CultureInfo.InvariantCulture);
						double green = double.Parse(tokens[i - 2], NumberStyles.Float, CultureInfo.InvariantCulture);
						double blue = double.Parse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture);
						RgbColor rgbColor = new RgbColor(red, green, blue);
						base.ForeColor = rgbColor.FullColor();
					}
					if (tokens[i] == "k")
					{
						double cyan = double.Parse(tokens[i - 4], NumberStyles.Float, CultureInfo.InvariantCulture);
						double magenta = double.Parse(tokens[i - 3], NumberStyles.Float, CultureInfo.InvariantCulture);
						double yellow = double.Parse(tokens[i - 2], NumberStyles.Float, CultureInfo.InvariantCulture);
						double black = double.Parse(tokens[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture);
						CmykColor cmykColor = new CmykColor(cyan, magenta, yellow, black);
						base.ForeColor = cmykColor.FullColor();
					}
				}
			}
		}

		/// <summary>
		/// The rotation picks the screen axis that runs from the top of the list. The point row
		/// height is converted to device pixels: 11 points at scale 1 and zoom 96 is 11 × 96 / 72 +
		/// 0.5 = 15 pixels, so position 40 gives topIndex + 2.
		/// </summary>
		private int GetItemIndexAt(int x, int y)
		{
			int position = y;
			switch (this.GetEffectiveRotation())
			{
				case 90:
					position = base.Width - x;
					break;
				case 180:
					position = base.Height - y;
					break;
				case 270:
					position = x;
					break;
			}
			int itemHeight = (int)((double)this.ItemHeight() * (double)this.GetScaleFactor() * this.GetPageZoom() / 72.0 + 0.5);
			int index = this.topIndex + position / itemHeight;
			if (index >= this.Field.Items.Count)
			{
				index = this.Field.Items.Count - 1;
			}
			return index;
		}

		/// <summary>
		/// Returns null when no item is selected, otherwise the selected item's value rather than
		/// its displayed name.
		/// </summary>
		public string GetFieldValue()
		{
			GARSALIX.Components.EvmeLix.Forms.PDFListItem selectedItem = this.Field.SelectedItem;
			if (selectedItem == null)
			{
				return null;
			}
			return selectedItem.Value;
		}

		/// <summary>
		/// Index of the first visible row, shared by drawing, scrolling, key handling and hit
		/// testing, and stored in /TI.
		/// </summary>
		private int topIndex;

		private EventHandler<AnnotationEditorEventArgs> selectionChangedHandler;
	}
}
