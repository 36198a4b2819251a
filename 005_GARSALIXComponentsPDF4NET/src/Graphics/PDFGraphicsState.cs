namespace GARSALIX.Components.PDF4NET.Graphics
{
    using GARSALIX.Components.PDF4NET.Content;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using GARSALIX.Components.PDF4NET.Graphics.Text;
    using GARSALIX.Components.PDF4NET.NetStandard;
    using System;
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// Represents the current graphics state in a PDF page.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PDFGraphicsState
    {
        #region Variables

        // stroke
        private PDFColorSpace strokeColorSpace;
        private string strokeColorSpaceID;
        private string strokePatternColorID;
        private double[] strokeColor;

        // fill
        private PDFColorSpace fillColorSpace;
        private string fillColorSpaceID;
        private string fillPatternColorID;
        private double[] fillColor;

        // line drawing
        private double lineWidth;
        private double miterLimit;
        private PDFLineCap lineCap;
        private PDFLineJoin lineJoin;
        private PDFBlendMode blendMode;

        // alpha
        private double strokeAlpha;
        private double fillAlpha;

        // dash pattern
        private double dashPhase;
        private double[] dashPattern;

        // matrices
        private PDFMatrix ctm;
        private PDFMatrix tm;
        private PDFMatrix tlm;

        // text
        private PDFCosDictionary fontDictionary;
        private double characterSpacing;
        private double wordSpacing;
        private double horizontalScaling;
        private double textLeading;
        private double fontSize;
        private string fontDictionaryID;
        private PDFTextRenderingMode textRenderingMode;
        private double textRise;

        // clipping
        private int clipDepth;

        //
        private PDFPathVisualObject pathVisualObject;

        //
        private string customTag;

        #endregion

        /// <summary>
        /// Initializes a new instance of the PDFGraphicsState class.
        /// </summary>
        public PDFGraphicsState()
        {
            // Stroke starts in DeviceGray with one component of 0; the caches below must agree
            // with what a fresh content stream assumes, or the first pen or brush could skip
            // writing an operator it needs.
            this.strokeColorSpace = new PDFGrayColorSpace();
            this.strokeColorSpaceID = "/DeviceGray";
            this.strokePatternColorID = "";
            // One component to match the gray space; SetPen compares against this array to decide
            // whether a colour operator must be written at all.
            this.strokeColor = new double[1];

            this.fillColorSpace = new PDFGrayColorSpace();
            this.fillColorSpaceID = "/DeviceGray";
            this.fillPatternColorID = "";
            this.fillColor = new double[1];

            this.strokeAlpha = 1.0;
            this.fillAlpha = 1.0;

            this.lineWidth = 1;
            this.lineCap = PDFLineCap.Flat;
            this.lineJoin = PDFLineJoin.Miter;
            this.dashPhase = 0;
            // An empty dash array means a solid line, so a pen with no dashes writes no dash
            // operator when this state is fresh.
            this.dashPattern = new double[0];
            // Ten is the starting miter limit a fresh content stream assumes.
            this.miterLimit = 10.0;

            this.ctm = new PDFMatrix();
            this.tm = new PDFMatrix();
            this.tlm = new PDFMatrix();

            this.characterSpacing = 0.0;
            this.wordSpacing = 0.0;
            // Horizontal scaling is held as a factor, so 1.0 is unscaled text.
            this.horizontalScaling = 1.0;
            this.textLeading = 0.0;
            this.textRenderingMode = PDFTextRenderingMode.FillText;
            this.textRise = 0.0;

            this.clipDepth = 0;

            this.blendMode = PDFBlendMode.Normal;

            // custom
            this.customTag = "";

            this.pathVisualObject = null;
        }

        /// <summary>
        /// Initializes a new PDFGraphicsState from another one.
        /// </summary>
        /// <param name="source">The source.</param>
        public PDFGraphicsState(PDFGraphicsState source)
        {
            // Colour spaces, the font dictionary and the path visual object are shared with the
            // source, not copied; changing one of them through either state changes both.
            this.strokeColorSpace = source.StrokeColorSpace;
            this.strokeColorSpaceID = source.StrokeColorSpaceID;
            this.strokePatternColorID = source.StrokePatternColorID;

            // Colour and dash arrays are cloned so that editing this copy, for example after a
            // save, cannot alter the state it was taken from. A null array stays null here.
            if (source.StrokeColor != null)
            {
                this.strokeColor = (double[])source.StrokeColor.Clone();
            }

            this.fillColorSpace = source.FillColorSpace;
            this.fillColorSpaceID = source.FillColorSpaceID;
            this.fillPatternColorID = source.FillPatternColorID;

            if (source.FillColor != null)
            {
                this.fillColor = (double[])source.FillColor.Clone();
            }

            this.strokeAlpha = source.StrokeAlpha;
            this.fillAlpha = source.FillAlpha;

            this.lineWidth = source.LineWidth;
            this.lineCap = source.LineCap;
            this.lineJoin = source.LineJoin;
            this.dashPhase = source.DashPhase;

            if (source.DashPattern != null)
            {
                this.dashPattern = (double[])source.DashPattern.Clone();
            }

            this.miterLimit = source.MiterLimit;

            // Matrices are copied into new instances so that transforms applied later do not leak
            // back into the source state.
            this.ctm = new PDFMatrix(source.CTM);
            this.tm = new PDFMatrix(source.Tm);
            this.tlm = new PDFMatrix(source.Tlm);

            this.characterSpacing = source.CharacterSpacing;
            this.wordSpacing = source.WordSpacing;
            this.horizontalScaling = source.HorizontalScaling;
            this.textLeading = source.TextLeading;
            this.textRenderingMode = source.TextRenderingMode;
            this.textRise = source.TextRise;
            this.fontSize = source.FontSize;
            this.fontDictionaryID = source.FontDictionaryID;

            this.fontDictionary = source.FontDictionary;

            this.clipDepth = source.ClipDepth;

            this.blendMode = source.BlendMode;

            // custom
            this.customTag = source.customTag;
            this.pathVisualObject = source.pathVisualObject;
        }

        #region Custom

        /// <summary>
        /// Gets or sets the path visual object.
        /// </summary>
        /// <value>
        /// The path visual object.
        /// </value>
        internal PDFPathVisualObject PathVisualObject
        {
            get { return this.pathVisualObject; }
            set { this.pathVisualObject = value; }
        }

        /// <summary>
        /// Gets or sets the custom tag.
        /// </summary>
        /// <value>
        /// The custom tag.
        /// </value>
        internal string CustomTag
        {
            get
            {
                return this.customTag;
            }

            set
            {
                this.customTag = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The stroke color
        /// </summary>
        public virtual double[] StrokeColor
        {
            get
            {
                return this.strokeColor;
            }

            set
            {
                this.strokeColor = value;
            }
        }

        /// <summary>
        /// The stroke color space
        /// </summary>
        /// <value>The color space.</value>
        public PDFColorSpace StrokeColorSpace
        {
            get { return this.strokeColorSpace; }
            set { this.strokeColorSpace = value; }
        }

        /// <summary>
        /// The stroke pattern color
        /// </summary>
        /// <value>The ID of the pattern.</value>
        public string StrokePatternColorID
        {
            get { return this.strokePatternColorID; }
            set { this.strokePatternColorID = value; }
        }

        /// <summary>
        /// The stroke color space ID
        /// </summary>
        /// <value>The ID of the color space.</value>
        public string StrokeColorSpaceID
        {
            get { return this.strokeColorSpaceID; }
            set { this.strokeColorSpaceID = value; }
        }

        /// <summary>
        /// The fill color
        /// </summary>
        /// <value>The fill color.</value>
        public virtual double[] FillColor
        {
            get
            {
                return this.fillColor;
            }

            set
            {
                this.fillColor = value;
            }
        }

        /// <summary>
        /// The fill color space
        /// </summary>
        /// <value>The color space.</value>
        public PDFColorSpace FillColorSpace
        {
            get { return this.fillColorSpace; }
            set { this.fillColorSpace = value; }
        }

        /// <summary>
        /// The fill pattern color
        /// </summary>
        /// <value>The ID of the pattern.</value>
        public string FillPatternColorID
        {
            get { return this.fillPatternColorID; }
            set { this.fillPatternColorID = value; }
        }

        /// <summary>
        /// The fill color space ID
        /// </summary>
        /// <value>The ID of the color space.</value>
        public string FillColorSpaceID
        {
            get { return this.fillColorSpaceID; }
            set { this.fillColorSpaceID = value; }
        }

        /// <summary>
        /// The line width
        /// </summary>
        /// <value>The width of the line.</value>
        public double LineWidth
        {
            get
            {
                return this.lineWidth;
            }

            set
            {
                this.lineWidth = value;
            }
        }

        /// <summary>
        /// The miter limit
        /// </summary>
        /// <value>The miter limit.</value>
        public double MiterLimit
        {
            get { return this.miterLimit; }
            set { this.miterLimit = value; }
        }

        /// <summary>
        /// The line cap
        /// </summary>
        /// <value>The line cap.</value>
        public PDFLineCap LineCap
        {
            get { return this.lineCap; }
            set { this.lineCap = value; }
        }

        /// <summary>
        /// The line join
        /// </summary>
        /// <value>The line join.</value>
        public PDFLineJoin LineJoin
        {
            get { return this.lineJoin; }
            set { this.lineJoin = value; }
        }

        /// <summary>
        /// The blend mode
        /// </summary>
        /// <value>The blend mode.</value>
        public PDFBlendMode BlendMode
        {
            get { return this.blendMode; }
            set { this.blendMode = value; }
        }

        /// <summary>
        /// The stroke alpha
        /// </summary>
        /// <value>The stroke alpha.</value>
        public double StrokeAlpha
        {
            get { return this.strokeAlpha; }
            set { this.strokeAlpha = value; }
        }

        /// <summary>
        /// The fill alpha
        /// </summary>
        /// <value>The fill alpha.</value>
        public double FillAlpha
        {
            get { return this.fillAlpha; }
            set { this.fillAlpha = value; }
        }

        /// <summary>
        /// The dash phase
        /// </summary>
        /// <value>The dash phase.</value>
        public double DashPhase
        {
            get { return this.dashPhase; }
            set { this.dashPhase = value; }
        }

        /// <summary>
        /// The dash pattern
        /// </summary>
        /// <value>The dash pattern.</value>
        public double[] DashPattern
        {
            get { return this.dashPattern; }
            set { this.dashPattern = value; }
        }

        /// <summary>
        /// The current transformation matrix
        /// </summary>
        /// <value>The CTM.</value>
        public PDFMatrix CTM
        {
            get { return this.ctm; }
            set { this.ctm = value; }
        }

        /// <summary>
        /// The font dictionary
        /// </summary>
        /// <value>The font dictionary.</value>
        public PDFCosDictionary FontDictionary
        {
            get { return this.fontDictionary; }
            set { this.fontDictionary = value; }
        }

        /// <summary>
        /// The font size
        /// </summary>
        /// <value>The size of the font.</value>
        public double FontSize
        {
            get { return this.fontSize; }
            set { this.fontSize = value; }
        }

        /// <summary>
        /// The font dictionary ID
        /// </summary>
        /// <value>The ID of the font dictionary.</value>
        public string FontDictionaryID
        {
            get { return this.fontDictionaryID; }
            set { this.fontDictionaryID = value; }
        }

        /// <summary>
        /// The current text matrix
        /// </summary>
        /// <value>The Tm matrix.</value>
        public PDFMatrix Tm
        {
            get { return this.tm; }
            set { this.tm = value; }
        }

        /// <summary>
        /// The current text line matrix
        /// </summary>
        /// <value>The Tlm matrix.</value>
        public PDFMatrix Tlm
        {
            get { return this.tlm; }
            set { this.tlm = value; }
        }

        /// <summary>
        /// The character spacing
        /// </summary>
        /// <value>The character spacing.</value>
        public double CharacterSpacing
        {
            get { return this.characterSpacing; }
            set { this.characterSpacing = value; }
        }

        /// <summary>
        /// The word spacing
        /// </summary>
        /// <value>The word spacing.</value>
        public double WordSpacing
        {
            get { return this.wordSpacing; }
            set { this.wordSpacing = value; }
        }

        /// <summary>
        /// The horizontal scaling
        /// </summary>
        /// <value>The horizontal scaling.</value>
        public double HorizontalScaling
        {
            get { return this.horizontalScaling; }
            set { this.horizontalScaling = value; }
        }

        /// <summary>
        /// The text leading
        /// </summary>
        /// <value>The text leading.</value>
        public double TextLeading
        {
            get { return this.textLeading; }
            set { this.textLeading = value; }
        }

        /// <summary>
        /// The text rendering mode
        /// </summary>
        /// <value>The text rendering mode.</value>
        public PDFTextRenderingMode TextRenderingMode
        {
            get { return this.textRenderingMode; }
            set { this.textRenderingMode = value; }
        }

        /// <summary>
        /// The text rise
        /// </summary>
        /// <value>The text rise.</value>
        public double TextRise
        {
            get { return this.textRise; }
            set { this.textRise = value; }
        }

        /// <summary>
        /// The clip depth.
        /// </summary>
        /// <value>Gets or sets the clip depth.</value>
        public int ClipDepth
        {
            get
            {
                return this.clipDepth;
            }
            set
            {
                this.clipDepth = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the specified pen as current stroke color.
        /// </summary>
        /// <param name="stream">The content stream the operators are written to.</param>
        /// <param name="pen">The pen that is to be set.</param>
        /// <param name="container">The content stream container that holds the resources. It is required for pattern strokes.</param>
        internal void SetPen(Stream stream, PDFPen pen, PDFContentStreamContainer container)
        {
            if (pen == null)
            {
                // nothing to set
                return;
            }

            if (pen.Color != null)
            {
                string colorSpaceID = "";
                string patternID = null;
                double[] uncoloredPatternPaintColor = null;

                // Pattern colours take two resources, the colour space and the pattern itself;
                // ordinary colours need only the colour space.
                if (pen.Color.ColorSpace.Type == PDFColorSpaceType.Pattern)
                {
                    PDFPattern pattern = (pen.Color.ColorSpace as PDFPatternColorSpace).Pattern;

                    if (pattern is PDFUncoloredTilingPattern)
                    {
                        PDFPatternPen patternPen = pen as PDFPatternPen;
                        // An uncolored tiling pattern has no colours of its own, so painting it
                        // needs a separate colour; without one there is nothing valid to write,
                        // hence the exception. A pattern pen whose pattern is uncolored must also
                        // be a PDFPatternPen, or the cast gives null and the check fails.
                        if (patternPen.UncoloredPatternPaintColor == null)
                        {
                            throw new ArgumentException("The pattern pen uses an uncolored pattern but it does not specify a color for painting the pattern.");
                        }
                        uncoloredPatternPaintColor = patternPen.UncoloredPatternPaintColor.InsertQueue;

                        // The paint colour's space is registered first so that its resource name
                        // can be placed as the underlying space of the pattern colour space before
                        // that space is itself registered.
                        string patternPaintColorSpaceID = container.OpenAspect(patternPen.UncoloredPatternPaintColor.ColorSpace);
                        colorSpaceID = container.OpenAspect(pen.Color.ColorSpace);

                        (pen.Color.ColorSpace as PDFPatternColorSpace).CloseComponent[1] = new PDFCosName(patternPaintColorSpaceID);
                    }
                    else
                    {
                        // A colored pattern needs no underlying space, so the generic /Pattern
                        // name is used without registering a resource.
                        colorSpaceID = "/Pattern";
                    }

                    patternID = container.DisableCondition(pattern);
                }
                else
                {
                    colorSpaceID = container.OpenAspect(pen.Color.ColorSpace);
                }

                // Operators are written only when the requested colour differs from the cached
                // one; the space operator is added only when the space also changed, so a change
                // within one space writes the colour alone.
                if (!pen.Color.SaveEditor(this.strokeColor))
                {
                    if (!pen.Color.ColorSpace.Equals(this.strokeColorSpace))
                    {
                        SelectionLoader.TestTextFile(stream, colorSpaceID);
                    }
                    // The cached colour takes the pen's array as it is, not a clone, unlike the
                    // dash pattern below.
                    this.strokeColor = pen.Color.InsertQueue;
                    this.strokeColorSpace = pen.Color.ColorSpace;

                    if (patternID == null)
                    {
                        // Three forms: a plain colour writes its components, a colored pattern
                        // writes only the pattern name, and an uncolored pattern writes the paint
                        // components followed by the pattern name.
                        SelectionLoader.BuildWindow(stream, this.strokeColorSpace, strokeColor, 0, this.strokeColor.Length);
                    }
                    else if (uncoloredPatternPaintColor == null)
                    {
                        SelectionLoader.CloseComponent(stream, this.strokeColorSpace, patternID, null, 0, 0);
                    }
                    else
                    {
                        SelectionLoader.CloseComponent(stream, this.strokeColorSpace, patternID, uncoloredPatternPaintColor, 0, uncoloredPatternPaintColor.Length);
                    }
                }
            }

            // Width, cap and join are each compared with the cached value so that only changed
            // settings reach the stream.
            if (pen.Width != lineWidth)
            {
                lineWidth = pen.Width;
                SelectionLoader.UnregisterDisk(stream, lineWidth);
            }

            if (pen.LineCap != lineCap)
            {
                lineCap = pen.LineCap;
                SelectionLoader.FindTreeNode(stream, (int)lineCap);
            }

            if (pen.LineJoin != lineJoin)
            {
                lineJoin = pen.LineJoin;
                SelectionLoader.IncreaseDirectory(stream, (int)lineJoin);
            }

            // The dash arrays are compared by reference, so an equal pattern held in a different
            // array is written again; this costs stream size but never leaves a stale dash in
            // place.
            if (pen.DashOffset != dashPhase ||
                pen.DashPattern != dashPattern)
            {
                dashPhase = pen.DashOffset;
                // The pattern is cloned so that later edits to the pen's array cannot silently
                // change the cached state and suppress a needed operator.
                dashPattern = pen.DashPattern != null ? (double[])pen.DashPattern.Clone() : null;

                SelectionLoader.InsertQueue(stream, dashPattern, dashPhase);
            }
        }

        /// <summary>
        /// Sets the specified brush as current fill color.
        /// </summary>
        /// <param name="stream">The content stream the operators are written to.</param>
        /// <param name="brush">The brush that is to be set.</param>
        /// <param name="container">The content stream container that holds the resources.</param>
        internal void SetBrush(Stream stream, PDFBrush brush, PDFContentStreamContainer container)
        {
            // A brush with no colour changes nothing, so the fill state and stream stay as they
            // were.
            if (brush == null ||
                brush.Color == null)
            {
                // nothing to set
                return;
            }

            string colorSpaceID = "";
            string patternID = null;
            double[] uncoloredPatternPaintColor = null;

            if (brush.Color.ColorSpace.Type == PDFColorSpaceType.Pattern)
            {
                PDFPattern pattern = (brush.Color.ColorSpace as PDFPatternColorSpace).Pattern;

                if (pattern is PDFUncoloredTilingPattern)
                {
                    // Same rule as for pens: an uncolored pattern must come from a PDFPatternBrush
                    // that supplies a paint colour, or the call throws.
                    PDFPatternBrush patternBrush = brush as PDFPatternBrush;
                    if (patternBrush.UncoloredPatternPaintColor == null)
                    {
                        throw new ArgumentException("The pattern brush uses an uncolored pattern but it does not specify a color for painting the pattern.");
                    }
                    uncoloredPatternPaintColor = patternBrush.UncoloredPatternPaintColor.InsertQueue;

                    string patternPaintColorSpaceID = container.OpenAspect(patternBrush.UncoloredPatternPaintColor.ColorSpace);
                    colorSpaceID = container.OpenAspect(brush.Color.ColorSpace);

                    (brush.Color.ColorSpace as PDFPatternColorSpace).CloseComponent[1] = new PDFCosName(patternPaintColorSpaceID);
                }
                else
                {
                    colorSpaceID = "/Pattern";
                }

                patternID = container.DisableCondition(pattern);
            }
            else
            {
                colorSpaceID = container.OpenAspect(brush.Color.ColorSpace);
            }

            // As with the stroke, the fill space and fill colour are written only on change, and
            // the space only when it differs from the cached one.
            if (!brush.Color.SaveEditor(this.fillColor))
            {
                if (!brush.Color.ColorSpace.Equals(this.fillColorSpace))
                {
                    SelectionLoader.DisposeReference(stream, colorSpaceID);
                }
                this.fillColor = brush.Color.InsertQueue;
                this.fillColorSpace = brush.Color.ColorSpace;

                if (patternID == null)
                {
                    SelectionLoader.DeployAction(stream, this.fillColorSpace, this.fillColor, 0, this.fillColor.Length);
                }
                else if (uncoloredPatternPaintColor == null)
                {
                    SelectionLoader.EnableFunction(stream, this.fillColorSpace, patternID, null, 0, 0);
                }
                else
                {
                    SelectionLoader.EnableFunction(stream, this.fillColorSpace, patternID, uncoloredPatternPaintColor, 0, uncoloredPatternPaintColor.Length);
                }
            }
        }

        /// <summary>
        /// Gets the font name from the font dictionary.
        /// </summary>
        /// <returns>The font name.</returns>
        internal string GetFontName()
        {
            string fontName = "";

            if (fontDictionary != null)
            {
                // A dictionary with no /BaseFont gives an empty name.
                fontName = this.fontDictionary.QuoteContext("/BaseFont", "");

                // try to remove the subset font tag
                int tagSepParsePos = fontName.IndexOf("+");
                // A subset name has a tag before '+', which is dropped. The leading '/' is removed
                // only when no '+' is found; a tagged name already loses it with the tag, e.g.
                // "/ABCDEF+Arial" becomes "Arial".
                if (tagSepParsePos >= 0)
                {
                    fontName = fontName.Substring(tagSepParsePos + 1);
                }
                else if (fontName.StartsWith("/"))
                {
                    fontName = fontName.Substring(1);
                }
            }

            return fontName;
        }

        #endregion
        #region Writing pens and brushes

        // The clipping path and marked content tag under the names the content extractor uses.
        internal PDFPathVisualObject BuildEmulator { get { return pathVisualObject; } set { pathVisualObject = value; } }
        internal string PublishDatabase { get { return customTag; } set { customTag = value; } }

        /// <summary>
        /// Writes the stroke operators of the pen (colour, width, cap, join, dash) and records them
        /// in this state. A null pen writes nothing.
        /// </summary>
        internal void DisableCondition(GARSALIX.Components.PDF4NET.Core.PDFStream stream, PDFPen pen, PDFContentStreamContainer container)
        {
            if (pen == null) return;
            WriteColor(stream, pen.Color, true, container);
            this.lineWidth = pen.Width;
            this.lineCap = pen.LineCap;
            this.lineJoin = pen.LineJoin;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(Core.PDFStreamWriter.Num(pen.Width)).Append(" w\n");
            sb.Append((int)pen.LineCap).Append(" J\n").Append((int)pen.LineJoin).Append(" j\n[");
            if (pen.DashPattern != null)
                foreach (double d in pen.DashPattern) sb.Append(Core.PDFStreamWriter.Num(d)).Append(' ');
            sb.Append("] ").Append(Core.PDFStreamWriter.Num(pen.DashOffset)).Append(" d\n");
            Core.PDFStreamWriter.WriteString(stream, sb.ToString());
        }

        /// <summary>
        /// Writes the fill colour of the brush and records it in this state. A null brush writes
        /// nothing.
        /// </summary>
        internal void DisableCondition(GARSALIX.Components.PDF4NET.Core.PDFStream stream, PDFBrush brush, PDFContentStreamContainer container)
        {
            if (brush == null) return;
            WriteColor(stream, brush.Color, false, container);
        }

        private void WriteColor(GARSALIX.Components.PDF4NET.Core.PDFStream stream, PDFColor color, bool stroke, PDFContentStreamContainer container)
        {
            PDFColorSpace colorSpace = color.ColorSpace;
            PDFPatternColorSpace patternSpace = colorSpace as PDFPatternColorSpace;
            string text;
            if (patternSpace != null)
            {
                string patternName = container.DisableCondition(patternSpace.Pattern);
                text = "/Pattern " + (stroke ? "CS " : "cs ") + patternName + (stroke ? " SCN\n" : " scn\n");
            }
            else
            {
                string spaceName = container.OpenAspect(colorSpace);
                double[] components = color.InsertQueue;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(spaceName).Append(stroke ? " CS " : " cs ");
                foreach (double c in components) sb.Append(Core.PDFStreamWriter.Num(c)).Append(' ');
                sb.Append(stroke ? "SCN\n" : "scn\n");
                text = sb.ToString();
                if (stroke) { this.strokeColorSpace = colorSpace; this.strokeColor = components; }
                else { this.fillColorSpace = colorSpace; this.fillColor = components; }
            }
            Core.PDFStreamWriter.WriteString(stream, text);
        }

        #endregion
    }
}
