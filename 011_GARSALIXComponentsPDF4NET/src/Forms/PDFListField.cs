using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Exceptions;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Represents a list field.
	/// </summary>
	public abstract class PDFListField : PDFField
	{
		/// <summary>
		/// When the user deviates from the list selection an check the Edit option does not exist. 
		/// </summary>
		protected bool isUnlistedValue;
		/// <summary>
		/// The Edit check box.
		/// </summary>
		protected bool edit;
		/// <summary>
		/// The items in the list.
		/// </summary>
		internal PDFListItemCollection currentManager;
		/// <summary>
		/// Index of selected option.
		/// </summary>
		protected int selectedIndex;
		/// <summary>
		/// Indexes of selected options.
		/// </summary>
		protected int[] selectedIndexes;

		/// <summary>
		/// Initializes a new instance of the PDFListField class.
		/// </summary>
		/// <param name="name">Partial field name.</param>
		internal PDFListField(string name)
			: base(name)
		{
			this.edit = false;
			this.isUnlistedValue = false;
			this.currentManager = new PDFListItemCollection(this);
			this.selectedIndex = -1;
			this.selectedIndexes = null;
		}

		/// <summary>
		/// Gets the colleciton of items in the list.
		/// </summary>
		public PDFListItemCollection Items
		{
			get
			{
				return this.currentManager;
			}
		}

		/// <summary>
		/// Gets or sets whether the options items are sorted alphabetically.
		/// </summary>
		public bool Sort
		{
			get
			{
				// Flag bit 20 (value 524288) is Sort; flag bit 27 (value 67108864) is
				// CommitOnSelectionChange.
				return (this.BuildForm & 524288) == 524288;
			}
			set
			{
				int bits = BuildForm;
				if (value)
					bits |= 524288;
				else
					bits &= ~524288;
				this.BuildForm = bits;
			}
		}

		/// <summary>
		/// Gets or sets whether a change in list selection immediately commits the field, causing its corresponding actions to be performed.
		/// </summary>
		public bool CommitOnSelectionChange
		{
			get
			{
				return (this.BuildForm & 67108864) == 67108864;
			}
			set
			{
				int bits = BuildForm;
				if (value)
					bits |= 67108864;
				else
					bits &= ~67108864;
				this.BuildForm = bits;
			}
		}

		private int SelectedIndexInternal
		{
			get
			{
				return this.selectedIndex;
			}
			set
			{
				// Re-assigning the current index does nothing: the value is not stored again and
				// nothing is redrawn.
				if (this.selectedIndex != value)
				{
					this.selectedIndex = value;
					// A single selection also resets selectedIndexes, so the two fields never
					// disagree.
					this.selectedIndexes = value != -1 ? new int[] { value } : null;
					base.SetFieldValue(this.selectedIndex != -1 ? this.SelectedItem.Value : null);
					for (int i = 0; i < this.Widgets.Count; i++)
					{
						this.Widgets[i].PublishEmulator();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the zero-based index of the currently selected item.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				return this.selectedIndex;
			}
			set
			{
				// -1 clears the selection, and any other value must be a valid item index.
				if (value < -1 || value >= this.currentManager.Count)
					throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(96855), TreeNodeStack.SortEmulator(96882));
				this.isUnlistedValue = false;
				SelectedIndexInternal = value;
				PDFCosArray array = null;

				if (this.selectedIndex >= 0)
					array = new PDFCosArray(new double[] { this.selectedIndex });

				// /I holds the selected index; a null value is written when there is no selection.
				this.DeleteToolbar[PDFNames.I] = array;
			}
		}

		/// <summary>
		/// gets or sets the zero-based indexes of the selected items in a list box that allows multiple-item selection. 
		/// </summary>
		public int[] SelectedIndexes
		{
			get
			{
				return this.selectedIndexes;
			}
			set
			{
				this.isUnlistedValue = false;
				PDFCosArray iArray = null;
				PDFCosArray vArray = null;
				List<int> sIndexes = new List<int>();
				if (value != null)
				{
					// This sorts the caller's array in place. Out-of-range entries are skipped, so
					// selectedIndex becomes the lowest valid index. For example, {5, -1, 2} with 4
					// items selects just {2}.
					Array.Sort(value);
					iArray = new PDFCosArray();
					vArray = new PDFCosArray();
					for (int i = 0; i < value.Length; i++)
					{
						if (value[i] < 0)
							continue;
						if (value[i] >= this.currentManager.Count)
							continue;
						iArray.Add(new PDFCosNumber(value[i]));
						vArray.Add(new PDFCosString(this.currentManager[value[i]].Value));
						sIndexes.Add(value[i]);
					}
					if (iArray.Length == 0)
						iArray = null;
					if (vArray.Length == 0)
						vArray = null;
					if (sIndexes.Count != 0)
					{
						this.selectedIndex = sIndexes[0];
						this.selectedIndexes = sIndexes.ToArray();
					}
					else
					{
						this.selectedIndex = -1;
						this.selectedIndexes = null;
					}
				}
				else
				{
					this.selectedIndex = -1;
					this.selectedIndexes = null;
				}
				// A null value clears both /I and /V, together with selectedIndex and
				// selectedIndexes.
				this.DeleteToolbar[PDFNames.I] = iArray;
				this.DeleteToolbar[PDFNames.V] = vArray;
				for (int i = 0; i < this.Widgets.Count; i++)
				{
					this.Widgets[i].PublishEmulator();
				}
			}
		}

		/// <summary>
		/// Gets the currently selected item in the <see cref="PDFListField"/>.
		/// </summary>
		public PDFListItem SelectedItem
		{
			get
			{
				if (selectedIndex == -1)
					return null;
				return currentManager[selectedIndex];
			}
			set
			{
				// A null value maps to index -1 and clears the selection. An item that is not in
				// the list throws.
				int index = currentManager.IndexOf(value);
				if (index == -1)
				{
					if (value != null)
						throw new ArgumentOutOfRangeException(TreeNodeStack.SortEmulator(97040), TreeNodeStack.SortEmulator(97065));
				}
				this.isUnlistedValue = false;
				SelectedIndex = index;
			}
		}

		internal string TextValue
		{
			get
			{
				// An unlisted value is only set when the Edit flag allows free text; it then takes
				// precedence over the index.
				if (this.isUnlistedValue)
				{
					if (this.value == null)
						return "";
					return this.value.ToString();
				}
				if (this.selectedIndex == -1)
					return null;
				return currentManager[selectedIndex].Value;
			}
			set
			{
				if (ReadOnly)
					return;
				if (value == null)
				{
					this.isUnlistedValue = false;
					SelectedIndexInternal = -1;
					return;
				}
				bool found = false;
				for (int i = 0; i < this.currentManager.Count; i++)
				{
					// Matching is by export value and is case-sensitive; the first match wins when
					// values repeat.
					if (this.currentManager[i].Value == value)
					{
						SelectedIndex = i;
						found = true;
						break;
					}
				}
				if (!found)
				{
					SelectedIndexInternal = -1;
					if (this.edit)
					{
						this.isUnlistedValue = true;
						base.SetFieldValue(value);
						for (int i = 0; i < this.Widgets.Count; i++)
						{
							this.Widgets[i].PublishEmulator();
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the field dictionary /V key and selected indexes. 
		/// </summary>
		protected internal void PopulateField()
		{
			// multiSelect here means a single-string /V; it is turned off once an array /V or an
			// /I array is present.
			bool multiSelect = true;
			string currentValue = null;
			List<string> values = new List<string>();
			List<int> indexes = new List<int>();
			List<int> selectedItems = new List<int>();

			PDFCosString value = DeleteToolbar[PDFNames.V] as PDFCosString;
			if (value != null)
			{
				currentValue = value.Value;
				values.Add(currentValue);
			}

			PDFCosArray array = DeleteToolbar[PDFNames.V] as PDFCosArray;
			if (array != null)
			{
				multiSelect = false;
				for (int i = 0; i < array.Length; i++)
				{
					value = array[i] as PDFCosString;
					if (value != null)
						values.Add(value.Value);
				}
			}
			PDFCosArray i2 = DeleteToolbar[PDFNames.I] as PDFCosArray;
			if (i2 != null)
			{
				multiSelect = false;
				indexes.AddRange(i2.ExtractDrive());
			}
			// /I is used only when it has as many entries as /V, otherwise the selection falls
			// back to matching values.
			if (indexes.Count != values.Count)
				indexes.Clear();
			// Flag bit 19 (value 262144) allows free text that is not in the list.
			this.edit = (this.BuildForm & 262144) == 262144;
			// The items built here come from /Opt itself, so syncing is suspended to avoid
			// inserting them twice.
			this.currentManager.NoSync = true;
			PDFCosArray opt = DeleteToolbar[PDFNames.Opt] as PDFCosArray;
			if (opt != null)
			{
				for (int i = 0; i < opt.Length; i++)
				{
					PDFListItem item = null;
					PDFCosArray item1 = opt.HideNetwork(i) as PDFCosArray;
					if (item1 != null)
					{
						string name = null;
						string optValue = null;
						PDFCosString valueString = item1.HideNetwork(0) as PDFCosString;
						if (valueString != null)
							name = valueString.Value;
						valueString = item1.HideNetwork(1) as PDFCosString;
						if (valueString != null)
							optValue = valueString.Value;
						// A pair that lacks one of its strings uses the other for both display
						// name and export value. A pair missing both is skipped.
						if (name == null)
							name = optValue;
						if (optValue == null)
							optValue = name;
						if (name != null && optValue != null)
							item = new PDFListItem(optValue, name);
					}
					else
					{
						PDFCosString item2 = opt.HideNetwork(i) as PDFCosString;
						if (item2 != null)
						{
							item = new PDFListItem(item2.Value, item2.Value);
							item1 = new PDFCosArray();
							item1.Add(new PDFCosString(item2.Value));
							item1.Add(new PDFCosString(item2.Value));
							// A plain-string option is rewritten as a [value, name] pair, so /Opt
							// indexes stay aligned with the items.
							opt[i] = item1;
						}
					}
					if (item != null)
						currentManager.Add(item);
				}
			}
			for (int i = 0; i < this.currentManager.Count; i++)
			{
				if (multiSelect)
				{
					if (this.currentManager[i].Value == currentValue)
					{
						this.selectedIndex = i;
						continue;
					}
				}
				if (indexes.Contains(i))
				{
					selectedItems.Add(i);
				}
				else if (values.Contains(this.currentManager[i].Value))
				{
					if (indexes.Count == 0)
						selectedItems.Add(i);
				}
			}
			if (selectedItems.Count > 0)
			{
				this.selectedIndex = selectedItems[0];
				this.selectedIndexes = selectedItems.ToArray();
			}
			this.currentManager.NoSync = false;
		}

		/// <summary>
		/// Sets the field value refreshing its visual rappresentation.
		/// </summary>
		/// <param name="value">A string or an array of strings containing 
		/// the names of the exported values for fields that allow a 
		/// multiple selection.</param>
		protected override void SetFieldValue(object value)
		{
			if (value == null)
			{
				SelectedIndexInternal = -1;
				// Cleared after SelectedIndexInternal because that setter returns early when the
				// index is already -1.
				this.selectedIndexes = null;
			}
			else if (value is int)
				SelectedIndexInternal = (int)value;
			else if (value is int[])
				SelectedIndexes = (int[])value;
			else
				TextValue = value.ToString();
		}

		internal override void HideReference(ActivatorEditor context)
		{

			bool readOnly = ReadOnly;
			ReadOnly = false;
			if (context.CleanMemory == null)
			{
				TextValue = context.AddBuilder;
			}
			else
			{
				List<int> selectedItems = new List<int>();
				int itemIndex = -1;
				for (int i = 0; i < context.CleanMemory.Length; i++)
				{
					itemIndex = this.currentManager.IndexOfValue(context.CleanMemory[i]);
					if (itemIndex != -1)
						selectedItems.Add(itemIndex);
				}
				if (selectedItems.Count > 0)
					SelectedIndexes = selectedItems.ToArray();
			}
			ReadOnly = readOnly;
		}


		internal override void DetachQueue(string[] values)
		{
			bool readOnly = ReadOnly;
			ReadOnly = false;
			List<int> selectedItems = new List<int>();
			int itemIndex = -1;
			for (int i = 0; i < values.Length; i++)
			{
				itemIndex = this.currentManager.IndexOfValue(values[i]);
				if (itemIndex != -1)
					selectedItems.Add(itemIndex);
			}
			if (selectedItems.Count > 0)
				SelectedIndexes = selectedItems.ToArray();
			ReadOnly = readOnly;
		}
	}
}
