using System;
using System.IO;
using System.Text;

	/// <summary>
	/// Represents the character map stream for type0 fonts.
	/// </summary>
  internal class CMapStream : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
  {
    private byte[] m_binData=null;
    private String m_filter ="";
    private String m_name ="";
    private PdfCIDSystemInfo m_CIDSystemInfo = null;

    private int m_WMode = -1;
    private String m_useName = "";
    private PDF_Stream_Access m_useStream = null;


    public CMapStream()
    {}

    /// <summary>
    /// Gets or sets stream data.
    /// </summary>
    public byte[] Stream
    {
      get {return m_binData;}
      set {m_binData = value;}
    }
    /// <summary>
    /// Gets or sets stream data filter.
    /// </summary>
    public String Filter
    {
      get {return m_filter;}
      set {m_filter = value;}
    }
    /// <summary>
    /// Gets or sets the character map name.
    /// </summary>
    public String Name
    {
      get {return m_name;}
      set {m_name = value;}
    }
    /// <summary>
    /// Gets or sets the character map system info.
    /// </summary>
    public PdfCIDSystemInfo CIDSystemInfo
    {
      get {return m_CIDSystemInfo;}
      set {m_CIDSystemInfo = value;}
    }
    /// <summary>
    /// Gets or sets the writing mode of char map.
    /// </summary>
    public int WMode
    {
      get {return m_WMode;}
      set {m_WMode = value;}
    }
    /// <summary>
    /// Gets or sets the character map name to be used.
    /// </summary>
    public String UseCMapName
    {
      get {return m_useName;}
      set {m_useName = value;}
    }
    /// <summary>
    /// Gets or sets the sub stream to be used for character map.
    /// </summary>
    public PDF_Stream_Access UseCMapStream
    {
      get {return m_useStream;}
      set {m_useStream = value;}
    }

    /// <summary>
    /// Writes a character map stream. The system info and the used character map stream are saved
    /// first, so the references written below point to objects already in the output.
    /// </summary>
    internal override void Save(Stream stream, ref int length)
    {
      if(isObjectSaved && lastSaveObjectStream == stream)
        return;

      // Each referenced object gets this document before it is saved, so it uses the same security
      // manager and output.
      if(m_CIDSystemInfo != null)
      {
        m_CIDSystemInfo.Document = document;
        m_CIDSystemInfo.Save (stream, ref length);
      }

      if(m_useStream != null)
      {
        m_useStream.Document = document;
        m_useStream.Save (stream, ref length);
      }

      //save mother object
      base.Save (stream, ref length);

      StringBuilder sb = new StringBuilder(); 

      sb.AppendFormat("{0} 0 obj\n<<\n/Type /CMap\n",objectID);
      if(m_name != "")
      {
        sb.AppendFormat("/CMapName {0}\n",m_name);
      }
      if(m_CIDSystemInfo != null)
      {
        sb.AppendFormat("/CIDSystemInfo {0} 0 R\n",m_CIDSystemInfo.ObjectID);
      }
      // -1 means no writing mode was set, and then /WMode is omitted.
      if(m_WMode != -1)
      {
        sb.AppendFormat("/WMode {0}\n",m_WMode);
      }
      // A used character map can be given by name or as a stream reference. Each is written when
      // set.
      if(m_useName != "")
      {
        sb.AppendFormat("/UseCMap {0}\n",m_useName);
      }
      if(m_useStream != null)
      {
        sb.AppendFormat("/UseCMap {0} 0 R\n",m_useStream.ObjectID);
      }
      if(m_filter != "")
      {
        sb.AppendFormat("/Filter {0}\n",m_filter);
      }
      // /Length appears only when there is data. Without data, the stream body is empty.
      if(m_binData != null)
      {
        sb.AppendFormat("/Length {0}\n",m_binData.Length);
      }

      sb.Append(">>\nstream\n");

      //write object to stream
      writeStringToStream(stream,sb.ToString());

	    if(m_binData != null)
	    {
        // The data is passed through the security manager with this object's number and generation
        // 0 before it is written.
        byte[] decVal = OP_String_Access.ReCheckValue(document.SecurityManager, objectID, 0 , m_binData);
	  	  stream.Write(decVal,0,decVal.Length);
	    }
      
      writeStringToStream(stream,"\nendstream\nendobj\n");          
    }

    /// <summary>
    /// Walks the same two children that Save may write, then the base data.
    /// </summary>
    internal override void WriteReferences(Stream stream)
    {
      if(m_CIDSystemInfo != null)
      {
        m_CIDSystemInfo.WriteReferences(stream);
      }
      if(m_useStream != null)
      {
        m_useStream.WriteReferences(stream);
      }

      //save mother object data
      base.WriteReferences (stream);
    }

    /// <summary>
    /// Each child not yet counted under this id adds 1 plus its own nested count. For example, new
    /// system info that adds 0 plus a new used stream that adds 1 gives (1+0)+(1+1) = 3.
    /// </summary>
    internal override int GetObjectsCount(Guid id)
    {
      base.GetObjectsCount (id);

      int sum = 0;
      if(m_CIDSystemInfo != null && !m_CIDSystemInfo.IsObjectCounted(id))
      {
        sum++;
        sum += m_CIDSystemInfo.GetObjectsCount(id);
      }
      if(m_useStream != null && !m_useStream.IsObjectCounted(id))
      {
        sum++;
        sum += m_useStream.GetObjectsCount(id);
      }

      // Marks this map as counted so that a map shared by several fonts is counted once per id.
      isObjectCounted = true;

      return sum;
    }

  }
