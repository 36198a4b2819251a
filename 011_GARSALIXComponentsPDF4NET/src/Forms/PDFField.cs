/*
 * Wraps one form field's COS dictionary and exposes its name, values, flags and JavaScript actions
 * as properties that read from and write into that dictionary. Assigning CosFieldDictionary
 * rebuilds the dotted name by walking Parent links and loads the cached actions from AA.
 * BuildWidgetsCollection then turns either the field dictionary itself or its Kids into widgets
 * chosen by Type, so Type has to be set before it runs. Renaming goes through the owning form's
 * and pages' field lists before T is rewritten. Derived field types override the value accessors
 * and CreateAppearance.
 */
using System;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Actions;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// This class represents a form field belonging to PDF document.
	/// </summary>
	public class PDFField
	{
        /// <summary>
        /// The field's own dictionary, which every property below reads or writes. The constructor
        /// gives a new field a PDFCosDictionaryContainer, so there is one before any dictionary is
        /// assigned through CosFieldDictionary.
        /// </summary>
        PDFCosDictionary variableHandler;
        /// <summary>
        /// Exposed as ParentDictionary; the Name setter refills it from MemoryProvider.CleanMemory
        /// applied to the field dictionary.
        /// </summary>
        PDFCosDictionary deleteHandler;        

        #region Fields
        /// <summary>
        /// Backing flag for UpdateFormat; it is protected, so derived field types can read it
        /// directly.
        /// </summary>
        protected bool updateInProgress;
        
        PDFForm form;
        PDFFieldWidgetCollection widgets;
        PDFFieldType type;
        protected string name;
        protected Object value;
        protected Object defaultValue;
        
        /// <summary>
        /// Cached action wrappers. ReadFieldActions fills them from the AA dictionary and the
        /// action setters write them back, so the getters return these objects rather than
        /// rereading the dictionary.
        /// </summary>
        PDFJavaScriptAction keyPressAction;
        PDFJavaScriptAction formatAction;
        PDFJavaScriptAction validateAction;
        PDFJavaScriptAction calculateAction;
        #endregion

        #region Constructors
        /// <summary>
        /// Type starts as Unknown, so until it is changed BuildWidget creates plain PDFFieldWidget
        /// objects.
        /// </summary>
        internal PDFField(string Name)
		{
			name = Name ;
			widgets = new PDFFieldWidgetCollection(this);
            type = PDFFieldType.Unknown;            
            variableHandler = new PDFCosDictionaryContainer();
		}		
		#endregion
        
        #region Properties
        /// <summary>
        /// Setting a dictionary also recomputes name and reloads the actions, so it has to be
        /// assigned before Name or the action properties are read for a field loaded from a file.
        /// </summary>
        internal PDFCosDictionary CosFieldDictionary
        {
            get { return variableHandler; }
            set
            {                
                variableHandler = value;
                string shortName = "";
                PDFCosDictionary curField = variableHandler;
                
                // True only for the starting dictionary, so that field is processed even when its
                // T is empty; after it, an empty T ends the walk before that ancestor's name is
                // prepended.
                bool checkValue = true;
                
                while (true)
                {
                    string curName = curField.UpdateDevice(PDFNames.T, "");

                    if (curName == "" && !checkValue)
                    {
                        break;
                    }

                    // Names are prepended as the walk climbs: a field with T "city" under a parent
                    // with T "address" under a root with T "form" gives "city", then
                    // "address.city", then "form.address.city".
                    if (shortName != "")
                    {
                        shortName = curName + "." + shortName;
                    }
                    else
                    {
                        shortName = curName;
                    }
                    PDFCosDictionary parent = curField[PDFNames.Parent] as PDFCosDictionary;
                    checkValue = false;

                    if (parent == null)
                    {
                        break;
                    }
                    // A dictionary that lists itself as its Parent would otherwise keep the loop
                    // running forever.
                    if (parent == curField)
                    {
                        break;
                    }
                    curField = parent;
                }

                // The computed name is stored directly, so the Name setter and its form
                // bookkeeping do not run here.
                name = shortName;
                this.ReadFieldActions();                
            }
        }
        
        internal PDFCosDictionary ParentDictionary
        {
            get { return deleteHandler; }
            set { deleteHandler = value; }
        }

        /// <summary>
        /// Builds the chain from the topmost ancestor down to this field, with the field dictionary
        /// last. An ancestor that holds a Fields array ends the walk and is not included, and a
        /// field with no Parent yields a list holding only its own dictionary.
        /// </summary>
        internal List<PDFCosDictionary> ParentsCollection
        {
            get
            {
                List<PDFCosDictionary> retValue = new List<PDFCosDictionary>();
                retValue.Add(variableHandler);

                PDFCosDictionary currentParent = variableHandler;

                while (true)
                {
                    PDFCosDictionary parent = currentParent[PDFNames.Parent] as PDFCosDictionary;

                    if (parent == null)
                    {
                        break;
                    }
                    currentParent = parent;

                    if (currentParent[PDFNames.Fields] is PDFCosArray)
                    {
                        break;
                    }
                    // Inserting at 0 keeps ancestors ahead of descendants: for field F with parent
                    // P and grandparent G the result is [G, P, F].
                    retValue.Insert(0, currentParent);
                }
                return retValue;
            }
        }

        /// <summary>
        /// The Ff entry is read through PrintSolution with 0 as the second argument and cast to
        /// int; the setter always writes a PDFCosNumber, even when the value is 0.
        /// </summary>
        internal int FormFieldFlags
        {
            get
            {
                return (int)variableHandler.PrintSolution(PDFNames.Ff, 0);
            }
            set
            {
                variableHandler[PDFNames.Ff] =
                    new PDFCosNumber((double)value);
            }
        }

        internal bool UpdateFormat
        {
            get { return updateInProgress; }
            set { updateInProgress = value; }
        }
        
        /// <summary>
		/// Returns low level memory representation of the field.
		/// </summary>
		public PDFCosDictionary CosDictionary
		{
			get
			{
                return variableHandler;
			}
		}
		
		/// <summary>
		/// Gets the form that owns this field.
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
		/// Retreives all field wiidgets beloning to this field.
		/// </summary>
		public PDFFieldWidgetCollection Widgets
		{
			get
			{
				return widgets;
			}
		}

		/// <summary>
		/// Returns the type of field (text, radio button, checkbox, etc.) 
		/// </summary>
		public PDFFieldType Type
		{
			get
			{
                return type;
			}
            internal set
            {
                type = value;
            }
		}

		/// <summary>
		/// Gets or sets the name of the field. This name should be fully qualified field name.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			// CheckName throws before anything changes, so an invalid name leaves the field as it
			// was. When Form.Fields already answers to the new name, this field is removed from
			// the form's list and from each page's list through CleanMemory, then InsertDisk runs;
			// after that T is rewritten, ParentDictionary is rebuilt and CleanProcess receives the
			// new name.
			set
            {
                this.CheckName(value);

                if (this.Form != null)
                {
                    if (this.Form.Fields[value] != null)
                    {
                        this.Form.Fields.CleanMemory(this);

                        for (int i = 0; i < this.Form.UncheckAspect.Pages.Count; i++)
                        {
                            this.Form.UncheckAspect.Pages[i].Fields.CleanMemory(this);
                        }
                    }
                    this.Form.InsertDisk(this);
                }

                // The whole new value goes into this dictionary's T, dots included.
                this.CosFieldDictionary[PDF4NET.Core.PDFNames.T] = new PDFCosString(value);
                this.deleteHandler = MemoryProvider.CleanMemory(this.variableHandler);

                if (this.Form != null)
                {
                    this.Form.CleanProcess(this, value);
                }

                // name is assigned last, so while CleanProcess runs, Name still returns the old
                // name.
                this.name = value;
			}
		}

        /// <summary>
		/// Retreives or sets the variable value of the field. Setting this property impact appearance of the field.
		/// Value returned by this property can differ by field type. 
		/// For example in case of textbox field it will return text of the variable value; in case of radio button, 
		/// checkbox or list field it returns item name associated with variable value.
		/// </summary>
		/// <seealso cref="PDFField.GetFieldValue"/>
		/// <seealso cref="PDFField.SetFieldValue"/>
		public Object Value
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
        /// Retreives or sets the default value of the field. 
        /// </summary>
        /// <seealso cref="PDFField.GetFieldDefaultValue"/>
        /// <seealso cref="PDFField.SetFieldDefaultValue"/>
        public Object DefaultValue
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
		/// Returns or sets alternative field name (text to uset in user interface).
		/// </summary>
		public virtual string AlternateName
		{
			get 
			{
                return variableHandler.UpdateDevice(PDFNames.TU, null) as string;  
			}
			set
			{
                // Comparison is by string value, so assigning an equal string writes nothing; a
                // null value stores null under TU rather than an empty string.
                if (value != this.AlternateName)
                {
                    if (value != null)
                    {
                        variableHandler[PDFNames.TU] = new PDFCosString(value);
                    }
                    else
                    {
                        variableHandler[PDFNames.TU] = null;
                    }
                }
			}
		}
        
        /// <summary>
		/// Returns or sets mapping name specifed by the field. 
		/// This mapping name shall be applied to the field's partial field name 
		/// when exporting the value of the field from the Forms module.
		/// </summary>
		public string MappingName
		{
			get 
            {
                return variableHandler.UpdateDevice(PDFNames.TM, null) as string; 
            }
			set
			{
                // Same pattern as AlternateName, applied to the TM entry.
                if (value != this.MappingName)
                {
                    if (value != null)
                    {
                        variableHandler[PDFNames.TM] = new PDFCosString(value);
                    }
                    else
                    {
                        variableHandler[PDFNames.TM] = null;
                    }
                }
			}
		}

		/// <summary>
		/// Determines whether field is readonly.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				// Bit 0x01 of Ff is the read-only flag.
				return (FormFieldFlags & 0x01) == 0x01;
			}
			set
			{
				// Read-modify-write keeps the other bits: flags 0x06 with ReadOnly set to true
				// become 0x07, and set to false stay 0x06.
				int flags = FormFieldFlags;

				if(value)
					flags = flags | 0x01;
				else
					flags = flags & ~0x01;

				FormFieldFlags = flags;
			}
		}
		
		/// <summary>
		/// Determines whether field is required.
		/// </summary>
		public bool Required
		{
			get
			{
				// Bit 0x02 of Ff is the required flag.
				return (FormFieldFlags & 0x02) == 0x02;
			}
			set
			{
				int flags = FormFieldFlags;

				if (value)
					flags = flags | 0x02;
				else
					flags = flags & ~0x02;

				FormFieldFlags = flags;
			}
		}
		
		/// <summary>
		/// Determines whether field should be exported.
		/// </summary>
		public bool Export
		{
			get
			{
				// Bit 0x04 is the NoExport flag, so Export is its inverse: flags 0x05 give Export
				// false.
				return !((FormFieldFlags & 0x04) == 0x04);
			}
			set
			{
				// Setting Export to true clears bit 0x04, so flags 0x05 become 0x01; false sets
				// the bit.
				int flags = FormFieldFlags;
				if (value)
					flags &= ~0x04;
				else
					flags = flags | 0x04;
					
				FormFieldFlags = flags;
			}
		}

        /// <summary>
        /// Gets or sets keypress action associated with this field.
        /// </summary>
        public PDFJavaScriptAction KeyPressAction
        {
            get
            {
                return keyPressAction;
            }
            set
            {
                // The cached field changes first and SetFieldAction then updates the K entry of
                // AA; null removes the entry, and AA too once it is empty.
                keyPressAction = value;
                SetFieldAction(PDFNames.K, keyPressAction);
            }
        }

        /// <summary>
        /// Gets or sets format action associated with this field.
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
                SetFieldAction(PDFNames.F, formatAction);
            }
        }

        /// <summary>
        /// Gets or sets validate action associated with this field.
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
                SetFieldAction(PDFNames.V, validateAction);
            }
        }

        /// <summary>
        /// Gets or sets calculate action associated with this field.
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
                SetFieldAction(PDFNames.C, calculateAction);
            }
        }
        #endregion		

        #region Key methods
        /// <summary>
        /// Returns field value (variable value). 
        /// Value returned depends on field type.
        /// For example in case of textbox field it will return text of the variable value; 
        /// in case of radio button, checkbox or list field it returns item name associated with variable value.
        /// </summary>
        /// <returns>Returns field value. </returns>
        protected virtual Object GetFieldValue()
        {
            // The base version treats V as text; the "as string" cast turns any non-string result
            // into null.
            return variableHandler.UpdateDevice(PDFNames.V, "") as string;            
        }

        /// <summary>
        /// Sets field value (variable value). 
        /// </summary>
        /// <param name="value">Field value.</param>
        protected virtual void SetFieldValue(Object value)
        {
            // Value goes through the virtual GetFieldValue, so a derived getter decides what the
            // new value is compared with. Null is written as an empty string rather than removing
            // V, and any other object is stored through ToString.
            if (value != this.Value)
            {
                string val = value != null ? value.ToString() : "";
                variableHandler[PDFNames.V] =
                    new PDFCosString(val);
            }
        }

        /// <summary>
        /// Returns field default value. 
        /// </summary>
        /// <returns>Field default value</returns>
        protected virtual Object GetFieldDefaultValue()
        {
            return variableHandler.UpdateDevice(PDFNames.DV, "") as string;
        }

        /// <summary>
        /// Sets field default value. 
        /// </summary>
        /// <param name="value"></param>
        protected virtual void SetFieldDefaultValue(Object value)
        {
            // Same rules as SetFieldValue, applied to DV through the virtual DefaultValue getter.
            if (value != this.DefaultValue)
            {
                string val = value != null ? value.ToString() : "";
                variableHandler[PDFNames.DV] =
                    new PDFCosString(val);
            }
        }

        /// <summary>
        /// Creates field widgets appearance.
        /// </summary>
        protected internal virtual void CreateAppearance()
		{
		}


        #endregion

        #region Non public methods
        /// <summary>
        /// Acts only when the field dictionary is itself a widget (Subtype Widget), with field and
        /// first widget sharing one dictionary. It records where the first widget sits in its
        /// page's annotation list, gets a dictionary from MemoryProvider.ShowPane, points the first
        /// widget's QuoteComponent at it and stores it at the same index of the page's Annots
        /// array. PDFFieldCollection.InsertItem calls this on both fields before moving widgets
        /// between them.
        /// </summary>
        internal void SplitWindow()
        {
            if (variableHandler.UpdateDevice(PDFNames.Subtype, "") == PDFNames.Widget)
            {
                
                int index = -1;
                
                // index stays -1 when the widget has no page or the page has no annotations, and
                // in that case Annots is left alone.
                if (this.widgets[0].Page != null)
                {
                    if (this.widgets[0].Page.Annotations != null)
                    {
                        index = this.widgets[0].Page.Annotations.IndexOf(this.widgets[0]);
                    }
                }

                PDFCosDictionary dict = MemoryProvider.ShowPane(this.variableHandler);
                
                
                if (dict != null)
                {
                    this.widgets[0].QuoteComponent = dict;
                    
                    if (index != -1)
                    {
                        (this.widgets[0].Page.ContentStreamContainer[PDFNames.Annots] as PDFCosArray)[index] = dict;
                    }
                }
            }            
        }

        /// <summary>
        /// Null or empty throws ArgumentNullException. Otherwise every dot-separated part must hold
        /// a non-space character, so "a..b", ".a", "a." and "a. .b" each throw ArgumentException
        /// while "a.b" passes.
        /// </summary>
        internal void CheckName(string name)
        {
            if (String.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            string[] parts = name.Split(new char[] { '.' });

            foreach (string part in parts)
            {
                if (part.Trim() == "")
                {
                    throw new ArgumentException("Invalid field name" + name + " Form field name can't be empty string.", "name");
                }
            }
        }

        /// <summary>
        /// A field dictionary that is itself a widget becomes the single widget. Otherwise each
        /// dictionary entry in Kids becomes a widget, and entries that are not dictionaries are
        /// skipped. Widgets are appended to whatever the collection already holds.
        /// </summary>
        internal void BuildWidgetsCollection()
        {
            if (this.variableHandler.UpdateDevice(PDFNames.Subtype, "") == PDFNames.Widget)
            {
                PDFFieldWidget fw = this.BuildWidget(this.variableHandler);
                this.widgets.Add(fw);
                return;
            }

            PDFCosArray kidsArray = this.variableHandler[PDFNames.Kids] as PDFCosArray;

            if (kidsArray != null)
            {
                for (int i = 0; i < kidsArray.Length; i++)
                {
                    PDFCosDictionary d = kidsArray[i] as PDFCosDictionary;

                    if (d != null)
                    {
                        PDFFieldWidget fw = this.BuildWidget(d);
                        this.widgets.Add(fw);
                    }
                }
            }
        }

        /// <summary>
        /// The widget class follows type, with ComboBox mapped to PDFDropDownListWidget; a type
        /// value without a case here returns null.
        /// </summary>
        private PDFFieldWidget BuildWidget(PDFCosDictionary dictionary)
        {
            PDFFieldWidget fw = null;

            switch (this.type)
            {
                case PDFFieldType.TextBox:
                    fw = new PDFTextBoxWidget(dictionary);
                    break;

                case PDFFieldType.PushButton:
                    fw = new PDFPushButtonWidget(dictionary);
                    break;

                case PDFFieldType.CheckBox:
                    fw = new PDFCheckBoxWidget(dictionary);
                    break;

                case PDFFieldType.RadioButton:
                    fw = new PDFRadioButtonWidget(dictionary);
                    break;

                case PDFFieldType.ComboBox:
                    fw = new PDFDropDownListWidget(dictionary);
                    break;

                case PDFFieldType.ListBox:
                    fw = new PDFListBoxWidget(dictionary);
                    break;

                case PDFFieldType.Signature:
                    fw = new PDFSignatureWidget(dictionary);
                    break;

                case PDFFieldType.Unknown:
                    fw = new PDFFieldWidget(dictionary);
                    break;
            }
            return fw;
        }

        /// <summary>
        /// Each of C, F, V and K in AA is loaded only when it is a dictionary. A missing AA or a
        /// missing entry leaves the matching cached action field untouched.
        /// </summary>
        private void ReadFieldActions()
        {
            PDFCosDictionary aaDict = variableHandler[PDFNames.AA] as PDFCosDictionary;
            if (aaDict != null)
            {
                PDFCosDictionary cDict = aaDict[PDFNames.C] as PDFCosDictionary;
                if (cDict != null)
                {
                    this.calculateAction = new PDFJavaScriptAction(cDict);
                }

                PDFCosDictionary fDict = aaDict[PDFNames.F] as PDFCosDictionary;
                if (fDict != null)
                {
                    this.formatAction = new PDFJavaScriptAction(fDict);
                }

                PDFCosDictionary vDict = aaDict[PDFNames.V] as PDFCosDictionary;
                if (vDict != null)
                {
                    this.validateAction = new PDFJavaScriptAction(vDict);
                }

                PDFCosDictionary kDict = aaDict[PDFNames.K] as PDFCosDictionary;
                if (kDict != null)
                {
                    this.keyPressAction = new PDFJavaScriptAction(kDict);
                }
            }
        }

        /// <summary>
        /// A non-null action creates AA on demand and stores the action's CosAction under the given
        /// key. A null action clears the key and removes AA once its Count reaches 0, so no empty
        /// AA dictionary is left on the field.
        /// </summary>
        private void SetFieldAction(string actionType, PDFAction action)
        {
            if (action != null)
            {
                PDFCosDictionary aaDict =
                    variableHandler[PDFNames.AA] as PDFCosDictionary;
                if (aaDict == null)
                {
                    aaDict = new PDFCosDictionary();
                    variableHandler[PDFNames.AA] = aaDict;
                }

                aaDict[actionType] = action.CosAction;
            }
            else
            {
                PDFCosDictionary aaDict =
                   variableHandler[PDFNames.AA] as PDFCosDictionary;
                if (aaDict != null)
                {
                    aaDict[actionType] = null;
                    
                    if (aaDict.Count == 0)
                    {
                        variableHandler[PDFNames.AA] = null;
                    }
                }
            }
        }
        #endregion

        #region Virtual methods
        /// <summary>
        /// Int64.MaxValue in each context value means "not supplied". A supplied HideReference sets
        /// all three flags from its bits and returns, so DetachQueue and DeleteToolbar are then
        /// ignored. Otherwise DetachQueue sets the flags, and a supplied DeleteToolbar runs after
        /// it and overrides them with inverted bits.
        /// </summary>
        internal virtual void TestPartition(CommandContext context)
        {            
            if (context.HideReference != Int64.MaxValue)
            {
                ReadOnly = (context.HideReference & 0x01) == 0x01;
                Required = (context.HideReference & 0x02) == 0x02;
                // Export is the inverse of bit 0x04: HideReference 0x05 gives ReadOnly true,
                // Required false and Export false.
                Export = (context.HideReference & 0x04) != 0x04;
                return;
            }
            if (context.DetachQueue != Int64.MaxValue)
            {
                this.ReadOnly = (context.DetachQueue & 0x01) == 0x01;
                this.Required = (context.DetachQueue & 0x02) == 0x02;
                this.Export = (context.DetachQueue & 0x04) != 0x04;
            }

            if (context.DeleteToolbar != Int64.MaxValue)
            {
                // Here a set bit clears the flag. For 0x01, the field becomes not read-only; 0x04
                // clears NoExport, so the field becomes exported.
                this.ReadOnly = (context.DeleteToolbar & 0x01) != 0x01;
                this.Required = (context.DeleteToolbar & 0x02) != 0x02;
                this.Export = (context.DeleteToolbar & 0x04) == 0x04;
            }
        }

        /// <summary>
        /// The base version passes context.AddBuilder through Value, so a derived SetFieldValue
        /// decides how it is converted.
        /// </summary>
        internal virtual void HideReference(ActivatorEditor context)
        {
            this.Value = context.AddBuilder;
        }

        /// <summary>
        /// Only the first element is used; an empty array throws IndexOutOfRangeException.
        /// </summary>
        internal virtual void DetachQueue(string[] values)
        {
            this.Value = values[0];
        }
        #endregion

    }
}
