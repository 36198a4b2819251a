/*
 * Writes a font file as a PDF stream object, in two ways. The first path writes through the
 * pdf4net_symbol00003 override. The second path, SaveObject, also reports the written byte count
 * to the document. Both build the same dictionary: each optional key is written only when its
 * field is set. The raw bytes are passed through a security-manager routine before writing, and
 * the /Length entry is taken from that result.
 */
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;
using System.IO;
using System.Text;
namespace pdf4net_symbol00003
{
	internal class PDFFontFileStream : PDFImportedObject
	{
		public PDFFontFileStream()
		{
		}

        /// <summary>
        /// BaseVersion is not read by either writer here.
        /// </summary>
        private int m_iBaseVersion = 1;

        public int BaseVersion
        {
            get { return this.m_iBaseVersion; }
            set { this.m_iBaseVersion = value; }
        }

        private string m_sSubType = "";

        public string SubType
        {
            get { return this.m_sSubType; }
            set { this.m_sSubType = value; }
        }

        private string m_sFilter = "";

        public string Filter
        {
            get { return this.m_sFilter; }
            set { this.m_sFilter = value; }
        }

        /// <summary>
        /// -1 means the entry is absent. Length1, Length2 and Length3 are each written only when
        /// not -1.
        /// </summary>
        private int m_iLength1 = -1;

        public int Length1
        {
            get { return this.m_iLength1; }
            set { this.m_iLength1 = value; }
        }

        private int m_iLength2 = -1;

        public int Length2
        {
            get { return this.m_iLength2; }
            set { this.m_iLength2 = value; }
        }

        private int m_iLength3 = -1;

        public int Length3
        {
            get { return this.m_iLength3; }
            set { this.m_iLength3 = value; }
        }

        /// <summary>
        /// Stream content before the security-manager pass. When null, the object gets an empty
        /// stream and no /Length key.
        /// </summary>
        private byte[] myDecodedStream = null;

        public byte[] DecodedStream
        {
            get { return this.myDecodedStream; }
            set { this.myDecodedStream = value; }
        }

		internal override void pdf4net_symbol00003(Stream stream, ref int objectNumber)
		{
			// Skips writing when this object was already saved to the same stream, so a shared
			// font is not written twice.
			if (isObjectSaved && lastSaveObjectStream == stream)
			{
				return;
			}
			base.pdf4net_symbol00003(stream, ref objectNumber);
			byte[] data = myDecodedStream;
			if (data != null)
			{
				// The routine receives the object ID with generation 0. Its result may differ in
				// length from the input, which is why /Length below uses data.Length.
				data = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(document.SecurityManager, (int)objectID, 0, data);
			}
			StringBuilder sb = new StringBuilder();
			int length3 = Length3;
			// With an unfiltered stream and all three lengths set, Length3 is recomputed from the
			// decoded size. For example, 1000 bytes with Length1 600 and Length2 300 gives Length3
			// 100.
			if (Length1 != -1 && Length2 != -1 && Length3 != -1 && m_sFilter == "")
			{
				length3 = myDecodedStream.Length - Length1 - Length2;
			}
			sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
			if (Length1 != -1)
			{
				sb.AppendFormat("/Length1 {0}\n", Length1);
			}
			if (Length2 != -1)
			{
				sb.AppendFormat("/Length2 {0}\n", Length2);
			}
			if (length3 != -1)
			{
				sb.AppendFormat("/Length3 {0}\n", length3);
			}
			if (m_sSubType != "")
			{
				sb.AppendFormat("/Subtype {0}\n", m_sSubType);
			}
			if (m_sFilter != "")
			{
				sb.AppendFormat("/Filter {0}\n", m_sFilter);
			}
			if (data != null)
			{
				// /Length comes after the other keys and counts the bytes actually written between
				// "stream" and "endstream".
				sb.AppendFormat("/Length {0}\n", data.Length);
			}
			sb.Append(">>\nstream\n");
			writeStringToStream(stream, sb.ToString());
			if (data != null)
			{
				stream.Write(data, 0, data.Length);
			}
			writeStringToStream(stream, "\nendstream\nendobj\n");
		}

		internal override void pdf4net_symbol00004(Stream stream)
		{
			base.pdf4net_symbol00004(stream);
		}

		/// <summary>
		/// Same output as the pdf4net_symbol00003 override. The saved-check is keyed by the
		/// document's value instead of the stream, and the written size is reported to the
		/// document.
		/// </summary>
		protected internal override void SaveObject(PDFDocument doc, Stream pdfStream)
		{
			if (IsSaved(doc.pdf4net_symbol00001()))
			{
				return;
			}
			base.SaveObject(doc, pdfStream);
			byte[] data = myDecodedStream;
			if (data != null)
			{
				data = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(doc.SecurityManager, (int)objectID, 0, data);
			}
			StringBuilder sb = new StringBuilder();
			int length3 = Length3;
			if (Length1 != -1 && Length2 != -1 && Length3 != -1 && m_sFilter == "")
			{
				length3 = myDecodedStream.Length - Length1 - Length2;
			}
			sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
			if (Length1 != -1)
			{
				sb.AppendFormat("/Length1 {0}\n", Length1);
			}
			if (Length2 != -1)
			{
				sb.AppendFormat("/Length2 {0}\n", Length2);
			}
			if (length3 != -1)
			{
				sb.AppendFormat("/Length3 {0}\n", length3);
			}
			if (m_sSubType != "")
			{
				sb.AppendFormat("/Subtype {0}\n", m_sSubType);
			}
			if (m_sFilter != "")
			{
				sb.AppendFormat("/Filter {0}\n", m_sFilter);
			}
			if (data != null)
			{
				sb.AppendFormat("/Length {0}\n", data.Length);
			}
			sb.Append(">>\nstream\n");
			// The size from start to end covers the whole object, from header to endobj, and is
			// passed to the document together with objectID.
			long start = pdfStream.Position;
			WriteObjectToStream(pdfStream, sb);
			if (data != null)
			{
				pdfStream.Write(data, 0, data.Length);
			}
			WriteObjectToStream(pdfStream, "\nendstream\nendobj\n");
			long end = pdfStream.Position;
			doc.pdf4net_symbol00001(objectID, end - start);
		}
	}

}
