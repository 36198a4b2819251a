/*
 * Turns compact-font (Type 2) charstring programs into glyph outlines and draws them through GDI+.
 * A glyph name comes either from a character or is given directly; for a character under the
 * standard encoding, the name table supplies it. FontProgram supplies the charstring bytes, and
 * ExecuteCharString interprets them on one operand stack, handing each operator to a helper that
 * pops its operands and appends moves, lines and cubic curves to a PathBuilder. Results are
 * memoised per glyph name in outlineCache under syncRoot, or in glyphCache, and any exception
 * during parsing yields null instead of propagating. Subroutine nesting depth and accent
 * composition state are per-thread statics shared by every instance on that thread.
 */
namespace App.Primitives
{
    using App.Fonts;
    using App.PdfUtilities;
    using App.Rendering;
    using CMapMapping;
    using Compression.Levels;
    using PathOperations;
    using PdfCMaps;
    using Signing;
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;

    internal class CffGlyphSource : FontBase
    {
        // Methods
        internal CffGlyphSource(FontProgram fontProgram)
        {
            // The font program is the only source of the charstrings, subroutines and font matrix
            // scales used below.
            this.fontProgram = fontProgram;
            this.outlineCache = new Hashtable();
            this.glyphCache = new Hashtable();
            this.matrixScaling = 1.0;
            // Storage for the put and get operators: 32 slots that live on this instance and are
            // not reset between glyphs.
            this.transientArray = new double[0x20L];
            // Guards outlineCache in GetGlyphPath and GetGlyphOutline, so each lookup, build and
            // store happens under one lock.
            this.syncRoot = new object();
        }

        internal override double GetCharWidth(char character)
        {
            return 0.0;
        }

        internal override GraphicsPath GetCharPath(char character)
        {
            // Without the standard encoding, the character itself is the one-letter glyph name.
            // With it, the character code indexes the encoding's name table: 'A' (65) reads entry
            // 65 when the table has more than 65 entries, and codes past the end keep the
            // one-letter name.
            string glyphName = character.ToString();
            if (this.encodingValue == EncodingKind.Standard)
            {
                string[] glyphNames = App.Fonts.GlyphListTable.GetEncodingNames(this.encodingValue);
                int code = character;
                if (code < glyphNames.Length)
                {
                    glyphName = glyphNames[code];
                }
            }
            // -1 stands for "no character code"; GetGlyphPath does not read the code.
            return this.GetGlyphPath(glyphName, -1);
        }

        internal override GraphicsPath GetGlyphPath(string glyphName, int code)
        {
            lock (this.syncRoot)
            {
                // A cached path is handed out as is, so callers share it and must not dispose it;
                // ReleaseResources frees it.
                GraphicsPath path = this.outlineCache[glyphName] as GraphicsPath;
                // .notdef is never built here, so it yields null.
                if ((path == null) && (glyphName != ".notdef"))
                {
                    int fontDictIndex = -1;
                    // The lookup returns fontDictIndex, which chooses the local subroutine set
                    // that CallLocalSubroutine uses for this glyph.
                    byte[] charString = this.fontProgram.GetCharString(glyphName, out fontDictIndex);
                    // Parse failures are caught and not cached, including reads past the end of a
                    // truncated charstring, so the same glyph is parsed again on each later
                    // request.
                    try
                    {
                        PathBuilder builder = this.ParseCharString(charString, fontDictIndex);
                        if (builder != null)
                        {
                            // The PathBuilder is converted once, and only the resulting
                            // GraphicsPath is kept.
                            path = builder.ToGraphicsPath();
                            this.outlineCache[glyphName] = path;
                        }
                    }
                    catch
                    {
                        // A damaged glyph program yields no path.
                    }
                }
                return path;
            }
        }

        internal override PathBuilder GetCharOutline(char character)
        {
            // Chooses the name the same way as GetCharPath, but returns the unconverted
            // PathBuilder.
            string glyphName = character.ToString();
            if (this.encodingValue == EncodingKind.Standard)
            {
                string[] glyphNames = App.Fonts.GlyphListTable.GetEncodingNames(this.encodingValue);
                int code = character;
                if (code < glyphNames.Length)
                {
                    glyphName = glyphNames[code];
                }
            }
            return this.GetGlyphOutline(glyphName, -1);
        }

        internal override PathBuilder GetGlyphOutline(string glyphName, int code)
        {
            lock (this.syncRoot)
            {
                // An entry is reused only when it is a PathBuilder; otherwise the outline is built
                // and stored under the glyph name here.
                PathBuilder outline = this.outlineCache[glyphName] as PathBuilder;
                if (outline == null)
                {
                    outline = this.BuildGlyphOutline(glyphName);
                    if (outline != null)
                    {
                        this.outlineCache[glyphName] = outline;
                    }
                }
                return outline;
            }
        }

        internal override PathBuilder GetCachedGlyphOutline(string glyphName, int code)
        {
            // Uses its own table, glyphCache, so outlines stored here stay apart from the entries
            // in outlineCache.
            PathBuilder outline = this.glyphCache[glyphName] as PathBuilder;
            if (outline == null)
            {
                outline = this.BuildGlyphOutline(glyphName);
                if (outline != null)
                {
                    this.glyphCache[glyphName] = outline;
                }
            }
            return outline;
        }

