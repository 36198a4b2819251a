/*
 * Declares a MenuProvider subtype that passes its string straight to the base constructor.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ActionTable : MenuProvider
	{
		public ActionTable(string nextValues) : base(nextValues)
		{
		}
	}
}
