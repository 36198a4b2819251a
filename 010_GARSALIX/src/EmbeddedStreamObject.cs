/*
 * Writes a raw byte payload as a PDF stream object with an optional /Filter and a /Length. The
 * bytes are encrypted through the document's SecurityManager before they are written.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.PDFFile;
using System.Text;

internal class EmbeddedStreamObject : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
{
	// Standard
	private byte[] streamData = null;				
	private string filter = "";
	// Optional
	private string name = "";
		
	public EmbeddedStreamObject()
	{}

	public byte[] Stream
	{
		get
		{
			return streamData;
		}
		set
		{
			streamData = value;
		}
	}
	public string Filter
	{
		get
		{
			return filter;
		}
		set
		{
			filter = value;
		}
	}
	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}
        
	internal override void WriteObject(Stream b, ref int counter)
	{
		if (isObjectSaved && lastSaveObjectStream == b)
		{
			return;
		}
            
		base.WriteObject(b, ref counter);
            
		StringBuilder sb = new StringBuilder();
		sb.AppendFormat("{0} 0 obj\n<<\n", objectID);
            
		if (filter != "")
		{
			sb.AppendFormat("/Filter {0}\n", filter);
		}

		// Null data still produces a stream object: /Length 0 and an empty body between stream and
		// endstream.
		if (streamData != null)
		{
			sb.AppendFormat("/Length {0}\n", streamData.Length);
		}
		else
		{
			sb.Append("/Length 0\n");
		}
            
		sb.Append(">>\nstream\n");
		writeStringToStream(b, sb.ToString());
            
		if (streamData != null)
		{
			// The arguments are this object's number and generation 0, matching the "0 obj"
			// header, so the payload is encrypted for this object.
			byte[] encryptedBytes = PdfEncryption.EncryptBytes(document.SecurityManager, objectID, 0, streamData);
			b.Write(encryptedBytes, 0, encryptedBytes.Length);
		}
            
		writeStringToStream(b, "\nendstream\nendobj\n");
	}
}
