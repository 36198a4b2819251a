/*
 * Empty base class that the array and boolean value types derive from.
 */
namespace App.Fonts
{
	internal class PDFValueBase : GARSALIX.Components.PDFEngine.PDFObjects.PDFObject
	{
		public PDFValueBase()
		{
		}
	}
}
