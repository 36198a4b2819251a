/*
 * Holds five settings. The constructor gives starting objects to the first three, and the last two
 * stay at null or their default. Setters of the first three reject null with
 * ArgumentNullException, taking the parameter name from DeploymentProvider.FindCondition. The last
 * two setters accept any value.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer {
	public class AddinResolver {
		OptionsTree wrapperSet;
		ReferenceStream colorInitialized;
		PartitionCollection childCaption;
		TextFileStack idInstance;
		VerticalAlignmentKind currentCategory;
		public AddinResolver() {
			// The first argument is a ProcessOutline result cast to BuiltInFontNumber.
			wrapperSet = new SymbolList((BuiltInFontNumber)FileStream.ProcessOutline(2400053), FileStream.AllocateMenu(2400057));
			colorInitialized = new ReferenceStream((BookmarkSerializer)new VectorService());
			childCaption = new PartitionCollection(FileStream.AllocateMenu(2400065), FileStream.AllocateMenu(2400073));
		}
		public OptionsTree AllocateMenu {
			get {
				return wrapperSet;
			}
			set {
				if (value == null) {
					throw new ArgumentNullException(DeploymentProvider.FindCondition(415359));
				}

				wrapperSet = value;
			}
		}
		public ReferenceStream GenerateLine {
			get {
				return colorInitialized;
			}
			set {
				if (value == null) {
					throw new ArgumentNullException(DeploymentProvider.FindCondition(546256));
				}

				colorInitialized = value;
			}
		}
		public PartitionCollection ReplaceFunction {
			get {
				return childCaption;
			}
			set {
				if (value == null) {
					throw new ArgumentNullException(DeploymentProvider.FindCondition(546267));
				}

				childCaption = value;
			}
		}
		/// <summary>
		/// Starts as null because the constructor never sets it, and it can be set back to null.
		/// </summary>
		public TextFileStack ResolveControl {
			get {
				return idInstance;
			}
			set {
				idInstance = value;
			}
		}
		public VerticalAlignmentKind AddPage {
			get {
				return currentCategory;
			}
			set {
				currentCategory = value;
			}
		}
	}
}
