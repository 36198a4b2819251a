/*
 * Extends TextRunExtractor so that extracted text runs carry paint information. HandleOperator
 * updates the top graphics state itself for colour, colour-space, matrix and line-style operators,
 * and passes every other operator to the base class. The colour-space handlers receive the
 * dictionary held in the ImageDesigner context's ChangeMemory. Find then reads the resulting state
 * and attaches a brush and/or pen to each run, depending on the text rendering mode.
 */
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class DriveContext :
		TextRunExtractor
	{
		#region 构造方法

		public DriveContext()
		{ }

		internal DriveContext(GARSALIX.Components.PDF4NET.Graphics.PDFGraphicsState activeManager) : base(activeManager)
		{ }

		#endregion

		/// <summary>
		/// Operators that fail IsValidOperator are ignored, which also protects the operand
		/// indexing below.
		/// </summary>
		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
		{
			if (!IsValidOperator(op, doubleOperands, objectOperands))
			{
				return;
			}
			// Only the colour-space branches use doc, casting context to ImageDesigner to reach
			// its ChangeMemory dictionary. The changes go to the state on top of the stack, so
			// saved states keep their own values.
			ImageDesigner doc = this.context as ImageDesigner;
			PDFGraphicsState state = this.graphicsState.Peek();

			if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
			{
				HandleSetStrokeColorSpace(state, doc.ChangeMemory, objectOperands[0] as PDFCosName);
			}
			else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
			{
				HandleSetFillColorSpace(state, doc.ChangeMemory, objectOperands[0] as PDFCosName);
			}
			else if (op == PDFContentStreamOperatorType.SetStrokeColor || op == PDFContentStreamOperatorType.SetStrokeColorN)
			{
				HandleSetStrokeColor(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetFillColor || op == PDFContentStreamOperatorType.SetFillColorN)
			{
				HandleSetFillColor(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetRgbStroke)
			{
				HandleSetRgbStroke(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetRgbFill)
			{
				HandleSetRgbFill(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetCmykStroke)
			{
				HandleSetCmykStroke(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetCmykFill)
			{
				HandleSetCmykFill(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetGrayStroke)
			{
				HandleSetGrayStroke(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetGrayFill)
			{
				HandleSetGrayFill(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
			{
				HandleConcatenateMatrix(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineWidth)
			{
				HandleSetLineWidth(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineCap)
			{
				HandleSetLineCap(state, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineJoin)
			{
				HandleSetLineJoin(state, doubleOperands);
			}
			else
			{
				// Any operator not handled above, including text operators, is processed by the
				// base extractor.
				base.HandleOperator(op, doubleOperands, objectOperands);
			}
		}

		//handle text
		protected override void Find(PDFTextRun run, PDFGraphicsState state)
		{
			// Fill modes give the run a brush, and stroke modes give it a pen; FillStroke modes
			// give both. Any other mode sets neither. Both a colour space and a colour must be
			// set, so a run drawn before either is set keeps whatever Brush it had.
			if (state.TextRenderingMode == PDFTextRenderingMode.FillText ||
				state.TextRenderingMode == PDFTextRenderingMode.FillAndClipText ||
				state.TextRenderingMode == PDFTextRenderingMode.FillStrokeText ||
				state.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText)
			{
				if (state.FillColorSpace != null && state.FillColor != null)
				{
					if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
					{
						// A Pattern colour space yields a PDFPatternBrush built from the converted
						// colour; any other space yields a plain PDFBrush.
						run.Brush = new PDFPatternBrush(state.FillColorSpace.CleanProject(state.FillColor) as PDFPatternColor);
					}
					else
					{
						run.Brush = new PDFBrush(state.FillColorSpace.CleanProject(state.FillColor));
					}
				}
			}
			if (state.TextRenderingMode == PDFTextRenderingMode.StrokeText ||
				state.TextRenderingMode == PDFTextRenderingMode.StrokeAndClipText ||
				state.TextRenderingMode == PDFTextRenderingMode.FillStrokeText ||
				state.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText)
			{
				if (state.StrokeColorSpace != null && state.StrokeColor != null)
				{
					if (state.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
					{
						run.Pen = new PDFPatternPen(state.StrokeColorSpace.CleanProject(state.StrokeColor) as PDFPatternColor, state.LineWidth);
					}
					else
					{
						run.Pen = new PDFPen(state.StrokeColorSpace.CleanProject(state.StrokeColor), state.LineWidth);
					}
					// The pen copies the current line width, cap and join, so stroked text matches
					// the line style in effect when the run was found.
					run.Pen.LineCap = state.LineCap;
					run.Pen.LineJoin = state.LineJoin;
				}
			}
		}
	}
}
