/*
 * Reads a run of single-byte values from a stream through DeviceTree.OpenDevice into a DeviceTree
 * subclass with private fields. EditIcon follows the same pattern as the CommandEventArgs reader.
 * It notes the start position and sets BuildView only when the declared length is above a
 * looked-up threshold. It then passes handlerCollection by ref to every read, so state kept there
 * carries across all of them. Nine of the stored fields are cast to sbyte and one, rootUrl, stays
 * a byte.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	#region CLS Compliant: sbyte/byte is not CLS-Compliant
	internal class DeviceQueue : DeviceTree
	{
		private sbyte fontHeader;
		private sbyte addressLength;
		private byte rootUrl;
		private sbyte uriSet;
		private sbyte nameToken;
		private sbyte previousWindow;
		private sbyte queryHandle;
		private sbyte keywordsAvailable;
		private sbyte userDataID;
		private sbyte messageCollection;

		internal DeviceQueue()
		{
			// The constructor sets the inherited cancelInitialized from a fixed AspectSettings
			// lookup before any read happens.
			cancelInitialized = AspectSettings.DisposeTreeNode(1440596);
		}

		internal static DeviceQueue EditIcon(Stream nextValues, uint keywordsToken)
		{
			long addressPosition = nextValues.Position;
			DeviceQueue outputCache = new DeviceQueue();
			if (keywordsToken > (uint)AspectSettings.DisposeTreeNode(1440588))
			{
				// For example, position 4, declared length 12 and a stream length of 16 give 4 +
				// 12 <= 16, so BuildView is true. At or below the threshold, BuildView keeps
				// whatever value the base class gave it.
				outputCache.BuildView = (addressPosition + keywordsToken <= nextValues.Length);
			}
			outputCache.fontHeader = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.addressLength = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.rootUrl = DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.uriSet = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.nameToken = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.previousWindow = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.queryHandle = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.keywordsAvailable = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.userDataID = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.messageCollection = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			byte namesEnabled = DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			byte parentStatus = DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			return outputCache;
		}
	}
	#endregion
}
