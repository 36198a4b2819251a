/*
 * Abstract base for standard formatters, with two internal virtual hooks that do nothing unless a
 * subclass overrides them.
 */
namespace GARSALIX.Components.PDF4NET.Standards
{
	public abstract class PDFStandardFormatter
	{
		protected PDFStandardFormatter()
		{
		}

		internal virtual void UncheckForm(PDFFixedDocument document, bool option)
		{
		}

		internal virtual void AddProcess(PDFFixedDocument document)
		{
		}
	}
}
