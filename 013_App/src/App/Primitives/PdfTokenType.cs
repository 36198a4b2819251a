namespace App.Primitives
{
	/// <summary>
	/// Kind of a token read by the PDF tokenizer (PdfCharacterHelper).
	/// </summary>
	internal enum PdfTokenType
	{
		Unknown,
		Integer,
		Real,
		Reference,
		True,
		False,
		Keyword,
		Obj,
		EndObj,
		Null,
		Stream,
		EndStream,
		Xref,
		Trailer,
		StartXref,
		DictionaryStart,
		DictionaryEnd,
		ArrayStart,
		ArrayEnd,
		ProcedureStart,
		ProcedureEnd,
		Name,
		String,
		EndOfFile,
		Invalid,
		Number = Integer
	}
}
