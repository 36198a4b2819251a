/*
 * Shows a PDF drop-down list form field as a WinForms control and lets the user change its
 * selection. evmelix_symbol04 reads the widget's annotation dictionaries once to set logical size,
 * rotation, appearance matrix, font, colors, border width and font size. Render then draws
 * offscreen in point units: the border, the selected item's name as filled glyph outlines from the
 * PDF font's rasterizer, and an arrow button. A click opens a drop-down holding a list control,
 * turned to match the field's rotation. ControlExit reports focus leaving, by tab or otherwise,
 * and dropDownOpen keeps that from firing while the list has focus.
 */
namespace evmelix_symbol00
{
	using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

	internal class evmelix_symbol06 : bx, evmelix_symbol00
	{
		/// <summary>
		/// Popup that holds the list; its Content is used as an evmelix_symbol07. It can be
		/// disposed and set to null on focus loss, and OnMouseClick builds it again.
		/// </summary>
		private evmelix_symbol08 dropDown;
		/// <summary>
		/// True from just before the list opens until its Closing event; OnLostFocus checks it to
		/// tell focus moving into the list from focus leaving the field.
		/// </summary>
		private bool dropDownOpen;
		/// <summary>
		/// Backing delegate for ControlExit, invoked directly, so each raise checks it for null
		/// first.
		/// </summary>
		private EventHandler<evmelix_symbol05> controlExit;

		/// <summary>
		/// A drop-down with fresh list content exists from construction, so the first click doesn't
		/// need to build one.
		/// </summary>
		public evmelix_symbol06()
		{
			evmelix_symbol07 content = new evmelix_symbol07();
			dropDown = new evmelix_symbol08(content);
		}

		/// <summary>
		/// Synchronized accessors lock on this instance while adding or removing handlers.
		/// </summary>
		public event EventHandler<evmelix_symbol05> ControlExit {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				this.controlExit += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				this.controlExit -= value;
			}
		}

        /// <summary>
        /// The as cast gives null if the widget's field isn't a drop-down list field; SelectedIndex
        /// and the drawing code use it without a check.
        /// </summary>
        public GARSALIX.Components.EvmeLix.Forms.PDFDropDownListField Field {
			get {
                return base.FieldWidget.Field as GARSALIX.Components.EvmeLix.Forms.PDFDropDownListField;
			}
		}
        
        public int SelectedIndex {
			get {
				return this.Field.SelectedIndex;
			}
			set {
				// Writing and refreshing happen only on a change, so setting the current index
				// causes no repaint.
				if (this.SelectedIndex != value) {
                    this.Field.SelectedIndex = value;
					this.Refresh();
				}
			}
		}

        public double TextBaseline {
			get {
				// Centers one line vertically. Example: logical height 20 and font size 10 give a
				// line height of 11, so (20 - 11) / 2 = 4.5.
				return (this.LogicalSize.Height - this.LineHeight) / 2;
			}
		}
        
        public double LineHeight {
			get {
				return this.FontSize * 1.1f;
			}
		}

		#region Control Overrides

		protected override void OnGotFocus (EventArgs e)
        {
            base.OnGotFocus (e);
        }

        protected override void OnLostFocus (EventArgs e)
        {
            // While the list is open, focus moves to it, so the drop-down must not be disposed and
            // ControlExit must not fire at that moment. Once disposed, dropDown is null until a
            // later click creates it again.
            if (!this.dropDownOpen && this.dropDown != null) 
            {
                this.dropDown.Dispose ();
                this.dropDown = null;
            }
            if (this.controlExit != null && !this.dropDownOpen) 
            {
                // A non-tab exit: both flags false, point at the origin.
                this.controlExit (this, new evmelix_symbol05 (false, false, new Point (0, 0)));
            }
            base.OnLostFocus (e);
        }

        protected override void evmelix_symbol03 (bool shiftPressed)
        {
            // The page view decides whether focus may leave this widget; when it says no, nothing
            // is raised and focus stays.
            bool canMove = base.PageView.evmelix_symbol00 (base.FieldWidget);
            if (!canMove) 
            {
                return;
            }
            if (this.controlExit != null) 
            {
                // Subscribers get the tab flag and the shift state, which can pick the next or
                // previous field.
                this.controlExit (this, new evmelix_symbol05 (true, shiftPressed, new Point (0, 0)));
            }
        }

