using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// A representation of a text box form field.
	/// </summary>
	public class PDFTextBoxField : PDFField
	{
		#region PDFTextBoxField Constructor

		/// <summary>
		/// Creates a new instance of the PDFTextBoxField class.
		/// </summary>
		/// <param name="name">The name of the field.</param>
		public PDFTextBoxField(string name) : base(name)
		{
            // The field dictionary is built as a combined field and widget annotation, so the same
            // dictionary carries both the field type and the widget subtype.
            PrintAssistant(name);

			Type = PDFFieldType.TextBox;
			base.DeleteToolbar[PDFNames.FT] = PDFNames.Tx;
			base.DeleteToolbar[PDFNames.Type] = PDFNames.Annot;
			base.DeleteToolbar[PDFNames.Subtype] = PDFNames.Widget;
			// A placeholder rectangle of one unit; widgets are expected to replace it with their
			// real bounds.
			base.DeleteToolbar[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
			// Annotation flag 4 marks the widget as printable.
			base.DeleteToolbar[PDFNames.F] = new PDFCosNumber(4);
			base.DeleteToolbar[PDFNames.T] = new PDFCosString(name);
			PDFCosDictionary bs = new PDFCosDictionary();
			bs[PDFNames.S] = PDFNames.S;
			bs[PDFNames.W] = new PDFCosNumber(1);
			base.DeleteToolbar[PDFNames.BS] = bs;
			// Scroll is set through the property so the do-not-scroll bit starts cleared.
			Scroll = true;
			this.ReadOnly = false;

			// OrderNetwork is derived from the finished dictionary, so every entry above must be
			// in place before this call.
			this.OrderNetwork = MemoryProvider.CleanMemory(base.DeleteToolbar);
			this.ReplaceBuilder();

			// Widgets[0] exists only after ReplaceBuilder, so the default font and colour must be
			// set after it.
			Widgets[0].Font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);
			Widgets[0].TextColor = new PDFRgbColor(0, 0, 0);
		}

		#endregion

		#region Constructor implementation

		/// <summary>
		/// Creates a new instance of the PDFTextBoxField class.
		/// </summary>
		/// <param name="name">The name of the field.</param>
		/// <param name="dictionary">The field dictionary.</param>
		/// <param name="fromstream">TRUE if the field is read from an existing PDF stream; FALSE otherwise.</param>
		internal PDFTextBoxField(string name, PDFCosDictionary dictionary, bool fromstream) : base(name)
		{
			this.Type = PDFFieldType.TextBox;
			this.DeleteToolbar = dictionary;
			if (fromstream)
			{
				this.name = name;
				this.OrderNetwork = MemoryProvider.CleanMemory(this.DeleteToolbar);
				// A field read from a stream takes its parent from the AcroForm entry of the
				// supplied dictionary.
				this.OrderNetwork[PDFNames.Parent] = dictionary[PDFNames.AcroForm];
			}
			this.ReplaceBuilder();
		}

		#endregion;

		#region Public properties

		/// <summary>
		/// Gets or sets the text value of the text box field.
		/// </summary>
		public string Text
		{
			get	{ return this.DeleteToolbar.UpdateDevice(TreeNodeStack.SortEmulator(23946), null); }
			set { this.SetFieldValue(value); }
		}

		/// <summary>
		/// Gets or sets the multiline flag of the text box field.
		/// </summary>
		public bool Multiline
		{
			// Flag bits are numbered from 1 in the field flags, so bit 13 is the mask 1 << 12,
			// which is 4096.
			get { return (BuildForm & (1 << (13 - 1))) == (1 << (13 - 1)); }
			set
			{
				int flagValue = BuildForm;
				if (value)
					flagValue |= (1 << (13 - 1));
				else
					flagValue &= ~(1 << (13 - 1));
				BuildForm = flagValue;
				// Multiline, password and comb are mutually exclusive: turning one on clears the
				// other two.
				if (Multiline)
				{
					Password = false;
					Comb = false;
				}
			}
		}

		/// <summary>
		/// Gets or sets the scroll property of the text box field.
		/// </summary>
		public bool Scroll
		{
			// The stored bit means do-not-scroll, so the property is its inverse; a field with no
			// flags scrolls.
			get { return !((BuildForm & (1 << (24 - 1))) == (1 << (24 - 1))); }
			set
			{
				int flagValue = BuildForm;
				if (value)
					flagValue &= ~(1 << (24 - 1));
				else
					flagValue |= (1 << (24 - 1));
				BuildForm = flagValue;
			}
		}

        /// <summary>
        /// Gets or sets the spellCheck property of the text box field.
        /// </summary>
        public bool SpellCheck
        {
            // The stored bit means do-not-spell-check, so the property is its inverse.
            get { return !((BuildForm & (1 << (23 - 1))) == (1 << (23 - 1))); }
            set
            {
                int flagValue = BuildForm;
                if (value)
                    flagValue &= ~(1 << (23 - 1));
                else
                    flagValue |= (1 << (23 - 1));
                BuildForm = flagValue;
            }
        }


		/// <summary>
		/// Gets or sets the password flag of the text box field.
		/// </summary>
		public bool Password
		{
			get	{ return (BuildForm & (1 << (14 - 1))) == (1 << (14 - 1)); }
			set
			{
				int flagValue = BuildForm;
				if (value)
					flagValue |= (1 << (14 - 1));
				else
					flagValue &= ~(1 << (14 - 1));
				BuildForm = flagValue;
				if (Password)
				{
					Multiline = false;
					Comb = false;
				}
			}
		}

		/// <summary>
		/// Gets or sets the comb property of the text box field.
		/// </summary>
		public bool Comb
		{
			get	{ return (BuildForm & (1 << (25 - 1))) == (1 << (25 - 1)); }
			set
			{
				int flagValue = BuildForm;
				if (value)
					flagValue |= (1 << (25 - 1));
				else
					flagValue &= ~(1 << (25 - 1));
				BuildForm = flagValue;
				// Unlike Multiline and Password, this tests the assigned value rather than
				// re-reading the flags.
				if (value)
				{
					Multiline = false;
					Password = false;
				}
			}
		}

		/// <summary>
		/// Gets or sets the file select property of the text box field.
		/// </summary>
		public bool FileSelect
		{
			get	{ return (BuildForm & (1 << (21 - 1))) == (1 << (21 - 1)); }
			set
			{
				int flagValue = BuildForm;
				if (value)
					flagValue |= (1 << (21 - 1));
				else
					flagValue &= ~(1 << (21 - 1));
				BuildForm = flagValue;
				// A file-select field cannot also be password or multiline, and is forced to
				// scroll without spell checking.
				if (FileSelect)
				{
					this.SpellCheck = false;
					this.Scroll = true;
					this.Password = false;
					this.Multiline = false;
				}
			}
		}

		internal bool FindControl
		{
			get	{ return (BuildForm & (1 << (26 - 1))) == (1 << (26 - 1)); }
			set
			{
				int flagValue = BuildForm;
				if (value)
					flagValue |= (1 << (26 - 1));
				else
					flagValue &= ~(1 << (26 - 1));
				BuildForm = flagValue;
			}
		}

        /// <summary>
        /// Gets or sets the max text length of the text box field.
        /// </summary>
        public int MaxLength
        {
            get { return DeleteToolbar.PrintSolution(TreeNodeStack.SortEmulator(97668), 0); }
            set
            {
                // The MaxLen entry is written only when the value changes, so an unchanged length
                // adds no entry.
                if (MaxLength != value)
                {
                    DeleteToolbar[PDFNames.MaxLen] = new PDFCosNumber(value);
                }
            }
        }

		#endregion

        #region SetFieldValue

        /// <summary>
		/// Sets the value of a field according to the specified value.
		/// </summary>
		/// <param name="value">The value to set.</param>
		protected override void SetFieldValue(object value)
		{
			// This compares references, so an equal string held in a different instance still
			// rewrites V and redraws.
			if (value != this.Value)
			{
				if (value != null)
				{
					this.DeleteToolbar[PDFNames.V] = new PDFCosString(value.ToString());
				}
				else
				{
					// A null value removes the V entry instead of storing an empty string.
					this.DeleteToolbar[PDFNames.V] = null;
				}
				
				// Every widget's appearance is rebuilt so the displayed text matches the new
				// value.
				for(int i = 0; i < Widgets.Count; i++)
				{
					Widgets[i].PublishEmulator();
				}
			}
		}

		#endregion
		 
		#region TestPartition

		/// <summary>
		/// Applies the imported field value and flags to the field.
		/// </summary>
		/// <param name="value">The imported field data.</param>
		internal override void TestPartition(CommandContext value)
		{
			// The read-only flag is cleared for the assignment and then restored, so imported
			// values reach read-only fields too.
			bool readOnly = ReadOnly;
			ReadOnly = false;
			this.Value = value.InsertDisk;
			this.Text = value.InsertDisk;
			ReadOnly = readOnly;
			
			base.TestPartition(value);
			
			// long.MaxValue marks a flag set that was not present in the import data.
			if (value.HideReference!=long.MaxValue)
			{	
				// Flag masks use the same 1-based bit numbers as the properties; the assignment
				// order matters because each setter may clear the others.
				this.Multiline = ((value.HideReference & (1 << (13 - 1))) == (1L << (13 - 1)));
				this.Password =  ((value.HideReference & (1 << (14 - 1))) ==  (1L << (14 - 1)));
				this.SpellCheck = !((value.HideReference & (1 << (23 - 1))) == (1L << (23 - 1)));
				this.Scroll =  !((value.HideReference & (1 << (24 - 1))) ==  (1L << (24 - 1)));
				this.Comb =  ((value.HideReference & (1 << (25 - 1))) ==  (1L << (25 - 1)));
			}
			else
			{
				if (value.DetachQueue!=long.MaxValue)
				{
					this.Multiline = ((value.DetachQueue & (1 << (13 - 1))) == (1L << (13 - 1)));
					this.Password = ((value.DetachQueue & (1 << (14 - 1))) == (1L << (14 - 1)));
					this.SpellCheck = !((value.DetachQueue & (1 << (23 - 1))) == (1L << (23 - 1)));
					this.Scroll = !((value.DetachQueue & (1 << (24 - 1))) == (1L << (24 - 1)));
					this.Comb = ((value.DetachQueue & (1 << (25 - 1))) == (1L << (25 - 1)));
				}
				if (value.DeleteToolbar!=long.MaxValue)
				{	
					this.Multiline = this.Multiline && !((value.DeleteToolbar & (1 << (13 - 1))) == (1L << (13 - 1)));
					this.Password = this.Password && !((value.DeleteToolbar & (1 << (14 - 1))) == (1L << (14 - 1)));
					this.SpellCheck = this.SpellCheck || ((value.DeleteToolbar & (1 << (23 - 1))) == (1L << (23 - 1)));
					this.Scroll = this.Scroll || ((value.DeleteToolbar & (1 << (24 - 1))) == (1L << (24 - 1)));
					this.Comb = this.Comb && !((value.DeleteToolbar & (1 << (25 - 1))) == (1L << (25 - 1)));
				}
			}
		}

		#endregion

		#region HideReference

		/// <summary>
		/// Applies the imported field value to the field.
		/// </summary>
		/// <param name="value">The imported field data.</param>
		internal override void HideReference(ActivatorEditor value)
		{
			// The read-only flag is lifted only while the imported value is written, then
			// restored.
			bool readOnly = ReadOnly;
			ReadOnly = false;
			this.Value = value.AddBuilder;
			this.Text = value.AddBuilder;
			ReadOnly = readOnly;
		}

		#endregion
	}
}
