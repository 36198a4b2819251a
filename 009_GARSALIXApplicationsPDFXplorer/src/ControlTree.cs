/*
 * AssemblyFactory built from an AddinStack that adds two bool flags, both false until set. They
 * are plain fields and are not written into the stack.
 */
namespace GARSALIX.Applications.PDFXplorer {
	internal class ControlTree:AssemblyFactory {
		private bool childLock;


		private bool lastHandler;

		internal ControlTree(AddinStack nextValues)
			: base(nextValues) {
		}


		internal bool ReduceGroup {
			get {
				return childLock;
			}
			set {
				childLock = value;
			}
		}

		internal bool OrderOutline {
			get {
				return lastHandler;
			}
			set {
				lastHandler = value;
			}
		}
	}
}