        protected override void OnMouseClick (MouseEventArgs e)
		{
			// Each click re-wires the list and shows it. The handlers added here are removed in
			// OnDropDownClosing, so each open/close pair leaves the subscriptions balanced.
			base.OnMouseClick (e);
			if (this.dropDown == null) {
				this.dropDown = new evmelix_symbol08 (new evmelix_symbol07 ());
			}
			// Both places that build the drop-down give it an evmelix_symbol07, so the cast gets
			// the list control.
			evmelix_symbol07 listControl = this.dropDown.Content as evmelix_symbol07;
			listControl.PageView = base.PageView;
			listControl.MouseClick += new MouseEventHandler (this.OnListMouseClick);
			listControl.ControlExit += new EventHandler<evmelix_symbol05> (this.OnListControlExit);
			listControl.FieldWidget = base.FieldWidget;
			listControl.ScaleFactor = base.ScaleFactor;
            listControl.Visible = true;
            listControl.Dpi = Dpi;
			// The list's logical height is three field heights, matching the pixel size given to
			// the popup for 0 and 180 degrees.
			listControl.LogicalSize = new SizeF(base.LogicalSize.Width, base.LogicalSize.Height * 3);
            // Set before the popup appears, because the list taking focus fires OnLostFocus, which
            // must then keep the drop-down and skip ControlExit.
            this.dropDownOpen = true;
            this.dropDown.Closing += new ToolStripDropDownClosingEventHandler (this.OnDropDownClosing);
            this.dropDown.DropShadowEnabled = true;
			// At 90 and 270 the field runs sideways, so width is tripled instead of height, and
			// the opening side turns with the field. Other rotation values match no case, so no
			// size is set and evmelix_symbol00 isn't called.
			int relativeRotation = base.RelativeRotation;
			switch (relativeRotation) 
			{
				case 0:
	                this.dropDown.Width = this.Width;
	                this.dropDown.Height = 3 * this.Height;
	                this.dropDown.evmelix_symbol00 (this, ToolStripDropDownDirection.BelowRight);
	                break;
				case 90:
	                this.dropDown.Width = 3 * this.Width;
	                this.dropDown.Height = this.Height;
	                this.dropDown.evmelix_symbol00 (this, ToolStripDropDownDirection.Left);
	                break;
				case 180:
	                this.dropDown.Width = this.Width;
	                this.dropDown.Height = 3 * this.Height;
	                this.dropDown.evmelix_symbol00 (this, ToolStripDropDownDirection.AboveRight);
	                break;
				case 270:
	                this.dropDown.Width = 3 * this.Width;
	                this.dropDown.Height = this.Height;
	                this.dropDown.evmelix_symbol00 (this, ToolStripDropDownDirection.Right);
	                break;
			}
		}

        private void OnListControlExit (object sender, evmelix_symbol05 e)
        {
            // The popup is closed first, which runs OnDropDownClosing; only then is a tab exit
            // passed on, with shift, so navigation goes on from this field.
            this.dropDown.Close ();
            if (e.TabPressed) 
            {
                this.evmelix_symbol03 (e.ShiftPressed);
            }
        }

        private void OnListMouseClick (object sender, MouseEventArgs e)
        {
            // Closing the popup runs OnDropDownClosing, which clears the open flag and repaints
            // the field.
            this.dropDown.Close ();
        }

        private void OnDropDownClosing (object sender, ToolStripDropDownClosingEventArgs e)
        {
            this.dropDownOpen = false;
            // Removing with a new delegate works because delegates are equal when their target and
            // method match.
            this.dropDown.Closing -= new ToolStripDropDownClosingEventHandler (this.OnDropDownClosing);
            evmelix_symbol07 listControl = this.dropDown.Content as evmelix_symbol07;
            listControl.MouseClick -= new MouseEventHandler (this.OnListMouseClick);
            listControl.ControlExit -= new EventHandler<evmelix_symbol05> (this.OnListControlExit);
            // Repaints so the field shows whatever selection the list left.
            this.Refresh ();
        }

        protected override void OnKeyUp (KeyEventArgs e)
        {
            switch (e.KeyCode) {
            case Keys.Up:
                // Up and Down keep the index in 0..Count-1; Home and End jump to the ends.
                if (this.SelectedIndex > 0) {
                    this.SelectedIndex--;
                }
                break;
            case Keys.Down:
                    if (this.SelectedIndex < this.Field.Items.Count-1) {
                    this.SelectedIndex++;
                }
                break;
            case Keys.Home:
                this.SelectedIndex = 0;
                break;
            case Keys.End:
                this.SelectedIndex = this.Field.Items.Count-1;
                break;
            }
            // Draws at once for every key, handled or not; the setter's Refresh covers only actual
            // changes.
            Graphics g = this.CreateGraphics ();
            this.Render (g);
            g.Dispose ();
            base.OnKeyUp (e);
        }

