/*
 * Holds an imported interactive form dictionary and writes it back out: fields, calculation order,
 * default resources, default appearance, quadding and XFA data. The XFA data comes either as one
 * stream or as a list of name/stream packets. pdf4net_symbol00003 writes the fields, resources and
 * XFA objects first, then the form dictionary that refers to them by object number.
 * pdf4net_symbol00004 walks the same children, and pdf4net_symbol00005 counts the objects a save
 * adds. GetXfaContent and DumpXfaPackets read the XFA bytes back as UTF-8 text, and DumpXfaPackets
 * also writes that text to files.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace pdf4net_symbol000041
{
    internal class ImportedAcroForm : PDFImportedObject
    {
        /// <summary>
        /// Entries of Fields and CalculationOrder are cast to pdf4net_symbol000021 wherever they
        /// are used, so every item must be of that type.
        /// </summary>
        private ArrayList fields = null;
        private string name = "";
        /// <summary>
        /// -1 marks the value as unset, and for quadding it means no /Q entry is written.
        /// </summary>
        private int formFlags = -1;
        private ArrayList calculationOrder = null;
        private global::pdf4net_symbol00004.pdf4net_symbol000041 defaultResources = null;
        private string defaultAppearance = "";
        private int quadding = -1;
        private global::pdf4net_symbol00001.pdf4net_symbol00005 xfaStream = null;
        /// <summary>
        /// Each item is cast to pdf4net_symbol00006.pdf4net_symbol00005 and supplies both a packet
        /// name and a data stream.
        /// </summary>
        private ArrayList xfaPackets = null;
        internal void DumpXfaPackets()
        {
            // One timestamp, to the second, is shared by every file of this call so they sort
            // together, and a second call within the same second overwrites them.
            string datastring = DateTime.Now.ToString("yyyyMMddHHmmss");
            string allxfacontent = "";
            if (xfaPackets != null)
            {
                for (int i = 0; i < xfaPackets.Count; i++)
                {
                    global::pdf4net_symbol00006.pdf4net_symbol00005 dataownpair = (global::pdf4net_symbol00006.pdf4net_symbol00005)xfaPackets[i];
                    global::pdf4net_symbol00001.pdf4net_symbol00005 data = (global::pdf4net_symbol00001.pdf4net_symbol00005)dataownpair.pdf4net_symbol00001();
                    byte[] des = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(data.pdf4net_symbol00001(), data.pdf4net_symbol00001());
                    string xfadata = Encoding.UTF8.GetString(des);
                    allxfacontent += xfadata;
                    // Colons become underscores and angle brackets and slashes are removed, so
                    // "a:b<c>" becomes "a_bc".
                    string xfaname = dataownpair.pdf4net_symbol00001().Replace(":", "_");
                    xfaname = xfaname.Replace("<", "");
                    xfaname = xfaname.Replace(">", "");
                    xfaname = xfaname.Replace("/", "");
                    xfaname = xfaname.Replace("\\", "");
                    // Files go into an xfa folder under the current directory, which must already
                    // exist, and each is named timestamp.xfa.index.name.xml.
                    StreamWriter swxfadata = new StreamWriter("xfa\\" + datastring + ".xfa." + i + "." + xfaname + ".xml", false, Encoding.UTF8);
                    swxfadata.Write(xfadata);
                    swxfadata.Flush();
                    swxfadata.Close();
                }
                // The combined file holds every packet's text concatenated in list order, and
                // nothing at all is written when xfaPackets is null.
                StreamWriter swxfaall = new StreamWriter("xfa\\" + datastring + ".xfacontent.xml", false, Encoding.UTF8);
                swxfaall.Write(allxfacontent);
                swxfaall.Flush();
                swxfaall.Close();
            }
        }

        internal string GetXfaContent()
        {
            string ret = "";
            // Packets take precedence: a non-null list makes the single stream be ignored, even an
            // empty list, which then yields "". With neither set, the result is also "".
            if (xfaPackets != null)
            {
                for (int i = 0; i < xfaPackets.Count; i++)
                {
                    global::pdf4net_symbol00006.pdf4net_symbol00005 dataownpair = (global::pdf4net_symbol00006.pdf4net_symbol00005)xfaPackets[i];
                    global::pdf4net_symbol00001.pdf4net_symbol00005 data = (global::pdf4net_symbol00001.pdf4net_symbol00005)dataownpair.pdf4net_symbol00001();
                    byte[] des = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(data.pdf4net_symbol00001(), data.pdf4net_symbol00001());
                    string xfadata = Encoding.UTF8.GetString(des);
                    ret += xfadata;
                }
            }
            else
              if (xfaStream != null)
            {
                byte[] des = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(xfaStream.pdf4net_symbol00001(), xfaStream.pdf4net_symbol00001());
                string xfadata = Encoding.UTF8.GetString(des);
                ret += xfadata;
            }

            return ret;
        }

        internal override void pdf4net_symbol00003(Stream stream, ref int offset)
        {
            // Returns when this object was already written to this same stream, so the form and
            // its children are not emitted twice there; a different stream gets a full write.
            if (isObjectSaved && lastSaveObjectStream == stream)
                return;
            if (fields != null)
            {
                // Fields are written in list order, and /Fields below refers to them in that same
                // order.
                for (int i = 0; i < fields.Count; i++)
                {
                    global::pdf4net_symbol00005.pdf4net_symbol000021 field = (global::pdf4net_symbol00005.pdf4net_symbol000021)fields[i];
                    field.pdf4net_symbol00006(document);
                    field.pdf4net_symbol00003(stream, ref offset);
                    field.pdf4net_symbol00006(null);
                }
            }
            if (defaultResources != null)
            {
                defaultResources.pdf4net_symbol00006(document);
                defaultResources.pdf4net_symbol00003(stream, ref offset);
                defaultResources.pdf4net_symbol00006(null);
            }
            if (xfaStream != null)
            {
                xfaStream.pdf4net_symbol00006(document);
                xfaStream.pdf4net_symbol00003(stream, ref offset);
                xfaStream.pdf4net_symbol00006(null);
            }
            if (xfaPackets != null && xfaPackets.Count > 0)
            {
                for (int i = 0; i < xfaPackets.Count; i++)
                {
                    global::pdf4net_symbol00006.pdf4net_symbol00005 anndata = (global::pdf4net_symbol00006.pdf4net_symbol00005)xfaPackets[i];
                    global::pdf4net_symbol00001.pdf4net_symbol00005 data = (global::pdf4net_symbol00001.pdf4net_symbol00005)anndata.pdf4net_symbol00001();
                    data.pdf4net_symbol00006(document);
                    data.pdf4net_symbol00003(stream, ref offset);
                    data.pdf4net_symbol00006(null);
                }
            }
            // The base writer runs only after every child has been written, and the dictionary
            // itself is built afterwards.
            base.pdf4net_symbol00003(stream, ref offset);
            StringBuilder sb = new StringBuilder();
            // Packet names and the default appearance are turned into Windows-1252 bytes before
            // going through fbl.
            Encoding enc = Encoding.GetEncoding("windows-1252");
            sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
            if (fields != null)
            {
                sb.Append("/Fields [");
                for (int i = 0; i < fields.Count; i++)
                {
                    global::pdf4net_symbol00005.pdf4net_symbol000021 field = (global::pdf4net_symbol00005.pdf4net_symbol000021)fields[i];
                    // Each entry is an indirect reference, so object 12 becomes "12 0 R ", and the
                    // trailing space separates entries.
                    sb.AppendFormat("{0} 0 R ", field.pdf4net_symbol00001());
                }
                sb.Append("]\n");
            }
            if (calculationOrder != null)
            {
                // Calculation order entries are referenced here but not written by this method.
                sb.Append("/CO [");
                for (int i = 0; i < calculationOrder.Count; i++)
                {
                    global::pdf4net_symbol00005.pdf4net_symbol000021 field = (global::pdf4net_symbol00005.pdf4net_symbol000021)calculationOrder[i];
                    sb.AppendFormat("{0} 0 R ", field.pdf4net_symbol00001());
                }
                sb.Append("]\n");
            }
            if (defaultResources != null)
            {
                sb.AppendFormat("/DR {0} 0 R\n", defaultResources.pdf4net_symbol00001());
            }
            if (xfaStream != null)
            {
                sb.AppendFormat("/XFA {0} 0 R\n", xfaStream.pdf4net_symbol00001());
            }
            // The packet form writes /XFA as alternating entries, each name passed through fbl
            // with this object's ID and then followed by a reference such as "15 0 R".
            if (xfaPackets != null && xfaPackets.Count > 0)
            {
                string bnwd = "";
                sb.Append("/XFA [");
                for (int i = 0; i < xfaPackets.Count; i++)
                {
                    global::pdf4net_symbol00006.pdf4net_symbol00005 anndata = (global::pdf4net_symbol00006.pdf4net_symbol00005)xfaPackets[i];
                    global::pdf4net_symbol00001.pdf4net_symbol00005 data = (global::pdf4net_symbol00001.pdf4net_symbol00005)anndata.pdf4net_symbol00001();
                    bnwd = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, enc.GetBytes(anndata.pdf4net_symbol00001()));
                    sb.AppendFormat("{0} {1} 0 R ", bnwd, data.pdf4net_symbol00001());
                }
                sb.Append("]\n");
            }
            // /DA is emitted only when the default appearance is non-empty.
            if (defaultAppearance != "")
            {
                string us = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(document.SecurityManager, (int)objectID, 0, enc.GetBytes(defaultAppearance));
                sb.AppendFormat("/DA {0}\n", us);
            }
            if (quadding != -1)
            {
                sb.AppendFormat("/Q {0}\n", quadding);
            }
            sb.Append(">>\nendobj\n");
            writeStringToStream(stream, sb.ToString());

        }

        internal override void pdf4net_symbol00004(Stream stream)
        {
            // Visits the same children as the writer and in the same order (fields, resources, XFA
            // stream, packet data), then calls the base version.
            if (fields != null)
            {
                for (int i = 0; i < fields.Count; i++)
                {
                    global::pdf4net_symbol00005.pdf4net_symbol000021 field = (global::pdf4net_symbol00005.pdf4net_symbol000021)fields[i];
                    field.pdf4net_symbol00004(stream);
                }
            }
            if (defaultResources != null)
            {
                defaultResources.pdf4net_symbol00004(stream);
            }
            if (xfaStream != null)
            {
                xfaStream.pdf4net_symbol00004(stream);
            }
            if (xfaPackets != null && xfaPackets.Count > 0)
            {
                for (int i = 0; i < xfaPackets.Count; i++)
                {
                    global::pdf4net_symbol00006.pdf4net_symbol00005 anndata = (global::pdf4net_symbol00006.pdf4net_symbol00005)xfaPackets[i];
                    global::pdf4net_symbol00001.pdf4net_symbol00005 data = (global::pdf4net_symbol00001.pdf4net_symbol00005)anndata.pdf4net_symbol00001();
                    data.pdf4net_symbol00004(stream);
                }
            }
            base.pdf4net_symbol00004(stream);
        }

        /// <summary>
        /// Counts the objects this form will add for this save: each field is counted once, with
        /// its own subtree, when it has not yet been counted for this saveId. Children
        /// already counted for the saveId are skipped, so shared objects are not counted twice.
        /// </summary>
        internal override int pdf4net_symbol00005(Guid saveId)
        {
            base.pdf4net_symbol00005(saveId);

            int n = 0;
            if (fields != null)
            {
                for (int i = 0; i < fields.Count; i++)
                {
                    global::pdf4net_symbol00005.pdf4net_symbol000021 fld =
                        (global::pdf4net_symbol00005.pdf4net_symbol000021)fields[i];
                    // A child adds 1 for itself plus whatever its own pdf4net_symbol00005 returns.
                    // For example, a new field with 3 objects below it and a second field that eph
                    // already reports give n = 4.
                    if (!fld.eph(saveId))
                    {
                        n += 1;
                        n += fld.pdf4net_symbol00005(saveId);
                    }
                }
            }
            if (defaultResources != null && !defaultResources.eph(saveId))
            {
                n += 1;
                n += defaultResources.pdf4net_symbol00005(saveId);
            }
            if (xfaStream != null && !xfaStream.eph(saveId))
            {
                n += 1;
                n += xfaStream.pdf4net_symbol00005(saveId);
            }
            if (xfaPackets != null && xfaPackets.Count > 0)
            {
                for (int i = 0; i < xfaPackets.Count; i++)
                {
                    global::pdf4net_symbol00006.pdf4net_symbol00005 anndata = (global::pdf4net_symbol00006.pdf4net_symbol00005)xfaPackets[i];
                    // Only packet data streams are counted, because packet names are written as
                    // strings inside the dictionary.
                    global::pdf4net_symbol00001.pdf4net_symbol00005 data = (global::pdf4net_symbol00001.pdf4net_symbol00005)anndata.pdf4net_symbol00001();
                    if (!data.eph(saveId))
                    {
                        n += 1;
                        n += data.pdf4net_symbol00005(saveId);
                    }
                }
            }
            // The form is flagged as counted only after all its children have been visited.
            this.isObjectCounted = true;
            return n;
        }

        public ImportedAcroForm()
        {
        }

        /// <summary>
        /// The properties set the fields directly with no checks, and a null list simply leaves its
        /// entry out on write.
        /// </summary>
        public ArrayList Fields { get { return fields; } set { fields = value; } }
        public string Name { get { return name; } set { name = value; } }
        public int FormFlags { get { return formFlags; } set { formFlags = value; } }
        public ArrayList CalculationOrder { get { return calculationOrder; } set { calculationOrder = value; } }
        public global::pdf4net_symbol00004.pdf4net_symbol000041 DefaultResources { get { return defaultResources; } set { defaultResources = value; } }
        public string DefaultAppearance { get { return defaultAppearance; } set { defaultAppearance = value; } }
        public int Quadding { get { return quadding; } set { quadding = value; } }
        public global::pdf4net_symbol00001.pdf4net_symbol00005 XfaStream { get { return xfaStream; } set { xfaStream = value; } }
        public ArrayList XfaPackets { get { return xfaPackets; } set { xfaPackets = value; } }
    }
}
