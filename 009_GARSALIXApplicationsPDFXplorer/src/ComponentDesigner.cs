/*
 * Keeps a MethodStack dictionary in step with its properties. Assigning DetachSolution stores the
 * DialogStack and copies its FormatConfig under one key, and AllocateStub writes a flag under one
 * key and reads one that defaults to false.
 */
using System;


namespace GARSALIX.Applications.PDFXplorer {
	public class ComponentDesigner {
		private MethodStack wrapperSet = null;
		private DialogStack colorInitialized;

		/// <summary>
		/// Initializes a new instance of the <see cref="ComponentDesigner"/> class.
		/// </summary>
		public ComponentDesigner(DialogStack colorInitialized) {
			// The dictionary has to exist before DetachSolution is assigned, because the setter
			// writes into it.
			this.wrapperSet = new MethodStack();
			DetachSolution = colorInitialized;
		}

		internal MethodStack ProcessOutline {
			get { return wrapperSet; }
		}

		/// <exception cref="ArgumentNullException">value is null.</exception>
		public DialogStack DetachSolution {
			get { return colorInitialized; }
			set {
				if(value == null) {
					throw new ArgumentNullException("value");
				}

				colorInitialized = value;
				wrapperSet[ActivitySite.parentReason] = colorInitialized.FormatConfig;
			}
		}

		public bool AllocateStub {
			get { return wrapperSet.OpenBookmark(DeploymentProvider.FindCondition(405005), false); }
			set { wrapperSet[ActivitySite.versionHeader] = new ActivityOptions(value); }
		}
	}
}
