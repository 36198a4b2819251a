/*
 * Builds a PDF content stream for a graphics container. Each drawing call first checks that it has
 * a pen or brush with a colour. It then lets the current StrokeStyle write the stroke and fill
 * settings, appends path or text operators through ContentOperators, and ends with a paint
 * operator. The bytes collect in the MemoryStream of contentObject. SetBoundingBox keeps a
 * clip-rectangle prefix in front of them, and StreamOffset marks where the drawing content starts.
 * Fonts and form XObjects are registered under /Resources of the container's cos object, which is
 * created on first use. DrawBarcode flips y while the barcode draws itself back through this
 * writer, and the topDown flag passes that flip on to text writing.
 */
using System.Collections.Generic;
using PdfUtilities;
using System.IO;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Graphics.Barcodes;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using PdfForms;

namespace Annotations.Handles
{
    /// <summary>
    /// Content stays in memory until the owner reads it through GetContentObject or ToString.
    /// </summary>
    internal class ContentWriter
    {
        /// <summary>
        /// Owner of the /Resources dictionary that RenderText and DrawFormXObjectTransformed fill
        /// in, and passed to the style methods that write settings.
        /// </summary>
        protected PDFGraphicsContainer GraphicsContainer;

        /// <summary>
        /// Byte position in the stream where drawing content begins, just after the clip-rectangle
        /// prefix that SetBoundingBox writes. It is 0 when there is no prefix.
        /// </summary>
        protected long StreamOffset;

        /// <summary>
        /// Four numbers, set by SetBoundingBox or taken from /BBox in SetContentObject. DrawBarcode
        /// reads entries 1 and 3, so one of those setters must have run first.
        /// </summary>
        protected double[] BoundingBox;

        private PDFCosObject contentObject;

        /// <summary>
        /// Never empty after construction or Reset: a default StrokeStyle always sits at the
        /// bottom, so the Peek in CurrentState has something to return.
        /// </summary>
        private Stack<StrokeStyle> stateStack;

        /// <summary>
        /// Set while a barcode draws: its y grows downward from the top of the box.
        /// </summary>
        private bool topDown;

        internal ContentWriter(PDFGraphicsContainer graphicsContainer)
        {
            this.GraphicsContainer = graphicsContainer;
            this.stateStack = new Stack<StrokeStyle>();
            // Pushed so that CurrentState works before any state is added.
            this.stateStack.Push(new StrokeStyle());
            this.contentObject = new PDFCosObject();
            this.contentObject.InternalStream = new MemoryStream();
        }

        /// <summary>
        /// Replaces the clip prefix and keeps the drawing content. Everything from StreamOffset on
        /// is copied out, the stream is rebuilt as the new clip followed by that copy, and
        /// StreamOffset moves to the end of the new clip. On a second call the old clip, which lies
        /// before StreamOffset, is dropped, so the clips never pile up.
        /// </summary>
        internal virtual void SetBoundingBox(double[] boundingBox)
        {
            this.BoundingBox = boundingBox;
            byte[] array = null;
            if (this.GetContentObject().InternalStream != null)
            {
                // Only the bytes after the old clip are read; the old clip itself is discarded.
                this.GetContentObject().InternalStream.Position = this.StreamOffset;
                array = new byte[this.GetContentObject().InternalStream.Length - this.StreamOffset];
                this.GetContentObject().InternalStream.Read(array, 0, array.Length);
                this.GetContentObject().InternalStream.Dispose();
            }
            this.GetContentObject().InternalStream = new MemoryStream();
            ContentOperators.WriteClipRectangle(this.GetContentObject().InternalStream, this.BoundingBox[0], this.BoundingBox[1], this.BoundingBox[2], this.BoundingBox[3], 0);
            // Recorded before the saved content is written back, so the offset points at the start
            // of the drawing content rather than at the end of the stream.
            this.StreamOffset = this.GetContentObject().InternalStream.Position;
            if (array != null)
            {
                this.GetContentObject().InternalStream.Write(array, 0, array.Length);
            }
            array = null;
        }

        internal PDFCosObject GetContentObject()
        {
            return this.contentObject;
        }

        /// <summary>
        /// Swaps in another content object and resets the offset to 0, treating all of its stream
        /// as drawing content. BoundingBox is updated only when the new object has a /BBox array;
        /// otherwise the previous box stays.
        /// </summary>
        internal void SetContentObject(PDFCosObject value)
        {
            this.contentObject = value;
            this.StreamOffset = 0L;
            if (this.contentObject != null)
            {
                PDFArray boundingBoxArray = (this.contentObject.Dictionary["/BBox"] as PDFArray);
                if (boundingBoxArray != null)
                {
                    this.BoundingBox = boundingBoxArray.ToDoubleArray();
                }
            }
        }

