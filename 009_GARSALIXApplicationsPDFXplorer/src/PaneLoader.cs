/*
 * Plain holder for four values: an int, a ushort and two bytes. Each property reads and writes its
 * own private field with no checks or side effects, so any value of the type is stored and
 * returned unchanged. All four start at zero.
 */
namespace GARSALIX.Applications.PDFXplorer {
	/// <summary>
	/// Holds four values read and written through its properties.
	/// </summary>
	internal class PaneLoader {
		private int detachViewValue;

		private ushort allocateQueueValue;

		private byte generateOutlineValue;

		private byte publishPcitureValue;

		internal PaneLoader() {
		}

		internal int DetachView {
			get {
				return detachViewValue;
			}

			set {
				detachViewValue = value;
			}
		}

		internal ushort AllocateQueue {
			get {
				return allocateQueueValue;
			}

			set {
				allocateQueueValue = value;
			}
		}

		internal byte GenerateOutline {
			get {
				return generateOutlineValue;
			}

			set {
				generateOutlineValue = value;
			}
		}

		internal byte PublishPciture {
			get {
				return publishPcitureValue;
			}

			set {
				publishPcitureValue = value;
			}
		}
	} // end class
} // end namespace
