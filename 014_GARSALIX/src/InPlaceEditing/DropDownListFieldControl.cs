/*
 * Edits a PDF drop-down list field in place. It paints the current choice and a button from the
 * widget's /MK colours, /BS width and /DA font settings, and pops up a ListBoxFieldControl inside
 * a DropDownHost so a new item can be picked. OnWidgetAssigned reads the widget once to set size,
 * rotation, colours and font, and RenderControl then draws into an off-screen bitmap at the zoomed
 * resolution. Gaining focus opens the list, and a choice in the list closes it. editComplete is
 * raised on Tab, when the list reports an accepted choice, or when focus is lost while the list is
 * closed. isDropDownOpen stops focus moving into the popup from ending the edit.
 */
using GARSALIX.Components.EvmeLix;
using PdfColor = ColorCore.ColorSpace;
using ColorModels;
using PdfGrayColors;
using App.Primitives;
using GARSALIX.Components.EvmeLix.Forms;
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using AnnotationAppearance;

namespace InPlaceEditing
{
    using Point = System.Drawing.Point; // the renderer declares a global Point
    internal class DropDownListFieldControl : InPlaceEditing.FieldEditorControl, InPlaceEditing.IFieldWidgetHolder
    {
        /// <summary>
        /// Popup that hosts the list. It is created once in the constructor and reused for each
        /// opening, and OnLostFocus disposes it and sets it to null when focus leaves with the list
        /// closed.
        /// </summary>
        private DropDownHost dropDown;

        /// <summary>
        /// Set to true when the list is shown, and back to false by a list click, a list selection
        /// or the host's Closing event. While it is true, OnLostFocus neither disposes the host nor
        /// raises editComplete.
        /// </summary>
        private Boolean isDropDownOpen;
        /// <summary>
        /// Raised with accepted = true and committed = Shift state on Tab navigation, and with both
        /// false when the edit ends by losing focus.
        /// </summary>
        private event EventHandler<AnnotationEditorEventArgs> editComplete;
        /// <summary>
        /// The list's widget, zoom and size are not set here. OnMouseClick sets them each time the
        /// list opens, so the list always matches this control's current state.
        /// </summary>
        public DropDownListFieldControl()
        {
            InPlaceEditing.ListBoxFieldControl listControl = new InPlaceEditing.ListBoxFieldControl();
            dropDown = new DropDownHost(listControl);
        }

        #region Public Event

