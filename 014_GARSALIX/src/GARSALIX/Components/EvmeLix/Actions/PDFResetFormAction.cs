/*
 * Represents a PDF reset-form action on top of its action dictionary. A new action writes /S as
 * /ResetForm, and an existing dictionary has its /Fields strings copied into the fields list.
 * Assigning Fields rewrites the /Fields array from the new list, and ResetFields reads or writes
 * bit 1 of /Flags.
 */
using GARSALIX.Components.PDFEngine.PDFObjects;
namespace GARSALIX.Components.EvmeLix.Actions
{
    using System;
    using System.Collections.Generic;

    public class PDFResetFormAction : PDFAction
    {
        public PDFResetFormAction()
        {
            base.GetDictionary().SetNameEntry("/S", "/ResetForm");
            this.fields = new List<string>();
        }

        internal PDFResetFormAction(PDFDictionary pdfdictionary_1) : base(pdfdictionary_1)
        {
            this.fields = new List<string>();
            PDFArray array = pdfdictionary_1.GetArray("/Fields", null);
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    // Entries that are not PDFString objects are skipped, so Fields can hold fewer
                    // names than the /Fields array has entries.
                    PDFString @string = array.GetObject(i) as PDFString;
                    if (@string != null)
                    {
                        this.fields.Add(@string.Value);
                    }
                }
            }
        }

        public List<string> Fields
        {
            get
            {
                return this.fields;
            }
            set
            {
                if (value == null)
                {
                    base.GetDictionary().RemoveEntry("/Fields");
                }
                else
                {
                    this.fields = value;
                    // The stored array is rewritten, or made when the action has no /Fields yet.
                    PDFArray array = base.GetDictionary().GetArray("/Fields", new PDFArray());
                    base.GetDictionary().SetArray("/Fields", array);
                    if (array != null)
                    {
                        // Old entries are cleared first so the array holds exactly the assigned
                        // names, in list order.
                        array.Clear();
                        for (int i = 0; i < this.fields.Count; i++)
                        {
                            PDFString @string = new PDFString(this.fields[i]);
                            array.Add(@string);
                        }
                    }
                }
            }
        }

        public bool ResetFields
        {
            get
            {
                int num = base.GetDictionary().GetInt("/Flags", 0);
                // True only while bit 1 is clear: a /Flags value of 2 gives true, while 1 or 3
                // give false.
                return ((num & 1) != 1);
            }
            set
            {
                // The whole /Flags value is replaced by 0 or 1, so any other bits set there are
                // lost.
                int num = value ? 0 : 1;
                base.GetDictionary().SetInt("/Flags", num);
            }
        }

        protected List<string> fields;
    }
}
