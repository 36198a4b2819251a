/*
 * Base type for structures parsed from a stream, plus static helpers that read numbers and arrays
 * by filling a per-thread scratch buffer and assembling its bytes with shifts. Each helper takes a
 * flag by reference and folds the outcome of its read into it. Derived parsers pass their own
 * lockLength, so one flag sums up every read made while building an object.
 */
using System;
namespace GARSALIX.Applications.PDFXplorer {
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class PcitureCollection {
		[System.ThreadStatic]
		private static byte[] rootManager;
		/// <summary>
		/// Backs HideImage and is passed by reference into the static readers, so each read a
		/// parser performs updates this object's flag.
		/// </summary>
		protected bool lockLength;
		protected int containerCache;
		protected byte[] nodeCache;
		protected uint currentUserData;
		internal PcitureCollection() {
			lockLength = FileStream.ProcessOutline(1436568) != 0;
		}
		/// <summary>
		/// The readers assemble their values from this shared buffer, so a result must be taken
		/// before the next read on the same thread overwrites it. The requested span must also fit
		/// within the buffer's length, or Stream.Read throws.
		/// </summary>
		protected static byte[] OpenFunction {
			get {
				if (rootManager == null) {
					rootManager = new byte[FileStream.ProcessOutline(1436180)];
				}
				return rootManager;
			}
		}
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool HideImage {
			get {
				return lockLength;
			}
			set {
				lockLength = value;
			}
		}
		internal int UncheckTextFile {
			get {
				return containerCache;
			}
			set {
				containerCache = value;
			}
		}
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public byte[] FormatDatabase {
			get {
				return nodeCache;
			}
			internal set {
				nodeCache = value;
			}
		}
		internal uint AddFile {
			get {
				return currentUserData;
			}
			set {
				currentUserData = value;
			}
		}
		/// <summary>
		/// Builds a fractional value from one ushort. The shifted part is reinterpreted as a signed
		/// short, after extra bits are ORed in when the masked test matches. The masked low part,
		/// divided by the AllocateStub value, is then added to it.
		/// </summary>
		internal static double SaveControl(System.IO.Stream wrapperSet, ref bool colorInitialized) {
			ushort raw = ExitNetwork(wrapperSet, ref colorInitialized);
			ushort integerPart = (ushort)(raw >> FileStream.ProcessOutline(1436184));
			if ((integerPart & FileStream.ProcessOutline(1436188)) == FileStream.ProcessOutline(1436192)) {
				integerPart = (ushort)(integerPart | FileStream.ProcessOutline(1436196));
			}
			short signedPart = (short)integerPart;
			return signedPart + (raw & FileStream.ProcessOutline(1436200)) / FileStream.AllocateStub(1436204);
		}
		internal static uint DisposeCondition(System.IO.Stream wrapperSet, ref bool colorInitialized) {
			byte[] buffer = OpenFunction;
			// Stream.Read may return fewer bytes than requested even before the end, so the count
			// is compared rather than assumed.
			int bytesRead = wrapperSet.Read(buffer, FileStream.ProcessOutline(1436208), FileStream.ProcessOutline(1436212));
			ref bool readOk = ref colorInitialized;
			int readOkValue;
			// The flag is recomputed from the byte count only when it is true on entry; when it is
			// already false, it is set from a fixed value instead.
			if (colorInitialized) {
				readOkValue = bytesRead == FileStream.ProcessOutline(1436216) ? 1 : 0;
			} else readOkValue = FileStream.ProcessOutline(1436220);
			readOk = readOkValue != 0;
			// Each buffered byte is widened to uint before shifting so the shift keeps its high
			// bits, and then the parts are summed into one value.
			return ((uint)buffer[FileStream.ProcessOutline(1436224)] << FileStream.ProcessOutline(1436228)) + ((uint)buffer[FileStream.ProcessOutline(1436232)] << FileStream.ProcessOutline(1436236)) + ((uint)buffer[FileStream.ProcessOutline(1436240)] << FileStream.ProcessOutline(1436244)) + buffer[FileStream.ProcessOutline(1436248)];
		}
		internal static uint OrderDeployment(System.IO.Stream wrapperSet, ref bool colorInitialized) {
			byte[] buffer = OpenFunction;
			int bytesRead = wrapperSet.Read(buffer, FileStream.ProcessOutline(1436252), FileStream.ProcessOutline(1436256));
			ref bool readOk = ref colorInitialized;
			int readOkValue;
			if (colorInitialized) {
				readOkValue = bytesRead == FileStream.ProcessOutline(1436260) ? 1 : 0;
			} else readOkValue = FileStream.ProcessOutline(1436264);
			readOk = readOkValue != 0;
			return ((uint)buffer[FileStream.ProcessOutline(1436268)] << FileStream.ProcessOutline(1436272)) + ((uint)buffer[FileStream.ProcessOutline(1436276)] << FileStream.ProcessOutline(1436280)) + buffer[FileStream.ProcessOutline(1436284)];
		}
		internal static double GenerateBookmark(System.IO.Stream wrapperSet, ref bool colorInitialized) {
			// The uint passes through float before the division, and float keeps a 24-bit
			// significand, so for example 16777217 becomes 16777216.
			return (float)DisposeCondition(wrapperSet, ref colorInitialized) / FileStream.AllocateStub(1436288);
		}
		internal static ushort ExitNetwork(System.IO.Stream wrapperSet, ref bool colorInitialized) {
			byte[] buffer = OpenFunction;
			int bytesRead = wrapperSet.Read(buffer, FileStream.ProcessOutline(1436292), FileStream.ProcessOutline(1436296));
			ref bool readOk = ref colorInitialized;
			int readOkValue;
			if (colorInitialized) {
				readOkValue = bytesRead == FileStream.ProcessOutline(1436300) ? 1 : 0;
			} else readOkValue = FileStream.ProcessOutline(1436304);
			readOk = readOkValue != 0;
			return (ushort)((buffer[FileStream.ProcessOutline(1436308)] << FileStream.ProcessOutline(1436312)) + buffer[FileStream.ProcessOutline(1436316)]);
		}
		internal static short TestComponent(System.IO.Stream wrapperSet, ref bool colorInitialized) {
			// Reinterprets the unsigned bits without a range check, so 0xFFFF comes back as -1 and
			// 0x8000 as -32768.
			return (short)ExitNetwork(wrapperSet, ref colorInitialized);
		}
		internal static byte RegisterAction(System.IO.Stream wrapperSet, ref bool colorInitialized) {
			// ReadByte returns -1 at end of stream, and the byte cast turns that into 255, so the
			// returned byte alone cannot tell end of stream from a real 255. The flag update
			// compares the raw int before the cast.
			int value = wrapperSet.ReadByte();
			colorInitialized = (!colorInitialized ? FileStream.ProcessOutline(1436328) : (value == FileStream.ProcessOutline(1436320) ? 1 : 0) == FileStream.ProcessOutline(1436324) ? 1 : 0) != 0;
			return (byte)value;
		}
		internal static void HideForm(System.IO.Stream wrapperSet, byte[] colorInitialized, ref bool childCaption) {
			HideForm(wrapperSet, colorInitialized, FileStream.ProcessOutline(1436332), colorInitialized.Length, ref childCaption);
		}
		internal static void HideForm(System.IO.Stream wrapperSet, byte[] colorInitialized, int childCaption, int idInstance, ref bool currentCategory) {
			int bytesRead = wrapperSet.Read(colorInitialized, childCaption, idInstance);
			ref bool readOk = ref currentCategory;
			int readOkValue;
			// With the flag true on entry, it ends true only if all idInstance requested bytes
			// arrived in the caller's array at childCaption.
			if (currentCategory) {
				readOkValue = bytesRead == idInstance ? 1 : 0;
			} else readOkValue = FileStream.ProcessOutline(1436336);
			readOk = readOkValue != 0;
		}
		internal static void FormatStore(System.IO.Stream wrapperSet, ushort[] colorInitialized, ref bool childCaption) {
			byte[] buffer = OpenFunction;
			// Requests Length times a fixed per-element size, so an empty array asks for zero
			// bytes, leaves the array untouched and passes the count check.
			int bytesRead = wrapperSet.Read(buffer, FileStream.ProcessOutline(1436340), colorInitialized.Length * FileStream.ProcessOutline(1436344));
			childCaption = (!childCaption ? FileStream.ProcessOutline(1436352) : bytesRead == colorInitialized.Length * FileStream.ProcessOutline(1436348) ? 1 : 0) != 0;
			for (int index = FileStream.ProcessOutline(1436356); index < colorInitialized.Length; index += FileStream.ProcessOutline(1436376)) {
				colorInitialized[index] = (ushort)((buffer[FileStream.ProcessOutline(1436360) * index] << FileStream.ProcessOutline(1436364)) + buffer[FileStream.ProcessOutline(1436368) * index + FileStream.ProcessOutline(1436372)]);
			}
		}
		internal static void FormatStore(System.IO.Stream wrapperSet, int[] colorInitialized, ref bool childCaption) {
			byte[] buffer = OpenFunction;
			int bytesRead = wrapperSet.Read(buffer, FileStream.ProcessOutline(1436380), colorInitialized.Length * FileStream.ProcessOutline(1436384));
			ref bool readOk = ref childCaption;
			int readOkValue;
			if (childCaption) {
				readOkValue = bytesRead == colorInitialized.Length * FileStream.ProcessOutline(1436388) ? 1 : 0;
			} else readOkValue = FileStream.ProcessOutline(1436392);
			readOk = readOkValue != 0;
			for (int index = FileStream.ProcessOutline(1436396); index < colorInitialized.Length; index += FileStream.ProcessOutline(1436416)) {
				// Values are truncated to ushort before being stored in the int array, so each
				// element stays within 0 to 65535.
				colorInitialized[index] = (ushort)((buffer[FileStream.ProcessOutline(1436400) * index] << FileStream.ProcessOutline(1436404)) + buffer[FileStream.ProcessOutline(1436408) * index + FileStream.ProcessOutline(1436412)]);
			}
		}
		internal static void ReduceDatabase(System.IO.Stream wrapperSet, short[] colorInitialized, ref bool childCaption) {
			byte[] buffer = OpenFunction;
			int bytesRead = wrapperSet.Read(buffer, FileStream.ProcessOutline(1436420), colorInitialized.Length * FileStream.ProcessOutline(1436424));
			ref bool readOk = ref childCaption;
			int readOkValue;
			if (childCaption) {
				readOkValue = bytesRead == colorInitialized.Length * FileStream.ProcessOutline(1436428) ? 1 : 0;
			} else readOkValue = FileStream.ProcessOutline(1436432);
			readOk = readOkValue != 0;
			for (int index = FileStream.ProcessOutline(1436436); index < colorInitialized.Length; index += FileStream.ProcessOutline(1436456)) {
				// The cast to short reinterprets the summed bits, so for example 65535 is stored
				// as -1.
				colorInitialized[index] = (short)((buffer[FileStream.ProcessOutline(1436440) * index] << FileStream.ProcessOutline(1436444)) + buffer[FileStream.ProcessOutline(1436448) * index + FileStream.ProcessOutline(1436452)]);
			}
		}
		internal static void ReduceDatabase(System.IO.Stream wrapperSet, int[] colorInitialized, ref bool childCaption) {
			byte[] buffer = OpenFunction;
			int bytesRead = wrapperSet.Read(buffer, FileStream.ProcessOutline(1436460), colorInitialized.Length * FileStream.ProcessOutline(1436464));
			ref bool readOk = ref childCaption;
			int readOkValue;
			if (childCaption) {
				readOkValue = bytesRead == colorInitialized.Length * FileStream.ProcessOutline(1436468) ? 1 : 0;
			} else readOkValue = FileStream.ProcessOutline(1436472);
			readOk = readOkValue != 0;
			for (int index = FileStream.ProcessOutline(1436476); index < colorInitialized.Length; index += FileStream.ProcessOutline(1436496)) {
				colorInitialized[index] = (short)((buffer[FileStream.ProcessOutline(1436480) * index] << FileStream.ProcessOutline(1436484)) + buffer[FileStream.ProcessOutline(1436488) * index + FileStream.ProcessOutline(1436492)]);
			}
		}
		internal static void AttachToolbox(System.IO.Stream wrapperSet, uint[] colorInitialized, ref bool childCaption) {
			byte[] buffer = OpenFunction;
			int bytesRead = wrapperSet.Read(buffer, FileStream.ProcessOutline(1436500), colorInitialized.Length * FileStream.ProcessOutline(1436504));
			ref bool readOk = ref childCaption;
			int readOkValue;
			if (childCaption) {
				readOkValue = bytesRead == colorInitialized.Length * FileStream.ProcessOutline(1436508) ? 1 : 0;
			} else readOkValue = FileStream.ProcessOutline(1436512);
			readOk = readOkValue != 0;
			int offset = FileStream.ProcessOutline(1436516);
			for (int index = FileStream.ProcessOutline(1436520); index < colorInitialized.Length; index += FileStream.ProcessOutline(1436552)) {
				offset = FileStream.ProcessOutline(1436524) * index;
				// Four buffered bytes per element are widened, shifted and summed, as
				// DisposeCondition does for a single value.
				colorInitialized[index] = ((uint)buffer[offset] << FileStream.ProcessOutline(1436528)) + ((uint)buffer[offset + FileStream.ProcessOutline(1436532)] << FileStream.ProcessOutline(1436536)) + ((uint)buffer[offset + FileStream.ProcessOutline(1436540)] << FileStream.ProcessOutline(1436544)) + buffer[offset + FileStream.ProcessOutline(1436548)];
			}
		}
		internal static PcitureCollection ToggleDirectory(System.IO.Stream wrapperSet, uint colorInitialized) {
			long startPosition = wrapperSet.Position;
			PcitureCollection result = new PcitureCollection();
			if (colorInitialized > (uint)FileStream.ProcessOutline(1436556)) {
				// Only lengths above a fixed threshold are checked against the stream end, and the
				// result of that comparison replaces the constructor's value of HideImage.
				result.HideImage = (startPosition + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1436560);
			}
			long remaining = Math.Max(0L, wrapperSet.Length - startPosition);
			// The copy length is clamped to the bytes left and to int.MaxValue. For example, with
			// Length 100, Position 90 and a declared 50, remaining is 10 and the array holds 10
			// bytes; a position past the end gives 0.
			int length = (int)Math.Min((long)colorInitialized, Math.Min(remaining, (long)int.MaxValue));
			result.nodeCache = new byte[length];
			int bytesRead = wrapperSet.Read(result.nodeCache, FileStream.ProcessOutline(1436564), length);
			return result;
		}
	}
}
