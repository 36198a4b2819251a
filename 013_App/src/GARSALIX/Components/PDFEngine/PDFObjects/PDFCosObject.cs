/*
 * Models PDF objects in memory and writes them to a PDF byte stream, to XML and through .NET
 * serialization. A PDFDictionary holds '/'-prefixed keys mapped to PDFObject values, and
 * PDFCosObject adds an object number, an optional stream body, session stamps and the byte offset
 * where it was written. A writer first numbers objects through AssignObjectId, then calls
 * WriteObject, which emits "N 0 obj", the dictionary body and any stream, and records the offset
 * in the session's XrefEntries; WriteIndirect later prints that offset as a cross-reference line.
 * Nested cos objects are always written as "N 0 R" references, never inlined. SignatureDictionary
 * writes like a cos object but remembers where its /ByteRange and /Contents values land in the
 * output, and PDFIndirectReference carries a plain object/sequence number pair.
 */
namespace GARSALIX.Components.PDFEngine.PDFObjects {
  using System;
  using System.Collections;
  using System.Drawing.Imaging;
  using System.Globalization;
  using System.IO;
  using System.Runtime.Serialization;
  using System.Text;
  using System.Xml;
  using App.Fonts;
  using App.Forms;
  using App.Parsing;
  using App.Pdf.PageMerging;
  using Fonts.Parsing;
  using PdfAppearance;
  using PdfEncryption;

  // Represents an indirect object
  // These objects are suitable for serialization
  [SerializableAttribute]
  internal class PDFCosObject : PDFDictionary, ISerializable
  {
    /// <summary>
    /// Output position at which the "N 0 obj" header started; WriteIndirect prints it as this
    /// object's cross-reference entry.
    /// </summary>
    protected long writeOffset;
    private bool disposed;
    /// <summary>
    /// Session that last numbered this object; AssignObjectId compares against it so each object is
    /// numbered once per session.
    /// </summary>
    private int assignSessionId;
    /// <summary>
    /// Last value given to UpdateWriteGeneration, so callers can tell whether this object was
    /// already handled in a given write pass.
    /// </summary>
    private int writeGeneration;
    /// <summary>
    /// Object and sequence numbers from the source document; CloneWithOptions(true) turns them into
    /// a PDFIndirectReference.
    /// </summary>
    private long sourceObjectId;
    private long sourceSeqNo;
    protected long objectId;
    private long streamSourceOffset;
    private ArrayList graphicOperations;
    private double resolution;
    /// <summary>
    /// Raw stream bytes as stored, possibly still filter-encoded; null means the object has no
    /// stream.
    /// </summary>
    protected MemoryStream streamData;
    private Metafile renderedMetafile;

    public PDFCosObject()
    {
      isDirectObject = false;
      this.cosKind = CosKind.CosObject;
    }

    /// <summary>
    /// The new object reuses the source dictionary's entries map instead of copying it, so later
    /// edits through either object show up in both.
    /// </summary>
    public PDFCosObject(PDFDictionary dictionary) : base(dictionary.Items)
    {
      // Initialize member vars
      this.isDirectObject = false;
      this.cosKind = CosKind.CosObject;
    }

    protected PDFCosObject(SerializationInfo info, StreamingContext context)
    {
      if(info == null)
      {
        throw new ArgumentNullException("info");
      }

      // This constructor does not chain to the PDFDictionary deserialization constructor, so it
      // rebuilds the entries itself from the same "Keys" list that GetObjectData writes.
      entries = new System.Collections.Generic.Dictionary<string, PDFObject>();

      // "Keys" is a ';'-joined list with a trailing ';'; RemoveEmptyEntries drops the empty piece
      // after it, e.g. "/Type;/Length;" yields two keys.
      string[] keys = info.GetString("Keys").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
      for (int i = 0; i < keys.Length; i++)
      {
        this.entries[keys[i]] = (PDFObject)info.GetValue(keys[i], typeof(PDFObject));
      }
      // Goes through the Stream setter, which copies the bytes into a new MemoryStream, or leaves
      // the stream null when none was stored.
      Stream = (byte[])info.GetValue("Stream", typeof(byte[]));

      this.isDirectObject = false;
      this.cosKind = CosKind.CosObject;
    }

    internal int AssignSessionId
    {
      get
      {
        return this.assignSessionId;
      }
    }

    public PDFDictionary Dictionary
    {
      get
      {
        return this;
      }
    }

    public long SourceObjectId
    {
      get
      {
        return this.sourceObjectId;
      }
      set
      {
        this.sourceObjectId = value;
      }
    }

    public long SourceSeqNo
    {
      get
      {
        return this.sourceSeqNo;
      }
      set
      {
        this.sourceSeqNo = value;
      }
    }

    public long ObjectId
    {
      get
      {
        return this.objectId;
      }
      set
      {
        this.objectId = value;
      }
    }

    internal long StreamSourceOffset
    {
      get
      {
        return this.streamSourceOffset;
      }
      set
      {
        this.streamSourceOffset = value;
      }
    }

