/*
 * Writes a font style dictionary whose only entry is /Panose, built from a raw byte array.
 */
using GARSALIX.Components.PDF4NET.PDFFile;

namespace @class {
    internal class FontStyleDictionary : PDFImportedObject {
        private byte[]			panose			= null;

        public FontStyleDictionary(){
        }

        public byte[] Panose{
            get{return panose;}
            set{panose=value;}
        }

        internal override void @break(System.IO.Stream stream, ref int offset){
            if (isObjectSaved && lastSaveObjectStream == stream) return;

            base.@break(stream,ref offset);

            System.Text.StringBuilder sb=new System.Text.StringBuilder();
            sb.AppendFormat("{0} 0 obj\n<<\n",objectID);

            // Only null leaves /Panose out, so an empty array is still written. The bytes go to
            // bgn as they are, with no ASCII conversion, together with the security manager and
            // this object's ID.
            if(panose!=null){
                string sbtmp = global::@abstract.@do.bgn(document.SecurityManager, objectID, 0, panose);
                sb.AppendFormat("/Panose {0}\n",sbtmp);
            }
            sb.Append(">>\nendobj\n");

            writeStringToStream(stream,sb.ToString());
        }
    }
}
