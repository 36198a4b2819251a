/*
 * Holds an image as rows of four-byte pixels whose first and third bytes are swapped on output.
 * JoinEmulator and ToggleMenu swap in a copy and leave the bitmap as it was. AllocateView swaps
 * the bitmap itself, encodes each row with one of two encoders chosen by the AspectStream value,
 * then swaps back. The output methods put row offsets and lengths into caller-supplied arrays,
 * which need one entry per row.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
	public class PcitureTable : ProjectDictionary<byte>
	{
		public PcitureTable(int keywordsID, int windowAvailable) : this(1, 1, keywordsID, windowAvailable) { }

		/// <summary>
		/// The origin is (4, 4), with a width of four pixels and sixteen rows.
		/// </summary>
		public PcitureTable() : this(4, 4, 4, 16) { }

		internal PcitureTable(int keywordsID, int windowAvailable, int firstCategory, int lastHandler) : this(null, keywordsID, windowAvailable, firstCategory, lastHandler) {
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		internal PcitureTable(byte[][] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock) : base(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock) {
			urlCollection = ServerTable.EnumerateSupport;
			logCount = 1;
			if (keywordsID == null) {
				CheckDialog(windowAvailable, firstCategory, lastHandler, previousLock);
			}
			nextUrl = QueueHelper.SearchFile(75357) != 0;
			linePosition = QueueHelper.SearchFile(75361);
		}

		internal override void SelectResource(int keywordsID) {
			uriSet = new DatabaseFactory[keywordsID];
			for (int i = 0; i < keywordsID; i++) {
				uriSet[i] = new DatabaseFactory(this);
			}
		}

		internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler) {
			base.CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler);
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override void CopyProcess(byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler) {
			byte[][] bitmap = JoinTextFile;
			for (int j = 0; j < bitmap.Length; j++) {
				byte[] pixels = bitmap[j];
				for (int i = 0; i < pixels.Length; i+=4) {
					// Writes the first three bytes of every pixel and leaves the fourth as it was.
					pixels[i] = keywordsID;
					pixels[i + 1] = windowAvailable;
					pixels[i + 2] = firstCategory;
				}
			}
		}

		internal override void SearchLine() {
			byte tmp;
			byte[][] bitmap = JoinTextFile;
			for (int j = 0; j < bitmap.Length; j++) {
				byte[] pixels = bitmap[j];
				for (int i = 0; i < pixels.Length; i+=4) {
					tmp = pixels[i + 2]; // The order in memory was B, G, R; we want R, G, B
					pixels[i + 2] = pixels[i]; // move R, to its appropriate place.
					pixels[i] = tmp;
				}
			}
		}

		internal override bool DisableAddin(int keywordsID, int windowAvailable) {
			byte[][] bitmap = JoinTextFile;
			// Because logCount is 1 here, the first row is compared with keywordsID bytes rather
			// than pixels.
			return bitmap.Length < windowAvailable || bitmap[0].Length < (keywordsID * logCount);
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override ActivatorFactory DeleteEditor(int keywordsID, int windowAvailable, int firstCategory, int lastHandler, bool previousLock) {
			StoreQueue<byte> slice = new StoreQueue<byte>(keywordsID, windowAvailable, firstCategory, lastHandler);
			if (previousLock) {
				int dstIndex = 0;
				int srcIndex = 0;
				byte[][] bitmap = JoinTextFile;
				byte[][] sliceBitmap = slice.JoinTextFile;
				for (int j = 0; j < lastHandler; j++) {
					for (int i = 0; i < firstCategory; i++) {
						// The source column and row are keywordsID and windowAvailable used
						// directly as indexes: a slice at (2, 1) reads row 1 from byte 8 onward.
						srcIndex = 4 * (i + keywordsID);
						dstIndex = 4 * i;
						sliceBitmap[j][dstIndex    ] = bitmap[j + windowAvailable][srcIndex    ];
						sliceBitmap[j][dstIndex + 1] = bitmap[j + windowAvailable][srcIndex + 1];
						sliceBitmap[j][dstIndex + 2] = bitmap[j + windowAvailable][srcIndex + 2];
						// Every copied pixel gets a fourth byte of 0xFF, whatever the source held.
						sliceBitmap[j][dstIndex + 3] = (byte)0xFF;
					}
				}
			}
			return slice;
		}

		internal override void JoinEmulator(Stream keywordsID, int[] windowAvailable, int[] firstCategory) {
			int stride = urlLength * 4;
			byte tmp;
			byte[] row = new byte[stride];
			byte[][] bitmap = JoinTextFile;
			for (int j = 0; j < firstPropStore; j++) {
                // Swapping inside the scratch row keeps the stored bitmap in its own order; with
                // urlLength 4, each row writes 16 bytes.
                System.Buffer.BlockCopy(bitmap[j], 0, row, 0, stride);
                for (int i = 0; i < row.Length; i+=4) {
					tmp = row[i + 2];
					row[i + 2] = row[i];
					row[i] = tmp;
				}
				windowAvailable[j] = (int)keywordsID.Position;
				keywordsID.Write(row, 0, stride);
				firstCategory[j] = stride;
			}
		}

		internal override void AllocateView(Stream keywordsID, AspectStream windowAvailable, int[] firstCategory, int[] lastHandler) {
			int width = managerCache.ToggleDialog * 4;
			int height = managerCache.ToggleAssistant;
			byte[][] bitmap = JoinTextFile;

			long streamLength;
			byte tmp;
			// Swaps bytes 0 and 2 of every pixel in place before encoding; the matching pass after
			// the encoders restores the stored order.
			for (int j = 0; j < height; j++) {
				for (int i = 0; i < width; i+=4) {
					tmp = bitmap[j][i];
					bitmap[j][i] = bitmap[j][i + 2];
					bitmap[j][i + 2] = tmp;
				}
			}
			// USERS selects TemplateResolver, whose returned length gives the row size; other
			// values use AssistantHelper, whose row size is measured from how far the stream
			// position advanced.
			if (windowAvailable == AspectStream.USERS) {
				for (int j = 0; j < height; j++) {
					firstCategory[j] = (int)keywordsID.Position;
					MemoryStream outputStream = new MemoryStream(bitmap[j]);
					streamLength = TemplateResolver.ToggleBitmap(outputStream, keywordsID);
					// The position is set from the returned length rather than left where the call
					// put it.
					keywordsID.Position = firstCategory[j] + streamLength;
					lastHandler[j] = (int)streamLength;
				}
			} else {
				for (int j = 0; j < height; j++) {
					firstCategory[j] = (int)keywordsID.Position;
					MemoryStream outputStream = new MemoryStream(bitmap[j]);
					AssistantHelper bitmapTransformer = new AssistantHelper(new ConnectionList());
					bitmapTransformer.ListActivity(outputStream, keywordsID);
					lastHandler[j] = (int)(keywordsID.Position - firstCategory[j]);
				}
			}
			for (int j = 0; j < height; j++) {
				for (int i = 0; i < width; i+=4) {
					tmp = bitmap[j][i];
					bitmap[j][i] = bitmap[j][i + 2];
					bitmap[j][i + 2] = tmp;
				}
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override void ToggleMenu(int keywordsID, byte[] windowAvailable, int firstCategory, int lastHandler) {
			int i;
			byte tmp;
			int width = managerCache.ToggleDialog * 4;
			byte[][] bitmap = JoinTextFile;
            System.Buffer.BlockCopy(bitmap[keywordsID], 0, windowAvailable, firstCategory, width);
			// Only the copied bytes in the destination buffer are swapped; the bitmap row is
			// unchanged.
			for (i = firstCategory; i < width+firstCategory; i+=4) {
				tmp = windowAvailable[i + 2];
				windowAvailable[i + 2] = windowAvailable[i];
				windowAvailable[i] = tmp;
			}
		}
	}
}