    public byte[] Stream
    {
      get
      {
        if(streamData == null)
          return null;
        // ToArray returns a new array, so callers can alter the result (WriteObject encrypts it)
        // without touching streamData.
        return streamData.ToArray();
      }
      set
      {
        if(value != null)
        {
          // Each assignment replaces the whole MemoryStream; the old one is not disposed here.
          streamData = new System.IO.MemoryStream();
          streamData.Write(value, 0, value.Length);
        }
        else
          streamData = null;
      }
    }

    internal byte[] DecodedStream
    {
      get
      {
        // ExpandFilterChain fills these two arrays from this object's entries, and
        // DecodeBasicFilters applies them to a copy of the raw bytes, so the stored stream is left
        // unchanged.
        PDFArray filters = new PDFArray();
        PDFArray parms = new PDFArray();
        FilterChainDecoder.ExpandFilterChain(this, filters, parms);
        return FilterChainDecoder.DecodeBasicFilters(Stream, filters, parms);
      }
    }

    public ArrayList GraphicOperations
    {
      get
      {
        return graphicOperations;
      }
      set
      {
        graphicOperations = value;
      }
    }

    public double Resolution
    {
      get
      {
        return resolution;
      }
      set
      {
        resolution = value;
      }
    }

    /// <summary>
    /// Exposes the underlying MemoryStream itself, with no copy, unlike Stream.
    /// </summary>
    internal MemoryStream InternalStream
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

    public Metafile RenderedMetafile
    {
      get
      {
        return renderedMetafile;
      }
    }

    // Methods

    public void SetRenderedMetafile(Metafile metafile)
    {
      // Get rid of old value, if any
      if(renderedMetafile != null)
      {
        // The previous metafile is disposed before the new one is stored.
        renderedMetafile.Dispose();
        renderedMetafile = null;
      }
      // Assign new one
      this.renderedMetafile = metafile;
    }

    internal bool UpdateWriteGeneration(int generation)
    {
      // Returns true only when the generation differs from the stored one; either way the stored
      // value becomes the new generation. E.g. stored 3, call with 4 → true, a second call with 4
      // → false.
      bool result = writeGeneration != generation;
      writeGeneration = generation;
      return result;
    }

    internal bool IsWriteGeneration(int generation)
    {
      return writeGeneration == generation;
    }

    internal bool HasSessionId(int sessionId)
    {
      return assignSessionId == sessionId;
    }

    public long AssignObjectId(int sessionId, long currentObjectId)
    {
      // Already numbered in this session: the counter is passed back unchanged.
      if(assignSessionId == sessionId)
        return currentObjectId;

      // Example: session 5, currentObjectId 12 → this object gets 12 and 13 is returned as the
      // next free number; calling again with session 5 returns its argument as is.
      assignSessionId = sessionId;
      objectId = currentObjectId;
      currentObjectId++;

      return currentObjectId;
    }

    // PDFCosObject only
    internal void WriteObject(WriterContext session)
    {
      // Check if current object has been already saved
      if(MatchesObjectNumber(session.ID))
        return;
      // Initialize
      this.objectNumber = session.ID;

      // A copy of the stream bytes, so encrypting below leaves streamData as it was.
      byte[] _stream = Stream;
      // Encrypt stream (if necessary)
      if(_stream != null)
      {
        // The object number is cast to int and generation 0 is passed; /Length is then set to the
        // encrypted byte count so it matches what is written after "stream".
        _stream = FilterHelpers.ApplyCipherPass(session.SecurityHandler, (int) objectId, 0, _stream);
        this["/Length"] = new PDFNumber(_stream.Length);
      }

      // Update cross-ref. information
      writeOffset = session.OutputStream.Position;

      // The offset of the "obj" header is recorded under this object's number in the session's
      // cross-reference table before any bytes of the object are written.
      session.XrefEntries[objectId] = writeOffset;

      // Write object Id
      WriteAscii(session.OutputStream, string.Format(CultureInfo.InvariantCulture, "{0} 0 obj\n", objectId));

      // Writes the dictionary body; nested cos objects appear only as "N 0 R" references.
      this.WriteToContext(session, objectId);

      if(this["/Length"] != null)
      {
        // Write object stream (if any)
        int length = GetInt("/Length", 0);
        // The stream section is written when a non-zero /Length and stream bytes are both present,
        // or when /Length is 0 and there is no stream (giving an empty stream); it is skipped when
        // only one of the two is present.
        if((length != 0 || _stream != null) ? (length != 0 && _stream != null) : true)
        {
          WriteAscii(session.OutputStream, "\nstream\n");
          // Write original (decoded/encrypted) stream data
          if(_stream != null)
          {
            session.OutputStream.Write(_stream, 0, _stream.Length);
          }
          WriteAscii(session.OutputStream, "\nendstream");
        }
      }
      WriteAscii(session.OutputStream, "\nendobj\n");
    }

    /// <summary>
    /// Writes this object's cross-reference line once per session, guarded by generationNumber.
    /// </summary>
    public override void WriteIndirect(int sessionId, Stream outputStream)
    {
      if(MatchesGenerationNumber(sessionId))
        return;

      // Initialize data
      this.generationNumber = sessionId;

      // Update x-ref section
      WriteAscii(outputStream, string.Format("{0:0000000000} 00000 n \n", writeOffset));
    }