        internal override void DrawText(Graphics graphics, double x, double y, string glyphName)
        {
            // Reuses the cached path, so a glyph program that parses successfully is parsed only
            // once per name.
            GraphicsPath path = this.GetGlyphPath(glyphName, -1);
            if (path != null)
            {
                // Scales glyph units by the font matrix and puts the glyph origin at (x, y). With
                // scale 0.001, the glyph point (500, 700) drawn at (100, 200) lands at (100.5,
                // 200.7) before the page transform applies.
                Matrix matrix = new Matrix((float)this.fontProgram.FontMatrixScaleX, 0f, 0f, (float)this.fontProgram.FontMatrixScaleY, (float)x, (float)y);
                this.RenderPath(graphics, matrix, path);
            }
        }

        private void RenderPath(Graphics graphics, Matrix matrix, GraphicsPath path)
        {
            // Saving first lets Restore undo the glyph transform, so later drawing on the same
            // Graphics is not shifted or scaled.
            GraphicsState state = graphics.Save();
            // Prepend applies the glyph matrix before the existing page transform, which maps
            // glyph space into the current user space.
            graphics.MultiplyTransform(matrix, MatrixOrder.Prepend);
            // Even-odd filling: a region enclosed by an even number of contours stays empty.
            path.FillMode = FillMode.Alternate;
            // Only the stroke, fill and fill-then-stroke modes draw; any other rendering mode
            // paints nothing. graphicStateValue must be set before drawing, because its pen and
            // brush are read here.
            if (this.graphicStateValue.TextRenderingMode == TextRenderingMode.Stroke)
            {
                graphics.DrawPath(this.graphicStateValue.GdiPen, path);
            }
            if (this.graphicStateValue.TextRenderingMode == TextRenderingMode.Fill)
            {
                graphics.FillPath(this.graphicStateValue.GdiBrush, path);
            }
            if (this.graphicStateValue.TextRenderingMode == TextRenderingMode.FillStroke)
            {
                // Filling first keeps the stroke visible on top of the fill.
                graphics.FillPath(this.graphicStateValue.GdiBrush, path);
                graphics.DrawPath(this.graphicStateValue.GdiPen, path);
            }
            graphics.Restore(state);
        }

        private PathBuilder BuildGlyphOutline(string glyphName)
        {
            PathBuilder outline = null;
            // .notdef is skipped and yields null, as in GetGlyphPath.
            if (glyphName != ".notdef")
            {
                int fontDictIndex = -1;
                byte[] charString = this.fontProgram.GetCharString(glyphName, out fontDictIndex);
                // Any exception from parsing, such as a truncated operand, becomes a null outline.
                try
                {
                    outline = this.ParseCharString(charString, fontDictIndex);
                }
                catch
                {
                    // A damaged glyph program yields no outline.
                }
            }
            return outline;
        }

        private PathBuilder ParseCharString(byte[] charString, int fontDictIndex)
        {
            // A null or empty charstring gives null rather than an empty outline, so callers cache
            // nothing for it.
            if ((charString != null) && (charString.Length != 0))
            {
                PathBuilder path = new PathBuilder();
                // One stack and one stem count serve the whole glyph, including every subroutine
                // and accent component it runs. Operands a subroutine leaves behind therefore stay
                // visible to its caller.
                CharStringStack stack = new CharStringStack(0x40);
                int stemCount = 0;
                this.ExecuteCharString(charString, fontDictIndex, stack, ref stemCount, path);
                return path;
            }
            return null;
        }

        private void HandleHorizontalStems(CharStringStack stack, ref int stemCount, ref bool widthPending)
        {
            // While the width is pending, an odd operand count means an advance width comes before
            // the stem pairs; it is removed from the front and ignored. For [600, 10, 20], 600 is
            // dropped and one stem is counted.
            if (widthPending && ((stack.Count % 2) == 1))
            {
                stack.PopFront();
                widthPending = false;
            }
            // Each pair adds one stem. Only the count is kept, because the hint and counter mask
            // sizes depend on it.
            while (stack.Count > 0)
            {
                stemCount++;
                stack.Pop();
                stack.Pop();
            }
        }

        /// <summary>
        /// Works exactly like HandleHorizontalStems and feeds the same stemCount, since mask length
        /// counts horizontal and vertical stems together.
        /// </summary>
        private void HandleVerticalStems(CharStringStack stack, ref int stemCount, ref bool widthPending)
        {
            if (widthPending && ((stack.Count % 2) == 1))
            {
                stack.PopFront();
                widthPending = false;
            }
            while (stack.Count > 0)
            {
                stemCount++;
                stack.Pop();
                stack.Pop();
            }
        }

        private int HandleHintMask(CharStringStack stack, ref int stemCount, ref bool widthPending)
        {
            int maskBytes = 0;
            // Operands still pending before a mask are an implicit vertical stem list, so they are
            // counted first and the mask length includes them.
            if (stack.Count > 0)
            {
                this.HandleVerticalStems(stack, ref stemCount, ref widthPending);
            }
            if (stemCount > 0)
            {
                // One mask bit per stem, rounded up to whole bytes: 9 stems give (8 / 8) + 1 = 2
                // bytes, and 8 stems give 1. The caller adds this to its index to skip the mask
                // bytes.
                maskBytes = ((stemCount - 1) / 8) + 1;
            }
            stack.Clear();
            return maskBytes;
        }

        private int HandleCounterMask(CharStringStack stack, ref int stemCount, ref bool widthPending)
        {
            int maskBytes = 0;
            // Counter masks are sized and skipped exactly like hint masks.
            if (stack.Count > 0)
            {
                this.HandleVerticalStems(stack, ref stemCount, ref widthPending);
            }
            if (stemCount > 0)
            {
                maskBytes = ((stemCount - 1) / 8) + 1;
            }
            stack.Clear();
            return maskBytes;
        }

