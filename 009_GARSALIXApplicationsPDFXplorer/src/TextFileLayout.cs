/*
 * Integer flag constants: three single bits, 0x1, 0x2 and 0x4, and lastHandler (0x7), which
 * combines all three.
 */
#region GARSALIX.Applications.PDFXplorer -> TextFileLayout
namespace GARSALIX.Applications.PDFXplorer 
{
	public class TextFileLayout 
	{
		internal const int keywordsID = 0x00000001;
		internal const int windowAvailable = 0x00000002;
		internal const int firstCategory = 0x00000004;
		internal const int lastHandler = 0x00000007;
	}
}
#endregion