    /// <summary>
    /// The disposed flag makes repeated calls do nothing. The stream, the dictionary entries and
    /// the rendered metafile are all released.
    /// </summary>
    public override void Clear()
    {
      if(disposed)
        return;
      // Mark as disposed
      disposed = true;

      // Dispose stream first
      if(streamData != null)
      {
        this.streamData.Dispose();
        this.streamData = null;
      }

      // Dispose dictionary
      base.Clear();

      // Let's not forget to get rid of the metafile
      // which is used.
      if(renderedMetafile != null)
      {
        renderedMetafile.Dispose();
        renderedMetafile = null;
      }
    }

    public override PDFObject Clone(Hashtable exportedObjects)
    {
      PDFObject output = null;

      // exportedObjects maps each original to its copy, so repeated references to this object
      // within one cloning pass resolve to the same copy.
      if(exportedObjects[this] != null)
        output = exportedObjects[this] as PDFObject;
      else
      {
        // base.Clone builds a fresh PDFDictionary with cloned values, so the copy's entries are
        // not shared with this object.
        PDFCosObject copy = new PDFCosObject(base.Clone(exportedObjects) as PDFDictionary);
        exportedObjects[this] = copy;
        // The getter returns a copy and the setter writes it into a new MemoryStream, so the two
        // objects hold separate stream buffers.
        copy.Stream = this.Stream;
        output = copy;
      }
      return output;
    }

    /// <summary>
    /// With pushCosObjects set, the object is replaced by a reference to its source numbers, both
    /// cast to int; otherwise this same instance is returned, not a copy.
    /// </summary>
    public override PDFObject CloneWithOptions(bool pushCosObjects)
    {
      // If asked, push cos objects only
      if(pushCosObjects)
      {
        // Replace with a PDFIndirectReference
        PDFIndirectReference _ref = new PDFIndirectReference();
        _ref.RefObjectId = (int) sourceObjectId;
        _ref.RefSeqNo = (int) sourceSeqNo;
        return _ref;
      }

      return this;
    }

    /// <summary>
    /// Runs the dictionary-level CloneWithOptions, giving a plain PDFDictionary copy of the entries
    /// in which nested cos objects become references when pushCosObjects is true.
    /// </summary>
    public PDFObject GetBaseReference(bool pushCosObjects)
    {
      return base.CloneWithOptions(pushCosObjects);
    }

