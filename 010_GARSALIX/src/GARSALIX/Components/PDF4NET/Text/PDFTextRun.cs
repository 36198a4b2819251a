using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace GARSALIX.Components.PDF4NET.Text
{
    /// <summary>
    /// Represents a run of text with its font, position and glyphs.
    /// </summary>
    public class PDFTextRun
    {
        #region Private Members
        private string fontName;
        private double fontSize;
        private double fontScaledSize;
        private Matrix textMatrix;
        private double orientation;
        private PDFRectangle pdfBounds;
        private DisplayRectangle displayBounds;
        private PDFGlyphCollection glyphs;
        private string text;
        #endregion		//Private Members

        internal PDFTextRun()
        {
        }

        #region Public Properties

        /// <summary>
        /// The name of the font from the PDF document font list.
        /// </summary>
        public string FontName
        {
            get
            {
                return fontName;
            }
            internal set
            {
                this.fontName = value;
            }
        }

        /// <summary>
        /// The size of the font as defined by the PDF document.
        /// </summary>
        public double FontSize
        {
            get
            {
                return this.fontSize;
            }
            internal set
            {
                this.fontSize = value;
            }
        }

        /// <summary>
        /// The size of the font after scaling by the text matrix.
        /// </summary>
        public double ScaledFontSize
        {
            get
            {
                return this.fontScaledSize;
            }
            internal set
            {
                this.fontScaledSize = value;
            }
        }

        /// <summary>
        /// The final Text Matrix that is used in the display of this run of text.
        /// </summary>
        public Matrix TextMatrix
        {
            get
            {
                return this.textMatrix;
            }
            internal set
            {
                this.textMatrix = value;
            }
        }

        /// <summary>
        /// The orientation of the text.
        /// </summary>
        public double Orientation
        {
            get
            {
                return this.orientation;
            }
            internal set
            {
                this.orientation = value;
            }
        }

        /// <summary>
        /// The bounding rectangle for this run of text in PDF space.
        /// </summary>
        public PDFRectangle PDFBounds
        {
            get
            {
                return this.pdfBounds;
            }
            internal set
            {
                this.pdfBounds = value;
            }
        }

        /// <summary>
        /// The bounding rectangle for this run of text in display space.
        /// </summary>
        public DisplayRectangle DisplayBounds
        {
            get
            {
                return this.displayBounds;
            }
            internal set
            {
                this.displayBounds = value;
            }
        }

        /// <summary>
        /// The collection of glyphs in this TextRun in the order found in the path.
        /// </summary>
        public PDFGlyphCollection Glyphs
        {
            get
            {
                return this.glyphs;
            }
            internal set
            {
                this.glyphs = value;
            }
        }

        /// <summary>
        /// The string of characters that were rendered in this TextRun.
        /// May or may not be exactly the same as was in the PDF document due to charset
        /// mapping.
        /// </summary>
        public string Text
        {
            get
            {
                return this.text;
            }
            internal set
            {
                text = value;
            }
        }

        #endregion		//Public Properties

        /// <summary>
        /// A convenience method for getting the text string.
        /// </summary>
        /// <returns>The text</returns>
        /// <seealso cref="Text"/>
        public override string ToString()
        {
            return this.text;
        }

        /// <summary>
        /// Returns a new run for the characters from startIndex to the end of the text, so the
        /// length passed on is Text.Length minus startIndex.
        /// </summary>
        internal PDFTextRun pdf4net_symbol00(int startIndex)
        {
            return pdf4net_symbol00(startIndex, this.text.Length - startIndex);
        }
        internal PDFTextRun pdf4net_symbol00(int startIndex, int length)
        {
            // A length that runs past the end is clipped to the remaining characters. For example,
            // with a text of 10 characters, startIndex 7 and length 5, the length becomes 3.
            if (startIndex + length > this.text.Length)
            {
                length = this.text.Length - startIndex;
            }
            // A zero or negative length, including a startIndex at or past the end, gives null
            // instead of an empty run. Callers must check for null.
            if (length <= 0)
            {
                return null;
            }
            PDFTextRun run = new PDFTextRun();
            run.Text = this.text.Substring(startIndex, length);
            run.FontName = this.fontName;
            run.FontSize = this.FontSize;
            double[] elements;
            double angle;
            List<PDFGlyph> glyphList;
            int i;
            double width;
            // transformation 
            double[] matrixElements = new double[] { this.TextMatrix.Elements[0],
                this.TextMatrix.Elements[1], 
                this.TextMatrix.Elements[2],
                this.TextMatrix.Elements[3],
                this.TextMatrix.Elements[4],
                this.TextMatrix.Elements[5] };
            elements = matrixElements;
            angle = pdf4net_symbol09.pdf4net_symbol07.pdf4net_symbol00(elements);
            // The value this returns is not used here. In the parameterless overload the same call
            // returns the scale.
            pdf4net_symbol09.pdf4net_symbol07.evn(elements);

            glyphList = new List<PDFGlyph>();
            // Each glyph is taken by its character index, so the method relies on Glyphs holding
            // one glyph per character of Text.
            for (i = startIndex; i < startIndex + length; i++)
            {
                glyphList.Add(this.Glyphs[i]);
            }

            run.Glyphs = new PDFGlyphCollection(glyphList);
            run.PDFBounds = new PDFRectangle(0d, 0d, 0d, 0d);

            // set PDF bounds...
            run.PDFBounds.LLX = run.Glyphs[0].PDFBounds.LLX;
            // The lower-left corner and the top of the new run come from its first glyph. Only the
            // right edge is worked out from the width.
            run.PDFBounds.LLY = run.Glyphs[0].PDFBounds.LLY;
            run.PDFBounds.URY = run.Glyphs[0].PDFBounds.URY;
            width = 0;
            // vertical
            if ((float)System.Math.Abs(System.Math.Sin(angle)) == 1f)
            {
                width = run.Glyphs[length - 1].PDFBounds.Width +
                    (double)System.Math.Abs(run.Glyphs[length - 1].PDFBounds.LLY - run.Glyphs[0].PDFBounds.LLY);
            }
            else
            {
                // The horizontal distance from the first glyph to the last is divided by
                // Cos(angle) to get the length along the text baseline. For example, at 60 degrees
                // a 5-unit X distance gives 10, and adding a last glyph 2 units wide gives a width
                // of 12.
                width = run.Glyphs[length - 1].PDFBounds.Width +
                    (double)System.Math.Abs((run.Glyphs[length - 1].PDFBounds.LLX - run.Glyphs[0].PDFBounds.LLX) / System.Math.Cos(angle));
            }
            run.PDFBounds.URX = run.PDFBounds.LLX + width;


            // The new matrix keeps only the rotation and puts the origin at the run's lower-left
            // corner, so any scale in the old matrix is dropped.
            run.TextMatrix = new Matrix((float)System.Math.Cos(angle),
                (float)System.Math.Sin(angle),
                (float) - System.Math.Sin(angle),
                (float)System.Math.Cos(angle),
                (float)run.PDFBounds.LLX,
                (float)run.PDFBounds.LLY);
            return run;
        }
        /// <summary>
        /// Applies the current TextMatrix to the glyph bounds and the run bounds. This rewrites
        /// pdfBounds, every glyph's PDFBounds, fontScaledSize and textMatrix in place.
        /// </summary>
        internal void pdf4net_symbol00()
        {
            // transformation 
            double[] elements;
            double angle;
            System.Drawing.PointF scale;
            double width;
            int i;
            PDFRectangle bounds;
            double glyphWidth, glyphHeight, glyphLeft;
            PDFRectangle runBounds;
            double[] matrixElements = new double[] { this.TextMatrix.Elements[0],
                this.TextMatrix.Elements[1], 
                this.TextMatrix.Elements[2],
                this.TextMatrix.Elements[3], 
                this.TextMatrix.Elements[4],
                this.TextMatrix.Elements[5] };
            elements = matrixElements;
            angle = pdf4net_symbol09.pdf4net_symbol07.pdf4net_symbol00(elements);
            // The X and Y scale factors of the matrix are used to scale each glyph's offset and
            // size.
            scale = pdf4net_symbol09.pdf4net_symbol07.evn(elements);
            // save new font size
            fontScaledSize = scale.Y * fontSize;
            width = 0;
            // translate to new location
            for (i = 0; i < glyphs.Count; i++)
            {
                // Each glyph's bounds are rebuilt as a new rectangle before being assigned, so the
                // old bounds object is never edited.
                bounds = new PDFRectangle(glyphs[i].PDFBounds.ewe());
                glyphWidth = bounds.Width;
                glyphHeight = bounds.Height;
                glyphLeft = bounds.LLX;
                // Each glyph's offset from the run origin along X is rotated and scaled around
                // pdfBounds.LLX/LLY. pdfBounds must still hold the old bounds at this point,
                // because it is replaced only after the loop.
                bounds.LLX = pdfBounds.LLX + (glyphLeft - pdfBounds.LLX) * (double)System.Math.Cos(angle) * scale.X;
                bounds.LLY = pdfBounds.LLY + (glyphLeft - pdfBounds.LLX) * (double)System.Math.Sin(angle) * scale.Y;
                bounds.URX = bounds.LLX + glyphWidth * scale.X;
                bounds.URY = bounds.LLY + glyphHeight * scale.Y;
                glyphs[i].PDFBounds = bounds;
                // The run width is set only when a glyph index equals text.Length - 1. If Text and
                // Glyphs differ in length, the width stays 0.
                if (i == text.Length - 1)
                {
                    // last char
                    width = (glyphLeft - pdfBounds.LLX) * scale.X + bounds.Width;
                }
            }
            runBounds = new PDFRectangle(0d, 0d, 0d, 0d);

            // set PDF bounds...
            runBounds.LLX = glyphs[0].PDFBounds.LLX;
            runBounds.LLY = glyphs[0].PDFBounds.LLY;
            runBounds.URY = glyphs[0].PDFBounds.URY;
            runBounds.URX = runBounds.LLX + width;
            pdfBounds = runBounds;
            // Like the split overload, the stored matrix keeps only the rotation, with its origin
            // at the new lower-left corner. Calling this again would not apply the original scale
            // a second time.
            textMatrix = new Matrix((float)System.Math.Cos(angle),
                (float)System.Math.Sin(angle),
                (float) - System.Math.Sin(angle),
                (float)System.Math.Cos(angle),
                (float)runBounds.LLX,
                (float)runBounds.LLY);
        }
    }

    /// <summary>
    /// A read-only strongly-typed collection of <see cref="PDFTextRun"/> objects.
    /// </summary>
    public class PDFTextRunCollection : System.Collections.ObjectModel.ReadOnlyCollection<PDFTextRun>
    {
        internal PDFTextRunCollection(IList<PDFTextRun> textRuns)
            : base(textRuns)
        {
        }
    }
}