        protected override void OnPaint (PaintEventArgs e)
        {
            this.Render (e.Graphics);
        }
		
        private void Render (Graphics target)
        {
            // Draws into an offscreen bitmap the size of the control, then copies it in one step.
            // With PageUnit set to Point, the resolution is the target DPI times ScaleFactor, so
            // logical points fill the bitmap. Example: 96 dpi and scale 1.5 give 144 dpi, so one
            // point is 2 pixels.
            Bitmap bitmap = new Bitmap (this.Width, this.Height, PixelFormat.Format24bppRgb);
            bitmap.SetResolution (target.DpiX * (float)this.ScaleFactor, target.DpiY * (float)this.ScaleFactor);
            Graphics graphics = Graphics.FromImage (bitmap);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.PageUnit = GraphicsUnit.Point;
            // Gets the logical size, rotation and graphics before any drawing, so all later
            // drawing uses whatever state it sets on the graphics.
            global::evmelix_symbol051.evmelix_symbol02.evmelix_symbol00 (0, 0, (double)this.LogicalSize.Width, (double)this.LogicalSize.Height, this.RelativeRotation, graphics);
            graphics.Clear (this.BackColor);
            // The default Color.Empty border color or a zero width means no border.
            bool hasBorder = !base.BorderColor.Equals (Color.Empty) && base.BorderWidth > 0;
			if (hasBorder) 
			{
                Pen pen = new Pen (base.BorderColor, (float)base.BorderWidth);
                // A pen strokes centered on its path, so an inset of half the width keeps the
                // whole stroke inside. Example: width 2 draws from (1,1) with size W-2 by H-2.
                graphics.DrawRectangle (pen, (float)base.BorderWidth / 2, (float)base.BorderWidth / 2, this.LogicalSize.Width - (float)base.BorderWidth, this.LogicalSize.Height - (float)base.BorderWidth);
                pen.Dispose ();
            }
            this.DrawSelectedItem (graphics);
            this.DrawDropDownArrow (graphics);
            target.DrawImage (bitmap, 0, 0, this.Width, this.Height);
            graphics.Dispose ();
            bitmap.Dispose ();
        }

        private void DrawDropDownArrow (Graphics graphics)
        {
            // The button is half the height wide, at the right edge inside the border. Example:
            // 100 x 20 with border 1 gives x = 100 - 10 - 1 = 89 and dx = 10, filling 89..99
            // horizontally and 1..19 vertically.
            double x = (double)this.LogicalSize.Width - (double)this.LogicalSize.Height / 2 - (double)base.BorderWidth;
            double dx = (double)this.LogicalSize.Height / 2;
            graphics.FillRectangle (SystemBrushes.Control, (float)x, (float)base.BorderWidth, (float)dx, this.LogicalSize.Height - 2 * (float)base.BorderWidth);
            // Triangle with its base at two thirds of the height, from x+dx/4 to x+3dx/4, and its
            // tip at one third of the height, centered at x+dx/2.
            PointF[] points = new PointF[] {
				new PointF ((float)(x + dx / 4), this.LogicalSize.Height * 2 / 3),
				new PointF ((float)(x + dx * 3 / 4), this.LogicalSize.Height * 2 / 3),
				new PointF ((float)(x + dx / 2), this.LogicalSize.Height / 3)
			};
            graphics.FillPolygon (SystemBrushes.ControlText, points);
        }

        private void DrawSelectedItem (Graphics graphics)
        {
            // Save and Restore keep the text translation from reaching the arrow drawn after it.
            var g = graphics.Save ();
            graphics.TranslateTransform ((float)base.BorderWidth + 2, (float)this.TextBaseline, MatrixOrder.Prepend);
            // With no selection the text is empty, and DrawText returns before drawing.
            var t = this.Field.SelectedItem != null ? this.Field.SelectedItem.Name : "";
            this.DrawText (graphics, t);
            graphics.Restore (g);
        }