    /// <summary>
    /// Produces
    /// &lt;cosObject&gt;&lt;dictionary&gt;…&lt;/dictionary&gt;&lt;stream&gt;base64&lt;/stream&gt;&lt;/cosObject&gt;;
    /// the stream element is left out when there is no stream.
    /// </summary>
    internal override void WriteXml(XmlTextWriter xmlWriter)
    {
      xmlWriter.WriteStartElement("cosObject");
      // Write dictionary
      base.WriteXml(xmlWriter);
      // Write stream
      byte[] _stream = Stream;
      if(_stream != null)
      {
        xmlWriter.WriteStartElement("stream");
        xmlWriter.WriteString(System.Convert.ToBase64String(_stream));
        xmlWriter.WriteEndElement();
      }
      xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Reads the layout that WriteXml writes. When the node is not named cosObject or has no
    /// dictionary child, an empty PDFCosObject is returned, with the stream still applied if one
    /// was found.
    /// </summary>
    internal static PDFObject ReadCosObjectXml(XmlNode node)
    {
      PDFCosObject output = new PDFCosObject();
      // Search dictionary and stream
      PDFDictionary _dictionary = null;
      byte[] _stream = null;
      if(node.Name == "cosObject")
      {
        for(int i = 0; i < node.ChildNodes.Count; i++)
        {
          if(node.ChildNodes[i].Name == "dictionary")
            _dictionary = PDFDictionary.ReadDictionaryXml(node.ChildNodes[i]);
          if(node.ChildNodes[i].Name == "stream")
            _stream = System.Convert.FromBase64String(node.ChildNodes[i].InnerText);
        }
      }
      if(_dictionary != null)
        output = new PDFCosObject(_dictionary);
      if(_stream != null)
        output.Stream = _stream;
      return output;
    }

    internal void SetItems(PDFDictionary dictionary)
    {
      // Takes over the given dictionary's map by reference, so both share the same entries from
      // here on.
      this.entries = dictionary.Items;
    }

    [System.Reflection.Obfuscation(Exclude = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The streaming context may carry a string of keys to leave out, each wrapped in semicolons;
      // e.g. ";/Parent;" skips /Parent. Any other key is written along with the "Keys" list and
      // the stream.
      string members = (context.Context != null) ? (string)context.Context : "";

      string keys = "";
      foreach(System.Collections.Generic.KeyValuePair<string, PDFObject> de in entries)
      {
        string key = de.Key;

        // Only keys with a ';' on both sides inside members match, so the exclusion string must
        // begin and end with ';'.
        if(members.IndexOf(";" + key + ";") == -1)
        {
          keys = keys + key + ";";
          info.AddValue(key, de.Value);
        }
      }
      info.AddValue("Keys", keys);
      // Stores the stream as a byte array, or null when there is none, for the deserialization
      // constructor to read back.
      info.AddValue("Stream", Stream);
    }
  }

  // Define a dictionary
  // This may be a direct object inside a Cos array or PDFDictionary
  [SerializableAttribute]
  internal class PDFDictionary : PDFValueBase, ISerializable
  {
    /// <summary>
    /// True for dictionaries created directly; the PDFCosObject constructors set it to false.
    /// </summary>
    internal bool isDirectObject;
    private bool disposed;
    /// <summary>
    /// Keys are stored with their leading '/', e.g. "/Type"; the writers strip and re-add it around
    /// name escaping.
    /// </summary>
    protected System.Collections.Generic.Dictionary<string, PDFObject> entries;

    public PDFDictionary()
    {
      entries = new System.Collections.Generic.Dictionary<string, PDFObject>();
      this.cosKind = CosKind.Dictionary;
      isDirectObject = true;
    }

    public PDFDictionary(System.Collections.Generic.Dictionary<string, PDFObject> items)
    {
      // The passed map is used as is, not copied; null falls back to a new empty map.
      entries = (items != null) ? items : new System.Collections.Generic.Dictionary<string, PDFObject>();
      this.cosKind = CosKind.Dictionary;
      isDirectObject = true;
    }

    protected PDFDictionary(SerializationInfo info, StreamingContext context)
    {
      if(info == null)
      {
        throw new ArgumentNullException("info");
      }

      entries = new System.Collections.Generic.Dictionary<string, PDFObject>();

      string[] keys = info.GetString("Keys").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
      for (int i = 0; i < keys.Length; i++)
      {
        this.entries[keys[i]] = (PDFObject)info.GetValue(keys[i], typeof(PDFObject));
      }

      this.cosKind = CosKind.Dictionary;
      isDirectObject = true;
    }

    // Supplementary properties
    internal System.Collections.Generic.Dictionary<string, PDFObject> Items
    {
      get
      {
        return this.entries;
      }
    }

    public int Count
    {
      get
      {
        return this.entries.Count;
      }
    }

    public override string ToString()
    {
      StringBuilder _sb = new StringBuilder();
      _sb.Append("<<");
      foreach(System.Collections.Generic.KeyValuePair<string, PDFObject> de in entries)
      {
        // Write indirect references as-is
        PDFCosObject _ref = de.Value as PDFCosObject;
        // Cos objects are shown as "key N 0 R" references; every other value uses its own
        // ToString.
        if(_ref != null)
          _sb.AppendFormat("{0} {1} 0 R\n", de.Key, _ref.ObjectId);
        else
          _sb.AppendFormat("{0} {1}\n", de.Key, de.Value.ToString());
      }
      _sb.Append(">>");
      return _sb.ToString();
    }

    // PDFDictionary only
    internal void WriteToContext(WriterContext session, long currentObjectId)
    {
      // Initialize result
      WriteAscii(session.OutputStream, "<<");

      // Iterate and go
      foreach(System.Collections.Generic.KeyValuePair<string, PDFObject> de in entries)
      {
        string key = de.Key;
        // Substring(1) drops the stored '/', the rest goes through EscapeName, and '/' is added
        // back; e.g. "/Type" is written as "/Type".
        key = "/" + FilterHelpers.EscapeName(key.Substring(1));
        // Is a reference as-is ???
        PDFCosObject _innerObject = de.Value as PDFCosObject;
        if(_innerObject != null)
        {
          // Only the reference is written here; the nested object's own body is not emitted by
          // this method.
          WriteAscii(session.OutputStream, string.Format("{0} {1} 0 R\n", key, _innerObject.ObjectId));
          continue;
        }
        // Is a PDFObject
        WriteAscii(session.OutputStream, string.Format("{0} ", key));
        // Direct values write themselves, getting the session, security handler and current object
        // number.
        de.Value.Write(session.ID, session.SecurityHandler, session.OutputStream, currentObjectId);
        WriteAscii(session.OutputStream, "\n");
      }

      // End / Close
      WriteAscii(session.OutputStream, ">>");
    }

    // PDFObject overrides
    public override void Write(int sessionId, StandardSecurityHandler securityHandler, Stream outputStream, long currentObjectId)
    {
      // Initialize result
      WriteAscii(outputStream, "<<");

      // Iterate and go
      foreach(System.Collections.Generic.KeyValuePair<string, PDFObject> de in entries)
      {
        string key = de.Key;
        key = "/" + FilterHelpers.EscapeName(key.Substring(1));
        // Is a reference as-is ???
        PDFCosObject _innerObject = de.Value as PDFCosObject;
        if(_innerObject != null)
        {
          WriteAscii(outputStream, string.Format("{0} {1} 0 R\n", key, _innerObject.ObjectId));
          continue;
        }
        // Is a PDFObject
        WriteAscii(outputStream, string.Format("{0} ", key));
        de.Value.Write(sessionId, securityHandler, outputStream, currentObjectId);
        WriteAscii(outputStream, "\n");
      }

      // End / Close
      WriteAscii(outputStream, ">>");
    }

    public override void Clear()
    {
      if(disposed)
        return;
      // Mark as disposed
      disposed = true;

      // When the map is shared through the constructor or SetItems, clearing it also empties the
      // other holder's entries.
      entries.Clear();
    }

    /// <summary>
    /// Builds a new direct dictionary whose values are each cloned with the shared exportedObjects
    /// map, so cos objects reached several times are copied once.
    /// </summary>
    public override PDFObject Clone(Hashtable exportedObjects)
    {
      PDFDictionary output = new PDFDictionary();

      foreach (System.Collections.Generic.KeyValuePair<string, PDFObject> de in entries)
      {
        PDFObject pdfObj = de.Value;
        output[de.Key] = pdfObj.Clone(exportedObjects);
      }

      return output;
    }

    /// <summary>
    /// Each value is cloned with the same option, so with pushCosObjects true nested cos objects
    /// come back as indirect references.
    /// </summary>
    public override PDFObject CloneWithOptions(bool pushCosObjects)
    {
      PDFDictionary output = new PDFDictionary();

      foreach (System.Collections.Generic.KeyValuePair<string, PDFObject> de in entries)
      {
        PDFObject pdfObj = de.Value;
        output[de.Key] = pdfObj.CloneWithOptions(pushCosObjects);
      }

      return output;
    }

    /// <summary>
    /// Each entry becomes a &lt;key name="…"&gt; element holding that value's own XML, all inside
    /// &lt;dictionary&gt;.
    /// </summary>
    internal override void WriteXml(XmlTextWriter xmlWriter)
    {
      xmlWriter.WriteStartElement("dictionary");
      foreach (System.Collections.Generic.KeyValuePair<string, PDFObject> de in entries)
      {
        PDFObject pdfObj = de.Value;

        xmlWriter.WriteStartElement("key");
        xmlWriter.WriteAttributeString("name", de.Key);
        pdfObj.WriteXml(xmlWriter);
        xmlWriter.WriteEndElement();
      }
      xmlWriter.WriteEndElement();
    }

    internal void WriteXmlExcluding(XmlTextWriter xmlWriter, string[] ignoreKeys)
    {
      xmlWriter.WriteStartElement("dictionary");
      foreach (System.Collections.Generic.KeyValuePair<string, PDFObject> de in entries)
      {
        string key = de.Key;
        // Keys listed in ignoreKeys are matched exactly, leading '/' included, and left out of the
        // output.
        if(Array.IndexOf<string>(ignoreKeys, key) == -1)
        {
          PDFObject pdfObj = de.Value;

          xmlWriter.WriteStartElement("key");
          xmlWriter.WriteAttributeString("name", key);
          pdfObj.WriteXml(xmlWriter);
          xmlWriter.WriteEndElement();
        }
      }
      xmlWriter.WriteEndElement();
    }

    /// <summary>
    /// Entries come from child elements with a non-empty name attribute; the value is built from
    /// the first child element, or PDFNull when there is none. A node not named "dictionary" yields
    /// an empty dictionary.
    /// </summary>
    internal static PDFDictionary ReadDictionaryXml(XmlNode node)
    {
      PDFDictionary dict = new PDFDictionary();
      if(node.Name == "dictionary")
      {
        for (int i = 0; i < node.ChildNodes.Count; i++)
        {
          XmlNode nodeKey = node.ChildNodes[i];
          if (nodeKey.Attributes["name"] != null)
          {
            string keyValue = nodeKey.Attributes["name"].Value;
            if (keyValue != "")
            {
              PDFObject obj = new PDFNull();
              if(nodeKey.ChildNodes.Count > 0)
              {
                obj = PDFObject.CreateFromXml(nodeKey.ChildNodes[0]);
              }
              dict[keyValue] = obj;
            }
          }
        }
      }
      return dict;
    }

    [System.Reflection.Obfuscation(Exclude = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Same exclusion rule as PDFCosObject.GetObjectData: keys found as ";key;" in the context
      // string are skipped, and no stream is stored.
      string members = (context.Context != null) ? (string)context.Context : "";

      string keys = "";
      foreach (System.Collections.Generic.KeyValuePair<string, PDFObject> de in entries)
      {
        string key = de.Key;

        if(members.IndexOf(";" + key + ";") == -1)
        {
          keys = keys + key + ";";
          info.AddValue(key, de.Value);
        }
      }
      info.AddValue("Keys", keys);
    }

    // Properties for each kind of object
    public PDFObject this[string key]
    {
      get
      {
        return GetEntry(key);
      }
      set
      {
        // Assigning null removes the key instead of storing a null value.
        if(value != null)
          SetEntry(key, value);
        else
          RemoveEntry(key);
      }
    }

    /// <summary>
    /// Returns a snapshot array, so callers can change the dictionary while looping over the
    /// result, as SignatureDictionary.Write does.
    /// </summary>
    public string[] Keys
    {
      get
      {
        // Writes all keys to an array
        string[] keys = new string[this.entries.Count];
        ((System.Collections.Generic.ICollection<string>)entries.Keys).CopyTo(keys, 0);
        return keys;
      }
    }

    internal PDFObject GetEntry(string key)
    {
      // Fetch a PDFObject (value)
      if(!entries.ContainsKey(key))
        return null;
      return this.entries[key];
    }

    internal PDFArray GetArray(string key, PDFArray defaultValue)
    {
      // Fetch a PDFObject (value)
      if(!entries.ContainsKey(key))
        return defaultValue;
      // A key that is present but not a PDFArray gives null, not defaultValue.
      return this.entries[key] as PDFArray;
    }

    /// <summary>
    /// Falls back to defaultValue both when the key is missing and when its value is not a
    /// PDFNumber.
    /// </summary>
    public double GetNumber(string key, double defaultValue)
    {
      // Fetch a PDFObject (value)
      double output = defaultValue;
      if(entries.ContainsKey(key))
      {
        PDFNumber _number = entries[key] as PDFNumber;
        if (_number != null)
          output = (_number).Value;
      }
      return output;
    }

    public double GetReal(string key, double defaultValue)
    {
      return GetNumber(key, defaultValue);
    }

    public int GetInt(string key, int defaultValue)
    {
      // The cast truncates toward zero; e.g. 3.9 gives 3 and -2.7 gives -2.
      return (int)GetNumber(key, defaultValue);
    }

    public long GetLong(string key, long defaultValue)
    {
      // Fetch a PDFObject (value)
      long output = defaultValue;
      if(entries.ContainsKey(key))
      {
        PDFNumber _number = entries[key] as PDFNumber;
        if(_number != null)
          output = (long) _number.Value;
      }
      return output;
    }

    public string GetText(string key, string defaultValue)
    {
      // Fetch a PDFObject (value)
      if(!entries.ContainsKey(key))
        return defaultValue;
      // Any value kind is accepted and turned into text with its ToString.
      return this.entries[key].ToString();
    }

    public byte[] GetBytes(string key, byte[] defaultValue)
    {
      // Fetch a PDFObject (value)
      byte[] output = defaultValue;
      if(entries.ContainsKey(key))
      {
        PDFString _string = entries[key] as PDFString;
        if (_string != null)
          output = (_string).BinaryValue;
      }
      return output;
    }

    public bool GetBool(string key, bool defaultValue)
    {
      // Fetch a PDFObject (value)
      bool output = defaultValue;
      if(entries.ContainsKey(key))
      {
        PDFBoolean _boolean = entries[key] as PDFBoolean;
        if (_boolean != null)
          output = (_boolean).Value;
      }
      return output;
    }

    public PDFDictionary GetDictionary(string key, PDFDictionary defaultValue)
    {
      // Fetch a PDFObject (value)
      PDFDictionary output = defaultValue;
      if(entries.ContainsKey(key))
      {
        PDFDictionary _dictionary = entries[key] as PDFDictionary;
        if(_dictionary != null)
          output = _dictionary;
      }
      return output;
    }

    internal PDFCosObject GetCosObject(string key, PDFCosObject defaultValue)
    {
      // Fetch a PDFObject (value)
      return (this.entries.ContainsKey(key)) ? this.entries[key] as PDFCosObject : defaultValue;
    }

    internal void SetEntry(string key, PDFObject value)
    {
      this.entries[key] = value;
    }

    public void SetNumber(string key, double value)
    {
      // An existing PDFNumber is changed in place, so any other holder of that same instance sees
      // the new value; a missing key or a value of another type gets a new PDFNumber.
      PDFNumber _value = this[key] as PDFNumber;
      if (_value == null)
      {
        _value = new PDFNumber();
        this.entries[key] = _value;
      }
      _value.Value = value;
    }

    public void SetReal(string key, double value)
    {
      PDFNumber _value = this[key] as PDFNumber;
      if (_value == null)
      {
        _value = new PDFNumber();
        this.entries[key] = _value;
      }
      _value.Value = value;
    }

    public void SetInt(string key, int value)
    {
      PDFNumber _value = this[key] as PDFNumber;
      if (_value == null)
      {
        _value = new PDFNumber();
        this.entries[key] = _value;
      }
      _value.Value = value;
    }

    public void SetLong(string key, long value)
    {
      PDFNumber _value = this[key] as PDFNumber;
      if (_value == null)
      {
        _value = new PDFNumber();
        this.entries[key] = _value;
      }
      _value.Value = value;
    }

    public void SetNameValue(string key, string value)
    {
      // An existing PDFName is updated in place; a value of any other type under this key is
      // replaced by a new PDFName.
      PDFName _value = this[key] as PDFName;
      if (_value == null)
      {
        _value = new PDFName();
        this.entries[key] = _value;
      }
      _value.Value = value;
    }

    public void SetNameEntry(string key, string value)
    {
      PDFName _value = this[key] as PDFName;
      if (_value == null)
      {
        _value = new PDFName();
        this.entries[key] = _value;
      }
      _value.Value = value;
    }

    public void SetDate(string key, DateTime value)
    {
      // The date is formatted by FormatPdfDate and stored as an ordinary string entry.
      SetString(key, global::PdfUtilities.PdfStringUtilities.FormatPdfDate(value));
    }

    public void SetString(string key, string value)
    {
      // Null becomes an empty string, so the entry always holds a text value.
      if(value == null)
        value = "";

      PDFString _value = this[key] as PDFString;
      if (_value == null)
      {
        _value = new PDFString();
        this.entries[key] = _value;
      }
      _value.Value = value;
      // BinaryValue is cleared so the text just set is the value in effect.
      _value.BinaryValue = null;
    }

    public void SetBytes(string key, byte[] value)
    {
      PDFString _value = this[key] as PDFString;
      if (_value == null)
      {
        _value = new PDFString();
        this.entries[key] = _value;
      }
      // Only BinaryValue is set; a text Value already on a reused PDFString is left as it was.
      _value.BinaryValue = value;
    }

    public void SetBool(string key, bool value)
    {
      PDFBoolean _value = this[key] as PDFBoolean;
      if (_value == null)
      {
        _value = new PDFBoolean();
        this.entries[key] = _value;
      }
      _value.Value = value;
    }

    public void SetDictionary(string key, PDFDictionary value)
    {
      // Unlike the indexer, a null value is stored as is rather than removing the key; the same
      // holds for SetCosObject and SetArray.
      this.entries[key] = value;
    }

    public void SetCosObject(string key, PDFCosObject value)
    {
      this.entries[key] = value;
    }

    public void SetNumberArray(string key, double[] value)
    {
      PDFArray _value = this[key] as PDFArray;
      if (_value == null)
      {
        _value = new PDFArray();
        this.entries[key] = _value;
      }
      else
        _value.Clear();
      for(int i = 0; i < value.Length; i++)
      {
        PDFNumber pnum = new PDFNumber(value[i]);
        _value.Add(pnum);
      }
    }

    public void SetArray(string key, PDFArray value)
    {
      this.entries[key] = value;
    }

    internal void RemoveEntry(string key)
    {
      // Missing keys are ignored.
      if(entries.ContainsKey(key))
        entries.Remove(key);
    }
  }

  // Define a customized object
  // This may be an inclusion in a Cos array, PDFDictionary
  [SerializableAttribute]
  internal class PDFCustomObject : PDFValueBase, ISerializable
  {
    /// <summary>
    /// Any .NET value carried alongside PDF objects; it is never written to PDF output or
    /// serialized.
    /// </summary>
    private object objectValue;

    public PDFCustomObject()
    {}

    public PDFCustomObject(object _value)
    {
      objectValue = _value;
    }

    protected PDFCustomObject(SerializationInfo info, StreamingContext context)
    {}

    public object Value
    {
      get
      {
        return objectValue;
      }
      set
      {
        objectValue = value;
      }
    }

    // Overrides
    public override void Write(int sessionId, StandardSecurityHandler securityHandler, Stream outputStream, long currentObjectId)
    {
      // Always written as the PDF null token, whatever Value holds.
      WriteAscii(outputStream, "null");
    }

    // Methods
    public override PDFObject Clone(Hashtable exportedObjects)
    {
      // Returns this same instance, so the original and the clone share one object.
      return this;
    }

    [System.Reflection.Obfuscation(Exclude = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {}
  }
}

namespace Signing {
  using System;
  using System.Globalization;
  using System.IO;
  using App.Forms;
  using PdfEncryption;
  using GARSALIX.Components.PDFEngine.PDFObjects;

  /// <summary>
  /// Signature dictionary whose Write records the output positions of its /ByteRange and /Contents
  /// values.
  /// </summary>
  internal class SignatureDictionary : PDFCosObject
  {
    // Fields
    private long contentsStartOffset;
    private long contentsEndOffset;
    private long byteRangeOffset;

    // Methods
    internal SignatureDictionary()
    {}

    internal SignatureDictionary(PDFDictionary dictionary)
    {
      // Entries are copied with CloneWithOptions(false), so nested values are rebuilt and not
      // shared with the source dictionary.
      foreach(string key in dictionary.Keys)
        SetEntry(key, dictionary[key].CloneWithOptions(false));
      // The original binary /Contents is replaced by its hex text as a name entry; since the
      // cloned value is a PDFString and not a PDFName, SetNameEntry stores a new PDFName.
      PDFString contents = dictionary["/Contents"] as PDFString;
      if(contents != null && contents.BinaryValue != null)
      {
        string hex = global::PdfUtilities.PdfStringUtilities.ToHexString(contents.BinaryValue);
        SetNameEntry("/Contents", hex);
      }
      // A bracketed run of spaces reserves room for the byte range, and Write records where this
      // value starts in ByteRangeOffset.
      SetNameEntry("/ByteRange", "[                                ]");
    }

    // Properties
    internal long ContentsStartOffset
    {
      get
      {
        return this.contentsStartOffset;
      }
      set
      {
        this.contentsStartOffset = value;
      }
    }

    internal long ContentsEndOffset
    {
      get
      {
        return this.contentsEndOffset;
      }
      set
      {
        this.contentsEndOffset = value;
      }
    }

    internal long ByteRangeOffset
    {
      get
      {
        return this.byteRangeOffset;
      }
      set
      {
        this.byteRangeOffset = value;
      }
    }

    public override void Write(int sessionId, StandardSecurityHandler securityHandler, Stream outputStream, long currentObjectId)
    {
      // Same per-session guard as WriteObject: the object is written once for a given session ID.
      if(MatchesObjectNumber(sessionId))
        return;
      this.objectNumber = sessionId;
      // Kept in writeOffset, which the inherited WriteIndirect prints as the cross-reference
      // entry; unlike WriteObject, nothing is added to XrefEntries here and no stream section is
      // written.
      this.writeOffset = outputStream.Position;
      WriteAscii(outputStream, string.Format(CultureInfo.InvariantCulture, "{0} 0 obj\n", objectId));

      // Keys are taken as a snapshot, and keys are written as stored, without the escaping that
      // WriteToContext applies.
      string[] keys = Keys;
      // Initialize result
      WriteAscii(outputStream, "<<\r\n");

      // Iterate and go
      foreach(string key in keys)
      {
        PDFObject _innerValue = this.GetEntry(key);

        // Is a reference as-is ???
        PDFCosObject _innerObject = _innerValue as PDFCosObject;
        if(_innerObject != null)
        {
          WriteAscii(outputStream, string.Format(CultureInfo.InvariantCulture, "{0} {1} 0 R\n", key, _innerObject.ObjectId));
          continue;
        }

        // Is a PDFObject
        WriteAscii(outputStream, string.Format(CultureInfo.InvariantCulture, "{0} ", key));
        // Taken after the key and its trailing space, so ByteRangeOffset points at the first byte
        // of the value.
        if(key == "/ByteRange")
          this.byteRangeOffset = outputStream.Position;
        // The /Contents value spans from contentsStartOffset up to, not including,
        // contentsEndOffset; e.g. a value written from position 500 to 9000 covers bytes 500 to
        // 8999.
        if(key == "/Contents")
          this.contentsStartOffset = outputStream.Position;

        _innerValue.Write(sessionId, securityHandler, outputStream, currentObjectId);

        if(key == "/Contents")
          this.contentsEndOffset = outputStream.Position;
        WriteAscii(outputStream, "\n");
      }

      // End / Close
      WriteAscii(outputStream, ">>");
      WriteAscii(outputStream, "\nendobj\n");
    }
  }
}

namespace GARSALIX.Components.PDFEngine.PDFObjects {
  using System;
  using System.Collections;
  using System.Globalization;
  using System.IO;
  using System.Xml;
  using System.Runtime.Serialization;
  using App.Fonts;
  using Fonts.Parsing;
  using PdfEncryption;

  // Represents an indirect reference
  // This may be as inclusion in Cos array or PDFDictionary
  [SerializableAttribute]
  internal class PDFIndirectReference : PDFValueBase, ISerializable
  {
    /// <summary>
    /// Object number and sequence (generation) number of the referenced object, as written in "N G
    /// R".
    /// </summary>
    private int m_RefObjectId;
    private int m_RefSeqNo;

    public PDFIndirectReference()
    {
      this.cosKind = CosKind.Reference;
    }

    public PDFIndirectReference(int refObjectId, int refSeqNo) : this()
    {
      m_RefObjectId = refObjectId;
      m_RefSeqNo = refSeqNo;
    }

    protected PDFIndirectReference(SerializationInfo info, StreamingContext context) : this()
    {
      if(info == null)
      {
        throw new ArgumentNullException("info");
      }

      RefObjectId = info.GetInt32("RefObjectId");
      RefSeqNo = info.GetInt32("RefSeqNo");
    }

    // Properties
    public int RefObjectId
    {
      get
      {
        return this.m_RefObjectId;
      }
      set
      {
        m_RefObjectId = value;
      }
    }

    public int RefSeqNo
    {
      get
      {
        return this.m_RefSeqNo;
      }
      set
      {
        m_RefSeqNo = value;
      }
    }

    // Overrides
    public override string ToString()
    {
      // Invariant culture keeps the numbers in plain digits, e.g. object 12, sequence 0 gives "12
      // 0 R".
      return string.Format(CultureInfo.InvariantCulture, "{0} {1} R", m_RefObjectId, m_RefSeqNo);
    }

    public override void Write(int sessionId, StandardSecurityHandler securityHandler, Stream outputStream, long currentObjectId)
    {
      WriteAscii(outputStream, ToString());
    }

    public override PDFObject Clone(Hashtable exportedObjects)
    {
      // Returns a new reference with the same numbers; exportedObjects is not consulted.
      return new PDFIndirectReference()
                 {
                   RefObjectId = this.RefObjectId,
                   RefSeqNo = this.RefSeqNo
                 };
    }

    internal override void WriteXml(XmlTextWriter xmlWriter)
    {
      xmlWriter.WriteStartElement("indirectReference");
      // The XML holds the reference text, e.g. <indirectReference>12 0 R</indirectReference>.
      xmlWriter.WriteString(ToString());
      xmlWriter.WriteEndElement();
    }

    [System.Reflection.Obfuscation(Exclude = true)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // The two numbers are stored under the same names that the deserialization constructor reads
      // back.
      info.AddValue("RefObjectId", RefObjectId);
      info.AddValue("RefSeqNo", RefSeqNo);
    }
  }
}
