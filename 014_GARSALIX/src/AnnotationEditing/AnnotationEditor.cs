/*
 * Keeps the editable on-screen image of one PDF annotation and turns mouse edits on it back into
 * PDF page coordinates. RenderAppearance parses the annotation's appearance stream into a cached
 * token list. UpdateBitmap replays those tokens into an off-screen bitmap sized for the current
 * zoom, DPI and page rotation. UpdateBounds computes the pixel rectangle that the Draw methods use
 * to paint the bitmap, frames and handles. ResizeBy moves that pixel rectangle or the line
 * endpoints and writes the result back to the annotation through the page renderer's coordinate
 * conversions. Tokens and the bitmap are shared state that Dispose releases, so RenderAppearance
 * must run before UpdateBitmap has anything to draw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;

using GARSALIX.Components.EvmeLix;

using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Forms;

using PdfRendering;
using AnnotationAppearance;
using Annotations.Handles;

namespace AnnotationEditing
{
    using Point = System.Drawing.Point; // the renderer declares a global Point
    /// <summary>
    /// Owns its bitmap buffer and its operator tokens. The annotation and the page renderer are
    /// only referenced.
    /// </summary>
    internal class AnnotationEditor : IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Converts between display pixels and PDF page points for DrawMeasurement and ResizeBy.
        /// </summary>
        private PageRenderer pageRenderer;

        private PDFAnnotation annotation;

        /// <summary>
        /// Cached raster of the appearance. It is rebuilt only when UpdateBitmap is forced or finds
        /// it null.
        /// </summary>
        private PixelBuffer bitmapBuffer = null;
        /// <summary>
        /// Set to true by the resize cases of ResizeBy and to false by Translate.
        /// </summary>
        private bool modified = false;
        /// <summary>
        /// Editor-level hide flag, checked by every Draw and Fill method together with the
        /// annotation's own IsVisible.
        /// </summary>
        private bool visible = true;
        /// <summary>
        /// Parsed appearance operators, filled by ContentRenderer in RenderAppearance and replayed
        /// by PdfPageRenderer in UpdateBitmap.
        /// </summary>
        private List<OperatorToken> tokens;

        #endregion // Private Fields

        #region Private Properties

        /// <summary>
        /// Pixel rectangle of the annotation relative to the page view. UpdateBounds sets it and
        /// ResizeBy edits it during a drag.
        /// </summary>
        private Point displayLocation;
        private Size displaySize;

        /// <summary>
        /// The /Rect size at the moment the tokens were built. UpdateBitmap compares it with the
        /// current /Rect to stretch old tokens onto a resized rectangle.
        /// </summary>
        private double appearanceWidth;
        private double appearanceHeight;

        #endregion // Private Properties

        #region Constructor and Destructor

        internal AnnotationEditor(PDFAnnotation annotation, PageRenderer pageRenderer)
        {
            this.annotation = annotation;
            this.pageRenderer = pageRenderer;

            // Starts empty, which makes the first RenderAppearance call parse the appearance
            // stream.
            this.tokens = new List<OperatorToken>();
            this.modified = false;
            this.visible = true;
        }

        #endregion // Constructor and Destructor

        #region Internal Properties

        internal PDFAnnotation Annotation
        {
            get { return this.annotation; }
        }

        #endregion // Internal Properties

        #region Internal Methods

        internal void SetVisible(bool visible)
        {
            this.visible = visible;
        }

        internal Point GetLocation()
        {
            return this.displayLocation;
        }

        internal Size GetSize()
        {
            return this.displaySize;
        }

        #endregion // Internal Methods

        #region Internal Methods

        /// <summary>
        /// Builds the token list from the appearance stream, mapping its form space onto the /Rect
        /// size. It returns early when the /Rect has zero width or height. When tokens already
        /// exist and reset is false, it keeps them, so repeated calls cost nothing.
        /// </summary>
        internal void RenderAppearance(Hashtable fontCache, Hashtable imageCache, bool reset)
        {
            PDFArray array = this.annotation.GetAnnotationDictionary().GetArray("/Rect", null);
            double[] rect = array.ToDoubleArray();
            double width = Math.Abs(rect[2] - rect[0]);
            double height = Math.Abs(rect[3] - rect[1]);
            if (width != 0 && height != 0)
            {
                // Reset disposes the old tokens before clearing them, so a changed appearance is
                // parsed again.
                if (reset)
                {
                    for (int i = 0; i < this.tokens.Count; i++)
                    {
                        this.tokens[i].Dispose();
                    }
                    this.tokens.Clear();
                }

                if (this.tokens.Count == 0)
                {
                    PDFCosObject cosObjectAP = this.annotation.GetAppearanceStream();
                    // An annotation without an appearance stream gets one generated and is then
                    // queried again. If it still has none, no tokens are built.
                    if (cosObjectAP == null)
                    {
                        this.annotation.CreateAppearance();
                        cosObjectAP = this.annotation.GetAppearanceStream();
                    }
                    if (cosObjectAP != null)
                    {
                        PDFDictionary resourcesDictionary = cosObjectAP.Dictionary.GetDictionary("/Resources", null) as PDFDictionary;
                        PdfGraphicsState matrixBase = new PdfGraphicsState();
                        // A form without /Matrix is treated as the identity matrix.
                        PDFArray matrix = cosObjectAP.Dictionary.GetArray("/Matrix", new PDFArray(new double[] { 1, 0, 0, 1, 0, 0 }));

                        PDFMatrix formMatrix = new PDFMatrix(matrix.ToDoubleArray());
                        // When the matrix is the identity and this value is 0, the BBox is shifted
                        // so its lower-left corner sits at the origin. For example, a BBox of 10
                        // 10 110 35 becomes 0 0 100 25.
                        double scale = MatrixMath.GetRotationAngle(formMatrix);

                        this.appearanceWidth = width;
                        this.appearanceHeight = height;

                        PDFArray arrayForm = cosObjectAP.Dictionary.GetArray("/BBox", null);
                        double[] bboxForm = arrayForm.ToDoubleArray();

                        if (scale == 0 && formMatrix.IsIdentity())
                        {
                            formMatrix.Translate(-bboxForm[0], -bboxForm[1]);
                        }

                        // Transforms both BBox corners through the form matrix to get the form's
                        // extent as it would appear on the page.
                        PDFPoint[] points = new PDFPoint[2] { new PDFPoint(bboxForm[0], bboxForm[1]), new PDFPoint(bboxForm[2], bboxForm[3]) };
                        formMatrix.TransformPoints(points);

                        double w2 = Math.Abs(points[1].X - points[0].X);
                        double h2 = Math.Abs(points[1].Y - points[0].Y);

                        // Scales the transformed BBox to fill the /Rect. For example, a /Rect of
                        // 200 by 50 and a BBox of 100 by 25 give 2 on both axes.
                        double scale2X = width / w2;
                        double scale2Y = height / h2;

                        PDFMatrix matrix2 = new PDFMatrix();
                        matrix2.Scale(scale2X, scale2Y);
                        // The scale is applied after the form matrix, so form coordinates are
                        // first placed by the matrix and then stretched to the rectangle.
                        matrix2.Multiply(formMatrix);

                        // The combined matrix becomes the starting transform of the graphics state
                        // that ContentRenderer begins from.
                        matrixBase.SetLineMatrix(matrix2);

                        this.tokens = new List<OperatorToken>();

                        // The font and image caches come from the caller, so several editors can
                        // share loaded resources. ContentRenderer appends its output to the tokens
                        // list.
                        ContentRenderer processorForm = new ContentRenderer(cosObjectAP.DecodedStream, true, resourcesDictionary, fontCache, imageCache, matrixBase, tokens);
                        processorForm.Execute();
                        processorForm.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Converts the annotation's display rectangle to pixels. cb_zoom is a percentage, and 72
        /// is the number of PDF points per inch. For example, at 150 percent and 96 DPI, a left
        /// edge of 72 points becomes 1.5 * 72 * 96 / 72 = 144 px. Adding 0.5 before the int cast
        /// rounds positive values to the nearest pixel.
        /// </summary>
        internal void UpdateBounds(double cb_zoom, double dpix, double dpiy)
        {
            cb_zoom /= 100;
            DisplayRectangle dr2 = this.annotation.DisplayRectangle;
            this.displayLocation = new Point((int)(cb_zoom * dr2.Left * dpix / 72.0 + 0.5), (int)(cb_zoom * dr2.Top * dpiy / 72.0 + 0.5));
            this.displaySize = new Size((int)(cb_zoom * dr2.Width * dpix / 72.0 + 0.5), (int)(cb_zoom * dr2.Height * dpiy / 72.0 + 0.5));
        }

        /// <summary>
        /// Replays the tokens into a new bitmap when forced or when no bitmap exists yet. Otherwise
        /// it does nothing. Its zoom argument is also a percentage.
        /// </summary>
        internal void UpdateBitmap(double cb_zoom, float dpix, float dpiy, bool force)
        {
            cb_zoom /= 100;

            if (this.bitmapBuffer == null)
            {
                force = true;
            }

            if (force)
            {
                PdfPageRenderer processorAP = new PdfPageRenderer(this.tokens, 1, 0, false, false);
                PDFCosObject cosObjectAP = this.annotation.GetAppearanceStream();
                if (cosObjectAP != null)
                {
                    PDFArray arrayAP = cosObjectAP.Dictionary.GetArray("/BBox", null);
                    // A form without /BBox, or with an empty /BBox, produces no new bitmap, and
                    // the previous buffer is kept.
                    if (arrayAP != null)
                    {
                        double[] bboxAPForm = arrayAP.ToDoubleArray();
                        double width = Math.Abs(bboxAPForm[2] - bboxAPForm[0]);
                        double height = Math.Abs(bboxAPForm[3] - bboxAPForm[1]);

                        if (!(width == 0 || height == 0))
                        {
                            PDFArray array = this.annotation.GetAnnotationDictionary().GetArray("/Rect", null);
                            double[] rect = array.ToDoubleArray();
                            double rectWidth = Math.Abs(rect[2] - rect[0]);
                            double rectHeight = Math.Abs(rect[3] - rect[1]);

                            // A /Rect wider or taller than 32000 points is not rasterised, and the
                            // previous buffer is kept.
                            if (rectWidth <= 32000 && rectHeight <= 32000)
                            {
                                // The old buffer is disposed here but replaced only when the
                                // computed size is positive further down.
                                if (this.bitmapBuffer != null)
                                {
                                    this.bitmapBuffer.Dispose();
                                }

                                int sx = (int)(cb_zoom * rectWidth * dpix / 72.0 + 0.5);
                                int sy = (int)(cb_zoom * rectHeight * dpiy / 72.0 + 0.5);

                                // Caps the bitmap at 1500 px on its longer side and keeps the
                                // aspect ratio. For example, a 600 by 200 point rect at 300
                                // percent and 96 DPI gives sx = 2400. The scales are then 1.875
                                // and 5.625, the smaller one wins, and the result is 1500 by 500
                                // px. DrawContent stretches the bitmap back to displaySize.
                                if (sx > 1500 || sy > 1500)
                                {
                                    double scale1 = 1500 * 72.0 / (rectWidth * dpix);
                                    double scale2 = 1500 * 72.0 / (rectHeight * dpiy);
                                    cb_zoom = Math.Min(scale1, scale2);

                                    sx = (int)(cb_zoom * rectWidth * dpix / 72.0 + 0.5);
                                    sy = (int)(cb_zoom * rectHeight * dpiy / 72.0 + 0.5);
                                }

                                // On quarter-turn pages the rendered image lies sideways, so the
                                // pixel width and height are swapped.
                                if (this.annotation.Page.Rotation == PDFPageRotation.Rotate90Degrees ||
                                    this.annotation.Page.Rotation == PDFPageRotation.Rotate270Degrees)
                                {
                                    int temp = sx;
                                    sx = sy;
                                    sy = temp;
                                }

                                if (sx > 0 && sy > 0)
                                {
                                    PixelBuffer newBuffer = new PixelBuffer(sx, sy, 0);
                                    // Matching the bitmap DPI to the screen DPI makes the point
                                    // page unit below map to the same pixel count used for sx and
                                    // sy.
                                    newBuffer.GetBitmap().SetResolution(dpix, dpiy);

                                    Graphics grxForm = Graphics.FromImage(newBuffer.GetBitmap());
                                    grxForm.SmoothingMode = SmoothingMode.AntiAlias;
                                    grxForm.PixelOffsetMode = PixelOffsetMode.HighQuality;
                                    grxForm.PageUnit = GraphicsUnit.Point;

                                    // Every later transform is prepended. Drawing coordinates
                                    // therefore pass through them in reverse order: first the
                                    // appearance stretch, then the rotation or flip, and last this
                                    // zoom.
                                    grxForm.ScaleTransform((float)cb_zoom, (float)cb_zoom, MatrixOrder.Prepend);

                                    switch (this.annotation.Page.Rotation)
                                    {
                                        // Mirrors the y axis and turns by 90 degrees, so the PDF's
                                        // upward y axis lands in the rotated bitmap.
                                        case PDFPageRotation.Rotate90Degrees:
                                            grxForm.RotateTransform(90);
                                            Matrix mat = new Matrix(1, 0, 0, -1, 0, 0);
                                            grxForm.MultiplyTransform(mat, MatrixOrder.Prepend);
                                            mat.Dispose();
                                            break;

                                        case PDFPageRotation.Rotate270Degrees:
                                            // Translates by the rect's height and width, then
                                            // mirrors x and rotates, so the content stays inside
                                            // the swapped bitmap bounds.
                                            grxForm.TranslateTransform((float)rectHeight, (float)rectWidth, MatrixOrder.Prepend);
                                            grxForm.RotateTransform(90);
                                            Matrix mat2 = new Matrix(-1, 0, 0, 1, 0, 0);
                                            grxForm.MultiplyTransform(mat2, MatrixOrder.Prepend);
                                            mat2.Dispose();
                                            break;

                                        case PDFPageRotation.Rotate180Degrees:
                                            // Mirrors x and moves the result back by the rect
                                            // width. Together with the upward PDF y axis, the net
                                            // effect is a half turn.
                                            grxForm.TranslateTransform((float)rectWidth, 0, MatrixOrder.Prepend);
                                            Matrix mat3 = new Matrix(-1, 0, 0, 1, 0, 0);
                                            grxForm.MultiplyTransform(mat3, MatrixOrder.Prepend);
                                            mat3.Dispose();
                                            break;

                                        case PDFPageRotation.Rotate0Degrees:
                                            {
                                                // Flips y and moves it down by the rect height,
                                                // turning PDF's bottom-up y into the bitmap's
                                                // top-down y.
                                                grxForm.TranslateTransform(0, (float)rectHeight, MatrixOrder.Prepend);
                                                Matrix mat4 = new Matrix(1, 0, 0, -1, 0, 0);
                                                grxForm.MultiplyTransform(mat4, MatrixOrder.Prepend);
                                                mat4.Dispose();
                                            }
                                            break;
                                    }

                                    // Stretches tokens built for appearanceWidth by
                                    // appearanceHeight onto the current /Rect. For example, tokens
                                    // built at 100 points wide drawn into a 150 point rect scale
                                    // by 1.5 on x.
                                    grxForm.ScaleTransform((float)(rectWidth / this.appearanceWidth), (float)(rectHeight / this.appearanceHeight), MatrixOrder.Prepend);
                                    processorAP.Render(grxForm, 0, 0, rectWidth, rectHeight);
                                    grxForm.Dispose();

                                    this.bitmapBuffer = newBuffer;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without an appearance stream, the existing bitmap is disposed.
                    if (this.bitmapBuffer != null)
                    {
                        this.bitmapBuffer.Dispose();
                    }
                }

                processorAP.Dispose();
            }
        }

        /// <summary>
        /// Stretches the cached bitmap into displaySize at the given page offset. Drawing errors
        /// are swallowed, so a failed paint leaves only this annotation undrawn.
        /// </summary>
        internal void DrawContent(Graphics graphics, int offsetX, int offsetY)
        {
            if (this.visible && this.bitmapBuffer != null && this.bitmapBuffer.GetBitmap() != null && this.annotation.IsVisible())
            {
                try
                {
                    graphics.DrawImage(this.bitmapBuffer.GetBitmap(), offsetX + this.displayLocation.X, offsetY + this.displayLocation.Y, this.displaySize.Width, this.displaySize.Height);

                    // A drop-down list field also gets a button drawn over the right end of its
                    // widget.
                    if (Annotation is PDFFieldWidget)
                    {
                        PDFFieldWidget widget = Annotation as PDFFieldWidget;
                        if (widget.Field.Type == PDFFieldType.DropDownList)
                        {
                            graphics.SmoothingMode = SmoothingMode.AntiAlias;
                            float w = this.displaySize.Width;
                            float h = this.displaySize.Height;

                            float margin = 0;
                            // The button is half the widget height wide and sits flush with the
                            // right edge. For example, with h = 20 it is 10 px wide. The arrow
                            // runs from a quarter to three quarters of that width at height h/3,
                            // with its tip in the middle at 2h/3.
                            float buttonLeft = (offsetX + this.displayLocation.X) + w - (h / 2) - margin;
                            float buttonWidth = h / 2;

                            graphics.FillRectangle(SystemBrushes.Control, buttonLeft, (offsetY + this.displayLocation.Y) + margin, buttonWidth, h - (2 * margin));
                            PointF[] points = new PointF[] {
                                new PointF(buttonLeft + (buttonWidth / 4), (offsetY + this.displayLocation.Y) + (h / 3)),
                                new PointF(buttonLeft + ((buttonWidth * 3) / 4), (offsetY + this.displayLocation.Y) + (h / 3)),
                                new PointF(buttonLeft + (buttonWidth / 2), (offsetY + this.displayLocation.Y) + ((h * 2) / 3)) };
                            graphics.FillPolygon(SystemBrushes.ControlText, points);
                        }
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Fills the display rectangle with a solid color, obeying both visibility checks.
        /// </summary>
        internal void FillBody(Graphics graphics, int offsetX, int offsetY, Color color)
        {
            if (this.visible && this.annotation.IsVisible())
            {
                using (SolidBrush br = new SolidBrush(color))
                {
                    graphics.FillRectangle(br, offsetX + this.displayLocation.X, offsetY + this.displayLocation.Y, this.displaySize.Width, this.displaySize.Height);
                }
            }
        }

        /// <summary>
        /// Draws a one-pixel outline on the display rectangle. GDI+ DrawRectangle covers width + 1
        /// pixels, so the outline reaches one pixel past displaySize.
        /// </summary>
        internal void DrawOutline(Graphics graphics, int offsetX, int offsetY, Color color)
        {
            if (this.visible && this.annotation.IsVisible())
            {
                using (Pen pen = new Pen(color, 1))
                {
                    graphics.DrawRectangle(pen, offsetX + this.displayLocation.X, offsetY + this.displayLocation.Y, this.displaySize.Width, this.displaySize.Height);
                }
            }
        }

        /// <summary>
        /// Draws two dashed rectangles, the second inset by 1 px on every side. Line and measure
        /// annotations get none.
        /// </summary>
        internal void DrawDashedFrame(Graphics graphics, int offsetX, int offsetY)
        {
            if (this.visible && this.annotation.Type != PDFAnnotationType.Measure &&
                this.annotation.Type != PDFAnnotationType.Line && this.annotation.IsVisible())
            {
                using (Pen pen = new Pen(Color.Black, 1))
                {
                    pen.DashStyle = DashStyle.Dash;
                    graphics.DrawRectangle(pen, offsetX + this.displayLocation.X, offsetY + this.displayLocation.Y, this.displaySize.Width, this.displaySize.Height);
                    graphics.DrawRectangle(pen, offsetX + this.displayLocation.X + 1, offsetY + this.displayLocation.Y + 1, this.displaySize.Width - 2, this.displaySize.Height - 2);
                }
            }
        }

        /// <summary>
        /// Draws selection handles only for a selected and visible annotation. Lines and measures
        /// get squares on their two endpoints; every other type gets handles around its display
        /// rectangle.
        /// </summary>
        internal void DrawMeasurement(Graphics graphics, int offsetX, int offsetY)
        {
            if (this.annotation.IsSelected() && this.visible && this.annotation.IsVisible())
            {
                if (this.annotation.Type == PDFAnnotationType.Measure ||
                    this.annotation.Type == PDFAnnotationType.Line)
                {
                    PDFMeasureAnnotation pdfmeasureAnnotation = this.annotation as PDFMeasureAnnotation;
                    double[] drawLine = null;
                    // Endpoints come from the /L entry when it is an array. Otherwise they are
                    // computed from the measure annotation's line direction.
                    PDFArray array = this.annotation.GetAnnotationDictionary()["/L"] as PDFArray;
                    if (array != null)
                    {
                        drawLine = array.ToDoubleArray();
                    }
                    else
                    {
                        drawLine = pdfmeasureAnnotation.GetLinePointsForDirection(pdfmeasureAnnotation.LineDirection);
                    }

                    double x1 = drawLine[0];
                    double y1 = drawLine[1];
                    double x2 = drawLine[2];
                    double y2 = drawLine[3];

                    Point point1 = this.pageRenderer.ToDisplayPoint(new PDFPoint(x1, y1));
                    Point point2 = this.pageRenderer.ToDisplayPoint(new PDFPoint(x2, y2));

                    // Each endpoint marker is an 8 by 8 black square centred on the converted
                    // point.
                    graphics.FillRectangle(Brushes.Black, point1.X - 4, point1.Y - 4, 8, 8);
                    graphics.FillRectangle(Brushes.Black, point2.X - 4, point2.Y - 4, 8, 8);
                }
                else
                {
                    RectangleF drawRectangle = new RectangleF(offsetX + this.displayLocation.X, offsetY + this.displayLocation.Y, this.displaySize.Width, this.displaySize.Height);
                    HandleHelper.DrawHandles(graphics, drawRectangle);
                }
            }
        }

        /// <summary>
        /// Applies a drag of dx, dy pixels. The delta is first converted to a PDF size for
        /// operations that change PDF geometry. When commit is true, the result is stored as the
        /// annotation's rectangle. When it is false, only the raw /Rect is rewritten for a live
        /// preview.
        /// </summary>
        internal void ResizeBy(AnnotationEditOperation operation, int dx, int dy, bool commit)
        {
            PDFPoint pdfpoint0 = null;
            PDFPoint pdfpoint1 = null;

            PDFSize size = this.pageRenderer.ToPdfSize(new Size(dx, dy));

            // Lines and measures are edited through their two endpoints instead of a rectangle,
            // and the method returns before the rectangle code runs.
            if (this.annotation.Type == PDFAnnotationType.Line ||
                this.annotation.Type == PDFAnnotationType.Measure)
            {
                PDFLineAnnotation pdflineAnnotation = null;
                PDFMeasureAnnotation pdfmeasureAnnotation = null;

                if (this.annotation.Type == PDFAnnotationType.Line)
                {
                    pdflineAnnotation = this.annotation as PDFLineAnnotation;
                    pdfpoint0 = pdflineAnnotation.StartPoint;
                    pdfpoint1 = pdflineAnnotation.EndPoint;
                }
                if (this.annotation.Type == PDFAnnotationType.Measure)
                {
                    pdfmeasureAnnotation = this.annotation as PDFMeasureAnnotation;
                    pdfpoint0 = pdfmeasureAnnotation.StartPoint;
                    pdfpoint1 = pdfmeasureAnnotation.EndPoint;
                }

                switch (operation)
                {
                    // ResizeBottomRight moves only the end point, ResizeTopLeft moves only the
                    // start point, and Translate moves both by the same PDF delta.
                    case AnnotationEditOperation.ResizeBottomRight:
                        pdfpoint1.X = pdfpoint1.X + size.Width;
                        pdfpoint1.Y = pdfpoint1.Y + size.Height;
                        break;

                    case AnnotationEditOperation.Translate:
                        pdfpoint0.X = pdfpoint0.X + size.Width;
                        pdfpoint0.Y = pdfpoint0.Y + size.Height;
                        pdfpoint1.X = pdfpoint1.X + size.Width;
                        pdfpoint1.Y = pdfpoint1.Y + size.Height;
                        break;

                    case AnnotationEditOperation.ResizeTopLeft:
                        pdfpoint0.X = pdfpoint0.X + size.Width;
                        pdfpoint0.Y = pdfpoint0.Y + size.Height;
                        break;

                    case AnnotationEditOperation.ResizeLeft:
                        break;
                }

                if (annotation.Type == PDFAnnotationType.Line)
                {
                    // Line points are written on every call, but measure points are written only
                    // when the edit is committed.
                    pdflineAnnotation.SetLinePoints(pdfpoint0, pdfpoint1);
                }
                if (annotation.Type == PDFAnnotationType.Measure)
                {
                    if (commit)
                    {
                        pdfmeasureAnnotation.SetLinePoints(pdfpoint0, pdfpoint1);
                    }
                }

                return;
            }

            switch (operation)
            {
                // With no operation, the method returns before any rectangle is recomputed or
                // written.
                case AnnotationEditOperation.None:
                    return;

                case AnnotationEditOperation.Translate:
                    {
                        // Polygon and polyline types also move their vertices by the PDF delta,
                        // because those are not derived from the rectangle alone.
                        if (this.annotation.Type == PDFAnnotationType.Polygon ||
                            this.annotation.Type == PDFAnnotationType.PolyLine ||
                            this.annotation.Type == PDFAnnotationType.PolyMeasure)
                        {
                            this.annotation.ApplyEditOperation(operation, size.Width, size.Height);
                        }

                        this.displayLocation.X += dx;
                        this.displayLocation.Y += dy;

                        this.modified = false;
                    }
                    break;

                // Dragging a left or top edge shifts the location and shrinks the size by the same
                // amount, so the opposite edge stays put. For example, ResizeLeft with dx = -10
                // moves X left by 10 and widens the rect by 10.
                case AnnotationEditOperation.ResizeLeft:
                    this.displayLocation.X += dx;
                    this.displaySize.Width -= dx;
                    this.modified = true;
                    break;

                case AnnotationEditOperation.ResizeTopLeft:
                    this.displayLocation.X += dx;
                    this.displaySize.Width -= dx;
                    this.displayLocation.Y += dy;
                    this.displaySize.Height -= dy;
                    this.modified = true;
                    break;

                case AnnotationEditOperation.ResizeTop:
                    this.displayLocation.Y += dy;
                    this.displaySize.Height -= dy;
                    this.modified = true;
                    break;

                case AnnotationEditOperation.ResizeTopRight:
                    this.displaySize.Width += dx;
                    this.displayLocation.Y += dy;
                    this.displaySize.Height -= dy;
                    this.modified = true;
                    break;

                case AnnotationEditOperation.ResizeRight:
                    this.displaySize.Width += dx;
                    this.modified = true;
                    break;
                
                case AnnotationEditOperation.ResizeBottomRight:
                    this.displaySize.Width += dx;
                    this.displaySize.Height += dy;
                    this.modified = true;
                    break;

                case AnnotationEditOperation.ResizeBottom:
                    this.displaySize.Height += dy;
                    this.modified = true;
                    break;

                case AnnotationEditOperation.ResizeBottomLeft:
                    this.displaySize.Height += dy;
                    this.displayLocation.X += dx;
                    this.displaySize.Width -= dx;
                    this.modified = true;
                    break;
            }

            // Adds the view origin to the display rectangle's corners and converts them to page
            // points. These two corners define the new PDF rectangle.
            Point startPoint2 = this.pageRenderer.GetViewLocation();
            Point newStartPoint2 = new Point(startPoint2.X + this.displayLocation.X, this.pageRenderer.GetViewLocation().Y + this.displayLocation.Y);

            Point endPoint2 = this.pageRenderer.GetViewLocation();
            Point newEndPoint2 = new Point(endPoint2.X + this.displayLocation.X + this.displaySize.Width, this.pageRenderer.GetViewLocation().Y + this.displayLocation.Y + this.displaySize.Height);

            pdfpoint0 = this.pageRenderer.ToPdfPoint(newStartPoint2);
            pdfpoint1 = this.pageRenderer.ToPdfPoint(newEndPoint2);

            GARSALIX.Components.EvmeLix.Graphics.PDFRectangle rect2 = new GARSALIX.Components.EvmeLix.Graphics.PDFRectangle(pdfpoint0, pdfpoint1);

            if (commit)
            {
                // A commit goes through the PDFRectangle property.
                this.annotation.PDFRectangle = rect2;
            }
            else
            {
                if (this.annotation.Type != PDFAnnotationType.Line)
                {
                    // During a drag, the /Rect array is replaced directly without committing the
                    // rectangle.
                    this.annotation.GetAnnotationDictionary()["/Rect"] = rect2.RawRectArray;
                }
            }
        }

        #endregion // Internal Methods

        #region IDisposable Members

        /// <summary>
        /// Releases the bitmap and every token. The list is emptied afterwards, so a later
        /// RenderAppearance call would parse the stream again.
        /// </summary>
        public void Dispose()
        {
            if (this.bitmapBuffer != null)
            {
                this.bitmapBuffer.Dispose();
            }
            for (int i = 0; i < this.tokens.Count; i++)
            {
                this.tokens[i].Dispose();
            }
            this.tokens.Clear();
        }

        #endregion // IDisposable Members
    }
}
