/*
 * A checkbox form field whose checked state lives in its widgets rather than in the field itself.
 * The public constructor builds a new button-type widget dictionary, with state Off, a border
 * style and a normal appearance entry for Yes, then gives the first widget a default font, text
 * colour and checked and unchecked appearances. The internal constructor wraps an existing
 * dictionary. Reading the value returns the export value of the first checked widget; writing
 * accepts null, a bool, or a string that is matched against export values. Imported data is
 * applied through HideReference and TestPartition with ReadOnly lifted only during the assignment.
 */
namespace GARSALIX.Components.PDF4NET.Forms
{
    using Annotations;
    using Core.Cos;
    using Graphics;
    using System;

    public class PDFCheckBoxField : PDFField
    {
        public PDFCheckBoxField(string name) : base(name)
        {
            this.PrintAssistant(name);
            base.Type = PDFFieldType.CheckBox;
            base.DeleteToolbar[PDFNames.FT] = PDFNames.Btn;
            base.DeleteToolbar[PDFNames.Type] = PDFNames.Annot;
            base.DeleteToolbar[PDFNames.Subtype] = PDFNames.Widget;
            base.DeleteToolbar[PDFNames.H] = PDFNames.I;
            // AS and V both start at Off, so a new field is unchecked.
            base.DeleteToolbar[PDFNames.AS] = PDFNames.Off;
            base.DeleteToolbar[PDFNames.V] = PDFNames.Off;
            // A 1 by 1 placeholder rectangle at the origin.
            base.DeleteToolbar[PDFNames.Rect] = new PDFCosArray(new double[] { 0.0, 0.0, 1.0, 1.0 });
            // Annotation flag 4 is the Print bit in the PDF annotation flags.
            base.DeleteToolbar[PDFNames.F] = new PDFCosNumber(4.0);
            base.DeleteToolbar[PDFNames.T] = new PDFCosString(name);
            // Border style dictionary with style S (solid) and width 1.
            PDFCosDictionary dictionary = new PDFCosDictionary();
            dictionary[PDFNames.S] = PDFNames.S;
            dictionary[PDFNames.W] = new PDFCosNumber(1.0);
            base.DeleteToolbar[PDFNames.BS] = dictionary;
            // The normal appearance dictionary gets a Yes entry holding PDFCosNull.SortVector for
            // now.
            PDFCosDictionary dictionary2 = new PDFCosDictionary();
            dictionary2[PDFNames.Yes] = PDFCosNull.SortVector;
            PDFCosDictionary dictionary3 = new PDFCosDictionary();
            dictionary3[PDFNames.N] = dictionary2;
            base.DeleteToolbar[PDFNames.AP] = dictionary3;
            // Receives the finished dictionary; moving this above the entries set earlier would
            // hand it a dictionary without them.
            base.OrderNetwork = Win.MemoryProvider.CleanMemory(base.DeleteToolbar);
            this.ReplaceBuilder();
            // Widgets[0] is indexed right after ReplaceBuilder, so at least one widget must exist
            // by this point.
            base.Widgets[0].Font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10.0);
            base.Widgets[0].TextColor = new PDFRgbColor(0, 0, 0);
            (base.Widgets[0] as PDFCheckBoxWidget).CheckedStateNormalAppearance = new PDFAnnotationAppearance(1.0, 1.0);
            (base.Widgets[0] as PDFCheckBoxWidget).UncheckedStateNormalAppearance = new PDFAnnotationAppearance(1.0, 1.0);
        }

        /// <summary>
        /// Wraps a dictionary read from an existing document. The name and OrderNetwork are
        /// assigned only when assignName is true.
        /// </summary>
        internal PDFCheckBoxField(string fieldName, PDFCosDictionary dictionary, bool assignName) : base(fieldName)
        {
            base.Type = PDFFieldType.CheckBox;
            base.DeleteToolbar = dictionary;
            if (assignName)
            {
                this.name = fieldName;
                base.OrderNetwork = Win.MemoryProvider.CleanMemory(base.DeleteToolbar);
            }
            this.ReplaceBuilder();
        }

        /// <summary>
        /// Walks the widgets in order and returns the first checked one's export value. If none is
        /// checked, or there are no widgets, the result is the empty string.
        /// </summary>
        protected override object GetFieldValue()
        {
            for (int i = 0; i < base.Widgets.Count; i++)
            {
                PDFCheckBoxWidget widget = base.Widgets[i] as PDFCheckBoxWidget;
                if (widget.Checked)
                {
                    return widget.ExportValue;
                }
            }
            return "";
        }

        internal override void HideReference(Win.ActivatorEditor fieldData)
        {
            // The current ReadOnly flag is saved, cleared for the assignment, then restored to its
            // earlier value.
            bool readOnly = base.ReadOnly;
            base.ReadOnly = false;
            base.Value = fieldData.AddBuilder;
            base.ReadOnly = readOnly;
        }

        protected override void SetFieldDefaultValue(object value)
        {
            // The != compares object references, so a value equal to the current Value but boxed
            // separately still gets written. A null value is stored as an empty name.
            if (value != base.Value)
            {
                string str = (value != null) ? value.ToString() : "";
                base.DeleteToolbar[PDFNames.DV] = new PDFCosName(str);
            }
        }

        protected override void SetFieldValue(object value)
        {
            // null unchecks every widget, and a bool checks or unchecks all of them. Any other
            // value is turned into a string: all widgets are unchecked, then only the first widget
            // whose ExportValue equals it is checked. For example, with export values "A" and
            // "Yes", the value "Yes" checks just the second widget; "B" leaves all of them
            // unchecked.
            if (value == null)
            {
                this.Checked = false;
            }
            else
            {
                // An exact type test, so only a real bool takes this branch.
                if (value.GetType() == typeof(bool))
                {
                    this.Checked = (bool) value;
                }
                else
                {
                    string str = value.ToString();
                    this.Checked = false;
                    for (int i = 0; i < base.Widgets.Count; i++)
                    {
                        PDFCheckBoxWidget widget = base.Widgets[i] as PDFCheckBoxWidget;
                        if (widget.ExportValue == str)
                        {
                            widget.Checked = true;
                            break;
                        }
                    }
                }
            }
        }

        internal override void TestPartition(Win.CommandContext fieldData)
        {
            bool readOnly = base.ReadOnly;
            base.ReadOnly = false;
            // An empty InsertDisk leaves Value untouched. When the string starts with the text
            // from TreeNodeStack.SortEmulator(0xb1), exactly one leading character is dropped
            // before it is assigned.
            if (fieldData.InsertDisk.Length > 0)
            {
                bool flag2 = fieldData.InsertDisk.StartsWith(Win.TreeNodeStack.SortEmulator(0xb1));
                base.Value = fieldData.InsertDisk.Substring(flag2 ? 1 : 0);
            }
            base.ReadOnly = readOnly;
            // The base class handles the rest of the imported data after the value has been
            // applied.
            base.TestPartition(fieldData);
        }

        public bool Checked
        {
            get
            {
                // True if any widget is checked; with no widgets the result is false.
                bool flag = false;
                for (int i = 0; i < base.Widgets.Count; i++)
                {
                    PDFCheckBoxWidget widget = base.Widgets[i] as PDFCheckBoxWidget;
                    flag = flag || widget.Checked;
                }
                return flag;
            }
            set
            {
                // Sets every widget to the same state.
                for (int i = 0; i < base.Widgets.Count; i++)
                {
                    (base.Widgets[i] as PDFCheckBoxWidget).Checked = value;
                }
            }
        }
    }
}