        private void RMoveTo(CharStringStack stack, PathBuilder path, ref bool widthPending)
        {
            // rmoveto takes two operands, so an odd count while the width is pending means a
            // leading width, which is dropped.
            if (widthPending && ((stack.Count % 2) == 1))
            {
                stack.PopFront();
                widthPending = false;
            }
            double dx = stack.PopFront();
            double dy = stack.PopFront();
            path.MoveRelative(dx, dy);
            // The stack is cleared after every moveto, which discards any surplus operands.
            stack.Clear();
        }

        private void HMoveTo(CharStringStack stack, PathBuilder path, ref bool widthPending)
        {
            // hmoveto takes one operand, so an even count while the width is pending means a width
            // sits in front of it.
            if (widthPending && ((stack.Count % 2) == 0))
            {
                stack.PopFront();
                widthPending = false;
            }
            double dx = stack.PopFront();
            path.MoveRelative(dx, 0.0);
            stack.Clear();
        }

        private void VMoveTo(CharStringStack stack, PathBuilder path, ref bool widthPending)
        {
            // vmoveto also takes one operand, so the same even-count test finds a leading width.
            if (widthPending && ((stack.Count % 2) == 0))
            {
                stack.PopFront();
                widthPending = false;
            }
            double dy = stack.PopFront();
            path.MoveRelative(0.0, dy);
            stack.Clear();
        }

        private void RLineTo(CharStringStack stack, PathBuilder path)
        {
            // Takes operand pairs from the bottom, one relative line per pair; Clear discards a
            // leftover odd value.
            while (stack.Count >= 2)
            {
                double dx = stack.PopFront();
                double dy = stack.PopFront();
                path.LineRelative(dx, dy);
            }
            stack.Clear();
        }

        private void HLineTo(CharStringStack stack, PathBuilder path)
        {
            // Lines alternate horizontal and vertical, starting horizontal. [10, 20, 30] draws x
            // +10, y +20, x +30, and [10, 20] draws x +10 then y +20.
            if ((stack.Count % 2) == 1)
            {
                double dy;
                double dx = stack.PopFront();
                path.LineRelative(dx, 0.0);
                while (stack.Count > 0)
                {
                    dy = stack.PopFront();
                    path.LineRelative(0.0, dy);
                    dx = stack.PopFront();
                    path.LineRelative(dx, 0.0);
                }
            }
            else
            {
                while (stack.Count > 0)
                {
                    double dx = stack.PopFront();
                    path.LineRelative(dx, 0.0);
                    double dy = stack.PopFront();
                    path.LineRelative(0.0, dy);
                }
            }
        }

        private void VLineTo(CharStringStack stack, PathBuilder path)
        {
            // Works like HLineTo but starts vertical: [10, 20, 30] draws y +10, x +20, y +30.
            if ((stack.Count % 2) == 1)
            {
                double dx;
                double dy = stack.PopFront();
                path.LineRelative(0.0, dy);
                while (stack.Count > 0)
                {
                    dx = stack.PopFront();
                    path.LineRelative(dx, 0.0);
                    dy = stack.PopFront();
                    path.LineRelative(0.0, dy);
                }
            }
            else
            {
                while (stack.Count > 0)
                {
                    double dy = stack.PopFront();
                    path.LineRelative(0.0, dy);
                    double dx = stack.PopFront();
                    path.LineRelative(dx, 0.0);
                }
            }
        }

        private void RRCurveTo(CharStringStack stack, PathBuilder path)
        {
            // Six operands per curve, taken from the bottom; Clear discards fewer than six
            // leftovers.
            while (stack.Count >= 6)
            {
                double dxa = stack.PopFront();
                double dya = stack.PopFront();
                double dxb = stack.PopFront();
                double dyb = stack.PopFront();
                double dxc = stack.PopFront();
                double dyc = stack.PopFront();
                path.CubicRelative(dxa, dya, dxb, dyb, dxc, dyc);
            }
            stack.Clear();
        }

        private void RCurveLine(CharStringStack stack, PathBuilder path)
        {
            // Every operand except the final pair forms curves, and the final pair becomes one
            // line. With 14 operands the loop draws two curves, stops with two left, and draws one
            // line.
            while (stack.Count >= 8)
            {
                double dxa = stack.PopFront();
                double dya = stack.PopFront();
                double dxb = stack.PopFront();
                double dyb = stack.PopFront();
                double dxc = stack.PopFront();
                double dyc = stack.PopFront();
                path.CubicRelative(dxa, dya, dxb, dyb, dxc, dyc);
            }
            double x = stack.PopFront();
            double y = stack.PopFront();
            path.LineRelative(x, y);
            stack.Clear();
        }

        private void RLineCurve(CharStringStack stack, PathBuilder path)
        {
            // Pairs become lines until the last six operands remain, and those form one curve. Ten
            // operands give two lines and one curve.
            while (stack.Count >= 8)
            {
                double dx = stack.PopFront();
                double dy = stack.PopFront();
                path.LineRelative(dx, dy);
            }
            double dxa = stack.PopFront();
            double dya = stack.PopFront();
            double dxb = stack.PopFront();
            double dyb = stack.PopFront();
            double dxc = stack.PopFront();
            double dyc = stack.PopFront();
            path.CubicRelative(dxa, dya, dxb, dyb, dxc, dyc);
            stack.Clear();
        }

