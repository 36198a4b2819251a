/*
 * Keeps a cache of the stroke and fill state already written to a PDF content stream and writes
 * operators only for values that change. ApplyStrokeSettings compares a StrokePen with the cached
 * color, width, cap, join, dash style, dash phase and dash array. It updates each cached value
 * that differs and appends the matching operator through ContentOperators. ApplyFillSettings does
 * the same for a ColorHolder's fill color. Both first register the incoming color space with the
 * PDFGraphicsContainer, so the space carries its PDF object and resource name before an operator
 * refers to it. One instance should follow one stream, since its cache stands for what that stream
 * has already set.
 */
using System;
using PdfUtilities;
using System.IO;
using GARSALIX.Components.EvmeLix;
using GARSALIX.Components.EvmeLix.Graphics;

namespace Annotations.Handles
{
    internal class StrokeStyle
    {
        /// <summary>
        /// These starting values stand for the state before any operator is written, so the first
        /// Apply call emits only settings that differ from them; width 1, butt caps and miter joins
        /// match the PDF initial graphics state.
        /// </summary>
        internal StrokeStyle()
        {
            this.strokeColor = new PDFGrayColor();
            this.fillColor = new PDFGrayColor();
            this.lineWidth = 1.0;
            this.lineCap = LineCap2.Butt;
            this.lineJoin = LineJoin2.Miter;
            this.dashPhase = 0.0;
            this.dashArray = null;
            this.scaleX = this.scaleY = 1.0;
            this.xAxisDirection = PDFXAxisDirection.LeftToRight;
            this.yAxisDirection = PDFYAxisDirection.TopToBottom;
        }

        internal PDFColor GetStrokeColor()
        {
            return this.strokeColor;
        }

        internal void SetStrokeColor(PDFColor color)
        {
            this.strokeColor = color;
        }

        internal PDFColor GetFillColor()
        {
            return this.fillColor;
        }

        internal void SetFillColor(PDFColor color)
        {
            this.fillColor = color;
        }

        internal double LineWidth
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

        internal LineCap2 GetLineCap()
        {
            return this.lineCap;
        }

        internal void SetLineCap(LineCap2 value)
        {
            this.lineCap = value;
        }

        internal LineJoin2 GetLineJoin()
        {
            return this.lineJoin;
        }

        internal void SetLineJoin(LineJoin2 value)
        {
            this.lineJoin = value;
        }

        internal DashStyle2 GetDashStyle()
        {
            return this.dashStyle;
        }

        internal void SetDashStyle(DashStyle2 value)
        {
            this.dashStyle = value;
        }

        internal double GetDashPhase()
        {
            return this.dashPhase;
        }

        internal void SetDashPhase(double value)
        {
            this.dashPhase = value;
        }

        internal double[] GetDashArray()
        {
            return this.dashArray;
        }

        internal void SetDashArray(double[] value)
        {
            this.dashArray = value;
        }

