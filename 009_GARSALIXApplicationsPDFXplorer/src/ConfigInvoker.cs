/*
 * Bundles three ushort values that the constructor sets together, exposed in constructor order as
 * DetachSolution, AllocateStub and AllocateMenu. Each can be read or written on its own, with no
 * checks or derived values.
 */
namespace GARSALIX.Applications.PDFXplorer {
	class ConfigInvoker {
		ushort wrapperSet;
		ushort colorInitialized;
		ushort childCaption;
		internal ConfigInvoker(ushort wrapperSet, ushort colorInitialized, ushort childCaption) {
			this.wrapperSet = wrapperSet;
			this.colorInitialized = colorInitialized;
			this.childCaption = childCaption;
		}
		internal ushort DetachSolution {
			get {
				return wrapperSet;
			}
			set {
				wrapperSet = value;
			}
		}
		internal ushort AllocateStub {
			get {
				return colorInitialized;
			}
			set {
				colorInitialized = value;
			}
		}
		internal ushort AllocateMenu {
			get {
				return childCaption;
			}
			set {
				childCaption = value;
			}
		}
	}
}
