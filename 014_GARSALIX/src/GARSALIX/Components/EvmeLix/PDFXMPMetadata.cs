using System;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// The document's XMP metadata stream (/Metadata in the catalog). Before saving, the packet is
	/// rebuilt from the document information (UpdateFromDocumentInformation) unless Xml was set by the user.
	/// </summary>
	public class PDFXMPMetadata
	{
		private string xml;

		private bool userSet;

		public PDFXMPMetadata()
		{
		}

		internal PDFXMPMetadata(PDFCosObject metadataStream)
		{
			byte[] data = metadataStream == null ? null : metadataStream.DecodedStream;
			this.xml = data == null ? null : Encoding.UTF8.GetString(data);
		}

		/// <summary>
		/// The XMP packet as text.
		/// </summary>
		public string Xml
		{
			get { return this.xml; }
			set
			{
				this.xml = value;
				this.userSet = true;
			}
		}

		/// <summary>
		/// Rebuilds the packet from the document information, unless the user set Xml.
		/// </summary>
		internal void UpdateFromDocumentInformation(PDFDocument document)
		{
			if (this.userSet || document.DocumentInformation == null)
			{
				return;
			}
			PDFDocumentInformation info = document.DocumentInformation;
			StringBuilder sb = new StringBuilder();
			sb.Append("<?xpacket begin=\"\ufeff\" id=\"W5M0MpCehiHzreSzNTczkc9d\"?>\n");
			sb.Append("<x:xmpmeta xmlns:x=\"adobe:ns:meta/\"><rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\">\n");
			sb.Append("<rdf:Description rdf:about=\"\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\" xmlns:xmp=\"http://ns.adobe.com/xap/1.0/\" xmlns:pdf=\"http://ns.adobe.com/pdf/1.3/\">\n");
			sb.AppendFormat("<dc:title><rdf:Alt><rdf:li xml:lang=\"x-default\">{0}</rdf:li></rdf:Alt></dc:title>\n", SecurityElement.Escape(info.Title ?? ""));
			sb.AppendFormat("<dc:creator><rdf:Seq><rdf:li>{0}</rdf:li></rdf:Seq></dc:creator>\n", SecurityElement.Escape(info.Author ?? ""));
			sb.AppendFormat("<dc:description><rdf:Alt><rdf:li xml:lang=\"x-default\">{0}</rdf:li></rdf:Alt></dc:description>\n", SecurityElement.Escape(info.Subject ?? ""));
			sb.AppendFormat("<pdf:Keywords>{0}</pdf:Keywords><pdf:Producer>{1}</pdf:Producer><xmp:CreatorTool>{2}</xmp:CreatorTool>\n", SecurityElement.Escape(info.Keywords ?? ""), SecurityElement.Escape(info.Producer ?? ""), SecurityElement.Escape(info.Creator ?? ""));
			sb.AppendFormat(CultureInfo.InvariantCulture, "<xmp:ModifyDate>{0:yyyy-MM-dd'T'HH:mm:ss}</xmp:ModifyDate>\n", DateTime.Now);
			sb.Append("</rdf:Description></rdf:RDF></x:xmpmeta>\n<?xpacket end=\"w\"?>");
			this.xml = sb.ToString();
		}

		/// <summary>
		/// The metadata stream object to store in the catalog (uncompressed, as XMP requires).
		/// </summary>
		internal PDFCosObject CreateMetadataStream()
		{
			PDFCosObject stream = new PDFCosObject();
			stream.Dictionary.SetNameValue("/Type", "/Metadata");
			stream.Dictionary.SetNameValue("/Subtype", "/XML");
			stream.Stream = Encoding.UTF8.GetBytes(this.xml ?? "");
			return stream;
		}
	}
}
