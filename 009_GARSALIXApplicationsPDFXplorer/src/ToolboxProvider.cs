/*
 * ProcessEventArgs whose index lives as a LineTable inside its PublishPciture stack. Each
 * constructor sets the inherited keywordsToken to a CommandSite value from AspectSettings. The
 * internal one does so after adopting an existing stack.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer {
	public class ToolboxProvider : ProcessEventArgs {


		public ToolboxProvider() {
			keywordsToken = (CommandSite)AspectSettings.DisposeTreeNode(48117);
		}

		internal ToolboxProvider(AspectStack nextValues) {
			PublishPciture = nextValues;
			keywordsToken = (CommandSite)AspectSettings.DisposeTreeNode(48121);
		}

		/// <summary>
		/// Gets or sets the index of this ToolboxProvider.
		/// An <b>ArgumentOutOfRangeException</b> is thrown for values below the allowed minimum.
		/// </summary>
		public int AddMethod {
			get {
				// Expects the entry to exist, as provided by the setter or a loaded stack. The
				// stored number is cast to int.
				LineTable nextValues = this.PublishPciture[AspectSettings.DisposeTreeNode(48101)] as LineTable;
				return (int)nextValues.CheckOutline;
			}
			set {
				if(value < AspectSettings.DisposeTreeNode(48105)) {
					throw new ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(340453), TextFileSerializer.ShowBuilder(340474));
				}
				LineTable nextValues = this.PublishPciture[AspectSettings.DisposeTreeNode(48109)] as LineTable;
				// The first write creates the LineTable; later writes change it in place.
				if(nextValues == null) {
					nextValues = new LineTable();
					this.PublishPciture[AspectSettings.DisposeTreeNode(48113)] = nextValues;
				}
				nextValues.CheckOutline = value;
			}
		}

	}
}
