using System;
using System.IO;
using System.Text;
using System.Globalization;

using GARSALIX.Components.PDF4NET.PDFFile;

  /// <summary>
  /// Writes a font descriptor dictionary. Integers and strings use -1 or "" as "not set", and those
  /// keys are omitted.
  /// </summary>
  internal class PdfFontDescriptor : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
	{
		public PdfFontDescriptor()
		{
		}

    /// <summary>
    /// Gets or sets the font descriptor flags.
    /// </summary>
    public int Flags
    {
      get {return m_flags;}
      set {m_flags = value;}
    }
    /// <summary>
    /// Gets or sets the font name.
    /// </summary>
    public String FontName
    {
      get {return m_fontName;}
      set {m_fontName = value;}
    }
    /// <summary>
    /// Gets or sets the font type.
    /// </summary>
    public String Type
    {
      get {return m_type;}
      set {m_type = value;}
    }
    /// <summary>
    /// Gets or sets the font bounding box in string format.
    /// </summary>
    public String FontBBox
    {
      get {return m_fontBBox;}
      set {m_fontBBox = value;}
    }
    /// <summary>
    /// Gets or sets the font character set.
    /// </summary>
    public String Charset
    {
      get {return m_charSet;}
      set {m_charSet = value;}
    }
    /// <summary>
    /// Gets or sets the font italic angle.
    /// </summary>
    public float ItalicAngle
    {
      get {return m_italetAngle;}
      set {m_italetAngle = value;}
    }
    /// <summary>
    /// Gets or sets the font ascent.
    /// </summary>
    public float Ascent
    {
      get {return m_ascent;}
      set {m_ascent = value;}
    }
    /// <summary>
    /// Gets or sets the font descent.
    /// </summary>
    public float Descent
    {
      get {return m_descent ;}
      set {m_descent = value;}
    }
    /// <summary>
    /// Gets or sets the font leading.
    /// </summary>
    public float Leading
    {
      get {return m_leading ;}
      set {m_leading = value;}
    }
    /// <summary>
    /// Gets or sets the font cap height.
    /// </summary>
    public float CapHeight
    {
      get {return m_capHeight;}
      set {m_capHeight = value;}
    }
    /// <summary>
    /// Gets or sets the font x-height.
    /// </summary>
    public float XHeight
    {
      get {return m_xHeight;}
      set {m_xHeight = value;}
    }
    /// <summary>
    /// Gets or sets the font vertical stem width.
    /// </summary>
    public float StemV
    {
      get {return m_stemV;}
      set {m_stemV = value;}
    }
    /// <summary>
    /// Gets or sets the font horiazontal stem width.
    /// </summary>
    public float StemH
    {
      get {return m_stemH;}
      set {m_stemH = value;}
    }
    /// <summary>
    /// Gets or sets the font average width.
    /// </summary>
    public float AvgWidth
    {
      get {return m_avgWidth;}
      set {m_avgWidth = value;}
    }
    /// <summary>
    /// Gets or sets the font maximum width.
    /// </summary>
    public float MaxWidth
    {
      get {return m_maxWidth;}
      set {m_maxWidth = value;}
    }
    /// <summary>
    /// Gets or sets the font missing width(if char width is missing than use this).
    /// </summary>
    public float MissingWidth
    {
      get {return m_missingWidth;}
      set {m_missingWidth = value;}
    }
    /// <summary>
    /// Gets or sets the font program stream.
    /// </summary>
    public FontProgram FontFile
    {
      get{return m_fontFile;}
      set{m_fontFile = value;}
    }
    /// <summary>
    /// Gets or sets the font CID fonts style attributes.
    /// </summary>
    public PDF_Hashtable_Access CIDFontStyle
    {
      get {return m_Style;}
      set {m_Style = value;}
    }
    /// <summary>
    /// Gets or sets the language code of font.
    /// </summary>
    public String Lang
    {
      get {return m_lang;}
      set {m_lang = value;}
    }
    /// <summary>
    /// Gets or sets the char set identification stream.
    /// </summary>
    public PDF_Stream_Access FontCIDSet
    {
      get {return m_fontCIDSet;}
      set {m_fontCIDSet = value;}
    }

    private int m_flags = -1;
    private String m_fontName ="";
    private String m_type = "";
    private String m_fontBBox = "";
    private String m_charSet ="";
    private float m_italetAngle = -1.0f;
    private float m_ascent = -1.0f;
    private float m_descent = -1.0f;
    private float m_leading = -1.0f;
    private float m_capHeight = -1.0f;
    private float m_xHeight = -1.0f;
    private float m_stemV = -1.0f;
    private float m_stemH = -1.0f;
    private float m_avgWidth = -1.0f;
    private float m_maxWidth = -1.0f;
    private float m_missingWidth = -1.0f;
    private FontProgram m_fontFile = null;
    private PDF_Hashtable_Access m_Style = null;
    private String m_lang = "";
    private PDF_Stream_Access m_fontCIDSet = null;

    internal override void Save(Stream stream, ref int length)
    {
      if(isObjectSaved && lastSaveObjectStream == stream)
        return;

      // The font program, style and CID set are saved before the descriptor, so their object
      // numbers can be referenced below.
      if(m_fontFile != null)
      {
        m_fontFile.Document = document;
        m_fontFile.Save(stream,ref length);
      }
      if(m_Style != null)
      {
        m_Style.Document = document;
        m_Style.Save(stream,ref length);
      }
      if(m_fontCIDSet != null)
      {
        m_fontCIDSet.Document = document;
        m_fontCIDSet.Save(stream,ref length);
      }

      //save mother object
      base.Save (stream, ref length);
      

      StringBuilder sb = new StringBuilder(); 

      sb.AppendFormat("{0} 0 obj\n<<\n/Type /FontDescriptor\n",objectID);
      if(m_fontName != "")
      {
        sb.AppendFormat("/FontName {0}\n",m_fontName);
      }
      if(m_flags != -1)
      {
        sb.AppendFormat("/Flags {0}\n",m_flags);
      }
      if(m_fontBBox != "")
      {
        sb.AppendFormat("/FontBBox {0}\n",m_fontBBox);
      }
      // -1.0 is the "not set" marker for every float, so an actual value of -1 is never written.
      // Values set to other numbers are printed with three decimals, for example 12.3456 becomes
      // 12.346.
      if(m_italetAngle != -1.0f)
      {
        sb.AppendFormat(CultureInfo.InvariantCulture,"/ItalicAngle {0:0.000}\n",m_italetAngle);
      }
      if(m_ascent !=-1.0f)
      {
        sb.AppendFormat(CultureInfo.InvariantCulture,"/Ascent {0:0.000}\n",m_ascent);
      }
      if(m_descent !=-1.0f)
      {
        sb.AppendFormat(CultureInfo.InvariantCulture,"/Descent {0:0.000}\n",m_descent);
      }
      if(m_leading !=-1.0f)
      {
        sb.AppendFormat(CultureInfo.InvariantCulture,"/Leading {0:0.000}\n",m_leading);
      }
      if(m_capHeight !=-1.0f)
      {
        sb.AppendFormat(CultureInfo.InvariantCulture,"/CapHeight {0:0.000}\n",m_capHeight);
      }
      if(m_xHeight !=-1.0f)
      {
        sb.AppendFormat(CultureInfo.InvariantCulture,"/XHeight {0:0.000}\n",m_xHeight);
      }
      if(m_stemV !=-1.0f)
      {
        sb.AppendFormat(CultureInfo.InvariantCulture,"/StemV {0:0.000}\n",m_stemV);
      }
      if(m_stemH !=-1.0f)
      {
        sb.AppendFormat(CultureInfo.InvariantCulture,"/StemH {0:0.000}\n",m_stemH);
      }
      if(m_avgWidth !=-1.0f)
      {
        sb.AppendFormat(CultureInfo.InvariantCulture,"/AvgWidth {0:0.000}\n",m_avgWidth);
      }
      if(m_maxWidth !=-1.0f)
      {
        sb.AppendFormat(CultureInfo.InvariantCulture,"/MaxWidth {0:0.000}\n",m_maxWidth);
      }
      if(m_missingWidth !=-1.0f)
      {
        sb.AppendFormat(CultureInfo.InvariantCulture,"/MissingWidth {0:0.000}\n",m_missingWidth);
      }

      // The key depends on the font program. A program with a subtype goes under /FontFile3.
      // Otherwise a /Type1 font uses /FontFile and any other type uses /FontFile2.
      if(m_fontFile != null)
      {
        if(m_fontFile.Subtype != "")
        {
          sb.AppendFormat("/FontFile3 {0} 0 R\n",m_fontFile.ObjectID);
        }
        else
        {
          if(m_type == "/Type1")
          {
            sb.AppendFormat("/FontFile {0} 0 R\n",m_fontFile.ObjectID);
          }
          else
          {
            sb.AppendFormat("/FontFile2 {0} 0 R\n",m_fontFile.ObjectID);
          }
        }
      }

      if(m_charSet != "")
      {
        // The charset text is turned into ASCII bytes and passed through the security manager like
        // any other string in this object. Non-ASCII characters do not survive the ASCII
        // conversion.
        String cvVal = OP_String_Access.CheckValue(document.SecurityManager,objectID,0,Encoding.ASCII.GetBytes(m_charSet));
        sb.AppendFormat("/CharSet {0}\n",cvVal);
      }
      if(m_Style != null)
      {
        sb.AppendFormat("/Style {0} 0 R\n",m_Style.ObjectID);
      }
      if(m_lang != "")
      {
        sb.AppendFormat("/Lang {0}\n",m_lang);
      }
      if(m_fontCIDSet != null)
      {
        sb.AppendFormat("/CIDSet {0} 0 R\n",m_fontCIDSet.ObjectID);
      }
      sb.Append(">>\nendobj\n");


      writeStringToStream(stream,sb.ToString());
    }

    /// <summary>
    /// Walks the same three optional children that Save writes, then the base data.
    /// </summary>
    internal override void WriteReferences(Stream stream)
    {
      if(m_fontFile != null)
      {
        m_fontFile.WriteReferences(stream);
      }
      if(m_Style != null)
      {
        m_Style.WriteReferences(stream);
      }
      if(m_fontCIDSet != null)
      {
        m_fontCIDSet.WriteReferences(stream);
      }

      //  save mother objects data
      base.WriteReferences (stream);
    }

    /// <summary>
    /// Each child not yet counted under this id adds 1 plus its own nested count. For example, a
    /// new font program that adds 0 plus a new CID set that adds 0 gives 2.
    /// </summary>
    internal override int GetObjectsCount(Guid id)
    {
      base.GetObjectsCount (id);

      int sum=0;

      if(m_fontFile != null && !m_fontFile.IsObjectCounted(id))
      {
        sum++;
        sum += m_fontFile.GetObjectsCount(id);
      }
      if(m_Style != null && !m_Style.IsObjectCounted(id))
      {
        sum++;
        sum += m_Style.GetObjectsCount(id);
      }
      if(m_fontCIDSet != null && !m_fontCIDSet.IsObjectCounted(id))
      {
        sum++;
        sum += m_fontCIDSet.GetObjectsCount(id);
      }

      // Marks this descriptor as counted so that a descriptor shared by several fonts is counted
      // once per id.
      isObjectCounted = true;

      return sum;
    }
  }
