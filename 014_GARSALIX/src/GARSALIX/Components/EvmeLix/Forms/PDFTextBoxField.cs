/*
 * Models a PDF text form field on top of a field dictionary. Its properties read and write entries
 * such as /V, /DV and /MaxLen, and its boolean options are bit masks packed into the shared Flags
 * integer. The public constructor builds a fresh field with one styled widget, while the internal
 * one wraps an existing dictionary. Multiline, Password and Comb clear each other when one is
 * turned on, and FileSelect clears several more, so the option switched on last wins. Imported FDF
 * or XFDF data arrives through ApplyFdfField and ApplyXfdfField, and each value change is pushed
 * to every widget as a property notification.
 */
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Graphics;
using FormFieldBindings;

namespace GARSALIX.Components.EvmeLix.Forms
{
  public class PDFTextBoxField : PDFField
  {
    /// <summary>
    /// Builds a new field. The name is validated before anything is written, and the dictionary is
    /// filled as a widget annotation with an all-zero /Rect and annotation flag 4. CreateWidgets
    /// runs only after the shadow hierarchy is set, and Widgets[0] is styled after that call with
    /// Helvetica 10, black text and a 1-point solid black border.
    /// </summary>
    public PDFTextBoxField(string name)
      : base(name)
	{
      this.ValidateName(name);
      this.Type = PDFFieldType.TextBox;
      this.GetCosObject().Dictionary.SetNameEntry("/FT", "/Tx");
      this.GetCosObject().Dictionary.SetNameEntry("/Type", "/Annot");
      this.GetCosObject().Dictionary.SetNameEntry("/Subtype", "/Widget");
      double[] param = new double[4];
      GARSALIX.Components.PDFEngine.PDFObjects.PDFArray rectArray = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray(param);
      this.GetCosObject().Dictionary.SetArray("/Rect", rectArray);
      this.GetCosObject().Dictionary.SetInt("/F", 4);
      this.GetCosObject().Dictionary.SetString("/T", name);
      this.ScrollLongText = true;
      this.ReadOnly = false;
      this.SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(this.GetCosObject()));
      this.CreateWidgets();
      this.Widgets[0].Font = new PDFFont(PDFFontFace.Helvetica, 10.0);
      this.Widgets[0].TextColor = new PDFRgbColor(0, 0, 0);
      this.Widgets[0].BorderWidth = 1.0;
      this.Widgets[0].BorderStyle = PDFBorderStyle.Solid;
      this.Widgets[0].BorderColor = new PDFRgbColor(0, 0, 0);
    }