        private void VVCurveTo(CharStringStack stack, PathBuilder path)
        {
            double dx1 = 0.0;
            // An odd count carries a leading dx for the first curve only; otherwise every curve
            // starts and ends vertically. [5, 10, 20, 30, 40] gives CubicRelative(5, 10, 20, 30,
            // 0, 40).
            if ((stack.Count % 2) == 1)
            {
                dx1 = stack.PopFront();
            }
            while (stack.Count >= 4)
            {
                double dya = stack.PopFront();
                double dxb = stack.PopFront();
                double dyb = stack.PopFront();
                double dyc = stack.PopFront();
                path.CubicRelative(dx1, dya, dxb, dyb, 0.0, dyc);
                // Reset so that only the first curve gets the extra dx.
                dx1 = 0.0;
            }
            stack.Clear();
        }

        private void HHCurveTo(CharStringStack stack, PathBuilder path)
        {
            double dy1 = 0.0;
            // Mirror of VVCurveTo: an odd count carries a leading dy for the first curve, and the
            // curves start and end horizontally. [5, 10, 20, 30, 40] gives CubicRelative(10, 5,
            // 20, 30, 40, 0).
            if ((stack.Count % 2) == 1)
            {
                dy1 = stack.PopFront();
            }
            while (stack.Count >= 4)
            {
                double dxa = stack.PopFront();
                double dxb = stack.PopFront();
                double dyb = stack.PopFront();
                double dxc = stack.PopFront();
                path.CubicRelative(dxa, dy1, dxb, dyb, dxc, 0.0);
                dy1 = 0.0;
            }
            stack.Clear();
        }

        private void VHCurveTo(CharStringStack stack, PathBuilder path)
        {
            // Curves alternate between starting vertical and starting horizontal. A count of 8n +
            // 4 or 8n + 5 begins with one vertical-start curve followed by pairs; 8n or 8n + 1 is
            // pairs only. A fifth leftover value is the final curve's off-axis end delta and is
            // taken from the top. Any other count draws nothing and is cleared.
            int count = stack.Count;
            if ((((count - 4) % 8) == 0) || ((count - 4) % 8) == 1)
            {
                double lastDelta = 0.0;
                if (count == 5)
                {
                    // With exactly five operands, [10, 20, 30, 40, 5] pops 5 first and then draws
                    // CubicRelative(0, 10, 20, 30, 40, 5).
                    lastDelta = stack.Pop();
                }
                // C# evaluates arguments left to right, so these PopFront calls read the operands
                // in stream order.
                path.CubicRelative(0.0, stack.PopFront(), stack.PopFront(), stack.PopFront(), stack.PopFront(), lastDelta);
                while (stack.Count >= 8)
                {
                    path.CubicRelative(stack.PopFront(), 0.0, stack.PopFront(), stack.PopFront(), 0.0, stack.PopFront());
                    lastDelta = 0.0;
                    // Five values left after the first curve of a pair means the pair's second
                    // curve gets an extra end delta.
                    if (stack.Count == 5)
                    {
                        lastDelta = stack.Pop();
                    }
                    path.CubicRelative(0.0, stack.PopFront(), stack.PopFront(), stack.PopFront(), stack.PopFront(), lastDelta);
                }
            }
            else if (((count % 8) == 0) || ((count % 8) == 1))
            {
                while (stack.Count >= 8)
                {
                    path.CubicRelative(0.0, stack.PopFront(), stack.PopFront(), stack.PopFront(), stack.PopFront(), 0.0);
                    double lastDelta = 0.0;
                    if (stack.Count == 5)
                    {
                        lastDelta = stack.Pop();
                    }
                    path.CubicRelative(stack.PopFront(), 0.0, stack.PopFront(), stack.PopFront(), lastDelta, stack.PopFront());
                }
            }
            stack.Clear();
        }

        private void HVCurveTo(CharStringStack stack, PathBuilder path)
        {
            int count = stack.Count;
            // Mirror of VHCurveTo, starting horizontal: [10, 20, 30, 40] draws CubicRelative(10,
            // 0, 20, 30, 0, 40), and a fifth value becomes the final curve's end dx.
            if ((((count - 4) % 8) == 0) || ((count - 4) % 8) == 1)
            {
                double lastDelta = 0.0;
                if (count == 5)
                {
                    lastDelta = stack.Pop();
                }
                path.CubicRelative(stack.PopFront(), 0.0, stack.PopFront(), stack.PopFront(), lastDelta, stack.PopFront());
                while (stack.Count >= 8)
                {
                    path.CubicRelative(0.0, stack.PopFront(), stack.PopFront(), stack.PopFront(), stack.PopFront(), 0.0);
                    lastDelta = 0.0;
                    if (stack.Count == 5)
                    {
                        lastDelta = stack.Pop();
                    }
                    path.CubicRelative(stack.PopFront(), 0.0, stack.PopFront(), stack.PopFront(), lastDelta, stack.PopFront());
                }
            }
            else if (((count % 8) == 0) || ((count % 8) == 1))
            {
                while (stack.Count >= 8)
                {
                    path.CubicRelative(stack.PopFront(), 0.0, stack.PopFront(), stack.PopFront(), 0.0, stack.PopFront());
                    double lastDelta = 0.0;
                    if (stack.Count == 5)
                    {
                        lastDelta = stack.Pop();
                    }
                    path.CubicRelative(0.0, stack.PopFront(), stack.PopFront(), stack.PopFront(), stack.PopFront(), lastDelta);
                }
            }
            stack.Clear();
        }

