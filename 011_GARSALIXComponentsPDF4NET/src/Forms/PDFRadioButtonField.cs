/*
 * Builds and edits a PDF radio-button field whose selection is held entirely in the Checked state
 * of its child widgets. SelectedIndex, Checked, SelectedExportValue, GetFieldValue and
 * SetFieldValue each scan Widgets in list order and cast each entry to a radio or check widget, so
 * every widget is expected to be of that kind. The NoToggleToOff and RadiosInUnison flags are
 * single bits masked in and out of BuildForm. The two import overrides clear ReadOnly around the
 * change to the selection and then restore it.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Represents a radio button field.
    /// </summary>
    public class PDFRadioButtonField : PDFField
    {
        #region public constructors

        /// <summary>
        /// Initializes a new <see cref="PDFRadioButtonField"/> instance.
        /// </summary>
        /// <param name="name">The fully qualified field name.</param>
        /// <exception cref="ArgumentNullException">Is thrown when the specified name is null.</exception>
        public PDFRadioButtonField(string name)
            : base(name)
        {
            PrintAssistant(name);
            this.Type = PDFFieldType.RadioButton;
            // A new field starts as a button (FT Btn) with value Off, meaning no option is chosen,
            // and an empty Kids array that widgets are added to later.
            DeleteToolbar[PDFNames.FT] = PDFNames.Btn;
            DeleteToolbar[PDFNames.T] = new PDFCosString(name);
            DeleteToolbar[PDFNames.V] = PDFNames.Off;
            DeleteToolbar[PDFNames.Kids] = new PDFCosArray();
            // 32768 is bit 16 of the field flags, which the PDF standard defines as the Radio flag
            // for button fields.
            DeleteToolbar[PDFNames.Ff] = new PDFCosNumber(32768);
            // Runs after every entry above is written, so the dictionary it receives is already
            // complete.
            OrderNetwork = MemoryProvider.CleanMemory(DeleteToolbar);
        }

        #endregion

        #region internal constructors

        internal PDFRadioButtonField(string name, PDFCosDictionary dictionary, bool initContainer)
            : base(name)
        {
            PrintAssistant(name);
            this.Type = PDFFieldType.RadioButton;
            // The given dictionary is used as it stands; none of the default entries written by
            // the public constructor are added.
            this.DeleteToolbar = dictionary;
            // Only when initContainer is true are the name and OrderNetwork set here; otherwise
            // they keep what the base constructor left.
            if (initContainer)
            {
                this.name = name;
                OrderNetwork = MemoryProvider.CleanMemory(DeleteToolbar);
            }
            ReplaceBuilder();
        }

        #endregion internal constructors

        #region public properties

        /// <summary>
        /// Gets/sets NoToggleToOff flag of the radio button field.
        /// </summary>
        public bool NoToggleToOff
        {
            get
            {
                // 0x4000 is 16384, bit 15 of the flags.
                return (BuildForm & 0x4000) == 0x4000;
            }
            set
            {
                // Read, modify, write back, so all other bits are kept: flags 32768 with true
                // gives 49152, and false turns 49152 back into 32768.
                int flags1 = BuildForm;
                if (value)
                {
                    flags1 = flags1 | 0x4000;
                }
                else
                {
                    flags1 = flags1 & ~0x4000;
                }
                BuildForm = flags1;
            }
        }

        /// <summary>
        /// Gets/sets RadiosInUnison flag of the radio button field.
        /// </summary>
        public bool RadiosInUnison
        {
            get
            {
                // 0x2000000 is 33554432, bit 26 of the flags.
                return (BuildForm & 0x2000000) == 0x2000000;
            }
            set
            {
                int flags1 = BuildForm;
                if (value)
                {
                    flags1 = flags1 | 0x2000000;
                }
                else
                {
                    flags1 = flags1 & ~0x2000000;
                }
                BuildForm = flags1;
            }
        }

        /// <summary>
        /// Gets/sets the zero-based index of the selected element in the radio button group.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                // Returns the index of the first checked widget, or -1 when none is checked or
                // there are no widgets; with three widgets and only the second checked, the result
                // is 1.
                int selectedIndex = -1;
                for (int i = 0; i < Widgets.Count; i++)
                {
                    PDFRadioButtonWidget radioButton = Widgets[i] as PDFRadioButtonWidget;
                    if (radioButton.Checked)
                    {
                        selectedIndex = i;
                        break;
                    }
                }
                return selectedIndex;
            }
            set
            {
                // The valid range is -1 to Count - 1: with three widgets, 3 throws, 2 selects the
                // last one and -1 clears the group.
                if ((value < -1) || (value >= Widgets.Count))
                {
                    throw new ArgumentOutOfRangeException("value", TreeNodeStack.SortEmulator(97224));
                }
                if (value == -1)
                {
                    // -1 unchecks every widget through the Checked setter.
                    Checked = false;
                    return;
                }
                PDFRadioButtonWidget radioButton = Widgets[value] as PDFRadioButtonWidget;
                // This setter changes only the chosen widget and writes nothing to the others.
                radioButton.Checked = true;
            }
        }
        #endregion public properties

        public bool Checked
        {
            get 
            { 
                // Logical OR over all widgets: true if any one is checked, false for an empty
                // widget list.
                bool cked = false;
                for(int i = 0; i < Widgets.Count; i++)
                {
                    PDFRadioButtonWidget w = Widgets[i] as PDFRadioButtonWidget;
                    cked = cked || w.Checked; 
                }              
                return cked;
            }
            set 
            {
                // The same value goes to every widget, so false clears the whole group and true
                // marks every widget checked.
                for (int i = 0; i < Widgets.Count; i++)
                {
                    PDFRadioButtonWidget w = Widgets[i] as PDFRadioButtonWidget;
                    w.Checked = value;
                } 
            }
        }

        #region internal properties

        internal string SelectedExportValue
        {
            get
            {
                // Null when nothing is selected; the cast to PDFCheckWidget works because
                // PDFRadioButtonWidget derives from it.
                if (SelectedIndex != -1)
                {
                    return ((PDFCheckWidget)Widgets[SelectedIndex]).ExportValue;
                }
                return null;
            }
            set
            {
                // Null or an empty string clears the selection instead of being matched.
                if (value == null || value == "")
                {
                    SelectedIndex = -1;
                    return;
                }
                bool found = false;
                // The first widget with an equal export value wins, so duplicates resolve to the
                // lowest index.
                for (int i = 0; i < Widgets.Count; i++)
                {
                    PDFCheckWidget w = (PDFCheckWidget)Widgets[i];
                    if (w.ExportValue == value)
                    {
                        SelectedIndex = i;
                        found = true;
                        break;
                    }
                }
                // A value that matches no widget throws ArgumentOutOfRangeException with the field
                // name and the value in the message.
                if (!found)
                {
                    if (value != string.Empty)
                    {
                        throw new ArgumentOutOfRangeException("LastHandlerUpdateList", string.Format("Field '{0}' doesn't have a widget with export value '{1}'", Name, value));
                    }
                    SelectedIndex = -1;
                }
            }
        }
        #endregion

        protected override object GetFieldValue()
        {
            // The field value is the export value of the first checked widget, or an empty string
            // when none is checked.
            for (int i = 0; i < Widgets.Count; i++)
            {
                PDFRadioButtonWidget rbw = Widgets[i] as PDFRadioButtonWidget;
                if (rbw.Checked)
                    return rbw.ExportValue;
            }
            return "";
        }

        protected override void SetFieldValue(object value)
        {
            // Null clears the group, a bool is applied to every widget through Checked, and any
            // other value is matched by its ToString text.
            if (value == null)
            {
                Checked = false;
            }
            else if (value.GetType() == typeof(bool))
            {
                this.Checked = (bool)value;
            }
            else
            {
                string svalue = value.ToString();
                // The group is cleared first so the loop checks at most one widget; for "Yes"
                // against widgets "No" and "Yes", only the second ends up checked, and an
                // unmatched string leaves none checked.
                Checked = false;
                for (int i = 0; i < Widgets.Count; i++)
                {
                    PDFRadioButtonWidget rbw = Widgets[i] as PDFRadioButtonWidget;
                    if (rbw.ExportValue == svalue)
                    {
                        rbw.Checked = true;
                        break;
                    }
                }
            }            
        }

        protected override void SetFieldDefaultValue(object value)
        {
            // With object operands, != compares references, so an equal string held in a different
            // instance is still written.
            if (value != this.Value)
            {
                string svalue = (value != null ? value.ToString() : "");

                // DV is stored as a name, and a null value becomes an empty name.
                DeleteToolbar[PDFNames.DV] = new PDFCosName(svalue);
            }
        }

        internal override void TestPartition(CommandContext fieldData)
        {
            // ReadOnly is saved and cleared so the selection can change, then restored before the
            // base import runs.
            bool br = ReadOnly;
            ReadOnly = false;
            if (fieldData.InsertDisk.Length > 0)
            {
                // A leading slash is dropped, so "/Yes" selects the widget whose export value is
                // "Yes".
                int start = fieldData.InsertDisk.StartsWith("/") ? 1 : 0;
                SelectedExportValue = fieldData.InsertDisk.Substring(start);
            }
            ReadOnly = br;
            base.TestPartition(fieldData);
            // long.MaxValue marks a missing value. When HideReference is present it decides
            // NoToggleToOff alone and the method returns; otherwise DetachQueue and then
            // DeleteToolbar are checked, and the later one overrides the earlier.
            if (fieldData.HideReference != long.MaxValue)
            {
                NoToggleToOff = ((fieldData.HideReference & 0x4000) == 0x4000) ? true : false;
                return;
            }
            if (fieldData.DetachQueue != long.MaxValue)
            {
                NoToggleToOff = ((fieldData.DetachQueue & 0x4000) == 0x4000) ? true : false;
            }
            if (fieldData.DeleteToolbar != long.MaxValue)
            {
                // Here the mapping is reversed from the two checks above: a set 0x4000 bit gives
                // false and a clear bit gives true.
                NoToggleToOff = ((fieldData.DeleteToolbar & 0x4000) == 0x4000) ? false : true;
            }
        }

        internal override void HideReference(ActivatorEditor fieldData)
        {
            bool br = ReadOnly;
            ReadOnly = false;
            // The imported value is passed as is, so null or an empty string clears the selection
            // and an unmatched value throws.
            SelectedExportValue = fieldData.AddBuilder;
            ReadOnly = br;
        }
    }
}