        /// <summary>
        /// Writes nothing when the pen or its color is null. The checks run in a fixed order, and
        /// each emits an operator only when the pen differs from the cache. For example, a pen of
        /// width 2 that follows one of width 1 adds a line-width operator, and repeating the same
        /// pen adds no width, cap, join or style operator.
        /// </summary>
        internal void ApplyStrokeSettings(MemoryStream stream, StrokePen pen, PDFGraphicsContainer container)
        {
            if (pen != null && pen.Color != null)
            {
                string text = null;
                // The container returns the PDF object for the color space and may hand back a
                // resource name through text; the space's Name is replaced only when a name is
                // returned.
                pen.Color.GetColorSpace().SetPdfObject(container.GetColorSpaceObject(pen.Color.GetColorSpace(), out text));
                if (text != null)
                {
                    pen.Color.GetColorSpace().Name = text;
                }
                if (!pen.Color.Equals(this.GetStrokeColor()))
                {
                    // The color-space operator goes before the color value and is written only
                    // when the space itself changed, so a switch between two colors in one space
                    // costs a single operator.
                    if (!pen.Color.GetColorSpace().Equals(this.GetStrokeColor().GetColorSpace()))
                    {
                        ContentOperators.SetStrokeColorSpace(stream, pen.Color);
                    }
                    this.SetStrokeColor((PDFColor)pen.Color.Clone());
                    ContentOperators.SetStrokeColor(stream, this.GetStrokeColor());
                }
                if (pen.Width != this.LineWidth)
                {
                    this.LineWidth = pen.Width;
                    ContentOperators.SetLineWidth(stream, this.LineWidth);
                }
                if (pen.GetLineCap() != this.GetLineCap())
                {
                    this.SetLineCap(pen.GetLineCap());
                    ContentOperators.SetLineCap(stream, this.GetLineCap());
                }
                if (pen.GetLineJoin() != this.GetLineJoin())
                {
                    this.SetLineJoin(pen.GetLineJoin());
                    ContentOperators.SetLineJoin(stream, this.GetLineJoin());
                }
                // A change of dash style writes a preset pattern with phase 0. Solid gives an
                // empty array, Dash gives [3], Dot [1], DashDot [3 3 1 3] and DashDotDot [3 3 1 3
                // 1 3]. Each array lists alternating on and off lengths, and a one-element array
                // such as [3] means equal on and off lengths.
                if (pen.GetDashStyle() != this.GetDashStyle())
                {
                    this.SetDashStyle(pen.GetDashStyle());
                    double[] array = null;
                    switch (this.GetDashStyle())
                    {
                        case DashStyle2.Solid:
                            array = new double[0];
                            break;
                        case DashStyle2.Dash:
                            array = new double[]
                            {
                                3.0
                            };
                            break;
                        case DashStyle2.Dot:
                            array = new double[]
                            {
                                1.0
                            };
                            break;
                        case DashStyle2.DashDot:
                            array = new double[]
                            {
                                3.0,
                                3.0,
                                1.0,
                                3.0
                            };
                            break;
                        case DashStyle2.DashDotDot:
                            array = new double[]
                            {
                                3.0,
                                3.0,
                                1.0,
                                3.0,
                                1.0,
                                3.0
                            };
                            break;
                    }
                    ContentOperators.SetDashPattern(stream, array, 0.0);
                }
                // This check runs after the style block, so an explicit phase or array written
                // here follows the preset pattern in the stream and replaces it in the graphics
                // state. The array test compares references, not contents.
                if (pen.GetDashPhase() != this.GetDashPhase() || pen.GetDashArray() != this.GetDashArray())
                {
                    this.SetDashPhase(pen.GetDashPhase());
                    this.SetDashArray((pen.GetDashArray() != null) ? ((double[])pen.GetDashArray().Clone()) : null);
                    ContentOperators.SetDashPattern(stream, this.GetDashArray(), this.GetDashPhase());
                }
            }
        }

        /// <summary>
        /// Writes nothing when the holder or its color is null. Otherwise it registers the color
        /// space with the container, as ApplyStrokeSettings does, and writes fill operators only
        /// when the color differs from the cached fill color.
        /// </summary>
        internal void ApplyFillSettings(MemoryStream stream, ColorHolder holder, PDFGraphicsContainer container)
        {
            bool flag = holder == null || holder.Color == null;
            if (!flag)
            {
                string text = null;
                holder.Color.GetColorSpace().SetPdfObject(container.GetColorSpaceObject(holder.Color.GetColorSpace(), out text));
                if (text != null)
                {
                    holder.Color.GetColorSpace().Name = text;
                }
                if (!holder.Color.Equals(this.GetFillColor()))
                {
                    if (!holder.Color.GetColorSpace().Equals(this.GetFillColor().GetColorSpace().Type))
                    {
                        ContentOperators.SetFillColorSpace(stream, holder.Color);
                    }
                    this.SetFillColor((PDFColor)holder.Color.Clone());
                    ContentOperators.SetFillColor(stream, this.GetFillColor());
                }
            }
        }

        private PDFXAxisDirection xAxisDirection;

        private PDFYAxisDirection yAxisDirection;

        private double scaleX;

        private double scaleY;

        private PDFColor strokeColor;

        private PDFColor fillColor;

        private double lineWidth;

        private LineCap2 lineCap;

        private LineJoin2 lineJoin;

        /// <summary>
        /// This field has no initializer, so it starts at 0, DashStyle2.Solid, and a Solid pen
        /// writes no style-based dash pattern on first use.
        /// </summary>
        private DashStyle2 dashStyle;

        private double dashPhase;

        private double[] dashArray;
    }
}
