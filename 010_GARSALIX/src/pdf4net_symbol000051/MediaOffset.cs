/*
 * Holds a PDF MediaOffset dictionary with an optional subtype, a referenced time-span object, a
 * frame number and a marker name. Two write paths, pdf4net_symbol00003 and SaveObject, both write
 * the time-span object before this one and then emit the dictionary with a /T reference to it.
 * Counting, ID assignment and first-page assignment are each forwarded to the time span too. An
 * entry is left out whenever its field still holds its default.
 */
namespace pdf4net_symbol000051
{
  internal class MediaOffset : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject
  {
    // Fields
    private string subType = "";
    /// <summary>
    /// While null, no /T entry is written and no nested object is counted, numbered or saved.
    /// </summary>
    private global::pdf4net_symbol00009.pdf4net_symbol000011 timeSpan = null;
    /// <summary>
    /// The value -1 means the /F entry is left out.
    /// </summary>
    private int frame = -1;
    /// <summary>
    /// An empty name means the /N entry is left out.
    /// </summary>
    private string markerName = "";

    // Methods
    public MediaOffset()
    {
      
    }

    public string SubType
    {
      get
      {
        return this.subType;
      }
      set
      {
        this.subType = value;
      }
    }

    public global::pdf4net_symbol00009.pdf4net_symbol000011 TimeSpan
    {
      get
      {
        return this.timeSpan;
      }
      set
      {
        this.timeSpan = value;
      }
    }

    public int Frame
    {
      get
      {
        return this.frame;
      }
      set
      {
        this.frame = value;
      }
    }

    public string MarkerName
    {
      get
      {
        return this.markerName;
      }
      set
      {
        this.markerName = value;
      }
    }

    internal override void pdf4net_symbol00003(System.IO.Stream stream, ref int objectCount)
    {
      // Writing the same object twice to the same stream is skipped. A different stream gets a
      // fresh write.
      if (isObjectSaved && this.lastSaveObjectStream == stream)
      {
        return;
      }
      if (this.timeSpan != null)
      {
        // The time span is attached to this document only for the duration of its write, then
        // detached again by passing null.
        this.timeSpan.pdf4net_symbol00006(base.document);
        this.timeSpan.pdf4net_symbol00003(stream, ref objectCount);
        ((GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject)this.timeSpan).pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument)null);
      }
      base.pdf4net_symbol00003(stream, ref objectCount);
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      string encodedMarker = "";
      // The dictionary header uses this object's own ID, so IDs must be assigned before writing.
      builder.AppendFormat("{0} 0 obj\n<<\n/Type /MediaOffset\n", this.objectID);
      if (this.subType != "")
      {
        builder.AppendFormat("/S {0}\n", this.subType);
      }
      if (this.timeSpan != null)
      {
        // The reference points at the time span's object number, which was written just above.
        builder.AppendFormat("/T {0} 0 R\n", ((GARSALIX.Components.PDF4NET.PDFBaseObject)this.timeSpan).pdf4net_symbol00001());
      }
      if (this.frame != -1)
      {
        builder.AppendFormat("/F {0}\n", this.frame);
      }
      if (this.markerName != "")
      {
        // The marker is turned into ASCII bytes, so any non-ASCII character becomes '?'. The bytes
        // go to fbl together with the security manager and this object's ID.
        encodedMarker = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(this.document.SecurityManager, (int)this.objectID, 0, System.Text.Encoding.ASCII.GetBytes(this.markerName));
        builder.AppendFormat("/N {0}\n", encodedMarker);
      }
      builder.Append(">>\nendobj\n");
      base.writeStringToStream(stream, builder.ToString());
    }

    internal override void pdf4net_symbol00004(System.IO.Stream stream)
    {
      if (this.timeSpan != null)
      {
        this.timeSpan.pdf4net_symbol00004(stream);
      }
      base.pdf4net_symbol00004(stream);
    }

    /// <summary>
    /// Returns 1 plus the time span's own count when a time span exists and eph reports it not yet
    /// seen for this session, otherwise 0. The base call's result is not added.
    /// </summary>
    internal override int pdf4net_symbol00005(System.Guid sessionID)
    {
      base.pdf4net_symbol00005(sessionID);
      int count = 0;
      if (this.timeSpan != null && !this.timeSpan.eph(sessionID))
      {
        count++;
        count += this.timeSpan.pdf4net_symbol00005(sessionID);
      }
      this.isObjectCounted = true;
      return count;
    }

    protected internal override void AssignObjectToFirstPage(int firstPageID)
    {
      base.AssignObjectToFirstPage(firstPageID);
      if (this.timeSpan != null)
      {
        this.timeSpan.AssignObjectToFirstPage(firstPageID);
      }
    }

    /// <summary>
    /// The time span draws its IDs from the shared counter before this object does.
    /// </summary>
    protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode)
    {
      if (this.timeSpan != null)
      {
        this.timeSpan.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
      }
      base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
    }

    protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc, System.IO.Stream pdfStream)
    {
      // Saving stops at once if the document's current session has already saved this object.
      if (base.IsSaved(doc.pdf4net_symbol00001()))
      {
        return;
      }
      if (this.timeSpan != null)
      {
        this.timeSpan.SaveObject(doc, pdfStream);
      }
      base.SaveObject(doc, pdfStream);
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      builder.AppendFormat("{0} 0 obj\n<<\n/Type /MediaOffset\n", this.objectID);
      if (this.subType != "")
      {
        builder.AppendFormat("/S {0}\n", this.subType);
      }
      if (this.timeSpan != null)
      {
        builder.AppendFormat("/T {0} 0 R\n", ((GARSALIX.Components.PDF4NET.PDFBaseObject)this.timeSpan).pdf4net_symbol00001());
      }
      if (this.frame != -1)
      {
        builder.AppendFormat("/F {0}\n", this.frame);
      }
      string encodedMarker;
      if (this.markerName != "")
      {
        encodedMarker = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int)this.objectID, 0, System.Text.Encoding.ASCII.GetBytes(this.markerName));
        builder.AppendFormat("/N {0}\n", encodedMarker);
      }
      builder.Append(">>\nendobj\n");
      // The stream position is read before and after the write, so the object's byte length can be
      // handed to the document with its ID.
      long start = pdfStream.Position;
      WriteObjectToStream(pdfStream, builder);
      long end = pdfStream.Position;
      doc.pdf4net_symbol00001(this.objectID, end - start);
    }
  }
}