        private void Flex(CharStringStack stack, PathBuilder path)
        {
            // Twelve operands make two joined curves. Clear discards the trailing flex-depth
            // operand, so a flex is always drawn as curves.
            double x = stack.PopFront();
            double y = stack.PopFront();
            double dx2 = stack.PopFront();
            double dy2 = stack.PopFront();
            double dx3 = stack.PopFront();
            double dy3 = stack.PopFront();
            path.CubicRelative(x, y, dx2, dy2, dx3, dy3);
            x = stack.PopFront();
            y = stack.PopFront();
            dx2 = stack.PopFront();
            dy2 = stack.PopFront();
            dx3 = stack.PopFront();
            dy3 = stack.PopFront();
            path.CubicRelative(x, y, dx2, dy2, dx3, dy3);
            stack.Clear();
        }

        private void HFlex(CharStringStack stack, PathBuilder path)
        {
            // Takes seven operands. Both curves end flat, and the second uses -dy2 so the glyph
            // returns to its starting height: with dy2 = 15, the first curve rises 15 and the
            // second drops 15.
            double x = stack.PopFront();
            double dx2 = stack.PopFront();
            double dy2 = stack.PopFront();
            double dx3 = stack.PopFront();
            double dx4 = stack.PopFront();
            double dx5 = stack.PopFront();
            double dx6 = stack.PopFront();
            path.CubicRelative(x, 0.0, dx2, dy2, dx3, 0.0);
            path.CubicRelative(dx4, 0.0, dx5, -dy2, dx6, 0.0);
            stack.Clear();
        }

        private void Flex1(CharStringStack stack, PathBuilder path)
        {
            double x = stack.PopFront();
            double y = stack.PopFront();
            double dx2 = stack.PopFront();
            double dy2 = stack.PopFront();
            double dx3 = stack.PopFront();
            double dy3 = stack.PopFront();
            double dx4 = stack.PopFront();
            double dy4 = stack.PopFront();
            double dx5 = stack.PopFront();
            double dy5 = stack.PopFront();
            // Worked case: with sumX = 100 and sumY = 10, the horizontal branch is taken, so dx6 =
            // last and dy6 = -10, which ends on the starting y.
            double sumX = (((x + dx2) + dx3) + dx4) + dx5;
            double sumY = (((y + dy2) + dy3) + dy4) + dy5;
            // The eleventh operand is the single delta for the last point; Clear drops a trailing
            // flex depth, if present.
            double last = stack.PopFront();
            double dx6 = 0.0;
            double dy6 = 0.0;
            // The sixth point moves along whichever axis the first five deltas moved furthest in;
            // the other coordinate of the last point returns to the starting value.
            if (Math.Abs(sumX) > Math.Abs(sumY))
            {
                dx6 = last;
                dy6 = -sumY;
            }
            else
            {
                dx6 = -sumX;
                dy6 = last;
            }
            path.CubicRelative(x, y, dx2, dy2, dx3, dy3);
            path.CubicRelative(dx4, dy4, dx5, dy5, dx6, dy6);
            stack.Clear();
        }

        private void HFlex1(CharStringStack stack, PathBuilder path)
        {
            double x = stack.PopFront();
            double y = stack.PopFront();
            double dx2 = stack.PopFront();
            double dy2 = stack.PopFront();
            double dx3 = stack.PopFront();
            double dx4 = stack.PopFront();
            double dx5 = stack.PopFront();
            double dy5 = stack.PopFront();
            double dx6 = stack.PopFront();
            path.CubicRelative(x, y, dx2, dy2, dx3, 0.0);
            // The last dy cancels y + dy2 + dy5, so the pair of curves ends at the starting
            // height: 5, 10 and -3 give a final dy of -12.
            path.CubicRelative(dx4, 0.0, dx5, dy5, dx6, -((y + dy2) + dy5));
            stack.Clear();
        }

        private void EndChar(int fontDictIndex, CharStringStack stack, ref int stemCount, PathBuilder path)
        {
            byte[] accentCharString;
            byte[] baseCharString;
            double accentX;
            double accentY;
            // Reads an accented-character request from the operands left at endchar; with fewer
            // than four operands nothing is composed.
            this.GetAccentComponents(stack, out accentCharString, out baseCharString, out accentX, out accentY);
            // composingAccent stops a component's own endchar from composing again, so composition
            // never nests.
            if ((accentCharString != null) && (baseCharString != null) && !composingAccent)
            {
                // Components run with a fresh depth budget, and finally restores the saved depth
                // even if a component throws.
                int savedDepth = subroutineDepth;
                composingAccent = true;
                subroutineDepth = 0;
                try
                {
                    this.ExecuteCharString(baseCharString, fontDictIndex, stack, ref stemCount, path);
                    // The base and the accent append to one shared path, so the finished glyph
                    // holds both outlines.
                    path.StartFigure(accentX, accentY);
                    // The accent's masks are sized from its own stems only, so the base's stem
                    // count must not carry over.
                    stemCount = 0;
                    this.ExecuteCharString(accentCharString, fontDictIndex, stack, ref stemCount, path);
                }
                finally
                {
                    composingAccent = false;
                    subroutineDepth = savedDepth;
                }
            }
        }

