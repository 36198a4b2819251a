/*
 * Interprets the color, transformation-matrix and line-style operators of a PDF content stream and
 * passes every other operator to the XmlFileDictionary base class. Each handled operator changes
 * the graphics state at the top of the state stack. The two color-space operators also read the
 * resource dictionary held by a FunctionTable, which is taken from the base context. SaveAction
 * then builds a brush and/or pen for each text run from that state's fill and stroke colors.
 * FunctionTable is a holder for per-stream data: the resources, two lookup tables keyed by
 * PDFCosDictionary, an encoding collection and the text extraction options.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Content;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class RegistryDictionary : XmlFileDictionary
	{
		public RegistryDictionary(byte[] contentData)
			: base(contentData)
		{
		}
        internal RegistryDictionary(PDFContentStreamContainer container, PDFGraphicsState state, int count, byte[] contentData)
            : base(container, state, count, contentData)
        {
        }

        public override void HandleOperator(PDFContentStreamOperatorType op, double[] doubleOperands, List<PDFCosObject> objectOperands)
        {
            // Operators that fail validation are dropped before any handler runs, so none of the
            // branches below see them.
            if (!this.IsValidOperator(op, doubleOperands, objectOperands)) return;

            // The `as` cast gives null if the context is not a FunctionTable. Only the two
            // color-space branches read fe.
            FunctionTable fe = this.context as FunctionTable;
            // Peek reads the current state without removing it from the stack.
            PDFGraphicsState gs = this.graphicsState.Peek();

            if (op == PDFContentStreamOperatorType.SetStrokeColorSpace)
            {
                // The color space name is looked up against the resources held by the
                // FunctionTable. objectOperands[0] becomes null if the operand is not a name.
                this.HandleSetStrokeColorSpace(gs, fe.DeleteToolbar, objectOperands[0] as PDFCosName);
            }
            else if (op == PDFContentStreamOperatorType.SetFillColorSpace)
            {
                this.HandleSetFillColorSpace(gs, fe.DeleteToolbar, objectOperands[0] as PDFCosName);
            }
            else if (op == PDFContentStreamOperatorType.SetStrokeColor || op == PDFContentStreamOperatorType.SetStrokeColorN)
            {
                this.HandleSetStrokeColor(gs, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetFillColor || op == PDFContentStreamOperatorType.SetFillColorN)
            {
                this.HandleSetFillColor(gs, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetRgbStroke)
            {
                HandleSetRgbStroke(gs, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetRgbFill)
            {
                HandleSetRgbFill(gs, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetCmykStroke)
            {
                HandleSetCmykStroke(gs, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetCmykFill)
            {
                HandleSetCmykFill(gs, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetGrayStroke)
            {
                HandleSetGrayStroke(gs, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetGrayFill)
            {
                HandleSetGrayFill(gs, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.ConcatenateMatrix)
            {
                HandleConcatenateMatrix(gs, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineWidth)
            {
                HandleSetLineWidth(gs, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineCap)
            {
                HandleSetLineCap(gs, doubleOperands);
            }
            else if (op == PDFContentStreamOperatorType.SetLineJoin)
            {
                HandleSetLineJoin(gs, doubleOperands);
            }
            else
            {
                // Any operator not matched above, including text and path operators, is left to
                // the base class.
                base.HandleOperator(op, doubleOperands, objectOperands);
            }
        }
		/// <summary>
		/// The fill modes set the brush and the stroke modes set the pen. For example,
		/// FillStrokeText sets both, while StrokeText sets only the pen. A mode outside both lists
		/// leaves the run's brush and pen as they were.
		/// </summary>
		protected override void SaveAction(PDFTextRun textRun,
            PDFGraphicsState state)
		{
			if (state.TextRenderingMode == PDFTextRenderingMode.Fill ||
				state.TextRenderingMode == PDFTextRenderingMode.FillAndClipText ||
				state.TextRenderingMode == PDFTextRenderingMode.FillStrokeText ||
				state.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText)
			{
				if (state.FillColorSpace != null)
				{
					// If either the fill color space or the fill color is missing, the brush is
					// not changed.
					if (state.FillColor != null)
					{
						// A pattern color space needs a pattern brush, so the converted color is
						// cast to PDFPatternColor.
						if (state.FillColorSpace.Type == PDFColorSpaceType.Pattern)
						{
							textRun.Brush = new PDFPatternBrush(state.FillColorSpace.DeleteToolbar(state.FillColor) as PDFPatternColor);
						}
						else
						{
							textRun.Brush = new PDFBrush(state.FillColorSpace.DeleteToolbar(state.FillColor));
						}
					}
				}
			}

			if (state.TextRenderingMode == PDFTextRenderingMode.StrokeText ||
				state.TextRenderingMode == PDFTextRenderingMode.StrokeAndClipText ||
				state.TextRenderingMode == PDFTextRenderingMode.FillStrokeText ||
				state.TextRenderingMode == PDFTextRenderingMode.FillStrokeAndClipText)
			{
				if (state.StrokeColorSpace != null &&
					state.StrokeColor != null)
				{
					if (state.StrokeColorSpace.Type == PDFColorSpaceType.Pattern)
					{
						// The pen width comes from the current line width, so text stroking uses
						// the state set by the line-width operator.
						textRun.Pen = new PDFPatternPen(state.StrokeColorSpace.DeleteToolbar(state.StrokeColor) as PDFPatternColor,
							state.LineWidth);
					}
					else
					{
						textRun.Pen =
							new PDFPen(state.StrokeColorSpace.DeleteToolbar(state.StrokeColor),
							state.LineWidth);

					}
					// Cap and join come from the graphics state and are copied only when a pen was
					// just built here.
					textRun.Pen.LineCap = state.LineCap;
					textRun.Pen.LineJoin = state.LineJoin;
				}
			}
		}

	}

	/// <summary>
	/// Holds the resources and cached data that RegistryDictionary reads through its context.
	/// </summary>
	internal class FunctionTable
	{
		private PDFCosDictionary resources;
		/// <summary>
		/// Lookup tables keyed by PDFCosDictionary. They are created empty and exposed through
		/// read-only properties, so callers fill the same instances.
		/// </summary>
		private Dictionary<PDFCosDictionary, NodeProvider> nodeProviders;
		private Dictionary<PDFCosDictionary, PDFFontMetrics> fontMetrics;
		/// <summary>
		/// Not set by the constructor, so BuildForm returns null until a value is assigned.
		/// </summary>
		private PDFEncodingCollection encodings;
		private PDFTextExtractionOptions extractionOptions;

		internal FunctionTable(PDFCosDictionary resources)
		{
			this.resources = resources;
			this.nodeProviders = new Dictionary<PDFCosDictionary, NodeProvider>();
			this.fontMetrics = new Dictionary<PDFCosDictionary, PDFFontMetrics>();
			this.extractionOptions = new PDFTextExtractionOptions();
		}

		/// <summary>
		/// Settable so that the same holder can be pointed at a different resource dictionary.
		/// </summary>
		internal PDFCosDictionary DeleteToolbar
		{
			get { return this.resources; }
			set { this.resources = value; }
		}

		internal Dictionary<PDFCosDictionary, NodeProvider> OrderNetwork
		{
			get { return this.nodeProviders; }
		}

		internal Dictionary<PDFCosDictionary, PDFFontMetrics> SearchAssembly
		{
			get { return this.fontMetrics; }
		}

		internal PDFEncodingCollection BuildForm
		{
			get { return this.encodings; }
			set { this.encodings = value; }
		}

		internal PDFTextExtractionOptions FormatActivity
		{
			get { return this.extractionOptions; }
			set { this.extractionOptions = value; }
		}
	}
}
