namespace App.Rendering
{
	/// <summary>
	/// Kind of the object that PdfLexer.GetTokenType finds at the start of a byte run.
	/// </summary>
	internal enum PdfObjectKind
	{
		Unknown,
		EndOfData,
		Comment,
		Number,
		String,
		Name,
		Boolean,
		Null,
		Array,
		Dictionary,
		Reference,
		ObjectStart,
		ObjectEnd,
		Trailer,
		Operator,
		PostScriptFunction
	}

	/// <summary>
	/// Text rendering mode set by the Tr operator (PDF 1.7, 9.3.6).
	/// </summary>
	internal enum TextRenderingMode
	{
		Fill = 0,
		Stroke = 1,
		FillStroke = 2,
		Invisible = 3,
		FillClip = 4,
		StrokeClip = 5,
		FillStrokeClip = 6,
		Clip = 7
	}
}
