using System;
using System.Collections;
using evmelix_symbol08;
using evmelix_symbol001;

namespace GARSALIX.Components.EvmeLix.Forms
{
	/// <summary>
	/// This class represents a widget for a radio button field.
	/// </summary>
	public class PDFRadioButtonWidget : PDFFieldWidget 
	{
		private string exportValue;

		/// <summary>
		/// Constructs PDFRadioButtonWidget
		/// </summary>
		public PDFRadioButtonWidget()
			: base()
		{
		}


		#region Internal Implementation
		/// <summary>
		/// Takes the export value from the first key under /AP then /N that is not "/Off", with its
		/// leading slash dropped. For example, "/Yes" gives "Yes". If /AP or /N is missing, the
		/// value stays null.
		/// </summary>
		internal PDFRadioButtonWidget(evmelix_symbol06 rawWidget)
			: base(rawWidget)
		{
			aj appearance = this.RawAnnotation.evmelix_symbol01("/AP", (aj)null);
			if (appearance != null)
			{
				aj apDictionary = appearance.evmelix_symbol01("/N", (aj)null);
				if (apDictionary != null)
				{
					foreach (DictionaryEntry entry in apDictionary.Items)
					{
						if (entry.Key.ToString() != "/Off")
						{
							this.exportValue = entry.Key.ToString().Substring(1);
							break;
						}
					}
				}
			}
		}
		#endregion

		#region Property
		/// <summary>
		/// Gets or sets widget's export value. (Sets "/AP=>/N" dictionary entry.)
		/// </summary>
		public string ExportValue
		{
			get
			{
				return this.exportValue;
			}
			set
			{
				if (value == null || value.Length == 0)
					throw new ArgumentException("ExportValue cannot be null or an empty string for a checkbox widget.");
			
				string oldname = "/" + this.exportValue;
				this.exportValue = value;
				aj appearance = this.RawAnnotation.evmelix_symbol01("/AP", (aj)null);
				if (appearance != null)
				{
					aj apDictionary = appearance.evmelix_symbol01("/N", (aj)null);
					if (apDictionary != null)
					{
						// The appearance stream is read before its old key is removed, so it can
						// be stored again under the new name. For example, renaming "Yes" to "A"
						// moves the "/Yes" entry to "/A".
						evmelix_symbol011 normalAppearance = apDictionary.Items[oldname] as evmelix_symbol011;
						apDictionary.Items.Remove(oldname);

						apDictionary.Items["/" + this.exportValue] = normalAppearance;
					}
				}
			}
		}


		/// <summary>
		/// Gets or sets state of the radio. (Sets/Removes "/AS" dictionary entry.)
		/// </summary>
		public bool Checked
		{
			get
			{
				// The widget counts as checked only when its appearance state is "/" followed by
				// its export value.
				return this.AppearanceState == "/" + this.ExportValue;
			}
			set
			{
				// "this" is an independent sibling for it's group, select Parent as main
				evmelix_symbol06 radioGroupRoot = this.Field.RawField;
				
				// independent widgets don't have "/T" name value, try to get if Parent exists
				if (radioGroupRoot.Dictionary.evmelix_symbol01("/T", "") == "")
					radioGroupRoot = radioGroupRoot.Dictionary.Items["/Parent"] as evmelix_symbol06;
				
                if (value)
				{
					// remove the group's current selection.
					radioGroupRoot.Dictionary.cio("/V", "/Off");

					// Every widget with the same export value is switched on, and all others are
					// set to "/Off".
					for (int i = 0; i < this.Field.Widgets.Count; i++)
					{
						PDFRadioButtonWidget radio = this.Field.Widgets[i] as PDFRadioButtonWidget;

						if (radio.ExportValue == this.ExportValue)
						{
							radio.AppearanceState = "/" + this.ExportValue;
							radioGroupRoot.Dictionary.cio("/V", radio.AppearanceState);
						}
						else
							radio.AppearanceState = "/Off";

						radio.cqg("Checked");
					}
				}
				else
				{
					// Only widgets sharing this export value are switched off. /V is cleared only
					// if it held their state, so another widget's selection is left in place.
					for (int i = 0; i < this.Field.Widgets.Count; i++)
					{
						PDFRadioButtonWidget radio = this.Field.Widgets[i] as PDFRadioButtonWidget;
						if (radio.ExportValue == this.ExportValue)
						{
							if (radioGroupRoot.Dictionary.evmelix_symbol01("/V", "") == radio.AppearanceState)
								radioGroupRoot.Dictionary.cio("/V", "/Off");

							radio.AppearanceState = "/Off";
							radio.cqg("Checked");
						}
					}
				}
			}
		}
		#endregion


	}
}
