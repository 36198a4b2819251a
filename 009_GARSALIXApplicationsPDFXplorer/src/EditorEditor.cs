/*
 * Holds integer constants from zero to eight with no instance state; lastHandler and previousLock
 * share the value three.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class EditorEditor
	{
		internal const int keywordsID = 0;
		internal const int windowAvailable = 1;
		internal const int firstCategory = 2;
		internal const int lastHandler = 3;
		internal const int previousLock = 3;
		internal const int uriSet = 4;
		internal const int urlCollection = 5;
		internal const int urlLength = 6;
		internal const int firstPropStore = 7;
		internal const int linePosition = 8;
		public EditorEditor()
		{
		}
	}
}
