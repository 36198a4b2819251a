/*
 * Holds one PdfDictionary that subclasses read and write through ReducePath. The public
 * constructor starts an empty ReferenceManager, and the internal one wraps an existing dictionary.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ContextAttribute
	{
		PdfDictionary colorInitialized;

		public ContextAttribute()
		{
			colorInitialized = new ReferenceManager();
		}

		internal ContextAttribute(PdfDictionary wrapperSet)
		{
			colorInitialized = wrapperSet;
		}

		/// <summary>
		/// Gets the underlying dictionary.
		/// </summary>
		public PdfDictionary ReducePath
		{
			get{return colorInitialized;}
		}
	}
}
