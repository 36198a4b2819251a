/*
 * Two named values listed out of numeric order; neither is zero, so default(ProjectEditor) has no
 * name.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public enum ProjectEditor
	{
		wrapperSet = 2,
		colorInitialized = 1,
	}
}