        internal StrokeStyle CurrentState()
        {
            return this.stateStack.Peek();
        }

        /// <summary>
        /// Empties the stream and the style stack, for example to write an appearance again.
        /// </summary>
        internal void Reset()
        {
            // The new stream holds raw operators, so a /Filter left over from earlier content
            // would no longer describe it.
            this.contentObject.Dictionary.RemoveEntry("/Filter");
            if (this.contentObject.InternalStream != null)
            {
                this.contentObject.InternalStream.Dispose();
                this.contentObject.InternalStream = null;
            }
            this.contentObject.InternalStream = new MemoryStream();
            this.StreamOffset = 0L;
            this.stateStack.Clear();
            // Restores the single default style, as in the constructor, so later drawing writes
            // its settings again from a known state.
            this.stateStack.Push(new StrokeStyle());
        }

        /// <summary>
        /// Writes q; the settings in force stay as they are (nothing is written again for them).
        /// </summary>
        internal void SaveState()
        {
            ContentOperators.WriteOperator(this.contentObject.InternalStream, "q");
        }

        /// <summary>
        /// Does nothing when the pen or its colour is null; otherwise the settings are applied,
        /// then one line segment is written and stroked.
        /// </summary>
        internal void DrawLine(StrokePen pen, double x1, double y1, double x2, double y2)
        {
            if (pen == null || pen.Color == null)
            {
                return;
            }
            this.CurrentState().ApplyStrokeSettings(this.contentObject.InternalStream, pen, this.GraphicsContainer);
            ContentOperators.AppendLine(this.contentObject.InternalStream, x1, y1, x2, y2);
            ContentOperators.Stroke(this.contentObject.InternalStream);
        }

        /// <summary>
        /// Strokes the arc of the ellipse in the box from startAngle over sweepAngle (degrees,
        /// counter-clockwise), as Bezier pieces of at most 90 degrees.
        /// </summary>
        internal void DrawArc(StrokePen pen, double x, double y, double width, double height, double startAngle, double sweepAngle)
        {
            // A zero sweep returns here, because it would give zero pieces and a division by zero
            // when computing step.
            if (pen == null || pen.Color == null || sweepAngle == 0.0)
            {
                return;
            }
            this.CurrentState().ApplyStrokeSettings(this.contentObject.InternalStream, pen, this.GraphicsContainer);
            double rx = width / 2.0, ry = height / 2.0, cx = x + rx, cy = y + ry;
            // Example: a sweep of 180 gives 2 pieces of 90 degrees; a sweep of 100 gives 2 pieces
            // of 50; a sweep of -45 gives 1 piece of -45.
            int pieces = (int)System.Math.Ceiling(System.Math.Abs(sweepAngle) / 90.0);
            double step = sweepAngle / pieces * System.Math.PI / 180.0;
            double angle = startAngle * System.Math.PI / 180.0;
            // Control-point distance for a Bezier piece on a unit circle. For a 90-degree step, k
            // = 4/3 * tan(22.5°) ≈ 0.5523. A negative step makes k negative, so the control points
            // follow the clockwise direction.
            double k = 4.0 / 3.0 * System.Math.Tan(step / 4.0);
            ContentOperators.MoveTo(this.contentObject.InternalStream, cx + rx * System.Math.Cos(angle), cy + ry * System.Math.Sin(angle));
            for (int i = 0; i < pieces; i++, angle += step)
            {
                double end = angle + step;
                // The first control point leaves the start point along its tangent (-sin, cos)
                // scaled by k. The second reaches the end point against the tangent at end. Both
                // are then stretched by rx and ry to fit the ellipse.
                ContentOperators.AppendCurve(this.contentObject.InternalStream,
                    cx + rx * (System.Math.Cos(angle) - k * System.Math.Sin(angle)), cy + ry * (System.Math.Sin(angle) + k * System.Math.Cos(angle)),
                    cx + rx * (System.Math.Cos(end) + k * System.Math.Sin(end)), cy + ry * (System.Math.Sin(end) - k * System.Math.Cos(end)),
                    cx + rx * System.Math.Cos(end), cy + ry * System.Math.Sin(end), 0);
            }
            ContentOperators.Stroke(this.contentObject.InternalStream);
        }

