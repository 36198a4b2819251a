/*
 * Named integer flag constants: six single-bit values from 0x2 through 0x40, and urlCollection,
 * which is the 0x10, 0x20 and 0x40 bits combined.
 */
#region GARSALIX.Applications.PDFXplorer -> DriveHelper
namespace GARSALIX.Applications.PDFXplorer 
{
	public class DriveHelper 
	{
		internal const int keywordsID = 0x00000002;
		internal const int windowAvailable = 0x00000004;
		internal const int firstCategory = 0x00000008;
		internal const int lastHandler = 0x00000010;
		internal const int previousLock = 0x00000020;
		internal const int uriSet = 0x00000040;
		internal const int urlCollection = 0x00000070;
	}
}
#endregion
