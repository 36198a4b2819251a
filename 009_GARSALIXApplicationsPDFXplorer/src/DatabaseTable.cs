namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// A page's sub-dictionary (read under a key of the hidden name table) kept with the reader
	/// that resolves its references; DatabaseQueue hands it to FormAttribute and BuilderInvoker.
	/// Written from those callers, which read nothing more from it.
	/// </summary>
	public class DatabaseTable
	{
		private readonly PdfDictionary dictionary;
		private readonly Assistant reader;

		internal DatabaseTable(PdfDictionary dictionary, Assistant reader)
		{
			this.dictionary = dictionary;
			this.reader = reader;
		}
	}
}
