#region Using Directives
using System;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

#endregion

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a sequence of glyphs taken from a single text show.
    /// </summary>
    public sealed class PDFTextRun
    {
        //-------------------------------------------------------------------------------------------
        // PDFTextRun private vars
        //-------------------------------------------------------------------------------------------
        #region Private vars

        private string m_text;
        /// <summary>
        /// Holds the name exactly as the font reports it; FriendlyFontName derives its result from
        /// this value on every read and throws if it is null.
        /// </summary>
        private string m_fontName;
        private double m_fontSize;
        private double m_transformedFontSize;
        /// <summary>
        /// Four corners, starting with four default points, so the bounds getters can index 0 to 3
        /// before UpdateCorners has run.
        /// </summary>
        private PDFPoint[] m_corners = new PDFPoint[4] { new PDFPoint(), new PDFPoint(), new PDFPoint(), new PDFPoint() };
        private PDFPoint[] m_typographicCorners = new PDFPoint[4] { new PDFPoint(), new PDFPoint(), new PDFPoint(), new PDFPoint() };
        private PDFTextGlyphCollection m_glyphs;
        private PDFPen m_pen;
        private PDFBrush m_brush;
        private PDFFontMetrics m_fontMetrics;
        private PDFCosDictionary m_fontDictionary;
        private bool m_bIsMirrorImage;

        #endregion  // Private vars

        //-------------------------------------------------------------------------------------------
        // PDFTextRun internal constructors
        //-------------------------------------------------------------------------------------------
        #region Internal constructors

        internal PDFTextRun()
        {
            // A run starts in reading order; the builder sets this before calling UpdateCorners
            // when the glyphs are laid out reversed.
            m_bIsMirrorImage = false;
        }

        #endregion  // Internal constructors

        //-------------------------------------------------------------------------------------------
        // PDFTextRun public properties
        //-------------------------------------------------------------------------------------------
        #region Public properties

        /// <summary>
        /// Gets the textual content of the text run.
        /// </summary>
        public string Text
        {
            get { return m_text; }
            internal set { m_text = value; }
        }
        /// <summary>
        /// Gets the PostScript name of the font in use when the text is drawn.
        /// </summary>
        /// <remarks>
        /// The font name includes both the typeface name and the style specification and may 
        /// therefore be quite involved. If a font subset is in use the font name has a 
        /// subset tag prefix (for example: "SSSIQN+Arial,Bold").
        /// </remarks>
        public string PostScriptFontName
        {
            get { return m_fontName; }
            internal set { m_fontName = value; }
        }
        /// <summary>
        /// Gets the Friendly font name.
        /// </summary>
        /// <remarks>
        /// The friendly font name is the PostScript font name without the "MT" suffix, 
        /// the "PS" suffix and the "MT-" infix and with "/Bold", "/SemiBold" and "/Italic" instead of "-Bold", 
        /// "-SemiBold" and "-Italic" respectively; For example, if the font name is equal to: "Arial-Italic", then 
        /// FriendlyFontName is equal to: "Arial/Italic".
        /// </remarks>
        public string FriendlyFontName
        {
            get
            {
                // Order matters: the oblique forms are rewritten to italic first, so that
                // "-BoldOblique" then goes down the "-BoldItalic" path rather than leaving "-Bold"
                // plus a stray suffix.
                string fName = m_fontName;

                // checking the font type
                bool bBold = false;
                bool bSemiBold = false;
                bool bItalic = false;

                // removing Oblique.
                if (fName.IndexOf("-BoldOblique") != -1)
                {
                    fName = fName.Replace("-BoldOblique", "-BoldItalic");
                }
                if (fName.IndexOf("-Oblique") != -1)
                {
                    fName = fName.Replace("-Oblique", "-Italic");
                }

                // remove style tags from the font name.
                if (fName.EndsWith("-BoldItalic"))
                {
                    bBold = true;
                    bItalic = true;
                    // Strips the 11 characters of "-BoldItalic"; the later checks still run on
                    // what remains, so "X-Bold-BoldItalic" loses both tags.
                    fName = fName.Remove(fName.Length - 11, 11);
                }
                // An "-Italic" suffix is removed only after this check, so "Arial-Bold-Italic" is
                // left unchanged by this one and then loses "-Italic", giving "Arial-Bold/Italic".
                if (fName.EndsWith("-Bold"))
                {
                    bBold = true;
                    fName = fName.Remove(fName.Length - 5, 5);
                }
                if (fName.EndsWith("-SemiBold"))
                {
                    bSemiBold = true;
                    fName = fName.Remove(fName.Length - 9, 9);
                }
                if (fName.EndsWith("-Italic"))
                {
                    bItalic = true;
                    fName = fName.Remove(fName.Length - 7, 7);
                }
                // "MT" and "PS" are removed once each and only when they end the name after the
                // style tag is gone; "ArialMT-Bold" becomes "ArialMT", then "Arial", then
                // "Arial/Bold".
                if (fName.EndsWith("MT"))
                    fName = fName.Remove(fName.Length - 2, 2);
                if (fName.EndsWith("PS"))
                    fName = fName.Remove(fName.Length - 2, 2);
                // Only the first "MT-" infix is removed.
                int index = fName.IndexOf("MT-");
                if (index != -1)
                    fName = fName.Remove(index, 3);

                // generate the friendly name.
                if (bBold)
                    fName += "/Bold";
                if (bSemiBold)
                    fName += "/SemiBold";
                if (bItalic)
                    fName += "/Italic";
                return fName;
            }
        }
        /// <summary>
        /// Gets the size of the font in use when the text is drawn.
        /// </summary>
        public double FontSize
        {
            get { return m_fontSize; }
            internal set
            {
                // Setting the size also resets the transformed size to the untransformed value; a
                // caller that needs the matrix-applied size must set TransformedFontSize after
                // this.
                m_fontSize = value;
                m_transformedFontSize = m_fontSize;
            }
        }
        /// <summary>
        /// Gets the size of the font in use when the text is drawn after the transformation matrix has been applied.
        /// </summary>
        public double TransformedFontSize
        {
            get { return m_transformedFontSize; }
            internal set { m_transformedFontSize = value; }
        }
        /// <summary>
        /// Gets the corners of the rectangle enclosing the text (unrotated corners grid mode).
        /// </summary>
        /// <remarks>
        /// The corners are returned as they appear on the page.
        /// </remarks>
        public PDFPoint[] Corners
        {
            get { return m_corners; }
            internal set { m_corners = value; }
        }
        /// <summary>
        /// Gets the layout corners of the text run.
        /// </summary>
        public PDFPoint[] TypographicCorners
        {
            get { return m_typographicCorners; }
            internal set { m_typographicCorners = value; }
        }
        /// <summary>
        /// Gets the display bounding rectangle of the text run.
        /// </summary>
        public PDFDisplayRectangle DisplayBounds
        {
            get
            {
                // The corners are read in the order 0, 3, 1, 2, but min and max do not depend on
                // order, so any rotation gives the axis-aligned box around all four points.
                PDFPoint p0 = m_corners[0];
                PDFPoint p1 = m_corners[3];
                PDFPoint p2 = m_corners[1];
                PDFPoint p3 = m_corners[2];
                double x_min = Math.Min(Math.Min(p0.X, p2.X), Math.Min(p3.X, p1.X));
                double y_min = Math.Min(Math.Min(p0.Y, p2.Y), Math.Min(p3.Y, p1.Y));
                double x_max = Math.Max(Math.Max(p0.X, p2.X), Math.Max(p3.X, p1.X));
                double y_max = Math.Max(Math.Max(p0.Y, p2.Y), Math.Max(p3.Y, p1.Y));
                return new PDFDisplayRectangle(x_min, y_min, x_max - x_min, y_max - y_min);
            }
        }
        /// <summary>
        /// Gets the typographic display bounding rectangle of the text run.
        /// </summary>
        public PDFDisplayRectangle TypographicDisplayBounds
        {
            get
            {
                PDFPoint p0 = m_typographicCorners[0];
                PDFPoint p1 = m_typographicCorners[3];
                PDFPoint p2 = m_typographicCorners[1];
                PDFPoint p3 = m_typographicCorners[2];
                double x_min = Math.Min(Math.Min(p0.X, p2.X), Math.Min(p3.X, p1.X));
                double y_min = Math.Min(Math.Min(p0.Y, p2.Y), Math.Min(p3.Y, p1.Y));
                double x_max = Math.Max(Math.Max(p0.X, p2.X), Math.Max(p3.X, p1.X));
                double y_max = Math.Max(Math.Max(p0.Y, p2.Y), Math.Max(p3.Y, p1.Y));
                return new PDFDisplayRectangle(x_min, y_min, x_max - x_min, y_max - y_min);
            }
        }
        /// <summary>
        /// Gets a read-only collection with the glyphs used to draw the text.
        /// </summary>
        public PDFTextGlyphCollection Glyphs
        {
            get { return m_glyphs; }
            internal set
            {
                // Setting the glyphs rebuilds Text as the joined glyph texts, which overwrites any
                // earlier value set through Text; a null collection throws here.
                m_glyphs = value;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < m_glyphs.Count; ++i)
                    sb.Append(m_glyphs[i].Text);
                m_text = sb.ToString();
            }
        }
        /// <summary>
        /// Gets the pen used to draw the text.
        /// </summary>
        public PDFPen Pen
        {
            get { return m_pen; }
            internal set { m_pen = value; }
        }
        /// <summary>
        /// Gets the brush used to draw the text.
        /// </summary>
        public PDFBrush Brush
        {
            get { return m_brush; }
            internal set { m_brush = value; }
        }
        /// <summary>
        /// Gets the font metrics of the text run.
        /// </summary>
        public PDFFontMetrics FontMetrics
        {
            get { return m_fontMetrics; }
            internal set { m_fontMetrics = value; }
        }
        // The font dictionary under the name the extractor uses.
        internal PDFCosDictionary ResolveContext { get { return FontDictionary; } set { FontDictionary = value; } }
        /// <summary>
        /// Gets or sets the font dictionary used by the text run.
        /// </summary>
        internal PDFCosDictionary FontDictionary
        {
            get { return m_fontDictionary; }
            set { m_fontDictionary = value; }
        }
        /// <summary>
        /// Gets or sets whether the glyphs of the text run are laid out in reverse order.
        /// </summary>
        internal bool IsMirrorImage
        {
            get { return m_bIsMirrorImage; }
            set { m_bIsMirrorImage = value; }
        }
        #endregion  // Public properties

        //-------------------------------------------------------------------------------------------
        // PDFTextRun public methods
        //-------------------------------------------------------------------------------------------
        #region Public methods

        /// <summary>
        /// Returns the textual content of the text run.
        /// </summary>
        /// <returns>The textual content of the text run.</returns>
        public override string ToString()
        {
            return m_text;
        }
        /// <summary>
        /// Returns the embedded font data used by the text run.
        /// If no font data is available, it returns null.
        /// </summary>
        /// <returns>The embedded font data.</returns>
        public byte[] GetEmbeddedFontData()
        {
            byte[] data = null;
            // Throws if no font dictionary was set. For a composite font the descriptor lives on
            // the first descendant font, so the lookup moves there.
            PDFCosDictionary fontDict = m_fontDictionary;
            PDFCosArray descendants = fontDict[PDFNames.DescendantFonts] as PDFCosArray;
            if (descendants != null)
            {
                if (descendants.Length > 0)
                    fontDict = descendants[0] as PDFCosDictionary;
            }
            if (fontDict!=null)
            {
                PDFCosDictionary fontDesc = fontDict[PDFNames.FontDescriptor] as PDFCosDictionary;
                if (fontDesc != null)
                {
                    // FontFile, FontFile2 and FontFile3 are tried in that order and the first
                    // stream found is returned.
                    PDFCosStream fontStm = fontDesc[PDFNames.FontFile] as PDFCosStream;
                    if (fontStm == null)
                    {
                        fontStm = fontDesc[PDFNames.FontFile2] as PDFCosStream;
                        if (fontStm == null)
                            fontStm = fontDesc[PDFNames.FontFile3] as PDFCosStream;
                    }
                    if (fontStm != null)
                    {
                        // Reads the decoded stream once into a buffer of its full length, then
                        // rewinds it so later readers of the same stream start at the beginning.
                        PDFStream strm = fontStm.DecodedStream;
                        data = new byte[strm.Length];
                        int numberOfBytesRead = strm.Read(data, 0, data.Length);
                        strm.Position = 0;
                    }
                }
            }
    
            return data;
        }

        #endregion  // Public methods

        //-------------------------------------------------------------------------------------------
        // PDFTextRun internal methods
        //-------------------------------------------------------------------------------------------
        #region Internal methods

        /// <summary>
        /// Returns a text run that contains a portion of the glyphs in the current text run.
        /// </summary>
        /// <param name="startIndex">The index of the first glyph to include in the new text run.</param>
        /// <param name="length">The number of glyphs to include in the new text run.</param>
        /// <returns>The final text run.</returns>
        internal PDFTextRun GetSubRun(int startIndex, int length)
        {
            // The range is clamped rather than rejected: a negative start becomes 0, and a length
            // that runs past the end is cut to the glyph count, e.g. start 3, length 10 over 8
            // glyphs gives 5 glyphs.
            if (startIndex < 0)
                startIndex = 0;
            if (startIndex + length > m_glyphs.Count)
                length = m_glyphs.Count - startIndex;
            if (startIndex == 0)
            {
                // When the request covers every glyph the same instance is returned, not a copy,
                // so callers must not change the result thinking it is separate.
                if (length == m_glyphs.Count)
                    return this;
                
            }

            PDFTextRun textPart = new PDFTextRun();
            // The font name, sizes, pen, brush, font dictionary and mirror flag are carried over;
            // the font metrics are not copied.
            textPart.PostScriptFontName = m_fontName;
            textPart.FontSize = m_fontSize;
            textPart.TransformedFontSize = m_transformedFontSize;
            textPart.FontDictionary = m_fontDictionary;
            textPart.IsMirrorImage = m_bIsMirrorImage;
            textPart.Pen = m_pen;
            textPart.Brush = m_brush;
            List<PDFTextGlyph> glyphList = new List<PDFTextGlyph>();
            for (int i = startIndex; i < startIndex + length; ++i)
                glyphList.Add(m_glyphs[i]);
            // Setting Glyphs also rebuilds the sub-run's Text from the chosen glyphs.
            textPart.Glyphs = new PDFTextGlyphCollection(glyphList);

            textPart.UpdateCorners();

            return textPart;
        }
        /// <summary>
        /// Rebuilds the run's outline from its first and last glyph: the first glyph gives the
        /// leading edge and the last glyph gives the trailing edge, with the two swapped when the
        /// run is mirrored.
        /// </summary>
        internal void UpdateCorners()
        {
            if (m_glyphs.Count > 0)
            {
                if (m_bIsMirrorImage)
                {
                    // In a mirrored run the last glyph in the collection is the leftmost drawn
                    // one, so it gives corners 0 and 1 and the first glyph gives corners 2 and 3.
                    m_corners[0] = m_glyphs[m_glyphs.Count - 1].GlyphCorners[0];
                    m_corners[1] = m_glyphs[m_glyphs.Count - 1].GlyphCorners[1];
                    m_corners[2] = m_glyphs[0].GlyphCorners[2];
                    m_corners[3] = m_glyphs[0].GlyphCorners[3];
                    m_typographicCorners[0] = m_glyphs[m_glyphs.Count - 1].TypographicGlyphCorners[0];
                    m_typographicCorners[1] = m_glyphs[m_glyphs.Count - 1].TypographicGlyphCorners[1];
                    m_typographicCorners[2] = m_glyphs[0].TypographicGlyphCorners[2];
                    m_typographicCorners[3] = m_glyphs[0].TypographicGlyphCorners[3];
                }
                else
                {
                    m_corners[0] = m_glyphs[0].GlyphCorners[0];
                    m_corners[1] = m_glyphs[m_glyphs.Count - 1].GlyphCorners[1];
                    m_corners[2] = m_glyphs[m_glyphs.Count - 1].GlyphCorners[2];
                    m_corners[3] = m_glyphs[0].GlyphCorners[3];
                    m_typographicCorners[0] = m_glyphs[0].TypographicGlyphCorners[0];
                    m_typographicCorners[1] = m_glyphs[m_glyphs.Count - 1].TypographicGlyphCorners[1];
                    m_typographicCorners[2] = m_glyphs[m_glyphs.Count - 1].TypographicGlyphCorners[2];
                    m_typographicCorners[3] = m_glyphs[0].TypographicGlyphCorners[3];
                }
            }
            else
            {
                // An empty run collapses to the origin, so its bounds are a zero-size rectangle at
                // (0,0) and not an exception.
                m_corners[0] = new PDFPoint(0, 0);
                m_corners[1] = new PDFPoint(0, 0);
                m_corners[2] = new PDFPoint(0, 0);
                m_corners[3] = new PDFPoint(0, 0);
                m_typographicCorners[0] = new PDFPoint(0, 0);
                m_typographicCorners[1] = new PDFPoint(0, 0);
                m_typographicCorners[2] = new PDFPoint(0, 0);
                m_typographicCorners[3] = new PDFPoint(0, 0);
            }
        }


        #endregion  // Internal methods

    }
}
