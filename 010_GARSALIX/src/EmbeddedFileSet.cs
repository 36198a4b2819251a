/*
 * Writes a dictionary that points at up to four embedded file streams under the keys /F, /DOS,
 * /Mac and /Unix, including each key only when its property is set. Save, WriteReferences and
 * GetObjectsCount visit the same non-null children in the same order, so the objects written, the
 * references recorded and the count agree. Each child is given this object's document before it is
 * saved.
 */
using System;
using System.IO;
using System.Text;

  internal class EmbeddedFileSet : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
	{
    private EmbeddedFileStream m_F = null;
    private EmbeddedFileStream m_DOS = null;
    private EmbeddedFileStream m_Mac = null;
    private EmbeddedFileStream m_Unix = null;

		public EmbeddedFileSet()
		{
		}

    public EmbeddedFileStream PrimaryFile
    {
      get {return m_F;}
      set {m_F = value;}
    }
    public  EmbeddedFileStream DosFile
    {
      get {return m_DOS;}
      set {m_DOS = value;}
    }
    public  EmbeddedFileStream Mac
    {
      get {return m_Mac;}
      set {m_Mac = value;}
    }
    public  EmbeddedFileStream Unix
    {
      get {return m_Unix;}
      set {m_Unix = value;}
    }
        
      
    /// <summary>
    /// Child streams go into the stream before this dictionary's own text, and a repeat call for
    /// the same stream returns early without writing anything.
    /// </summary>
    internal override void Save(Stream stream, ref int length)
    {
      if(isObjectSaved && lastSaveObjectStream == stream)
        return;

      if(m_F != null)
      {
        m_F.Document = document;
        m_F.Save(stream,ref length);
      }
      if(m_DOS != null)
      {
        m_DOS.Document = document;
        m_DOS.Save(stream,ref length);
      }
      if(m_Mac != null)
      {
        m_Mac.Document = document;
        m_Mac.Save(stream,ref length);
      }
      if(m_Unix != null)
      {
        m_Unix.Document = document;
        m_Unix.Save(stream,ref length);
      }
      
      //save mother object
      base.Save (stream, ref length);

      StringBuilder sb = new StringBuilder();

      // Unset slots are left out, so a set with no streams becomes an empty dictionary with no
      // stream section.
      sb.AppendFormat("{0} 0 obj\n<<\n",objectID);

      if(m_F != null)
      {
        sb.AppendFormat("/F {0} 0 R\n",m_F.ObjectID);
      }
      if(m_DOS != null)
      {
        sb.AppendFormat("/DOS {0} 0 R\n",m_DOS.ObjectID);
      }
      if(m_Mac != null)
      {
        sb.AppendFormat("/Mac {0} 0 R\n",m_Mac.ObjectID);
      }
      if(m_Unix != null)
      {
        sb.AppendFormat("/Unix {0} 0 R\n",m_Unix.ObjectID);
      }

      sb.Append(">>\nendobj\n");

      //write int stream
      writeStringToStream(stream,sb.ToString());
    }

    internal override void WriteReferences(Stream stream)
    {
      if(m_F != null)
      {
	       m_F.WriteReferences(stream);
      }
      if(m_DOS != null)
      {
	       m_DOS.WriteReferences(stream);
      }
      if(m_Mac != null)
      {
	       m_Mac.WriteReferences(stream);
      }
      if(m_Unix != null)
      {
	       m_Unix.WriteReferences(stream);
      }

      base.WriteReferences (stream);
    }

    /// <summary>
    /// Each child not yet counted for this id adds one for itself plus what it reports, and a child
    /// already counted is skipped, so a stream shared between sets is counted once. Example: F and
    /// Unix set, both uncounted, each reporting 0, gives 2.
    /// </summary>
    internal override int GetObjectsCount(Guid id)
    {
      base.GetObjectsCount (id);

      int sum = 0;

      if(m_F != null && !m_F.IsObjectCounted(id))
      {
        sum++;
        sum += m_F.GetObjectsCount(id);
      }
      if(m_DOS != null && !m_DOS.IsObjectCounted(id))
      {
        sum++;
        sum += m_DOS.GetObjectsCount(id);
      }
      if(m_Mac != null && !m_Mac.IsObjectCounted(id))
      {
        sum++;
        sum += m_Mac.GetObjectsCount(id);
      }
      if(m_Unix != null && !m_Unix.IsObjectCounted(id))
      {
        sum++;
        sum += m_Unix.GetObjectsCount(id);
      }

      isObjectCounted = true;

      return sum;
    }
	}
