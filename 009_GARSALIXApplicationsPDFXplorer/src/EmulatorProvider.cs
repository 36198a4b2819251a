/*
 * Turns a packed stream into an unpacked, unmasked copy. The constructor may build a context from
 * add-in data stored under ConfigDictionary.dataHeader. Every ShowBuilder call reads the whole
 * input and unpacks it with a new unpacker built on that context, which is null when no such
 * add-in was found. It then XORs selected bytes and writes them out.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// Unpacks embedded resource data into a stream.
	/// </summary>
	internal class EmulatorProvider {
		private DomainInvoker context;

		internal EmulatorProvider(AddinStack addins) {
			this.context = null;
			if (addins != null) {
				ToolboxCollection toolbox = addins[ConfigDictionary.dataHeader] as ToolboxCollection;
				if (toolbox != null) {
					byte[] data = (toolbox.DetachPartition as ServerLoader).BuildStub();
					this.context = PluginScope.CopyEmulator((SelectionStream)AspectSettings.DisposeTreeNode(1634618), null);
					PluginScope.UncheckView(this.context, data);
				}
			}
		}

		internal ServerLoader ShowBuilder(Stream input) {
			ServerLoader result = new ServerLoader();
			ShowBuilder(input, result);
			return result;
		}

		internal void ShowBuilder(Stream input, MenuLayout output) {
			byte[] data = new byte[input.Length];
			input.Read(data, AspectSettings.DisposeTreeNode(1634590), data.Length);

			// A fresh unpacker is made on every call, so calls share only the context built in the
			// constructor.
			DomainInvoker unpacker = PluginScope.CopyEmulator((SelectionStream)AspectSettings.DisposeTreeNode(1634594), this.context);
			PluginScope.UncheckView(unpacker, data);
			ConfigDesigner.OrderOutline(unpacker);
			MemorySettings image = ConfigDesigner.BatchBuildToolbar(unpacker);

			// remove the byte mask
			for (int index = AspectSettings.DisposeTreeNode(1634598); index < image.outputCache.Length; index += AspectSettings.DisposeTreeNode(1634606)) {
				// XOR is its own inverse, so applying the same constant at the same start and
				// stride restores the masked bytes.
				image.outputCache[index] = (byte)(image.outputCache[index] ^ AspectSettings.DisposeTreeNode(1634602));
			}

			output.Write(image.outputCache, AspectSettings.DisposeTreeNode(1634610), image.outputCache.Length);
			output.Position = AspectSettings.DisposeTreeNode(1634614);
		}
	} // end class
} // end namespace
