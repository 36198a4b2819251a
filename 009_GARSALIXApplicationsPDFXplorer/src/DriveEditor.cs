/*
 * Pairs a uint read by DeviceTree.ChangeMenuItem with a CommandEventArgs record parsed right after
 * it from the same stream. It uses the uint to scale the difference of two ushort values.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	#region CLS Compliant: uint is not CLS-Compliant

	internal class DriveEditor : ActionAttribute
	{
		private uint categoryMap;
		private CommandEventArgs generatorLength;

		internal DriveEditor()
		{
		}

		internal static DriveEditor EditIcon(Stream nextValues)
		{
			DriveEditor outputCache = new DriveEditor();
			outputCache.categoryMap = DeviceTree.ChangeMenuItem(nextValues, ref outputCache.handlerCollection);
			outputCache.generatorLength = CommandEventArgs.EditIcon(nextValues, (uint)AspectSettings.DisposeTreeNode(1440640));
			return outputCache;
		}

		internal override uint ClearServer(ushort nextValues, ushort keywordsToken)
		{
			// The product is computed in long and then truncated to uint. For example, 5 - 3 with
			// categoryMap 4 gives 8, while 3 - 5 gives -8, which wraps to 4294967288.
			return (uint)((nextValues - keywordsToken) * (long)categoryMap);
		}
	}
	#endregion
}
