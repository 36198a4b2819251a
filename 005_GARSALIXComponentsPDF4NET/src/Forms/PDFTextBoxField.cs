using System;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Forms
{
  /// <summary>
  /// Represents a text box field with an associated widget.
  /// </summary>
  /// <remarks>
  /// The associated widget is retrieved from the <b>Widgets</b> collection of type <see cref="PDFTextBoxWidget"/><b>[0]</b>.
  /// </remarks>
  public class PDFTextBoxField : PDFField
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="PDFTextBoxField"/> class.
		/// </summary>
		/// <param name="name">Field name.</param>
		public PDFTextBoxField(string name) : base(name)
		{
			RemoveCondition(name);

			// The field and its single widget share one dictionary, so it carries both the field
			// keys (FT, T) and the annotation keys (Type, Subtype, Rect, F, BS).
			base.Type = PDFFieldType.TextBox;
			m_cosDictionary[PDFNames.FT] = PDFNames.Tx;
			m_cosDictionary[PDFNames.Type] = PDFNames.Annot;
			m_cosDictionary[PDFNames.Subtype] = PDFNames.Widget;
			// A 1x1 placeholder rectangle; the widget's real bounds are set later.
			m_cosDictionary[PDFNames.Rect] = new PDFCosArray(new double[] {0, 0, 1, 1});
			// Annotation flag 4 is the Print bit, so the box is printed as well as shown.
			m_cosDictionary[PDFNames.F] = new PDFCosNumber(4);
			m_cosDictionary[PDFNames.T] = new PDFCosString(name);
			PDFCosDictionary dic = new PDFCosDictionary();
			// Border style solid with a width of 1 point.
			dic[PDFNames.S] = PDFNames.S;
			dic[PDFNames.W] = new PDFCosNumber(1d);
			m_cosDictionary[PDFNames.BS] = dic;

			// Clears the do-not-scroll bit so typed text can scroll past the box edges.
			this.Scroll = true;
			this.ReadOnly = false;
			// The field node must exist before InitWidgets, which builds the widget from it.
			FindTreeNode = MethodSerializer.ClearEditor(m_cosDictionary);
			SplitSymbol();

			// A default font and black text give the widget a non-null Font, so ProcessStub draws
			// text instead of stopping before the text step.
			this.Widgets[0].Font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10d);
			this.Widgets[0].TextColor = new PDFRgbColor(0, 0, 0);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFTextBoxField"/> class.
		/// </summary>
		/// <param name="fullName">Field name.</param>
		/// <param name="cosDictionary">Dictionary underlying this field.</param>
		/// <param name="createIntermediates">Indicates whether all intermediate fields are to be created if necessary.</param>
		internal PDFTextBoxField(string fullName, PDFCosDictionary cosDictionary, bool createIntermediates) : base(fullName)
		{
			base.Type = PDFFieldType.TextBox;
			m_cosDictionary = cosDictionary;

			// Only when intermediates are requested is a separate field node built and linked to
			// the form's AcroForm entry as its parent.
			if (createIntermediates)
			{
				name = fullName;
				FindTreeNode = MethodSerializer.ClearEditor(m_cosDictionary);
				FindTreeNode[PDFNames.Parent] = cosDictionary[PDFNames.AcroForm];
			}

			SplitSymbol();
		}
		#endregion
		#region Properties

		/// <summary>
		/// Gets or sets the text in the box.
		/// </summary>
		public string Text
		{
			get
			{
				// Returns null when the dictionary has no /V entry, and ProcessStub then draws an
				// empty string.
				return m_cosDictionary.TryGetString("/V", null);
			}
			set
			{
				SetFieldValue(value);
			}
		}

		/// <summary>
		/// Spans multiple lines.
		/// </summary>
		/// <value><b>true</b> if multiline; otherwise, <b>false</b>.</value>
		public bool Multiline
		{
			get
			{
				// Bit 13 (0x1000) of the field flags is Multiline.
				return((Flags & 0x1000) == 0x1000);
			}
			set
			{
				int flags = Flags;

				if (value)
				{
					flags |= 0x1000;
				}
				else
				{
					flags &= ~0x1000;
				}

				Flags = flags;

				// Multiline, Password and Comb exclude each other, so turning one on clears the
				// other two. Turning one off leaves the others unchanged.
				if (Multiline)
				{
					Password = false;
					Comb = false;
				}
			}
		}

		/// <summary>
		/// Sets whether the textbox field allows scrolling.
		/// </summary>
		/// <value><b>true</b> if the field allows scrolling; otherwise, <b>false</b></value>
		public bool Scroll
		{
			get
			{
				// Bit 24 (0x800000) is DoNotScroll, so the property reads the inverse of the
				// stored bit.
				return !((Flags & (0x800000)) == (0x800000));
			}
			set
			{
				int flags = Flags;

				if (value)
				{
					flags &= ~(0x800000);
				}
				else
				{
					flags |= 0x800000;
				}

				Flags = flags;
			}
		}

		/// <summary>
		/// Enables spell checking.
		/// </summary>
		/// <value><b>true</b> if spell checking must be performed; otherwise, <b>false</b>.</value>
		public bool SpellCheck
		{
			get
			{
				// Bit 23 (0x400000) is DoNotSpellCheck, stored inverted like Scroll.
				return !((Flags & (0x400000)) == (0x400000));
			}
			set
			{
				int flags = Flags;

				if (value)
				{
					flags &= ~(0x400000);
				}
				else
				{
					flags |= 0x400000;
				}

				Flags = flags;
			}
		}

		/// <summary>
		/// Sets the text box settings as a password text box.
		/// </summary>
		/// <value><b>true</b> if it is a password text box; otherwise, <b>false</b>.</value>
		/// <remarks>
		/// A password text box does not display the actual value of the field.
		/// </remarks>
		public bool Password
		{
			get
			{
				// Bit 14 (0x2000) is Password.
				return((Flags & 0x2000) == 0x2000);
			}
			set
			{
				int flags = Flags;

				if (value)
				{
					flags |= 0x2000;
				}
				else
				{
					flags &= ~0x2000;
				}

				Flags = flags;

				if (Password)
				{
					Multiline = false;
					Comb = false;
				}
			}
		}

		/// <summary>
		/// If set, the field is automatically divided into as many equally spaced positions, or combs
		/// and the text is laid out into those combs.
		/// </summary>
		public bool Comb
		{
			get
			{
				// Bit 25 (0x1000000) is Comb. The widget divides the box into MaxLength cells, so
				// a comb field needs a positive MaxLength.
				return((Flags & 0x1000000) == 0x1000000);
			}
			set
			{
				int flags = Flags;

				if (value)
				{
					flags |= 0x1000000;
				}
				else
				{
					flags &= ~0x1000000;
				}

				Flags = flags;

				if (value)
				{
					Multiline = false;
					Password = false;
				}
			}
		}

		/// <summary>
		/// Sets a text box field as a file select.
		/// </summary>
		public bool FileSelect
		{
			get
			{
				return((Flags & 0x100000) == 0x100000);
			}
			set
			{
				int flags = Flags;

				if (value)
				{
					flags |= 0x100000;
				}
				else
				{
					flags &= ~0x100000;
				}

				Flags = flags;

				// A file-select box must be single line, not a password box, scrollable and not
				// spell checked, so setting it forces those flags.
				if (FileSelect)
				{
					SpellCheck = false;
					Scroll = true;
					Password = false;
					Multiline = false;
				}
			}
		}

		/// <summary>
		/// Indicates whether this text filed contains rich text.
		/// </summary>
		internal bool IsTextRich
		{
			get
			{
				// Bit 26 (0x2000000) is RichText.
				return((Flags & 0x2000000) == 0x2000000);
			}
			set
			{
				int flags = Flags;

				if (value)
				{
					flags |= 0x2000000;
				}
				else
				{
					flags &= ~0x2000000;
				}

				Flags = flags;
			}
		}

    /// <summary>
    /// Sets the maximum number of characters that may be entered in the text field.
    /// </summary>
    public int MaxLength
    {
      get
      {
        // 0 means no /MaxLen entry, which stands for no limit.
        return m_cosDictionary.TryGetInt("/MaxLen", 0);
      }
      set
      {
        // Skips the write when the value is unchanged, so no /MaxLen entry is added just to hold
        // the default.
        if (this.MaxLength != value)
        {
          m_cosDictionary[PDFNames.MaxLen] = new PDFCosNumber(value);
        }
      }
    }
		#endregion

		#region PUBLIC METHODS

		/// <summary>
		/// Sets the value of this underlying dictionary field.
		/// </summary>
		/// <param name="value">Field value</param>
		protected override void SetFieldValue(object value)
		{
			// This compares references, so an equal string held in a different object still counts
			// as a change and redraws the widgets.
			if (value != Value)
			{
				if (value != null)
				{
					m_cosDictionary[PDFNames.V] = new PDFCosString(value.ToString());
				}
				else
				{
					m_cosDictionary[PDFNames.V] = null;
				}

				// Every widget's appearance stream is rebuilt so the page shows the new value.
				for (int i = 0; i < this.Widgets.Count; i++)
				{
					this.Widgets[i].ProcessStub();
				}
			}
		}
		#endregion

		#region NETSTANDARD

		/// <summary>
		/// Resolves all changes from the FDF object to this tree node.
		/// </summary>
		/// <param name="fdfTreeNode">FDF tree node.</param>
		internal override void ResolveContext(FdfField fdfTreeNode)
		{
			bool isReadOnly = this.ReadOnly;
			// ReadOnly is lifted briefly so imported data can set the value, then restored. Base
			// processing runs after this.
			this.ReadOnly = false;
			this.Value = fdfTreeNode.HideActivator;
			this.Text = fdfTreeNode.HideActivator;
			this.ReadOnly = isReadOnly;
			base.ResolveContext(fdfTreeNode);

			// Int64.MaxValue marks a flag set that is absent from the FDF. A full flag set
			// replaces the others, so the changed and clear sets are skipped.
			if (fdfTreeNode.ChangeMemory != Int64.MaxValue)
			{
				Multiline = (fdfTreeNode.ChangeMemory & (0x1000)) == (0x1000);
				Password = (fdfTreeNode.ChangeMemory & (0x2000)) == (0x2000);
				SpellCheck = !((fdfTreeNode.ChangeMemory & (0x400000)) == (0x400000));
				Scroll = !((fdfTreeNode.ChangeMemory & (0x800000)) == (0x800000));
				Comb = ((fdfTreeNode.ChangeMemory & (0x1000000)) == (0x1000000));
				return;
			}

			if (fdfTreeNode.UnregisterDisk != Int64.MaxValue)
			{
				Multiline = Multiline || (fdfTreeNode.UnregisterDisk & (0x1000)) == (0x1000);
				Password = Password || (fdfTreeNode.UnregisterDisk & (0x2000)) == (0x2000);
				SpellCheck = SpellCheck && !((fdfTreeNode.UnregisterDisk & (0x400000)) == (0x400000));
				Scroll = Scroll && !((fdfTreeNode.UnregisterDisk & (0x800000)) == (0x800000));
				Comb = Comb || ((fdfTreeNode.UnregisterDisk & (0x1000000)) == (0x1000000));
			}

			// Bits present in ClearFlags turn options off. The clear set runs after the changed
			// set, so its result wins.
			if (fdfTreeNode.CleanProject != Int64.MaxValue)
			{
				Multiline = Multiline && !((fdfTreeNode.CleanProject & (0x1000)) == (0x1000));
				Password = Password && !((fdfTreeNode.CleanProject & (0x2000)) == (0x2000));
				SpellCheck = SpellCheck || (fdfTreeNode.CleanProject & (0x400000)) == (0x400000);
				Scroll = Scroll || (fdfTreeNode.CleanProject & (0x800000)) == (0x800000);
				Comb = Comb && !((fdfTreeNode.CleanProject & (0x1000000)) == (0x1000000));
			}
		}
    /// <summary>
    /// Change the field value.
    /// </summary>
    /// <param name="fdfNode">Node holding the new field value.</param>
		internal override void ChangeMemory(FdfXmlNode fdfNode)
		{
			// As in the FDF tree path, read-only fields still accept imported values.
			bool isReadOnly = this.ReadOnly;
			this.ReadOnly = false;
			this.Value = fdfNode.Value;
      this.Text = fdfNode.Value;
			this.ReadOnly = isReadOnly;
		}

		#endregion
	}
}
