using System;

namespace GARSALIX.Components.EvmeLix.Forms
{
    /// <summary>
    /// Provides an abstract class for list fields.
    /// </summary>
    public abstract class PDFListField:PDFField
	{
		/// <summary>
		/// Base for list and combo fields; the selection is kept both as an index and in the /V and
		/// /I entries.
		/// </summary>
		protected bool isUnlistedValue;
		protected bool edit;
		internal PDFListItemCollection itemCollection;
		protected int selectedIndex = -1;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFListField"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		internal PDFListField(string name) : base(name)
		{
			this.edit = false;
			this.isUnlistedValue = false;
			this.itemCollection = new PDFListItemCollection(this);
		}

		/// <summary>
		/// Gets the list of items in field.
		/// </summary>
		/// <value>The list of items in field.</value>
		public PDFListItemCollection Items
		{
			get
			{
				return this.itemCollection;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the item strings should displayed sorted.
		/// </summary>
		/// <value><c>true</c> if the item strings should displayed sorted; otherwise, <c>false</c>.</value>
		public bool Sort
		{
			get
			{
				int flags = this.Flags;
				return (flags & 0x80000) == 0x80000;
			}
			set
			{
				int flags = this.Flags;
				if (!value)
				{
					// -524289 is ~0x80000, which clears the sort bit.
					flags &= -524289;
				}
				else
				{
					flags |= 0x80000;
				}
				this.Flags = flags;
			}
		}

        /// <summary>
		/// Gets or sets a value indicating whether the field value is commit when user makes a selection.
		/// </summary>
		/// <value><c>true</c> if the field value is commit when user makes a selection; otherwise, <c>false</c>.</value>
		public bool CommitOnSelChange
		{
			get
			{
				int flags = this.Flags;
				return (flags & 0x4000000) == 0x4000000;
			}
			set
			{
				int flags = this.Flags;
				if (!value)
				{
					// -67108865 is ~0x4000000, which clears the commit-on-selection-change bit.
					flags &= -67108865;
				}
				else
				{
					flags |= 0x4000000;
				}
				this.Flags = flags;
			}
		}

		private void SetSelectedIndexCore(int index)
		{
			// Does nothing when the index has not changed, so /V is not rewritten and widgets are
			// not asked to redraw.
			if (this.selectedIndex != index)
			{
				this.selectedIndex = index;
				base.SetFieldValue(this.selectedIndex != -1 ? this.SelectedItem.Value : null);
				for (int i = 0; i < this.Widgets.Count; i++)
				{
					this.Widgets[i].NotifyPropertyChanged("Appearance", true);
				}
			}
		}

        /// <summary>
		/// Gets or sets the index of the selected item.
		/// </summary>
		/// <value>The index of the selected item.</value>
		public int SelectedIndex
		{
			get
			{
				return this.selectedIndex;
			}
			set
			{
				// -1 clears the selection; any value outside -1..Count-1 throws.
				if (value >= -1 && value < this.itemCollection.Count)
				{
					this.isUnlistedValue = false;
					this.SetSelectedIndexCore(value);
					if (this.selectedIndex >= 0)
					{
						double[] values = new double[1];
                        values[0] = this.selectedIndex;
                        GARSALIX.Components.PDFEngine.PDFObjects.PDFArray value2 = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray(values);
						// /I holds the selected index; it is removed when nothing is selected.
						this.GetCosObject().Dictionary.SetArray("/I", value2);
					}
					else
					{
						this.GetCosObject().Dictionary.RemoveEntry("/I");
					}
					return;
				}
				throw new ArgumentOutOfRangeException("SelectedIndex", value, "SelectedIndex can not be lower than -1 or greater than or equal to Items.Count");
			}
		}


        /// <summary>
		/// Gets or sets the selected item.
		/// </summary>
		/// <value>The selected item.</value>
		public PDFListItem SelectedItem
		{
			get
			{
				if (this.selectedIndex == -1)
				{
					return null;
				}
				return this.itemCollection[this.selectedIndex];
			}
			set
			{
				// Null gives an index of -1 and clears the selection; an item that is not in the
				// list throws.
				int num = this.itemCollection.IndexOf(value);
				if (num == -1 && value != null)
				{
					throw new ArgumentOutOfRangeException("SelectedItem", "Field \"" + this.Name + "\" does not contain the selected item.");
				}
				this.isUnlistedValue = false;
				this.SelectedIndex = num;
			}
		}

		/// <summary>
		/// Gets or sets the selected value.
		/// </summary>
		/// <value>The selected value.</value>
		public string SelectedValue
		{
			get
			{
				// A typed value that is not in the list is returned as is, and as "" when no value
				// is stored.
				if (this.isUnlistedValue)
				{
					if (this.value == null)
					{
						return "";
					}
					return this.value.ToString();
				}
				else
				{
					if (this.selectedIndex == -1)
					{
						return null;
					}
					return this.itemCollection[this.selectedIndex].Value;
				}
			}
			set
			{
				// Read-only fields ignore the new value silently; importers lower ReadOnly first.
				if (!this.ReadOnly)
				{
					if (value == null)
					{
						if (this.isUnlistedValue)
						{
							base.SetFieldValue(null);
						}
						this.isUnlistedValue = false;
						this.SetSelectedIndexCore(-1);
					}
					else
					{
						bool flag = false;
						for (int i = 0; i < this.itemCollection.Count; i++)
						{
							// Values are compared with ordinal equality and the first match wins,
							// so duplicate values always select the earlier item.
							if (this.itemCollection[i].Value == value)
							{
								this.SelectedIndex = i;
								flag = true;
								break;
							}
						}
						if (!flag)
						{
							// An unknown value is kept only when typed values are allowed; either
							// way the list selection is cleared.
							this.SetSelectedIndexCore(-1);
							if (this.edit)
							{
								this.isUnlistedValue = true;
								base.SetFieldValue(value);
							}
						}
					}
				}
			}
		}

		protected internal void PopulateField()
		{
			GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary pDFDictionary = this.GetCosObject().Dictionary;
			string text = pDFDictionary.GetText("/V", null);
			this.edit = ((this.Flags & 0x40000) == 0x40000);
			// Populating mode stops InsertItem from writing items back into /Opt while they are
			// being read from it.
			this.itemCollection.SetPopulating(true);
			GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray = pDFDictionary.GetArray("/Opt", null);
			if (pDFArray != null)
			{
				for (int i = 0; i < pDFArray.Length; i++)
				{
					PDFListItem pDFListItem = null;
					GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray2 = pDFArray.GetObject(i) as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
					if (pDFArray2 != null)
					{
						string text2 = null;
						string text3 = null;
						GARSALIX.Components.PDFEngine.PDFObjects.PDFString pDFString = pDFArray2.GetObject(0) as GARSALIX.Components.PDFEngine.PDFObjects.PDFString;
						if (pDFString != null)
						{
							text2 = pDFString.Value;
						}
						GARSALIX.Components.PDFEngine.PDFObjects.PDFString pDFString2 = pDFArray2.GetObject(1) as GARSALIX.Components.PDFEngine.PDFObjects.PDFString;
						if (pDFString2 != null)
						{
							text3 = pDFString2.Value;
						}
						// A two-element entry is export value then display text; if one is
						// missing, the other is used for both.
						if (text2 == null)
						{
							text2 = text3;
						}
						if (text3 == null)
						{
							text3 = text2;
						}
						if (text2 != null && text3 != null)
						{
							pDFListItem = new PDFListItem(text3, text2);
						}
					}
					else
					{
						GARSALIX.Components.PDFEngine.PDFObjects.PDFString pDFString3 = pDFArray.GetObject(i) as GARSALIX.Components.PDFEngine.PDFObjects.PDFString;
						if (pDFString3 != null)
						{
							pDFListItem = new PDFListItem(pDFString3.Value, pDFString3.Value);
							// A plain string option is rewritten in place as a two-element pair,
							// so /Opt keeps one shape for later edits.
							pDFArray2 = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray();
							pDFArray2.Add(new GARSALIX.Components.PDFEngine.PDFObjects.PDFString(pDFString3.Value));
							pDFArray2.Add(new GARSALIX.Components.PDFEngine.PDFObjects.PDFString(pDFString3.Value));
							pDFArray[i] = pDFArray2;
						}
					}
					if (pDFListItem != null)
					{
						this.itemCollection.Add(pDFListItem);
						if (pDFListItem.Value == text)
						{
							this.selectedIndex = this.itemCollection.Count - 1;
						}
					}
				}
			}
			this.itemCollection.SetPopulating(false);
			GARSALIX.Components.PDFEngine.PDFObjects.PDFArray pDFArray3 = pDFDictionary.GetArray("/I", null);
			// A valid /I index overrides the match on /V; an out-of-range /I is ignored.
			if (pDFArray3 != null && pDFArray3.Length > 0)
			{
                int index = pDFArray3.GetInt(0);
                if (index >= 0 && index < this.itemCollection.Count)
                {
                    this.selectedIndex = index;
                }
			}
		}

		/// <summary>
		/// Sets the field value.
		/// </summary>
		/// <param name="value">The value.</param>
		protected override void SetFieldValue(object value)
		{
			if (value == null)
			{
				this.SetSelectedIndexCore(-1);
				return;
			}
			// An int is taken as an index, not as a value.
			if (value is int)
			{
				this.SetSelectedIndexCore((int)value);
				return;
			}
			this.SelectedValue = value.ToString();
		}

		internal override void ApplyXfdfField(XFDFField xfdfField)
		{
			bool readOnly = this.ReadOnly;
			this.ReadOnly = false;
			this.SelectedValue = xfdfField.Value;
			this.ReadOnly = readOnly;
		}
	}

    /// <summary>
    /// Represents a collection of PDFListItem objects.
    /// </summary>
    public class PDFListItemCollection : PDFCollection<PDFListItem, PDFListField>
    {
        private bool isPopulating;

        internal PDFListItemCollection(PDFListField parentField)
            : base(parentField)
        {
        }


        internal void SetPopulating(bool populating)
        {
            this.isPopulating = populating;
        }


        /// <summary>
        /// Inserts an item at the specified postion.
        /// </summary>
        /// <param name="index">The position at which item will be inserted.</param>
        /// <param name="newItem">The item to be inserted.</param>
        protected override void InsertItem(int index, PDFListItem newItem)
        {
            // New items are mirrored into /Opt as [value, name] pairs so the stored list stays in
            // step with the collection.
            if (!this.isPopulating)
            {
                GARSALIX.Components.PDFEngine.PDFObjects.PDFArray array = this.parent.GetCosObject().Dictionary.GetArray("/Opt", null);
                GARSALIX.Components.PDFEngine.PDFObjects.PDFArray value = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray();
                value.Add(new GARSALIX.Components.PDFEngine.PDFObjects.PDFString(newItem.Value));
                value.Add(new GARSALIX.Components.PDFEngine.PDFObjects.PDFString(newItem.Name));
                if (array == null)
                {
                    array = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray();
                }
                array.Insert(index, value);
                this.parent.GetCosObject().Dictionary.SetArray("/Opt", array);
            }
            base.InsertItem(index, newItem);
        }

        /// <summary>
        /// Replaced the old item with a new one.
        /// </summary>
        /// <param name="index">The position of the item that will be replaced.</param>
        /// <param name="newItem">The new item that will be added.</param>
        protected override void SetItem(int index, PDFListItem newItem)
        {
            PDFListItem oldItem = this[index];
            if (!this.isPopulating)
            {
                GARSALIX.Components.PDFEngine.PDFObjects.PDFArray array = this.parent.GetCosObject().Dictionary.GetArray("/Opt", null);
                GARSALIX.Components.PDFEngine.PDFObjects.PDFArray value = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray();
                value.Add(new GARSALIX.Components.PDFEngine.PDFObjects.PDFString(newItem.Value));
                value.Add(new GARSALIX.Components.PDFEngine.PDFObjects.PDFString(newItem.Name));
                array[index] = value;
            }
            base.SetItem(index, newItem);
        }


        /// <summary>
        /// Removes the item from the list.
        /// </summary>
        /// <param name="index">The position of the item that will be removed.</param>
        protected override void RemoveItem(int index)
        {
            PDFListItem oldItem = this[index];
            if (!this.isPopulating)
            {
                GARSALIX.Components.PDFEngine.PDFObjects.PDFArray array = this.parent.GetCosObject().Dictionary.GetArray("/Opt", null);
                array.RemoveAt(index);
            }
            int selected = this.parent.SelectedIndex;
            base.RemoveItem(index);
            if (index == selected)
            {
                this.parent.SelectedIndex = -1;
            }
            else if (index < selected)
            {
                this.parent.SelectedIndex = selected - 1;
            }
        }

        protected override void ClearItems()
        {
            if (!this.isPopulating)
            {
                if (this.parent.SelectedIndex != -1)
                {
                    this.parent.SelectedIndex = -1;
                }
                this.parent.GetCosObject().Dictionary.RemoveEntry("/Opt");
            }
            base.ClearItems();
        }

    }
}