    /// <summary>
    /// Wraps a dictionary already read from a document, with no name validation or default styling.
    /// The name and shadow hierarchy are set only when buildHierarchy is true, but widgets are
    /// created in either case.
    /// </summary>
    internal PDFTextBoxField(string fieldName, PDFCosObject cosObject, bool buildHierarchy)
      : base(fieldName)
    {
      this.Type = PDFFieldType.TextBox;
      this.AttachCosObject(cosObject);
      if (buildHierarchy)
      {
        this.name = fieldName;
        this.SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(this.GetCosObject()));
      }
            this.CreateWidgets();
    }

    
        /// <summary>
        /// Assigning null removes /DV instead of storing an empty string, so the getter returns ""
        /// both when /DV is absent and when it is empty.
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return this.GetCosObject().Dictionary.GetText("/DV", "");
            }
            set
            {
                if (value != null)
                    this.GetCosObject().Dictionary.SetString("/DV", value);
                else
                    this.GetCosObject().Dictionary.RemoveEntry("/DV");
            }
        }

        /// <summary>
        /// Reads /V with "" as the default; writes go through SetFieldValue so that the widgets are
        /// notified.
        /// </summary>
        public string Text
        {
            get
            {
                return this.GetCosObject().Dictionary.GetText("/V", "");
            }
            set
            {
                this.SetFieldValue(value);
            }
        }

        /// <summary>
        /// Uses bit mask 4096. Turning it on clears Password and Comb, and their setters return
        /// early when set to false, so the mutual clearing does not recurse.
        /// </summary>
        public bool Multiline
    {
      get
      {
        int num = this.Flags;
        return (num & 4096) == 4096;
      }
      set
      {
        int num = this.Flags;
        // -4097 is the complement of 4096, so the else branch clears only that bit: 12288 (4096 |
        // 8192) becomes 8192.
        if (value)
          num |= 4096;
        else
          num &= -4097;
        this.Flags = num;
        if (!this.Multiline)
          return;
        this.Password = false;
        this.Comb = false;
      }
    }
    
    /// <summary>
    /// The bit is stored inverted: 8388608 set means scrolling is off. So true clears the bit, and
    /// a field with no flags reports true.
    /// </summary>
    public bool ScrollLongText
    {
      get
      {
        int num = this.Flags;
        return (num & 8388608) != 8388608;
      }
      set
      {
        int num = this.Flags;
        if (value)
          num &= -8388609;
        else
          num |= 8388608;
        this.Flags = num;
      }
    }
   
    /// <summary>
    /// Also inverted: bit 4194304 set disables spell checking, so a field with no flags reports
    /// true.
    /// </summary>
    public bool CheckSpelling
    {
      get
      {
        int num = this.Flags;
        return (num & 4194304) != 4194304;
      }
      set
      {
        int num = this.Flags;
        if (value)
          num &= -4194305;
        else
          num |= 4194304;
        this.Flags = num;
      }
    }
    
    /// <summary>
    /// Uses bit mask 8192; turning it on clears Multiline and Comb.
    /// </summary>
    public bool Password
    {
      get
      {
        int num = this.Flags;
        return (num & 8192) == 8192;
      }
      set
      {
        int num = this.Flags;
        if (value)
          num |= 8192;
        else
          num &= -8193;
        this.Flags = num;
        if (!this.Password)
          return;
        this.Multiline = false;
        this.Comb = false;
      }
    }

    /// <summary>
    /// Uses bit mask 16777216; turning it on clears Multiline and Password.
    /// </summary>
    public bool Comb
    {
      get
      {
        int num = this.Flags;
        return (num & 16777216) == 16777216;
      }
      set
      {
        int num = this.Flags;
        if (value)
          num |= 16777216;
        else
          num &= -16777217;
        this.Flags = num;
        if (!this.Comb)
          return;
        this.Multiline = false;
        this.Password = false;
      }
    }
    
    /// <summary>
    /// Uses bit mask 1048576. Turning it on sets the no-spellcheck bit, clears the no-scroll bit
    /// and clears Password and Multiline, but leaves Comb unchanged.
    /// </summary>
    public bool FileSelect
    {
      get
      {
        int num = this.Flags;
        return (num & 1048576) == 1048576;
      }
      set
      {
        int num = this.Flags;
        if (value)
          num |= 1048576;
        else
          num &= -1048577;
        this.Flags = num;
        if (!this.FileSelect)
          return;
        this.CheckSpelling = false;
        this.ScrollLongText = true;
        this.Password = false;
        this.Multiline = false;
      }
    }

    /// <summary>
    /// Returns 0 when /MaxLen is absent. Because of the equality check, assigning 0 to a field
    /// without the entry adds nothing.
    /// </summary>
    public int MaxLength
    {
      get
      {
        return this.GetCosObject().Dictionary.GetInt("/MaxLen", 0);
      }
      set
      {
        if (this.MaxLength == value)
          return;
        this.GetCosObject().Dictionary.SetInt("/MaxLen", value);
      }
    }
    
    /// <summary>
    /// A null value becomes "", and any other object is stored in /V through ToString. Each widget
    /// then gets a "PDFField.Value" notification.
    /// </summary>
    protected override void SetFieldValue(object value)
    {
        string str;
        if (value != null)
            str = value.ToString();
        else
            str = "";
        this.GetCosObject().Dictionary.SetString("/V", str);
     
        for (int i = 0; i < Widgets.Count; i++)
        {
            Widgets[i].NotifyPropertyChanged("PDFField.Value", true);
        }
    }
    
    /// <summary>
    /// ReadOnly is cleared around the Value and Text assignments and restored afterwards, then the
    /// base class applies its own data. For flags, long.MaxValue marks an absent entry. A full flag
    /// set replaces the five text options. Otherwise, set-flags can only turn options on and
    /// clear-flags only turn them off; the inverted spelling and scrolling bits work the other way
    /// round. FileSelect is never changed here.
    /// </summary>
    internal override void ApplyFdfField(FDFField fdfField)
    {
      bool readOnly = this.ReadOnly;
      this.ReadOnly = false;
      this.Value = fdfField.Value;
      this.Text = fdfField.Value;
      this.ReadOnly = readOnly;
      base.ApplyFdfField(fdfField);
      if (fdfField.GetFieldFlags() != long.MaxValue)
      {
        // Order matters because of the mutual clearing. With flags 12288 (4096 and 8192),
        // Multiline is set first, then Password clears it, which leaves only Password on.
        this.Multiline = ((fdfField.GetFieldFlags() & 4096L) == 4096L);
        this.Password = ((fdfField.GetFieldFlags() & 8192L) == 8192L);
        this.CheckSpelling = ((fdfField.GetFieldFlags() & 4194304L) != 4194304L);
        this.ScrollLongText = ((fdfField.GetFieldFlags() & 8388608L) != 8388608L);
        this.Comb = ((fdfField.GetFieldFlags() & 16777216L) == 16777216L);
      }
      else
      {
        if (fdfField.GetSetFieldFlags() != long.MaxValue)
        {
          this.Multiline = this.Multiline || ((fdfField.GetSetFieldFlags() & 4096L) == 4096L);
          this.Password = this.Password || ((fdfField.GetSetFieldFlags() & 8192L) == 8192L);
          this.CheckSpelling = this.CheckSpelling && ((fdfField.GetSetFieldFlags() & 4194304L) != 4194304L);
          this.ScrollLongText = this.ScrollLongText && ((fdfField.GetSetFieldFlags() & 8388608L) != 8388608L);
          this.Comb = this.Comb || ((fdfField.GetSetFieldFlags() & 16777216L) == 16777216L);
        }
        // Clear-flags are applied after set-flags, so a bit named in both ends with the
        // clear-flags result.
        if (fdfField.GetClearFieldFlags() == long.MaxValue)
          return;
        this.Multiline = this.Multiline && ((fdfField.GetClearFieldFlags() & 4096L) != 4096L);
        this.Password = this.Password && ((fdfField.GetClearFieldFlags() & 8192L) != 8192L);
        this.CheckSpelling = this.CheckSpelling || ((fdfField.GetClearFieldFlags() & 4194304L) == 4194304L);
        this.ScrollLongText = this.ScrollLongText || ((fdfField.GetClearFieldFlags() & 8388608L) == 8388608L);
        this.Comb = this.Comb && ((fdfField.GetClearFieldFlags() & 16777216L) != 16777216L);
      }
    }

    /// <summary>
    /// Only the value is taken from XFDF; unlike the FDF path, neither the base class nor the flags
    /// are involved.
    /// </summary>
    internal override void ApplyXfdfField(XFDFField xfdfField)
    {
      bool readOnly = this.ReadOnly;
      this.ReadOnly = false;
      this.Value = xfdfField.Value;
      this.Text = xfdfField.Value;
      this.ReadOnly = readOnly;
    }
  }
}