        private void ExecuteSubroutine(byte[] subroutine, int fontDictIndex, CharStringStack stack, ref int stemCount, PathBuilder path)
        {
            // Past ten nested calls the subroutine is skipped without an error, which stops
            // self-calling charstrings from recursing forever; the glyph is built from whatever
            // did run.
            if (subroutineDepth >= MaxSubroutineDepth)
            {
                return;
            }
            subroutineDepth++;
            try
            {
                this.ExecuteCharString(subroutine, fontDictIndex, stack, ref stemCount, path);
            }
            finally
            {
                // Decrementing in finally keeps the per-thread depth correct when a subroutine
                // throws, because the counter is static and outlives this call.
                subroutineDepth--;
            }
        }

        private void GetAccentComponents(CharStringStack stack, out byte[] accentCharString, out byte[] baseCharString, out double accentX, out double accentY)
        {
            int accentCode = 0;
            int baseCode = 0;
            accentCharString = baseCharString = null;
            string accentName = "";
            string baseName = "";
            double offsetY = 0.0;
            double offsetX = 0.0f;
            accentY = offsetY;
            accentX = offsetX;
            if (stack.Count >= 4)
            {
                // Operands beyond the last four, such as a leading width, are discarded from the
                // bottom. The remaining four are read in stream order as x offset, y offset, base
                // code and accent code.
                while (stack.Count >= 5)
                {
                    stack.PopFront();
                }
                accentX = stack.PopFront();
                accentY = stack.PopFront();
                baseCode = (int)stack.PopFront();
                accentCode = (int)stack.PopFront();
                // A code is looked up as the text "*code|" in the glyph name table, and the name
                // is the text between the preceding '|' and the '*'. A code that is not found
                // leaves the name empty, and nothing is composed.
                int position = Type1GlyphSource.GlyphNameTable.IndexOf("*" + accentCode.ToString() + "|");
                if (position != -1)
                {
                    int start = Type1GlyphSource.GlyphNameTable.LastIndexOf("|", position);
                    accentName = Type1GlyphSource.GlyphNameTable.Substring(start + 1, (position - start) - 1);
                }
                position = Type1GlyphSource.GlyphNameTable.IndexOf("*" + baseCode.ToString() + "|");
                if (position != -1)
                {
                    int start = Type1GlyphSource.GlyphNameTable.LastIndexOf("|", position);
                    baseName = Type1GlyphSource.GlyphNameTable.Substring(start + 1, (position - start) - 1);
                }
                if ((accentName.Length > 0) && (baseName.Length > 0))
                {
                    int fontDictIndex = 0;
                    accentCharString = this.fontProgram.GetCharString(accentName, out fontDictIndex);
                    baseCharString = this.fontProgram.GetCharString(baseName, out fontDictIndex);
                }
            }
        }

        private void CallLocalSubroutine(int fontDictIndex, CharStringStack stack, ref int stemCount, PathBuilder path)
        {
            // The subroutine number is popped from the top, and the remaining operands stay on the
            // stack for the subroutine to use. A subroutine the font program does not return is
            // skipped.
            int index = (int)stack.Pop();
            byte[] subroutine = this.fontProgram.GetLocalSubroutine(fontDictIndex, index, true);
            if (subroutine != null)
            {
                this.ExecuteSubroutine(subroutine, fontDictIndex, stack, ref stemCount, path);
            }
        }

        private void CallGlobalSubroutine(int fontDictIndex, CharStringStack stack, ref int stemCount, PathBuilder path)
        {
            int index = (int)stack.Pop();
            // fontDictIndex is passed on, so local subroutine calls made inside a global
            // subroutine still resolve against the glyph's dictionary.
            byte[] subroutine = this.fontProgram.GetGlobalSubroutine(index, true);
            if (subroutine != null)
            {
                this.ExecuteSubroutine(subroutine, fontDictIndex, stack, ref stemCount, path);
            }
        }

        private void OperatorAnd(CharStringStack stack)
        {
            // The logical operators push 1.0 for true and 0.0 for false, and any nonzero operand
            // counts as true.
            double first = stack.Pop();
            double second = stack.Pop();
            if ((second != 0.0) && (first != 0.0))
            {
                stack.Push(1.0);
            }
            else
            {
                stack.Push(0.0);
            }
        }

