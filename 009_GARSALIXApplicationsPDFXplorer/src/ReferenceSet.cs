/*
 * Two named values, zero and one; wrapperSet is the default.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum ReferenceSet
	{
		wrapperSet = 0,
		colorInitialized = 1,
	}
}
