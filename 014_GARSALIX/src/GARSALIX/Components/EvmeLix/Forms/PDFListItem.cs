using System;

namespace GARSALIX.Components.EvmeLix.Forms
{
	/// <summary>
	/// Represents a list item.
	/// </summary>
	public class PDFListItem
	{
		private string name;
		private string value;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFListItem"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		public PDFListItem(string name, string value)
		{
			// The value must not be null; a null name is stored as "".
			if (value == null)
			{
				throw new ArgumentNullException("Item value can not be null.");
			}
			this.name = ((name == null) ? "" : name);
			this.value = value;
		}

		/// <summary>
		/// Creates new PDFListItem.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <returns>New PDFListItem.</returns>
		public static PDFListItem Create(string name, string value)
		{
			return new PDFListItem(name, value);
		}

		/// <summary>
		/// Gets or sets the text of the item.
		/// </summary>
		/// <value>The text of the item.</value>
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = ((value == null) ? "" : value);
			}
		}

		/// <summary>
		/// Gets or sets the value of the item.
		/// </summary>
		/// <value>The value of the item.</value>
		public string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException("Value", "Item value can not be null.");
				}
				this.value = value;
			}
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			// Shows the display text, not the export value.
			return this.Name;
		}
	}
}
