/*
 * Reads eight single-byte values from a stream into a DeviceTree subclass and exposes each one
 * through a read-only property. EditIcon first notes the stream position and creates the instance.
 * It sets BuildView only when the declared length is above a looked-up threshold. It then calls
 * DeviceTree.OpenDevice eight times in field order, passing the shared handlerCollection by ref
 * each time. The signed fields take the returned byte cast to sbyte, so a byte of 200 is stored as
 * -56.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
	#region CLS Compliant: sbyte/byte is not CLS-Compliant

	internal class CommandEventArgs : DeviceTree
	{
		private byte generatorAvailable;
		private byte activeNode;
		private sbyte nameLength;
		private sbyte parentVersion;
		private byte currentUrl;
		private sbyte lockCount;
		private sbyte currentAddress;
		private byte activeSession;

		/// <summary>
		/// The inherited cancelInitialized is set from a fixed AspectSettings lookup at
		/// construction, before EditIcon reads any stream data.
		/// </summary>
		internal CommandEventArgs()
		{
			cancelInitialized = AspectSettings.DisposeTreeNode(1440692);
		}

		internal byte RemoveClient
		{
			get
			{
				return generatorAvailable;
			}
		}

		internal byte ViewVector
		{
			get
			{
				return activeNode;
			}
		}

		internal sbyte EditAssembly
		{
			get
			{
				return nameLength;
			}
		}

		internal sbyte ProcessPartition
		{
			get
			{
				return parentVersion;
			}
		}

		internal byte RegisterDeployment
		{
			get
			{
				return currentUrl;
			}
		}

		internal sbyte SortRegistry
		{
			get
			{
				return lockCount;
			}
		}

		internal sbyte AttachIcon
		{
			get
			{
				return currentAddress;
			}
		}

		internal byte SavePath
		{
			get
			{
				return activeSession;
			}
		}

		internal static CommandEventArgs EditIcon(Stream nextValues, uint keywordsToken)
		{
			long addressPosition = nextValues.Position;
			CommandEventArgs outputCache = new CommandEventArgs();
			// BuildView is assigned only above the threshold, and then records whether the
			// declared length fits in the stream from the starting position. For example, position
			// 10, length 20 and a stream length of 25 give 30 > 25, so BuildView is false.
			if (keywordsToken > (uint)AspectSettings.DisposeTreeNode(1440684))
			{
				outputCache.BuildView = (addressPosition + keywordsToken <= nextValues.Length);
			}

			// The calls run in declaration order and share handlerCollection by ref, so whatever
			// OpenDevice updates there carries from one read to the next. Reordering them changes
			// which value lands in which property.
			outputCache.generatorAvailable = DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.activeNode = DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.nameLength = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.parentVersion = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.currentUrl = DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.lockCount = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.currentAddress = (sbyte)DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			outputCache.activeSession = DeviceTree.OpenDevice(nextValues, ref outputCache.handlerCollection);
			return outputCache;
		}
	}
	#endregion
}
