/*
 * Models a PDF interactive form dictionary and writes it as one indirect object. WriteObject first
 * writes each field, the default resources, the single XFA stream and every named XFA stream,
 * giving each one the document. It then calls the base writer and builds this object's text.
 * SaveChildren and CountObjects visit those same children in the same order. Optional scalars use
 * sentinels: an empty string or -1 leaves the entry out. Text values are turned into Windows-1252
 * bytes and passed through PdfText.Encrypt with this object's number and generation 0.
 */
using System;
using System.Collections;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace @const
{
    /// <summary>
    /// forms
    /// </summary>
    class AcroForm: PDFImportedObject
    {
        /// <summary>
        /// Every element must be a PdfField. WriteObject, SaveChildren and CountObjects each cast
        /// the elements, so any other type throws InvalidCastException. A null list leaves /Fields
        /// out, while an empty list writes /Fields [].
        /// </summary>
        ArrayList fields = null; // array of PDFFields
        /// <summary>
        /// An empty string leaves this entry unused, and WriteObject then leaves it out.
        /// </summary>
        string needAppearances = ""; // NeedAppearance indicate whether to recreate field appearance
        /// <summary>
        /// -1 marks the value as unset, and WriteObject then leaves /SigFlags out.
        /// </summary>
        int sigFlags = -1; // SigFlags
        /// <summary>
        /// Elements are also cast to PdfField, but they appear only as references under /CO. None
        /// of the three save methods writes, saves or counts objects through this list.
        /// </summary>
        ArrayList calculatedFields = null; // Calc Order array
        /// <summary>
        /// Written before this form and referenced by object number under /DR.
        /// </summary>
        global::@abstract.ResourceDictionary defaultResources = null; // DR Resource dictionary
        /// <summary>
        /// An empty string leaves /DA out. Any other value is encoded and passed through
        /// PdfText.Encrypt before it is written.
        /// </summary>
        string defaultAppearance = "";
        /// <summary>
        /// -1 leaves /Q out. 0 is a real value and is written as /Q 0.
        /// </summary>
        int quadding = -1;
        /*
         AcroForm Entries for XFA, required when XFA supported
         */
        global::byvalue.PdfStreamObject xfaObject = null; // XFA Object
        /// <summary>
        /// Each element must be a PdfNamedStream whose IndirectReference is a PdfStreamObject. Both
        /// casts run in all three save methods. A null or empty list writes nothing.
        /// </summary>
        ArrayList xfaStreams = null; // XFA Streams
        /// <summary>
        /// new
        /// </summary>
        public AcroForm()
        {
        }
        /// <summary>
        /// Fields
        /// </summary>
        public ArrayList Fields
        {
            get { return fields; }
            set { fields = value; }
        }
        /// <summary>
        /// NeedAppearances
        /// </summary>
        public string NeedAppearances
        {
            get { return needAppearances; }
            set { needAppearances = value; }
        }
        /// <summary>
        /// SigFlags
        /// </summary>
        public int SigFlags
        {
            get { return sigFlags; }
            set { sigFlags = value; }
        }
        /// <summary>
        /// CalculatedFields
        /// </summary>
        public ArrayList CalculatedFields
        {
            get { return calculatedFields; }
            set { calculatedFields = value; }
        }
        /// <summary>
        /// DR
        /// </summary>
        public global::@abstract.ResourceDictionary DefaultResources
        {
            get { return defaultResources; }
            set { defaultResources = value; }
        }
        /// <summary>
        /// DA
        /// </summary>
        public string DefaultAppearance
        {
            get { return defaultAppearance; }
            set { defaultAppearance = value; }
        }
        /// <summary>
        /// Q
        /// </summary>
        public int Quadding
        {
            get { return quadding; }
            set { quadding = value; }
        }
        /// <summary>
        /// XFA, required when XFA is supported
        /// </summary>
        public global::byvalue.PdfStreamObject XFAStream
        {
            get { return xfaObject; }
            set { xfaObject = value; }
        }
        
        public ArrayList XFAStreams
        {
            get { return xfaStreams; }
            set { xfaStreams = value; }
        }

        internal override void WriteObject(Stream output, ref int offset)
        {
            // Returns without writing anything when this form was already saved to the same
            // stream.
            if (isObjectSaved && lastSaveObjectStream == output) return;

            if (fields != null)
            {
                for (int i = 0; i < fields.Count; i++)
                {
                    PdfField c = (PdfField)(fields[i]);
                    // Each field gets this form's document before it writes, as does every other
                    // child below.
                    c.Document = document;
                    c.WriteObject(output, ref offset);
                }
            }
            if (defaultResources != null)
            {
                defaultResources.Document = document;
                defaultResources.WriteObject(output, ref offset);
            }
            if (xfaObject != null)
            {
                xfaObject.Document = document;
                xfaObject.WriteObject(output, ref offset);
            }
            //write xfa stream
            if (xfaStreams != null && xfaStreams.Count > 0)
            {
                for (int i = 0; i < xfaStreams.Count; i++)
                {
                    // Only the stream behind IndirectReference is written as an object. The name
                    // is used later as text inside this form's /XFA array.
                    global::@catch.PdfNamedStream stream = (global::@catch.PdfNamedStream)xfaStreams[i];
                    global::byvalue.PdfStreamObject xfaStream = (global::byvalue.PdfStreamObject)stream.IndirectReference;
                    xfaStream.Document = document;
                    xfaStream.WriteObject(output, ref offset);
                }
            }
            // The base writer runs after all children and before this form's own header.
            base.WriteObject(output, ref offset);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Windows-1252 supplies the bytes for the XFA names and the /DA text. On runtimes
            // where that code page is not registered, GetEncoding throws.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("windows-1252");

            sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
            if (fields != null)
            {
                sb.Append("/Fields [");
                // Example: fields with object numbers 12 and 15 produce /Fields [12 0 R 15 0 R ],
                // with a trailing space before the closing bracket.
                for (int i = 0; i < fields.Count; i++)
                {
                    PdfField f=(PdfField)fields[i];
                    sb.AppendFormat("{0} 0 R ", (f).ObjectID);
                }
                sb.Append("]\n");
            }
            if (calculatedFields != null)
            {
                sb.Append("/CO [");
                for (int i = 0; i < calculatedFields.Count; i++)
                {
                    PdfField f =(PdfField)calculatedFields[i];
                    sb.AppendFormat("{0} 0 R ", (f).ObjectID);
                }
                sb.Append("]\n");
            }
            if (defaultResources != null)
            {
                sb.AppendFormat("/DR {0} 0 R\n", (defaultResources).ObjectID);
            }
            if (xfaObject != null)
            {
                sb.AppendFormat("/XFA {0} 0 R\n", (xfaObject).ObjectID);
            }

            // Example: two named streams with object numbers 20 and 21 produce /XFA [, the first
            // encoded name, 20 0 R, the second encoded name, 21 0 R, then ].
            if (xfaStreams != null && xfaStreams.Count > 0)
            {
                string sTemp = "";
                sb.Append("/XFA [");

                for (int i = 0; i < xfaStreams.Count; i++)
                {
                    global::@catch.PdfNamedStream stream = (global::@catch.PdfNamedStream)xfaStreams[i];
                    global::byvalue.PdfStreamObject xfaStream = (global::byvalue.PdfStreamObject)stream.IndirectReference;
                    // The stream name is passed to Encrypt with this form's object number, not the
                    // stream's, like every text value in this dictionary.
                    sTemp = global::@abstract.PdfText.Encrypt(document.SecurityManager, objectID, 0, enc.GetBytes(stream.Name));
                    sb.AppendFormat("{0} {1} 0 R ",sTemp, (xfaStream).ObjectID);
                }
                sb.Append("]\n");
            }

            if (defaultAppearance != "")
            {
                string s=global::@abstract.PdfText.Encrypt(document.SecurityManager, objectID, 0, enc.GetBytes(defaultAppearance));
                sb.AppendFormat("/DA {0}\n",s);
            }

            // The integer entries /Q and /SigFlags are written in plain decimal and never go
            // through Encrypt.
            if (quadding != -1)
            {
                sb.AppendFormat("/Q {0}\n", quadding);
            }

            if (sigFlags != -1)
            {
                sb.AppendFormat("/SigFlags {0}\n", sigFlags);
            }

            // Written exactly as stored, without encoding or encryption. Both null and an empty
            // string leave it out.
            if (needAppearances != null && needAppearances != "")
            {
                sb.AppendFormat("/NeedAppearances {0}\n", needAppearances);
            }

            sb.Append(">>\nendobj\n");

            writeStringToStream(output, sb.ToString());
 
        }

        /// <summary>
        /// Passes the call to the fields, default resources, XFA stream and named XFA streams in
        /// WriteObject's order, then to the base. No document is assigned here.
        /// </summary>
        internal override void SaveChildren(Stream output)
        {
            if (fields != null)
            {
                for (int i = 0; i < fields.Count; i++)
                {
                    PdfField c = (PdfField)(fields[i]);
                    c.SaveChildren(output);
                }
            }
            if (defaultResources != null)
            {
                defaultResources.SaveChildren(output);
            }
            if (xfaObject != null)
            {
                xfaObject.SaveChildren(output);
            }

            //incorporate xfa stream
            if (xfaStreams != null && xfaStreams.Count >0 ) 
            {
                for(int i=0;i<xfaStreams.Count;i++) 
                {
                    global::@catch.PdfNamedStream stream = (global::@catch.PdfNamedStream)xfaStreams[i];
                    global::byvalue.PdfStreamObject xfaStream = (global::byvalue.PdfStreamObject)stream.IndirectReference;
                    xfaStream.SaveChildren(output);
                }
            }

            base.SaveChildren(output);
 
        }

        /// <summary>
        /// Returns how many objects the children add, without counting this form. Each child that
        /// IsCounted reports as new adds 1 plus its own CountObjects result. Example: three new
        /// fields returning 0 and new default resources returning 2 give 3 + 3 = 6.
        /// </summary>
        internal override int CountObjects(Guid countId)
        {
            // The base count runs first, and its result is not added to n.
            base.CountObjects(countId);
            int n = 0;

            if (fields != null)
            {
                // Adds one for each field not already counted, plus the objects it adds.
                for (int i = 0; i < fields.Count; i++)
                {
                    PdfField c = (PdfField)(fields[i]);
                    if (!c.IsCounted(countId))
                    {
                        n++;
                        n += c.CountObjects(countId);
                    }
                }
            }

            if (defaultResources != null && !defaultResources.IsCounted(countId))
            {
                n++;
                n += defaultResources.CountObjects(countId);
            }

            if (xfaObject != null && !xfaObject.IsCounted(countId))
            {
                n++;
                n += xfaObject.CountObjects(countId);
            }

            //incorporate xfa stream
            if (xfaStreams != null && xfaStreams.Count > 0)
            {
                for (int i = 0; i < xfaStreams.Count; i++)
                {
                    global::@catch.PdfNamedStream stream = (global::@catch.PdfNamedStream)xfaStreams[i];
                    global::byvalue.PdfStreamObject xfaStream = (global::byvalue.PdfStreamObject)stream.IndirectReference;
                    if (!xfaStream.IsCounted(countId))
                    {
                        n++;
                        n += xfaStream.CountObjects(countId);
                    }
                }
            }

            // Flags this form as counted only after every child has been checked.
            isObjectCounted = true;
            return n;
        }

    }
}
