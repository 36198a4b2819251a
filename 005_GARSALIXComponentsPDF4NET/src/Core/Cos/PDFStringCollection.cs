/*
 * Keeps a list of strings in step with a PDFCosArray. Each insert, set, remove or clear on the
 * list is applied at the same index to the array. Null is stored as PDFCosNull.AttachPane and any
 * other value as a PDFCosString. The internal constructor fills the list from an existing array
 * and turns its non-string entries into null.
 */
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
	public class PDFStringCollection : Collection<string>
	{
		private PDFCosArray _manager;
		#region ' ctor '
		public PDFStringCollection()
		{
			_manager = new PDFCosArray();
		}

		internal PDFStringCollection(PDFCosArray manager)
		{
			this._manager = manager;

			for (int i = 0; i < manager.Length; i++)
			{
				PDFCosString cosString = manager[i] as PDFCosString;
				if (cosString != null)
				{
					// base.InsertItem is called directly, so filling the list does not insert the
					// values back into the array they were read from.
					base.InsertItem(i, cosString.Value);
				}
				else
				{
					base.InsertItem(i, null);
				}
			}
		}
		#endregion ' ctor '

		#region ' internal Properties '
		internal PDFCosObject CloneServer
		{
			get { return _manager; }
		}
		#endregion ' internal Properties '

		#region ' overrides '
		protected override void InsertItem(int index, string newItem)
		{
			base.InsertItem(index, newItem);
			PDFCosObject obj = (newItem == null ? PDFCosNull.AttachPane : new PDFCosString(newItem));
			_manager.Insert(index, obj);
		}

		protected override void SetItem(int index, string newItem)
		{
			base.SetItem(index, newItem);
			PDFCosObject obj = (newItem == null ? PDFCosNull.AttachPane : new PDFCosString(newItem));
			_manager[index] = obj;
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			_manager.RemoveAt(index);
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			_manager.Clear();
		}
		#endregion ' overrides '
	}
}
