/*
 * Exposes a print-field attribute dictionary, whose O entry the constructor sets to PrintField,
 * through string and enum properties. The role and checked state are stored as short PDF names and
 * translated to and from enum members by matching fixed strings in both directions, so each getter
 * and its setter must keep the same spellings.
 */
namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	public class PDFStandardPrintFieldAttribute : PDFStructureElementAttribute
	{
		public PDFStandardPrintFieldAttribute()
			: base()
		{
			this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.O] = GARSALIX.Components.PDF4NET.Core.PDFNames.PrintField;
		}

		public global::System.String Description
		{
			get
			{
				// An absent Desc entry reads as an empty string, while assigning null stores null
				// under the key.
				return this.CosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Desc, "");
			}
			set
			{
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Desc] = (value == null ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value));
			}
		}

		public global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole Role
		{
			get
			{
				// Starts at NotSet, which is what comes back when the Role entry is absent (read
				// as an empty string) or holds any name the switch does not list.
				global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole result = global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole.NotSet;
				global::System.String text = 
					this
					.CosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Role, "");
				// The cases include the leading slash, so they match the name in the form the
				// dictionary returns it; /tv maps to Textbox.
				switch (text)
				{
					case "/rb":
						result = global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole.Radiobutton;
						break;
					case "/cb":
						result = global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole.Checkbox;
						break;
					case "/pb":
						result = global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole.Pushbutton;
						break;
					case "/tv":
						result = global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole.Textbox;
						break;
					case "/lb":
						result = global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole.Listbox;
						break;
				}
				return result;
			}
			set
			{
				// Stays null for NotSet or any member without a case, and null is then stored
				// under Role.
				global::System.String roleName = null;
				switch (value)
				{
					case global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole.Radiobutton:
						roleName = "/rb";
						break;
					case global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole.Checkbox:
						roleName = "/cb";
						break;
					case global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole.Pushbutton:
						roleName = "/pb";
						break;
					case global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole.Textbox:
						roleName = "/tv";
						break;
					case global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldRole.Listbox:
						roleName = "/lb";
						break;
				}
				this.
					CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Role] = (roleName == null ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName(roleName));
			}
		}


        public PDFStandardPrintFieldChecked Checked
        {
            get
            {
				// Off is both the result for /off and the fallback when Checked is absent or holds
				// a name the switch does not list.
				global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldChecked result = global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldChecked.Off;
				global::System.String text = this.CosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Checked, "");
				switch (text)
				{
					case "/off":
						result = global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldChecked.Off;
						break;
					case "/on":
						result = global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldChecked.On;
						break;
					case "/neutral":
						result = global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStandardPrintFieldChecked.Neutral;
						break;
				}
				return result;
            }
            set
            {
                // Builds the name from the lower-cased member name, so On becomes /on and Neutral
                // becomes /neutral, matching the getter's cases; unlike Role, this setter never
                // stores null.
                this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Checked] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName("/" + value.ToString().ToLower());
            }
        }

	}
}
