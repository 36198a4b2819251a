using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>
	/// Represents the collection of user properties <see cref="PDFUserProperty"/>.
	/// </summary>
	public class PDFUserPropertyCollection : Collection<PDFUserProperty>
	{
		#region Members

		/// <summary>
		/// Kept in the same order as the managed list; each change is applied to both at the same
		/// index.
		/// </summary>
		private PDFCosArray cosArray = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFUserPropertyCollection"/> class.
		/// </summary>
		public PDFUserPropertyCollection()
		{
			cosArray = new PDFCosArray();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFUserPropertyCollection"/> class based on existing <see cref="PDFCosObject"/> structures. 
		/// </summary>
		/// <param name="cosArray">The PDF array containing the user properties.</param>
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

		#endregion

		#region Properties

		/// <summary>
		/// Gets the cos object ('<see cref="PDFCosObject"/>) for user properties.
		/// </summary>
		internal PDFCosObject CloneServer
		{
			get { return cosArray; }
		}

		#endregion

		#region Collection implementation

		/// <summary>
		/// Inserts an element into the collection at the specified index.
		/// </summary>
		/// <param name="index">The index at which item should be inserted.</param>
		/// <param name="newItem">The object to insert</param>
		protected override void InsertItem(int index, PDFUserProperty newItem)
		{
			base.InsertItem(index, newItem);
			// Insert and remove on the array use the same index as the list, so both must stay the
			// same length.
			cosArray.Insert(index, newItem.CloneServer);
		}

		/// <summary>
		/// Replaces the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="newItem">The new value for the element at the specified index.</param>
		protected override void SetItem(int index, PDFUserProperty newItem)
		{
			base.SetItem(index, newItem);
			cosArray[index] = newItem.CloneServer;
		}

		/// <summary>
		/// Removes the element at the specified index of the collection.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			cosArray.RemoveAt(index);
		}

		/// <summary>
		/// Removes all elements from the collection.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();
			cosArray.Clear();
		}
		#endregion
	}
}
