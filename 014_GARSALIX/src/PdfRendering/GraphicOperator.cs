namespace PdfRendering
{
	/// <summary>
	/// Kind of a content-stream token (as OperatorToken.ClassifyOperator gives them) and of the
	/// drawing items built from them, which PdfPageRenderer paints.
	/// </summary>
	internal enum GraphicOperator
	{
		EndOfContent, EmptyToken, Operand, ResetPath, SaveState, RestoreState, ConcatMatrix, SetExtGState, SetLineWidth, SetMiterLimit,
		SetLineCap, SetLineJoin, SetDash, SetStrokeColorSpace, SetFillColorSpace, SetStrokeRgb, SetFillRgb, SetStrokeCmyk, SetFillCmyk, SetStrokeGray,
		SetFillGray, SetStrokeColor, SetStrokeColorN, SetFillColor, SetFillColorN, PaintShading, MoveTo, LineTo, CurveTo, CurveToV,
		CurveToY, ClosePath, AppendRectangle, Image, BeginInlineImage, InlineImageData, EndInlineImage, Stroke, CloseAndStroke, Fill,
		FillEvenOdd, FillAndStroke, CloseFillAndStroke, FillAndStrokeEvenOdd, CloseFillAndStrokeEvenOdd, Clip, ClipEvenOdd, BeginText, EndText, SetTextMatrix,
		SetCharacterSpacing, SetWordSpacing, SetHorizontalScaling, SetTextLeading, SetTextRenderingMode, SetTextRise, SetFont, MoveTextPosition, MoveTextPositionSetLeading, NextLine,
		const_60, const_61, NextLineShowText, NextLineShowTextWithSpacing,
		TextPath = const_60
	}
}
