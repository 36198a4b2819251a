/*
 * Builds a list-box choice field, either from scratch with a new widget dictionary or by wrapping
 * a dictionary read from a document, then fills its items and selection through PopulateField.
 * MultiSelect reads and writes one bit of BuildForm. TestPartition applies values from a
 * CommandContext while ReadOnly is lifted, then lets HideReference, DetachQueue and DeleteToolbar
 * on the context override, set or clear the Sort and CommitOnSelectionChange flags.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.Exceptions;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Interactive.Actions;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// Represents a list box field.
	/// </summary>
	public class PDFListBoxField : PDFListField
	{
		/// <summary>
		/// Initializes a new instance of the PDFListBoxField class.
		/// </summary>
		/// <param name="name">Partial field name.</param>
		public PDFListBoxField(string name)
			: base(name)
		{
			PrintAssistant(name);
			this.Type = PDFFieldType.ListBox;
			this.DeleteToolbar[PDFNames.FT] = (PDFCosObject)PDFNames.Ch;
			this.DeleteToolbar[PDFNames.Type] = (PDFCosObject)PDFNames.Annot;
			this.DeleteToolbar[PDFNames.Subtype] = (PDFCosObject)PDFNames.Widget;
			this.DeleteToolbar[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
			// Annotation flag 4 is the Print bit, so the widget shows when printed.
			this.DeleteToolbar[PDFNames.F] = new PDFCosNumber(4);
			this.DeleteToolbar[PDFNames.T] = new PDFCosString(name);
			this.DeleteToolbar[PDFNames.Opt] = new PDFCosArray();

			PDFCosDictionary bs = new PDFCosDictionary();
			// Border style S with width 1 gives a solid one-point border.
			bs[PDFNames.S] = (PDFCosObject)PDFNames.S;
			bs[PDFNames.W] = new PDFCosNumber(1);
			this.DeleteToolbar[PDFNames.BS] = bs;

			this.OrderNetwork = MemoryProvider.CleanMemory(this.DeleteToolbar);
			this.ReplaceBuilder();
			// Widgets[0] is read only after ReplaceBuilder, which this code relies on to have
			// filled Widgets.
			this.Widgets[0].Font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);
			this.Widgets[0].TextColor = new PDFRgbColor(0, 0, 0);
		}

		internal PDFListBoxField(string name, PDFCosDictionary dictionary, bool loaded)
			: base(name)
		{
			this.Type = PDFFieldType.ListBox;
			PDFCosArray opt = dictionary[PDFNames.Opt] as PDFCosArray;
			// A loaded dictionary without /Opt gets an empty array, because PDFListItemCollection
			// edits /Opt through a cast with no null check.
			if (opt == null)
			{
				opt = new PDFCosArray();
				dictionary[PDFNames.Opt] = opt;
			}
			this.DeleteToolbar = dictionary;
			// Only a loaded field takes the given name and sets OrderNetwork from its dictionary.
			if (loaded)
			{
				this.name = name;
				this.OrderNetwork = MemoryProvider.CleanMemory(this.DeleteToolbar);
			}
			this.ReplaceBuilder();
			this.PopulateField();
		}

		/// <summary>
		/// Gets or sets whether multiple values in the list can be selected.
		/// </summary>
		public bool MultiSelect
		{
			get
			{
				// 2097152 is 1 << 21, the MultiSelect bit of BuildForm; the setter changes only
				// that bit.
				return (this.BuildForm & 2097152) == 2097152;
			}
			set
			{
				int bits = this.BuildForm;
				if (value)
					bits |= 2097152;
				else
					bits &= ~2097152;
				this.BuildForm = bits;
			}
		}

		internal override void TestPartition(CommandContext context)
		{
			bool readOnly = ReadOnly;
			ReadOnly = false;
			// A null TestPartition means a single text value; otherwise each value matched to an
			// item is selected, and unmatched values are dropped.
			if (context.TestPartition == null)
			{
				TextValue = context.InsertDisk;
			}
			else
			{
				List<int> selectedItems = new List<int>();
				int itemIndex = -1;
				for (int i = 0; i < context.TestPartition.Length; i++)
				{
					itemIndex = this.currentManager.IndexOfValue(context.TestPartition[i]);
					if (itemIndex != -1)
						selectedItems.Add(itemIndex);
				}
				// When no value matches, the current selection is kept.
				if (selectedItems.Count > 0)
					SelectedIndexes = selectedItems.ToArray();
			}
			ReadOnly = readOnly;
			base.TestPartition(context);

			// A set HideReference replaces both flags outright, so 524288 alone gives Sort true
			// and CommitOnSelectionChange false.
			if (context.HideReference != long.MaxValue)
			{
				Sort = (context.HideReference & 524288) == 524288;
				CommitOnSelectionChange = (context.HideReference & 67108864) == 67108864;
				return;
			}
			// DetachQueue can only turn flags on and DeleteToolbar can only turn them off. For
			// example, DetachQueue 67108864 turns CommitOnSelectionChange on, and a DeleteToolbar
			// of 524288 then turns Sort off.
			if (context.DetachQueue != long.MaxValue)
			{
				Sort = Sort || (context.DetachQueue & 524288) == 524288;
				CommitOnSelectionChange = CommitOnSelectionChange || (context.DetachQueue & 67108864) == 67108864;
			}
			if (context.DeleteToolbar != long.MaxValue)
			{
				Sort = Sort && (context.DeleteToolbar & 524288) != 524288;
				CommitOnSelectionChange = CommitOnSelectionChange && (context.DeleteToolbar & 67108864) != 67108864;
			}
		}
	}
}
