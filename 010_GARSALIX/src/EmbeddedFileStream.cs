using System;
using System.IO;
using System.Text;

	/// <summary>
	/// Represents the embedded file stream
	/// </summary>
  internal class EmbeddedFileStream : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
	{
    private byte[] m_binData=null;
    private String m_filter ="";
    private int m_DL = -1;
    private String m_subtype = "";


		public EmbeddedFileStream()
		{
			
		}

    /// <summary>
    /// Gets or sets the stream data
    /// </summary>
    public byte[] Stream
    {
      get {return m_binData;}
      set {m_binData = value;}
    }
    /// <summary>
    /// Gets or sets filter for stream compression
    /// </summary>
    public String Filter
    {
      get {return m_filter;}
      set {m_filter = value;}
    }
    /// <summary>
    /// Gets or sets the non-compressed length
    /// </summary>
    public int DecodedLength
    {
      get {return m_DL;}
      set {m_DL = value;}
    }
    /// <summary>
    /// Gets or sets the supported mime type
    /// </summary>
    public String Subtype
    {
      get {return m_subtype;}
      set {m_subtype = value;}
    }

    /// <summary>
    /// Writes one embedded file stream object. Optional keys are omitted when they still hold their
    /// defaults ("" or -1).
    /// </summary>
    internal override void Save(Stream stream, ref int length)
    {
      if(isObjectSaved && lastSaveObjectStream == stream)
        return;

      //save mother object
      base.Save (stream, ref length);

      StringBuilder sb = new StringBuilder(); 

      sb.AppendFormat("{0} 0 obj\n<</Type /EmbeddedFile\n",objectID);
      if(m_subtype != "")
      {
        sb.AppendFormat("/Subtype {0}\n",m_subtype);
      }
      if(m_filter != "")
      {
        sb.AppendFormat("/Filter {0}\n",m_filter);
      }
      // /Length is the byte count of the stored data, and null data gives /Length 0 with an empty
      // stream body.
      if(m_binData != null)
      {
        sb.AppendFormat("/Length {0}\n",m_binData.Length);
      }
      else
      {
        sb.Append("/Length 0\n");
      }
      // -1 means the decoded length is unknown, and then /DL is left out.
      if(m_DL != -1)
      {
        sb.AppendFormat("/DL {0}\n",m_DL);
      }

      sb.Append(">>\nstream\n");

      //write object to stream
      writeStringToStream(stream,sb.ToString());

	    if(m_binData != null)
	    {
         // The stored bytes pass through the document's security manager, using this object's
         // number and generation 0, before they are written.
         byte[] decVal = OP_String_Access.ReCheckValue(document.SecurityManager, objectID, 0 , m_binData);
		  	  stream.Write(decVal,0,decVal.Length);
	    }
      
      //finish stream  
      writeStringToStream(stream,"\nendstream\nendobj\n");

    }
	}
