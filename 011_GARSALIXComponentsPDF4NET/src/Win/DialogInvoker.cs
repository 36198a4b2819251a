/*
 * Handles color, color-space, matrix and line-style operators from a content stream by writing
 * their operands into the graphics state at the top of the inherited stack. Every other valid
 * operator goes to the base handler. PublishAspect takes a text run and a graphics state and turns
 * that state's fill and stroke settings into the run's Brush and Pen. The color-space operators
 * also need the inherited context to be a StoreOptions, because they pass along its SelectVector.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using System;
	using System.Collections.Generic;
	using System.Resources;
	using GARSALIX.Components.PDF4NET.Content;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Graphics.Operators;
	using GARSALIX.Components.PDF4NET.Graphics.Text;
	internal class DialogInvoker : TextFileToken
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DialogInvoker() : base()
		{
			// Empty
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="graphicsState">Current Graphics State</param>
		internal DialogInvoker(PDFGraphicsState graphicsState) : base(graphicsState)
		{
			// Empty
		}

		#region Object Overrides

		/// <summary>
		/// Handles an Operator
		/// </summary>
		/// <param name="op">Operator</param>
		/// <param name="doubleOperands">Double Operand Values</param>
		/// <param name="objectOperands">Object Operand Values</param>
		public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
		{
			// An operator that fails validation is dropped silently and is not passed to the base
			// handler either.
			if (!this.IsValidOperator(op, doubleOperands, objectOperands))
			{
				return;
			}
			// The as-cast yields null when the context is not a StoreOptions; the two color-space
			// branches read SelectVector from it, so they need that type.
			StoreOptions content = this.context as StoreOptions;
			// Each handler below changes this top state in place rather than pushing a new one, so
			// the changes last until the state is popped.
			PDFGraphicsState gs = this.graphicsState.Peek();
			if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
			{
				// A first operand that is not a name becomes null through the as-cast and is
				// passed on as null.
				this.HandleSetStrokeColorSpace(gs, content.SelectVector, objectOperands[0] as PDFCosName);					
			}
			else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
			{
				this.HandleSetFillColorSpace(gs, content.SelectVector, objectOperands[0] as PDFCosName);					
			}
			else if (op == PDFContentStreamOperatorType.SetStrokeColor || op == PDFContentStreamOperatorType.SetStrokeColorN)
			{
				// The plain and N forms share one handler, which receives only the numeric
				// operands; the object operands are not passed to it.
				this.HandleSetStrokeColor(gs, doubleOperands);				
			}
			else if (op == PDFContentStreamOperatorType.SetFillColor || op == PDFContentStreamOperatorType.SetFillColorN)
			{
				HandleSetFillColor(gs, doubleOperands);				
			}
			else if (op == PDFContentStreamOperatorType.SetRgbStroke)
			{
				this.HandleSetRgbStroke(gs, doubleOperands);				
			}
			else if (op == PDFContentStreamOperatorType.SetRgbFill)
			{
				this.HandleSetRgbFill(gs, doubleOperands);				
			}
			else if (op == PDFContentStreamOperatorType.SetCmykStroke)
			{
				this.HandleSetCmykStroke(gs, doubleOperands);				
			}
			else if (op == PDFContentStreamOperatorType.SetCmykFill)
			{
				this.HandleSetCmykFill(gs, doubleOperands);				
			}
			else if (op == PDFContentStreamOperatorType.SetGrayStroke)
			{
				this.HandleSetGrayStroke(gs, doubleOperands);				
			}
			else if (op == PDFContentStreamOperatorType.SetGrayFill)
			{
				this.HandleSetGrayFill(gs, doubleOperands);				
			}
			else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
			{
				this.HandleConcatenateMatrix(gs, doubleOperands);				
			}
			else if (op == PDFContentStreamOperatorType.SetLineWidth)
			{
				this.HandleSetLineWidth(gs, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineCap)
			{
				this.HandleSetLineCap(gs, doubleOperands);
			}
			else if (op == PDFContentStreamOperatorType.SetLineJoin)
			{
				this.HandleSetLineJoin(gs, doubleOperands);
			}
			else
			{
				// All other operators fall through to the base class, including the text
				// operators.
				base.HandleOperator(op, doubleOperands, objectOperands);
			}
		}

		/// <summary>
		/// Applies the fill and stroke settings of the graphics state to a text run
		/// </summary>
		/// <param name="parentText">Text Block</param>
		/// <param name="gs">Current Graphics State</param>
		protected override void PublishAspect(PDFTextRun parentText, PDFGraphicsState gs)
		{
			// Only the four rendering modes that fill text assign a Brush; a mode that passes
			// neither this check nor the stroke check leaves both Brush and Pen untouched.
			if (gs.TextRenderingMode == PDFTextRenderingMode.FillText || gs.TextRenderingMode == PDFTextRenderingMode.FillAndClipText || gs.TextRenderingMode == PDFTextRenderingMode.FillStrokeText || gs.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText)
			{
				if (gs.FillColorSpace != null)
				{
					// If the color space or the color is missing, the run keeps whatever Brush it
					// already had.
					if (gs.FillColor != null)
					{						
						// For a pattern space the converted color is cast to PDFPatternColor for a
						// pattern brush; every other space yields a plain PDFBrush.
						if (gs.FillColorSpace.Type == PDFColorSpaceType.Pattern)
						{
							parentText.Brush = new PDFPatternBrush(gs.FillColorSpace.ReplaceProject(gs.FillColor) as PDFPatternColor);
						}
						else
						{
							parentText.Brush = new PDFBrush(gs.FillColorSpace.ReplaceProject(gs.FillColor));
						}
					}
				}
			}
			// The two fill-and-stroke modes pass both checks, so such a run gets both a Brush and
			// a Pen.
			if (gs.TextRenderingMode == PDFTextRenderingMode.StrokeText || gs.TextRenderingMode == PDFTextRenderingMode.StrokeAndClipText || gs.TextRenderingMode == PDFTextRenderingMode.FillStrokeText || gs.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText)
			{
				if (gs.StrokeColorSpace != null)
				{
					if (gs.StrokeColor != null)
					{					
						if (gs.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
						{
							// Pen width comes from the state's LineWidth, which the SetLineWidth
							// branch above updates.
							parentText.Pen = new PDFPatternPen(gs.StrokeColorSpace.ReplaceProject(gs.StrokeColor) as PDFPatternColor, gs.LineWidth);
						}
						else
						{
							parentText.Pen = new PDFPen(gs.StrokeColorSpace.ReplaceProject(gs.StrokeColor), gs.LineWidth);
						}
						// Cap and join are copied after either kind of pen is built, because both
						// kinds are stored through the same Pen property.
						parentText.Pen.LineCap = gs.LineCap;
						parentText.Pen.LineJoin = gs.LineJoin;
					}
				}
			}
		}
		#endregion
	}
}
