/*
 * Describes a DatabaseEditor kind whose values come as groups of doubles, tied to one
 * AspectSettings entry and node type. SaveClient caps three values at an upper bound, then scales
 * and offsets each into one byte of a key array. NavigateOptions turns an array of the expected
 * length into a VectorService in the same way, and EnableCommand copies three values between
 * arrays. The name, config number and node type are constants, and equality depends only on type.
 */
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer {
	public class PathProvider : DatabaseEditor {
		public PathProvider() : base(AspectSettings.captionHeader) {
			base.m_NodeType = (StoreStream)FileStream.ProcessOutline(1365658);
		}

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		public override bool Equals(object obj) {
			// Any PathProvider, including an instance of a subclass, equals any other
			// PathProvider; no state is compared.
			return obj is PathProvider;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		/// <returns>
		/// A 32-bit signed integer hash code.
		/// </returns>
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string EditDockingPane {
			get { return DeploymentProvider.FindCondition(15887); }
		}

		public override int FormatConfig {
			get { return FileStream.ProcessOutline(1365442); }
		}

		internal override StoreStream GenerateDialog {
			get { return (StoreStream)FileStream.ProcessOutline(1365446); }
		}

		/// <summary>
		/// This method is hidden from editor listings. Only the upper bound is enforced, so a value
		/// below the expected range is not raised before the byte cast.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SaveClient(double[] value, int i, byte[] key, int j, int k) {
			if(value[i] > FileStream.AllocateMenu(1365450)) {
				value[i] = FileStream.AllocateMenu(1365458);
			}

			if(value[i + FileStream.ProcessOutline(1365466)] > FileStream.AllocateMenu(1365470)) {
				value[i + FileStream.ProcessOutline(1365478)] = FileStream.AllocateMenu(1365482);
			}

			if(value[i + FileStream.ProcessOutline(1365490)] > FileStream.AllocateMenu(1365494)) {
				value[i + FileStream.ProcessOutline(1365502)] = FileStream.AllocateMenu(1365506);
			}

			// Each stored byte is the capped value times a scale plus an offset; the cast to byte
			// drops any fraction of the result.
			key[j] = (byte)(value[i] * FileStream.AllocateMenu(1365514) + FileStream.AllocateMenu(1365522));
			key[j + FileStream.ProcessOutline(1365530)] = (byte)(value[i + FileStream.ProcessOutline(1365534)] * FileStream.AllocateMenu(1365538) + FileStream.AllocateMenu(1365546));
			key[j + FileStream.ProcessOutline(1365554)] = (byte)(value[i + FileStream.ProcessOutline(1365558)] * FileStream.AllocateMenu(1365562) + FileStream.AllocateMenu(1365570));
		}

		internal override void EnableCommand(double[] value, int index, double[] valueDestination, int destinationIndex) {
			valueDestination[destinationIndex] = value[index];
			valueDestination[destinationIndex + FileStream.ProcessOutline(1365578)] = value[index + FileStream.ProcessOutline(1365582)];
			valueDestination[destinationIndex + FileStream.ProcessOutline(1365586)] = value[index + FileStream.ProcessOutline(1365590)];
		}

		internal override BookmarkSerializer NavigateOptions(double[] value) {
			// A null array, or one of any other length, gives a default VectorService without
			// reading any elements.
			BookmarkSerializer retValue = value != null && value.Length == FileStream.ProcessOutline(1365594) ? new VectorService((byte)(FileStream.AllocateMenu(1365598) * value[FileStream.ProcessOutline(1365606)] + FileStream.AllocateMenu(1365610)), (byte)(FileStream.AllocateMenu(1365618) * value[FileStream.ProcessOutline(1365626)] + FileStream.AllocateMenu(1365630)), (byte)(FileStream.AllocateMenu(1365638) * value[FileStream.ProcessOutline(1365646)] + FileStream.AllocateMenu(1365650))) : new VectorService();

			return retValue;
		}
	}
}
