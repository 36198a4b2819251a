using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>
	/// Keeps the managed property list and its COS array in step, index for index.
	/// </summary>
	public class PDFUserPropertyCollection : Collection<PDFUserProperty>
	{
		private PDFCosArray cosArray;

		public PDFUserPropertyCollection()
		{
			cosArray = new PDFCosArray();
		}

		internal PDFUserPropertyCollection(PDFCosArray cosArray)
		{
			// Items already in the loaded array go to the managed list through base.InsertItem, so
			// they are not added to the array a second time.
			this.cosArray = cosArray;
			for (int i = 0; i < cosArray.Length; i++)
			{
				base.InsertItem(i, new PDFUserProperty(cosArray[i] as PDFCosDictionary));
			}
		}

		internal PDFCosObject SortEmulator => cosArray;

		protected override void InsertItem(int index, PDFUserProperty newItem)
		{
			base.InsertItem(index, newItem);
			// The array is changed after the base call, so a bad index leaves both unchanged.
			cosArray.Insert(index, newItem.SortEmulator);
		}

		protected override void SetItem(int index, PDFUserProperty newItem)
		{
			base.SetItem(index, newItem);
			cosArray[index] = newItem.SortEmulator;
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			cosArray.RemoveAt(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			cosArray.Clear();
		}
	}
}
