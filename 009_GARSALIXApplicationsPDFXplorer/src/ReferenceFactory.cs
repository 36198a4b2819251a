/*
 * Twelve named values numbered one after another from zero to eleven; casting any other integer
 * still compiles but matches no member.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum ReferenceFactory
	{
		wrapperSet = 0,
		colorInitialized = 1,
		childCaption = 2,
		idInstance = 3,
		currentCategory = 4,
		containerHandle = 5,
		outputInitialized = 6,
		rootName = 7,
		managerID = 8,
		propStoreCount = 9,
		syncObjectEnabled = 10,
		activeCancel = 11,
	}
}
