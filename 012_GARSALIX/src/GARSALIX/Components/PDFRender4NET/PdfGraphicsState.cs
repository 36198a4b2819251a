/*
 * Holds one level of graphics state for drawing with GDI+: line, dash, colour, alpha, text and
 * matrix settings with plain getters and setters. The default constructor sets starting values.
 * The copy constructor builds a new state from an existing one, duplicating matrices and arrays
 * while sharing colour spaces, font and transfer function objects. GetStrokePen and GetFillBrush
 * turn the current values into GDI+ objects. The fill brush is cached and rebuilt only after the
 * fill colour or fill alpha setters record a change, and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace GARSALIX.Components.PDFRender4NET {
    internal class PdfGraphicsState : IDisposable {

        /// <summary>
        /// When false and the blend mode is /Multiply, GetStrokePen and GetFillBrush use alpha 0,
        /// making such painting fully transparent. The copy constructor does not carry it over, so
        /// a copy starts false.
        /// </summary>
        private bool blendingEnabled;
        internal bool GetBlendingEnabled() {
            return blendingEnabled;
        }

        internal void SetBlendingEnabled(bool value) {
            blendingEnabled = value;
        }

        /// <summary>
        /// Only stored here; the copy constructor does not carry it over, so a copy starts at 0.
        /// </summary>
        private int nestingLevel;
        internal int GetNestingLevel() {
            return nestingLevel;
        }

        internal void SetNestingLevel(int value) {
            nestingLevel = value;
        }

        /// <summary>
        /// Read by ApplyTransferFunctions. The copy constructor makes a new list holding the same
        /// function objects, so adding to one state's list leaves the other's alone.
        /// </summary>
        private List<global::pdfrender4net_symbol041.pdfrender4net_symbol03> transferFunctions;
        internal List<global::pdfrender4net_symbol041.pdfrender4net_symbol03> GetTransferFunctions() {
            return transferFunctions;
        }

        /// <summary>
        /// Added to lineWidth when GetStrokePen sizes the pen; for example, width 1 plus 0.5 gives
        /// a 1.5 pen.
        /// </summary>
        private double lineWidthAdjustment;
        internal double GetLineWidthAdjustment() {
            return lineWidthAdjustment;
        }

        internal void SetLineWidthAdjustment(double value) {
            lineWidthAdjustment = value;
        }

        private double scaleX;
        internal double GetScaleX() {
            return scaleX;
        }

        internal void SetScaleX(double value) {
            scaleX = value;
        }

        private double scaleY;
        internal double GetScaleY() {
            return scaleY;
        }

        internal void SetScaleY(double value) {
            scaleY = value;
        }

        /// <summary>
        /// GDI+ save token; the copy constructor leaves it null, so a copy never carries its
        /// source's token.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsState savedGraphicsState;
        internal System.Drawing.Drawing2D.GraphicsState GetSavedGraphicsState() {
            return savedGraphicsState;
        }

        internal void SetSavedGraphicsState(System.Drawing.Drawing2D.GraphicsState value) {
            savedGraphicsState = value;
        }

        /// <summary>
        /// This and the other matrices start as identity (1, 0, 0, 1, 0, 0). The copy constructor
        /// builds new matrix objects from the source's, so changing a copy's matrices does not
        /// reach the source.
        /// </summary>
        private pdfrender4net_symbol02.pdfrender4net_symbol03 transformMatrix;
        internal pdfrender4net_symbol02.pdfrender4net_symbol03 GetTransformMatrix() {
            return transformMatrix;
        }

        internal void SetTransformMatrix(pdfrender4net_symbol02.pdfrender4net_symbol03 value) {
            transformMatrix = value;
        }

        private pdfrender4net_symbol02.pdfrender4net_symbol03 initialTransformMatrix;
        internal pdfrender4net_symbol02.pdfrender4net_symbol03 GetInitialTransformMatrix() {
            return initialTransformMatrix;
        }

        internal void SetInitialTransformMatrix(pdfrender4net_symbol02.pdfrender4net_symbol03 value) {
            initialTransformMatrix = value;
        }

        /// <summary>
        /// Colour space objects are shared by reference with copies, not duplicated.
        /// </summary>
        private al strokeColorSpace;
        internal al GetStrokeColorSpace() {
            return strokeColorSpace;
        }

        internal void SetStrokeColorSpace(al value) {
            strokeColorSpace = value;
        }

        private al fillColorSpace;
        internal al GetFillColorSpace() {
            return fillColorSpace;
        }

        internal void SetFillColorSpace(al value) {
            fillColorSpace = value;
        }

        /// <summary>
        /// Component arrays start with one zero element, matching the /DeviceGray default, and each
        /// copy gets its own arrays.
        /// </summary>
        private double[] strokeColorComponents;
        internal double[] GetStrokeColorComponents() {
            return strokeColorComponents;
        }

        internal void SetStrokeColorComponents(double[] value) {
            strokeColorComponents = value;
        }

        private pdfrender4net_symbol03 strokeColor;
        internal pdfrender4net_symbol03 GetStrokeColor() {
            return strokeColor;
        }

        internal void SetStrokeColor(pdfrender4net_symbol03 value) {
            strokeColor = value;
        }

        private double[] fillColorComponents;
        internal double[] GetFillColorComponents() {
            return fillColorComponents;
        }

        internal void SetFillColorComponents(double[] value) {
            fillColorComponents = value;
        }

        private pdfrender4net_symbol03 fillColor;
        internal pdfrender4net_symbol03 GetFillColor() {
            return fillColor;
        }

        /// <summary>
        /// A change is recorded only when the colour differs by Equals, so setting the same colour
        /// again keeps the cached brush. Passing null while no colour is set does nothing.
        /// </summary>
        internal void SetFillColor(pdfrender4net_symbol03 value) {
            if(fillColor != null) {
                if(fillColor.Equals(value) == false) {
                    fillColor = value;
                    fillColorChanged = true;
                }
            }
            else if(value != null) {
                fillColor = value;
                fillColorChanged = true;
            }
        }

        /// <summary>
        /// Set when the fill colour changes and cleared by GetFillBrush after it rebuilds the
        /// brush; it starts true, so the first call builds one.
        /// </summary>
        private bool fillColorChanged;

        private double strokeAlpha;
        internal double GetStrokeAlpha() {
            return strokeAlpha;
        }

        /// <summary>
        /// No change flag is needed because GetStrokePen builds a new pen from the current alpha
        /// each time.
        /// </summary>
        internal void SetStrokeAlpha(double value) {
            strokeAlpha = value;
        }

        private double fillAlpha;
        internal double GetFillAlpha() {
            return fillAlpha;
        }

        /// <summary>
        /// Compared by exact double equality; only a different value marks the brush stale.
        /// </summary>
        internal void SetFillAlpha(double value) {
            if (fillAlpha != value) {
                fillAlpha = value;
                fillAlphaChanged = true;
            }
        }

        private bool fillAlphaChanged;

        /// <summary>
        /// Handed to the pen as its GDI+ MiterLimit.
        /// </summary>
        private double miterLimit = 10.0;
        internal double GetMiterLimit() {
            return miterLimit;
        }

        internal void SetMiterLimit(double value) {
            miterLimit = value;
        }

        private double lineWidth;
        internal double GetLineWidth() {
            return lineWidth;
        }

        internal void SetLineWidth(double value) {
            lineWidth = value;
        }

        private System.Drawing.Drawing2D.LineCap lineCap;
        internal System.Drawing.Drawing2D.LineCap GetLineCap() {
            return lineCap;
        }

        internal void SetLineCap(System.Drawing.Drawing2D.LineCap value) {
            lineCap = value;
        }

        private System.Drawing.Drawing2D.LineJoin lineJoin;
        internal System.Drawing.Drawing2D.LineJoin GetLineJoin() {
            return lineJoin;
        }

        internal void SetLineJoin(System.Drawing.Drawing2D.LineJoin value) {
            lineJoin = value;
        }

        /// <summary>
        /// Null or empty means a solid line. Lengths use the same units as lineWidth and become
        /// pen-width multiples in GetStrokePen.
        /// </summary>
        private double[] dashArray;
        internal double[] GetDashArray() {
            return dashArray;
        }

        internal void SetDashArray(double[] value) {
            dashArray = value;
        }

        private double dashPhase;
        internal double GetDashPhase() {
            return dashPhase;
        }

        internal void SetDashPhase(double value) {
            dashPhase = value;
        }

        private pdfrender4net_symbol023 textRenderingMode;
        internal pdfrender4net_symbol023 GetTextRenderingMode() {
            return textRenderingMode;
        }

        internal void SetTextRenderingMode(pdfrender4net_symbol023 value) {
            textRenderingMode = value;
        }

        private double characterSpacing;
        internal double GetCharacterSpacing() {
            return characterSpacing;
        }

        internal void SetCharacterSpacing(double value) {
            characterSpacing = value;
        }

        private double wordSpacing;
        internal double GetWordSpacing() {
            return wordSpacing;
        }

        internal void SetWordSpacing(double value) {
            wordSpacing = value;
        }

        private double textLeading;
        internal double GetTextLeading() {
            return textLeading;
        }

        internal void SetTextLeading(double value) {
            textLeading = value;
        }

        private double textRise;
        internal double GetTextRise() {
            return textRise;
        }

        internal void SetTextRise(double value) {
            textRise = value;
        }

        private global::pdfrender4net_symbol021.pdfrender4net_symbol051 font;
        internal global::pdfrender4net_symbol021.pdfrender4net_symbol051 GetFont() {
            return font;
        }

        internal void SetFont(global::pdfrender4net_symbol021.pdfrender4net_symbol051 value) {
            font = value;
        }

        private double fontSize;
        internal double GetFontSize() {
            return fontSize;
        }

        internal void SetFontSize(double value) {
            fontSize = value;
        }

        private string fontName;
        internal string GetFontName() {
            return fontName;
        }

        internal void SetFontName(string value) {
            fontName = value;
        }

        /// <summary>
        /// Kept as a percentage, 100 by default.
        /// </summary>
        private double horizontalScaling;
        internal double GetHorizontalScaling() {
            return horizontalScaling;
        }

        internal void SetHorizontalScaling(double value) {
            horizontalScaling = value;
        }

        private pdfrender4net_symbol02.pdfrender4net_symbol03 textMatrix;
        internal pdfrender4net_symbol02.pdfrender4net_symbol03 GetTextMatrix() {
            return textMatrix;
        }

        internal void SetTextMatrix(pdfrender4net_symbol02.pdfrender4net_symbol03 value) {
            textMatrix = value;
        }

        private pdfrender4net_symbol02.pdfrender4net_symbol03 textLineMatrix;
        internal pdfrender4net_symbol02.pdfrender4net_symbol03 GetTextLineMatrix() {
            return textLineMatrix;
        }

        internal void SetTextLineMatrix(pdfrender4net_symbol02.pdfrender4net_symbol03 value) {
            textLineMatrix = value;
        }

        private string blendMode;
        internal string GetBlendMode() {
            return blendMode;
        }

        internal void SetBlendMode(string value) {
            blendMode = value;
        }

        private string fillPatternName;
        internal string GetFillPatternName() {
            return fillPatternName;
        }

        internal void SetFillPatternName(string value) {
            fillPatternName = value;
        }

        private pdfrender4net_symbol02.pdfrender4net_symbol03 patternMatrix;
        internal pdfrender4net_symbol02.pdfrender4net_symbol03 GetPatternMatrix() {
            return patternMatrix;
        }

        internal void SetPatternMatrix(pdfrender4net_symbol02.pdfrender4net_symbol03 value) {
            patternMatrix = value;
        }

        /// <summary>
        /// Cached brush owned by this state: it is disposed when rebuilt and in Dispose, so callers
        /// of GetFillBrush must not dispose it themselves.
        /// </summary>
        private System.Drawing.Brush fillBrush;

        /// <summary>
        /// Both colours start as pdfrender4net_symbol002 objects with three zeros, while the colour
        /// spaces are /DeviceGray with one zero component. Both change flags start true so the
        /// first GetFillBrush call builds a brush.
        /// </summary>
        internal PdfGraphicsState() {
            this.strokeColorSpace = new pdfrender4net_symbol05("/DeviceGray");
            this.strokeColorComponents = new double[1];
            this.strokeColor = new pdfrender4net_symbol002(0.0, 0.0, 0.0);
            this.fillColorSpace = new pdfrender4net_symbol05("/DeviceGray");
            this.fillColorComponents = new double[1];
            this.fillColor = new pdfrender4net_symbol002(0.0, 0.0, 0.0);
            this.fillColorChanged = true;
            this.strokeAlpha = 1.0;
            this.fillAlpha = 1.0;
            this.fillAlphaChanged = true;
            this.lineWidth = 1;
            this.lineCap = LineCap.Flat;
            this.lineJoin = LineJoin.Miter;
            this.savedGraphicsState = null;
            this.dashPhase = 0.0;
            this.dashArray = null;
            this.textRenderingMode = pdfrender4net_symbol023.Fill;
            this.font = null;
            this.fontSize = 0.0;
            this.fontName = "";
            this.horizontalScaling = 100;
            this.transformMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(1, 0, 0, 1, 0, 0);
            this.initialTransformMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(1, 0, 0, 1, 0, 0);
            this.textLineMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(1, 0, 0, 1, 0, 0);
            this.textMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(1, 0, 0, 1, 0, 0);
            this.characterSpacing = 0.0;
            this.wordSpacing = 0.0;
            this.textLeading = 0.0;
            this.textRise = 0.0;
            this.blendMode = "/Normal";
            this.fillPatternName = "";
            this.patternMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(1, 0, 0, 1, 0, 0);
            this.lineWidthAdjustment = 0.0;
            this.scaleX = this.scaleY = 1.0;
            this.nestingLevel = 0;
            this.transferFunctions = new List<global::pdfrender4net_symbol041.pdfrender4net_symbol03>();
        }

        /// <summary>
        /// Matrices, component arrays and the dash array are duplicated, and colours are the values
        /// returned by pdfrender4net_symbol02 on the source's colours. Colour spaces, font and
        /// transfer function objects are shared. The cached brush, blendingEnabled, nestingLevel
        /// and savedGraphicsState are not copied, so the copy starts with no brush, false, 0 and
        /// null. Both change flags are set, so its first GetFillBrush builds a fresh brush. The
        /// source must have non-null colours, component arrays, matrices and transfer list.
        /// </summary>
        internal PdfGraphicsState(PdfGraphicsState source) {
            transformMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(source.GetTransformMatrix());
            initialTransformMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(source.GetInitialTransformMatrix());
            strokeColorComponents = new double[source.GetStrokeColorComponents().Length];
            Array.Copy(source.GetStrokeColorComponents(), strokeColorComponents, strokeColorComponents.Length);
            strokeColor = source.GetStrokeColor().pdfrender4net_symbol02();
            fillColorComponents = new double[source.GetFillColorComponents().Length];
            Array.Copy(source.GetFillColorComponents(), fillColorComponents, fillColorComponents.Length);
            fillColor = source.GetFillColor().pdfrender4net_symbol02();
            fillColorChanged = true;
            strokeAlpha = source.GetStrokeAlpha();
            fillAlpha = source.GetFillAlpha();
            fillAlphaChanged = true;
            miterLimit = source.GetMiterLimit();
            lineWidth = source.GetLineWidth();
            lineCap = source.GetLineCap();
            lineJoin = source.GetLineJoin();
            dashPhase = source.GetDashPhase();
            // A null dash array stays null in the copy, keeping the solid-line meaning.
            if (source.GetDashArray() != null) {
                dashArray = new double[source.GetDashArray().Length];
                Array.Copy(source.GetDashArray(), 0, dashArray, 0, dashArray.Length);
            }
            strokeColorSpace = source.GetStrokeColorSpace();
            fillColorSpace = source.GetFillColorSpace();
            textRenderingMode = source.GetTextRenderingMode();
            font = source.GetFont();
            fontSize = source.GetFontSize();
            fontName = source.GetFontName();
            characterSpacing = source.GetCharacterSpacing();
            wordSpacing = source.GetWordSpacing();
            horizontalScaling = source.GetHorizontalScaling();
            textLeading = source.GetTextLeading();
            textRise = source.GetTextRise();
            textLineMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(source.GetTextLineMatrix());
            textMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(source.GetTextMatrix());
            blendMode = source.GetBlendMode();
            fillPatternName = source.GetFillPatternName();
            patternMatrix = new pdfrender4net_symbol02.pdfrender4net_symbol03(source.GetPatternMatrix());
            lineWidthAdjustment = source.GetLineWidthAdjustment();
            scaleX = source.GetScaleX();
            scaleY = source.GetScaleY();
            transferFunctions = new List<global::pdfrender4net_symbol041.pdfrender4net_symbol03>();
            for (int loopVariable = 0; loopVariable < source.GetTransferFunctions().Count; loopVariable++) {
                global::pdfrender4net_symbol041.pdfrender4net_symbol03 i = source.GetTransferFunctions()[loopVariable];
                transferFunctions.Add(i);
            }
        }

        /// <summary>
        /// Each call creates a new Pen that this state does not keep, so the caller owns it and
        /// must dispose it.
        /// </summary>
        internal System.Drawing.Pen GetStrokePen() {

            double alpha = strokeAlpha;
            if (blendingEnabled == false && blendMode == "/Multiply") {
                alpha = 0;
            }
            System.Drawing.Color color = strokeColor.pdfrender4net_symbol01(alpha);
            // Pen width is lineWidth plus lineWidthAdjustment. The dash values below are divided
            // by this width because GDI+ measures dash lengths and dash offset in multiples of the
            // pen width.
            System.Drawing.Pen pen = new System.Drawing.Pen(color, (float)(lineWidth + lineWidthAdjustment));
            pen.LineJoin = lineJoin;
            pen.StartCap = lineCap;
            pen.EndCap = lineCap;
            pen.MiterLimit = (float)miterLimit;
            if (dashArray != null && dashArray.Length > 0) {
                // The phase is converted only when positive; phase 4 with a width 2 pen gives an
                // offset of 2.
                if (dashPhase > 0) {
                    pen.DashOffset = (float)dashPhase / pen.Width;
                }
                float[] pattern = new float[dashArray.Length];
                for (int i = 0; i < dashArray.Length; i++) {
                    // A zero-length entry becomes one pen width instead of 0.
                    if (dashArray[i] == 0) {
                        pattern[i] = 1;
                    }
                    else {
                        // Width 2 and array [6, 3] give pattern [3, 1.5]; negative lengths are
                        // made positive.
                        pattern[i] = (float)Math.Abs(dashArray[i] / pen.Width);
                        // Entries under a hundredth of the width are scaled up 100 times. For
                        // example, width 2 and entry 0.01 give 0.005, and 2 / 0.005 = 400 > 100,
                        // so the entry becomes 0.5.
                        if (pen.Width / pattern[i] > 100) {
                            pattern[i] = pattern[i] * 100;
                        }
                    }
                }
                pen.DashPattern = pattern;
            }
            return pen;
        }

        /// <summary>
        /// Returns null while a fill pattern name is set. Otherwise it returns the cached brush,
        /// rebuilt only after SetFillColor or SetFillAlpha recorded a change. The old brush is
        /// disposed first, so a brush obtained earlier must not be used after such a change.
        /// </summary>
        internal System.Drawing.Brush GetFillBrush() {
            if (fillPatternName == "") {
                if (fillColorChanged || fillAlphaChanged) {
                    if (fillBrush != null) {
                        fillBrush.Dispose();
                    }
                    double alpha = fillAlpha;
                    if (blendingEnabled == false && blendMode == "/Multiply") {
                        alpha = 0;
                    }
                    System.Drawing.Color color = fillColor.pdfrender4net_symbol01(alpha);
                    fillBrush = new System.Drawing.SolidBrush(color);
                    fillColorChanged = false;
                    fillAlphaChanged = false;
                }
                return fillBrush;
            }
            return null;
        }

        /// <summary>
        /// Runs each component through one transfer function, wrapped in a one-element array. With
        /// as many functions as components, component i uses function i; with any other count every
        /// component uses function 0. With no functions the same array instance is returned, so
        /// writing to the result changes the input.
        /// </summary>
        internal double[] ApplyTransferFunctions(double[] components) {
            double[] result = null;

            if (transferFunctions.Count > 0) {
                result = new double[components.Length];
                for (int i = 0; i < components.Length; i++) {
                    double[] tmp = new double[1];
                    tmp[0] = components[i];
                    int id = (components.Length == transferFunctions.Count) ? i : 0;
                    tmp = transferFunctions[id].pdfrender4net_symbol00(tmp);
                    result[i] = tmp[0];
                }
            }
            else {
                result = components;
            }
            return result;
        }
        #region IDisposable Members

        /// <summary>
        /// Releases only the cached fill brush; pens from GetStrokePen are not tracked and stay the
        /// caller's to dispose.
        /// </summary>
        public void Dispose() {
            if (fillBrush != null) {
                fillBrush.Dispose();
            }
        }
        #endregion
    }
}
