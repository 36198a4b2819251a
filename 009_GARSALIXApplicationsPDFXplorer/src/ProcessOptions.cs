/*
 * Four named values numbered zero through three; a field left unset reads as wrapperSet.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum ProcessOptions
	{
		wrapperSet = 0,
		colorInitialized = 1,
		childCaption = 2,
		idInstance = 3,
	}
}