        private void ExecuteCharString(byte[] charString, int fontDictIndex, CharStringStack stack, ref int stemCount, PathBuilder path)
        {
            int nextByte;
            // Width detection is local to this call, so each subroutine or accent component starts
            // with the width pending; the stem and moveto handlers clear it once they remove a
            // width.
            bool widthPending = true;
            int op = 0;
            double value = 0.0;
            // Each byte is either an operand to push or an operator. Multi-byte forms advance i
            // past their extra bytes, and the loop's i++ then steps past the lead byte.
            for (int i = 0; i < charString.Length; i++)
            {
                op = charString[i];
                if ((op >= 0x20) && (op <= 0xf6))
                {
                    // One-byte integers: 32..246 map to -107..107, so 0x8b (139) pushes 0.
                    value = op - 0x8b;
                    stack.Push(value);
                }
                else if ((op >= 0xf7) && (op <= 250))
                {
                    nextByte = charString[i + 1];
                    // Two-byte positive integers: 247..250 plus a second byte give 108..1131. 0xf7
                    // 0x00 pushes 108, and 0xfa 0xff pushes 768 + 255 + 108 = 1131.
                    value = (((op - 0xf7) * 0x100) + nextByte) + 0x6c;
                    stack.Push(value);
                    i++;
                }
                else if ((op >= 0xfb) && (op <= 0xfe))
                {
                    nextByte = charString[i + 1];
                    // Two-byte negative integers: 251..254 give -108..-1131, so 0xfb 0x00 pushes
                    // -108.
                    value = -((op - 0xfb) * 0x100) - nextByte - 0x6c;
                    stack.Push(value);
                    i++;
                }
                else
                {
                    int integerPart;
                    double number;
                    // An operator byte without a case leaves the stack and the path unchanged.
                    switch (op)
                    {
                        case 1:
                            this.HandleHorizontalStems(stack, ref stemCount, ref widthPending);
                            break;

                        case 3:
                            this.HandleVerticalStems(stack, ref stemCount, ref widthPending);
                            break;

                        case 4:
                            this.VMoveTo(stack, path, ref widthPending);
                            break;

                        case 5:
                            this.RLineTo(stack, path);
                            break;

                        case 6:
                            this.HLineTo(stack, path);
                            break;

                        case 7:
                            this.VLineTo(stack, path);
                            break;

                        case 8:
                            this.RRCurveTo(stack, path);
                            break;

                        case 10:
                            this.CallLocalSubroutine(fontDictIndex, stack, ref stemCount, path);
                            break;

                        case 12:
                            // Escape operators read their second byte here; the i++ after the
                            // inner switch consumes that byte whether or not it matched a case.
                            switch (charString[i + 1])
                            {
                                case 3:
                                    this.OperatorAnd(stack);
                                    break;

                                case 4:
                                    this.OperatorOr(stack);
                                    break;

                                case 5:
                                    this.OperatorNot(stack);
                                    break;

                                case 9:
                                    this.OperatorAbs(stack);
                                    break;

                                case 10:
                                    this.OperatorAdd(stack);
                                    break;

                                case 11:
                                    this.OperatorSub(stack);
                                    break;

                                case 12:
                                    this.OperatorDiv(stack);
                                    break;

                                case 14:
                                    this.OperatorNeg(stack);
                                    break;

                                case 15:
                                    this.OperatorEq(stack);
                                    break;

                                case 0x12:
                                    this.OperatorDrop(stack);
                                    break;

                                case 20:
                                    this.OperatorPut(stack);
                                    break;

                                case 0x15:
                                    this.OperatorGet(stack);
                                    break;

                                case 0x16:
                                    this.OperatorIfElse(stack);
                                    break;

                                case 0x17:
                                    this.OperatorRandom(stack);
                                    break;

                                case 0x18:
                                    this.OperatorMul(stack);
                                    break;

                                case 0x1a:
                                    this.OperatorSqrt(stack);
                                    break;

                                case 0x1b:
                                    this.OperatorDup(stack);
                                    break;

                                case 0x1c:
                                    this.OperatorExch(stack);
                                    break;

                                case 0x1d:
                                    this.OperatorIndex(stack);
                                    break;

                                case 30:
                                    this.OperatorRoll(stack);
                                    break;

                                case 0x22:
                                    this.HFlex(stack, path);
                                    break;

                                case 0x23:
                                    this.Flex(stack, path);
                                    break;

                                case 0x24:
                                    this.HFlex1(stack, path);
                                    break;

                                case 0x25:
                                    this.Flex1(stack, path);
                                    break;
                            }
                            i++;
                            break;

                        case 14:
                            this.EndChar(fontDictIndex, stack, ref stemCount, path);
                            break;

                        case 0x12:
                            this.HandleHorizontalStems(stack, ref stemCount, ref widthPending);
                            break;

                        case 0x13:
                            // Adding the mask length leaves i on the last mask byte, and the
                            // loop's own increment then moves to the next instruction.
                            i += this.HandleHintMask(stack, ref stemCount, ref widthPending);
                            break;

                        case 20:
                            i += this.HandleCounterMask(stack, ref stemCount, ref widthPending);
                            break;

                        case 0x15:
                            this.RMoveTo(stack, path, ref widthPending);
                            break;

                        case 0x16:
                            this.HMoveTo(stack, path, ref widthPending);
                            break;

                        case 0x17:
                            this.HandleVerticalStems(stack, ref stemCount, ref widthPending);
                            break;

                        case 0x18:
                            this.RCurveLine(stack, path);
                            break;

                        case 0x19:
                            this.RLineCurve(stack, path);
                            break;

                        case 0x1a:
                            this.VVCurveTo(stack, path);
                            break;

                        case 0x1b:
                            this.HHCurveTo(stack, path);
                            break;

                        case 0x1c:
                            // Operator 28 pushes the next two bytes as a signed 16-bit value: 0xff
                            // 0xfe gives -2.
                            number = (short) ((charString[i + 1] << 8) + charString[i + 2]);
                            stack.Push(number);
                            i += 2;
                            break;

                        case 0x1d:
                            this.CallGlobalSubroutine(fontDictIndex, stack, ref stemCount, path);
                            break;

                        case 30:
                            this.VHCurveTo(stack, path);
                            break;

                        case 0x1f:
                            this.HVCurveTo(stack, path);
                            break;

                        case 0xff:
                        {
                            // Byte 255 starts a 16.16 fixed-point number: a signed 16-bit integer
                            // part plus a 16-bit fraction over 65536. The bytes 00 01 80 00 push
                            // 1.5.
                            integerPart = (short) ((charString[i + 1] << 8) + charString[i + 2]);
                            nextByte = (charString[i + 3] << 8) + charString[i + 4];
                            number = integerPart + (nextByte / 65536f);
                            stack.Push(number);
                            i += 4;
                            break;
                        }
                    }
                }
            }
        }