        /// <summary>
        /// Builds one path from per-character outlines laid out in font units, then scales it once
        /// to the font size.
        /// </summary>
        private void DrawText (Graphics graphics, string text)
        {
            if (text.Length == 0) {
                return;
            }
            GraphicsPath graphicsPath = new GraphicsPath ();
            double offset = 0;
            double advance = 0;
            double unitsPerEm = 1000;
            for (int i = 0; i < text.Length; i++) {
                // The advance comes from the rasterizer; when that gives zero, the font's Widths
                // entry for the character code is used if the code is in range.
                advance = this.PDFFont.Rasterizer.evmelix_symbol05 (text [i]) / this.PDFFont.Rasterizer.FontMatrixScaling;
                int charCode = (int)text [i];
                if (advance == 0.0 && charCode < this.PDFFont.Widths.Length) {
                    advance = (double)this.PDFFont.Widths [charCode] / this.PDFFont.Rasterizer.FontMatrixScaling;
                }
                // Characters below space move the pen by their advance but add no outline.
                if (text [i] >= ' ') {
                    GraphicsPath glyphPath = this.PDFFont.Rasterizer.evmelix_symbol06 (text [i]);
                    // The offset is divided by ScaleFactor because the whole path is multiplied by
                    // it below. Net position: offset times FontSize / 1000.
                    this.AppendGlyph (graphicsPath, glyphPath, offset / this.PDFFont.Rasterizer.ScaleFactor);
                }
                offset += advance;
            }
            // Font units are taken as 1000 per em. Example: FontSize 10 and ScaleFactor 1 give
            // 0.01, so an advance of 500 becomes 5 points.
            double scale = this.FontSize / unitsPerEm * this.PDFFont.Rasterizer.ScaleFactor;
            Matrix matrix = new Matrix ((float)scale, 0f, 0f, (float)scale, 0f, 0f);
            graphicsPath.Transform (matrix);
            // Nonzero winding keeps glyphs that overlap from cancelling each other out.
            graphicsPath.FillMode = FillMode.Winding;
            SolidBrush solidBrush = new SolidBrush (this.ForeColor);
            graphics.FillPath (solidBrush, graphicsPath);
            graphicsPath.Dispose ();
            solidBrush.Dispose ();
        }

        private void AppendGlyph (GraphicsPath path, GraphicsPath glyph, double offset)
        {
            // Null or empty outlines are skipped.
            if (glyph != null && glyph.PointCount != 0) {
                // The glyph is shifted to its pen position and copied into the path, then shifted
                // back, so the path object passed in keeps its original position.
                Matrix matrix = new Matrix (1f, 0f, 0f, 1f, (float)offset, 0f);
                glyph.Transform (matrix);
                path.AddPath (glyph, false);
                matrix = new Matrix (1f, 0f, 0f, 1f, (float)(-offset), 0f);
                glyph.Transform (matrix);
            }
        }

        #endregion

		#region FormFieldWidget Implementation

