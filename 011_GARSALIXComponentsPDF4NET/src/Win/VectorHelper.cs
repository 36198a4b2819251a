/*
 * Holds the settings and working state for one TiffCompression mode, with a byte-array list and
 * several integer counters. The constructor keeps the compression mode and five caller values, and
 * derives one byte count from lastTimer. Every other field starts at zero, null or false. Thirteen
 * byte constants hold the values 0 through 12 in order.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Imaging.Tiff;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal partial class VectorHelper
	{
		internal VectorHelper(TiffCompression compression, int lastTimer, int reasonCount, int sessionList, List<byte[]> categoryList, int handlerAvailable)
		{
			this.generatorInstance = compression;
			this.lastTimer = lastTimer;
			this.reasonCount = reasonCount;
			this.sessionList = sessionList;
			// The list is kept by reference, not copied, so later changes the caller makes to it
			// show here too.
			this.categoryList = categoryList;
			this.handlerAvailable = handlerAvailable;
			this.captionSet = false;
			// Divides lastTimer by 8, rounding up: lastTimer 10 gives (10 + 7) / 8 = 2, 16 gives
			// 2, and 0 gives 0.
			this.currentData = (lastTimer + 7) / 8;
		}

		private int parentReason = 0;

		private int cancelAvailable = 0;

		private int handlerToken = 0;

		private int lastTimer = 0;

		private int reasonCount = 0;

		private int sessionList = 0;

		private int keywordsCollection = 0;

		private byte[] lastFilter = null;

		private int[] windowInstance = null;

		private int currentHandler = 0;

		private int activeUrl = 0;

		private List<byte[]> categoryList = null;

		private int lineAvailable = 0;

		private int syncObjectHandle = 0;

		private int dataSet = 0;

		private int handlerAvailable = 0;

		private int valuesID = 0;

		private int currentData;

		private int nextCategory = 0;

		private int parentSession = 0;

		private byte[] nameInstance = null;

		private byte[] firstVersion = null;

		private int logSet = 0;

		private const int urlInitialized = 1;

		private const byte keywordsToken = 0;

		private const byte currentSyncObject = 1;

		private const byte versionHandle = 2;

		private const byte uriCache = 3;

		private const byte wrapperEnabled = 4;

		private const byte timerCollection = 5;

		private const byte handlerEnabled = 6;

		private const byte messageSet = 7;

		private const byte containerLength = 8;

		private const byte namesLength = 9;

		private const byte line = 10;

		private const byte keywordsSet = 11;

		private const byte wrapperDisposed = 12;

		private TiffCompression generatorInstance;

		private bool captionSet = false;
	}
}
