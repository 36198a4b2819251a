/*
 * Extends DockingPaneDesigner with an int table and passes every constructor argument through
 * unchanged. UpdateAction looks up an entry by index and returns a fixed default when the index
 * falls outside the table.
 */
namespace GARSALIX.Applications.PDFXplorer {
	internal class TreeNodeService : DockingPaneDesigner {
		private int[] outputHandle;

		internal TreeNodeService(string resCode, double comparePos, double targetRes, double resPos, double targetEncoding, double virtualResPos, double virtualHandle, double templateSize, double enumInfo, double elementSize, double[] outputLen) : base(resCode, comparePos, targetRes, resPos, targetEncoding, virtualResPos, virtualHandle, templateSize, enumInfo, elementSize, outputLen) {
			outputHandle = new int[FileStream.ProcessOutline(1370194)];
		}

		internal int[] IncreaseStub {
			get { return outputHandle; }
			set { outputHandle = value; }
		}

		internal override int UpdateAction(int read) {
			int partialLength = FileStream.ProcessOutline(1370182);

			// The bounds come from the current array, so a table set through IncreaseStub changes
			// which indexes can be read.
			if(read >= FileStream.ProcessOutline(1370186) && read < outputHandle.Length) {
				partialLength = outputHandle[read];
			}

			return partialLength;
		}
	}
}
