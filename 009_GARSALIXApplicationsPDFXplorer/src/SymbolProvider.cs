/*
 * Keeps a list of strings in step with an AspectFactory. Every insert, replace, remove and clear
 * on the collection is repeated on the factory at the same index. The factory stores a
 * QueueDictionary wrapping the string, or ProcessFactory.ResolveBookmark for a null string.
 */
namespace GARSALIX.Applications.PDFXplorer {
	public class SymbolProvider : System.Collections.ObjectModel.Collection<string> {
		AspectFactory wrapperSet;
		public SymbolProvider() {
			this.wrapperSet = new AspectFactory();
		}
		/// <summary>
		/// Builds the list from an existing factory. An entry that is a QueueDictionary contributes
		/// its CopyComponent text, and any other entry contributes null.
		/// </summary>
		internal SymbolProvider(AspectFactory wrapperSet) {
			this.wrapperSet = wrapperSet;
			for (int listStoreRoute = FileStream.ProcessOutline(1644191); listStoreRoute < wrapperSet.GeneratePlugin; listStoreRoute += FileStream.ProcessOutline(1644195)) {
				QueueDictionary serverCollection = wrapperSet[listStoreRoute] as QueueDictionary;
				if (serverCollection != null) {
					// Calling base.InsertItem skips the override below, so the factory, which
					// already holds this entry, is not written again.
					base.InsertItem(listStoreRoute, serverCollection.CopyComponent);
				} else {
					base.InsertItem(listStoreRoute, null);
				}
			}
		}
		/// <summary>
		/// Returns the same factory the list mirrors, typed as ServerCollection.
		/// </summary>
		internal ServerCollection FindCondition {
			get {
				return this.wrapperSet;
			}
		}
		protected override void InsertItem(int index, string newItem) {
			base.InsertItem(index, newItem);
			ServerCollection freeStore = newItem == null ? ProcessFactory.ResolveBookmark : new QueueDictionary(newItem);
			this.wrapperSet.IncreaseControl(index, freeStore);
		}
		protected override void SetItem(int index, string newItem) {
			base.SetItem(index, newItem);
			ServerCollection freeStore = newItem == null ? ProcessFactory.ResolveBookmark : new QueueDictionary(newItem);
			this.wrapperSet[index] = freeStore;
		}
		protected override void RemoveItem(int index) {
			base.RemoveItem(index);
			this.wrapperSet.ReplaceDevice(index);
		}
		protected override void ClearItems() {
			base.ClearItems();
			this.wrapperSet.SelectStore();
		}
	}
}
