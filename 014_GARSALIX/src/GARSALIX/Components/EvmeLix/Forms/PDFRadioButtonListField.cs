using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;
using FormFieldBindings;

namespace GARSALIX.Components.EvmeLix.Forms
{

    /// <summary>
    /// Radio button collection within a radio button field.
    /// </summary>
    public class PDFRadioButtonListField : PDFField
    {

        /// <summary>
        /// Accepts a string value as the name of the field.
        /// </summary>
        /// <param name="name"></param>
        public PDFRadioButtonListField(string name)
            : base(name)
        {
            // The name is checked before any field entry is written, so a rejected name leaves no
            // dictionary entries behind.
            ValidateName(name);
            Type = PDFFieldType.RadioButton;
            GetCosObject().Dictionary.SetNameEntry("/FT", "/Btn");
            //field name
            GetCosObject().Dictionary.SetString("/T", name);
            //field add value - default is off
            GetCosObject().Dictionary.SetNameEntry("/V", "/Off");
            // set flag - radio
            GetCosObject().Dictionary.SetInt("/Ff", 32768);
            GARSALIX.Components.PDFEngine.PDFObjects.PDFArray array = new GARSALIX.Components.PDFEngine.PDFObjects.PDFArray();
            GetCosObject().Dictionary.SetArray("/Kids", array);
            // The shadow object is built only after /FT, /T, /V, /Ff and an empty /Kids are in
            // place, so the hierarchy it is built from already holds every entry.
            SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(GetCosObject()));
        }

        /// <summary>
        /// Creates a PDF radio button collection from an existing radio button field.
        /// </summary>
        /// <param name="name">Name of the field.</param>
        /// <param name="fieldDictionary">Field dictionary information.</param>
        /// <param name="isSingle">Single or multi widget annotation.</param>
        internal PDFRadioButtonListField(string name, PDFCosObject fieldDictionary, bool isSingle)
            : base(name)
        {
            ValidateName(name);
            Type = PDFFieldType.RadioButton;
            AttachCosObject(fieldDictionary);
            // A single-widget field keeps its own name and needs its own shadow hierarchy;
            // otherwise the attached dictionary is used as it stands.
            if (isSingle)
            {
                this.name = name;
                SetShadowCosObject(FormFieldUtilities.BuildFieldHierarchy(GetCosObject()));
            }
            // Widgets are created last so that they read the dictionary that was just attached.
            CreateWidgets();
        }

