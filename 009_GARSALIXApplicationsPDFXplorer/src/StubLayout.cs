/*
 * Four named values numbered zero through three; wrapperSet is the default.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum StubLayout
	{
		wrapperSet = 0,
		colorInitialized = 1,
		childCaption = 2,
		idInstance = 3,
	}
}
