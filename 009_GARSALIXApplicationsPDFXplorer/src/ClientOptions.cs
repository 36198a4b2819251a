/*
 * Keeps a bitmap as a jagged array of rows, each packing urlLength bits into (urlLength + 7) / 8
 * bytes, with filling, size checks, row copies and two ways of writing rows to a stream. Every
 * constructor funnels into the five-argument one, which calls CheckDialog only when no rows are
 * supplied. CheckDialog sets urlLength, firstPropStore and managerCache, which the later methods
 * read. DisconnectBitmap writes the packed rows raw, while JoinEmulator runs each row through
 * Group4Encoder on its own and records where each row's output starts and how long it is.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
	public class ClientOptions : ProjectDictionary<byte>
	{
		private PackageAttribute previousLock;

		/// <summary>
		/// The origin is fixed at (8, 3): for example new ClientOptions(10, 4) gives four rows of
		/// two bytes and a managerCache built from (8, 3, 18, 7).
		/// </summary>
		public ClientOptions(int keywordsID, int windowAvailable) : this(8, 3, keywordsID, windowAvailable) { }

		public ClientOptions() : this(8, 3, 2, 1) { }

		internal ClientOptions(int keywordsID, int windowAvailable, int firstCategory, int lastHandler) : this(null, keywordsID, windowAvailable, firstCategory, lastHandler) { }

        [EditorBrowsable(EditorBrowsableState.Never)]
		internal ClientOptions(byte[][] keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock) : base(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock) {
			urlCollection = ServerTable.EnumerateSupport;
			logCount = 1;
			if (keywordsID == null) {
				CheckDialog(windowAvailable, firstCategory, lastHandler, previousLock);
			}
			// These run after CheckDialog, so their values replace the ones CheckDialog assigns.
			nextUrl = QueueHelper.SearchFile(75621) != 0;
			linePosition = QueueHelper.SearchFile(75625);
		}

		/// <summary>
        /// Maximum size of the encoded buffer.
        /// </summary>
        /// <value>
        /// <see cref="System.Int64">64-bit integer</see> value specifying the maximum size of the encoded buffer.
        /// </value>
		internal override long RegisterConfig {
			get {
				// Whole bytes per row times the row count: a ToggleDialog of 10 and a
				// ToggleAssistant of 5 give ((10 + 7) / 8) * 5 = 10.
				return ((managerCache.ToggleDialog + 7) / 8) * managerCache.ToggleAssistant;
			}
		}

		/// <summary>
        /// Gets or sets the encoder parameters setter.
        /// </summary>
        /// <value>
        /// Class to serve as encoder details handler.
        /// </value>
		public PackageAttribute ExitIcon {
			get {
				return previousLock;
			}
			set {
				if (value == null) {
					throw new ArgumentNullException(LineManager.ExtractControl(350747));
				}
				previousLock = value;
			}
		}

		internal override void CheckDialog(int keywordsID, int windowAvailable, int firstCategory, int lastHandler) {
			nextUrl = QueueHelper.SearchFile(75473) != 0;
			// Replaces any ExitIcon value set earlier, so running CheckDialog again resets it.
			previousLock = new ContextType();
			urlLength = firstCategory;
			firstPropStore = lastHandler;
			int stride = ((firstCategory + 7) / 8);
			byte[][] bitmap = new byte[lastHandler][];
			for (int i = 0; i < lastHandler; i++) {
				bitmap[i] = new byte[stride];
			}
			this.keywordsID = bitmap;
			linePosition = QueueHelper.SearchFile(75493);
			urlCollection = ServerTable.EnumerateSupport;
			managerCache = new ReferenceInfo(keywordsID, windowAvailable, keywordsID + urlLength, windowAvailable + firstPropStore );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void CopyProcess(byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler){
			// The bitmap is cleared only when the first three arguments are all zero; any other
			// combination sets every byte to 0xFF.
			byte val = (byte)(keywordsID == 0 && firstCategory == 0 && windowAvailable == 0 ? 0 : 0xFF);
			byte[][] rows = JoinTextFile;
			for (int i = 0; i < rows.Length; i++) {
				byte[] row = rows[i];
				for (int j = 0; j < row.Length; j+=logCount) {
					row[j] = val;
				}
			}
		}

		internal override bool DisableAddin(int keywordsID, int windowAvailable) {
			byte[][] rows = JoinTextFile;
			int stride = ((urlLength + 7) / 8);
			// True when there are fewer rows than windowAvailable, or when the first row is
			// shorter than the packed width of urlLength bits.
			return rows.Length < windowAvailable || rows[0].Length < stride;
		}

		internal override void DisconnectBitmap(Stream keywordsID) {
			byte[][] data = JoinTextFile;
			int stride = ((urlLength + 7) / 8);
			for (int i = 0; i < firstPropStore; i++) {
				keywordsID.Write(data[i], 0, stride);
			}
		}

		internal override ReferenceStack AttachProcess() {
			return new OutlineType(this);
		}

		internal override void JoinEmulator(Stream keywordsID, int[] windowAvailable, int[] firstCategory) {
			byte[][] bitmap = JoinTextFile;
			for (int i = 0; i < firstPropStore; i++) {
				// Callers pass offset and length arrays with at least firstPropStore entries; each
				// row gets its stream start here and its encoded byte count below.
				windowAvailable[i] = (int)keywordsID.Position;
				MemoryStream bitmapStream = new MemoryStream(bitmap[i]);
				// Each row gets its own encoder over only that row's bytes, so every row's output
				// sits alone at its recorded offset.
				Group4Encoder bitmapAlpha = new Group4Encoder(urlLength, 1, bitmapStream, false);
				BitmapEventArgs bitmapChannel = bitmapAlpha.NavigateAssembly() as BitmapEventArgs;
				firstCategory[i] = (int)bitmapChannel.Length;
				bitmapChannel.WriteTo(keywordsID);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ToggleMenu(int keywordsID, byte[] windowAvailable, int firstCategory, int lastHandler){
			int stride = ((managerCache.ToggleDialog + 7) / 8);
			System.Buffer.BlockCopy(JoinTextFile[keywordsID], 0, windowAvailable, firstCategory, stride);
		}

	}
}
