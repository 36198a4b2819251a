/*
 * Hosts an editable PDF list-box field as a Windows Forms control that draws its items itself.
 * evmelix_symbol04 loads the widget's state: the first visible row from /TI, the size swapped for
 * rotation, the font, the background and border colours, the border width, and the text size and
 * colour from DA. Painting renders into an off-screen bitmap in points, from topIndex down, and
 * fills glyph outlines taken from the font rasterizer. Mouse clicks and keys change the field's
 * SelectedIndex, and scrolling writes topIndex back to /TI. Gaining focus adds a scroll bar when
 * the items exceed the visible rows, and losing focus removes it and raises ControlExit.
 */
namespace evmelix_symbol00
{
	using System;
	using System.Drawing;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using GARSALIX.Components.EvmeLix.Annotations;

	internal class evmelix_symbol07 : bx, evmelix_symbol00
	{
		/// <summary>
		/// Index of the first item drawn. It is shared by painting, hit-testing, the scroll bar and
		/// the /TI entry, and the code keeps them in step by hand.
		/// </summary>
		private int topIndex = 0;
		/// <summary>
		/// Raised with both flags false on focus loss, and with true plus the caller's flag from
		/// evmelix_symbol03.
		/// </summary>
		private EventHandler<evmelix_symbol05> controlExit;

		public evmelix_symbol07()
		{
		}

		public event EventHandler<evmelix_symbol05> ControlExit
		{
			add
			{
				controlExit += value;
			}
			remove
			{
				controlExit -= value;
			}
		}

		/// <summary>
		/// Uses an `as` cast, so it yields null when the widget's field is not a list field; the
		/// members below dereference it without checking.
		/// </summary>
		public GARSALIX.Components.EvmeLix.Forms.PDFListField Field
		{
			get
			{
				return FieldWidget.Field as GARSALIX.Components.EvmeLix.Forms.PDFListField;
			}
		}

