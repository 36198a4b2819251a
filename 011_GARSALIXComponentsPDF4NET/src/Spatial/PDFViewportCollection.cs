using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	/// <summary>
	/// Provides a collection of <see cref="PDFViewport"/> objects,
	/// each of which represent a special view of the document.
	/// </summary>
	/// <since>5.1.3.0</since>
	public class PDFViewportCollection : Collection<PDFViewport>
	{
		#region -Fields-

		//Stores the cos array.
		PDFCosArray cosViewPorts;

		#endregion -Fields-

		#region -Constructors-

		/// <summary>
		/// Creates a new empty collection.
		/// </summary>
		public PDFViewportCollection()
		{
			cosViewPorts = new PDFCosArray();
		}

		/// <summary>
		/// New set of viewports based on the given <see cref="PDFCosArray"/>.
		/// </summary>
		/// <param name="cosViewPorts">Array to use as the viewports collection.</param>
		internal PDFViewportCollection(PDFCosArray cosViewPorts)
		{
			this.cosViewPorts = cosViewPorts;

			// Non-dictionary elements are skipped; each viewport is appended at the end of the list.
			for (int i = 0; i < cosViewPorts.Length; i++)
			{
				PDFCosDictionary cosViewPort = cosViewPorts[i] as PDFCosDictionary;

				if (cosViewPort != null)
				{
					PDFViewport viewPort = new PDFViewport(cosViewPort);
					// Bypasses the override so the already present dictionaries are not inserted
					// twice.
					base.InsertItem(Count, viewPort);
				}
			}
		}

		#endregion -Constructors-

		#region -Properties-

		/// <summary>
		/// Gets the internal <see cref="PDFCosArray"/>
		/// object.
		/// </summary>
		internal PDFCosArray COSObject
		{
			get
			{
				//Return the internal array.
				return cosViewPorts;
			}
		}

		#endregion -Properties-

		#region -Protected Methods-

		/// <summary>
		/// Inserts an element into the <see cref="Collection&lt;T&gt;"/> at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="newViewport">The object to insert.</param>
		protected override void InsertItem(int index, PDFViewport newViewport)
		{
			base.InsertItem(index, newViewport);

			// Adding a viewport whose dictionary is already in the array changes only the list, so
			// the array has no duplicates.
			if (cosViewPorts.IndexOf(newViewport.COSObject) == -1)
			{
				cosViewPorts.Insert(index, newViewport.COSObject);
			}
		}

		/// <summary>
		/// Replaces the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="viewport">The new value for the element at the specified index.</param>
		protected override void SetItem(int index, PDFViewport viewport)
		{
			// The old dictionary is replaced in the array at its position.
			PDFViewport oldViewport = Items[index];
			base.SetItem(index, viewport);
			int cosIndex = cosViewPorts.IndexOf(oldViewport.COSObject);
			cosViewPorts.Remove(oldViewport.COSObject);
			if (cosViewPorts.IndexOf(viewport.COSObject) == -1)
			{
				cosViewPorts.Insert(cosIndex == -1 ? cosViewPorts.Length : cosIndex, viewport.COSObject);
			}
		}

		/// <summary>
		/// Removes the element at the specified index of the <see cref="Collection&lt;T&gt;"/>.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		protected override void RemoveItem(int index)
		{
			PDFViewport viewport = Items[index];
			base.RemoveItem(index);
			// Removal from the array is by reference, after the item is read from the list.
			cosViewPorts.Remove(viewport.COSObject);
		}

		/// <summary>
		/// Removes all elements from the <see cref="Collection&lt;T&gt;"/>.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();
			cosViewPorts.Clear();
		}

		#endregion -Protected Methods-
	}
}
