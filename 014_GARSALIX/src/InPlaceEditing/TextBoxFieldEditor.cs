/*
 * Hosts a Windows Forms TextBox over a PDF text field widget so that the field can be edited in
 * place. When a widget is assigned, OnWidgetAssigned reads the widget's rectangle, rotation,
 * appearance matrix, colors, border and default appearance string to size and style the control,
 * then loads the field value into the box. Typed text goes back to the field on focus loss, which
 * also raises editComplete. Tab is captured before the TextBox handles it, and editComplete is
 * raised with navigation data when the widget is selected. Subscribers attach through
 * AddEditComplete and RemoveEditComplete.
 */
using System;
using PdfColor = ColorCore.ColorSpace;
using ColorModels;
using PdfGrayColors;
using App.Primitives;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.EvmeLix.Forms;
using System.Windows.Forms;
using System.Drawing;
using AnnotationAppearance;
using System.Globalization;

namespace InPlaceEditing
{
  using Point = System.Drawing.Point; // the renderer declares a global Point
  internal class TextBoxFieldEditor : FieldEditorControl, IFieldWidgetHolder
  {
    private System.Windows.Forms.TextBox textBox;
    /// <summary>
    /// Raised with true as the first argument and the Shift state as the second when Tab navigates,
    /// and with false, false when the box loses focus.
    /// </summary>
    private EventHandler<AnnotationEditorEventArgs> editComplete;

    /// <summary>
    /// The inner TextBox is the only child control, and its Arial 10 font is disposed together with
    /// it in Dispose.
    /// </summary>
    internal TextBoxFieldEditor()
    {
      this.textBox = new System.Windows.Forms.TextBox();
      this.textBox.Font = new System.Drawing.Font("Arial", 10F);
      this.textBox.Visible = true;
      this.textBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBox_PreviewKeyDown);
      this.textBox.GotFocus +=new EventHandler(TextBox_GotFocus);
      this.textBox.LostFocus +=new EventHandler(TextBox_LostFocus);
      this.Controls.Add(this.textBox);
    }

    public void AddEditComplete(EventHandler<AnnotationEditorEventArgs> handler)
    {
      this.editComplete += handler;
    }

    public void RemoveEditComplete(EventHandler<AnnotationEditorEventArgs> handler)
    {
      this.editComplete -= handler;
    }

    /// <summary>
    /// Returns null when the assigned widget's field is not a PDFTextBoxField.
    /// </summary>
    internal PDFTextBoxField Field
    {
      get
      {
        return this.FieldWidget.Field as PDFTextBoxField;
      }
    }

    /// <summary>
    /// Incoming text is normalized: each tab becomes four spaces, and both "\r\n" and a lone "\n"
    /// become "\r". "\r\n" is replaced first so it yields one "\r" rather than two. The getter
    /// returns the box text as it is.
    /// </summary>
    public override string Text
    {
      get
      {
        return this.textBox.Text;
      }
      set
      {
        string str = value.Replace("\t", "    ");
        str = str.Replace("\r\n", "\r");
        str = str.Replace("\n", "\r");
        this.textBox.Text = str;
      }
    }

    /// <summary>
    /// Clearing Controls first detaches the TextBox, then its key handler is removed and its font
    /// and the box itself are disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        this.Controls.Clear();
        this.textBox.PreviewKeyDown -= new System.Windows.Forms.PreviewKeyDownEventHandler(this.TextBox_PreviewKeyDown);
        this.textBox.Font.Dispose();
        this.textBox.Dispose();

      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Marking Tab as an input key keeps the key from being treated as focus navigation by the
    /// form. OnTabNavigate gets the direction from Shift.
    /// </summary>
    private void TextBox_PreviewKeyDown(object sender, System.Windows.Forms.PreviewKeyDownEventArgs e)
    {
      if (e.KeyCode == System.Windows.Forms.Keys.Tab)
      {
        this.OnTabNavigate(e.Shift);
        e.IsInputKey = true;
      }
    }

