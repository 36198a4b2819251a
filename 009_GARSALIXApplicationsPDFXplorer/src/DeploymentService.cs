/*
 * Parses a counted list of records from a stream. DeploymentService reads a count and then that
 * many DriveSet entries. Each DriveSet reads a kind value and a relative offset, jumps to that
 * offset to parse a ScriptTable, and then returns to where it was. Every object carries the
 * inherited flag, which the base-class readers update by reference as they consume bytes.
 */
namespace GARSALIX.Applications.PDFXplorer {
	internal class DeploymentService : PcitureCollection {
		private ushort activeLine;
		private DriveSet[] versionInstance;
		internal DeploymentService() : base() {
		}
		internal ushort OpenDomain {
			get {
				return activeLine;
			}
			set {
				activeLine = value;
			}
		}
		internal DriveSet[] ViewMemory {
			get {
				return versionInstance;
			}
			set {
				versionInstance = value;
			}
		}
		/// <summary>
		/// Records are read back to back from the current position. The loop can read each record
		/// straight after the previous one only because DriveSet puts the stream position back
		/// after its jump. A count of zero gives an empty array, and every record resolves its
		/// offset against startPosition, which is captured before the count is read.
		/// </summary>
		internal static DeploymentService ToggleDirectory(System.IO.Stream wrapperSet, int colorInitialized) {
			long startPosition = wrapperSet.Position;
			DeploymentService result = new DeploymentService();
			if (colorInitialized > FileStream.ProcessOutline(1436600)) {
				result.HideImage = (startPosition + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1436604);
			}
			result.activeLine = PcitureCollection.ExitNetwork(wrapperSet, ref result.lockLength);
			result.versionInstance = new DriveSet[(int)result.activeLine];
			for (int index = FileStream.ProcessOutline(1436608); index < result.activeLine; index += FileStream.ProcessOutline(1436616)) {
				result.versionInstance[index] = DriveSet.ToggleDirectory(wrapperSet, FileStream.ProcessOutline(1436612), startPosition);
			}
			return result;
		}
	}
	internal class DriveSet : PcitureCollection {
		private AspectLoader cancelHandle;
		private ushort previousValues;
		private ScriptTable syncObjectAvailable;
		internal DriveSet() : base() {
		}
		internal AspectLoader LoadDirectory {
			get {
				return cancelHandle;
			}
			set {
				cancelHandle = value;
			}
		}
		internal ushort CheckAddin {
			get {
				return previousValues;
			}
			set {
				previousValues = value;
			}
		}
		internal ScriptTable QuoteBitmap {
			get {
				return syncObjectAvailable;
			}
			set {
				syncObjectAvailable = value;
			}
		}
		internal static DriveSet ToggleDirectory(System.IO.Stream wrapperSet, int colorInitialized, long childCaption) {
			DriveSet result = new DriveSet();
			if (colorInitialized > FileStream.ProcessOutline(1436620)) {
				result.HideImage = (wrapperSet.Position + colorInitialized > wrapperSet.Length ? 1 : 0) == FileStream.ProcessOutline(1436624);
			}
			// The unsigned value is narrowed to int and then cast to the AspectLoader enum. A
			// value with no named member is kept as a plain number, and ToString then prints that
			// number.
			result.cancelHandle = (AspectLoader)((int)(PcitureCollection.DisposeCondition(wrapperSet, ref result.lockLength)));
			result.previousValues = PcitureCollection.ExitNetwork(wrapperSet, ref result.lockLength);
			long returnPosition = wrapperSet.Position;
			// The offset is added to the base position passed in by the list parser, not to the
			// current position, so every record in one list shares the same base.
			wrapperSet.Seek(childCaption + result.previousValues, (System.IO.SeekOrigin)FileStream.ProcessOutline(1436628));
			result.syncObjectAvailable = ScriptTable.ToggleDirectory(wrapperSet, FileStream.ProcessOutline(1436632));
			wrapperSet.Position = returnPosition;
			return result;
		}
		public override string ToString() {
			return cancelHandle.ToString();
		}
	}
}
