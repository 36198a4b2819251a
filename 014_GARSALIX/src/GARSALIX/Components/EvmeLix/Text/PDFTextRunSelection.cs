/*
 * Describes a selected span of glyphs inside one PDFTextRun, given as a start index and a length.
 * Bounds, DisplayBounds and ToString first shorten the length so the span ends at the run's last
 * glyph or character. They then combine the first and last glyph boxes into one rectangle in page
 * or display coordinates. TextMatrix returns a rotation matching the run's text matrix, positioned
 * at the first selected glyph.
 */
using System;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix.Text
{
    public class PDFTextRunSelection
    {
        private PDFTextRun _textRun;
        private int _selectionStart;
        private int _selectionLength;

        internal PDFTextRunSelection(PDFTextRun textRun, int selectionStart, int selectionLength)
        {
            _textRun = textRun;
            _selectionStart = selectionStart;
            _selectionLength = selectionLength;
        }

        public PDFTextRun TextRun
        {
            get { return _textRun; }
        }

        public int SelectionStart
        {
            get { return _selectionStart; }
        }

        public int SelectionLength
        {
            get { return _selectionLength; }
        }

        public PDFRectangle Bounds
        {
            get
            {
                int length = _selectionLength;
                // A length running past the last glyph is cut; e.g. 10 glyphs, start 8 and length
                // 5 give length 2.
                if (_selectionStart + length - 1 >= _textRun.GlyphBounds.Length)
                    length = _textRun.GlyphBounds.Length - _selectionStart;

                PDFRectangle bounds = new PDFRectangle();
                // When the first glyph sits higher than the last, the vertical span runs from the
                // last glyph's bottom to the first glyph's top; otherwise from the first glyph's
                // bottom to the last glyph's top.
                if (_textRun.GlyphBounds[_selectionStart].LLY > _textRun.GlyphBounds[_selectionStart + length - 1].LLY)
                {
                    bounds.LLY = _textRun.GlyphBounds[_selectionStart + length - 1].LLY;
                    bounds.URY = _textRun.GlyphBounds[_selectionStart].URY;
                }
                else
                {
                    bounds.LLY = _textRun.GlyphBounds[_selectionStart].LLY;
                    bounds.URY = _textRun.GlyphBounds[_selectionStart + length - 1].URY;
                }

                bounds.LLX = _textRun.GlyphBounds[_selectionStart].LLX;
                bounds.URX = _textRun.GlyphBounds[_selectionStart + length - 1].URX;

                return bounds;
            }
        }

        public DisplayRectangle DisplayBounds
        {
            get
            {
                DisplayRectangle displayBounds = new DisplayRectangle();
                displayBounds.Left = _textRun.DisplayGlyphBounds[_selectionStart].Left;
                displayBounds.Top = _textRun.DisplayGlyphBounds[_selectionStart].Top;

                double width = 0;
                int length = _selectionLength;
                if (_selectionStart + length - 1 >= _textRun.GlyphBounds.Length)
                    length = _textRun.GlyphBounds.Length - _selectionStart;

                // Width runs from the first glyph's left edge to the last glyph's right edge; e.g.
                // lefts 100 and 130 with a last width of 8 give 38.
                width =
                    _textRun.DisplayGlyphBounds[_selectionStart + length - 1].Left -
                    _textRun.DisplayGlyphBounds[_selectionStart].Left +
                    _textRun.DisplayGlyphBounds[_selectionStart + length - 1].Width;
                // A negative width means the run goes right to left, so the rectangle spans from the
                // last glyph's left edge to the first glyph's right edge and keeps a positive width.
                if (width < 0)
                {
                    displayBounds.Left = _textRun.DisplayGlyphBounds[_selectionStart + length - 1].Left;
                    width =
                        _textRun.DisplayGlyphBounds[_selectionStart].Left +
                        _textRun.DisplayGlyphBounds[_selectionStart].Width -
                        displayBounds.Left;
                }
                displayBounds.Width = width;

                // Height is taken from the first selected glyph only.
                displayBounds.Height = _textRun.DisplayGlyphBounds[_selectionStart].Height;

                return displayBounds;
            }
        }

        public PDFMatrix TextMatrix
        {
            get
            {
                // Only the rotation of the run's matrix is kept: the result is a pure rotation
                // with no scale, translated to the first selected glyph's lower-left corner.
                double dRotate = AnnotationAppearance.MatrixMath.GetRotationAngle(this.TextRun.TextMatrix);
                return new PDFMatrix(Math.Cos(dRotate), Math.Sin(dRotate), -Math.Sin(dRotate), Math.Cos(dRotate), _textRun.GlyphBounds[_selectionStart].LLX, _textRun.GlyphBounds[_selectionStart].LLY);
            }
        }

        public override string ToString()
        {
            int length = _selectionLength;
            // Clamped against the text length, so a span past the end returns the rest of the
            // text; e.g. 12 characters, start 9 and length 5 give 3 characters.
            if (_selectionStart + length > _textRun.Text.Length)
                length = _textRun.Text.Length - _selectionStart;

            return _textRun.Text.Substring(_selectionStart, length);
        }
    }
}
