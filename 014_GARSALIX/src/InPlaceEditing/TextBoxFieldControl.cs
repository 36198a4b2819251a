/*
 * Edits a PDF text-box form field in place. The text lives in a StringBuilder and is split into
 * display lines, which the font resource wraps when the field is multiline. Each visible line is
 * painted as glyph outlines from the font program onto an offscreen bitmap. Key and mouse handlers
 * change the buffer, an absolute caret index and a signed selection (start plus length, negative
 * when extended leftwards), then re-split, repaint and move the native Win32 caret. Painting
 * records per-line y positions in linePositions and per-character x edges in charPositions, and
 * caret placement and hit testing read these back, so a paint has to run after every text change
 * and before the caret is placed. Horizontal scrolling is held in lineOffsets. OnWidgetAssigned
 * reads size, colours, border and font size from the annotation dictionary and its /DA string, and
 * the text is written back to the field on key input and on focus loss.
 */
using System;
using PdfColor = ColorCore.ColorSpace;
using ColorModels;
using PdfGrayColors;
using App.Primitives;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using GARSALIX.Components.EvmeLix.Forms;
using AnnotationAppearance;
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace InPlaceEditing
{
    using Point = System.Drawing.Point; // the renderer declares a global Point
    /// <summary>
    /// Implements IFieldWidgetHolder through GetFieldValue, which returns the current buffer text
    /// rather than the stored field value.
    /// </summary>
    class TextBoxFieldControl : FieldEditorControl, IFieldWidgetHolder
    {
        /// <summary>
        /// These static wrappers forward to the User32 caret and key-state calls. The caret is
        /// created in OnGotFocus and destroyed in OnLostFocus and OnTabNavigate, and SetCaretPos
        /// takes client pixel coordinates as computed by GetCaretPoint.
        /// </summary>
        public static int CreateCaret(IntPtr hWnd, IntPtr hBitmap, int nWidth, int nHeight) => GARSALIX.Components.WinForms.User32.CreateCaret(hWnd, hBitmap, nWidth, nHeight);
        public static int ShowCaret(IntPtr hWnd) => GARSALIX.Components.WinForms.User32.ShowCaret(hWnd);
        public static int SetCaretPos(int X, int Y) => GARSALIX.Components.WinForms.User32.SetCaretPos(X, Y);
        public static int DestroyCaret() => GARSALIX.Components.WinForms.User32.DestroyCaret();
        public static short GetKeyState(short vk) => GARSALIX.Components.WinForms.User32.GetKeyState(vk);

        public TextBoxFieldControl()
        {
            textBuffer = new StringBuilder();
            lines = new List<string>();
            selectionStart = 0;
            selectionLength = 0;
            // GetLineHeight multiplies FontSize by this value, so a 10pt font gives 12pt lines.
            lineSpacing = 1.2f;

            SplitLines();

            lineOffsets = new double[] { 2 };

            charPositions = new List<List<double>>();
            charPositions.Add(new List<double>());
            charPositions[0].Add(0);

            linePositions = new List<double>();

            // The I-beam cursor shows the control as a text-entry surface. The IME mode is
            // inherited from the parent control.
            Cursor = Cursors.IBeam;
            ImeMode = System.Windows.Forms.ImeMode.Inherit;
        }

        /// <summary>
        /// Synchronized locks the instance while the delegate is combined, so concurrent Add and
        /// Remove calls cannot drop a handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddFocusChanged(EventHandler<AnnotationEditorEventArgs> handler)
        {
            focusChanged += handler;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveFocusChanged(EventHandler<AnnotationEditorEventArgs> handler)
        {
            focusChanged -= handler;
        }

        /// <summary>
        /// Returns null when the widget's field is not a PDFTextBoxField. The key and focus
        /// handlers read MaxLength, Multiline, ScrollLongText and Value from this property.
        /// </summary>
        public PDFTextBoxField Field
        {
            get
            {
                return this.FieldWidget.Field as PDFTextBoxField;
            }
        }

        /// <summary>
        /// Write-only. It sets the flag read by SplitLines, GetTopInset and the Home, End, Up and
        /// Down handlers. Setting it does not re-split the lines; the Text setter at the end of
        /// OnWidgetAssigned does that. The width check in OnKeyPress reads Field.Multiline rather
        /// than this flag.
        /// </summary>
        public bool Multiline
        {
            set
            {
                multiline = value;
            }
        }

        /// <summary>
        /// Counts whole lines that fit the control height, both in points. For example, a 40pt box
        /// with 12pt lines gives (int)3.33 = 3. A box shorter than one line gives 0, which is
        /// returned as 1 so scrolling arithmetic always has at least one row.
        /// </summary>
        public int GetVisibleLineCount()
        {
            int result = (int)(GetSize().Height / GetLineHeight());

            if (result <= 0)
            {
                return 1;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// The getter returns the live buffer contents, including any "\r" line breaks.
        /// </summary>
        public override string Text
        {
            get
            {
                return textBuffer.ToString();
            }
            set
            {
                // Tabs become four spaces, and line breaks are reduced to a bare "\r". CRLF must
                // be replaced before the lone LF, or each CRLF would turn into "\r\r". For
                // example, "a\tb\r\nc" becomes "a    b\rc".
                string text = value.Replace("\t", "    ");

                text = text.Replace("\r\n", "\r");

                text = text.Replace("\n", "\r");

                textBuffer.Remove(0, textBuffer.Length);

                textBuffer.Append(text);

                // Re-splitting before Refresh means the repaint uses lines that match the new
                // buffer.
                SplitLines();

                Refresh();
            }
        }

        /// <summary>
        /// Returns the live builder, not a copy. Edits made through it do not reach lines until
        /// SplitLines runs, so the callers here re-split and repaint after changing it.
        /// </summary>
        public StringBuilder GetTextBuffer()
        {
            return textBuffer;
        }
      
        /// <summary>
        /// Returns, in points measured up from the bottom edge, the y where the first line's band
        /// starts. DrawLines, GetCaretPoint and UpdateLineOffsets build on it. In multiline mode
        /// the top line sits 2pt below the top edge; a 50pt box with 12pt lines gives 50 - 2 - 12 =
        /// 36. A negative result, which happens when the box is shorter than the text, becomes 1.
        /// </summary>
        public double GetTopInset()
        {
            double result = 0;

            if (multiline) //get text start from bottom
            {
                SizeF size = GetSize();

                result = size.Height - 2 - GetLineHeight();
            }
            else
            {
                double capHeight = GetFontResource().CapHeight;

                // Cap heights under 100 font units are treated as unusable and the ascent is used
                // instead. The single line is then centred vertically: (height -
                // capHeight*FontSize/1000)/2.
                if (capHeight < 100)
                {
                    capHeight = GetFontResource().Ascent;
                }

                // For example, a 20pt box at FontSize 10 with a cap height of 700 gives (20 - 7) /
                // 2 = 6.5.
                result = (GetSize().Height - capHeight * FontSize / 1000) / 2;
            }

            if (result < 0)
            {
                result = 1;
            }

            return result;
        }      

        /// <summary>
        /// Both factors are in points: 10pt at spacing 1.2 gives 12pt.
        /// </summary>
        public double GetLineHeight()
        {
            return FontSize * lineSpacing;
        }

        public int GetLineHeightPixels()
        {
            // Converts the line height from points to device pixels using GetScaleFactor and
            // GetPageZoom as scale factors, rounding to the nearest pixel. For example, 12pt at spacing 1.2
            // gives 14.4pt, which at a factor of 1 is (int)(14.4/72+0.5) = 0 pixels. Real factors
            // are therefore expected to include the DPI.
            return (int)(GetLineHeight() * GetScaleFactor() * GetPageZoom() / 72 + 0.5);
        }

        /// <summary>
        /// The caret is one pixel wide and one line tall. At 90 or 270 degrees the two are swapped,
        /// so the caret runs across the rotated line.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {                       
            int caretWidth = 1;
            
            int caretHeight = GetLineHeightPixels();

            int rotation = GetEffectiveRotation();

            if (rotation == 90 || rotation == 270)
            {
                caretWidth = GetLineHeightPixels();

                caretHeight = 1;
            }
            
            CreateCaret(this.Handle, IntPtr.Zero, caretWidth, caretHeight);

            ShowCaret(this.Handle);
            
            // Resets the horizontal offsets to the border inset, discarding any earlier scroll
            // shift, before the caret is placed.
            UpdateLineOffsets();            

            // A synthetic Left key runs through OnKeyDown, which scrolls, paints and positions the
            // native caret. When the caret index is above zero this also moves it back one
            // character and clears any selection.
            KeyEventArgs ke = new KeyEventArgs(Keys.Left);

            this.OnKeyDown(ke);
            
            base.OnGotFocus(e);
        }

        /// <summary>
        /// The buffer is committed to Field.Value before listeners are told. The event carries
        /// false for both flags, whereas OnTabNavigate passes true together with its own bool
        /// argument.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            DestroyCaret();

            Field.Value = textBuffer.ToString();
            
            if (focusChanged != null)
            {
                focusChanged(this, new AnnotationEditorEventArgs(false, false, new Point(0, 0)));
            }

            base.OnLostFocus(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            // Selects the whole text and repaints through Refresh. The caret index is not moved.
            SelectAllText();

            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Maps a click to an absolute caret index, using the edges that the last paint recorded.
        /// The click is converted from pixels to points by dividing by
        /// GetScaleFactor()*GetPageZoom() and multiplying by 72. The y value is flipped so it
        /// counts up from the bottom edge, as linePositions do. The selection is left unchanged.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // For example, with a scale-zoom product of 96, a click at x = 48px gives 36pt.
            double mouseX = e.X / (GetScaleFactor() * GetPageZoom()) * 72;
                        
            double mouseY = (Height - e.Y) / (GetScaleFactor() * GetPageZoom()) * 72;

            int selectedLineIndex = -1; //start with 0

            for (int i = 0; i < linePositions.Count; i++)
            {
                // A line is hit when mouseY lies in [position, position + line height). Entries of
                // -1 belong to lines scrolled above the view and are skipped.
                if (linePositions[i] != -1 && mouseY >= linePositions[i] && mouseY < linePositions[i] + GetLineHeight())
                {
                    selectedLineIndex = i;

                    break;
                }
            }

            // A click that hits no visible line goes to the last line when that line lies above
            // the click point, and to the first visible line otherwise.
            if (selectedLineIndex == -1)
            {
                if (linePositions[linePositions.Count - 1] > mouseY)
                {
                    selectedLineIndex = linePositions.Count - 1;
                }
                else
                {
                    selectedLineIndex = firstVisibleLine;
                }
            }

            // Character i is chosen when mouseX falls between edge i and edge i + 1. For a line
            // that starts with a printable character, listX has one more entry than the line has
            // characters.
            int selectedCharIndex = -1;

            // charPositions holds lists only for lines from firstVisibleLine onward, so it is
            // indexed relative to the top visible line.
            List<double> listX = charPositions[selectedLineIndex - firstVisibleLine];

            for (int i = 0; i < listX.Count - 1; i++)
            {
                if (mouseX >= listX[i] && mouseX < listX[i + 1])
                {
                    selectedCharIndex = i;

                    break;
                }
            }

            // A click past the right end goes to the last edge. On any line but the last it steps
            // back one, keeping the caret before that line's final character, because
            // GetCaretLinePosition would show an index equal to the line end at the start of the
            // next line.
            if (selectedCharIndex == -1)
            {
                if (listX[listX.Count - 1] < mouseX)
                {
                    selectedCharIndex = listX.Count - 1;

                    if (selectedLineIndex < lines.Count - 1 && selectedCharIndex > 0)
                    {
                        selectedCharIndex--;
                    }
                }
                else
                {
                    selectedCharIndex = 0;
                }
            }

            // The caret index is absolute: the lengths of all earlier lines plus the column. For
            // lines "ab\r" and "cd", a click after "c" gives 3 + 1 = 4. This relies on the lines
            // joining back into the buffer exactly.
            caretIndex = 0;

            for (int i = 0; i < selectedLineIndex; i++)
            {
                caretIndex += lines[i].Length;
            }

            caretIndex += selectedCharIndex;

            // GetCaretPoint converts the new index to client pixels from the positions recorded by
            // the last paint.
            Point point = GetCaretPoint();
            
            SetCaretPos(point.X, point.Y);

            base.OnMouseDown(e);
        }

        protected override void OnTabNavigate(bool value)
        {
            // Does nothing unless the page view reports this widget as selected. Unlike
            // OnLostFocus, this path does not write Field.Value.
            if (!PageView.IsWidgetSelected(FieldWidget))
            {
                return;
            }

            DestroyCaret();

            if (focusChanged != null)
            {
                focusChanged(this, new AnnotationEditorEventArgs(true, value, new Point(0, 0)));
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Claiming the arrow keys as input keys makes WinForms deliver them to OnKeyDown
            // instead of using them to move focus between controls.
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

        protected override bool IsInputChar(char charCode)
        {
            // Every character is let through to OnKeyPress, which does its own filtering.
            return true;
        }

        /// <summary>
        /// Handles typed characters. Any selection is deleted first, unless Ctrl is held. The
        /// character is then checked against the control-character rule, MaxLength and, for
        /// single-line fields without scrolling, the box width. An accepted character is inserted
        /// at the caret, the lines are re-split and scrolled, and the field is painted twice:
        /// offscreen to rebuild the position lists, then on screen once the caret has been placed.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            int ctrlDown = GetKeyState(17);

            GetKeyState(0x43);

            // GetKeyState sets the high bit, 0x8000, of its result while the key is down.
            bool bCtrlKey = ((ctrlDown & 0x8000) == 0x8000);

            // Skipping this when Ctrl is held keeps Ctrl+C and similar chords, which arrive here
            // as control characters, from deleting the selection. A negative length means the
            // selection extends left of its anchor: start 5 with length -3 becomes start 2 with
            // length 3, covering indexes 2 to 4.
            if (selectionLength != 0 && !bCtrlKey)
            {
                if (selectionLength < 0)
                {
                    selectionStart += selectionLength;

                    selectionLength = -selectionLength;
                }

                GetTextBuffer().Remove(selectionStart, selectionLength);                

                caretIndex = selectionStart;

                selectionStart = 0;

                selectionLength = 0;
            }

            // Characters below 32 are refused, apart from CR and LF in multiline mode. An LF typed
            // here is stored as is, whereas the Text setter converts it to "\r".
            bool bAccept = (e.KeyChar >= 32) || ((multiline) && (e.KeyChar == '\r' || e.KeyChar == '\n'));
            
            bool bSet = bAccept;
                       
            // A MaxLength of zero or less means no limit. A character refused at the limit still
            // leads to Field.Value being rewritten below.
            bSet = bAccept && (Field.MaxLength <= 0 || (Field.MaxLength > 0 && GetTextBuffer().Length < Field.MaxLength));

            if (!Field.Multiline && !Field.ScrollLongText) //handle width
            {
                // The check measures the whole buffer with the new character added at the end,
                // wherever the caret is, and refuses it if the result is wider than the field
                // width minus 2.
                string strNew = textBuffer.ToString() + e.KeyChar;

                if (FieldWidget.Font.MeasureString(strNew) > GetSize().Width - 2)
                {
                    bSet = false;
                }
            }

            if (bSet)
            {
                // Clamping keeps Insert from getting an index past the end of the buffer.
                if (caretIndex > textBuffer.Length)
                {
                    caretIndex = textBuffer.Length;
                }

                GetTextBuffer().Insert(caretIndex, e.KeyChar);
                
                caretIndex++;

                int lineCount = lines.Count;

                SplitLines();

                int lineCount2 = lines.Count;

                // When typing adds a line and the caret now sits on the row just below the visible
                // window, the window scrolls down one row. For example, with 3 visible rows
                // starting at 0, a caret on row 3 moves firstVisibleLine to 1.
                if (this.multiline && lineCount != lineCount2)
                {
                    Point point = this.GetCaretLinePosition();

                    if (firstVisibleLine + GetVisibleLineCount() == point.Y)
                    {
                        firstVisibleLine++;
                    }
                }

                // Painting into a throwaway 1x1 bitmap runs DrawLines, which rebuilds
                // charPositions and linePositions for the new text before GetCaretPoint reads
                // them. PaintField draws into its own full-size bitmap, so this graphics object
                // only supplies the DPI.
                Bitmap image = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                Graphics g = Graphics.FromImage(image);

                this.PaintField(g);

                g.Dispose();

                image.Dispose();

                Point point2 = GetCaretPoint();

                // ScrollToCaret may shift lineOffsets, so the on-screen paint after it shows the
                // scrolled text.
                ScrollToCaret(ref point2);
                
                Graphics graphics = CreateGraphics();

                PaintField(graphics);

                graphics.Dispose();
                
                // The key is left unhandled when the page view enables repeated keys.
                e.Handled = !PageView.EnableRepeatedKeys;
            }

            // Runs whether or not the character was inserted.
            Field.Value = this.GetTextBuffer().ToString();

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Handles navigation and editing keys. Keys outside the allowed set are marked handled and
        /// passed to base with no other effect. Inside the switch each key updates the caret index
        /// and the signed selection and sets flags: bRepaintText re-splits, recomputes the scroll
        /// row and repaints offscreen, and bRepaintBorder marks selection changes. bSet starts
        /// true, so even keys that change nothing still scroll and repaint; only Up and Down at the
        /// edge of the text clear it.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down && e.KeyCode != Keys.Home && e.KeyCode != Keys.End && e.KeyCode != Keys.Delete && e.KeyCode != Keys.Back && e.KeyCode != Keys.C && e.KeyCode != Keys.V && e.KeyCode != Keys.X)
            {
                e.Handled = true;
                base.OnKeyDown(e);
                
                return;
            }

            bool bRepaintText = false;

            bool bRepaintBorder = false;

            bool bSet = true;

            // Shift extends the selection. The anchor is the caret index at the moment the
            // selection starts, and the length changes by the distance the caret moves.
            bool bMove = e.Shift;

            switch (e.KeyCode)
            {
                case Keys.Select:
                    break;
                case Keys.Print:
                    break;
                case Keys.Execute:
                    break;
                case Keys.Snapshot:
                    break;
                case Keys.Insert:
                    break;
                // In multiline mode End moves to just past the caret's line, stepping back one
                // when that line ends in "\r". For lines "ab\r" and "cd" with the caret at 1, the
                // sum is 3, and the "\r" brings it back to 2. On a wrapped line without "\r", the
                // resulting index is shown at the start of the next line.
                case Keys.End:
                    {

                        int lastCharIndex = caretIndex;//for move selection

                        if (bMove && selectionLength == 0)
                        {
                            selectionStart = caretIndex;
                        }

                        if (multiline)
                        {
                            //get current line position
                            Point point2 = this.GetCaretLinePosition();

                            int lineIndex = 0;

                            for (int i = 0; i <= point2.Y; i++)
                            {
                                lineIndex += lines[i].Length;
                            }

                            caretIndex = lineIndex;

                            if (lines[point2.Y].EndsWith("\r"))
                            {
                                caretIndex--;
                            }
                        }
                        else
                        {
                            caretIndex = GetTextBuffer().Length;
                        }

                        if (bMove)
                        {
                            int count = caretIndex - lastCharIndex;

                            selectionLength += count;

                            bRepaintBorder = true;
                        }
                        else
                        {
                            if (selectionLength != 0)
                            {
                                this.selectionLength = 0; this.selectionStart = 0;

                                bRepaintBorder = true;
                            }
                        }
                        break;
                    }
                // Home sums the lengths of the lines before the caret's line. With Shift the
                // length shrinks by the distance moved and can go negative. With the anchor and
                // caret at 5, Home to 3 gives length -2, covering indexes 3 and 4.
                case Keys.Home:
                    {

                        int lastCharIndex = caretIndex;//for move selection

                        if (bMove && selectionLength == 0)
                        {
                            selectionStart = caretIndex;
                        }

                        if (multiline)
                        {
                            //get current line position
                            Point point2 = this.GetCaretLinePosition();

                            int lineIndex = 0;

                            for (int i = 0; i < point2.Y; i++)
                            {
                                lineIndex += lines[i].Length;
                            }

                            caretIndex = lineIndex;
                        }
                        else
                        {
                            caretIndex = 0;
                        }

                        if (bMove)
                        {
                            int count = lastCharIndex - caretIndex;

                            selectionLength -= count;

                            bRepaintBorder = true;
                        }
                        else
                        {
                            if (selectionLength != 0)
                            {
                                this.selectionLength = 0; this.selectionStart = 0;

                                bRepaintBorder = true;
                            }
                        }
                        break;
                    }
                // Left works only when the caret is above zero. Crossing onto another line sets
                // bRepaintText, so the scroll row is recomputed.
                case Keys.Left:
                    if (caretIndex > 0)
                    {
                        Point point = this.GetCaretLinePosition();

                        if (bMove)
                        {
                            if (selectionLength == 0)
                            {
                                selectionStart = caretIndex;
                            }

                            selectionLength--;

                            bRepaintBorder = true;
                        }
                        else
                        {
                            if (selectionLength != 0)
                            {
                                selectionLength = 0;

                                selectionStart = 0;

                                bRepaintBorder = true;
                            }
                        }

                        caretIndex--;

                        Point point2 = this.GetCaretLinePosition();

                        if (point2.Y != point.Y)
                        {
                            bRepaintText = true;
                        }
                    }
                    break;
                case Keys.Up:
                    if (multiline)
                    {
                        Point point = GetCaretLinePosition();

                        if (point.Y > 0)
                        {
                            int lastCharIndex = caretIndex;//for move selection

                            if (bMove && selectionLength == 0)
                            {
                                selectionStart = caretIndex;
                            }

                            int charIndex = 0; 
                            
                            for (int i = 0; i < point.Y - 1; i++)
                            {
                                charIndex += lines[i].Length;
                            }

                            if (point.X >= lines[point.Y - 1].Length)
                            {
                                charIndex = charIndex + lines[point.Y - 1].Length - 1;
                            }
                            else
                            {
                                charIndex += point.X;
                            }

                            caretIndex = charIndex;

                            // firstVisibleLine is decremented here, but bRepaintText causes the
                            // scroll row to be recomputed from the caret row further down.
                            if (point.Y <= firstVisibleLine)
                            {
                                firstVisibleLine--;

                                bRepaintText = true;
                            }

                            if (bMove)
                            {
                                int count = lastCharIndex - caretIndex;

                                selectionLength -= count;

                                bRepaintBorder = true;
                            }
                            else
                            {
                                if (selectionLength != 0)
                                {
                                    selectionLength = 0; selectionStart = 0;

                                    bRepaintBorder = true;
                                }
                            }
                        }
                        else
                        {
                            bSet = false;
                        }
                    }

                    break;
                // Right is the mirror of Left and works only while the caret is before the end of
                // the buffer.
                case Keys.Right:
                    if (caretIndex < GetTextBuffer().Length)
                    {
                        Point point = GetCaretLinePosition();

                        if (bMove)
                        {
                            if (selectionLength == 0)
                            {
                                selectionStart = caretIndex;
                            }

                            selectionLength++;

                            bRepaintBorder = true;
                        }
                        else
                        {
                            if (selectionLength != 0)
                            {
                                selectionLength = 0;

                                selectionStart = 0;

                                bRepaintBorder = true;
                            }
                        }

                        caretIndex++;

                        Point point2 = GetCaretLinePosition();

                        if (point2.Y != point.Y)
                        {
                            bRepaintText = true;
                        }
                    }
                    break;
                // Down sums the lengths through the current line to reach the start of the next
                // one, then adds the column. When the next line is shorter, it uses that line's
                // length minus one.
                case Keys.Down:
                    if (multiline)
                    {
                        Point point = GetCaretLinePosition();

                        if (point.Y < lines.Count - 1)
                        {
                            int lastCharIndex = caretIndex;//for move selection

                            if (bMove && selectionLength == 0)
                            {
                                selectionStart = caretIndex;
                            }

                            int charIndex = 0;

                            for (int i = 0; i <= point.Y; i++)
                            {
                                charIndex += lines[i].Length;
                            }

                            if (point.X >= lines[point.Y + 1].Length)
                            {
                                charIndex = charIndex + lines[point.Y + 1].Length - 1;
                            }
                            else
                            {
                                charIndex += point.X;
                            }

                            caretIndex = charIndex;

                            // When the caret leaves the last visible row, the window scrolls down
                            // one row.
                            if (firstVisibleLine + GetVisibleLineCount() == point.Y + 1)
                            {
                                firstVisibleLine++;

                                bRepaintText = true;
                            }

                            if (bMove)
                            {
                                int count = caretIndex - lastCharIndex;

                                selectionLength += count;

                                bRepaintBorder = true;
                            }
                            else
                            {
                                if (selectionLength != 0)
                                {
                                    selectionLength = 0; selectionStart = 0;

                                    bRepaintBorder = true;
                                }
                            }
                        }
                        else
                        {
                            bSet = false;
                        }
                    }
                    
                    break;

                // With a selection, Delete removes the normalized range and puts the caret at its
                // start. Without one, it removes the character at the caret and leaves the caret
                // in place.
                case Keys.Delete:

                    if (this.selectionLength != 0)
                    {
                        if (selectionLength < 0)
                        {
                            this.selectionStart += this.selectionLength;

                            this.selectionLength = -this.selectionLength;
                        }

                        this.GetTextBuffer().Remove(this.selectionStart, this.selectionLength);

                        this.caretIndex = this.selectionStart;

                        bRepaintText = true;

                        this.selectionStart = 0;

                        this.selectionLength = 0;
                    }
                    else
                    {
                        if (caretIndex < GetTextBuffer().Length)
                        {
                            this.GetTextBuffer().Remove(this.caretIndex, 1);

                            bRepaintText = true;
                        }
                    }
                    break;
                // With a selection, Backspace behaves like Delete. Otherwise it removes the
                // character before the caret and moves the caret back one.
                case Keys.Back:
                    if (this.selectionLength != 0)
                    {
                        if (selectionLength < 0)
                        {
                            this.selectionStart += this.selectionLength;

                            this.selectionLength = -this.selectionLength;
                        }

                        this.GetTextBuffer().Remove(this.selectionStart, this.selectionLength);

                        this.caretIndex = this.selectionStart;

                        bRepaintText = true;

                        this.selectionStart = 0;

                        this.selectionLength = 0;
                    }
                    else
                    {
                        if (caretIndex > 0)
                        {
                            this.GetTextBuffer().Remove(this.caretIndex - 1, 1);

                            this.caretIndex--;

                            bRepaintText = true;
                        }
                    }

                    break;
                // Ctrl+C copies the normalized selection as Unicode text. The normalization is
                // kept, so the selection covers the same span with a positive length. The text is
                // not repainted.
                case Keys.C:
                    if (e.Control && selectionLength != 0)
                    {
                        if (selectionLength < 0)
                        {
                            selectionStart += selectionLength;

                            selectionLength = -selectionLength;
                        }

                        String copyData = GetTextBuffer().ToString().Substring(selectionStart, selectionLength);
                        Clipboard.SetText(copyData, TextDataFormat.UnicodeText);
                    }

                    break;                
                // Ctrl+X copies the selection like Ctrl+C, then removes it from the buffer.
                case Keys.X:
                    if (e.Control && selectionLength != 0)
                    {
                        if (selectionLength < 0)
                        {
                            selectionStart += selectionLength;

                            selectionLength = -selectionLength;
                        }

                        String copyData = GetTextBuffer().ToString().Substring(selectionStart, selectionLength);

                        Clipboard.SetText(copyData, TextDataFormat.UnicodeText);

                        GetTextBuffer().Remove(selectionStart, selectionLength);

                        caretIndex = selectionStart;

                        bRepaintText = true;

                        selectionStart = 0;

                        selectionLength = 0;
                    }
                    break;
                // Ctrl+V replaces any selection and inserts the clipboard text at the caret
                // without the tab and line-break conversion the Text setter applies. With a
                // MaxLength, only the remaining room is inserted: MaxLength 10, 7 characters
                // present and "abcde" on the clipboard inserts "abc". The text is repainted even
                // when the clipboard holds no text.
                case Keys.V:
                    if (e.Control)
                    {
                        if (selectionLength != 0)
                        {
                            if (selectionLength < 0)
                            {
                                selectionStart += selectionLength;

                                selectionLength = -selectionLength;
                            }

                            GetTextBuffer().Remove(selectionStart, selectionLength);

                            caretIndex = selectionStart;
                        }

                        String copyData = Clipboard.GetText();

                        if (copyData != null && copyData.Length > 0)
                        {
                            int end = copyData.Length;

                            if (Field.MaxLength > 0)
                            {
                                end = System.Math.Min(Field.MaxLength - GetTextBuffer().Length, copyData.Length);
                            }

                            GetTextBuffer().Insert(caretIndex, copyData.Substring(0, end));

                            caretIndex += end;
                        }
                                                                        
                        bRepaintText = true;

                        selectionStart = 0;

                        selectionLength = 0;
                    }
                    break;
            }

            // The buffer is written straight into the field dictionary's /V entry on every key
            // that reaches the switch, arrows included.
            Field.GetCosObject().Dictionary.SetString("/V", GetTextBuffer().ToString());

            if (bRepaintText)
            {
                int lineCount = lines.Count;

                SplitLines();

                int lineCount2 = lines.Count;
                
                Point point = this.GetCaretLinePosition();

                // Puts the caret on the bottom visible row when possible, within [0, lineCount -
                // visible]. With 3 visible rows and 10 lines, a caret on row 5 gives min(3, 7) =
                // 3, showing rows 3 to 5, and a caret on row 1 gives 0.
                firstVisibleLine = System.Math.Max(0, System.Math.Min(point.Y - GetVisibleLineCount() + 1,lineCount2 - GetVisibleLineCount()));

                Bitmap image = new Bitmap(1, 1, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

                Graphics g = Graphics.FromImage(image);

                PaintField(g);

                g.Dispose();

                image.Dispose();
            }

            // The caret point is taken after the offscreen paint but before UpdateLineOffsets
            // resets the offsets, so ScrollToCaret works from the position under the old offsets.
            Point caretPoint = GetCaretPoint();

            if (bRepaintText)
            {
                UpdateLineOffsets();
            }

            if (bSet || bRepaintText || bRepaintBorder)
            {
                ScrollToCaret(ref caretPoint);
                
                Graphics graphics = CreateGraphics();

                PaintField(graphics);

                graphics.Dispose();
            }
            
            base.OnKeyDown(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.PaintField(e.Graphics);
        }

        /// <summary>
        /// Composes the background, the optional FreeText frame, the border and the text on an
        /// offscreen bitmap of the control's size, then hands the target graphics a single
        /// DrawImage. The bitmap's resolution is the target DPI times GetScaleFactor. Drawing after
        /// the PageUnit switch is in points at that resolution, rotated by PageGeometry.
        /// </summary>
        private void PaintField(Graphics graphics)
        {
            // A bitmap of zero width or height cannot be created, so painting is skipped until the
            // control has a size.
            if (Width == 0 || Height == 0)
            {
                return;
            }

            Bitmap bitmap = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            bitmap.SetResolution(graphics.DpiX * (float)GetScaleFactor(), graphics.DpiY * (float)GetScaleFactor());

            Graphics graphic = Graphics.FromImage(bitmap);

            graphic.Clear(base.BackColor);

            if (FieldWidget.GetAnnotationDictionary().GetText("/Subtype", "") == "/FreeText")
            {
                // This frame is drawn before the unit switch to points, so it is one pixel inside
                // the client edges.
                graphic.DrawRectangle(SystemPens.WindowText, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }

            graphic.SmoothingMode = SmoothingMode.AntiAlias;

            graphic.PageUnit = GraphicsUnit.Point;
            
            //page rotation    
            PageGeometry.SetGraphicsTransform(0, 0, GetSize().Width, GetSize().Height, GetEffectiveRotation(), graphic);

            Color borderColor = this.BorderColor;

            double borderWidth = this.BorderWidth;

            if (!borderColor.Equals(Color.Empty) && borderWidth > 0)
            {
                Pen pen3 = new Pen(borderColor, (float)borderWidth);

                // The border is inset by half its width, so the stroke stays inside the box. A
                // width of 2 draws at (1, 1) with size width - 2 by height - 2.
                graphic.DrawRectangle(pen3, (float)borderWidth / 2, (float)borderWidth / 2, GetSize().Width - (float)borderWidth, GetSize().Height - (float)borderWidth);

                pen3.Dispose();
            }

            DrawLines(graphic);

            graphics.DrawImage(bitmap, 0, 0, Width, Height);

            graphic.Dispose();

            bitmap.Dispose();
        }

        /// <summary>
        /// Rebuilds the position lists while drawing. linePositions gets one entry per line up to
        /// the last visible one, with -1 for lines above the window, so it can be indexed by
        /// absolute line. charPositions gets one list per visible line. The transform starts at the
        /// first line's offset and top inset, then moves down one line height per drawn line.
        /// charCount carries each line's absolute start index to DrawLine for the selection test.
        /// </summary>
        private void DrawLines(Graphics graphics)
        {
            linePositions.Clear();

            charPositions.Clear();
            
            double y = GetTopInset();

            // Converts the pixel offset to points: with a scale-zoom product of 96, an offset of 4
            // gives 3pt.
            double x = lineOffsets[0] / (GetScaleFactor() * GetPageZoom()) * 72; //x position of the first line

            graphics.TranslateTransform((float)x, (float)y, MatrixOrder.Prepend);

            // The loop runs up to the end of the visible window, clamped to the number of lines.
            int lineCount = firstVisibleLine + GetVisibleLineCount();

            if (lineCount > lines.Count)
            {
                lineCount = lines.Count;
            }

            //draw new text            
            int charCount = 0;

            for (int rowIndex = 0; rowIndex < lineCount; ++rowIndex)
            {
                if (rowIndex >= firstVisibleLine)
                {
                    linePositions.Add(y);

                    charPositions.Add(new List<double>());

                    DrawLine(graphics, rowIndex - firstVisibleLine, lines[rowIndex], charCount);

                    // The next line is shifted down only while lineOffsets has an entry for it. y
                    // is moved by the same amount, so linePositions match the drawn rows.
                    if (rowIndex + 1 < lineOffsets.Length)
                    {
                        x -= (double)(lineOffsets[rowIndex + 1] / (GetScaleFactor() * GetPageZoom()) * 72); //x position for wrapping

                        graphics.TranslateTransform(0, -(float)GetLineHeight(), MatrixOrder.Prepend);

                        y -= GetLineHeight();
                    }
                }
                else
                {
                    linePositions.Add(-1);
                }

                charCount += lines[rowIndex].Length;
            }
        }

        /// <summary>
        /// Draws one line as at most three glyph runs: glyphs before the selection, selected glyphs
        /// and glyphs after it. Each glyph is placed at the running advance widthSum, and each
        /// right edge is recorded into this line's charPositions list. Everything is scaled from
        /// glyph units to points at the end, and the selected run is filled in highlight colours
        /// over a highlight rectangle. A selection is therefore drawn as one contiguous run per
        /// line.
        /// </summary>
        private void DrawLine(Graphics graphics, int lineIndex, string lineText, int charOffset)
        {
            GraphicsPath normalPath = null;

            GraphicsPath selectedPath = null;

            GraphicsPath trailingPath = null;

            GraphicsPath currentPath = null;
            
            double leadingWidth = 0;

            double selectedWidth = 0;

            double widthSum = 0;

            double charWidth = 0;

            double glyphUnits = 1000;
            
            List<double> listX = charPositions[lineIndex];
            
            for (int i = 0; i < lineText.Length; i++)
            {
                // The advance, in units per thousand, comes from the font program. When that gives
                // 0, the font resource's Widths table is used instead, indexed by character code,
                // provided the code is within the table.
                charWidth = GetFontResource().FontProgram.GetCharacterAdvance(lineText[i]) / GetFontResource().FontProgram.GetFontUnitsPerThousand();

                int charCode = lineText[i];

                if (charWidth == 0)//not contains
                {
                    if (charCode < GetFontResource().Widths.Length)
                    {
                        charWidth = GetFontResource().Widths[charCode] / GetFontResource().FontProgram.GetFontUnitsPerThousand();
                    }
                }

                if (lineText[i] >= 32)
                {
                    GraphicsPath glyphPath;

                    glyphPath = GetFontResource().FontProgram.GetCharacterOutline(lineText[i]); //prepare character graphicsPath

                    // Edges come from outline bounds. leadingWidth stores the width of the run
                    // before the selection when the selection starts, and selectedWidth stores the
                    // width of the selected run when the trailing run starts. Each edge is the sum
                    // of the earlier runs' widths and the current run's bounds width.
                    if (IsSelected(i + charOffset))
                    {
                        if (normalPath != null && leadingWidth == 0)
                        {
                            RectangleF bound = normalPath.GetBounds();
                            leadingWidth = bound.Width;
                        }

                        if (selectedPath == null)
                        {
                            selectedPath = new GraphicsPath();
                        }

                        // The glyph is shifted by the advance so far, divided by
                        // GetGlyphSpaceScale, which converts per-thousand advances into the
                        // outline units.
                        AppendGlyph(selectedPath, glyphPath, widthSum / GetFontResource().FontProgram.GetGlyphSpaceScale());

                        currentPath = selectedPath;
                    }
                    else
                    {
                        if (selectedPath == null)
                        {
                            if (normalPath == null)
                            {
                                normalPath = new GraphicsPath();
                            }

                            AppendGlyph(normalPath, glyphPath, widthSum / GetFontResource().FontProgram.GetGlyphSpaceScale());

                            currentPath = normalPath;
                        }
                        else
                        {
                            if (selectedWidth == 0)
                            {
                                selectedWidth = selectedPath.GetBounds().Width;
                            }

                            if (trailingPath == null)
                            {
                                trailingPath = new GraphicsPath();
                            }

                            AppendGlyph(trailingPath, glyphPath, widthSum / GetFontResource().FontProgram.GetGlyphSpaceScale());

                            currentPath = trailingPath;
                        }
                    }

                    RectangleF rect = currentPath.GetBounds();

                    if (i == 0)
                    {
                        // The first entry is the left edge of the first glyph's bounds.
                        // OnMouseDown compares clicks against it, and GetCaretPoint adds it to
                        // every edge.
                        listX.Add(rect.X);
                    }

                    if (glyphPath != null)
                    {
                        listX.Add(leadingWidth + selectedWidth + rect.Width);
                    }
                    else
                    {
                        // A glyph without an outline adds no bounds, so its edge is the previous
                        // edge plus its advance, converted to outline units like the other
                        // entries.
                        listX.Add(listX[listX.Count - 1] + charWidth / GetFontResource().FontProgram.GetGlyphSpaceScale());
                    }
                }
                else
                {
                    double lastX = 0;

                    if (listX.Count > 0)
                    {
                        lastX = listX[listX.Count - 1];
                    }

                    // Control characters such as the "\r" kept at line ends get no width. They
                    // reuse the previous edge divided by GetGlyphSpaceScale, because every entry is
                    // multiplied by scale below.
                    listX.Add(lastX / GetFontResource().FontProgram.GetGlyphSpaceScale());                    

                    charWidth = 0;
                }

                // The running advance stays in per-thousand units; control characters add nothing
                // to it.
                widthSum += charWidth;
            }

            // Converts glyph units to points. glyphUnits is 1000 units per em, so at FontSize 12
            // one unit is 0.012 pt times the font's GetGlyphSpaceScale factor.
            double scale = FontSize / glyphUnits * GetFontResource().FontProgram.GetGlyphSpaceScale();

            Matrix scaleMatrix = new Matrix((float)scale, 0, 0, (float)scale, 0, 0);

            if (normalPath != null)
            {
                normalPath.Transform(scaleMatrix);

                normalPath.FillMode = FillMode.Winding;
            }

            if (selectedPath != null)
            {
                selectedPath.Transform(scaleMatrix);

                selectedPath.FillMode = FillMode.Winding;
            }

            if (trailingPath != null)
            {
                trailingPath.Transform(scaleMatrix);

                trailingPath.FillMode = FillMode.Winding;
            }

            // Edges are converted to points with the same factor as the paths. An empty line still
            // gets a single 0 edge, so caret and click lookups always find an entry.
            if (listX.Count > 0)
            {
                for (int i = 0; i < listX.Count; i++)
                {
                    listX[i] = listX[i] * scale;
                }
            }
            else
            {
                listX.Add(0);
            }

            SolidBrush brush = new SolidBrush(base.ForeColor);

            if (normalPath != null)
            {
                graphics.FillPath(brush, normalPath);

                normalPath.Dispose();
            }

            if (selectedPath != null)
            {
                // The highlight rectangle is the bounds of the selected outlines, so its height
                // follows the glyph ink rather than the line height.
                graphics.FillRectangle(SystemBrushes.Highlight, selectedPath.GetBounds());

                graphics.FillPath(SystemBrushes.HighlightText, selectedPath);

                selectedPath.Dispose();
            }

            if (trailingPath != null)
            {
                graphics.FillPath(brush, trailingPath);

                trailingPath.Dispose();
            }

            brush.Dispose();
        }

        /// <summary>
        /// The glyph path is translated, copied into the target path, then translated back. This
        /// works because the glyph path returned by GetCharacterOutline is reused between calls and
        /// must be left unshifted.
        /// </summary>
        private void AppendGlyph(GraphicsPath targetPath, GraphicsPath glyphPath, double offset)
        {
            // Glyphs with no outline add nothing here, while DrawLine still advances widthSum by
            // their width.
            if (glyphPath == null || glyphPath.PointCount == 0)
            {
                return;
            }

            Matrix shiftMatrix = new Matrix(1, 0, 0, 1, (float)offset, 0);

            glyphPath.Transform(shiftMatrix);
            
            targetPath.AddPath(glyphPath, false);

            shiftMatrix = new Matrix(1, 0, 0, 1, (float)(-offset), 0);

            glyphPath.Transform(shiftMatrix);
        }

        /// <summary>
        /// In multiline mode the buffer is wrapped at FontSize to the field width minus 2 minus
        /// twice the border width: 100 wide with a border of 1 gives 96. WrapText's list replaces
        /// lines outright. When the line count changes, the offsets are rebuilt so lineOffsets has
        /// one entry per line. A single-line field keeps the whole buffer, any "\r" included, as
        /// one line.
        /// </summary>
        private void SplitLines()
        {
            int iCount = this.lines.Count;

            this.lines.Clear();

            if (this.multiline)
            {
                this.lines = this.GetFontResource().WrapText(this.GetTextBuffer().ToString(), this.GetSize().Width - 2 - 2 * this.BorderWidth, FontSize);

                if (iCount != this.lines.Count)
                {
                    this.UpdateLineOffsets();
                }
            }
            else
            {
                this.lines.Add(this.GetTextBuffer().ToString());
            }
        }

        /// <summary>
        /// Gives every line the same horizontal inset, 2 without a border and 1 plus BorderWidth
        /// with one, scaled by 72 over GetScaleFactor()*GetPageZoom() and rounded. With a product
        /// of 96 and a border of 1 that is (int)(1.5 + 0.5) = 2. Any shift made by ScrollToCaret is
        /// discarded.
        /// </summary>
        private void UpdateLineOffsets()
        {
            lineOffsets = new double[lines.Count];

            double borderOffset;

            borderOffset = (this.BorderWidth == 0 ? 2 : 1 + this.BorderWidth);

            for (int i = 0; i < this.lineOffsets.Length; i++)
            {
                this.lineOffsets[i] = (int)(72 * borderOffset / (GetScaleFactor() * GetPageZoom()) + 0.5);
            }

            double bottomSpace;

            // The space left under the first line, in points, is converted to rounded pixels.
            // Height 50, top inset 36 and a 12pt line leave 2pt, which is (int)(2.67 + 0.5) = 3
            // pixels at a product of 96.
            bottomSpace = (this.GetSize().Height - (this.GetTopInset() + this.GetLineHeight()));

            this.bottomMargin = (int)(bottomSpace * GetScaleFactor()*GetPageZoom() / 72 + 0.5);
        }

        /// <summary>
        /// Returns the caret as (column, line). It walks the lines until their running length
        /// reaches the caret index. A caret exactly at a line's end is reported at column 0 of the
        /// next line, except on the last line. For lines "ab\r" and "cd": index 2 gives (2, 0), 3
        /// gives (0, 1) and 5 gives (2, 1).
        /// </summary>
        private Point GetCaretLinePosition()
        {
            int charCountDone = 0;
            
            int geti = 0;

            for (int i = 0; i < lines.Count; i++)
            {
                if (charCountDone + lines[i].Length < caretIndex )
                {
                    charCountDone += lines[i].Length;
                }
                else
                {
                    geti = i;

                    if (charCountDone + lines[i].Length == caretIndex && geti < lines.Count - 1)
                    {
                        geti++; //pos at beginning of next line

                        charCountDone += lines[i].Length;
                    }

                    break;
                }
            }

            int getj = caretIndex - charCountDone;

            return new Point(getj, geti);
        }

        /// <summary>
        /// Returns the caret's top-left corner in client pixels. The line's recorded y, in points
        /// up from the bottom, is converted to pixels and flipped, then one line height is
        /// subtracted to reach the top of the caret. When the line has no recorded position, the
        /// top inset is used. The x value is the column's edge plus the first edge, scaled to
        /// pixels, plus the line's pixel offset, and both coordinates are then rotated for the page
        /// rotation.
        /// </summary>
        private Point GetCaretPoint()
        {
            Point point = this.GetCaretLinePosition();

            int canvasX = 0;

            double posY = this.GetTopInset();

            if (point.Y < this.linePositions.Count)
            {
                posY = linePositions[point.Y];
            }

            // For example, a 100px tall control with the line at 36pt and a product of 96 gives
            // 100 - 48 = 52, and subtracting a 16px line gives 36.
            int canvasY = Height - (int)(posY * GetScaleFactor() * GetPageZoom() / 72 + 0.5);
                               
            canvasY = canvasY - GetLineHeightPixels();

            // The caret's line must be visible, because charPositions only holds lists from
            // firstVisibleLine onward.
            List<double> listX = this.charPositions[point.Y - firstVisibleLine];

            if (point.X < listX.Count)
            {
                canvasX = (int)((listX[point.X] + listX[0]) * GetScaleFactor() * GetPageZoom() / 72 + 0.5) + (int)lineOffsets[point.Y];
            }
            else
            {
                canvasX = 0;
            }

            // At 90 and 270 degrees x and y are swapped and one axis is mirrored. At 180 degrees
            // both axes are mirrored, and the line height is taken into account so the caret still
            // covers its line.
            int pageRotation = GetEffectiveRotation();

            if (pageRotation == 90)
            {
                int changeTemp = canvasX;

                canvasX = Width - canvasY - GetLineHeightPixels();

                canvasY = changeTemp;
            }

            if (pageRotation == 180)
            {
                canvasX = Width - canvasX;

                canvasY = Height - canvasY - GetLineHeightPixels();
            }

            if (pageRotation == 270)
            {
                int changeTemp = canvasX;

                canvasX = canvasY;

                canvasY = Height - changeTemp;
            }

            return new Point(canvasX, canvasY);
        }

        /// <summary>
        /// Keeps the caret inside the control along the text direction: x at 0 and 180 degrees, y
        /// at 90 and 270. When the caret point falls outside, every line offset is shifted by the
        /// overflow, the point is clamped to the edge and the native caret is moved there. For
        /// example, at rotation 0 with width 100 and caret x 130, the offsets change by 99 - 130 =
        /// -31 and the caret sits at x 99. Returns whether a shift happened.
        /// </summary>
        private bool ScrollToCaret(ref Point caretPoint)
        {
            Point point2 = this.GetCaretLinePosition();

            bool retVal = false;

            int pageRotation = GetEffectiveRotation();

            if (pageRotation == 0)
            {
                if (caretPoint.X >= this.Width - 1)
                {
                    for (int i = 0; i < this.lineOffsets.Length; i++)
                    {
                        this.lineOffsets[i] = (this.lineOffsets[i] + this.Width -1 - caretPoint.X);
                    }

                    caretPoint.X = this.Width - 1;

                    retVal = true;
                }

                if (caretPoint.X < 0)
                {

                    for (int i = 0; i < this.lineOffsets.Length; i++)
                    {
                        this.lineOffsets[i] = (this.lineOffsets[i] - caretPoint.X);
                    }

                    caretPoint.X = 0;

                    retVal = true;
                }
            }

            if (pageRotation == 90)
            {
                if (caretPoint.Y >= this.Height - 1)
                {
                    for (int i = 0; i < this.lineOffsets.Length; i++)
                    {
                        this.lineOffsets[i] = (this.lineOffsets[i] + this.Height - 1 - caretPoint.Y);
                    }

                    caretPoint.Y = this.Height - 1;

                    retVal = true;
                }

                if (caretPoint.Y < 0)
                {

                    for (int i = 0; i < this.lineOffsets.Length; i++)
                    {
                        this.lineOffsets[i] = (this.lineOffsets[i] - caretPoint.Y);
                    }

                    caretPoint.Y = 0;

                    retVal = true;
                }
            }

            // At 180 and 270 degrees the screen axis runs against the text, so the shifts take the
            // opposite sign.
            if (pageRotation == 180)
            {
                if (caretPoint.X < 0)
                {
                    for (int i = 0; i < this.lineOffsets.Length; i++)
                    {
                        this.lineOffsets[i] = this.lineOffsets[i] + caretPoint.X;
                    }
                    caretPoint.X = 0;

                    retVal = true;
                }


                if (caretPoint.X >= this.Width - 1)
                {
                    for (int i = 0; i < this.lineOffsets.Length; i++)
                    {
                        this.lineOffsets[i] = this.lineOffsets[i] - ((this.Width - 1) - caretPoint.X);
                    }

                    caretPoint.X = (this.Width - 1);

                    retVal = true;
                }
            }

            if (pageRotation == 270)
            {
                if (caretPoint.Y < 0)
                {

                    for (int i = 0; i < this.lineOffsets.Length; i++)
                    {
                        this.lineOffsets[i] = this.lineOffsets[i] + caretPoint.Y;
                    }

                    caretPoint.Y = 0;

                    retVal = true;
                }

                if (caretPoint.Y >= this.Height - 1)
                {
                    for (int i = 0; i < this.lineOffsets.Length; i++)
                    {
                        this.lineOffsets[i] = this.lineOffsets[i] - ((this.Height - 1) - caretPoint.Y);
                    }

                    caretPoint.Y = this.Height - 1;

                    retVal = true;
                }
            }

            SetCaretPos(caretPoint.X, caretPoint.Y);

            return retVal;
        }

        /// <summary>
        /// Configures the editor from the widget. The multiline flag, size, border width, font
        /// resource and font size are all set before the Text setter at the end, because SplitLines
        /// wraps with them.
        /// </summary>
        protected override void OnWidgetAssigned()
        {
            Multiline = (this.FieldWidget.Field as PDFTextBoxField).Multiline;

            SetRotation((int)FieldWidget.Rotation);

            SetPageRotation((int)FieldWidget.Page.Rotation);

            // For widget rotations other than 0 and ±180 the rectangle's width and height are
            // swapped, so GetSize is measured along the text's own direction.
            if (GetRotation() == 0 || GetRotation() == 180 || GetRotation() == -180)
            {
                SetSize(new SizeF((float)FieldWidget.PDFRectangle.Width, (float)FieldWidget.PDFRectangle.Height));
            }
            else
            {
                SetSize(new SizeF((float)FieldWidget.PDFRectangle.Height, (float)FieldWidget.PDFRectangle.Width));
            }

            PDFCosObject pDFCosObject;

            pDFCosObject = FieldWidget.GetAppearanceStream();

            if (pDFCosObject != null)
            {
                // The appearance stream's /Matrix, six numbers, is handed to SetMatrix. When there
                // is no stream, an appearance is built from the annotation dictionary instead.
                if (pDFCosObject.Dictionary["/Matrix"] != null)
                {
                    double[] matrixValues;

                    matrixValues = (pDFCosObject.Dictionary["/Matrix"] as PDFArray).ToFloatArray();

                    SetMatrix(new Matrix((float)matrixValues[0], (float)matrixValues[1], (float)matrixValues[2], (float)matrixValues[3], (float)matrixValues[4], (float)matrixValues[5]));
                }
            }
            else
            {
                pDFCosObject = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(FieldWidget.GetAnnotationDictionary(), null, null);
            }

            SetFontResource(this.CreateFontResource(FieldWidget.GetAnnotationCosObject()));

            // The background defaults to white and the border to none. The /C array sets the
            // background, and /MK /BG, applied afterwards, takes precedence over it. Arrays of 1,
            // 3 or 4 components are read as gray, RGB or CMYK, and any other length is ignored.
            base.BackColor = Color.White;

            this.BorderColor = Color.Empty;

            PDFArray pDFArray;

            pDFArray = FieldWidget.GetAnnotationDictionary()["/C"] as PDFArray;

            if (pDFArray != null && pDFArray.Length > 0)
            {
                PdfColor color;

                color = null;

                double[] colorValues;

                colorValues = pDFArray.ToFloatArray();

                if (colorValues.Length == 1)
                {
                    color = new GrayColor(colorValues[0]);
                }

                if (colorValues.Length == 3)
                {
                    color = new RgbColor(colorValues[0], colorValues[1], colorValues[2]);
                }

                if (colorValues.Length == 4)
                {
                    color = new CmykColor(colorValues[0], colorValues[1], colorValues[2], colorValues[3]);
                }

                if (color != null)
                {
                    base.BackColor = color.FullColor();
                }
            }

            PDFDictionary characteristicsDict;

            characteristicsDict = FieldWidget.GetAnnotationDictionary().GetDictionary("/MK", null);

            if (characteristicsDict != null)
            {
                pDFArray = characteristicsDict["/BG"] as PDFArray;

                if (pDFArray != null)
                {
                    PdfColor color;

                    color = null;

                    double[] colorValues;

                    colorValues = pDFArray.ToFloatArray();

                    if (colorValues.Length == 1)
                    {
                        color = new GrayColor(colorValues[0]);
                    }

                    if (colorValues.Length == 3)
                    {
                        color = new RgbColor(colorValues[0], colorValues[1], colorValues[2]);
                    }

                    if (colorValues.Length == 4)
                    {
                        color = new CmykColor(colorValues[0], colorValues[1], colorValues[2], colorValues[3]);
                    }

                    if (color != null)
                    {
                        base.BackColor = color.FullColor();
                    }
                }

                pDFArray = characteristicsDict["/BC"] as PDFArray;

                if (pDFArray != null)
                {
                    PdfColor borderColor;

                    borderColor = null;

                    double[] colorValues;

                    colorValues = pDFArray.ToFloatArray();

                    if (colorValues.Length == 1)
                    {
                        borderColor = new GrayColor(colorValues[0]);
                    }

                    if (colorValues.Length == 3)
                    {
                        borderColor = new RgbColor(colorValues[0], colorValues[1], colorValues[2]);
                    }

                    if (colorValues.Length == 4)
                    {
                        borderColor = new CmykColor(colorValues[0], colorValues[1], colorValues[2], colorValues[3]);
                    }

                    if (borderColor != null)
                    {
                        this.BorderColor = borderColor.FullColor();
                    }
                }
            }

            // The border width defaults to 1 and is overridden by /BS /W. It is forced to 0
            // further down when no border colour was found.
            this.BorderWidth = 1;

            PDFDictionary pDFDict;

            pDFDict = FieldWidget.GetAnnotationDictionary().GetDictionary("/BS", null);

            if (pDFDict != null)
            {
                this.BorderWidth = pDFDict.GetReal("/W", 1);
            }

            String strDA;

            // The default appearance string is looked up on the widget first, then up the /Parent
            // chain until a non-empty one is found, since PDF fields can inherit /DA.
            strDA = FieldWidget.GetAnnotationDictionary().GetText("/DA", "");

            if (strDA.Length == 0)
            {
                PDFDictionary parentDictionary;

                parentDictionary = FieldWidget.GetAnnotationDictionary().GetDictionary("/Parent",null);

                while (parentDictionary != null)
                {
                    strDA = parentDictionary.GetText("/DA", "");

                    if (strDA.Length > 0)
                    {
                        break;
                    }

                    parentDictionary = parentDictionary.GetDictionary("/Parent", null);

                }
            }
       
            // The font size defaults to 12. A "Tf" operator takes its size from the token before
            // it, and a size of 0 becomes 10. For "/F1 0 Tf 0 0 1 rg" the size is 10 and the text
            // colour is blue.
            this.SetFontSize(12);

            if (strDA.Length > 0)
            {
                // Tokens are split on spaces and line breaks. Operands are parsed with the
                // invariant culture, so "0.5" reads the same under any locale, and each operator's
                // operands are taken by position just before it.
                string[] strArrays = strDA.Split(new char[] { ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);                
                
                for (int i = 0; i < strArrays.Length; i++)
                {
                    if (strArrays[i] == "Tf")
                    {
                        this.SetFontSize(double.Parse(strArrays[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture));

                        if (this.FontSize == 0)
                        {
                            SetFontSize(10);
                        }                        
                    }

                    if (strArrays[i] == "g")
                    {
                        double num2 = 0;

                        num2 = double.Parse(strArrays[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);

                        GrayColor grayColor = new GrayColor(num2);
                       
                        base.ForeColor = grayColor.FullColor();
                    }

                    if (strArrays[i] == "rg")
                    {
                        double r = 0;

                        double g = 0; 
                        
                        double b = 0; 

                        r = double.Parse(strArrays[i - 3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);

                        g = double.Parse(strArrays[i - 2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);

                        b = double.Parse(strArrays[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);

                        RgbColor rgbColor = new RgbColor(r, g, b);

                        base.ForeColor = rgbColor.FullColor();

                        // For FreeText annotations an "rg" colour also becomes the border colour.
                        if (FieldWidget.GetAnnotationDictionary().GetText("/Subtype", "") == "/FreeText")
                        {
                            BorderColor = base.ForeColor;
                        }
                    }

                    if (strArrays[i] == "k")
                    {
                        double v1 = 0; 
                        
                        double v2 = 0; 
                        
                        double v3 = 0; 
                        
                        double v4 = 0;

                        v1 = double.Parse(strArrays[i - 4], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);

                        v2 = double.Parse(strArrays[i - 3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);

                        v3 = double.Parse(strArrays[i - 2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);

                        v4 = double.Parse(strArrays[i - 1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);

                        CmykColor cmykColor = new CmykColor(v1, v2, v3, v4);

                        base.ForeColor = cmykColor.FullColor();
                    }
                }
            }

            if (this.BorderColor.Equals(Color.Empty))
            {
                BorderWidth = 0;
            }

            // Assigning Text last normalizes the value, splits it with the font now set and
            // repaints. A null field value gives an empty text.
            Text = (FieldWidget.Field.Value != null) ? FieldWidget.Field.Value.ToString() : "";
        }

        /// <summary>
        /// Normalizes the signed selection before testing: start 5 with length -3 selects indexes 2
        /// to 4. With a zero length nothing is selected.
        /// </summary>
        private bool IsSelected(int charIndex)
        {
            bool retVal = false;

            if (selectionLength != 0)
            {
                int m = selectionStart;
                
                int n = selectionLength;

                if (n < 0)
                {
                    n = - n;

                    m = m - n;
                }

                retVal = charIndex >= m && charIndex < m + n;
            }

            return retVal;
        }

        #region IFieldWidgetHolder Members

        public string GetFieldValue()
        {
            return Text;
        }

        #endregion

        #region private fields

        private double lineSpacing;

        /// <summary>
        /// The absolute index of the top displayed line. DrawLines starts drawing at it, and
        /// charPositions is indexed relative to it.
        /// </summary>
        private int firstVisibleLine;

        private EventHandler<AnnotationEditorEventArgs> focusChanged; //event

        #endregion

        #region private fields

        /// <summary>
        /// An absolute index into textBuffer, from 0 to its length. It is mapped to line and column
        /// by GetCaretLinePosition.
        /// </summary>
        private int caretIndex;

        /// <summary>
        /// The selection's anchor index. It is only meaningful while selectionLength is non-zero,
        /// and it is reset to 0 when the selection is cleared.
        /// </summary>
        private int selectionStart;

        /// <summary>
        /// Signed: positive extends right of the anchor and negative extends left. Deleting and
        /// copying normalize it to a positive length first.
        /// </summary>
        private int selectionLength;

        /// <summary>
        /// One horizontal offset per line, in pixels, combining the border inset from
        /// UpdateLineOffsets with the scroll shift from ScrollToCaret.
        /// </summary>
        private double[] lineOffsets;

        private double bottomMargin;

        private List<String> lines;

        /// <summary>
        /// One inner list per visible line, holding edges in points that DrawLine rebuilds on each
        /// paint.
        /// </summary>
        private List<List<double>> charPositions; //list of x position of all character;

        /// <summary>
        /// Indexed by absolute line, with -1 for lines above the window; values are in points
        /// measured up from the bottom edge.
        /// </summary>
        private List<double> linePositions; //list of y pos of all line.        

        private bool multiline;

        /// <summary>
        /// Line breaks are stored as "\r" by the Text setter. Typed or pasted characters are
        /// inserted unchanged.
        /// </summary>
        private StringBuilder textBuffer;

        #endregion

        #region methods

        /// <summary>
        /// Selects the whole text without moving the caret and repaints through Refresh so the
        /// highlight shows.
        /// </summary>
        internal void SelectAllText()
        {
            selectionStart = 0;

            selectionLength = this.Text.Length;

            Refresh();
        }
        #endregion
    }
}