        /// <summary>
        /// Synchronized locks on the instance, so adding and removing handlers from different
        /// threads do not interleave.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        [System.Runtime.CompilerServices.SpecialName]
        public void AddSelectionChanged(EventHandler<AnnotationEditorEventArgs> handler)
        {
            this.editComplete += handler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        [System.Runtime.CompilerServices.SpecialName]
        public void RemoveSelectionChanged(EventHandler<AnnotationEditorEventArgs> handler)
        {
            this.editComplete -= handler;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Null when the widget's field is not a PDFDropDownListField, because of the as cast.
        /// Every member that reads Field.SelectedIndex or Field.Items relies on it being one.
        /// </summary>
        public PDFDropDownListField Field
        {
            get
            {
                return FieldWidget.Field as PDFDropDownListField;
            }
        }

        ///<summary>Get or set selected item in combo box</summary>
        public Int32 SelectedIndex
        {
            get { return Field.SelectedIndex; }
            set
            {
                // Writes and repaints only on a real change, so setting the same index leaves the
                // field and the screen untouched.
                if (this.SelectedIndex != value)
                {
                    Field.SelectedIndex = value;
                    this.Refresh();
                }
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Double GetTextTop()
        {
            // Centres one scaled line of text vertically. For example, a height of 20 with a 12 pt
            // font gives a scaled height of 13.2 and a top of (20 − 13.2) / 2 = 3.4.
            return (this.GetSize().Height - this.GetScaledFontHeight()) / 2d;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public Double GetScaledFontHeight()
        {
            // Allows 10% above the font size for the line's height, so 12 pt gives about 13.2.
            return this.FontSize * 1.100000023841858;
        }

        #endregion

        #region Private Methods
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focusing the control opens the list at once, by simulating a single left click at
            // (1, 1).
            OnMouseClick(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Losing focus while the list is open keeps the host and raises nothing, because focus
            // then sits in the popup and the edit is still under way.
            if (!isDropDownOpen && this.dropDown != null)
            {
                this.dropDown.Dispose();
                this.dropDown = null;
            }
            if ((this.editComplete != null) && (!isDropDownOpen))
            {
                // accepted = false tells handlers the edit ended without a Tab or list choice.
                this.editComplete(this, new AnnotationEditorEventArgs(false, false, new Point(0, 0)));
            }
            base.OnLostFocus(e);
        }

        protected override void OnTabNavigate(Boolean shift)
        {
            // When IsWidgetSelected returns false, no event is raised.
            if (!this.PageView.IsWidgetSelected(this.FieldWidget))
            {
                return;
            }
            if (this.editComplete != null)
            {
                // committed carries the Shift state, so handlers can move to the previous field
                // when it is true and to the next when it is false.
                this.editComplete(this, new AnnotationEditorEventArgs(true, shift, new Point(0, 0)));
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            // The list spans seven field lengths, matching the Height * 7 size given to the list.
            int width = 7;
            // The list is set up afresh on every opening with this control's page view, widget,
            // scale factor and page zoom. Its handlers are attached here and detached again in
            // dropDown_Closing.
            ListBoxFieldControl listControl = this.dropDown.GetContent() as ListBoxFieldControl;
            listControl.PageView = this.PageView;
            listControl.MouseClick += new MouseEventHandler(OnListMouseClick);
            listControl.AddSelectionChangedHandler(new EventHandler<AnnotationEditorEventArgs>(OnListSelectionChanged));
            listControl.SetFieldWidget(this.FieldWidget);
            listControl.SetScaleFactor(GetScaleFactor());
            listControl.Visible = true;
            listControl.SetPageZoom(GetPageZoom());
            // The list is sized after SetFieldWidget so that this seven-rows-high size is the one
            // in effect.
            listControl.SetSize(new SizeF(GetSize().Width, GetSize().Height * 7));
            this.isDropDownOpen = true;
            this.dropDown.Closing += new ToolStripDropDownClosingEventHandler(dropDown_Closing);
            this.dropDown.DropShadowEnabled = true;
            // The list is placed along the field's visual bottom for each effective rotation. For
            // example, at 90° a 30×120 pixel control gets a 210×120 popup opened to its left, and
            // at 0° a 120×30 control gets a 120×210 popup below it. Rotations other than these
            // four values match no case.
            switch (GetEffectiveRotation())
            {
                case 90:
                    this.dropDown.Width = width * Width;
                    this.dropDown.Height = Height;
                    this.dropDown.ShowNextTo(this, ToolStripDropDownDirection.Left);
                    break;
                case 0:
                    this.dropDown.Width = Width;
                    this.dropDown.Height = width * Height;
                    this.dropDown.ShowNextTo(this, ToolStripDropDownDirection.BelowRight);
                    break;
                case 270:
                    this.dropDown.Width = width * Width;
                    this.dropDown.Height = Height;
                    this.dropDown.ShowNextTo(this, ToolStripDropDownDirection.Right);
                    break;
                case 180:
                    this.dropDown.Width = Width;
                    this.dropDown.Height = width * Height;
                    this.dropDown.ShowNextTo(this, ToolStripDropDownDirection.AboveRight);
                    break;
            }
        }

        private void OnListSelectionChanged(object sender, AnnotationEditorEventArgs e)
        {
            // Closing the host also runs dropDown_Closing, which detaches the handlers and
            // repaints.
            this.dropDown.Close();
            this.isDropDownOpen = false;
            if (e.GetAccepted())
            {
                // The list's committed flag is passed on as the Shift state. OnTabNavigate then
                // raises editComplete only if the page view still has this widget selected.
                this.OnTabNavigate(e.GetCommitted());
            }
        }

        private void OnListMouseClick(object sender, MouseEventArgs e)
        {
            // A plain click in the list closes it without raising editComplete.
            this.dropDown.Close();
            this.isDropDownOpen = false;
        }

        private void dropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            this.isDropDownOpen = false;
            // Detaches the handlers that OnMouseClick attached, so the next opening does not stack
            // a second copy of each.
            this.dropDown.Closing -= new ToolStripDropDownClosingEventHandler(this.dropDown_Closing);
            ListBoxFieldControl listControl = this.dropDown.GetContent() as ListBoxFieldControl;
            listControl.MouseClick -= new MouseEventHandler(this.OnListMouseClick);
            listControl.RemoveSelectionChangedHandler(new EventHandler<AnnotationEditorEventArgs>(this.OnListSelectionChanged));
            // Repaints so the control shows the item picked in the list.
            this.Refresh();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.End:
                    // End selects the last item and Home selects the first. Up and Down stop at
                    // the ends: with 5 items at index 4, Down does nothing.
                    this.SelectedIndex = this.Field.Items.Count - 1;
                    break;

                case Keys.Home:
                    this.SelectedIndex = 0;
                    break;

                case Keys.Up:
                    if (this.SelectedIndex > 0)
                    {
                        this.SelectedIndex--;
                    }
                    break;

                case Keys.Down:
                    if (this.SelectedIndex < (this.Field.Items.Count - 1))
                    {
                        this.SelectedIndex++;
                    }
                    break;
                default:
                    break;
            }
            // Redraws at once on every key release, outside the normal paint cycle, so the new
            // selection appears without waiting for an invalidate.
            Graphics graphics = this.CreateGraphics();
            this.RenderControl(graphics);
            graphics.Dispose();
            base.OnKeyUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Draws everything itself and does not call the base, which matches the UserPaint and
            // AllPaintingInWmPaint styles set in the base class.
            this.RenderControl(e.Graphics);
        }

        private void RenderControl(Graphics graphics)
        {
            Bitmap image = new Bitmap(Width,Height,PixelFormat.Format24bppRgb);
            // Scales the bitmap's DPI by the zoom so that point units map to the right number of
            // pixels. For example, 96 dpi at a scale factor of 1.5 gives 144 dpi, so one point
            // covers 2 pixels.
            image.SetResolution(graphics.DpiX * (Single)GetScaleFactor(), graphics.DpiY * (Single)GetScaleFactor());
            Graphics graph = Graphics.FromImage(image);
            graph.SmoothingMode = SmoothingMode.AntiAlias;
            graph.PageUnit = GraphicsUnit.Point;
            // Applies the effective rotation, so the size in points used below is drawn turned to
            // match the page.
            AnnotationAppearance.PageGeometry.SetGraphicsTransform(0.0, 0.0, this.GetSize().Width, this.GetSize().Height,this.GetEffectiveRotation(), graph);
            graph.Clear(this.BackColor);
            // No border is drawn when the colour is Color.Empty (the default unless /MK /BC is
            // present) or the width is 0.
            if (!this.BorderColor.Equals(Color.Empty) && (this.BorderWidth > 0.0))
            {
                Pen linePen = new Pen(this.BorderColor, (Single)this.BorderWidth);
                // Insets the rectangle by half the pen width because GDI+ centres the stroke on
                // the path. A width of 2 gives a rectangle at (1, 1) of size W − 2 by H − 2, fully
                // inside the bitmap.
                graph.DrawRectangle(linePen, ((Single)this.BorderWidth) / 2f, ((Single)this.BorderWidth) / 2f, this.GetSize().Width - (Single)this.BorderWidth, this.GetSize().Height - (Single)this.BorderWidth);
                linePen.Dispose();
            }
            this.DrawSelectedItem(graph);
            this.DrawDropDownButton(graph);
            graphics.DrawImage(image, 0, 0, Width, Height);
            graph.Dispose();
            image.Dispose();
        }

        private void DrawDropDownButton(Graphics graphics)
        {
            // The button is half the height wide and sits inside the right border. For example, a
            // size of 100×20 with a border of 1 gives x = 100 − 10 − 1 = 89 and a width of 10.
            Double x = this.GetSize().Width - this.GetSize().Height / 2f - this.BorderWidth;
            Double buttonWidth = this.GetSize().Height / 2f;
            graphics.FillRectangle(SystemBrushes.Control, (Single)x, (Single)this.BorderWidth, (Single)buttonWidth, this.GetSize().Height - 2f * (Single)this.BorderWidth);
            // Triangle corners in that example: (91.5, 13.33), (96.5, 13.33) and an apex at (94,
            // 6.67), that is a quarter and three quarters across the button at two thirds of the
            // height, and the centre at one third.
            PointF[] points = new PointF[] { new PointF((Single)(x + (buttonWidth / 4.0)), this.GetSize().Height * 2f / 3f), new PointF((Single)(x + ((buttonWidth * 3.0) / 4.0)), this.GetSize().Height * 2f / 3f), new PointF((Single)(x + (buttonWidth / 2.0)), this.GetSize().Height / 3f) };
            graphics.FillPolygon(SystemBrushes.ControlText, points);
        }

        private void DrawSelectedItem(Graphics graphics)
        {
            GraphicsState gstate = graphics.Save();
            // Shifts the text 2 points past the border and down to GetTextTop. Save and Restore
            // keep the shift from reaching DrawDropDownButton.
            graphics.TranslateTransform(((Single)this.BorderWidth) + 2f, (Single)this.GetTextTop());
            // With no selected item the text is empty, and DrawText then draws nothing.
            String text = (this.Field.SelectedItem != null) ? this.Field.SelectedItem.Name : "";
            this.DrawText(graphics, text);
            graphics.Restore(gstate);
        }

        private void DrawText(Graphics graphics, String text)
        {
            if (text.Length == 0)
            {
                return;
            }

            GraphicsPath path = new GraphicsPath();
            Double x = 0;
            Double advance = 0;
            Double fontUnits = 1000;
            
            for (Int32 index = 0; index < text.Length; index++)
            {
                // Advances are measured in thousandths of an em, taken from the font program's
                // metrics divided by its units per thousand.
                advance = this.GetFontResource().FontProgram.GetCharacterAdvance(text[index])
                    / this.GetFontResource().FontProgram.GetFontUnitsPerThousand();
                Int32 code = text[index];
                // When the font program gives no advance, the font's Widths table is used instead,
                // provided the character code is within the table.
                if ((advance == 0) && (code < this.GetFontResource().Widths.Length))
                {
                    advance = this.GetFontResource().Widths[code] / this.GetFontResource().FontProgram.GetFontUnitsPerThousand();
                }
                // Control characters below space still advance x but add no outline.
                if (text[index] >= ' ')
                {
                    GraphicsPath glyphPath = this.GetFontResource().FontProgram.GetCharacterOutline(text[index]);
                    this.AppendGlyphPath(path, glyphPath, x / this.GetFontResource().FontProgram.GetGlyphSpaceScale());
                }
                x += advance;
            }
            // Together with the division by GetGlyphSpaceScale in each offset, a glyph lands at
            // x·FontSize/1000: x = 500 at 12 pt gives 6 pt.
            double scale = this.FontSize / fontUnits * this.GetFontResource().FontProgram.GetGlyphSpaceScale();
            // One uniform scale with no translation applies to the whole assembled path, so the
            // glyph offsets are scaled together with the outlines.
            Matrix scaleMatrix = new Matrix((Single)scale, 0f, 0f, (Single)scale, 0f, 0f);
            path.Transform(scaleMatrix);
            // Winding fill keeps overlapping contours, such as from touching glyphs, fully filled.
            path.FillMode = FillMode.Winding;
            SolidBrush brush = new SolidBrush(this.ForeColor);
            graphics.FillPath(brush, path);
            path.Dispose();
            brush.Dispose();
        }

        private void AppendGlyphPath(GraphicsPath targetPath, GraphicsPath glyphPath, Double offsetX)
        {
            // Glyphs with no outline, or a null path, add nothing; the caller still advances x for
            // them.
            if ((glyphPath != null) && (glyphPath.PointCount != 0))
            {
                Matrix matrix = new Matrix(1f, 0f, 0f, 1f, (Single)offsetX, 0f);
                // Transform changes glyphPath in place, so it is moved to the offset, copied into
                // the target as a separate figure (false), and then moved back to its original
                // coordinates.
                glyphPath.Transform(matrix);
                targetPath.AddPath(glyphPath, false);
                matrix = new Matrix(1f, 0f, 0f, 1f, (Single)(-offsetX), 0f);
                glyphPath.Transform(matrix);
            }
        }

        protected override void OnWidgetAssigned()
        {

            // The final size depends on the rotation. A 100×20 rectangle keeps 100×20 at 0° or
            // ±180°, and becomes 20×100 at any other rotation, such as 90° or 270°.
            SetSize(new SizeF((float)FieldWidget.PDFRectangle.Width, (float)FieldWidget.PDFRectangle.Height));
            SetRotation((Int32)FieldWidget.Rotation);
            SetPageRotation((Int32)this.FieldWidget.Page.Rotation);
            if(GetRotation() == 0 || GetRotation() == 180 || GetRotation() == -180)
            {
                SetSize(new SizeF((Single)(this.FieldWidget.PDFRectangle.Width),
                                    (Single)(this.FieldWidget.PDFRectangle.Height)));
            }
            else
            {
                SetSize(new SizeF((Single)(this.FieldWidget.PDFRectangle.Height),
                                    (Single)(this.FieldWidget.PDFRectangle.Width)));
            }

            // get appearance stream
            PDFCosObject appearance = FieldWidget.GetAppearanceStream();//normalAppearance

            // if no appearance stream presents then we create it from widget dictionary
            if (appearance != null)
            {
                // Apply annotation matrix
                if (appearance.Dictionary["/Matrix"] != null)
                {
                    // The six /Matrix numbers map to the Matrix arguments in order: a, b, c, d, e,
                    // f.
                    Double[] ms = (appearance.Dictionary["/Matrix"] as PDFArray).ToFloatArray();
                    SetMatrix(new Matrix((Single)ms[0],
                        (Single)ms[1], (Single)ms[2], (Single)ms[3],
                        (Single)ms[4], (Single)ms[5]));
                }
            }
            else
                appearance = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(this.FieldWidget.GetAnnotationDictionary(),
                    null, null);

            // Set up default appearance
            SetFontResource(CreateFontResource(FieldWidget.GetAnnotationCosObject()));

            // Defaults apply unless /MK overrides them: a white background and no border.
            this.BackColor = Color.White;
            this.BorderColor = Color.Empty;

            // applies border and background colours
            PDFDictionary appearanceCharacteristics = this.FieldWidget.GetAnnotationDictionary().GetDictionary("/MK", null);
            if (appearanceCharacteristics != null)
            {
                // background colour
                PDFArray dictbg = appearanceCharacteristics["/BG"] as PDFArray;
                if (dictbg != null)
                {
                    ColorCore.ColorSpace col = null;
                    Double[] crgb = dictbg.ToFloatArray();
                    // The number of components chooses the colour space: 1 gives gray, 3 gives RGB
                    // and 4 gives CMYK.
                    if (crgb.Length == 1)
                        col = new GrayColor(crgb[0]);
                    if (crgb.Length == 3)
                        col = new RgbColor(crgb[0], crgb[1], crgb[2]);
                    if (crgb.Length == 4)
                        col = new CmykColor(crgb[0], crgb[1], crgb[2], crgb[3]);

                    this.BackColor = col.FullColor();
                }

                // border colour
                PDFArray dictbc = appearanceCharacteristics["/BC"] as PDFArray;
                if (dictbc != null)
                {
                    ColorCore.ColorSpace col = null;
                    Double[] crgb = dictbc.ToFloatArray();
                    if (crgb.Length == 1)
                        col = new GrayColor(crgb[0]);
                    if (crgb.Length == 3)
                        col = new RgbColor(crgb[0], crgb[1], crgb[2]);
                    if (crgb.Length == 4)
                        col = new CmykColor(crgb[0], crgb[1], crgb[2], crgb[3]);

                    this.BorderColor = col.FullColor();
                }
            }

            // border width
            this.BorderWidth = 1;
            PDFDictionary borderStyle = FieldWidget.GetAnnotationDictionary().GetDictionary("/BS", null);
            if (borderStyle != null)
                BorderWidth = borderStyle.GetReal("/W", 1);

            // default appearance
            String defaultAppearance = FieldWidget.GetAnnotationDictionary().GetText("/DA", "");
            // An empty /DA on the widget is looked up through the /Parent chain, and the nearest
            // non-empty one is used.
            if (defaultAppearance.Length == 0)
            {
                PDFDictionary field = FieldWidget.GetAnnotationDictionary().GetDictionary("/Parent", null);
                while (field != null)
                {
                    defaultAppearance = field.GetText("/DA", "");
                    if (defaultAppearance.Length > 0)
                        break;
                    field = field.GetDictionary("/Parent", null);
                }
            }

            if (defaultAppearance.Length > 0)
            {
                // Operands come before their operator, so each operator reads the tokens just
                // before it. For example, "/Helv 12 Tf 0 0 1 rg" gives a size of 12 and a
                // foreground of RGB (0, 0, 1). Invariant culture keeps "0.5" parsing the same in
                // every locale.
                String[] da = defaultAppearance.Split((Char[])null, StringSplitOptions.RemoveEmptyEntries);
                for (Int32 i = 0; i < da.Length; i++)
                {
                    // font size
                    if (da[i] == "Tf")
                    {
                        SetFontSize(Double.Parse(da[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture));
                        // A size of 0, which PDF uses for auto-size, falls back to 10.
                        if (FontSize == 0)
                            SetFontSize(10);
                    }

                    // foreground colour
                    if (da[i] == "g")
                    {
                        Double g = Double.Parse(da[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        PdfGrayColors.GrayColor col = new PdfGrayColors.GrayColor(g);
                        this.ForeColor = col.FullColor();
                    }
                    if (da[i] == "rg")
                    {
                        Double r = Double.Parse(da[i - 3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        Double g = Double.Parse(da[i - 2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        Double b = Double.Parse(da[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        App.Primitives.RgbColor col = new App.Primitives.RgbColor(r, g, b);
                        this.ForeColor = col.FullColor();
                    }
                    if (da[i] == "k")
                    {
                        Double c = Double.Parse(da[i - 4], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        Double m = Double.Parse(da[i - 3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        Double y = Double.Parse(da[i - 2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        Double k = Double.Parse(da[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                        ColorModels.CmykColor col = new ColorModels.CmykColor(c, m, y, k);
                        this.ForeColor = col.FullColor();
                    }
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the selected item's Value rather than its displayed Name, or null when nothing
        /// is selected.
        /// </summary>
        public String GetFieldValue()
        {
            PDFListItem li = this.Field.SelectedItem;
            if (li == null)
                return null;
            else
                return li.Value;
        }
        #endregion

    }
}
