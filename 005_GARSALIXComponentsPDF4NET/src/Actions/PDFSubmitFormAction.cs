/*
 * Wraps a PDF SubmitForm action. The target URL sits in a URL file specification under /F, the
 * field names in /Fields, and every other option is one bit of the /Flags integer. Each flag
 * setter reads /Flags, sets or clears only its own bits and writes the whole number back, so the
 * setters can run in any order without disturbing each other. The field list is filled once from
 * the string entries of /Fields and written back only through the Fields setter.
 */
namespace GARSALIX.Components.PDF4NET.Actions
{
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    using System;
    using System.Collections.Generic;

    public class PDFSubmitFormAction : PDFAction
    {

        /// <summary>
        /// Holds the names from /Fields. The getter returns this list, and edits to it reach the
        /// dictionary only through the Fields setter.
        /// </summary>
        protected List<string> fields;
        public PDFSubmitFormAction()
        {
            base.CosAction[PDFNames.S] = PDFNames.SubmitForm;
            this.fields = new List<string>();
            // SubmitFields false sets bit 1, and FDF clears the three format bits, so a new action
            // starts with /Flags equal to 1. This means the listed fields, none yet, are excluded
            // and all others are submitted.
            this.SubmitFields = false;
            this.DataFormat = PDFSubmitDataFormat.FDF;
        }

        internal PDFSubmitFormAction(PDFCosDictionary dictionary) : base(dictionary)
        {
            this.fields = new List<string>();
            // Only string entries of /Fields are kept.
            PDFCosArray array = dictionary.PublishStore("/Fields", null);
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


        public string Url
        {
            get
            {
                string str = "";
                // /F in a file specification dictionary is read first, otherwise /F as a plain
                // string on the action.
                PDFCosDictionary dictionary = base.CosAction[PDFNames.F] as PDFCosDictionary;
                if (dictionary != null)
                {
                    str = dictionary.QuoteContext("/F", "");
                }
                else
                {
                    str = base.CosAction.QuoteContext("/F", "");
                }
                return str;
            }
            set
            {
                // A missing or plain-string /F becomes a dictionary with /FS set to /URL, marking
                // its /F string as a URL.
                PDFCosDictionary dictionary = base.CosAction[PDFNames.F] as PDFCosDictionary;
                if (dictionary == null)
                {
                    dictionary = new PDFCosDictionary();
                    dictionary[PDFNames.FS] = PDFNames.URL;
                    base.CosAction[PDFNames.F] = dictionary;
                }
                dictionary[PDFNames.F] = new PDFCosString(value);
            }
        }

        public PDFSubmitDataFormat DataFormat
        {
            get
            {
                PDFSubmitDataFormat fDF = PDFSubmitDataFormat.FDF;
                int num = base.CosAction.RegisterWindow("/Flags", 0);
                // Bits are tested in priority order: 0x100 for PDF, then 0x20 for XFDF, then 0x4
                // for HTML. With none of them set, the format is FDF. For example, /Flags 0x124
                // reads as PDF even though the XFDF and HTML bits are also set.
                if ((num & 0x100) == 0x100)
                {
                    return PDFSubmitDataFormat.PDF;
                }
                if ((num & 0x20) == 0x20)
                {
                    return PDFSubmitDataFormat.XFDF;
                }
                if ((num & 4) == 4)
                {
                    return PDFSubmitDataFormat.HTML;
                }
                return PDFSubmitDataFormat.FDF;
            }
            set
            {
                // Each case sets at most one of the three format bits and clears the other two,
                // leaving all other bits alone. The masks -5, -33 and -257 are ~4, ~32 and ~256.
                // For example, /Flags 5 set to XFDF gives 5 & ~4 = 1, then 1 | 32 = 33, then 33 &
                // ~256 = 33.
                int num = base.CosAction.RegisterWindow("/Flags", 0);
                switch (value)
                {
                    case PDFSubmitDataFormat.FDF:
                        num &= -5;
                        num &= -33;
                        num &= -257;
                        break;

                    case PDFSubmitDataFormat.HTML:
                        num |= 4;
                        num &= -33;
                        num &= -257;
                        break;

                    case PDFSubmitDataFormat.PDF:
                        num &= -5;
                        num &= -33;
                        num |= 0x100;
                        break;

                    case PDFSubmitDataFormat.XFDF:
                        num &= -5;
                        num |= 0x20;
                        num &= -257;
                        break;
                }
                base.CosAction[PDFNames.Flags] = new PDFCosNumber(num);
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
                    // The caller's list is kept by reference, and the reused array is cleared
                    // before refilling so that stale names do not remain.
                    this.fields = value;
                    // A missing /Fields array is created and stored, then refilled.
                    PDFCosArray array = base.CosAction[PDFNames.Fields] as PDFCosArray;
                    if (array == null)
                    {
                        array = new PDFCosArray();
                        base.CosAction[PDFNames.Fields] = array;
                    }
                    array.Clear();
                    for (int i = 0; i < this.fields.Count; i++)
                    {
                        PDFCosString str = new PDFCosString(this.fields[i]);
                        array.Add(str);
                    }
                }
            }
        }

