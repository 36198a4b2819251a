/*
 * ProcessEventArgs that can be tied to a MenuItemScope. The tie is mirrored into PublishPciture
 * and changes how GenerateOutline is read and written. With a scope, the stored base value is
 * measured back from the scope's ResolveStub. The setter also updates DisposeServer depending on
 * the scope's SaveVector mode.
 */
namespace GARSALIX.Applications.PDFXplorer {
	public class VectorScope : ProcessEventArgs {

		private MenuItemScope childLock = null;


		public VectorScope() {
			keywordsToken = (CommandSite)AspectSettings.DisposeTreeNode(48093);
		}


		internal VectorScope(AspectStack nextValues) {
			PublishPciture = nextValues;
			keywordsToken = (CommandSite)AspectSettings.DisposeTreeNode(48097);
		}


		public MenuItemScope IncreaseComponent {
			get {
				return childLock;
			}
			set {
				// Assigning the current value does nothing. Null writes a fresh WindowScope in
				// place of the scope's PublishOutline.
				if(this.IncreaseComponent != value) {
					childLock = value;
					if(childLock == null) {
						PublishPciture[AspectSettings.DisposeTreeNode(48053)] = new WindowScope();
					} else {
						PublishPciture[AspectSettings.DisposeTreeNode(48057)] = childLock.PublishOutline;
					}
				}
			}
		}


		public override double GenerateOutline {
			get {
				double nextValues = base.GenerateOutline;
				MenuItemScope keywordsToken = this.IncreaseComponent;
				if(keywordsToken != null) {
					// With ResolveStub 800 and a stored 700, the getter returns 100.
					nextValues = keywordsToken.ResolveStub - nextValues;
				}
				return nextValues;
			}
			set {
				double nextValues = AspectSettings.AllocateQueue(48061);
				double keywordsToken = this.DisposeServer;
				MenuItemScope addressPosition = this.IncreaseComponent;

				if(addressPosition != null) {
					int frameMode = addressPosition.SaveVector;
					if(frameMode <= AspectSettings.DisposeTreeNode(48069)) {
						// Mode 0 stores ResolveStub minus value, so with ResolveStub 800 a value
						// of 100 is stored as 700 and read back as 100. DisposeServer keeps its
						// current value. A mode matching no branch stores the AspectSettings
						// default.
						if(frameMode == 0) {
							nextValues = addressPosition.ResolveStub - value;
						} else if(frameMode == AspectSettings.DisposeTreeNode(48073)) {
							keywordsToken = value;
							nextValues = AspectSettings.AllocateQueue(48085);
						}
					} else if(frameMode == AspectSettings.DisposeTreeNode(48077)) {
						keywordsToken = addressPosition.ConnectConnection;
						nextValues = value;
					} else if(frameMode == AspectSettings.DisposeTreeNode(48081)) {
						nextValues = addressPosition.ConnectConnection;
						keywordsToken = addressPosition.ResolveStub - value;
					}
				} else {
					// Without a scope the value is stored as given, and DisposeServer is rewritten
					// with its own value.
					nextValues = value;
				}
				base.GenerateOutline = nextValues;
				this.DisposeServer = keywordsToken;
			}
		}
	}
}