        private void OperatorOr(CharStringStack stack)
        {
            double first = stack.Pop();
            if ((stack.Pop() != 0.0) || (first != 0.0))
            {
                stack.Push(1.0);
            }
            else
            {
                stack.Push(0.0);
            }
        }

        private void OperatorNot(CharStringStack stack)
        {
            if (stack.Pop() != 0.0)
            {
                stack.Push(0.0);
            }
            else
            {
                stack.Push(1.0);
            }
        }

        private void OperatorEq(CharStringStack stack)
        {
            double first = stack.Pop();
            if (stack.Pop() == first)
            {
                stack.Push(1.0);
            }
            else
            {
                stack.Push(0.0);
            }
        }

        private void OperatorIfElse(CharStringStack stack)
        {
            // Pops in reverse order and pushes s1 when v1 <= v2, otherwise s2: the operands 7 9 3
            // 4 push 7.
            double v2 = stack.Pop();
            double v1 = stack.Pop();
            double s2 = stack.Pop();
            double s1 = stack.Pop();
            if (v1 <= v2)
            {
                stack.Push(s1);
            }
            else
            {
                stack.Push(s2);
            }
        }

        private void OperatorPut(CharStringStack stack)
        {
            // The index is on top and the value below it; an index outside 0..31 discards the
            // value.
            int index = (int) stack.Pop();
            double value = stack.Pop();
            if ((index >= 0) && (index < this.transientArray.Length))
            {
                this.transientArray[index] = value;
            }
        }

        private void OperatorGet(CharStringStack stack)
        {
            int index = (int) stack.Pop();
            // An index outside 0..31 pushes nothing, so the stack ends one shorter instead of
            // keeping its size.
            if ((index >= 0) && (index < this.transientArray.Length))
            {
                stack.Push(this.transientArray[index]);
            }
        }

        private void OperatorAbs(CharStringStack stack)
        {
            double x = stack.Pop();
            stack.Push(Math.Abs(x));
        }

        private void OperatorAdd(CharStringStack stack)
        {
            double second = stack.Pop();
            double first = stack.Pop();
            stack.Push(first + second);
        }

        private void OperatorSub(CharStringStack stack)
        {
            double second = stack.Pop();
            double first = stack.Pop();
            stack.Push(first - second);
        }

        private void OperatorDiv(CharStringStack stack)
        {
            double divisor = stack.Pop();
            double dividend = stack.Pop();
            // A zero divisor yields 0 instead of infinity, which keeps later coordinates finite.
            if (divisor == 0.0)
            {
                stack.Push(0.0);
            }
            else
            {
                stack.Push(dividend / divisor);
            }
        }

        private void OperatorNeg(CharStringStack stack)
        {
            double value = stack.Pop();
            stack.Push(-value);
        }

        private void OperatorRandom(CharStringStack stack)
        {
            // Creates a new Random on each call. The pushed value lies in (0, 1] because an exact
            // 0 becomes 1, so a glyph that uses it can come out differently on each parse.
            double value = ((float) new Random().NextDouble());
            if (value == 0.0)
            {
                value = 1.0;
            }
            stack.Push(value);
        }

        private void OperatorMul(CharStringStack stack)
        {
            double second = stack.Pop();
            double first = stack.Pop();
            stack.Push(first * second);
        }

        private void OperatorSqrt(CharStringStack stack)
        {
            double value = stack.Pop();
            // Negative input is clamped to 0, so the result is never NaN.
            if (value < 0.0)
            {
                value = 0.0;
            }
            stack.Push((float) Math.Sqrt(value));
        }

        private void OperatorDrop(CharStringStack stack)
        {
            stack.Pop();
        }

        private void OperatorExch(CharStringStack stack)
        {
            double top = stack.Pop();
            double below = stack.Pop();
            stack.Push(top);
            stack.Push(below);
        }

        private void OperatorIndex(CharStringStack stack)
        {
            // A negative or too-large index falls back to 0. The copied element is stack[Count - 1
            // - index], where Count is taken after the index was popped.
            int index = (int) stack.Pop();
            if ((index < 0) || (index >= stack.Count))
            {
                index = 0;
            }
            stack.Push(stack[(stack.Count - index) - 1]);
        }

        private void OperatorRoll(CharStringStack stack)
        {
            int shift = (int) stack.Pop();
            int count = (int) stack.Pop();
            // Both operands are popped first; a count of zero or less leaves the rest of the stack
            // unchanged.
            if (count > 0)
            {
                stack.Roll(count, shift);
            }
        }

        private void OperatorDup(CharStringStack stack)
        {
            // Copies the top operand without removing it.
            stack.Push(stack.Peek());
        }

        internal override double ScaleFactorX
        {
            get
            {
                // DrawText builds its glyph matrix from these same two scales.
                return this.fontProgram.FontMatrixScaleX;
            }
        }

        internal override double ScaleFactorY
        {
            get
            {
                return this.fontProgram.FontMatrixScaleY;
            }
        }

        // Fields
        private const int MaxSubroutineDepth = 10;
        /// <summary>
        /// ThreadStatic gives each thread its own counter, starting at 0, shared by every instance
        /// on that thread.
        /// </summary>
        [ThreadStatic]
        private static int subroutineDepth;
        /// <summary>
        /// A per-thread flag that is set only while EndChar runs accent components.
        /// </summary>
        [ThreadStatic]
        private static bool composingAccent;
        private object syncRoot;
        private FontProgram fontProgram;
        private double[] transientArray;
    }
}
