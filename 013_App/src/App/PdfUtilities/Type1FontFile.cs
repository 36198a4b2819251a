// Unfinished: declared for its callers; its members are still to be written from them (see the build errors).
namespace App.PdfUtilities
{
	internal class Type1FontFile
	{
	}
}
