/*
 * Fills part of a byte array with one value, starting at index windowAvailable, while a counter
 * with looked-up start and step stays below lastHandler.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class VectorTree
	{
		public VectorTree()
		{
		}

		internal static void ExtractControl(byte[] keywordsID, int windowAvailable, byte firstCategory, int lastHandler)
		{
			for (int i = QueueHelper.SearchFile(0x1100D); i < lastHandler; i += QueueHelper.SearchFile(0x11011))
			{
				keywordsID[windowAvailable + i] = firstCategory;
			}
		}
	}
}