        /// <summary>
        /// Writes a plain rectangle path. DrawRectangle, by contrast, goes through PaintRectangle
        /// with radius 0.
        /// </summary>
        internal void StrokeRectangle(StrokePen pen, double x, double y, double width, double height)
        {
            if (pen == null)
            {
                return;
            }
            if (pen.Color == null)
            {
                return;
            }
            this.CurrentState().ApplyStrokeSettings(this.contentObject.InternalStream, pen, this.GraphicsContainer);
            ContentOperators.AppendRectangle(this.contentObject.InternalStream, x, y, width, height);
            ContentOperators.Stroke(this.contentObject.InternalStream);
        }

        internal void DrawRectangle(StrokePen pen, double x, double y, double width, double height)
        {
            this.PaintRectangle(pen, null, x, y, width, height, 0.0);
        }

        internal void FillRectangle(ColorHolder brush, double x, double y, double width, double height)
        {
            this.PaintRectangle(null, brush, x, y, width, height, 0.0);
        }

        /// <summary>
        /// Picks the paint operator from what is present: pen and brush fill and stroke, a pen
        /// alone strokes, and a brush alone fills. Both settings calls are made even when one of
        /// the two is null.
        /// </summary>
        internal void PaintRectangle(StrokePen pen, ColorHolder brush, double x, double y, double width, double height, double radius)
        {
            if ((pen == null || pen.Color == null) && (brush == null || brush.Color == null))
            {
                return;
            }
            this.CurrentState().ApplyStrokeSettings(this.contentObject.InternalStream, pen, this.GraphicsContainer);
            this.CurrentState().ApplyFillSettings(this.contentObject.InternalStream, brush, this.GraphicsContainer);
            ContentOperators.AppendRoundedRectangle(this.contentObject.InternalStream, x, y, width, height, radius);
            if (pen != null && pen.Color != null && brush != null && brush.Color != null)
            {
                ContentOperators.FillAndStroke(this.contentObject.InternalStream);
                return;
            }
            if (pen != null && pen.Color != null)
            {
                ContentOperators.Stroke(this.contentObject.InternalStream);
                return;
            }
            ContentOperators.Fill(this.contentObject.InternalStream);
        }

        /// <summary>
        /// A null points array throws even when there is nothing to paint, because that check runs
        /// first.
        /// </summary>
        internal void PaintPolygon(StrokePen pen, ColorHolder brush, PDFPoint[] points, Pair fillMode)
        {
            if (points == null)
            {
                throw new System.ArgumentNullException("points", "points array cannot be null");
            }
            if ((pen == null || pen.Color == null) && (brush == null || brush.Color == null))
            {
                return;
            }
            this.CurrentState().ApplyStrokeSettings(this.contentObject.InternalStream, pen, this.GraphicsContainer);
            this.CurrentState().ApplyFillSettings(this.contentObject.InternalStream, brush, this.GraphicsContainer);
            // Flattens the points to x,y pairs: three points become [x0, y0, x1, y1, x2, y2].
            double[] array = new double[points.Length * 2];
            for (int i = 0; i < points.Length; i++)
            {
                array[2 * i] = points[i].X;
                array[2 * i + 1] = points[i].Y;
            }
            ContentOperators.AppendPolygon(this.contentObject.InternalStream, array);
            if (pen != null && pen.Color != null && brush != null && brush.Color != null)
            {
                // Pair.Beta chooses the plain fill operators; any other fillMode chooses the
                // alternate ones, both with and without stroking.
                if (fillMode == Pair.Beta)
                {
                    ContentOperators.FillAndStroke(this.contentObject.InternalStream);
                    return;
                }
                ContentOperators.FillAndStrokeAlternate(this.contentObject.InternalStream);
                return;
            }
            else
            {
                if (pen != null && pen.Color != null)
                {
                    ContentOperators.Stroke(this.contentObject.InternalStream);
                    return;
                }
                if (fillMode == Pair.Beta)
                {
                    ContentOperators.Fill(this.contentObject.InternalStream);
                    return;
                }
                ContentOperators.FillAlternate(this.contentObject.InternalStream);
                return;
            }
        }

