/*
 * Declares the fields and constants of one part of a partial class. The constructor fills six
 * fields from its arguments, sets a flag to false and derives one more value from lastHandler.
 */
using System.Collections.Generic;


namespace GARSALIX.Components.PDF4NET.Win
{
	internal partial class SelectionProvider
	{
		int lastHandler;
		int managerMap;
		int messageCount;
		List<byte[]> managerPosition;
		int activeWindow;
		int urlDisposed;
		byte[] propStoreDisposed;
		bool previousAddress;

		int childOptions;
		int rootUserData;
		int idCache;
		int[] namesCollection;
		int addressHandle;
		int line;
		int previousLine;
		int reasonDisposed;
		int optionsID;
		int nextLock;
		int pathCount;
		byte[] reasonList;
		int lastAddress;
		private GARSALIX.Components.PDF4NET.Imaging.Tiff.TiffCompression childLog;
		int parentTimer;
		int pathInitialized;
		byte[] dataLength;

		private const int variableID = 1;
		/// <summary>
		/// Thirteen byte constants follow, with consecutive values from 0x00 to 0x0C.
		/// </summary>
		private const byte currentManager = 0x00;
		private const byte dataList = 0x01;
		private const byte dataHeader = 0x02;
		private const byte filterAvailable = 0x03;
		private const byte outputHandle = 0x04;
		private const byte handlerCollection = 0x05;
		private const byte managerHeader = 0x06;
		private const byte lastId = 0x07;
		private const byte idLength = 0x08;
		private const byte colorAvailable = 0x09;
		private const byte rootVersion = 0x0A;
		private const byte fontCache = 0x0B;
		private const byte query = 0x0C;

		internal SelectionProvider(GARSALIX.Components.PDF4NET.Imaging.Tiff.TiffCompression childLog, int lastHandler, int managerMap, int messageCount, List<byte[]> managerPosition, int activeWindow)
		{
			this.childLog = childLog;
			this.lastHandler = lastHandler;
			this.managerMap = managerMap;
			this.messageCount = messageCount;
			// The list is stored by reference, so later changes the caller makes to it are visible
			// through this field.
			this.managerPosition = managerPosition;
			this.activeWindow = activeWindow;
			this.previousAddress = false;
			// Ceiling division by eight: 13 gives (13 + 7) / 8 = 2, 16 gives 2, and 0 gives 0.
			this.urlDisposed = (lastHandler + 7) / 8;

		}
	}

}
