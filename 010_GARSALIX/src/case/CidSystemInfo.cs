/*
 * Writes a CIDSystemInfo dictionary for an imported font. /Registry and /Ordering are written as
 * text values passed through bgn, and /Supplement as an integer. There are no child objects, so
 * @break only checks the saved guard, calls the base class and writes its own text.
 */
using GARSALIX.Components.PDF4NET.PDFFile;

namespace @case
{
    internal class CidSystemInfo : PDFImportedObject
    {
        private string registry = "";
        private string ordering = "";
        /// <summary>
        /// A value of -1 leaves /Supplement out. 0 is a real value and is written.
        /// </summary>
        private int supplement = -1;

        public CidSystemInfo()
        {
        }

        #region Properties
        public string Registry
        {
            get { return registry; }
            set { registry = value; }
        }

        public string Ordering
        {
            get { return ordering; }
            set { ordering = value; }
        }

        public int Supplement
        {
            get { return supplement; }
            set { supplement = value; }
        }
        #endregion

        internal override void @break(System.IO.Stream stream, ref int offset)
        {
            // Skips the write when this object is already flagged as saved to this same stream.
            if (isObjectSaved && lastSaveObjectStream == stream) return;

            base.@break(stream, ref offset);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
            string sbtmp;
            if (registry != "")
            {
                // Registry and ordering are converted with ASCII encoding and passed to bgn with
                // the security manager and this object's ID. An empty string leaves the key out.
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(registry));
                sb.AppendFormat("/Registry {0}\n", sbtmp);
            }
            if (ordering != "")
            {
                sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, System.Text.Encoding.ASCII.GetBytes(ordering));
                sb.AppendFormat("/Ordering {0}\n", sbtmp);
            }
            if (supplement != -1)
            {
                sb.AppendFormat("/Supplement {0}\n", supplement);
            }
            sb.Append(">>\nendobj\n");

            writeStringToStream(stream, sb.ToString());
        }
    }
}
