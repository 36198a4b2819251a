using System;

namespace GARSALIX.Applications.PDFXplorer {
	public class AssistantScope : BookmarkSerializer {
		private double queryHeader = FileStream.AllocateMenu(1365710);

		public AssistantScope(MenuDictionary value) : base(value) {
		}

		/// <summary>
		/// The setter clamps the value to a fixed range, so a value read back can differ from the
		/// one assigned.
		/// </summary>
		public double FindServer {
			get { return queryHeader; }
			set {
				queryHeader = value;

				if(queryHeader < FileStream.AllocateMenu(1365662)) {
					queryHeader = FileStream.AllocateMenu(1365670);
				}

				if(queryHeader > FileStream.AllocateMenu(1365678)) {
					queryHeader = FileStream.AllocateMenu(1365686);
				}
			}
		}

		/// <summary>
		/// Indicates whether this instance and a specified object are equal.
		/// </summary>
		/// <param name="obj">
		/// Object to compare with this instance, or null.
		/// </param>
		public override bool Equals(object obj) {
			AssistantScope comp = obj as AssistantScope;

			if(comp == null)
				return false;

			// Two instances are equal only when they share the same dictionary object and the same
			// clamped value.
			if((CheckMenuItem == comp.CheckMenuItem) == false) {
				return false;
			}

			return comp.FindServer == FindServer;
		}

		/// <summary>
		/// Returns a hash code for this instance.
		/// </summary>
		public override int GetHashCode() {
			return queryHeader.GetHashCode();
		}

		/// <summary>
		/// Writes one value at index i and returns the number of values written.
		/// </summary>
		internal override int OrderClient(double[] value, int i) {
			value[i] = queryHeader;

			return FileStream.ProcessOutline(1365706);
		}

		/// <summary>
		/// Clones the current instance.
		/// </summary>
		/// <returns>Creates and returns a duplicate of this object.</returns>
		public override BookmarkSerializer LoadDrive() {
			// The clone keeps the same dictionary reference; only the numeric value is copied.
			AssistantScope retValue = new AssistantScope((object)CheckMenuItem as MenuDictionary);

			retValue.FindServer = FindServer;

			return retValue;
		}
	}
}
