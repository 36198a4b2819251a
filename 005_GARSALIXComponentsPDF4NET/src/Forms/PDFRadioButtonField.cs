using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Actions;

namespace GARSALIX.Components.PDF4NET.Forms {
	/// <summary>
	/// Represents a radio button field than can have more than one widget.
	/// This kind of field is used in forms.
	/// </summary>
	public class PDFRadioButtonField : PDFField {
		internal PDFRadioButtonField(string name, PDFCosDictionary cosDictionary, bool isMerged)
			: base(name) {
			this.RemoveCondition(name);
			this.Type = PDFFieldType.RadioButton;
			this.CleanProject = cosDictionary;

			if (isMerged) {
				this.name = name;
				FindTreeNode = MethodSerializer.ClearEditor(this.CleanProject);
			}

			SplitSymbol();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFRadioButtonField"/> class.
		/// </summary>
		/// <param name="name">The name.</param>
		public PDFRadioButtonField(string name)
			: base(name) {
			this.RemoveCondition(name);
			this.Type = PDFFieldType.RadioButton;
			this.CleanProject[PDFNames.FT] = PDFNames.Btn;
			this.CleanProject[PDFNames.T] = new PDFCosString(name);
			this.CleanProject[PDFNames.V] = PDFNames.Off;
			this.CleanProject[PDFNames.Kids] = new PDFCosArray();
			// Field flags value 32768 is bit 16, the radio flag; without it a Btn field with these
			// flags would read as a check box.
			this.CleanProject[PDFNames.Ff] = new PDFCosNumber(32768d);

			this.FindTreeNode = MethodSerializer.ClearEditor(this.CleanProject);
		}

		#region Properties

		/// <summary>
		/// Gets or sets a value indicating whether radio button field cannot be toggled to the off state by clicking a checked radio button.
		/// </summary>
		public bool NoToggleToOff {
			// Bit 15 (value 16384) of the field flags is NoToggleToOff; the other flag bits are
			// kept unchanged by the setter.
			get { return (this.InsertQueue & 16384) == 16384; }
			set {
				int flags = this.InsertQueue;
				if (value) {
					flags |= 16384;
				} else {
					flags &= ~16384;
				}
				this.InsertQueue = flags;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether if a button is selected aspects of the appearances of that button and of
		/// all other buttons with the same value are selected together.
		/// </summary>
		public bool RadiosInUnison {
			// Bit 26 (value 33554432) of the field flags is RadiosInUnison; other bits are
			// preserved.
			get { return (this.InsertQueue & 33554432) == 33554432; }
			set {
				int flags = this.InsertQueue;
				if (value) {
					flags |= 33554432;
				} else {
					flags &= ~33554432;
				}
				this.InsertQueue = flags;
			}
		}

		/// <summary>
		/// Gets or sets the selected index.
		/// </summary>
		/// <value>The selected index.</value>
		public int SelectedIndex {
			// Returns the first checked widget, or -1 when none is checked or there are no
			// widgets.
			get {
				int comboIndex = -1;

				for (int i = 0; i < this.Widgets.Count; i++) {
					if (((PDFRadioButtonWidget)this.Widgets[i]).Checked) {
						comboIndex = i;
						break;
					}
				}
				return comboIndex;
			}
			set {
				// -1 is allowed and means clear every widget; any index at or past the widget
				// count throws.
				if (value < -1 || value >= this.Widgets.Count) {
					throw new ArgumentOutOfRangeException("SelectedIndex", "SelectedIndex is out of range.");
				}

				if (value == -1) {
					Checked = false;
				} else {
					((PDFRadioButtonWidget)this.Widgets[value]).Checked = true;
				}
			}
		}

		/// <summary>
		/// Export value of the first checked widget, or null when none is checked.
		/// </summary>
		internal string BuildWindow {
			get {
				if (this.SelectedIndex != -1)
					return ((PDFCheckWidget)this.Widgets[this.SelectedIndex]).ExportValue;
				return null;
			}
			set {
				// Both null and the name Off clear the selection instead of being looked up as an
				// export value.
				if (value == null || value == "Off") {
					this.SelectedIndex = -1;
					return;
				}

				bool foundValue = false;
				for (int i = 0; i < this.Widgets.Count; i++) {
					if (((PDFCheckWidget)this.Widgets[i]).ExportValue == value) {
						this.SelectedIndex = i;
						foundValue = true;
						break;
					}
				}

				if (!foundValue) {
					// An empty string with no matching widget clears the selection; any other
					// unmatched value throws naming the field.
					if (value != string.Empty)
						throw new ArgumentOutOfRangeException("SelectedValue", "Field \"" + Name + "\" does not contain the value \"" + value + "\"");

					this.SelectedIndex = -1;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether any one of widget is selected.
		/// </summary>
		/// <value><c>true</c> if any widget is selected; otherwise, <c>false</c>.</value>
		public bool Checked {
			get {
				bool isChecked = false;
				for (int i = 0; i < this.Widgets.Count; i++) {
					PDFRadioButtonWidget widget = (PDFRadioButtonWidget)Widgets[i];
					isChecked = isChecked || widget.Checked;
				}

				return isChecked;
			}
			set {
				for (int i = 0; i < this.Widgets.Count; i++) {
					((PDFRadioButtonWidget)Widgets[i]).Checked = value;
				}
			}
		}
		#endregion

		#region Function
		/// <summary>
		/// Unlike the internal value property, an unchecked field yields an empty string rather
		/// than null.
		/// </summary>
		protected override object GetFieldValue() {
			for (int i = 0; i < this.Widgets.Count; i++) {
				var widget = (PDFRadioButtonWidget)Widgets[i];
				if (widget.Checked) {
					return widget.ExportValue;
				}
			}

			return "";
		}

		/// <summary>
		/// An unmatched string leaves every widget unchecked without throwing, because all widgets
		/// are cleared before the search.
		/// </summary>
		protected override void SetFieldValue(object value) {
			if (value == null) {
				this.Checked = false;
				return;
			}

			// An exact bool checks or clears every widget at once; other types are matched by
			// their string form.
			if (value.GetType() == typeof(bool)) {
				this.Checked = (bool)value;
				return;
			}
			string svalue = value.ToString();
			this.Checked = false;
			for (int i = 0; i < this.Widgets.Count; i++) {
				var widget = (PDFRadioButtonWidget)Widgets[i];
				if (widget.ExportValue == svalue) {
					widget.Checked = true;
					return;
				}
			}
		}

		protected override void SetFieldDefaultValue(object value) {
			if (value != this.DefaultValue) {
				string sValue = value != null ? value.ToString() : "";
				this.CleanProject[PDFNames.DV] = new PDFCosName("/" + sValue);
			}
		}

		/// <summary>
		/// ReadOnly is cleared while the imported value is applied, so the assignment is not
		/// refused, then restored before the base call.
		/// </summary>
		internal override void ResolveContext(FdfField parentElement) {
            bool readOnly = this.ReadOnly;
            this.ReadOnly = false;

			if (parentElement.HideActivator.Length > 0) {
				// A leading slash from a name-style value is dropped so it compares with the plain
				// export values.
				int index = parentElement.HideActivator.StartsWith("/") ? 1 : 0;
				this.BuildWindow = parentElement.HideActivator.Substring(index);
			}

			this.ReadOnly = readOnly;

			base.ResolveContext(parentElement);

			// The first value that is not long.MaxValue takes precedence and returns at once; for
			// the other two, the last one set wins. The third is applied inverted.
			if (parentElement.ChangeMemory != long.MaxValue) {
				this.NoToggleToOff = (parentElement.ChangeMemory & 16384L) == 16384L;
				return;
			}

            if (parentElement.UnregisterDisk != long.MaxValue) {
				this.NoToggleToOff = this.NoToggleToOff || (parentElement.UnregisterDisk & 16384L) == 16384L;
			}

			if (parentElement.CleanProject != long.MaxValue) {
				this.NoToggleToOff = this.NoToggleToOff && !((parentElement.CleanProject & 16384L) == 16384L);
			}
		}

		#endregion

        /// <summary>
        /// ReadOnly is lifted around the assignment as in ResolveContext, then restored.
        /// </summary>
        internal override void ChangeMemory(FdfXmlNode componentData) {
			bool readOnly = this.ReadOnly;
			this.ReadOnly = false;
			this.BuildWindow = componentData.ResolveDisk;
			this.ReadOnly = readOnly;
		}
	}
}
