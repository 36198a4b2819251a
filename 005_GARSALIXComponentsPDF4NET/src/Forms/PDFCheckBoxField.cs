/*
 * Represents a PDF check box form field. The field's own PDF dictionary is held in CleanProject,
 * and its on/off state lives in its PDFCheckBoxWidget widgets. The public constructor builds a new
 * button-type widget dictionary that starts in the Off state and has one Yes entry in its normal
 * appearances. Checked, the field value and the FDF import methods all read or write that state
 * through the widgets.
 */
using System;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Forms;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// This class captures functionalities of a check box field.
    /// </summary>
    public class PDFCheckBoxField : PDFField
    {
        /// <summary>
        /// Creates a new check box field.
        /// </summary>
        public PDFCheckBoxField(string name) : base(name)
        {            
            this.RemoveCondition(name);


            this.Type = PDFFieldType.CheckBox;            


            // Set check box field properties            
            this.CleanProject[PDFNames.FT] = PDFNames.Btn;
            this.CleanProject[PDFNames.Type] = PDFNames.Annot;
            this.CleanProject[PDFNames.Subtype] = PDFNames.Widget;
            this.CleanProject[PDFNames.H] = PDFNames.I;
            // AS and V are both set to Off, so a new field starts unchecked and its value matches
            // its displayed state.
            this.CleanProject[PDFNames.AS] = PDFNames.Off;
            this.CleanProject[PDFNames.V] = PDFNames.Off;
            // A one-unit rectangle at the origin, used until the widget is given a real position.
            this.CleanProject[PDFNames.Rect] = new PDFCosArray(new double[] { 0, 0, 1, 1 });
            // Annotation flag 4 is the Print bit in the PDF standard, so the widget is included
            // when the page is printed.
            this.CleanProject[PDFNames.F] = new PDFCosNumber(4);
            this.CleanProject[PDFNames.T] = new PDFCosString(name);

            PDFCosDictionary bs = new PDFCosDictionary();
            // Border style S (solid) with a width of 1.
            bs[PDFNames.S] = PDFNames.S;
            bs[PDFNames.W] = new PDFCosNumber(1);
            
            this.CleanProject[PDFNames.BS] = bs;

            // Set check box widget appearance
            PDFCosDictionary onState = new PDFCosDictionary();
            // The normal appearance dictionary has a single Yes entry, which names the on state
            // the widget switches to.
            onState[PDFNames.Yes] = PDFCosNull.AttachPane;
            PDFCosDictionary appDict = new PDFCosDictionary();
            appDict[PDFNames.N] = onState;
            this.CleanProject[PDFNames.AP] = appDict;

            this.FindTreeNode = MethodSerializer.ClearEditor(CleanProject);



            this.SplitSymbol();
            
            // Indexing Widgets[0] relies on the SplitSymbol call above leaving at least one
            // widget.
            this.Widgets[0].Font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);
            this.Widgets[0].TextColor = new PDFRgbColor(0, 0, 0);

            (this.Widgets[0] as PDFCheckBoxWidget).CheckedStateNormalAppearance = new PDFAnnotationAppearance(1, 1);
            (this.Widgets[0] as PDFCheckBoxWidget).UncheckedStateNormalAppearance = new PDFAnnotationAppearance(1, 1);
        }
        

        /// <summary>
        /// Wraps an existing dictionary instead of building one. Only when alreadyExists is true
        /// are name and FindTreeNode set from it; the widgets are then built from the dictionary by
        /// SplitSymbol.
        /// </summary>
        internal PDFCheckBoxField(string name, PDFCosDictionary dict, bool alreadyExists)
            : base(name)
        {
            this.Type = PDFFieldType.CheckBox;
            this.CleanProject = dict;

            if (alreadyExists)
            {
                this.name = name;
                this.FindTreeNode = MethodSerializer.ClearEditor(CleanProject);
            }



            this.SplitSymbol();
        }

        /// <summary>
        /// Returns / sets whether this check box field is checked.
        /// </summary>
        public bool Checked
        {
            get
            {
                bool _checked = false;

                // ORs the state of every widget, so the field reads as checked if any widget is
                // checked; with no widgets it returns false.
                for(int i = 0; i < this.Widgets.Count; i ++)
                {
                    PDFCheckBoxWidget widget = this.Widgets[i] as PDFCheckBoxWidget;
                    _checked = _checked || widget.Checked;
                }

                return _checked;
            }
            set
            {
                // Applies the same state to every widget.
                for (int i = 0; i < this.Widgets.Count; i++)
                {
                    PDFCheckBoxWidget widget = this.Widgets[i] as PDFCheckBoxWidget;
                    widget.Checked = value;
                }
            }
        }

        protected override object GetFieldValue()
        {
            // Returns the export value of the first checked widget in list order, or an empty
            // string if none is checked.
            for(int i = 0; i < this.Widgets.Count; i ++)
            {
                PDFCheckBoxWidget widget = this.Widgets[i] as PDFCheckBoxWidget;
                if (widget.Checked)
                {
                    return widget.ExportValue;                    
                }
            }

            return "";
        }

        protected override void SetFieldValue(object value)
        {
            if (value == null)
            {
                this.Checked = false;
                return;
            }

            // The value must be exactly a bool to be treated as a bool. Any other value is turned
            // into an export-value name with ToString.
            if(value.GetType() == typeof(bool))
            {
                this.Checked = (bool)value;
                return;
            }
            else
            {
                string onStateName = value.ToString();
                // All widgets are unchecked first. Then only the first widget whose ExportValue
                // matches is checked: for example, "Yes" checks the first widget exporting "Yes".
                // If no widget matches, all stay unchecked.
                this.Checked = false;

                for(int i = 0; i < this.Widgets.Count; i ++)
                {
                    PDFCheckBoxWidget widget = this.Widgets[i] as PDFCheckBoxWidget;
                    if(widget.ExportValue == onStateName)
                    {
                        widget.Checked = true;
                        return;
                    }
                }

                return;
            }
        }

        protected override void SetFieldDefaultValue(object value)
        {
            // Compares object references with the current default value, as the base field does, so
            // an equal value in a different object still writes DV.
            if (value != this.DefaultValue)
            {
                string name = value != null ? value.ToString() : "";
                // DV is written as a name with a leading slash, so "Yes" is stored as "/Yes".
                this.CleanProject[PDFNames.DV] = new PDFCosName("/" + name);
            }
        }

        internal override void ResolveContext(FdfField config)
        {
            // ReadOnly is cleared around the Value assignment and then restored, so the imported
            // value is applied even to read-only fields.
            bool readOnly = this.ReadOnly;
            this.ReadOnly = false;
            if (config.HideActivator.Length > 0)
            {
                // Drops one leading slash, so "/Yes" and "Yes" both become the value "Yes".
                int idx = config.HideActivator.StartsWith("/") ? 1 : 0;
                this.Value = config.HideActivator.Substring(idx);
            }
            this.ReadOnly = readOnly;


            base.ResolveContext(config);
        }

        internal override void ChangeMemory(FdfXmlNode config)
        {
            bool readOnly = this.ReadOnly;
            this.ReadOnly = false;            
            // Unlike ResolveContext, this assigns the value as given, without stripping a slash
            // and without calling the base method.
            this.Value = config.ResolveDisk;
            this.ReadOnly = readOnly;
        }

    }
}