    /// <summary>
    /// Configures the control from the widget in a fixed order, so later sources overwrite earlier
    /// ones. /MK /BG wins over /C for the background, and a /DA on the widget wins over any
    /// parent's.
    /// </summary>
    protected override void OnWidgetAssigned()
    {
      this.textBox.Multiline = (this.FieldWidget.Field as PDFTextBoxField).Multiline;
      this.SetRotation((int)this.FieldWidget.Rotation);
      this.SetPageRotation((int)this.FieldWidget.Page.Rotation);
      // Any rotation other than 0, 180 or -180 swaps width and height, so a 200 by 20 rectangle
      // rotated 90 gives a 20 by 200 control.
      if (this.GetRotation() != 0 && this.GetRotation() != 180 && this.GetRotation() != -180)
        this.SetSize(new System.Drawing.SizeF((float)this.FieldWidget.PDFRectangle.Height, (float)this.FieldWidget.PDFRectangle.Width));
      else
        this.SetSize(new System.Drawing.SizeF((float)this.FieldWidget.PDFRectangle.Width, (float)this.FieldWidget.PDFRectangle.Height));
      GARSALIX.Components.PDFEngine.PDFObjects.PDFCosObject appearance = this.FieldWidget.GetAppearanceStream();
      if (appearance != null)
      {
        if (appearance.Dictionary["/Matrix"] != null)
        {
          // The six numbers of an existing appearance stream's /Matrix become the control's
          // transform.
          double[] array = (appearance.Dictionary["/Matrix"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray).ToFloatArray();
          this.SetMatrix(new System.Drawing.Drawing2D.Matrix((float)array[0], (float)array[1], (float)array[2], (float)array[3], (float)array[4], (float)array[5]));
        }
      }
      else
        appearance = global::PdfAppearance.AnnotationAppearance.BuildAnnotationAppearance(this.FieldWidget.GetAnnotationDictionary(), null, null);
      this.SetFontResource(this.CreateFontResource(this.FieldWidget.GetAnnotationCosObject()));
      this.BackColor = System.Drawing.Color.White;
      this.BorderColor = System.Drawing.Color.Empty;
      PdfColor color= null;
      // The number of components picks the color model: 1 gray, 3 RGB, 4 CMYK. /C sets the
      // background here, and /MK /BG below overrides it.
      GARSALIX.Components.PDFEngine.PDFObjects.PDFArray colorArray = this.FieldWidget.GetAnnotationDictionary()["/C"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
      if (colorArray != null && colorArray.Length > 0)
      {
         double[] param = colorArray.ToFloatArray();
         if (param.Length == 1)
           color = new GrayColor(param[0]);
         if (param.Length == 3)
           color = new RgbColor(param[0], param[1], param[2]);
         if (param.Length == 4)
           color = new CmykColor(param[0], param[1], param[2], param[3]);
        this.BackColor = color.FullColor();
      }
      GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary appearanceCharacteristics = this.FieldWidget.GetAnnotationDictionary().GetDictionary("/MK", null);
      if (appearanceCharacteristics != null)
      {
        colorArray = appearanceCharacteristics["/BG"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
        if (colorArray != null && colorArray.Length > 0)
        {
          PdfColor backgroundColor = null;
          double[] param = colorArray.ToFloatArray();
          if (param.Length == 1)
            backgroundColor = new GrayColor(param[0]);
          if (param.Length == 3)
            backgroundColor = new RgbColor(param[0], param[1], param[2]);
          if (param.Length == 4)
            backgroundColor = new CmykColor(param[0], param[1], param[2], param[3]);
          this.BackColor = backgroundColor.FullColor();
        }
        
        // /MK /BC is the only source of the border color apart from the /FreeText case in the /DA
        // parsing.
        GARSALIX.Components.PDFEngine.PDFObjects.PDFArray borderColorArray = appearanceCharacteristics["/BC"] as GARSALIX.Components.PDFEngine.PDFObjects.PDFArray;
        if (borderColorArray != null && borderColorArray.Length > 0)
        {
          PdfColor borderColor = null;
          double[] param = borderColorArray.ToFloatArray();
          if (param.Length == 1)
            borderColor = new GrayColor(param[0]);
          if (param.Length == 3)
            borderColor = new RgbColor(param[0], param[1], param[2]);
          if (param.Length == 4)
            borderColor = new CmykColor(param[0], param[1], param[2], param[3]);
          this.BorderColor = borderColor.FullColor();
        }
      }

      // The border width defaults to 1 and /BS /W overrides it, but it is forced to 0 at the end
      // if no border color was found.
      base.BorderWidth = 1.0;
      GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary borderStyle = this.FieldWidget.GetAnnotationDictionary().GetDictionary("/BS", null);
      if (borderStyle != null)
        base.BorderWidth = borderStyle.GetReal("/W", 1.0);
      // When the widget has no /DA, the /Parent chain is walked upward and the first non-empty /DA
      // is used.
      string defaultAppearance = this.FieldWidget.GetAnnotationDictionary().GetText("/DA", ""); 
      if (defaultAppearance.Length == 0)
      {
        for (GARSALIX.Components.PDFEngine.PDFObjects.PDFDictionary parent = this.FieldWidget.GetAnnotationDictionary().GetDictionary("/Parent", null); parent != null; parent = parent.GetDictionary("/Parent", null))
        {
          defaultAppearance = parent.GetText("/DA", "");
          if (defaultAppearance.Length > 0)
            break;
        }
      }

      // Font size 12 applies when /DA has no Tf operator.
      this.SetFontSize(12.0);
      if (defaultAppearance.Length > 0)
      {
        // The string is split on spaces and line breaks, and each operator reads the tokens before
        // it as its operands. They are parsed with the invariant culture so a decimal point works
        // in any locale. For "/Helv 0 Tf 0 g", the Tf operand 0 is replaced by 10, and the g
        // operand 0 sets the gray text color.
        string[] strArray = defaultAppearance.Split(new char[]{ ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        for (int index = 0; index < strArray.Length; ++index)
        {
          if (strArray[index] == "Tf")
          {
            this.SetFontSize(double.Parse(strArray[index - 1], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture));
            if (this.FontSize == 0.0)
              this.SetFontSize(10.0);
          }
          if (strArray[index] == "g")
          {
            double param = double.Parse(strArray[index - 1], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture);
            GrayColor grayColor = new GrayColor(param);
            base.ForeColor = grayColor.FullColor();
          }
          if (strArray[index] == "rg")
          {
            double param1 = double.Parse(strArray[index - 3], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture);
            double param2 = double.Parse(strArray[index - 2], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture);
            double param3 = double.Parse(strArray[index - 1], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture);
            RgbColor rgbColor = new RgbColor(param1, param2, param3);
            base.ForeColor = rgbColor.FullColor();
            // For a /FreeText annotation, an RGB text color also becomes the border color.
            if(this.FieldWidget.GetAnnotationDictionary().GetText("/Subtype", "") == "/FreeText")
              this.BorderColor = this.ForeColor;
          }
          if (strArray[index] == "k")
          {
            double param1 = double.Parse(strArray[index - 4], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture);
            double param2 = double.Parse(strArray[index - 3], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture);
            double param3 = double.Parse(strArray[index - 2], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture);
            double param4 = double.Parse(strArray[index - 1], System.Globalization.NumberStyles.Float, CultureInfo.InvariantCulture);
            CmykColor cmykColor = new CmykColor(param1, param2, param3, param4);
            base.ForeColor = cmykColor.FullColor();
          }
        }
      }
      // With no border color from /MK /BC or the /FreeText case, the border width is set to 0.
      if (this.BorderColor.Equals(System.Drawing.Color.Empty))
        base.BorderWidth = 0.0;
      // A null field value shows as an empty box, and the text passes through the Text setter's
      // normalization.
      this.Text = this.FieldWidget.Field.Value != null ? this.FieldWidget.Field.Value.ToString() : "";
    }

    /// <summary>
    /// The TextBox sits at the control's origin, with size set as both MinimumSize and Size, so it
    /// fills the editor.
    /// </summary>
    internal void SetBounds(System.Drawing.Point location, System.Drawing.Size size)
    {
      this.Location = location;
      this.Size = size;
      this.textBox.Location = new System.Drawing.Point(0, 0);
      this.textBox.MinimumSize = size;
      this.textBox.Size = size;
    }

    public string GetFieldValue()
    {
      return this.textBox.Text;
    }

    internal void SelectAll()
    {
      this.textBox.SelectAll();
    }

    /// <summary>
    /// Focus given to the editor is passed on to the inner TextBox so that typing reaches it.
    /// </summary>
    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);
      textBox.Focus();
    }

    private void TextBox_GotFocus(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Writes the typed text back to the field; this is where edits are committed. It then notifies
    /// subscribers with the navigation flag false.
    /// </summary>
    private void TextBox_LostFocus(object sender, EventArgs e)
    {
      Field.Value = textBox.Text;
      if (editComplete != null)
        editComplete(this, new AnnotationEditorEventArgs( false, false, new Point(0,0)));
    }

    /// <summary>
    /// Does nothing unless the page view still has this widget selected. Otherwise editComplete
    /// carries true and the Shift state.
    /// </summary>
    protected override void OnTabNavigate(bool shift)
    {
      if (!this.PageView.IsWidgetSelected(this.FieldWidget))
        return;
      if (this.editComplete != null)
        this.editComplete(this, new AnnotationEditorEventArgs(true, shift, new System.Drawing.Point(0, 0)));
    }
  }
}