        /// <summary>
        /// Same operator choice as PaintRectangle, applied to an ellipse path that ContentOperators
        /// builds with the given angle.
        /// </summary>
        internal void PaintEllipse(StrokePen pen, ColorHolder brush, double x, double y, double width, double height, double angle)
        {
            if ((pen == null || pen.Color == null) && (brush == null || brush.Color == null))
            {
                return;
            }
            this.CurrentState().ApplyStrokeSettings(this.contentObject.InternalStream, pen, this.GraphicsContainer);
            this.CurrentState().ApplyFillSettings(this.contentObject.InternalStream, brush, this.GraphicsContainer);
            ContentOperators.AppendEllipse(this.contentObject.InternalStream, x, y, width, height, angle);
            if (pen != null && pen.Color != null && brush != null && brush.Color != null)
            {
                ContentOperators.FillAndStroke(this.contentObject.InternalStream);
                return;
            }
            if (pen != null && pen.Color != null)
            {
                ContentOperators.Stroke(this.contentObject.InternalStream);
                return;
            }
            ContentOperators.Fill(this.contentObject.InternalStream);
        }

        internal void StrokeEllipse(StrokePen pen, double x, double y, double width, double height)
        {
            this.PaintEllipse(pen, null, x, y, width, height, 0.0);
        }

        internal void FillEllipse(ColorHolder brush, double x, double y, double width, double height)
        {
            this.PaintEllipse(null, brush, x, y, width, height, 0.0);
        }

        /// <summary>
        /// Returns without writing anything when the pen or its colour is null.
        /// </summary>
        internal void StrokeCurve(StrokePen pen, double x1, double y1, double x2, double y2, double x3, double y3)
        {
            if (pen == null)
            {
                return;
            }
            if (pen.Color == null)
            {
                return;
            }
            this.CurrentState().ApplyStrokeSettings(this.contentObject.InternalStream, pen, this.GraphicsContainer);
            ContentOperators.AppendCurve(this.contentObject.InternalStream, x1, y1, x2, y2, x3, y3, 0);
            ContentOperators.Stroke(this.contentObject.InternalStream);
        }

        /// <summary>
        /// The wrappers fill in defaults step by step, with no pen, then angle 0, then left
        /// alignment, and all of them end in RenderText.
        /// </summary>
        internal void DrawText(string text, PDFFontBase font, ColorHolder brush, double x, double y)
        {
            this.DrawStyledText(text, font, null, brush, x, y);
        }

        internal void DrawStyledText(string text, PDFFontBase font, StrokePen pen, ColorHolder brush, double x, double y)
        {
            this.DrawAlignedText(text, font, pen, brush, x, y, 0.0);
        }

        internal void DrawAlignedText(string text, PDFFontBase font, StrokePen pen, ColorHolder brush, double x, double y, double angle)
        {
            this.RenderText(text, font, pen, brush, x, y, angle, TextAlignment.Left);
        }

        /// <summary>
        /// Returns without writing when the font is null or the text is null or empty. Otherwise it
        /// makes sure the font is listed under /Resources /Font, writes the settings, encodes the
        /// text and writes it at the aligned position.
        /// </summary>
        internal void RenderText(string text, PDFFontBase font, StrokePen pen, ColorHolder brush, double x, double y, double angle, TextAlignment alignment)
        {
            if (font == null)
            {
                return;
            }
            if (text == null)
            {
                return;
            }
            if (text == "")
            {
                return;
            }
            PDFDictionary resources = this.GraphicsContainer.GetCosObject().Dictionary.GetDictionary("/Resources", null);
            if (resources == null)
            {
                resources = new PDFDictionary();
                this.GraphicsContainer.GetCosObject().Dictionary.SetDictionary("/Resources", resources);
            }
            PDFDictionary fonts = resources.GetDictionary("/Font", null);
            if (fonts == null)
            {
                fonts = new PDFDictionary();
                resources.SetDictionary("/Font", fonts);
            }
            // Settings are written only when the pen or the brush has a colour. Text with neither
            // is still written, with the render mode that GetRenderMode chooses.
            if ((pen != null && pen.Color != null) || (brush != null && brush.Color != null))
            {
                this.CurrentState().ApplyStrokeSettings(this.contentObject.InternalStream, pen, this.GraphicsContainer);
                this.CurrentState().ApplyFillSettings(this.contentObject.InternalStream, brush, this.GraphicsContainer);
            }
            // Registered before encoding, so the font knows about these characters by the time
            // EncodeText and the resource lookup run.
            font.RegisterText(text);
            font.SetCosObject(this.GraphicsContainer.ResolveFontResource(resources, font.GetCosObject()));
            // When the font reports no resource name, one is stored under /ResName: its /BaseFont
            // text if present, otherwise /Font_ followed by a GUID in 32 uppercase hex digits.
            if (font.GetResourceName() == "")
            {
                string value = System.Guid.NewGuid().ToString("N").ToUpper();
                font.GetCosObject().Dictionary.SetNameEntry("/ResName", font.GetCosObject().Dictionary.GetText("/BaseFont", "/Font_" + value));
            }
            fonts.SetCosObject(font.GetResourceName(), font.GetCosObject());
            int renderMode = TextWrapper.GetRenderMode(pen, brush);
            byte[] array = font.EncodeText(text);
            // x and y are shifted in place for the alignment and angle before they are written.
            TextWrapper.ApplyAlignment(text, font, alignment, ref x, ref y, angle);
            ContentOperators.WriteText(this.contentObject.InternalStream, array, font.GetResourceName(), font.Size, renderMode, x, y, angle, this.topDown);
        }

