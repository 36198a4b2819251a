/*
 * Represents a named PDF form field backed by a field dictionary, with its widgets, flags, value
 * and JavaScript actions. AttachCosObject binds an existing dictionary, builds the dotted full
 * name from the /Parent chain, and loads the actions from /AA. CreateWidgets then wraps either the
 * dictionary itself or each /Kids entry in a widget class chosen by Type, so Type must be set
 * before it runs. Property setters write straight into the dictionary. Action setters keep both
 * the cached object and the /AA entry up to date.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.EvmeLix.Actions;
using GARSALIX.Components.PDFEngine.PDFObjects;
using FormFieldBindings;

namespace GARSALIX.Components.EvmeLix.Forms
{
	/// <summary>
	/// Represents a field in a PDF document.
	/// Field can possess multiple widgets 
	/// </summary>
	public class PDFField : IDisposable
	{
		#region Fields

		/// <summary>
		/// The field dictionary that every property reads and writes. It is replaced by
		/// AttachCosObject and set to null by Dispose.
		/// </summary>
		internal PDFCosObject pdfcosObject;
		/// <summary>
		/// Holds the hierarchy rebuilt when the field is renamed. It is also set through
		/// SetShadowCosObject.
		/// </summary>
		private PDFCosObject kidsPdfcosObject;
		protected bool updateInProgress = false;

		PDFForm form;
		PDFFieldWidgetCollection widgets;
		PDFFieldType type;
		protected string name;
		protected object value;
		PDFJavaScriptAction keyAction, formatAction, validateAction, calculateAction;

		#endregion

		#region Constructors

		internal PDFField(string name)
		{
			this.name = name;
			widgets = new PDFFieldWidgetCollection(this);
			this.type = PDFFieldType.Unknown;
			pdfcosObject = new PDFCosObject();
		}
		#endregion

		/// <summary>
		/// Gets the cos object.
		/// </summary>
		/// <returns>The cos object.</returns>
		internal PDFCosObject GetCosObject()
		{
			return pdfcosObject;
		}

		/// <summary>
		/// Attaches the cos object and builds the field's full name from its hierarchy.
		/// </summary>
		internal void AttachCosObject(PDFCosObject cosObject)
		{
			// The name is assembled from the leaf upward. A field with /T "city" whose parent has
			// /T "address" becomes "address.city".
			this.pdfcosObject = cosObject;
			string fieldName = "";
			PDFCosObject current = this.pdfcosObject;
			bool isFirst = true;
			while (true)
			{
				string xname = current.Dictionary.GetText("/T", "");
				// The first object is always used even without a /T. Walking stops at the first
				// ancestor that has no /T.
				if (xname == "" && !isFirst)
					break;

				if (fieldName != "")
					fieldName = xname + "." + fieldName;
				else
					fieldName = xname;

				PDFCosObject parent = current.Dictionary.GetCosObject("/Parent", null);
				isFirst = false;
				if (parent == null)
					break;
				current = parent;
			}
			this.name = fieldName;
			// Actions are loaded only after the dictionary is attached, because ProcessActions
			// reads /AA from it.
			ProcessActions();
		}

		internal void SetShadowCosObject(PDFCosObject cosObject)
		{
			kidsPdfcosObject = cosObject;
		}

		/// <summary>
		/// Returns hierarchy of field object and all parents
		/// </summary>
		internal List<PDFCosObject> GetAncestorChain()
		{
			// The list is ordered root-first and always ends with this field's own dictionary.
			List<PDFCosObject> list = new List<PDFCosObject>();
			list.Add(pdfcosObject);

			PDFCosObject kid = pdfcosObject;
			while (true)
			{
				PDFCosObject parent = kid.Dictionary.GetCosObject("/Parent", null);
				if (parent != null)
				{
					// A dictionary whose /Parent points to itself would loop forever, so the walk
					// stops there.
					if (ReferenceEquals(parent, kid))
						break;
					kid = parent;
					// An object carrying a /Fields array ends the walk and is not added to the
					// chain.
					PDFArray array = kid.Dictionary.GetArray("/Fields", null);
					if (array != null)
						break;
					list.Insert(0, kid);
				}
				else
				{
					break;
				}
			}
			return list;
		}

		/// <summary>
		/// Backs the field flags in /Ff. A missing entry reads as 0, and the properties below each
		/// read, change and write back one bit.
		/// </summary>
		internal int Flags
		{
			get
			{
				return pdfcosObject.Dictionary.GetInt("/Ff", 0);
			}
			set
			{
				pdfcosObject.Dictionary.SetInt("/Ff", value);
			}
		}

		#region Properties

		/// <summary>
		/// Gets/sets the field's/widget's parent form
		/// </summary>
		public PDFForm Form
		{
			get { return form; }
			internal set { form = value; }
		}

		public PDFFieldWidgetCollection Widgets
		{
			get { return widgets; }
		}

		public PDFFieldType Type
		{
			get { return type; }
			internal set { type = value; }
		}

		public string Name
		{
			get { return name; }
			set
			{
				if (name != value)
				{
					// Validation runs before anything is changed, so an invalid name leaves the
					// field untouched.
					ValidateName(value);
					if (Form != null)
					{
						// If the form already has a field under the new name, this field is taken
						// out of the form's list and out of every page's list before renaming.
						if (Form.Fields[value] != null)
						{
							Form.Fields.RemoveField(this);
							for (int i = 0; i < Form.Document.Pages.Count; i++)
								Form.Document.Pages[i].Fields.RemoveField(this);
						}
						Form.RenameField(this);
					}
					// /T receives only the given name, and the hierarchy is then rebuilt from the
					// dictionary.
					this.GetCosObject().Dictionary.SetString("/T", value);
					this.kidsPdfcosObject = FormFieldUtilities.BuildFieldHierarchy(pdfcosObject);
					if (Form != null)
					{	
					    Form.NotifyFieldRenamed(this, value);
					}
					// The name field is assigned last, so it still holds the old name while the
					// form is notified.
					name = value;
				}
			}
		}

		public object Value
		{
			get
			{
				// Goes through virtual methods so subclasses can store and convert values in their
				// own way.
				return GetFieldValue();
			}
			set
			{
				SetFieldValue(value);
			}
		}

		public virtual string Tooltip
		{
			get { return pdfcosObject.Dictionary.GetText("/TU",""); }
			// A null value is stored as an empty string, so the getter never returns null.
			set { pdfcosObject.Dictionary.SetString("/TU", (value == null) ? "" : value); }
		}

		public string MappingName
		{
			get
			{
				return pdfcosObject.Dictionary.GetText("/TM", "");
			}
			set
			{
				pdfcosObject.Dictionary.SetString("/TM", (value == null) ? "" : value);
			}
		}

		public bool ReadOnly
		{
			get
			{
				int flags = Flags;
				// Bit 1 of /Ff. Starting from 0, setting Required gives 2, and then setting
				// ReadOnly gives 3.
				return (flags & 0x01) == 1;
			}
			set
			{
				int flags = Flags;
				if (value) 
					flags |= 0x01;
				else
					flags &= ~0x01;
				Flags = flags;
			}
		}

		public bool Required
		{
			get
			{
				int flags = Flags;
				return (flags & 0x02) == 2;
			}
			set
			{
				int flags = Flags;
				if (value) 
					flags |= 0x02;
				else
					flags &= ~0x02;
				Flags = flags;				
			}
		}

		public bool NoExport
		{
			get
			{
				int flags = Flags;
				return (flags & 0x04) == 4;
			}
			set
			{
				int flags = Flags;
				if (value) 
					flags |= 0x04;
				else
					flags &= ~0x04;
				Flags = flags;				
			}
		}

		/// <summary>
		/// Action that is performed when the user types a keystroke into the field.
		/// </summary>
		public PDFJavaScriptAction KeyPressAction
		{
			get { return keyAction; }
			set 
			{ 
				// The cached action and the /AA entry are updated together. Null removes the
				// entry.
				keyAction = value;
				SetActionObject("/K", keyAction);
			}
		}

		/// <summary>
		/// Action that shall be performed before the field is formatted to display its current value. This allows the 
		/// field’s value to be modified before formatting.
		/// </summary>
		public PDFJavaScriptAction FormatAction
		{
			get { return formatAction; }
			set
			{
				formatAction = value;
				SetActionObject("/F", formatAction);
			}
		}

		/// <summary>
		/// Action that is performed when the field's value is changed. This allows the new value to be checked 
		/// for validity.
		/// </summary>
		public PDFJavaScriptAction ValidateAction
		{
			get { return validateAction; }
			set
			{
				validateAction = value;
				SetActionObject("/V", validateAction);
			}
		}

		/// <summary>
		/// Gets/sets action that is performed when any field changes in order for this field to recalculate its value
		/// </summary>
		public PDFJavaScriptAction CalculateAction
		{
			get { return calculateAction; }
			set
			{
				calculateAction = value;
				SetActionObject("/C", calculateAction);
			}
		}

		#endregion

		#region Private and Protected Helper Methods

		protected virtual object GetFieldValue()
		{
			return pdfcosObject.Dictionary.GetText("/V", "");
		}

		protected virtual void SetFieldValue(object value)
		{
			// When the value differs, it is stored in /V as text. Null becomes an empty string.
			if (value != this.Value)
			{
				string valuestr = value != null ? value.ToString() : ""; 
				pdfcosObject.Dictionary.SetString("/V", valuestr);
			}
		}
		#endregion

		protected internal virtual void CreateAppearance()
		{

		}

		internal void RefreshWidgetPlacement()
		{
			// Applies only when the field and its single widget share one dictionary.
			if (pdfcosObject.Dictionary.GetText("/Subtype", "") == "/Widget")
			{
				int index = -1;
				if (widgets[0].Page != null)
				{
					// The widget's position in the page's annotation list is recorded so the
					// rebuilt object can go back into the same slot.
					index = widgets[0].Page.Annotations.IndexOf(widgets[0]);
				}
				PDFCosObject newWidget = FormFieldUtilities.CreateWidget(pdfcosObject);
				if (newWidget != null)
				{
					widgets[0].SetCosObject(newWidget);
					if (index != -1)
					{
						PDFArray Annots = widgets[0].Page.GetPageDictionary().GetArray("/Annots", null);
						// The /Annots array is patched at the same index, so the page keeps its
						// annotation order. A widget without a page is updated only in memory.
						Annots[index] = newWidget;
					}
				}
			}
		}

		#region Internal Helper Methods

		internal void ValidateName(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentNullException("name", "Name cannot be null or empty.");
			}
			
			// Every dot-separated part must be non-blank. "a.b" passes, while "a..b" and "a. .b"
			// throw.
			foreach (string s in name.Split('.'))
			{
				if (s.Trim() == "")
				{
					throw new ArgumentException("Invalid field name \"" + name + "\". Empty string is not allowed between dots (.)", "name");
				}
            }
        }

		internal void CreateWidgets()
		{
			string subtype = pdfcosObject.Dictionary.GetText("/Subtype", "");
			// A merged field/widget dictionary yields exactly one widget. Otherwise there is one
			// widget per /Kids entry, and none when /Kids is absent.
			if (subtype == "/Widget")
			{
				PDFFieldWidget item = CreateWidget(this.pdfcosObject);
				widgets.Add(item);
			}
			else 
			{
				PDFArray array = pdfcosObject.Dictionary.GetArray("/Kids", null);
				if (array != null)
				{
					for (int i = 0; i < array.Length; i++)
					{
						PDFCosObject obj = array.GetCosObject(i);
						PDFFieldWidget item = CreateWidget(obj);
						widgets.Add(item);
					}
				}
			}
		}

		private PDFFieldWidget CreateWidget(PDFCosObject obj)
		{
			PDFFieldWidget widget = null;
            // The widget class follows Type, so Type has to be set before CreateWidgets runs.
            switch (type)
            {
                case PDFFieldType.Unknown:
                    widget = new PDFFieldWidget(obj);
					break;
                case PDFFieldType.TextBox:
                    widget = new PDFTextBoxWidget(obj);
					break;
                case PDFFieldType.PushButton:
                    widget = new PDFPushButtonWidget(obj);
					break;
                case PDFFieldType.CheckBox:
                    widget = new PDFCheckBoxWidget(obj);
					break;
                case PDFFieldType.RadioButton:
					widget = new PDFRadioButtonItem(obj);
					break;
                case PDFFieldType.DropDownList:
                    widget = new PDFDropDownListWidget(obj);
					break;
                case PDFFieldType.ListBox:
                    widget = new PDFListBoxWidget(obj);
					break;
                case PDFFieldType.Signature:
                    widget = new PDFSignatureWidget(obj);
                    break;
            }
			return widget;
		}

		private void ProcessActions()
		{
			// Reads the calculate, format, validate and keystroke entries of /AA. Missing entries
			// leave the cached actions as they were.
			PDFDictionary actionDict = this.GetCosObject().Dictionary.GetDictionary("/AA", null);
			if (actionDict != null)
			{
				PDFDictionary obj = actionDict.GetDictionary("/C", null);
				if (obj != null)
				{
					this.calculateAction = new PDFJavaScriptAction(obj);
				}
				obj = actionDict.GetDictionary("/F", null);
				if (obj != null)
				{
					this.formatAction = new PDFJavaScriptAction(obj);
				}
				obj = actionDict.GetDictionary("/V", null);
				if (obj != null)
				{
					this.validateAction = new PDFJavaScriptAction(obj);
				}
				obj = actionDict.GetDictionary("/K", null);
				if (obj != null)
					this.keyAction = new PDFJavaScriptAction(obj);
			}
		}


		/// <summary>
		/// Writing a non-null action creates /AA when needed.
		/// </summary>
		private void SetActionObject(string key, PDFAction action)
		{
			if (action != null)
			{
				PDFDictionary pdfdictionary = this.GetCosObject().Dictionary.GetDictionary("/AA", null);
				if (pdfdictionary == null)
				{
					pdfdictionary = new PDFDictionary();
					this.GetCosObject().Dictionary.SetDictionary("/AA", pdfdictionary);
				}
				pdfdictionary.SetDictionary(key, action.GetDictionary());
			}
			else
			{
				PDFDictionary pdfdictionary = this.GetCosObject().Dictionary.GetDictionary("/AA", null);
				if (pdfdictionary != null)
				{
					pdfdictionary.RemoveEntry(key);
					// An /AA left with no entries is removed so no empty dictionary stays in the
					// field.
					if (pdfdictionary.Count == 0)
					{
						this.GetCosObject().Dictionary.RemoveEntry("/AA");
					}
				}
			}
		}
		#endregion

		internal virtual void ApplyFdfField(FDFField fdfField)
		{
			// long.MaxValue means the value is absent. When full flags are given, all three bits
			// are overwritten from them.
			if (fdfField.GetFieldFlags() != long.MaxValue)
			{
				ReadOnly = ((fdfField.GetFieldFlags() & 1L) == 1);
				Required = ((fdfField.GetFieldFlags() & 2L) == 2);
				NoExport = ((fdfField.GetFieldFlags() & 4L) == 4);
			}
			else
			{
				// Set-flags are applied before clear-flags, so a bit named in both ends up
				// cleared. For example, ReadOnly false with both values 1 ends false.
				if (fdfField.GetSetFieldFlags() != long.MaxValue)
				{
					ReadOnly = ReadOnly || ((fdfField.GetSetFieldFlags() & 1L) == 1);
					Required = Required || ((fdfField.GetSetFieldFlags() & 2L) == 2);
					NoExport = NoExport || ((fdfField.GetSetFieldFlags() & 4L) == 4);
				}
				if (fdfField.GetClearFieldFlags() != long.MaxValue)
				{
					ReadOnly = ReadOnly && ((fdfField.GetClearFieldFlags() & 1L) != 1);
					Required = Required && ((fdfField.GetClearFieldFlags() & 2L) != 2);
					NoExport = NoExport && ((fdfField.GetClearFieldFlags() & 4L) != 4);
				}
			}
		}

		internal virtual void ApplyXfdfField(XFDFField xfdfField)
		{
			// Goes through Value so that any subclass conversion in SetFieldValue applies.
			Value = xfdfField.Value;
		}

		internal virtual void ApplyStringValue(string value)
		{
			Value = value;
		}
		#region IDisposable Members

		public void Dispose()
		{
			// Only the references are dropped. Widgets are not touched, and members that use the
			// dictionary cannot be used afterwards.
			this.form = null;
			this.pdfcosObject = null;
		}

		#endregion
	}
}
