using System;
using System.Collections.Generic;
using System.Linq;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Actions
{
	/// <summary>
	/// The SubmitForm Action.
	/// </summary>
    public class PDFSubmitFormAction:PDFAction
    {
		/// <summary>
		/// Fileds collection.
		/// </summary>
        protected List<string> fields;
		/// <summary>
		/// Creates new instance of <see cref="PDFSubmitFormAction"/>.
		/// </summary>
        public PDFSubmitFormAction()
        {
            // A new action always has type SubmitForm. Callers reading an existing dictionary go
            // through the internal constructor, which leaves the type as stored.
            CosAction[PDFNames.S] = PDFNames.SubmitForm;
            fields=new List<string>();
            // Setting this to false sets bit 0x01 in the flags, so a new action starts with that
            // bit on. Fields is empty, so no field list is written.
            SubmitFields = false;
            // This clears the three format bits, which makes the default FDF. It also writes the
            // flags entry, so a new action always has a flags number.
            DataFormat = PDFSubmitDataFormat.FDF;
		}
		/// <summary>
		/// Creates an instance of PDFSubmitFormAction from an existing PdfCosDictionary object.
		/// </summary>
		/// <param name="lastHandler">The existing PdfCosDictionary object from which the PDFSubmitFormAction instance is created.</param>
        internal PDFSubmitFormAction(PDFCosDictionary lastHandler):base(lastHandler)
        {
            // The list is created before reading, so Fields is never null after construction, even
            // when the dictionary has no array.
            fields = new List<string>();
		    PDFCosArray temp= lastHandler.DeleteIcon(TreeNodeStack.SortEmulator(413137), null);
            if(temp!=null)
            {
                for(int i=0;i<temp.Length;i++)
                {
                    // Entries that are not strings are skipped. The list can therefore be shorter
                    // than the stored array.
                    PDFCosString tstr=temp.HideNetwork(i) as PDFCosString;
                    if(tstr!=null)
                    {
                        fields.Add(tstr.Value);
                    }
                }
            }
        }
		/// <summary>
		/// Gets or sets URL to the Web server that will process the submission.
		/// </summary>
        public string Url
        {
            get
            {
                string url ="";
                // The target can be stored as a file specification dictionary or directly on the
                // action. Both forms are read, and a missing value gives an empty string.
                PDFCosDictionary temp = CosAction[PDFNames.F] as PDFCosDictionary;
                if(temp!=null)
                {
                    url= temp.UpdateDevice(TreeNodeStack.SortEmulator(14), "");
                }
                else
                {
                    url = CosAction.UpdateDevice(TreeNodeStack.SortEmulator(14), "");
                }
                return url;
            }
            set
            {
                PDFCosDictionary temp = CosAction[PDFNames.F] as PDFCosDictionary;
                // If there is no file specification yet, one is created with FS set to URL. A
                // plain value stored directly on the action is left in place, and later reads go
                // through the dictionary.
                if (temp == null)
                {
                    temp = new PDFCosDictionary();
                    temp[PDFNames.FS] = PDFNames.URL;
                    CosAction[PDFNames.F]= temp;
                }
                temp[PDFNames.F] = new PDFCosString(value);
            }
        }
		/// <summary>
		/// Gets or sets the format for submitting data.
		/// </summary>
        public PDFSubmitDataFormat DataFormat
        {
            get
            {
                PDFSubmitDataFormat format = PDFSubmitDataFormat.FDF;
                // A missing flags entry counts as 0, which reads as FDF.
                int flag = CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0);
                // The bits are tested in a fixed order: 0x100 (PDF), then 0x20 (XFDF), then 0x04
                // (HTML). If several are set, the first match wins.
                if((flag & 0x100)==0x100)
                {
                    format = PDFSubmitDataFormat.PDF;
                }
                else if((flag & 0x20)==0x20)
                {
                    format = PDFSubmitDataFormat.XFDF;
                }
                else if((flag & 0x04)==0x04)
                {
                    format =PDFSubmitDataFormat.HTML;
                }else
                {
                    format =PDFSubmitDataFormat.FDF;
                }
                return format;
            }
            set
            {
                // Only the three format bits change, and every other flag is kept. For example,
                // 0x25 set to PDF becomes 0x101.
                int flag = CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0);

                // Each case sets at most one of 0x04, 0x20 and 0x100 and clears the other two.
                // This keeps the getter's order from mattering.
                switch (value)
                {
                    case PDFSubmitDataFormat.FDF:
                        {
                            flag = flag & ~0x04;
                            flag = flag & ~0x20;
                            flag = flag & ~0x100;
                        }
                        break;
                    case PDFSubmitDataFormat.HTML:
                        {
                            flag = flag | 0x04;
                            flag = flag & ~0x20;
                            flag = flag & ~0x100;
                        }
                        break;
                    case PDFSubmitDataFormat.PDF:
                        {
                            flag = flag & ~0x4;
                            flag = flag & ~0x20;
                            flag = flag | 0x100;
                        }
                        break;
                    case PDFSubmitDataFormat.XFDF:
                        {
                            flag = flag & ~0x04;
                            flag = flag | 0x20;
                            flag = flag & ~0x100;
                        }
                        break;
                }
                // The flags are replaced with a new number each time, not changed in place. Every
                // flag setter follows this read, change and write pattern.
                CosAction[PDFNames.Flags] = new PDFCosNumber(flag);
            }
        }
		/// <summary>
		/// Gets or sets the names of the fields to be submitted.
		/// </summary>
        public List<string> Fields
        {
            get
            {
                // The list itself is returned. Changing it does not update the stored array until
                // the setter runs again.
                return this.fields;
            }
            set
            {
                // Null removes the stored array but keeps the previous list in memory, so the
                // getter still returns the old names.
                if (value == null)
                {
                    CosAction[PDFNames.Fields] = null;
                    return;
                }
                // The list is kept by reference, so later changes by the caller show up in the
                // getter.
                fields = value;
                PDFCosArray temp = CosAction[PDFNames.Fields] as PDFCosArray;
                // If no array is stored yet, a new one is created and stored on the action, and
                // then the stored array is rewritten.
                if (temp == null)
                {
                    temp = new PDFCosArray();
                    CosAction[PDFNames.Fields] = temp;
                }
                // The array is cleared first so that names from an earlier assignment are not
                // kept, and then the names are added in list order.
                temp.Clear();
                for (int i = 0; i < fields.Count; i++)
                {
                    PDFCosString field = new PDFCosString(fields[i]);
                    temp.Add(field);
                }
            }
        }
		/// <summary>
		/// Gets or sets value determine wheter the form field to be submitted.
		/// </summary>
        public bool SubmitFields
        {
            get
            {
                // The property is the inverse of bit 0x01: the bit set means false.
                return !((CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0) & 0x01) == 0x01);
            }
            set
            {
                int flag = CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0);
                if (value)
                {
                    // This clears bit 0x01 and keeps the other bits below 0x10000.
                    flag = flag & 0xFFFE;
                }
                else
                {
                    flag = flag | 0x01;
                }
                CosAction[PDFNames.Flags]=new PDFCosNumber(flag);
            }
        }
		/// <summary>
		/// Gets or sets value determine whether field without a value should also be submitted.
		/// </summary>
        public bool IncludeNoValueFields
        {
            get
            {
                // Bit 0x02 maps directly to this property, with no inversion.
                return (CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0) & 0x02) == 0x02;
            }
            set
            {
                int flag = CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0);
                if (value)
                {
                    flag = flag | 0x02;
                }
                else
                {
                    flag = flag & ~0x02;
                }
                CosAction[PDFNames.Flags] = new PDFCosNumber(flag);
            }
        }
		/// <summary>
		/// Gets or sets value determine whether to use HTTP GET request instead of HTTP POST request.
		/// </summary>
        public bool UseHttpGet
        {
            get
            {
                // Bit 0x08 set means GET. Clear means POST.
                return (CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0) & 0x08) == 0x08;
            }
            set
            {
                int flag = CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0);
                if (value)
                {
                    flag = flag | 0x08;
                }
                else
                {
                    flag = flag & ~0x08;
                }
                CosAction[PDFNames.Flags] = new PDFCosNumber(flag);
            }
        }
		/// <summary>
		/// Gets or sets value determine whether to submit mouse-click coordiantes.
		/// </summary>
        public bool SubmitCoordinates
        {
            get
            {
                // This is bit 0x10. The flags entry defaults to 0 when missing, so the property
                // reads false.
                return (CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0) & 0x10) == 0x10;
            }
            set
            {
                int flag = CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0);
                if (value)
                {
                    flag = flag | 0x10;
                }
                else
                {
                    flag = flag & ~0x10;
                }
                CosAction[PDFNames.Flags] = new PDFCosNumber(flag);
            }
        }
		/// <summary>
		/// Gets or sets value determine whether to include incremental updates in the data submitted.
		/// </summary>
        public bool IncludeAppendSaves
        {
            get
            {
                // This is bit 0x40. Other flags are kept.
                return (CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0) & 0x40) == 0x40;
            }
            set
            {
                int flag = CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0);
                if (value)
                {
                    flag = flag | 0x40;
                }
                else
                {
                    flag = flag & ~0x40;
                }
                CosAction[PDFNames.Flags] = new PDFCosNumber(flag);
            }
        }
		/// <summary>
		/// Gets or sets value determine whether to include current value of the document's annotations.
		/// </summary>
        public bool IncludeAnnotations
        {
            get
            {
                // This is bit 0x80. Other flags are kept.
                return (CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0) & 0x80) == 0x80;
            }
            set
            {
                int flag = CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0);
                if (value)
                {
                    flag = flag | 0x80;
                }
                else
                {
                    flag = flag & ~0x80;
                }
                CosAction[PDFNames.Flags] = new PDFCosNumber(flag);
            }
        }

		/// <summary>
		/// Gets or sets value determine whether to submit the date / time fields using the internation PDF date representation (defined in section 3.8.2 of the PDF Specification).
		/// </summary>
        public bool UseCanonicalDateTimeFormat
        {
            get
            {
                // This is bit 0x200. Other flags are kept.
                return (CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0) & 0x200) == 0x200;
            }
            set
            {
                int flag = CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0);
                if (value)
                {
                    flag = flag | 0x200;
                }
                else
                {
                    flag = flag & ~0x200;
                }
                CosAction[PDFNames.Flags] = new PDFCosNumber(flag);
            }
        }

		/// <summary>
		/// Gets or sets value determine whether to exclude any NoView annotation as well as any annotation wiht a Hidden flag from the list of annotations that are mapped to XFDF.
		/// </summary>
        public bool ExcludeNonUserAnnotations
        {
            get
            {
                // This is bit 0x400. Other flags are kept.
                return (CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0) & 0x400) == 0x400;
            }
            set
            {
                int flag = CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0);
                if (value)
                {
                    flag = flag | 0x400;
                }
                else
                {
                    flag = flag & ~0x400;
                }
                CosAction[PDFNames.Flags] = new PDFCosNumber(flag);
            }
        }

		/// <summary>
		/// Gets or sets value determine whether to embed the complete definition of the submitted PDF document's AcroForm dictionary as well as all inherited attributes Fo, DR, and DA.
		/// </summary>
        public bool EmbedForm
        {
            get
            {
                // This is bit 0x2000. Other flags are kept.
                return (CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0) & 0x2000) == 0x2000;
            }
            set
            {
                int flag = CosAction.PrintSolution(TreeNodeStack.SortEmulator(413244), 0);
                if (value)
                {
                    flag = flag | 0x2000;
                }
                else
                {
                    flag = flag & ~0x2000;
                }
                CosAction[PDFNames.Flags] = new PDFCosNumber(flag);
            }
        }
    }
}