        internal void DrawFormXObject(FormXObject formXObject, double x, double y, double width, double height)
        {
            this.DrawFormXObjectTransformed(formXObject, x, y, width, height, 0.0, Options.None);
        }

        /// <summary>
        /// Both factors passed to WriteXObject are 1 by default; the Primary flag turns the first
        /// to -1 and the Secondary flag turns the second to -1.
        /// </summary>
        internal void DrawFormXObjectTransformed(FormXObject formXObject, double x, double y, double width, double height, double angle, Options options)
        {
            if (formXObject == null)
            {
                throw new System.ArgumentNullException("formXObject", "formXObject cannot be null");
            }
            // A zero target size is rejected because it would give a zero scale factor below.
            if (width == 0.0)
            {
                throw new System.ArgumentOutOfRangeException("width", "Form XObject width cannot be zero");
            }
            if (height == 0.0)
            {
                throw new System.ArgumentOutOfRangeException("height", "Form XObject height cannot be zero");
            }
            PDFDictionary resources = this.GraphicsContainer.GetCosObject().Dictionary.GetDictionary("/Resources", null);
            if (resources == null)
            {
                resources = new PDFDictionary();
                this.GraphicsContainer.GetCosObject().Dictionary.SetDictionary("/Resources", resources);
            }
            PDFDictionary xObjects = resources.GetDictionary("/XObject", null);
            if (xObjects == null)
            {
                xObjects = new PDFDictionary();
                resources.SetDictionary("/XObject", xObjects);
            }
            // Registered under the form's Name, the same name WriteXObject uses, so a form drawn
            // twice keeps one entry.
            xObjects.SetCosObject(formXObject.Name, formXObject.GetCosObject());
            int num = ((options & Options.Primary) == Options.Primary) ? -1 : 1;
            int num2 = ((options & Options.Secondary) == Options.Secondary) ? -1 : 1;
            // The scale factors are the target size divided by the form's size: a width of 200 for
            // a form 100 wide gives 2.
            ContentOperators.WriteXObject(this.contentObject.InternalStream, formXObject.Name, x, y, width, height, angle, width / formXObject.Width, height / formXObject.Height, num, num2);
        }

        /// <summary>
        /// The barcode renders through this writer after AttachContext, so its drawing lands in the
        /// same stream.
        /// </summary>
        internal void DrawBarcode(PDFBarcode barcode, double left, double top)
        {
            barcode.Left = left;
            barcode.Top = top;
            barcode.AttachContext(this);
            // The barcode lays itself out top down (top is measured from the top of the box), in
            // this bottom-up space: y is flipped over the box while it draws, and back after (the
            // flip is its own inverse). Its text is written upright in the flipped space.
            double flipY = this.BoundingBox[1] + this.BoundingBox[3];
            // Example: with BoundingBox [0, 0, 200, 100], flipY is 100, and a barcode y of 10
            // lands at 90.
            ContentOperators.ConcatMatrix(this.contentObject.InternalStream, 1, 0, 0, -1, 0, flipY);
            // Set only during Render, so RenderText passes true to WriteText just for the
            // barcode's text.
            this.topDown = true;
            barcode.Render();
            this.topDown = false;
            ContentOperators.ConcatMatrix(this.contentObject.InternalStream, 1, 0, 0, -1, 0, flipY);
        }

        /// <summary>
        /// Shows the decoded content as ASCII text.
        /// </summary>
        public override string ToString()
        {
            return System.Text.Encoding.ASCII.GetString(this.contentObject.DecodedStream);
        }
    }
}
