/*
 * Creates list box choice fields, either new, with a combined field-and-widget dictionary and
 * default styling, or wrapped around an existing dictionary from a document. It also applies FDF
 * field data to them, including the sort and commit-on-selection flags.
 */
namespace GARSALIX.Components.EvmeLix.Forms
{
	using FormFieldBindings;
	using GARSALIX.Components.PDFEngine.PDFObjects;
	using System;

	public class PDFListBoxField : PDFListField
	{
		/// <summary>
		/// The dictionary is both field (/FT /Ch) and widget annotation, with a zero rectangle and
		/// an empty /Opt. Styling targets Widgets[0], which exists only after CreateWidgets.
		/// </summary>
		public PDFListBoxField(string name) : base(name)
		{
			base.ValidateName(name);
			this.Type = PDFFieldType.ListBox;
			base.GetCosObject().Dictionary.SetNameEntry("/FT", "/Ch");
			base.GetCosObject().Dictionary.SetNameEntry("/Type", "/Annot");
			base.GetCosObject().Dictionary.SetNameEntry("/Subtype", "/Widget");
			PDFArray pdfarray = new PDFArray(new double[4]);
			base.GetCosObject().Dictionary.SetArray("/Rect", pdfarray);
			// /F 4 is the PDF Print annotation flag.
			base.GetCosObject().Dictionary.SetInt("/F", 4);
			base.GetCosObject().Dictionary.SetString("/T", name);
			base.GetCosObject().Dictionary.SetArray("/Opt", new PDFArray());
			base.SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(base.GetCosObject()));
			base.CreateWidgets();
			base.Widgets[0].Font = new GARSALIX.Components.EvmeLix.Graphics.Fonts.PDFFont(GARSALIX.Components.EvmeLix.Graphics.Fonts.PDFFontFace.Helvetica, 10.0);
			base.Widgets[0].TextColor = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(0, 0, 0);
			base.Widgets[0].BorderWidth = 1.0;
			base.Widgets[0].BorderStyle = GARSALIX.Components.EvmeLix.Annotations.PDFBorderStyle.Solid;
			base.Widgets[0].BorderColor = new GARSALIX.Components.EvmeLix.Graphics.PDFRgbColor(0, 0, 0);
		}

		internal PDFListBoxField(string fieldName, PDFCosObject cosObject, bool buildHierarchy) : base(fieldName)
		{
			this.Type = PDFFieldType.ListBox;
			// An empty /Opt is added when it is missing, before the dictionary is attached, so
			// later option handling always finds the array.
			PDFArray pdfarray = cosObject.Dictionary.GetArray("/Opt", null);
			if (pdfarray == null) {
				pdfarray = new PDFArray();
				cosObject.Dictionary.SetArray("/Opt", pdfarray);
			}
			base.AttachCosObject(cosObject);
			if (buildHierarchy) {
				this.name = fieldName;
				base.SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(base.GetCosObject()));
			}
			base.CreateWidgets();
			this.PopulateField();
		}

		internal override void ApplyFdfField(FDFField fdfField)
		{
			// ReadOnly is lifted so SelectedValue can be written, then restored before the base
			// class applies the rest.
			bool readOnly = this.ReadOnly;
			this.ReadOnly = false;
			this.SelectedValue = fdfField.Value;
			this.ReadOnly = readOnly;
			base.ApplyFdfField(fdfField);
			// long.MaxValue marks a flag word that FDF did not supply. Full flags overwrite Sort
			// (bit 524288) and CommitOnSelChange (bit 67108864) and return. Otherwise set flags
			// turn bits on, then clear flags turn them off; set and clear both 524288 gives Sort
			// false.
			if (fdfField.GetFieldFlags() != 9223372036854775807L) {
				this.Sort = (fdfField.GetFieldFlags() & 524288L) == 524288L;
				this.CommitOnSelChange = (fdfField.GetFieldFlags() & 67108864L) == 67108864L;
				return;
			}
			if (fdfField.GetSetFieldFlags() != 9223372036854775807L) {
				this.Sort = this.Sort || (fdfField.GetSetFieldFlags() & 524288L) == 524288L;
				this.CommitOnSelChange = this.CommitOnSelChange || (fdfField.GetSetFieldFlags() & 67108864L) == 67108864L;
			}
			if (fdfField.GetClearFieldFlags() != 9223372036854775807L) {
				this.Sort = this.Sort && !((fdfField.GetClearFieldFlags() & 524288L) == 524288L);
				this.CommitOnSelChange = this.CommitOnSelChange && !((fdfField.GetClearFieldFlags() & 67108864L) == 67108864L);
			}
		}
	}
}
