using System;
using System.Collections.ObjectModel;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Represents the collection of output intent objects. 
	/// </summary>
	public class PDFOutputIntentCollection : Collection<PDFOutputIntent>
	{
		/// <summary>
		/// The output intents array.
		/// </summary>
		PDFCosArray outputIntentsArray;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFOutputIntentCollection"/> class.
		/// </summary>
		public PDFOutputIntentCollection()
		{
			this.outputIntentsArray = new PDFCosArray();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFOutputIntentCollection"/> class.
		/// </summary>
		/// <param name="outputIntentsArray">The output intents array.</param>
		internal PDFOutputIntentCollection(PDFCosArray outputIntentsArray)
		{
			this.outputIntentsArray = outputIntentsArray;

			for(int i = 0; i < outputIntentsArray.Length; i++)
			{
				// Entries that are not dictionaries are skipped, so list positions can drift from
				// array positions in a file that contains them.
				PDFCosDictionary dictionary = outputIntentsArray[i] as PDFCosDictionary;

				if(dictionary != null)
				{
					PDFOutputIntent item = new PDFOutputIntent(dictionary);

					// base.InsertItem is called directly so that loading does not insert the
					// dictionaries into the array a second time.
					base.InsertItem(this.Count, item);
				}
			}
		}

		#region Properties

		internal PDFCosArray CloneServer { get { return OutputIntentsArray; } }
		/// <summary>
		/// Gets or sets the Output intent array.
		/// </summary>
		/// <value>The Output intent array.</value>
		internal PDFCosArray OutputIntentsArray
		{
			get
			{
				return this.outputIntentsArray;
			}
			set
			{
				this.outputIntentsArray = value;
			}
		}

		#endregion Properties

		#region Overrides

		/// <summary>
		/// Inserts an element into the <see cref="PDFOutputIntentCollection"/> at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which newItem should be inserted.</param>
		/// <param name="newItem">The object to insert.</param>
		protected override void InsertItem(int index, PDFOutputIntent newItem)
		{
			// Adding an intent that is already in the list does nothing, so neither the list nor
			// the array gets a duplicate.
			if(this.IndexOf(newItem) == -1)
			{
				base.InsertItem(index, newItem);
				// The array is kept at the same positions as the list, so the list index is also
				// the array index.
				this.outputIntentsArray.Insert(index, newItem.OutputIntentDictionary);
			}
		}

		/// <summary>
		/// Replaces the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to replace.</param>
		/// <param name="newItem">The new value for the element at the specified index.</param>
		protected override void SetItem(int index, PDFOutputIntent newItem)
		{
			base.SetItem(index, newItem);

			// Unlike InsertItem, SetItem does not check for duplicates.
			this.outputIntentsArray[index] = newItem.OutputIntentDictionary;
		}

		/// <summary>
		/// Removes the element at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the element to remove.</param>
		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);

			this.outputIntentsArray.RemoveAt(index);
		}

		/// <summary>
		/// Removes all elements from the <see cref="PDFOutputIntentCollection"/>.
		/// </summary>
		protected override void ClearItems()
		{
			base.ClearItems();

			this.outputIntentsArray.Clear();
		}

		#endregion Overrides
	}
}
