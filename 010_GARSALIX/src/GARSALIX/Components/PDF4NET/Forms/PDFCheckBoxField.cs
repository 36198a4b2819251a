using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Cos;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using System.Drawing;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.IO;
namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// This class represents a check box field.
    /// </summary>
    public class PDFCheckBoxField : PDFField
    {
        #region constructors
        /// <summary>
        /// Instantiates <see cref="PDFCheckBoxField"/> class.
        /// </summary>
        /// <param name="name"> The field's name.</param>
        public PDFCheckBoxField(string name):base(name)
        {
            //----Validate Input----//
            this.ValidateFieldName(name);
            this.Type = PDFFieldType.CheckBox;

            //----creates The field.----//
            this.FieldObject.Dictionary.SetItem("/FT", "/Btn");
            this.FieldObject.Dictionary.SetStringItem("/T", name);
            this.FieldObject.Dictionary.SetItem("/Type", "/Annot");
            this.FieldObject.Dictionary.SetItem("/Subtype", "/Widget");
            this.FieldObject.Dictionary.SetItem("/H", "/I");
            this.FieldObject.Dictionary.SetItem("/AS", "/Off");
            // A new field starts unchecked, with both its value and its appearance state set to
            // /Off.
            this.FieldObject.Dictionary.SetItem("/V", "/Off");
            double[] rect = new double[]{0,0,0,0};
            PDFArray PDFrect = new PDFArray(rect);
            this.FieldObject.Dictionary.SetFlatItem("/Rect", PDFrect);
            // Flag value 4 is set on /F.
            this.FieldObject.Dictionary.SetIntItem("/F", 4);
            PDFDictionary states= new PDFDictionary();
            // "/Yes" is the on-state name in the normal appearance dictionary; its stream is left
            // as a null entry here.
            states.SetItem("/Yes", new PDFNull());
            PDFDictionary PDFappearanceDictionary = new PDFDictionary();
            PDFappearanceDictionary.SetFlatItem("/N", states);
            this.FieldObject.Dictionary.SetFlatItem("/AP", PDFappearanceDictionary);

            // The top parent has to be found before SetParents runs.
            this.TopParentObject = PDFFieldHelper.FindTopParent(this.FieldObject);

            SetParents();


            //----Create Widget object.----//
            Widgets[0].Font = new PDFFont(PDFFontFace.ZapfDingbats,0);
            Widgets[0].TextColor = new PDFRgbColor(0, 0, 0);
            ((PDFCheckBoxWidget)Widgets[0]).CheckedNormalAppearance = new PDFAnnotationAppearance();
            ((PDFCheckBoxWidget)Widgets[0]).UncheckedNormalAppearance = new PDFAnnotationAppearance();
        }

        /// <summary>
        /// Instantiates <see cref="PDFCheckBoxField"/> class, used for internal operations.
        /// </summary>
        /// <param name="name">The field's name</param>
        /// <param name="fieldObject"> The field object.</param>
        /// <param name="isPageExtraction"> A bool value that determine whether this field created from page extraction.</param>
        internal PDFCheckBoxField(string name, PDFCosObject fieldObject, bool isPageExtraction)
            : base(name)
        {
            this.Type = PDFFieldType.CheckBox;
            this.FieldObject = fieldObject;
            // The name and top parent are set here only for page extraction; otherwise the
            // existing field object is used as given.
            if(isPageExtraction)
            {
                this.name = name;
                TopParentObject = PDFFieldHelper.FindTopParent(this.FieldObject);
            }
            SetParents();
        
        }
        #endregion
        #region properties
        /// <summary>
        /// Gets or sets a  bool value that determines whether the check box field is marked or not.
        /// </summary>
        public bool Checked
        {
            get
            {
                // The field counts as checked when any one of its widgets is checked; with no
                // widgets it reports false.
                bool result=false;
                for (int i = 0; i < Widgets.Count;i++)
                {
                    PDFCheckBoxWidget widget = (PDFCheckBoxWidget)Widgets[i];
                    result = result || widget.Checked;
                }
                return result;
            }
            set 
            {
                // Every widget receives the same state.
                for (int i = 0; i < Widgets.Count; i++)
                {
                    PDFCheckBoxWidget widget = (PDFCheckBoxWidget)Widgets[i];
                    widget.Checked = value;
                }
                // The top parent is updated after every widget changes so it matches the new
                // state.
                UpdateTopParent();
            }
        }
        #endregion
        #region  internal methods
        /// <summary>
        ///  Gets the field value
        /// </summary>
        /// <returns>Field value</returns>
        protected override object GetFieldValue()
        {
            // The export value of the first checked widget is returned; when none is checked the
            // result is an empty string.
            for (int i = 0; i < Widgets.Count; i++)
            {
                PDFCheckBoxWidget widget = (PDFCheckBoxWidget)Widgets[i];
                if (widget.Checked)
                {
                    return widget.ExportValue;
                }
            }
            return "";
        }

        /// <summary>
        /// Sets field's value.
        /// </summary>
        /// <param name="value">The new field's value.</param>
        protected override void SetFieldValue(object value)
        {
            // A null value unchecks every widget.
            if (value == null)
            {
                this.Checked = false;
                return;
            }
            // Only an exact bool takes this path; any other non-null value is compared as text
            // through ToString.
            if (value.GetType() == typeof(bool))
            {
                this.Checked = (bool)value;
                return;
            }
            string val = value.ToString();
            // Every widget is cleared first, so a string that matches no export value leaves the
            // field unchecked.
            this.Checked = false;
            for(int i = 0; i < Widgets.Count; i++)
            { 
                PDFCheckBoxWidget widget = (PDFCheckBoxWidget)Widgets[i];
                // Only the first widget whose export value matches is checked; later widgets
                // sharing that value stay unchecked.
                if (widget.ExportValue == val)
                {
                    widget.Checked = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the field values from a given FDF field.
        /// </summary>
        /// <param name="Soc">The FDF field.</param>
        internal override void InternalSetFdfFieldValues(FDFField Soc)
        {
            // ReadOnly is lifted for the assignment and restored afterwards, so form data imports
            // even into read-only fields; the saved flag is put back whatever value came in.
            bool oldReadOnly = ReadOnly;
            this.ReadOnly = false;
            // An empty FDF value leaves the current checked state unchanged rather than clearing
            // it.
            if (Soc.Value.Length > 0)
            {
                // FDF writes check-box values as names, e.g. "/Yes"; the leading slash is dropped
                // so "Yes" can be matched against widget export values.
                int removeSlash = Soc.Value.StartsWith("/") ? 1 : 0;
                this.Value = Soc.Value.Substring(removeSlash);
            }
            this.ReadOnly = oldReadOnly;
            base.InternalSetFdfFieldValues(Soc);  
        }

        /// <summary>
        /// Sets the field values from a given XFDF field.
        /// </summary>
        /// <param name="Soc">The XFDF field.</param>
        internal override void InternalSetXfdfFieldValues(XFDFField Soc)
        {
            bool oldReadOnly = ReadOnly;
            this.ReadOnly = false;
            this.Value = Soc.Value;
            ReadOnly = oldReadOnly;
        }
        #endregion
    }
}
