/*
 * Keeps a Collection of ViewSettings in step with an AspectStack that holds each item's
 * UnregisterPage dictionary. The overridden insert, replace, remove and clear methods change the
 * stack alongside the list, so both stay aligned only when items are edited through this
 * collection.
 */
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer {
	public class PartitionSite : Collection<ViewSettings> {
		private AspectStack nextValues;


		public PartitionSite() {
			nextValues = new AspectStack();
		}


		internal PartitionSite(AspectStack nextValues) {
			this.nextValues = nextValues;
			// Items other than AddinStack are skipped. base.InsertItem is called directly, so the
			// stack being read is not written back into.
			for(int index = AspectSettings.DisposeTreeNode(58462); index < nextValues.FindForm; index += AspectSettings.DisposeTreeNode(58466)) {
				AddinStack entry = nextValues[index] as AddinStack;
				if(entry != null) {
					ViewSettings action = ViewSettings.FormatSelection(entry);
					base.InsertItem(this.Count,action);
				}
			}
		}

		internal AspectStack ShowBuilder {
			get {
				return this.nextValues;
			}
		}

		protected override void InsertItem(int index,ViewSettings newAction) {
			base.InsertItem(index,newAction);
			// A QuoteForm result equal to this AspectSettings value is read as "not in the stack",
			// here and in SetItem. Only then is the dictionary inserted, so an item already
			// present is not added twice.
			if(this.nextValues.QuoteForm(newAction.UnregisterPage) == AspectSettings.DisposeTreeNode(58458)) {
				this.nextValues.Show(index,newAction.UnregisterPage);
			}
		}


		protected override void SetItem(int index,ViewSettings action) {
			ViewSettings oldAction = base[index];
			base.SetItem(index,action);
			var position = this.nextValues.QuoteForm(oldAction.UnregisterPage);
			// If the old item was not in the stack, the new one is not added to it either.
			if(position != AspectSettings.DisposeTreeNode(58458)) {
				this.nextValues.LoadView(oldAction.UnregisterPage);
				this.nextValues.Show(position,action.UnregisterPage);
			}
		}


		protected override void RemoveItem(int index) {
			ViewSettings removedAction = base[index];
			base.RemoveItem(index);
			this.nextValues.LoadView(removedAction.UnregisterPage);
		}

		protected override void ClearItems() {
			base.ClearItems();
			this.nextValues.ClosePage();
		}
	}
}
