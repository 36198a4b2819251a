/*
 * Read-only record of an int, a PartitionQueue and a string, all fixed by the internal constructor
 * and exposed only through getters. None of them is checked for null or range.
 */
namespace GARSALIX.Applications.PDFXplorer {
	public class ComponentResolver {
		private int nextValues;
		private PartitionQueue keywordsToken;
		private string addressPosition;

		internal ComponentResolver(int nextValues,PartitionQueue keywordsToken,string addressPosition) {
			this.nextValues = nextValues;
			this.keywordsToken = keywordsToken;
			this.addressPosition = addressPosition;
		}

		public int UncheckView {
			get {
				return nextValues;
			}
		}

		public PartitionQueue DetachView {
			get {
				return keywordsToken;
			}
		}


		public string AllocateQueue {
			get {
				return addressPosition;
			}
		}

	}
}
