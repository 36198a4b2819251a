/*
 * Models a PDF check-box field whose state is spread over its widgets, each of which is treated as
 * a PDFCheckBoxWidget. Checked reads as an OR over all widgets and writes the same state to all of
 * them. The value API maps to the export values of the widgets. The public constructor builds a
 * new unchecked field whose dictionary also serves as its widget, then styles the first widget.
 * The internal constructor wraps an existing COS object. FDF and XFDF imports lift ReadOnly only
 * while they set Value.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;
using System;

namespace GARSALIX.Components.EvmeLix.Forms
{
	public class PDFCheckBoxField : PDFField
	{
		public bool Checked
		{
			get
			{
				// True if any widget is checked; a field with no widgets reads as false.
				bool flag = false;
				for (int i = 0; i < this.Widgets.Count; i++)
				{
					PDFCheckBoxWidget checkBoxWidget = this.Widgets[i] as PDFCheckBoxWidget;
					flag = (flag || checkBoxWidget.Checked);
				}
				return flag;
			}
			set
			{
				// Every widget receives the same state, so a check box with several widgets is
				// checked or cleared as a whole.
				for (int i = 0; i < this.Widgets.Count; i++)
				{
					PDFCheckBoxWidget checkBoxWidget = this.Widgets[i] as PDFCheckBoxWidget;
					checkBoxWidget.Checked = value;
				}
			}
		}

		public PDFCheckBoxField(string name) : base(name)
		{
			// The name is validated before anything is written to the dictionary.
			this.ValidateName(name);
			this.Type = PDFFieldType.CheckBox;
			base.GetCosObject().Dictionary.SetNameEntry("/FT", "/Btn");
			base.GetCosObject().Dictionary.SetString("/T", name);
			base.GetCosObject().Dictionary.SetNameEntry("/Type", "/Annot");
			base.GetCosObject().Dictionary.SetNameEntry("/Subtype", "/Widget");
			// Under the PDF standard, /H /I is the Invert highlight mode, and /AS and /V set to
			// /Off make the new box start unchecked.
			base.GetCosObject().Dictionary.SetNameEntry("/H", "/I");
			base.GetCosObject().Dictionary.SetNameEntry("/AS", "/Off");
			base.GetCosObject().Dictionary.SetNameEntry("/V", "/Off");
			// A new double[4] holds zeros, so the field starts with the empty rectangle [0 0 0 0]
			// until it is placed.
			double[] rectangleValues = new double[4];
			PDFArray rectangleArray = new PDFArray(rectangleValues);
			base.GetCosObject().Dictionary.SetArray("/Rect", rectangleArray);
			// Under the PDF standard, annotation flag 4 is the Print bit.
			base.GetCosObject().Dictionary.SetInt("/F", 4);
			PDFDictionary normalAppearance = new PDFDictionary();
			// The /Yes appearance key matches the ExportValue of "Yes" set below; the PDFNull
			// value is only a placeholder inside the /N dictionary.
			normalAppearance.SetEntry("/Yes", new PDFNull());
			PDFDictionary appearanceDictionary = new PDFDictionary();
			appearanceDictionary.SetDictionary("/N", normalAppearance);
			base.GetCosObject().Dictionary.SetDictionary("/AP", appearanceDictionary);
			// This runs after all the entries are written. CreateWidgets must then produce at
			// least one widget, because the lines below index Widgets[0].
			this.SetShadowCosObject(FormFieldBindings.FormFieldUtilities.BuildFieldHierarchy(base.GetCosObject()));
			this.CreateWidgets();
			(this.Widgets[0] as PDFCheckBoxWidget).CheckedNormalAppearance = new PDFAnnotationAppearance();
			(this.Widgets[0] as PDFCheckBoxWidget).UncheckedNormalAppearance = new PDFAnnotationAppearance();
			this.Widgets[0].Font = new PDFFont(PDFFontFace.ZapfDingbats, 0.0);
			this.Widgets[0].BackColor = new PDFRgbColor(255, 255, 255);
			this.Widgets[0].BorderColor = new PDFRgbColor(0, 0, 0);
			this.Widgets[0].BorderWidth = 1.0;
			this.Widgets[0].TextColor = new PDFRgbColor(0, 0, 0);
			(this.Widgets[0] as PDFCheckBoxWidget).ExportValue = "Yes";
			(this.Widgets[0] as PDFCheckBoxWidget).CheckSymbolStyle = PDFCheckSymbolStyle.Check;
			(this.Widgets[0] as PDFCheckBoxWidget).Checked = false;
		}

		/// <summary>
		/// Wraps an existing COS object. The name and the shadow hierarchy are set only when
		/// buildHierarchy is true.
		/// </summary>
		internal PDFCheckBoxField(string fieldName, PDFCosObject cosObject, bool buildHierarchy) : base(fieldName)
		{
			this.Type = PDFFieldType.CheckBox;
			base.AttachCosObject(cosObject);
			if (buildHierarchy)
			{
				this.name = fieldName;
				this.SetShadowCosObject(FormFieldBindings.FormFieldUtilities.BuildFieldHierarchy(base.GetCosObject()));
			}
			this.CreateWidgets();
		}

		/// <summary>
		/// Returns the export value of the first checked widget, or "" if none is checked; for
		/// example, with widgets "A" (off) and "B" (on) the result is "B".
		/// </summary>
		protected override object GetFieldValue()
		{
			for (int i = 0; i < this.Widgets.Count; i++)
			{
				PDFCheckBoxWidget checkBoxWidget = this.Widgets[i] as PDFCheckBoxWidget;
				if (checkBoxWidget.Checked)
				{
					return checkBoxWidget.ExportValue;
				}
			}
			return "";
		}

		protected override void SetFieldValue(object value)
		{
			// Null clears every widget.
			if (value == null)
			{
				this.Checked = false;
				return;
			}
			// Only an exact bool type takes this path, and the value goes straight to Checked,
			// which sets all widgets.
			if (value.GetType() == typeof(bool))
			{
				this.Checked = (bool)value;
				return;
			}
			// Any other value is compared as a string: all widgets are cleared first, then the
			// first widget whose ExportValue matches exactly is checked. Because the comparison is
			// case-sensitive, "yes" leaves a "Yes" box unchecked, and a value with no match leaves
			// everything cleared.
			string exportValue = value.ToString();
			this.Checked = false;
			for (int i = 0; i < this.Widgets.Count; i++)
			{
				PDFCheckBoxWidget checkBoxWidget = this.Widgets[i] as PDFCheckBoxWidget;
				if (checkBoxWidget.ExportValue == exportValue)
				{
					checkBoxWidget.Checked = true;
					return;
				}
			}
		}

		internal override void ApplyFdfField(FDFField fdfField)
		{
			// ReadOnly is turned off only for the Value assignment and then set back to its
			// previous value.
			bool readOnly = base.ReadOnly;
			base.ReadOnly = false;
			if (fdfField.Value.Length > 0)
			{
				// FDF stores the state as a name, so a leading slash is removed: "/Yes" becomes
				// "Yes" and matches the export value. An empty value leaves the field unchanged.
				int startIndex = fdfField.Value.StartsWith("/") ? 1 : 0;
				this.Value = fdfField.Value.Substring(startIndex);
			}
			base.ReadOnly = readOnly;
			// The base handling runs after ReadOnly has been restored.
			base.ApplyFdfField(fdfField);
		}

		internal override void ApplyXfdfField(XFDFField xfdfField)
		{
			bool readOnly = base.ReadOnly;
			base.ReadOnly = false;
			// XFDF values are used exactly as given, with no slash removal and no call to the base
			// method.
			this.Value = xfdfField.Value;
			base.ReadOnly = readOnly;
		}
	}
}
