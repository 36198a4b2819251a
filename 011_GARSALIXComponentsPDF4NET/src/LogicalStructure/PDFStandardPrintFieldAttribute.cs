using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// The PrintField attribute stores characteristics of a print field.
    /// </summary>
    /// <remarks>
    /// The <see cref="PDFStandardPrintFieldAttribute"/> implements the <see cref="PDFStructureElementAttribute"/> described in the PDF specification.
    /// </remarks>
    public class PDFStandardPrintFieldAttribute : PDFStructureElementAttribute
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PDFStandardPrintFieldAttribute()
        {
            // The owner entry is set once here, so the attribute always carries the PrintField
            // owner.
            CosDictionary[PDFNames.O] = PDFNames.PrintField;
        }
        /// <summary>
        /// The description of the field in the prompt. Default value: an empty string.
        /// </summary>
        public string Description
        {
            get { return CosDictionary.GetKeyValueAsString(PDFNames.Desc, ""); }
            // Null removes the entry, and the getter then returns an empty string, not null.
            set { CosDictionary[PDFNames.Desc] = (value != null) ? new PDFCosString(value) : null; }
        }

        /// <summary>
        /// The UI field’s role in the form. Default value: <see cref="PDFStandardPrintFieldRole.NotSet"/>.
        /// </summary>
        public PDFStandardPrintFieldRole Role
        {
            get
            {
                // Any stored role other than the five codes below, including a missing one, reads
                // back as NotSet.
                PDFStandardPrintFieldRole result = PDFStandardPrintFieldRole.NotSet;
                string val = CosDictionary.GetKeyValueAsString(PDFNames.Role, "");
                switch (val)
                {
                    case "rb":
                        result = PDFStandardPrintFieldRole.Radiobutton;
                        break;
                    case "cb":
                        result = PDFStandardPrintFieldRole.Checkbox;
                        break;
                    case "pb":
                        result = PDFStandardPrintFieldRole.Pushbutton;
                        break;
                    case "tv":
                        result = PDFStandardPrintFieldRole.Textbox;
                        break;
                    case "lb":
                        result = PDFStandardPrintFieldRole.Listbox;
                        break;
                }
                return result;
            }
            set
            {
                // NotSet and any other unmapped value leave val null, which removes the Role entry
                // instead of writing an empty name.
                string val = null;
                switch (value)
                {
                    case PDFStandardPrintFieldRole.Radiobutton:
                        val = "rb";
                        break;
                    case PDFStandardPrintFieldRole.Checkbox:
                        val = "cb";
                        break;
                    case PDFStandardPrintFieldRole.Pushbutton:
                        val = "pb";
                        break;
                    case PDFStandardPrintFieldRole.Textbox:
                        val = "tv";
                        break;
                    case PDFStandardPrintFieldRole.Listbox:
                        val = "lb";
                        break;
                }
                // Getter and setter must use the same short codes, or a written role will read
                // back as NotSet.
                CosDictionary[PDFNames.Role] = (val != null) ? new PDFCosName(val) : null;
            }
        }

        /// <summary>
        /// Whether the print field is checked off, on, or whether it is in a neutral position. Default value: <see cref="PDFStandardPrintFieldChecked.Off"/>. 
        /// </summary>
        /// <remarks>
        /// Applies only if the field role is <see cref="PDFStandardPrintFieldRole.Checkbox"/> or <see cref="PDFStandardPrintFieldRole.Radiobutton"/>.
        /// </remarks>
        public PDFStandardPrintFieldChecked Checked
        {
            get
            {
                // Off is both the default and the result for any unrecognised value, so a missing
                // entry and an explicit off read back the same.
                PDFStandardPrintFieldChecked result = PDFStandardPrintFieldChecked.Off;
                string val = CosDictionary.GetKeyValueAsString(PDFNames.Checked, "");
                switch (val)
                {
                    case "off":
                        result = PDFStandardPrintFieldChecked.Off;
                        break;
                    case "on":
                        result = PDFStandardPrintFieldChecked.On;
                        break;
                    case "neutral":
                        result = PDFStandardPrintFieldChecked.Neutral;
                        break;
                }
                return result;
            }
            set
            {
                // The enum member name is lowercased to match the "off", "on" and "neutral" codes
                // the getter expects, so a member whose lowercase name differs from those codes
                // would not read back.
                CosDictionary[PDFNames.Checked] = new PDFCosName(PDFNames.SlashSeparator + value.ToString().ToLower());
            }
        }
    }
}
