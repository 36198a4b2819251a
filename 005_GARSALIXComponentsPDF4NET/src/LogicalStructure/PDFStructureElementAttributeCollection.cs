namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>
	/// Keeps the list and the backing PDF array at matching indexes; every change updates the list
	/// first and then the array, so both always hold the same items in the same order.
	/// </summary>
	public class PDFStructureElementAttributeCollection : global::System.Collections.ObjectModel.Collection<global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementAttribute>
	{
		private GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray cosArray;

		public PDFStructureElementAttributeCollection()
		{
			this.cosArray = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray();
		}

		internal PDFStructureElementAttributeCollection(GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray cosArray)
		{
			this.cosArray = cosArray;
			// The loaded entries go in through the base method, so they are not written back into the
			// array; an entry that is no dictionary (a revision number) gives a null item, so list and
			// array indexes stay equal.
			for (int i = 0; i < cosArray.Length; i++)
			{
				GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary attributeDictionary = cosArray[i] as GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
				base.InsertItem(i, attributeDictionary != null ? new global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementAttribute(attributeDictionary) : null);
			}
		}

		/// <summary>
		/// Exposes the live array, so the element's A key sees later edits.
		/// </summary>
		internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject CloneServer
		{
			get { return this.cosArray; }
		}

		protected override void InsertItem(int index, global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementAttribute newItem)
		{
			base.InsertItem(index, newItem);
			this.cosArray.Insert(index, newItem.CosDictionary);
		}

		protected override void SetItem(int index, global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementAttribute newItem)
		{
			base.SetItem(index, newItem);
			this.cosArray[index] = newItem.CosDictionary;
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			this.cosArray.RemoveAt(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			this.cosArray.Clear();
		}
	}
}
