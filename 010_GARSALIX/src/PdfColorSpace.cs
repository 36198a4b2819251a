/*
 * Serializes a PDF color space either as a bare name object or as an array whose operands depend
 * on Type. Save builds the array text in a StringBuilder. Any child that becomes its own object
 * (base space, ICC profile, lookup stream, tint function) is saved into the stream first and
 * referenced by number, while device-family bases are written inline by name. WriteReferences and
 * GetObjectsCount walk the separately saved children for each kind, recursing into each one and
 * counting it once per id.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

using GARSALIX.Components.PDF4NET.PDFFile;

  internal class PdfColorSpace : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
	{
		public PdfColorSpace()
		{
		}

    /// <summary>
    /// Gets or sets the color space type
    /// </summary>
    public String Type
    {
      get {return m_kind;}
      set {m_kind = value;}
    }

    public String Name
    {
      get { return m_name;}
      set { m_name = value;}
    }
    /// <summary>
    /// Raw text written verbatim by Save. It is the sole operand for the /Cal*, /Lab and /Pattern
    /// kinds when no base is set, and the first operand for /Separation and /DeviceN. An empty
    /// value sends the device kinds and /Pattern down the bare-name path.
    /// </summary>
    public String VariableData
    {
      get {return m_data;}
      set {m_data = value;}
    }

    /// <summary>
    /// Gets or sets the base color space for indexed color space
    /// </summary>
    public PdfColorSpace BaseColorSpace
    {
      get {return m_baseCS;}
      set {m_baseCS = value;}
    }
    /// <summary>
    /// Gets or sets the indexed color space table maximum index value 
    /// </summary>
    public int IndexedHiVal
    {
      // Written unconditionally for /Indexed, so the default -1 appears in the output unless a
      // value is set.
      get {return m_indexed_hival;}
      set {m_indexed_hival = value;}
    }
    /// <summary>
    /// Gets or sets the indexed color space lookup stream
    /// </summary>
    public PDF_Stream_Access IndexedLookupStream
    {
      get {return m_indexedLookupStream;}
      set {m_indexedLookupStream = value;}
    }
    /// <summary>
    /// Gets or sets the indexed color space lookup table(if indexed table data is part of file)
    /// </summary>
    public byte[] IndexedLookupTable
    {
      get {return m_indexedLookupTable;}
      set {m_indexedLookupTable = value;}
    }

    /// <summary>
    /// Gets or sets the color space tint transform(for separation and DeviceN)
    /// </summary>
    public PdfFunction TintTransform
    {
      get {return m_tintTransform;}
      set {m_tintTransform = value;}
    }


    /// <summary>
    /// Gets or sets the ICC based color space stream
    /// </summary>
    public PdfIccStream ICCBasedStream
    {
      get {return m_icc_profile;}
      set {m_icc_profile = value;}
    }
    /// <summary>
    /// Gets or sets the DeviceN color space attributes
    /// </summary>
    public Hashtable DeviceNAtributes
    {
      get {return m_attributes;}
      set {m_attributes = value;}
    }


    /// <summary>
    /// Empty strings, -1 and null are the unset defaults that the save and count methods test
    /// against.
    /// </summary>
    private String m_kind = "";
    private String m_name = "";
    private String m_data = "";
    private PdfColorSpace m_baseCS = null;
    private int m_indexed_hival = -1;
    private PDF_Stream_Access m_indexedLookupStream = null;
    private byte[] m_indexedLookupTable = null;
    private PdfFunction m_tintTransform = null;
    private PdfIccStream m_icc_profile = null;
    private Hashtable m_attributes = null;

  
    /// <summary>
    /// Children are written into the stream before this object's own text, and the array reads each
    /// child's ObjectID after that child's Save has run.
    /// </summary>
    internal override void Save(Stream stream, ref int length)
    {
      if(isObjectSaved && lastSaveObjectStream == stream)
        return;

      StringBuilder sb = new StringBuilder(); 


      // Device spaces, and a pattern without extra data, need no array and are written as a bare
      // name object. This header takes its number from length as it stands before base.Save is
      // called.
      if((m_kind == "/DeviceGray" || m_kind == "/DeviceRGB" || m_kind == "/DeviceCMYK" || m_kind == "/Pattern") && m_data == "")
      {
        sb.AppendFormat("{0} 0 obj\n{1}\nendobj\n",length,m_kind);
        base.Save (stream, ref length);

        writeStringToStream(stream,sb.ToString());

        return;
      }

      // The array is opened without its object number, and objectID is inserted in front after
      // base.Save. An Indexed space numbered 12 therefore begins "12 0 obj\n[/Indexed ".
      sb.AppendFormat(" 0 obj\n[{0} ",m_kind);


      // When a base is set, it is saved as its own object and referenced. Otherwise VariableData
      // is written verbatim; for /Pattern it is not empty here, because the empty case returned
      // above.
      if(m_kind == "/CalGray" || m_kind == "/CalRGB" || m_kind == "/Lab" || m_kind == "/Pattern")
      {
        if(m_baseCS != null)
        {
          m_baseCS.Document = document;
          m_baseCS.Save (stream, ref length);
          sb.AppendFormat("{0} 0 R ",m_baseCS.ObjectID);
        }
        else
          sb.AppendFormat("{0}",m_data);
      }

      // The profile is dereferenced without a null check, so ICCBasedStream must be set before a
      // /ICCBased space is saved, counted or has its references written.
      if(m_kind == "/ICCBased")
      {
        m_icc_profile.Document = document;
        m_icc_profile.Save (stream, ref length);
        sb.AppendFormat("{0} 0 R",m_icc_profile.ObjectID);
		
      }

      // Operands follow the Indexed array order: base space, highest index, then lookup data. A
      // device-family base is written by name; any other base is saved first and referenced as "N
      // 0 R".
      if(m_kind == "/Indexed")
      {
        if(m_baseCS != null)
        {
          if(m_baseCS.Type == "/DeviceGray" || m_baseCS.Type == "/DeviceRGB" || m_baseCS.Type == "/DeviceCMYK")
          {
            sb.AppendFormat("{0} ",m_baseCS.Type);
          }
          else
          {
            m_baseCS.Document = document;
            m_baseCS.Save (stream, ref length);
            sb.AppendFormat("{0} 0 R ",m_baseCS.ObjectID);
          }
        }

        sb.AppendFormat("{0} ",m_indexed_hival);

        if(m_indexedLookupTable != null)
        {
          // The table bytes are turned into string form through the document's security manager
          // for this object, and a line break is added after every "<" so the data starts on its
          // own line.
          string encval = OP_String_Access.CheckValue(document.SecurityManager,objectID,0,m_indexedLookupTable);
          encval = encval.Replace("<","<\r\n");
          sb.AppendFormat("{0}",encval);
        }

        if(m_indexedLookupStream != null)
        {
          m_indexedLookupStream.Document = document;
          m_indexedLookupStream.Save (stream, ref length);
          sb.AppendFormat("{0} 0 R",m_indexedLookupStream.ObjectID);
        }
      }

      // Separation and DeviceN share one layout: VariableData first, then the alternate space
      // (inline by name for device families, otherwise saved and referenced), then the tint
      // function saved as its own object.
      if(m_kind == "/Separation")
      {
        sb.AppendFormat("{0} ",m_data);

        if(m_baseCS != null)
        {
          if(m_baseCS.Type == "/DeviceGray" || m_baseCS.Type == "/DeviceRGB" || m_baseCS.Type == "/DeviceCMYK")
          {
            sb.AppendFormat("{0} ",m_baseCS.Type);
          }
          else
          {
            m_baseCS.Document = document;
            m_baseCS.Save (stream, ref length);
            sb.AppendFormat("{0} 0 R ",m_baseCS.ObjectID);
          }
        }

        if(m_tintTransform != null)
        {
          m_tintTransform.Document = document;
          m_tintTransform.Save (stream, ref length);
          sb.AppendFormat("{0} 0 R",m_tintTransform.ObjectID);
        }

      }

      if(m_kind == "/DeviceN")
      {
        sb.AppendFormat("{0} ",m_data);


        if(m_baseCS != null)
        {
          if(m_baseCS.Type == "/DeviceGray" || m_baseCS.Type == "/DeviceRGB" || m_baseCS.Type == "/DeviceCMYK")
          {
            sb.AppendFormat("{0} ",m_baseCS.Type);
          }
          else
          {
            m_baseCS.Document = document;
            m_baseCS.Save (stream, ref length);
            sb.AppendFormat("{0} 0 R ",m_baseCS.ObjectID);
          }
        }

        if(m_tintTransform != null)
        {
          m_tintTransform.Document = document;
          m_tintTransform.Save (stream, ref length);
          sb.AppendFormat("{0} 0 R",m_tintTransform.ObjectID);
        }

      }

      sb.Append("]\nendobj\n");

      //**********************  save mother object(dictinary)  ********************************************
      base.Save (stream, ref length);

      //**********************  write object to stream         **********************************************
      sb.Insert(0,objectID);

      writeStringToStream(stream,sb.ToString());
    }

    internal override void WriteReferences(Stream stream)
    {

      // Recurses into the same children that Save writes as separate objects. A pattern with data
      // writes its base as its own object; device bases of the other kinds were written inline.
      if(m_kind == "/Pattern" && m_data != "" && m_baseCS != null)
	      m_baseCS.WriteReferences(stream);

      if(m_kind == "/ICCBased")
      {
        m_icc_profile.WriteReferences(stream);
      }
      if(m_kind == "/Indexed")
      {
        if(m_baseCS != null && m_baseCS.Type != "/DeviceGray"  && m_baseCS.Type != "/DeviceRGB" && m_baseCS.Type != "/DeviceCMYK")
	        m_baseCS.WriteReferences(stream);

        if(m_indexedLookupStream != null)
        {
          m_indexedLookupStream.WriteReferences(stream);
        }
      }
      if(m_kind == "/Separation")
      {
        if(m_baseCS != null && m_baseCS.Type != "/DeviceGray"  && m_baseCS.Type != "/DeviceRGB" && m_baseCS.Type != "/DeviceCMYK")
	        m_baseCS.WriteReferences(stream);

        if(m_tintTransform != null)
        {
          m_tintTransform.WriteReferences(stream);
        }
      }

      if(m_kind == "/DeviceN")
      {
        if(m_baseCS != null && m_baseCS.Type != "/DeviceGray"  && m_baseCS.Type != "/DeviceRGB" && m_baseCS.Type != "/DeviceCMYK")
	        m_baseCS.WriteReferences(stream);

        if(m_tintTransform != null)
        {
          m_tintTransform.WriteReferences(stream);
        }
      }

      //**********************  save mother object data         *********************************************
      base.WriteReferences (stream);
    }

    /// <summary>
    /// Each qualifying child not yet counted for this id adds one for itself plus its own count,
    /// and children already counted are skipped, so shared ones are counted once. Example: an
    /// /Indexed space with an uncounted /ICCBased base and an uncounted lookup stream, where the
    /// profile and the stream each report 0, gives 2 from the base (1 plus its profile) and 1 from
    /// the stream, for a total of 3.
    /// </summary>
    internal override int GetObjectsCount(Guid id)
    {
      base.GetObjectsCount (id);

      int sum = 0;

      // A pattern base is counted only when VariableData is non-empty, to match Save, which writes
      // a pattern with empty data as a bare name and never saves its base.
      if(m_kind == "/Pattern" && m_data != "" && m_baseCS != null && !m_baseCS.IsObjectCounted(id))
      {
        sum++;
        sum += m_baseCS.GetObjectsCount(id);
      }

      if(m_kind == "/ICCBased" && !m_icc_profile.IsObjectCounted(id))
      {
        sum++;
        sum += m_icc_profile.GetObjectsCount(id);
      }

      if(m_kind == "/Indexed")
      {
        if(m_baseCS != null && m_baseCS.Type != "/DeviceGray"  && m_baseCS.Type != "/DeviceRGB" && m_baseCS.Type != "/DeviceCMYK" && !m_baseCS.IsObjectCounted(id))
        {
          sum++;
          sum += m_baseCS.GetObjectsCount(id);
        }

        if(m_indexedLookupStream != null && !m_indexedLookupStream.IsObjectCounted(id))
        {
          sum++;
          sum += m_indexedLookupStream.GetObjectsCount(id);
        }
      }
      if(m_kind == "/Separation")
      {
        if(m_baseCS != null && m_baseCS.Type != "/DeviceGray"  && m_baseCS.Type != "/DeviceRGB" && m_baseCS.Type != "/DeviceCMYK" && !m_baseCS.IsObjectCounted(id))
        {
          sum++;
          sum += m_baseCS.GetObjectsCount(id);
        }

        if(m_tintTransform != null && !m_tintTransform.IsObjectCounted(id))
        {
          sum++;
          sum += m_tintTransform.GetObjectsCount(id);
        }
      }
      if(m_kind == "/DeviceN")
      {
        if(m_baseCS != null && m_baseCS.Type != "/DeviceGray"  && m_baseCS.Type != "/DeviceRGB" && m_baseCS.Type != "/DeviceCMYK" && !m_baseCS.IsObjectCounted(id))
        {
          sum++;
          sum += m_baseCS.GetObjectsCount(id);
        }

        if(m_tintTransform != null && !m_tintTransform.IsObjectCounted(id))
        {
          sum++;
          sum += m_tintTransform.GetObjectsCount(id);
        }
      }

      // Set only after the children are visited; parents consult IsObjectCounted(id) before
      // recursing into a child.
      isObjectCounted = true;

      return sum;      
    }

  }
