using System;
using GARSALIX.Components.PDF4NET.Exceptions;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Defines a list item for a <see cref="PDFListField"/> field.
	/// </summary>
	public class PDFListItem
	{
		private string text;
		private string value;

		/// <summary>
		/// Initializes a new instance of the PDFListItem class.
		/// </summary>
		/// <param name="name">The displayed name of the item.</param>
		/// <param name="value">The field value if this item is selected.</param>
		public PDFListItem(string name, string value)
		{
			// Only the value is required; a null name becomes an empty display name.
			if (value == null)
				throw new ArgumentNullException(TreeNodeStack.SortEmulator(26001));
			this.text = name == null ? "" : name;
			this.value = value;
		}

		internal static PDFListItem Create(string text, string value)
		{
			return new PDFListItem(text, value);
		}

		/// <summary>
		/// Gets or sets the displayed name of the item.
		/// </summary>
		public string Name
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value != null ? value : "";
			}
		}

		/// <summary>
		///  Gets or sets the field value if this item is selected.
		/// </summary>
		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// Unlike the constructor, the setter also rejects an empty value.
				if (String.IsNullOrEmpty(value))
					throw new ArgumentNullException(TreeNodeStack.SortEmulator(97140), TreeNodeStack.SortEmulator(97151));
				this.value = value;
			}
		}
	}
}
