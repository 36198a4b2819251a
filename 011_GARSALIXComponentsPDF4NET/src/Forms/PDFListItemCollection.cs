using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Represents a collection of items shown in a combo box or a list box.
	/// </summary>
	public class PDFListItemCollection : Collection<PDFListItem>
	{
		private PDFListField owner;
		private bool noSync;

		internal PDFListItemCollection(PDFListField owner)
		{
			this.owner = owner;
		}
		/// <summary>
		/// Gets or sets whether updating the /Opt array after list changes is suspended.
		/// </summary>
		internal bool NoSync
		{
			get
			{
				return this.noSync;
			}
			set
			{
				this.noSync = value;
			}
		}
		/// <summary>
		/// Called when a new item is inserted in the collection to insert also the corrsponding value in the /Opt array.
		/// </summary>
		/// <param name="index">The location of the newly inserted item.</param>
		/// <param name="newItem">The item inserted.</param>
		protected override void InsertItem(int index, PDFListItem newItem)
		{
			// Each /Opt entry is written as [export value, display name], in the same order
			// PopulateField reads them.
			if (!this.noSync)
			{
				PDFCosArray opt = this.owner.DeleteToolbar[PDFNames.Opt] as PDFCosArray;
				PDFCosArray array = new PDFCosArray();

				array.Add(new PDFCosString(newItem.Value));
				array.Add(new PDFCosString(newItem.Name));
				opt.Insert(index, array);
			}
			base.InsertItem(index, newItem);
		}

		/// <summary>
		/// Called when a new item value is set in the collection by the properties of the collection to set also the corrsonding value in the /Opt array.
		/// </summary>
		/// <param name="index">The index of the newly set item.</param>
		/// <param name="newItem">The item set.</param>
		protected override void SetItem(int index, PDFListItem newItem)
		{
			if (!this.noSync)
			{
				PDFCosArray opt = this.owner.DeleteToolbar[PDFNames.Opt] as PDFCosArray;
				PDFCosArray array = new PDFCosArray();

				array.Add(new PDFCosString(newItem.Value));
				array.Add(new PDFCosString(newItem.Name));

				opt[index] = array;
			}
			base.SetItem(index, newItem);
		}

		/// <summary>
		/// Called when an item is removed from the collection to remove also the corresponding item in the /Opt array
		/// </summary>
		/// <param name="index">The index of the removed item</param>
		protected override void RemoveItem(int index)
		{
			if (!this.noSync)
				(this.owner.DeleteToolbar[PDFNames.Opt] as PDFCosArray).RemoveAt(index);
			base.RemoveItem(index);
		}

		/// <summary>
		/// Called when the collection is cleared to clear also the /Opt array
		/// </summary>
		protected override void ClearItems()
		{
			(this.owner.DeleteToolbar[PDFNames.Opt] as PDFCosArray).Clear();
			// The clear runs even while NoSync is set, and it needs an /Opt array to be present.
			base.ClearItems();
		}

		internal int IndexOfValue(string value)
		{
			for (int i = 0; i < this.Count; i++)
			{
				// Comparison is ordinal and case-sensitive; a null value matches nothing, because
				// item values are never null.
				if (this[i].Value == value)
					return i;
			}
			return -1;
		}
	}
}
