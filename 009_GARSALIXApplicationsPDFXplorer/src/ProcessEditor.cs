/*
 * Six named integer values numbered zero through five; wrapperSet is zero, which is also the
 * default value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum ProcessEditor
	{
		wrapperSet = 0,
		colorInitialized = 1,
		childCaption = 2,
		idInstance = 3,
		currentCategory = 4,
		containerHandle = 5,
	}
}
