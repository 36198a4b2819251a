/*
 * Applies content-stream operators to a context treated as a LineSet. Color-space, color, matrix,
 * line width, cap and join operators each go to a matching Handle method together with the top
 * graphics state. Every other operator falls through to QueueHelper's HandleOperator, and any
 * operator that fails IsValidOperator is dropped first. ClearBuilder equips a PDFTextRun with a
 * brush, a pen or both, taken from a graphics state's fill and stroke settings according to its
 * text rendering mode.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// QueueHelper supplies the Handle methods, IsValidOperator, context and the graphicsState
    /// stack used below.
    /// </summary>
    internal class ToolbarInvoker : QueueHelper
    {

        public ToolbarInvoker()
        {

        }

        /// <summary>
        /// Creates a <c>ToolbarInvoker</c> with a given graphics state
        /// </summary>
        /// <param name="graphicsState"></param>
        internal ToolbarInvoker(PDFGraphicsState graphicsState)
            : base(graphicsState)
        {

        }

        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // Invalid operators stop here, before the context or the state is read.
            if (!IsValidOperator(op, doubleOperands, objectOperands))
                return;

            // line is needed only by the two color-space branches, which pass its DisconnectNode
            // to their handlers.
            LineSet line = this.context as LineSet;
            // The top state is read once and shared by every branch below.
            PDFGraphicsState currentState = this.graphicsState.Peek();

            //Colors
            if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
            {
                this.HandleSetStrokeColorSpace(currentState, line.DisconnectNode, objectOperands[0] as PDFCosName);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
            {
                this.HandleSetFillColorSpace(currentState, line.DisconnectNode, objectOperands[0] as PDFCosName);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetStrokeColor ||
                op == PDFContentStreamOperatorType.SetStrokeColorN)
            {
                // SetStrokeColor and SetStrokeColorN share one handler, and the two fill forms
                // below do the same.
                this.HandleSetStrokeColor(currentState, doubleOperands);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetFillColor ||
                op == PDFContentStreamOperatorType.SetFillColorN)
            {
                this.HandleSetFillColor(currentState, doubleOperands);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetRgbStroke)
            {
                this.HandleSetRgbStroke(currentState, doubleOperands);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetRgbFill)
            {
                this.HandleSetRgbFill(currentState, doubleOperands);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetCmykStroke)
            {
                this.HandleSetCmykStroke(currentState, doubleOperands);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetCmykFill)
            {
                this.HandleSetCmykFill(currentState, doubleOperands);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetGrayStroke)
            {
                this.HandleSetGrayStroke(currentState, doubleOperands);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetGrayFill)
            {
                this.HandleSetGrayFill(currentState, doubleOperands);
                return;
            }
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                // Matrix concatenation is handled here, before the base handler is reached.
                this.HandleConcatenateMatrix(currentState, doubleOperands);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetLineWidth)
            {
                this.HandleSetLineWidth(currentState, doubleOperands);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetLineCap)
            {
                this.HandleSetLineCap(currentState, doubleOperands);
                return;
            }
            else if (op == PDFContentStreamOperatorType.SetLineJoin)
            {
                this.HandleSetLineJoin(currentState, doubleOperands);
                return;
            }

            // Reached only by operators that none of the branches above matched.
            base.HandleOperator(op, doubleOperands, objectOperands);

        }


        /// <summary>
        /// Brush and pen are decided separately. Fill-and-stroke modes get both, fill-only modes
        /// get a brush, stroke-only modes get a pen, and any other mode gets neither.
        /// </summary>
        protected override void ClearBuilder(PDFTextRun run, PDFGraphicsState currentState)
        {
            if (currentState.TextRenderingMode == PDFTextRenderingMode.FillText
                || currentState.TextRenderingMode == PDFTextRenderingMode.FillAndClipText
                || currentState.TextRenderingMode == PDFTextRenderingMode.FillStrokeText
                || currentState.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText) //with this mode a brush is required
            {
                // When the fill color space or fill color is null, run.Brush keeps whatever value
                // it already had.
                if (currentState.FillColorSpace != null)
                {
                    if (currentState.FillColor != null)
                    {
                        // A Pattern color space needs a PDFPatternBrush built from the converted
                        // color cast to PDFPatternColor. Other spaces use a plain PDFBrush.
                        if (currentState.FillColorSpace.Type == PDFColorSpaceType.Pattern)
                            run.Brush = new PDFPatternBrush(currentState.FillColorSpace.ChangeForm(currentState.FillColor) as PDFPatternColor);
                        else
                            run.Brush = new PDFBrush(currentState.FillColorSpace.ChangeForm(currentState.FillColor));
                    }
                }
            }

            if (currentState.TextRenderingMode == PDFTextRenderingMode.StrokeText
                || currentState.TextRenderingMode == PDFTextRenderingMode.StrokeAndClipText
                || currentState.TextRenderingMode == PDFTextRenderingMode.FillStrokeText
                || currentState.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText) //with this mode a pen is required
            {
                // The stroke side makes the same null checks. A missing stroke color space or
                // color leaves run.Pen unchanged and skips the cap and join assignments.
                if (currentState.StrokeColorSpace != null)
                {
                    if (currentState.StrokeColor != null)
                    {
                        // Both pen kinds take their width from the state's LineWidth.
                        if (currentState.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
                            run.Pen = new PDFPatternPen(currentState.StrokeColorSpace.ChangeForm(currentState.StrokeColor) as PDFPatternColor, currentState.LineWidth);
                        else
                            run.Pen = new PDFPen(currentState.StrokeColorSpace.ChangeForm(currentState.StrokeColor), currentState.LineWidth);
                        // Cap and join are copied from the state after the pen is built, for
                        // pattern pens and plain pens alike.
                        run.Pen.LineCap = currentState.LineCap;
                        run.Pen.LineJoin = currentState.LineJoin;
                    }
                }
            }

        }
    }
}