		/// <summary>
		/// The setter writes straight into the field and repaints only when the value changes, so
		/// assigning the current index does nothing.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				return Field.SelectedIndex;
			}
			set
			{
				if (SelectedIndex != value)
				{
					Field.SelectedIndex = value;
					Refresh();
				}
			}
		}

		/// <summary>
		/// Truncates to whole rows, so a partial last row is not counted: a height of 50 with a
		/// LineHeight of 13.2 gives 3.78, which becomes 3.
		/// </summary>
		public int MaxVisibleItems
		{
			get
			{
				return (int)(LogicalSize.Height / LineHeight);
			}
		}

		/// <summary>
		/// Shares LogicalSize's point units, so a 12-point font gives rows about 13.2 high.
		/// </summary>
		public double LineHeight
		{
			get
			{
				return FontSize * 1.100000023841858D;
			}
		}

		/// <summary>
		/// Marks the arrow keys as input keys so they reach OnKeyUp instead of moving focus to
		/// another control.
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
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			if (Field.Items.Count > MaxVisibleItems)
			{
				// enable scrolling
				ScrollBar sBar = new VScrollBar();
				sBar.Dock = DockStyle.Right;
				this.Controls.Add(sBar);

				sBar.Minimum = 0;
				// Each scroll step moves the list by one item: with 10 items and 4 visible rows
				// the bar runs 0..6, and at 6 it shows items 6 to 9.
				sBar.Maximum = (Field.Items.Count - MaxVisibleItems);
				sBar.SmallChange = 1;
				sBar.LargeChange = 1;
				sBar.Scroll += new ScrollEventHandler(OnScrollBarScroll);
			}
		}

		/// <summary>
		/// The bar's new value becomes the top row and is stored in /TI; it is then clamped so that
		/// the last page stays full.
		/// </summary>
		private void OnScrollBarScroll(object b, ScrollEventArgs c)
		{
			topIndex = c.NewValue;
			Field.FieldObject.Dictionary.cyp("/TI", topIndex);

			if (topIndex + MaxVisibleItems > Field.Items.Count)
			{
				topIndex = Field.Items.Count - MaxVisibleItems;
			}

			this.Refresh();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if (this.Controls.Count > 0)
			{
				// Treats the first child control as the scroll bar added in OnGotFocus.
				var sBar = this.Controls[0] as ScrollBar;
				// A freshly created delegate removes the handler because delegates compare equal
				// by target and method.
				sBar.Scroll -= new ScrollEventHandler(OnScrollBarScroll);
				this.Controls.Remove(sBar);
				sBar.Dispose();
			}

			// fire event
			if (controlExit != null)
			{
				controlExit(this, new evmelix_symbol05(false, false, new Point(0, 0)));
			}
			
			base.OnLostFocus(e);
		}

		protected override void evmelix_symbol03(bool b)
		{
			// ControlExit is raised only when this PageView check on the widget returns true;
			// otherwise the call does nothing.
			bool c = PageView.evmelix_symbol00(FieldWidget);

			if (c == false)
			{
				return;
			}

			if (controlExit != null)
			{
				controlExit(this, new evmelix_symbol05(true, b, new Point(0, 0)));
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			// Mapping goes through GetItemIndexAt, which clamps clicks below the last item onto
			// the last item.
			var b = this.GetItemIndexAt(e.X, e.Y);

			if (b != SelectedIndex)
			{
				SelectedIndex = b;
				Refresh();
			}

			base.OnMouseClick(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Up:
				{
					// Up and Down move the selection by one item and scroll by one row when it
					// leaves the window. For example, with topIndex 0, 4 visible rows and the
					// selection moving from 3 to 4, 4 >= 0 + 4, so topIndex becomes 1. Home and
					// End leave topIndex unchanged.
					if (SelectedIndex > 0)
					{
						this.SelectedIndex--;

						if (this.SelectedIndex < topIndex)
						{
							topIndex = SelectedIndex;
							(Controls[0] as ScrollBar).Value = topIndex;
							Field.FieldObject.Dictionary.cyp("/TI", topIndex);
						}
					}
				}
				break;
				
				case Keys.Down:
				{
					if (SelectedIndex < (Field.Items.Count - 1))
					{
						this.SelectedIndex++;

						if (SelectedIndex >= topIndex + MaxVisibleItems)
						{
							topIndex++;
							(Controls[0] as ScrollBar).Value = topIndex;

							Field.FieldObject.Dictionary.cyp("/TI", topIndex);
						}
					}
				}
				break;

				case Keys.Home:
					SelectedIndex = 0;
					break;
					
				case Keys.End:
					SelectedIndex = Field.Items.Count - 1;
					break;
			}

			// needed for smooth scrolling :(
			Graphics g = this.CreateGraphics();
			this.OnPaint(g);
			g.Dispose();

			base.OnKeyUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			this.OnPaint(e.Graphics);
		}

		/// <summary>
		/// Renders everything into one bitmap and then copies it in a single DrawImage, so the
		/// screen never shows a half-drawn list.
		/// </summary>
		private void OnPaint(Graphics g)
		{
			Bitmap bmp = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
			// Multiplying the DPI by ScaleFactor makes one point cover proportionally more pixels,
			// so the point-based drawing below follows the zoom.
			bmp.SetResolution(g.DpiX * (float)this.ScaleFactor, g.DpiY * (float)this.ScaleFactor);

			Graphics newGraphics = Graphics.FromImage(bmp);
			newGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			newGraphics.PageUnit = GraphicsUnit.Point;
			evmelix_symbol051.evmelix_symbol02.evmelix_symbol00(0.0D, 0.0D, LogicalSize.Width, LogicalSize.Height, RelativeRotation, newGraphics);

			newGraphics.Clear(this.BackColor);

			// An empty BorderColor means no border. The rectangle is inset by half the pen width
			// so the centred stroke stays inside: a width of 2 draws from (1,1) with size Width-2
			// by Height-2.
			if ((BorderColor.Equals(Color.Empty) == false) && BorderWidth > 0D)
			{
				Pen p = new Pen(BorderColor, (float)BorderWidth);
				newGraphics.DrawRectangle(p, (float)this.BorderWidth / 2.0f, (float)BorderWidth / 2.0f,            LogicalSize.Width - (float)this.BorderWidth, LogicalSize.Height - (float)this.BorderWidth);
				p.Dispose();
			}	

			this.DrawItems(newGraphics);

			g.DrawImage(bmp, 0, 0, Width, Height);

			newGraphics.Dispose();
			bmp.Dispose();
		}

		/// <summary>
		/// Rows start at y = Height - LineHeight and step by -LineHeight. With a height of 50 and a
		/// LineHeight of 13.2, successive rows sit at 36.8, 23.6 and 10.4.
		/// </summary>
		private void DrawItems(Graphics g)
		{
			double startY = LogicalSize.Height - LineHeight * 1;

			g.TranslateTransform( (float)BorderWidth + 2f, (float) startY, MatrixOrder.Prepend);

			if ((Field.Items.Count - topIndex) < MaxVisibleItems)
			{
				topIndex = 0;
			}

			// Stops at the last item when fewer than a full window of items remain.
			int maxI = topIndex + MaxVisibleItems;
			if (maxI > Field.Items.Count)
			{
				maxI = Field.Items.Count;
			}

			for (int i = topIndex; i < maxI; i++)
			{
				// does this need highlighting?
				if (i == SelectedIndex)
				{
					// The highlight starts a tenth of a line below the row origin and spans the
					// whole logical width.
					g.FillRectangle(SystemBrushes.Highlight, 0, (float)-this.LineHeight * 0.1f, this.LogicalSize.Width, (float)this.LineHeight);
				}

				// write text
				this.DrawText(g, Field.Items[i].Name);

				g.TranslateTransform(0f, (float) - this.LineHeight, MatrixOrder.Prepend);
			}
		}

		private void DrawText(Graphics g, string text)
		{
			// Collects every glyph outline into one path and fills it once.
			GraphicsPath path = new GraphicsPath();

			double x = 0;
			double width = 0;
			double allPossibleWidth = 1000;
			for (int i = 0; i < text.Length; i++)
			{
				// The advance comes from the rasterizer and falls back to the font's Widths table
				// when it is zero and the character code is within the table.
				width = PDFFont.Rasterizer.evmelix_symbol05(text[i]) / PDFFont.Rasterizer.FontMatrixScaling;

				int code = text[i];
				if (width == 0 && code < PDFFont.Widths.Length)
				{
					width = PDFFont.Widths[code] / PDFFont.Rasterizer.FontMatrixScaling;
				}

				// Characters below space add no outline but still advance x.
				if (text[i] >= ' ')
				{
					GraphicsPath p = PDFFont.Rasterizer.evmelix_symbol06(text[i]);

					// translate to position
					this.AppendPath(path, p, x / PDFFont.Rasterizer.ScaleFactor);
				}

				x += width;
			}

			// Font Scaling - Type3 fonts may have a other FontMatrix as the typical 0.001
			double factor = (FontSize / allPossibleWidth) * PDFFont.Rasterizer.ScaleFactor;
			// Scale Font dependent on Font Matrix values
			Matrix m = new Matrix((float)factor, 0, 0, (float)factor, 0, 0);
			path.Transform(m);
			
			// Do the char filling with filling mode nonzero winding
			path.FillMode = FillMode.Winding;
			SolidBrush brush = new SolidBrush(this.ForeColor);
			g.FillPath(brush, path);

			path.Dispose();
			brush.Dispose();
		}

		/// <summary>
		/// Adds the specified path object to the specified path container.
		/// </summary>
		private void AppendPath(GraphicsPath c, GraphicsPath p, double x)
		{
			// Null or empty glyph paths are skipped, so missing glyphs leave only their advance.
			if (p == null || p.PointCount == 0)
			{
				return;
			}

			// Shifts the glyph by x, copies it into the container, then shifts it back, so the
			// rasterizer's path is left at its original position.
			Matrix m = new Matrix(1, 0, 0, 1, (float)x, 0);
			p.Transform(m);
			c.AddPath(p, false);
			m = new Matrix(1, 0, 0, 1, -(float)x, 0);
			p.Transform(m);
		}
		
		protected override void evmelix_symbol04()
		{
			// The top row comes from /TI and defaults to 0 when the entry is absent.
			this.topIndex = Convert.ToInt32(Field.FieldObject.Dictionary.evmelix_symbol01("/TI", 0));

			base.LogicalSize = new SizeF(FieldWidget.Rectangle.Width, FieldWidget.Rectangle.Height);      
			base.FieldRotation = (int)FieldWidget.Rotation;
			base.PageRotation = (int)FieldWidget.Page.Rotation;

			// At 90 or 270 degrees the rectangle's sides swap: a 100×20 widget becomes 20×100
			// logically.
			if ((base.FieldRotation == 0) || (base.FieldRotation == 180))
			{
				base.LogicalSize = new SizeF(FieldWidget.Rectangle.Width, FieldWidget.Rectangle.Height);
			}
			else
			{
				base.LogicalSize = new SizeF(FieldWidget.Rectangle.Height, FieldWidget.Rectangle.Width);
			}

			global::evmelix_symbol02.ai externalStream = FieldWidget.ActiveAppearanceObject;

			if (externalStream != null)
			{
				// Has matrix ?
				if (externalStream.Dictionary["/Matrix"] != null)
				{
					double[] matrixValues = (externalStream.Dictionary["/Matrix"] as evmelix_symbol011.ah).cya();
					base.Matrix = new Matrix((float)matrixValues[0], (float)matrixValues[1], (float)matrixValues[2], (float)matrixValues[3], (float)matrixValues[4], (float)matrixValues[5]);
				}
			}
			else
			{
				externalStream = global::evmelix_symbol09.evmelix_symbol02.evmelix_symbol00(FieldWidget.RawAnnotation, null, null);
			}

			base.PDFFont = this.evmelix_symbol05(FieldWidget.AnnotationObject);

			// dahs lines around field ?... colors ?
			this.BackColor = Color.White;
			this.BorderColor = Color.Empty;
			global::evmelix_symbol05.aj pdfDic = FieldWidget.RawAnnotation.evmelix_symbol01("/MK", (global::evmelix_symbol05.aj)null);

			if (pdfDic != null)
			{                
				// BG color as defined in MK dict ?
				evmelix_symbol011.ah arr = pdfDic["/BG"] as evmelix_symbol011.ah;
				if (arr != null)
				{
					global::evmelix_symbol05.evmelix_symbol081 color = null;

					double[] values = arr.cya();
					if (values.Length == 1)
					{
						color = new global::evmelix_symbol06.evmelix_symbol011(values[0]);
					}
					if (values.Length == 3)
					{
						color = new evmelix_symbol071.ao(values[0], values[1], values[2]);
					}
					if (values.Length == 4)
					{
						color = new evmelix_symbol04.evmelix_symbol06(values[0], values[1], values[2], values[3]);
					}

					if (color != null)
					{
						this.BackColor = color.evmelix_symbol00();
					}
				}

				// border color ?
				arr = pdfDic["/BC"] as evmelix_symbol011.ah;
				if (arr != null)
				{
					double[] values = arr.cya();
					global::evmelix_symbol05.evmelix_symbol081 color = null;

					if (values.Length == 1)
					{
						color = new global::evmelix_symbol06.evmelix_symbol011(values[0]);
					}
					if (values.Length == 3)
					{
						color = new evmelix_symbol071.ao(values[0], values[1], values[2]);
					}
					if (values.Length == 4)
					{
						color = new evmelix_symbol04.evmelix_symbol06(values[0], values[1], values[2], values[3]);
					}

					if (color != null)
					{
						BorderColor = color.evmelix_symbol00();
					}
				}
			}

			// A border width of 1 is used unless /BS gives /W.
			BorderWidth = 1D;
			global::evmelix_symbol05.aj borderDict = FieldWidget.RawAnnotation.evmelix_symbol01("/BS", (global::evmelix_symbol05.aj)null);
			if (borderDict != null)
			{
				// border width as defined in BS dict ?
				BorderWidth = borderDict.evmelix_symbol06("/W", 1D);
			}

			string da = FieldWidget.RawAnnotation.evmelix_symbol01("/DA", evmelix_symbol061.evmelix_symbol07.evmelix_symbol00("\n"));

			// An empty DA on the widget is inherited from the nearest /Parent that has a non-empty
			// one.
			if (da.Length == 0)
			{
				// retrieve from field parent
				for (global::evmelix_symbol05.aj parentDict = FieldWidget.RawAnnotation.evmelix_symbol01("/Parent", (global::evmelix_symbol05.aj)null); parentDict != null; parentDict = parentDict.evmelix_symbol01("/Parent", (global::evmelix_symbol05.aj)null))
				{
					da = parentDict.evmelix_symbol01("/DA", evmelix_symbol061.evmelix_symbol07.evmelix_symbol00("\n"));

					if (da.Length > 0)
					{
						break;
					}
				}
			}

			if (da.Length > 0)
			{
				// Each operator takes its operands from the tokens before it. For example, "/Helv
				// 12 Tf 0 0 1 rg" sets a size of 12 and blue text. The split works on any run of
				// whitespace, and the parse assumes each operator has at least that many tokens
				// before it.
				string[] daParts = da.Split(new char[] { ' ', '\t', '\r', '\n', '\f' }, StringSplitOptions.RemoveEmptyEntries);

				// Every operator in the string is applied in order, so a later Tf or colour
				// overrides an earlier one.
				for (int i = 0; i < daParts.Length; i++)
				{
					// font size?
					if (daParts[i] == "Tf")
					{
						FontSize = double.Parse(daParts[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture);

						// A size of 0 is replaced by a fixed 10 rather than fitted to the field.
						if (FontSize == 0)
						{
							FontSize = 10;
						}
					}

					// gray fill color ?
					if (daParts[i] == "g")
					{
						double value1 = double.Parse(daParts[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture);
						global::evmelix_symbol05.evmelix_symbol081 color = new global::evmelix_symbol06.evmelix_symbol011(value1);
						this.ForeColor = color.evmelix_symbol00();
					}

					// rgb fill color ?
					if (daParts[i] == "rg")
					{
						double value1 = double.Parse(daParts[i - 3], NumberStyles.Float, CultureInfo.InvariantCulture);
						double value2 = double.Parse(daParts[i - 2], NumberStyles.Float, CultureInfo.InvariantCulture);
						double value3 = double.Parse(daParts[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture);
						global::evmelix_symbol05.evmelix_symbol081 color = new evmelix_symbol071.ao(value1, value2, value3);
						this.ForeColor = color.evmelix_symbol00();
					}

					// cmyk fill color ?
					if (daParts[i] == "k")
					{
						double c = double.Parse(daParts[i - 4], NumberStyles.Float, CultureInfo.InvariantCulture);
						double m = double.Parse(daParts[i - 3], NumberStyles.Float, CultureInfo.InvariantCulture);
						double y = double.Parse(daParts[i - 2], NumberStyles.Float, CultureInfo.InvariantCulture);
						double k = double.Parse(daParts[i - 1], NumberStyles.Float, CultureInfo.InvariantCulture);

						global::evmelix_symbol05.evmelix_symbol081 color = new evmelix_symbol04.evmelix_symbol06(c, m, y, k);
						this.ForeColor = color.evmelix_symbol00();
					}
				}
			}
		}

		private int GetItemIndexAt(int a, int b)
		{
			int c = b;

			// Picks the pixel coordinate that runs along the rows for the current rotation; at 0
			// degrees that is the mouse y.
			switch (RelativeRotation)
			{
				case 90:
					c = Width - a;
					break;

				case 180:
					c = Height - b;
					break;

				case 270:
					c = a;
					break;
			}

			// Converts points to pixels and rounds. With a LineHeight of 13.2, a ScaleFactor of 1
			// and a Dpi of 96 this gives 18, so y = 40 maps to topIndex + 2.
			int lineHeight = (int)(this.LineHeight * ScaleFactor * Dpi / 72 + 0.5D);
			int d = topIndex + c / lineHeight;

			if (d >= Field.Items.Count)
			{
				d = Field.Items.Count - 1;
			}

			return d;
		}

		/// <summary>
		/// Returns the selected item's Value, or null when nothing is selected.
		/// </summary>
		public string evmelix_symbol02()
		{
			// get selected item
			GARSALIX.Components.EvmeLix.Forms.PDFListItem item = Field.SelectedItem;

			if (item == null)
			{
				return null;
			}

			return item.Value;
		}
	}
}
