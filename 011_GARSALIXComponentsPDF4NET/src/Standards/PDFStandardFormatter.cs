namespace GARSALIX.Components.PDF4NET.Standards
{
	/// <summary>
	/// Base class for formatters that make a document conform to a PDF standard.
	/// </summary>
	public abstract class PDFStandardFormatter
	{
		protected PDFStandardFormatter()
		{
			
		}

		/// <summary>
		/// Called before the standard is applied; the base does nothing, so derived formatters
		/// override only the steps they need.
		/// </summary>
		internal virtual void PrepareDocument(PDFFixedDocument document, bool flag)
		{
		}

		internal virtual void ApplyStandard(PDFFixedDocument document) 
		{
		}

	}
}
