using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Represents a strongly typed collection of <see cref="OutlineStack"/> objects.
	/// </summary>
	public class ImageContext : Collection<OutlineStack>
	{
		AspectFactory wrapperSet;

		internal ImageContext(AspectFactory wrapperSet)
		{
			this.wrapperSet = wrapperSet;
			for(int i = FileStream.ProcessOutline(15377);i<wrapperSet.GeneratePlugin;i+=FileStream.ProcessOutline(15381))
			{
				StoreInfo bookmark = wrapperSet[i] as StoreInfo;
				if(bookmark == null)
				{	
					MethodStack fileSet = wrapperSet.BuildDialog(i) as MethodStack;
					if(fileSet!=null)
					{
						bookmark = fileSet.DisconnectDevice();
					}
				}                                                           
				if(bookmark != null)
				{
					OutlineStack site = OutlineStack.ResolveToolbar(bookmark);
					// The base insert skips the override so loading does not write entries back
					// into the source array.
					base.InsertItem(this.Count,site);
				}
			}
		}
		
		/// <summary>
		/// The collection has changed, we have to refresh the fields.
		/// </summary>
		protected override void InsertItem(int index, OutlineStack newItem)
		{
			base.InsertItem (index, newItem);
			// Adds to the array only when the dictionary is not already there, which keeps it free
			// of duplicates.
			if(wrapperSet.JoinDialog(newItem.FindStore) == FileStream.ProcessOutline(15373))
			{
				wrapperSet.IncreaseControl(index,newItem.FindStore);
			}
		}

		/// <summary>
		/// The collection has changed, we have to refresh the fields.
		/// </summary>
		protected override void SetItem(int index, OutlineStack newItem)
		{
			base.SetItem (index, newItem);
			wrapperSet[index] = newItem.FindStore;
		}

		/// <summary>
		/// The collection has changed, we have to refresh the fields.
		/// </summary>
		protected override void RemoveItem(int index)
		{
			// Takes the item before removing it, since the array is updated by identity, not by
			// index.
			OutlineStack removedItem = this[index];
			base.RemoveItem (index);
			wrapperSet.SaveToolbox(removedItem.FindStore);
		}

		/// <summary>
		/// The collection has changed, we have to refresh the fields.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();
			wrapperSet.SelectStore();
		}
	}
}
