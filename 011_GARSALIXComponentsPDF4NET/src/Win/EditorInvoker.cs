/*
 * A single shared MethodToken table. It loads its character string from TextFileType.RemoveWindow
 * and pairs every position i with byte i, so byte codes equal string positions.
 */
using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class EditorInvoker : MethodToken
	{
		internal EditorInvoker()
		{
			this.optionsHeader = TextFileType.RemoveWindow(561315);
			for (int i = 0; i < this.childName.Length; i++)
			{
				this.childName[i] = (byte)i;
			}
		}
		private static EditorInvoker instance = new EditorInvoker();
		internal static EditorInvoker SaveBitmap
		{
			get
			{
				return EditorInvoker.instance;
			}
		}
	}
}
