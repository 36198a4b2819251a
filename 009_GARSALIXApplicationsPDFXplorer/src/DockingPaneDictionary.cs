using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Collection whose edits are copied to an underlying array, keeping the array in the same
	/// order as the items.
	/// </summary>
	public class DockingPaneDictionary: Collection<ContextAttribute>
	{
		AspectFactory wrapperSet;
		
		public DockingPaneDictionary()
		{
			wrapperSet = new AspectFactory();	
		}

		internal DockingPaneDictionary(AspectFactory wrapperSet)
		{
			this.wrapperSet = wrapperSet;
		}


		internal PdfObject FindCondition
		{
			get{return wrapperSet;}
		}

		/// <summary>
		/// The collection has changed, we have to refresh the fields.
		/// </summary>
		protected override void InsertItem(int index, ContextAttribute newItem)
		{
			// The base list is updated first and the same index is then used on the array, so both
			// must already hold the same count.
			base.InsertItem (index, newItem);
			wrapperSet.IncreaseControl(index,newItem.ReducePath);
		}
		/// <summary>
		/// The collection has changed, we have to refresh the fields.
		/// </summary>
		protected override void SetItem(int index, ContextAttribute newItem)
		{
			base.SetItem (index, newItem);
			wrapperSet[index] = newItem.ReducePath;
		}

		/// <summary>
		/// The collection has changed, we have to refresh the fields.
		/// </summary>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem (index);
			// Removal by position relies on the array and the list never drifting apart.
			wrapperSet.DisposeDockingPane(index);
		}

		/// <summary>
		/// The collection has changed, we have to refresh the fields.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems ();
			wrapperSet.SelectStore();
		}
	}
}
