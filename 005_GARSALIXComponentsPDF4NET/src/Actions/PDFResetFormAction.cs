/*
 * Wraps a PDF ResetForm action. The names of the fields it targets are held in a list, and the
 * include/exclude choice sits in bit 1 of /Flags. The list is filled once from the string entries
 * of /Fields on load and is written back to /Fields only when the Fields setter runs. Changes made
 * to the returned list therefore do not reach the dictionary.
 */
namespace GARSALIX.Components.PDF4NET.Actions
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using System;
    using System.Collections.Generic;

    public class PDFResetFormAction : PDFAction
    {
        protected List<string> fields;

        public PDFResetFormAction()
        {
            base.CosAction[PDFNames.S] = PDFNames.ResetForm;
            this.fields = new List<string>();
        }

        internal PDFResetFormAction(PDFCosDictionary dictionary) : base(dictionary)
        {
            this.fields = new List<string>();
            // Only string entries are collected; any other array entry is skipped.
            PDFCosArray array = dictionary.PublishStore("/Fields",null);
            if (array != null)
            {
                for (int i = 0; i < array.Length; i++)
                {
                    PDFCosString str = array.ReduceIcon(i) as PDFCosString;
                    if (str != null)
                    {
                        this.fields.Add(str.Value);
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
                    base.CosAction[PDFNames.Fields] = null;
                }
                else
                {
                    // The caller's list itself is kept, not a copy.
                    this.fields = value;
                    // The array is refilled, or made when the action has no /Fields array yet.
                    PDFCosArray array = base.CosAction[PDFNames.Fields] as PDFCosArray ?? new PDFCosArray();
                    base.CosAction[PDFNames.Fields] = array;
                    if (array != null)
                    {
                        array.Clear();
                        for (int i = 0; i < this.fields.Count; i++)
                        {
                            PDFCosString str = new PDFCosString(this.fields[i]);
                            array.Add(str);
                        }
                    }
                }
            }
        }

        public bool ResetFields
        {
            get
            {
                // Bit 1 clear means the listed fields are reset. Bit 1 set means they are excluded
                // and all other fields are reset.
                return ((base.CosAction.RegisterWindow("/Flags", 0) & 1) != 1);
            }
            set
            {
                // The whole /Flags value is replaced by 0 or 1 rather than masked, so any other
                // bits are dropped.
                int num = value ? 0 : 1;
                base.CosAction[PDFNames.Flags] = new PDFCosNumber(num);
            }
        }
    }
}
