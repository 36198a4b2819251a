/*
 * Keeps a bitmap as one flat byte array of (urlLength + 7) / 8 bytes per row times firstPropStore
 * rows, with fill, size check, raw write and single-pass Group4Encoder output. Every constructor
 * ends in CheckDialog, which sizes the array and builds managerCache. UncheckDevice can later swap
 * in another buffer without touching those sizes.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
	public class LineSet : DeviceSerializer
	{
		private PackageAttribute previousLock;

		public LineSet(int keywordsID, int windowAvailable) : this(QueueHelper.SearchFile(75441), QueueHelper.SearchFile(75445), keywordsID, windowAvailable) { }

		public LineSet() { CheckDialog(QueueHelper.SearchFile(75449), QueueHelper.SearchFile(75453), QueueHelper.SearchFile(75457), QueueHelper.SearchFile(75461)); }

		internal LineSet(int keywordsID, int windowAvailable, int firstCategory, int lastHandler) { CheckDialog(keywordsID, windowAvailable, firstCategory, lastHandler); }


		/// <summary>
        /// Maximum size of the encoded buffer.
        /// </summary>
        /// <value>
        /// <see cref="System.Int64">64-bit integer</see> value specifying the maximum size of the encoded buffer.
        /// </value>
		internal override long RegisterConfig {
			get {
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
			nextUrl = QueueHelper.SearchFile(75373) != 0;
			previousLock = new ContextType();
			urlLength = firstCategory;
			firstPropStore = lastHandler;
			// A width of 10 and a height of 4 give 2 * 4 = 8 bytes, with rows stored back to back.
			this.keywordsID = new byte[((firstCategory + 7) / 8) * lastHandler];
			linePosition = QueueHelper.SearchFile(75385);
			urlCollection = ServerTable.EnumerateSupport;
			managerCache = new ReferenceInfo(keywordsID, windowAvailable, keywordsID + urlLength, windowAvailable + firstPropStore );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void CopyProcess(byte keywordsID, byte windowAvailable, byte firstCategory, byte lastHandler){
			// The bytes become zero only when the first three arguments are all zero; otherwise
			// every byte becomes 0xFF.
			byte val = (byte)(keywordsID == 0 && firstCategory == 0 && windowAvailable == 0 ? 0 : 0xFF);
			for (int i = 0; i < this.keywordsID.Length; i++) {
				this.keywordsID[i] = val;
			}
		}

		internal override void DisconnectBitmap(Stream keywordsID) {
			keywordsID.Write(this.keywordsID, 0, this.keywordsID.Length);
		}

		internal override ReferenceStack AttachProcess() {
			return new AssistantQueue(this);
		}

		internal override bool DisableAddin(int keywordsID, int windowAvailable) {
			// True when the packed size of keywordsID bits by windowAvailable rows is more than
			// the buffer holds.
			return (keywordsID + 7) / 8 * windowAvailable > this.keywordsID.Length;
		}

		internal override void UncheckDevice(Object keywordsID) {
			// The cast throws if the object is not a byte array, and urlLength, firstPropStore and
			// managerCache keep their old values.
			this.keywordsID = (byte[])keywordsID;
		}

		internal override int NavigateTextFile() {
			return 0;
		}

		internal override void JoinEmulator(Stream keywordsID, int[] windowAvailable, int[] firstCategory) {
			byte[] bitmap = JoinTextFile;
			MemoryStream bitmapStream = new MemoryStream(bitmap);
			// The whole buffer is encoded in one call, and the offset and length arrays are left
			// untouched.
			Group4Encoder bitmapAlpha = new Group4Encoder(managerCache.ToggleDialog, managerCache.ToggleAssistant, bitmapStream, false);
			StreamBuffer bitmapChannel = bitmapAlpha.NavigateAssembly();
			bitmapChannel.WriteTo(keywordsID);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void ToggleMenu(int keywordsID, byte[] windowAvailable, int firstCategory, int lastHandler){
			int stride = (managerCache.ToggleDialog + 7) / 8;
			// Row keywordsID starts at keywordsID * stride in the flat buffer; with a stride of 2,
			// row 3 begins at byte 6.
			System.Buffer.BlockCopy(JoinTextFile, keywordsID * stride, windowAvailable, firstCategory, stride);
		}

	}
}
