using System;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Graphics
{
	/// <summary>
	/// Represents an array of names, one for each color component.
	/// </summary>
	public class PDFDeviceNColorantNameCollection : Collection<string>
	{
		/// <summary>
		/// Represents a cos object
		/// </summary>
		private PDFCosArray cosObject;

		/// <summary>
		/// Initializes a new instance of the PDFDeviceNColorantNameCollection class with the specified list.
		/// </summary>
		/// <param name="cosObject">Colorant names array</param>
		internal PDFDeviceNColorantNameCollection(PDFCosArray cosObject)
		{
			this.cosObject = cosObject;

			int count = 0;
			for(int i = 0; i < cosObject.Length; i++)
			{
				PDFCosName cosName = cosObject.GetElement(i) as PDFCosName;
				if(cosName != null)
				{
					// The leading slash of the PDF name is removed before Clean is applied.
					// Elements that are not names are skipped, so count indexes only the names
					// that were kept.
					string name = cosName.Value.Substring(1).Clean();
					// This calls base.InsertItem rather than the override, so loading does not
					// write the name back into the array it was read from.
					base.InsertItem(count,name);
					count++;
				}
			}
		}

		/// <summary>
		/// Inserts an element into the System.Collections.ObjectModel.Collection
		///  at the specified index
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="newItem">The name of each color component.</param>
		protected override void InsertItem(int index, string newItem)
		{
			base.InsertItem(index, newItem);
			// The PDF array is kept in the same order as the list. Spaces are written as #20 so
			// the stored name has no literal space.
			cosObject.Insert(index,new PDFCosName("/" + newItem.Replace(" ","#20")));
		}

		/// <summary>
		/// Replaces the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="newItem">The new value for the element at the specified index.</param>
		protected override void SetItem(int index, string newItem)
		{
			base.SetItem(index, newItem);
			cosObject[index] = new PDFCosName("/" + newItem.Replace(" ", "#20"));
		}

		/// <summary>
		/// Removes the element at the specified index of the System.Collections.Genreric.Collection.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			// The list and the PDF array share indices, so both must change together to stay
			// aligned.
			cosObject.RemoveAt(index);
		}

		/// <summary>
		/// Removes all elements from the System.Collections.ObjectModel.Collection.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems ();
			cosObject.Clear();
		}
	}
}
