namespace App.Primitives
{
	/// <summary>
	/// Kind of a token read by the PDF tokenizer (PdfCharacterHelper). The const_N names are the ones
	/// the object reader and content parser test; each stands for the readable kind it is set to.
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
