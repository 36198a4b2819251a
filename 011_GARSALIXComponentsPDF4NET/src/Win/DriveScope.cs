/*
 * A PDFEncoding with no character table: every lookup returns -1, null or 0, and AttachSymbol
 * discards its input.
 */
using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class DriveScope : PDFEncoding
	{
		public DriveScope()
		{
		}
		internal override void AttachSymbol(int code, string value)
		{
		}
		internal override int HideAssistant(char character)
		{
			return -1;
		}
		internal override char[] ExtractPciture(int code)
		{
			return null;
		}
		internal override byte[] NavigateTreeNode(string text)
		{
			return null;
		}
		internal override int NavigateTreeNode(string text, byte[] buffer)
		{
			// Reports that no bytes were written and leaves the buffer unchanged.
			return 0;
		}
		internal override string TestIcon(byte[] data, int offset, int count)
		{
			return null;
		}
	}
}