		protected override void evmelix_symbol04 ()
		{
			// The first assignment is replaced below. For 90 and 270 width and height are swapped,
			// so logical width runs along the text. Example: a rectangle 20 wide and 100 high at
			// 90 degrees gives logical 100 x 20.
			base.LogicalSize = new SizeF (base.FieldWidget.Rectangle.Width, base.FieldWidget.Rectangle.Height);
			base.FieldRotation = (int)base.FieldWidget.Rotation;
			base.PageRotation = (int)base.FieldWidget.Page.Rotation;
			if (base.FieldRotation == 0 || base.FieldRotation == 180) {
				base.LogicalSize = new SizeF (base.FieldWidget.Rectangle.Width, base.FieldWidget.Rectangle.Height);
			} else {
				base.LogicalSize = new SizeF (base.FieldWidget.Rectangle.Height, base.FieldWidget.Rectangle.Width);
			}
			var appearance = base.FieldWidget.ActiveAppearanceObject;
			if (appearance != null) {
				var matrix = appearance.Dictionary["/Matrix"];
				if (matrix != null) {
					// The appearance /Matrix array becomes a Matrix with its six values in order.
					double[] a = (matrix as global::evmelix_symbol011.ah).cya ();
					base.Matrix = new System.Drawing.Drawing2D.Matrix ((float)a[0], (float)a[1], (float)a[2], (float)a[3], (float)a[4], (float)a[5]);
				}
			} else {
				appearance = global::evmelix_symbol09.evmelix_symbol02.evmelix_symbol00 (base.FieldWidget.RawAnnotation, (global::evmelix_symbol05.aj)null, (System.Collections.Hashtable)null);
			}
			// Font for DrawText, taken from the annotation object.
			this.PDFFont = this.evmelix_symbol05 (base.FieldWidget.AnnotationObject);

			// Defaults: a white background and no border, since Render skips the border for
			// Color.Empty.
			base.BackColor = Color.White;
			base.BorderColor = Color.Empty;
			var mk = base.FieldWidget.RawAnnotation.evmelix_symbol01 ("/MK", (global::evmelix_symbol05.aj)null);
			if (mk != null) {
				var bg = mk ["/BG"] as global::evmelix_symbol011.ah;
				if (bg != null) {
					global::evmelix_symbol05.evmelix_symbol081 c = null;
					var color = bg.cya ();
					// Per PDF, /MK color arrays of 1, 3 or 4 components mean gray, RGB or CMYK,
					// and each length builds its own color object. Any other length keeps the
					// default.
					if (color.Length == 1)
						c = new global::evmelix_symbol06.evmelix_symbol011 (color [0]);
					if (color.Length == 3)
						c = new global::evmelix_symbol071.ao (color [0], color [1], color [2]);
					if (color.Length == 4)
						c = new global::evmelix_symbol04.evmelix_symbol06 (color [0], color [1], color [2], color [3]);
					if (c != null)
						base.BackColor = c.evmelix_symbol00 ();
				}
				var br = mk ["/BC"] as global::evmelix_symbol011.ah;
				if (br != null) {
					global::evmelix_symbol05.evmelix_symbol081 c = null;
					var color = br.cya ();
					if (color.Length == 1)
						c = new global::evmelix_symbol06.evmelix_symbol011 (color [0]);
					if (color.Length == 3)
						c = new global::evmelix_symbol071.ao (color [0], color [1], color [2]);
					if (color.Length == 4)
						c = new global::evmelix_symbol04.evmelix_symbol06 (color [0], color [1], color [2], color [3]);
					if (c != null)
						base.BorderColor = c.evmelix_symbol00 ();
				}
			}
			base.BorderWidth = 1;
			var bs = base.FieldWidget.RawAnnotation.evmelix_symbol01 ("/BS", (global::evmelix_symbol05.aj)null);
			if (bs != null) {
				// The border width comes from /BS /W, defaulting to 1 both when /BS is missing and
				// when /W is.
				base.BorderWidth = bs.evmelix_symbol06 ("/W", 1d);
			}
			var da = base.FieldWidget.RawAnnotation.evmelix_symbol01 ("/DA", "");
			// An empty /DA is inherited: the /Parent chain is walked until a non-empty /DA turns
			// up. If none does, font size and text color stay unchanged.
			if (da.Length == 0) {
				var parent = base.FieldWidget.RawAnnotation.evmelix_symbol01 ("/Parent", (global::evmelix_symbol05.aj)null);
				while (parent != null) {
					da = parent.evmelix_symbol01 ("/DA", "");
					if (da.Length > 0)
						break;
					parent = parent.evmelix_symbol01 ("/Parent", (global::evmelix_symbol05.aj)null);
				}
			}
			if (da.Length > 0) {
				// Splits on PDF whitespace. Operands come before their operator, so each operator
				// reads the tokens before it. Example: "/Helv 12 Tf 0 0 1 rg" sets FontSize to 12
				// and builds ForeColor from 0, 0, 1.
				var items = da.Split (new char[] { ' ', '\t', '\r', '\n', '\f' }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < items.Length; i++) {
					if (items [i] == "Tf") {
						// The invariant culture reads '.' as the decimal point whatever the
						// locale.
						base.FontSize = double.Parse (items [i - 1], global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
						// A Tf size of 0 means auto size in PDF; here it becomes 10.
						if (base.FontSize == 0)
							base.FontSize = 10;
					}
					if (items [i] == "g") {
						double color = double.Parse (items [i - 1], global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
						var gray = new global::evmelix_symbol06.evmelix_symbol011 (color);
						base.ForeColor = gray.evmelix_symbol00 ();
					}
					if (items [i] == "rg") {
						double r = double.Parse (items [i - 3], global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
						double g = double.Parse (items [i - 2], global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
						double b = double.Parse (items [i - 1], global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
						var rgb = new global::evmelix_symbol071.ao (r, g, b);
						base.ForeColor = rgb.evmelix_symbol00 ();
					}
					if (items [i] == "k") {
						double c = double.Parse (items [i - 4], global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
						double m = double.Parse (items [i - 3], global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
						double y = double.Parse (items [i - 2], global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
						double k = double.Parse (items [i - 1], global::System.Globalization.NumberStyles.Float, global::System.Globalization.CultureInfo.InvariantCulture);
						var cmyk = new global::evmelix_symbol04.evmelix_symbol06 (c, m, y, k);
						base.ForeColor = cmyk.evmelix_symbol00 ();
					}
				}
			}
		}

		#endregion

		#region OverLays
		/// <summary>
		/// Returns the selected item's Value, while DrawSelectedItem shows its Name; gives null
		/// when nothing is selected.
		/// </summary>
		public string evmelix_symbol02 ()
		{
            var item = this.Field.SelectedItem;
            if (item == null)
            {
                return null;
            }
            return item.Value;
		}
        #endregion
    }
}
