/*
 * Three named values numbered zero through two; wrapperSet is the default.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum QueueLoader
	{
		wrapperSet = 0,
		colorInitialized = 1,
		childCaption = 2,
	}
}
