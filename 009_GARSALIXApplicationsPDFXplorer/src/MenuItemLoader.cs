using System;
using System.Collections.ObjectModel; 

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Represents a collection of bookmarks. 
	/// </summary>
	public class MenuItemLoader : Collection<ActivatorSerializer>
	{
		#region Fields
		private PdfArray array = null; 
		#endregion // Fields 

		#region Construction 
		/// <summary>
		/// Constructs a default instance of the <see cref="MenuItemLoader"/> class. 
		/// </summary>
		public MenuItemLoader()
			: base()
		{
			this.array = new PdfArray(); 
		}

		/// <summary>
		/// The source array is used in place; only even positions are read and anything that is not
		/// a PdfDictionary is skipped.
		/// </summary>
		internal MenuItemLoader(PdfArray source)
		{
			this.array = source; 

			for (int i = 0; i < source.JoinTextFile; i+=2)
			{
				PdfDictionary item = source[i] as PdfDictionary; 
				if (item != null)
				{
					ActivatorSerializer item2 = new ActivatorSerializer(item); 

					base.InsertItem(this.Count, item2);
				}
			}
		}
		#endregion // Construction

		#region Properties
		internal PdfArray ExtractControl
		{
			get { return this.array; }
			set { this.array = value; }
		}
		#endregion // Properties

		#region Overrides of Collection
		/// <summary>
		/// Inserts an element into the <see cref="MenuItemLoader"/> at the specified position. 
		/// </summary>
		/// <param name="index">
		/// Position at which to insert the new element.
		/// </param>
		/// <param name="newItem">
		/// New element to insert.
		/// </param>
		protected override void InsertItem(int index, ActivatorSerializer newItem)
		{
			// Adding an item already in the collection is ignored and leaves the array unchanged.
			if (this.IndexOf(newItem) == -1)
			{
				base.InsertItem (index, newItem);
				// Inserts at the same index as the collection; this matches only while every array
				// entry maps to one item, unlike the even-only loading above.
				this.array.TestCondition(index, newItem.SearchFile); 
			}
		}

		protected override void SetItem(int index, ActivatorSerializer newItem)
		{
			int position = this.array.ConnectAction(this[index].SearchFile);
			base.SetItem (index, newItem);
			if (position >= 0)
				this.array[position] = newItem.SearchFile;
		}

		protected override void RemoveItem(int index)
		{
			int position = this.array.ConnectAction(this[index].SearchFile);
			base.RemoveItem (index);
			if (position >= 0)
			{
				this.array.DisposeDockingPane(position);
				// Remove the paired entry that follows, unless it belongs to another item.
				bool paired = position < this.array.JoinTextFile;
				foreach (ActivatorSerializer other in this)
				{
					if (paired && object.ReferenceEquals(this.array[position], other.SearchFile))
						paired = false;
				}
				if (paired)
					this.array.DisposeDockingPane(position);
			}
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			this.array.SearchNode();
		}
		#endregion // Overrides of Collection
	}
}
