/*
 * Base class for interactive form fields that keeps all field state in a COS dictionary. Flag
 * properties read and write bits of /Ff through InsertQueue, Value and DefaultValue pass through
 * overridable methods to /V and /DV, and the four JavaScript actions mirror /AA entries. Assigning
 * CleanProject rebuilds the dotted full name and reloads actions. SplitSymbol then turns the
 * dictionary, or its /Kids, into widgets whose class follows Type, so subclasses set Type first.
 * Name validates renames and updates the owning PDFForm, while ResolveContext, ChangeMemory and
 * UnregisterDisk apply imported data.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// This object represents a pdf field in the form.
    /// </summary>
    public class PDFField 
    {
        private PDFCosDictionary cosDictionary;
        // The field dictionary and its /Ff flags under the names the subclasses use.
        internal PDFCosDictionary m_cosDictionary { get { return cosDictionary; } set { cosDictionary = value; } }
        internal int Flags { get { return InsertQueue; } set { InsertQueue = value; } }

        /// <summary>
        /// Holds what MethodSerializer.ClearEditor returned for the dictionary. Subclass
        /// constructors and the Name setter set it, and FindTreeNode exposes it.
        /// </summary>
        private PDFCosDictionary originalDictionary;

        protected bool updateInProgress;

        private PDFForm form;

        private PDFFieldWidgetCollection widgets;

        private PDFFieldType fieldType;

        /// <summary>
        /// Holds the dotted full name after CleanProject is assigned; otherwise it holds the name
        /// given to the constructor or the Name setter.
        /// </summary>
        protected string name;

        protected object value;

        protected object defaultValue;

        /// <summary>
        /// These four fields cache wrappers for the /AA entries K, F, V and C. LoadActions fills
        /// them from the dictionary, and each action setter writes its value back through
        /// SetAdditionalAction.
        /// </summary>
        private PDFJavaScriptAction keyPressAction;

        private PDFJavaScriptAction formatAction;

        private PDFJavaScriptAction validateAction;

        private PDFJavaScriptAction calculateAction;

        /// <summary>
        /// Starts with an empty dictionary container and the Unknown type; subclasses then assign
        /// CleanProject or fill the dictionary and set Type. The name is not validated here.
        /// </summary>
        internal PDFField(string name)
        {
            this.name = name;
            widgets = new PDFFieldWidgetCollection(this);
            fieldType = PDFFieldType.Unknown;
            cosDictionary = new PDFCosDictionaryContainer();
        }

        internal PDFCosDictionary CleanProject
        {
            get
            {
                return cosDictionary;
            }
            set
            {
                cosDictionary = value;
                // Builds the dotted name by walking /Parent and prefixing each /T. A dictionary
                // with /T city, whose parent has /T address and whose grandparent has no /T, gives
                // address.city. Only the first dictionary may lack /T; the walk stops at a later
                // dictionary without /T, at a missing parent, or at a dictionary that is its own
                // parent.
                string fullName = "";
                PDFCosDictionary current = cosDictionary;
                bool first = true;
                while (true)
                {
                    string partialName = current.QuoteContext("/T", "");
                    if (partialName == "" && !first)
                    {
                        break;
                    }
                    if (fullName != "")
                    {
                        fullName = partialName + "." + fullName;
                    }
                    else
                    {
                        fullName = partialName;
                    }
                    PDFCosDictionary parent = current[PDFNames.Parent] as PDFCosDictionary;
                    first = false;
                    if (parent == null || parent == current)
                    {
                        break;
                    }
                    current = parent;
                }
                name = fullName;
                // LoadActions overwrites an action field only when its /AA entry exists.
                LoadActions();
            }
        }

        internal PDFCosDictionary FindTreeNode
        {
            get
            {
                return originalDictionary;
            }
            set
            {
                originalDictionary = value;
            }
        }

        internal List<PDFCosDictionary> IncreaseDirectory
        {
            get
            {
                // Returns the chain from the highest ancestor below a dictionary holding a /Fields
                // array, down to this dictionary. For field, then parent A, then B, then F, where
                // only F has /Fields, the list is B, A, field.
                List<PDFCosDictionary> hierarchy = new List<PDFCosDictionary>();
                hierarchy.Add(cosDictionary);
                PDFCosDictionary current = cosDictionary;
                while (true)
                {
                    PDFCosDictionary parent = current[PDFNames.Parent] as PDFCosDictionary;
                    if (parent == null)
                    {
                        break;
                    }
                    current = parent;
                    if (current[PDFNames.Fields] is PDFCosArray)
                    {
                        break;
                    }
                    hierarchy.Insert(0, current);
                }
                return hierarchy;
            }
        }

        /// <summary>
        /// Gets the pdf cos dictionary.
        /// </summary>
        public PDFCosDictionary CosDictionary
        {
            get
            {
                return cosDictionary;
            }
        }

        /// <summary>
        /// Gets or sets the pdf form this pdf field belongs to.
        /// </summary>
        public PDFForm Form
        {
            get
            {
                return form;
            }
            internal set
            {
                form = value;
            }
        }

        /// <summary>
        /// Gets the pdf widget associated with this field.
        /// </summary>
        public PDFFieldWidgetCollection Widgets
        {
            get
            {
                return widgets;
            }
        }

        /// <summary>
        /// Gets or sets the type of this pdf field.
        /// </summary>
        public PDFFieldType Type
        {
            get
            {
                return fieldType;
            }
            internal set
            {
                fieldType = value;
            }
        }

        internal int InsertQueue
        {
            get
            {
                // Reads /Ff with 0 as the default; the setter stores a new number that replaces
                // the previous flags.
                return cosDictionary.RegisterWindow("/Ff", 0);
            }
            set
            {
                cosDictionary[PDFNames.Ff] = new PDFCosNumber(value);
            }
        }

        internal bool SaveEditor
        {
            get
            {
                return updateInProgress;
            }
            set
            {
                updateInProgress = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of this field. This is the partial name related to parent fields.
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // Validation runs first, so an invalid name throws before the form or the
                // dictionary changes.
                RemoveCondition(value);
                if (Form != null)
                {
                    // If the form already holds a field under the new name, this field is removed
                    // from the form's collection and from each page's field collection. It is then
                    // passed to ConnectResource.
                    if (Form.Fields[value] != null)
                    {
                        Form.Fields.ClearEditor(this);
                        for (int i = 0; i < Form.ConnectQueue.Pages.Count; i++)
                        {
                            Form.ConnectQueue.Pages[i].Fields.ClearEditor(this);
                        }
                    }
                    Form.ConnectResource(this);
                }
                // /T and FindTreeNode are updated before BuildTextFile runs, and the name field
                // changes last, so BuildTextFile still sees the old Name.
                CleanProject[PDFNames.T] = new PDFCosString(value);
                originalDictionary = MethodSerializer.ClearEditor(cosDictionary);
                if (Form != null)
                {
                    Form.BuildTextFile(this, value);
                }
                name = value;
            }
        }

        /// <summary>
        /// Gets or sets the value of this field. 
        /// </summary>
        public object Value
        {
            get
            {
                return GetFieldValue();
            }
            set
            {
                SetFieldValue(value);
            }
        }

        /// <summary>
        /// Gets or sets the default value of this field. 
        /// </summary>
        public object DefaultValue
        {
            get
            {
                return GetFieldDefaultValue();
            }
            set
            {
                SetFieldDefaultValue(value);
            }
        }

        /// <summary>
        /// Gets or sets the alternate name of this field.
        /// </summary>
        public virtual string AlternateName
        {
            get
            {
                return cosDictionary.QuoteContext("/TU", null);
            }
            set
            {
                // Writes only when the value differs; a null value assigns null to /TU.
                if (value != AlternateName)
                {
                    if (value != null)
                    {
                        cosDictionary[PDFNames.TU] = new PDFCosString(value);
                    }
                    else
                    {
                        cosDictionary[PDFNames.TU] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the mapping name of this field.
        /// </summary>
        public string MappingName
        {
            get
            {
                return cosDictionary.QuoteContext("/TM", null);
            }
            set
            {
                if (value != MappingName)
                {
                    if (value != null)
                    {
                        cosDictionary[PDFNames.TM] = new PDFCosString(value);
                    }
                    else
                    {
                        cosDictionary[PDFNames.TM] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this pdf field is read only or not.
        /// </summary>
        public bool ReadOnly
        {
            get
            {
                // Bit 1 of /Ff.
                return (InsertQueue & 1) == 1;
            }
            set
            {
                int flags = InsertQueue;
                if (value)
                {
                    flags |= 1;
                }
                else
                {
                    flags &= ~1;
                }
                InsertQueue = flags;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this pdf field is required or not.
        /// </summary>
        public bool Required
        {
            get
            {
                return (InsertQueue & 2) == 2;
            }
            set
            {
                int flags = InsertQueue;
                if (value)
                {
                    flags |= 2;
                }
                else
                {
                    flags &= ~2;
                }
                InsertQueue = flags;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this pdf field exports its value when submiting the form.
        /// </summary>
        public bool Export
        {
            get
            {
                // Bit 4 has the opposite sense: Export is true while the bit is clear, so the
                // default /Ff of 0 exports the field.
                return !((InsertQueue & 4) == 4);
            }
            set
            {
                int flags = InsertQueue;
                if (value)
                {
                    flags &= ~4;
                }
                else
                {
                    flags |= 4;
                }
                InsertQueue = flags;
            }
        }

        /// <summary>
        /// Gets or sets the PDFJavaScriptAction executed on key press.
        /// </summary>
        public PDFJavaScriptAction KeyPressAction
        {
            get
            {
                return keyPressAction;
            }
            set
            {
                keyPressAction = value;
                // A null action removes /K from /AA through SetAdditionalAction.
                SetAdditionalAction("/K", keyPressAction);
            }
        }

        /// <summary>
        /// Gets or sets the PDFJavaScriptAction executed on format.
        /// </summary>
        public PDFJavaScriptAction FormatAction
        {
            get
            {
                return formatAction;
            }
            set
            {
                formatAction = value;
                SetAdditionalAction("/F", formatAction);
            }
        }

        /// <summary>
        /// Gets or sets the PDFJavaScriptAction executed on validate.
        /// </summary>
        public PDFJavaScriptAction ValidateAction
        {
            get
            {
                return validateAction;
            }
            set
            {
                validateAction = value;
                SetAdditionalAction("/V", validateAction);
            }
        }

        /// <summary>
        /// Gets or sets the PDFJavaScriptAction executed on calculate.
        /// </summary>
        public PDFJavaScriptAction CalculateAction
        {
            get
            {
                return calculateAction;
            }
            set
            {
                calculateAction = value;
                SetAdditionalAction("/C", calculateAction);
            }
        }

        /// <summary>
        /// A method called to get the value of this field.
        /// </summary>
        /// <returns>The value of this field.</returns>
        protected virtual object GetFieldValue()
        {
            // A missing /V reads as an empty string.
            return cosDictionary.QuoteContext("/V", "");
        }

        /// <summary>
        /// A method called to set the value of this field.
        /// </summary>
        /// <param name="value">The new value of this field</param>
        protected virtual void SetFieldValue(object value)
        {
            if (value != Value)
            {
                // Any object is stored as its ToString text, and null as an empty string; 42
                // becomes the string "42".
                string text = (value != null) ? value.ToString() : "";
                cosDictionary[PDFNames.V] = new PDFCosString(text);
            }
        }

        /// <summary>
        /// A method called to get the default value of this field.
        /// </summary>
        /// <returns>The default value of this field.</returns>
        protected virtual object GetFieldDefaultValue()
        {
            return cosDictionary.QuoteContext("/DV", "");
        }

        /// <summary>
        /// A method called to set the default value of this field.
        /// </summary>
        /// <param name="value">The new default value of this field</param>
        protected virtual void SetFieldDefaultValue(object value)
        {
            if (value != DefaultValue)
            {
                string text = (value != null) ? value.ToString() : "";
                cosDictionary[PDFNames.DV] = new PDFCosString(text);
            }
        }

        /// <summary>
        /// This method creates all the widgets appearances of this field.
        /// </summary>
        protected internal virtual void CreateAppearance()
        {
        }

        internal void DisableLine()
        {
            // Applies only to a dictionary that is field and widget at once. The dictionary from
            // MethodSerializer.GenerateContext replaces the widget's dictionary and the page's
            // /Annots entry at the widget's Page.Annotations index. Both index lists must
            // therefore line up.
            if (cosDictionary.QuoteContext("/Subtype", "") == "/Widget")
            {
                int index = -1;
                if (widgets[0].Page != null && widgets[0].Page.Annotations != null)
                {
                    // index stays -1 when the widget has no page or annotation list, and then
                    // /Annots is left unchanged.
                    index = widgets[0].Page.Annotations.IndexOf(widgets[0]);
                }
                PDFCosDictionary widgetDictionary = MethodSerializer.GenerateContext(cosDictionary);
                if (widgetDictionary != null)
                {
                    widgets[0].FindFunction = widgetDictionary;
                    if (index != -1)
                    {
                        (widgets[0].Page.ContentStreamContainer[PDFNames.Annots] as PDFCosArray)[index] = widgetDictionary;
                    }
                }
            }
        }

        internal void RemoveCondition(string fieldName)
        {
            // Null or empty throws ArgumentNullException, and any blank segment throws
            // ArgumentException. So "a..b", ".a" and "a. .b" are rejected, while "a.b" passes.
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new ArgumentNullException("name", "Name cannot be null or empty.");
            }
            string[] parts = fieldName.Split('.');
            foreach (string part in parts)
            {
                if (!(part.Trim() == ""))
                {
                    continue;
                }
                throw new ArgumentException("Invalid field name \"" + fieldName + "\". Empty string is not allowed between dots (.)", "name");
            }
        }

        internal void SplitSymbol()
        {
            // A merged dictionary yields one widget on the same dictionary. Otherwise each
            // dictionary in /Kids becomes a widget, other kid entries are skipped, and a missing
            // /Kids adds none. Widgets are appended to the collection, not replaced.
            if (cosDictionary.QuoteContext("/Subtype", "") == "/Widget")
            {
                PDFFieldWidget widget = CreateWidget(cosDictionary);
                widgets.Add(widget);
                return;
            }
            PDFCosArray kids = cosDictionary[PDFNames.Kids] as PDFCosArray;
            if (kids == null)
            {
                return;
            }
            for (int i = 0; i < kids.Length; i++)
            {
                PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                if (kid != null)
                {
                    PDFFieldWidget kidWidget = CreateWidget(kid);
                    widgets.Add(kidWidget);
                }
            }
        }

        private PDFFieldWidget CreateWidget(PDFCosDictionary widgetDictionary)
        {
            PDFFieldWidget result = null;
            // The widget class follows fieldType, so Type must be set before SplitSymbol runs.
            switch (fieldType)
            {
                case PDFFieldType.TextBox:
                    result = new PDFTextBoxWidget(widgetDictionary);
                    break;
                case PDFFieldType.PushButton:
                    result = new PDFPushButtonWidget(widgetDictionary);
                    break;
                case PDFFieldType.CheckBox:
                    result = new PDFCheckBoxWidget(widgetDictionary);
                    break;
                case PDFFieldType.RadioButton:
                    result = new PDFRadioButtonWidget(widgetDictionary);
                    break;
                case PDFFieldType.ComboBox:
                    result = new PDFDropDownListWidget(widgetDictionary);
                    break;
                case PDFFieldType.ListBox:
                    result = new PDFListBoxWidget(widgetDictionary);
                    break;
                case PDFFieldType.Signature:
                    result = new PDFSignatureWidget(widgetDictionary);
                    break;
                case PDFFieldType.Unknown:
                    result = new PDFFieldWidget(widgetDictionary);
                    break;
            }
            return result;
        }

        private void LoadActions()
        {
            PDFCosDictionary additionalActions = CleanProject[PDFNames.AA] as PDFCosDictionary;
            if (additionalActions != null)
            {
                PDFCosDictionary calculate = additionalActions[PDFNames.C] as PDFCosDictionary;
                if (calculate != null)
                {
                    calculateAction = new PDFJavaScriptAction(calculate);
                }
                PDFCosDictionary format = additionalActions[PDFNames.F] as PDFCosDictionary;
                if (format != null)
                {
                    formatAction = new PDFJavaScriptAction(format);
                }
                PDFCosDictionary validate = additionalActions[PDFNames.V] as PDFCosDictionary;
                if (validate != null)
                {
                    validateAction = new PDFJavaScriptAction(validate);
                }
                PDFCosDictionary keyPress = additionalActions[PDFNames.K] as PDFCosDictionary;
                if (keyPress != null)
                {
                    keyPressAction = new PDFJavaScriptAction(keyPress);
                }
            }
        }

        private void SetAdditionalAction(string key, PDFAction action)
        {
            if (action != null)
            {
                // A non-null action is stored as its CosAction under the key, and /AA is created
                // when missing.
                PDFCosDictionary additionalActions = CleanProject[PDFNames.AA] as PDFCosDictionary;
                if (additionalActions == null)
                {
                    additionalActions = new PDFCosDictionary();
                    CleanProject[PDFNames.AA] = additionalActions;
                }
                additionalActions[key] = action.CosAction;
                return;
            }
            // A null action clears the key, and /AA itself is cleared once its Count reaches zero.
            PDFCosDictionary existingActions = CleanProject[PDFNames.AA] as PDFCosDictionary;
            if (existingActions != null)
            {
                existingActions[key] = null;
                if (existingActions.Count == 0)
                {
                    CleanProject[PDFNames.AA] = null;
                }
            }
        }

        internal virtual void ResolveContext(FdfField info)
        {
            // long.MaxValue marks an absent value. A full flag value sets the three flags
            // outright; otherwise set bits are OR-ed in. Clear bits apply in both cases:
            // ChangeMemory 3 makes the field read-only and required, and CleanProject 1 then
            // clears read-only.
            if (info.ChangeMemory != long.MaxValue)
            {
                ReadOnly = ((info.ChangeMemory & 1L) == 1L);
                Required = ((info.ChangeMemory & 2L) == 2L);
                Export = !((info.ChangeMemory & 4L) == 4L);
            }
            else if (info.UnregisterDisk != long.MaxValue)
            {
                ReadOnly = ReadOnly || ((info.UnregisterDisk & 1L) == 1L);
                Required = Required || ((info.UnregisterDisk & 2L) == 2L);
                Export = Export && !((info.UnregisterDisk & 4L) == 4L);
            }
            if (info.CleanProject != long.MaxValue)
            {
                ReadOnly = ReadOnly && !((info.CleanProject & 1L) == 1L);
                Required = Required && !((info.CleanProject & 2L) == 2L);
                Export = Export || ((info.CleanProject & 4L) == 4L);
            }
        }

        internal virtual void ChangeMemory(GARSALIX.Components.PDF4NET.NetStandard.FdfXmlNode source)
        {
            // Assigns through Value, so a subclass's SetFieldValue decides how the imported value
            // is stored.
            Value = source.Value;
        }

        internal virtual void UnregisterDisk(string[] values)
        {
            // Only the first element is used, and an empty array throws IndexOutOfRangeException.
            Value = values[0];
        }
    }
}