        public bool SubmitFields
        {
            get
            {
                // True when bit 1 is clear, meaning the listed fields are submitted rather than
                // excluded.
                return ((base.CosAction.RegisterWindow("/Flags", 0) & 1) != 1);
            }
            set
            {
                int num = base.CosAction.RegisterWindow("/Flags", 0);
                if (value)
                {
                    // Masking with 65534 clears bit 1; for example, 0x2001 becomes 0x2000.
                    num &= 65534;
                }
                else
                {
                    num |= 1;
                }
                base.CosAction[PDFNames.Flags] = new PDFCosNumber(num);
            }
        }

        public bool IncludeNoValueFields
        {
            get
            {
                // Bit 2 (value 2) also submits fields that have no value; -3 is ~2.
                return ((base.CosAction.RegisterWindow("/Flags", 0) & 2) == 2);
            }
            set
            {
                int num = base.CosAction.RegisterWindow("/Flags", 0);
                if (value)
                {
                    num |= 2;
                }
                else
                {
                    num &= -3;
                }
                base.CosAction[PDFNames.Flags] = new PDFCosNumber(num);
            }
        }

        public bool UseHttpGet
        {
            get
            {
                // Bit 4 (value 8) selects an HTTP GET request; -9 is ~8.
                return ((base.CosAction.RegisterWindow("/Flags", 0) & 8) == 8);
            }
            set
            {
                int num = base.CosAction.RegisterWindow("/Flags", 0);
                if (value)
                {
                    num |= 8;
                }
                else
                {
                    num &= -9;
                }
                base.CosAction[PDFNames.Flags] = new PDFCosNumber(num);
            }
        }

        public bool SubmitCoordinates
        {
            get
            {
                // Bit 5 (value 16) submits the coordinates of the click; -17 is ~16.
                return ((base.CosAction.RegisterWindow("/Flags", 0) & 0x10) == 0x10);
            }
            set
            {
                int num = base.CosAction.RegisterWindow("/Flags", 0);
                if (value)
                {
                    num |= 0x10;
                }
                else
                {
                    num &= -17;
                }
                base.CosAction[PDFNames.Flags] = new PDFCosNumber(num);
            }
        }

        /// <summary>
        /// This and the following properties use the same pattern for the bits with values 64, 128,
        /// 512, 1024 and 8192. Each is cleared with the negated value minus one, such as -65 for 64
        /// or -8193 for 8192.
        /// </summary>
        public bool IncludeAppendSaves
        {
            get
            {
                return ((base.CosAction.RegisterWindow("/Flags", 0) & 0x40) == 0x40);
            }
            set
            {
                int num = base.CosAction.RegisterWindow("/Flags", 0);
                if (value)
                {
                    num |= 0x40;
                }
                else
                {
                    num &= -65;
                }
                base.CosAction[PDFNames.Flags] = new PDFCosNumber(num);
            }
        }

        public bool IncludeAnnotations
        {
            get
            {
                return ((base.CosAction.RegisterWindow("/Flags", 0) & 0x80) == 0x80);
            }
            set
            {
                int num = base.CosAction.RegisterWindow("/Flags", 0);
                if (value)
                {
                    num |= 0x80;
                }
                else
                {
                    num &= -129;
                }
                base.CosAction[PDFNames.Flags] = new PDFCosNumber(num);
            }
        }

        public bool UseCanonicalDateTimeFormat
        {
            get
            {
                return ((base.CosAction.RegisterWindow("/Flags", 0) & 0x200) == 0x200);
            }
            set
            {
                int num = base.CosAction.RegisterWindow("/Flags", 0);
                if (value)
                {
                    num |= 0x200;
                }
                else
                {
                    num &= -513;
                }
                base.CosAction[PDFNames.Flags] = new PDFCosNumber(num);
            }
        }

        public bool ExcludeNonUserAnnotations
        {
            get
            {
                return ((base.CosAction.RegisterWindow("/Flags", 0) & 0x400) == 0x400);
            }
            set
            {
                int num = base.CosAction.RegisterWindow("/Flags", 0);
                if (value)
                {
                    num |= 0x400;
                }
                else
                {
                    num &= -1025;
                }
                base.CosAction[PDFNames.Flags] = new PDFCosNumber(num);
            }
        }

        public bool EmbedForm
        {
            get
            {
                return ((base.CosAction.RegisterWindow("/Flags", 0) & 0x2000) == 0x2000);
            }
            set
            {
                int num = base.CosAction.RegisterWindow("/Flags", 0);
                if (value)
                {
                    num |= 0x2000;
                }
                else
                {
                    num &= -8193;
                }
                base.CosAction[PDFNames.Flags] = new PDFCosNumber(num);
            }
        }
    }
}