        /// <summary>
        /// Gets or sets a value indicating whether the field is toggled to off.
        /// </summary>
        public bool NoToggleToOff
        {
            get
            {
                int f = Flags;
                // Bit 15 of the field flags (mask 1 << 14, which is 16384) is NoToggleToOff; any
                // other flag bits are left as they are.
                return (f & 1 << 14) == 1 << 14;
            }
            set
            {
                int flags = Flags;
                if (value)
                    flags |= 1 << 14;
                else
                    flags &= ~(1 << 14);
                Flags = flags;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the selected index of the
        /// radio buttons in the list.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                int ind = -1;
                //  Find out which widget got checked and thus
                //  represents the selected index.
                int i;
                // The first checked widget wins. If more than one is checked, the later ones are
                // ignored, and if none is checked the result is -1.
                for (i = 0; i < Widgets.Count; i++)
                {
                    if (((PDFRadioButtonItem)Widgets[i]).Checked)
                        break;
                }
                // update the selected index
                if (i < Widgets.Count)
                    ind = i;
                else
                    ind = -1;

                return ind;
            }

            set
            {
                // check that > -1
                // check that the index is within the bounds of the number of widgets,
                if (value >= -1 && value < Widgets.Count)
                {
                    // if we are setting it to -1, just turn it off
                    if (value == -1)
                    {
                        // Clearing goes through Checked, which unchecks every widget.
                        Checked = false;
                        return;
                    }
                }
                else
                    throw new System.ArgumentOutOfRangeException("SelectedIndex", "Radiobutton' SelectedIndex is out of range.");

                // get the widget
                PDFRadioButtonItem rbitem = Widgets[value] as PDFRadioButtonItem;
                // Checking the chosen widget sets every widget with another export value to /Off
                // (PDFCheckWidget.Checked), so only the chosen one stays checked.
                rbitem.Checked = true;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the string value of the selected radio button,
        /// as represented by its export value.
        /// </summary>
        public string SelectedValue
        {
            get
            {
                if (SelectedIndex != -1)
                {
                    return ((PDFCheckWidget)Widgets[SelectedIndex]).ExportValue;
                }
                else
                    return null;
            }

            set
            {
                // if passed null or "Off", just turn it off.
                if (value == null || value == "Off")
                {
                    SelectedIndex = -1;
                    return;
                }

                // find the widget in the _widgets collection, with the specified value
                // if not found, throw exception
                bool found = false;
                foreach (PDFCheckWidget fc in Widgets)
                {
                    // Export values are compared with ordinal, case-sensitive string equality.
                    // When two widgets share a value, the first one is used.
                    if (fc.ExportValue == value)
                    {
                        SelectedIndex = Widgets.IndexOf(fc);
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // An empty string that matches no widget clears the selection instead of
                    // throwing.
                    if (value != string.Empty)
                        throw new System.ArgumentOutOfRangeException("SelectedValue", "Field \"" + Name + "\" does not contain the value \"" + value + "\"");
                    SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if any of the items in the collection has been checked.
        /// </summary>
        public bool Checked
        {
            get
            {
                // if any are checked, then the radiobuttonlist is checked.
                bool ret = false;
                for (int i = 0; i < Widgets.Count; i++)
                {
                    PDFRadioButtonItem rwidget = Widgets[i] as PDFRadioButtonItem;
                    // This keeps scanning after the first match, so it visits every widget.
                    ret = ret || rwidget.Checked;
                }
                return ret;
            }

            set
            {
                // set all the items to the given value
                for (int i = 0; i < Widgets.Count; i++)
                {
                    PDFRadioButtonItem rwidget = Widgets[i] as PDFRadioButtonItem;
                    rwidget.Checked = value;
                }
            }
        }

        protected override object GetFieldValue()
        {
            //get form checked value
            for (int i = 0; i < Widgets.Count; i++)
            {
                var radiobuttonitem = Widgets[i] as PDFRadioButtonItem;
                if (radiobuttonitem.Checked)
                    return radiobuttonitem.ExportValue;
            }
            // An empty string, not null, means nothing is checked. SelectedValue returns null in
            // that case.
            return "";
        }

        protected override void SetFieldValue(object value)
        {
            if (value == null)
            {
                Checked = false;
                return;
            }
            //set form checked value
            if (value.GetType() == typeof(bool))
                Checked = (bool)value;
            else
            {
                var val = value.ToString();
                // Everything is cleared first, so a value that matches no widget leaves the group
                // unchecked.
                Checked = false;
                for (int i = 0; i < Widgets.Count; i++)
                {
                    var radiobuttonitem = Widgets[i] as PDFRadioButtonItem;
                    if (radiobuttonitem.ExportValue == val)
                    {
                        radiobuttonitem.Checked = true;
                        break;
                    }
                }
            }
        }

        internal override void ApplyFdfField(FDFField field)
        {
            //update field value
            var ro = ReadOnly;
            // ReadOnly is lifted only for the import and is restored afterwards, even if it was
            // already false.
            ReadOnly = false;
            if (field.Value.Length > 0)
            {
                // In form-data files a value may come as a name such as "/Yes". The leading slash
                // is removed so it matches an export value like "Yes".
                int offset = field.Value.StartsWith("/") ? 1 : 0;
                SelectedValue = field.Value.Substring(offset);
            }
            ReadOnly = ro;

            //update field options
            base.ApplyFdfField(field);

            //update specific options
            if (field.GetFieldFlags() != long.MaxValue)
            {
                NoToggleToOff = (field.GetFieldFlags() & 1 << 14) == 1 << 14;
                return;
            }

            if (field.GetSetFieldFlags() != long.MaxValue && (field.GetSetFieldFlags() & 1 << 14) == 1 << 14)
                NoToggleToOff = true;

            // If both /SetFf and /ClrFf are present, /ClrFf is applied last and decides the
            // result.
            if (field.GetClearFieldFlags() != long.MaxValue && (field.GetClearFieldFlags() & 1 << 14) == 1 << 14)
                NoToggleToOff = false;
        }

        internal override void ApplyXfdfField(XFDFField field)
        {
            var ro = ReadOnly;
            ReadOnly = false;
            SelectedValue = field.Value;
            ReadOnly = ro;
        }
    }
}
