/*
 * Reads and writes a binary layout made of a byte-order header, chained directories of fixed-size
 * entries, and trailing data. PcitureInfo reads it. The first two stream bytes choose a little- or
 * big-endian reader, and a marker number is checked. Then directory offsets are followed,
 * producing one ToolboxOptions per directory, each filled with LineTree entries, and whole-list
 * passes run afterward. GroupSettings writes it. It emits an entry count and entries whose offsets
 * are precomputed, then palette bytes, zero padding and row data (raw or deflated with two running
 * sums). Length fields are patched in place once the data size is known. Its fields must be set
 * through the properties before ListActivity or SelectResource runs.
 */
using System.Collections.Generic;
using System.ComponentModel;
namespace GARSALIX.Applications.PDFXplorer {

/// <summary>
/// Exception thrown by PcitureInfo.SearchFile when the leading bytes match neither byte order or
/// the marker check fails; it only passes its message to IconOptions.
/// </summary>
public class WindowList : IconOptions {

  public WindowList(string keywordsID)
    : base(keywordsID) {
  }

}

internal class PcitureInfo {

  #region Locals

  /// <summary>
  /// Directories in the order their offsets were followed; SearchFile appends to it, so calling
  /// SearchFile twice accumulates directories from both streams.
  /// </summary>
  private List<ToolboxOptions> keywordsID;

  #endregion Locals

  #region Constructor

  /// <summary>
  /// The list starts empty so ExtractControl returns a usable list even before any SearchFile call.
  /// </summary>
  internal PcitureInfo () {
    keywordsID = new List<ToolboxOptions>();
  }

  #endregion Constructor


  /// <summary>
  /// Returns the field itself, not a copy, so changes made by a caller alter this parser's result.
  /// </summary>
  internal List<ToolboxOptions> ExtractControl => keywordsID;

  internal void SearchFile (System.IO.Stream keywordsID) {
    // Forwards to the full overload with a fixed base offset and two fixed flag values.
    SearchFile(keywordsID, QueueHelper.SearchFile(1269309), QueueHelper.SearchFile(1269313) != 0, QueueHelper.SearchFile(1269317) != 0);
  }

  /// <summary>
  /// windowAvailable is added to every directory offset before seeking, so a layout embedded at a
  /// nonzero position in a larger stream still resolves. The stream must be seekable and positioned
  /// at the two leading bytes. The flags enable the optional NavigateAssembly and UncheckTextFile
  /// passes.
  /// </summary>
  internal void SearchFile (System.IO.Stream keywordsID, long windowAvailable, bool firstCategory, bool lastHandler) {
    BinaryNumberReader luQueue = null;
    var controlPanel = keywordsID.ReadByte();
    var marker = keywordsID.ReadByte();
    // The ternary combines the two byte tests: when the first byte differs, the result comes from
    // a fixed constant rather than from the second byte.
    if ((byte)(controlPanel != QueueHelper.SearchFile(1269321) ? QueueHelper.SearchFile(1269329) : marker == QueueHelper.SearchFile(1269325) ? 1 : 0) != 0) {
      luQueue = new LittleEndianNumberReader(keywordsID);
    }
    else if ((byte)(controlPanel != QueueHelper.SearchFile(1269333) ? QueueHelper.SearchFile(1269341) : marker == QueueHelper.SearchFile(1269337) ? 1 : 0) != 0) {
      luQueue = new BigEndianNumberReader(keywordsID);
    }
    else
      throw new WindowList(LineManager.ExtractControl(365955));

    // The marker is read with the chosen reader; from here on every number honours the detected
    // byte order.
    marker = luQueue.SearchFile();
    if ((marker == QueueHelper.SearchFile(1269345) ? 1 : 0) == QueueHelper.SearchFile(1269349))
      throw new WindowList(string.Format(LineManager.ExtractControl(366034), marker));

    // Directories form a chain. The loop ends on a sentinel offset, an offset already read, an
    // offset past the end of the stream, or a negative entry count, so a broken chain yields the
    // directories read so far instead of an exception.
    var readOffsets = new HashSet<uint>();
    while (true) {
      // The first offset comes right after the marker; later ones are read from wherever the
      // previous directory's entries ended, which is how the chain advances.
      var inefficiencies = luQueue.ToggleAssistant();
      if ((inefficiencies > (uint)QueueHelper.SearchFile(1269353) ? 1 : 0) == QueueHelper.SearchFile(1269357))
        break;
      // Besides exact repeats, this also stops cycles such as A to B to A, which would otherwise
      // loop forever.
      if (!readOffsets.Add(inefficiencies))
        break;
      // Checks the absolute position (base plus offset) against the stream length before seeking,
      // so the seek never lands past the end.
      if ((windowAvailable + inefficiencies < keywordsID.Length ? 1 : 0) == QueueHelper.SearchFile(1269361))
        break;
      keywordsID.Seek(windowAvailable + inefficiencies, (System.IO.SeekOrigin)QueueHelper.SearchFile(1269365));
      var entryCount = luQueue.SearchFile();
      if (entryCount < QueueHelper.SearchFile(1269369))
        break;
      // The directory is added before its entries are read, so a directory whose first entry ends
      // reading is still kept.
      var id = new ToolboxOptions(luQueue, (firstCategory ? 1 : 0) == QueueHelper.SearchFile(1269373));
      this.keywordsID.Add(id);
      // Counts entryCount down, one entry per pass, stopping early when RebuildToolbar reports the
      // end with null.
      for (; entryCount > QueueHelper.SearchFile(1269381); entryCount = (short)(entryCount - QueueHelper.SearchFile(1269377))) {
        var est = RebuildToolbar(luQueue);
        if (est == null)
          break;
        // Each entry is stored under its own ToggleAssistant value, read from the entry itself.
        id.ListActivity[est.ToggleAssistant] = est;
      }
    }

    // Every directory finishes AllocateNode before any starts EnableWindow, and likewise for the
    // optional passes that follow. Work that depends on other directories therefore sees them
    // already prepared.
    for (var i = QueueHelper.SearchFile(1269389); i < this.keywordsID.Count; i += QueueHelper.SearchFile(1269393))
      this.keywordsID[i].AllocateNode();

    for (var i = QueueHelper.SearchFile(1269397); i < this.keywordsID.Count; i += QueueHelper.SearchFile(1269401))
      this.keywordsID[i].EnableWindow();

    if (firstCategory)
      for (var i = QueueHelper.SearchFile(1269405); i < this.keywordsID.Count; i += QueueHelper.SearchFile(1269409))
        this.keywordsID[i].NavigateAssembly();

    if (lastHandler)
      for (var i = QueueHelper.SearchFile(1269413); i < this.keywordsID.Count; i += QueueHelper.SearchFile(1269417))
        this.keywordsID[i].UncheckTextFile();
  }

  /// <summary>
  /// Reads one entry: a key, a type, a count and a value, in that order. Returns null when the key
  /// fails the check, which ends the caller's entry loop. The reader is left just past the entry's
  /// fixed-size slot.
  /// </summary>
  private LineTree RebuildToolbar (BinaryNumberReader keywordsID) {
    var windowAvailable = keywordsID.RebuildToolbar();

    if ((windowAvailable > QueueHelper.SearchFile(1269421) ? 1 : 0) == QueueHelper.SearchFile(1269425))
      return null;

    var firstCategory = (StreamConverter)keywordsID.SearchFile();
    var lastHandler = keywordsID.ToggleDialog();
    var previousLock = (uint)QueueHelper.SearchFile(1269429);

    // For one type and count combination, the value is read with RebuildToolbar and a following
    // SearchFile read is discarded. The otherwise single ToggleAssistant read and this pair of
    // reads must consume the same slot width, or the following entry will be misread.
    if ((byte)((int)firstCategory != QueueHelper.SearchFile(1269433) ? QueueHelper.SearchFile(1269441) : lastHandler == QueueHelper.SearchFile(1269437) ? 1 : 0) != 0) {
      previousLock = keywordsID.RebuildToolbar();
      keywordsID.SearchFile();
    }
    else
      previousLock = keywordsID.ToggleAssistant();

    LineTree entry =
      new LineTree {
        ToggleAssistant = (ToolbarType)windowAvailable,
        BuildFile = firstCategory,
        DeleteDomain = previousLock,
        LoadOutline = lastHandler
      };

    // For this type the value is an offset. The numerator and denominator stored there are read
    // and divided, for example 300 and 4 give 75.0. When the denominator fails the check,
    // DeployEditor keeps its default instead of dividing.
    if ((int)firstCategory == QueueHelper.SearchFile(1269445)) {
      // The position is saved and restored so the next entry is read in sequence rather than from
      // the pointed-to data.
      var savedPosition = keywordsID.DeleteDomain.Position;
      keywordsID.DeleteDomain.Seek(previousLock, (System.IO.SeekOrigin)QueueHelper.SearchFile(1269449));
      var numerator = keywordsID.ToggleAssistant();
      var denominator = keywordsID.ToggleAssistant();
      keywordsID.DeleteDomain.Position = savedPosition;
      if (denominator > (uint)QueueHelper.SearchFile(1269453))
        entry.DeployEditor = (double)numerator / denominator;
    }

    return entry;
  }

}

#region Class GroupSettings

/// <summary>
/// Writes the layout: an optional leading header, the entry count, the entries with computed
/// offsets, two settings pairs, the reordered palette, zero padding, then the row data.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public class GroupSettings : StoreDictionary {

  #region Locals

  /// <summary>
  /// Data length returned by ExitProject when bookmark is set; only the four-argument constructor
  /// assigns it, so with the other constructor it stays zero.
  /// </summary>
  private long uriSet;
  private int linePosition;
  private int managerCache;
  /// <summary>
  /// Optional palette source: when non-null it adds one entry, grows urlSize and is written in
  /// reordered form before the padding.
  /// </summary>
  private byte[] urlCollection;
  /// <summary>
  /// When true, adds one extra entry and, for one nextUrl value, raises the count from
  /// DisconnectBitmap.
  /// </summary>
  private bool activeWrapper;
  /// <summary>
  /// Chooses the DisconnectBitmap result and which value the third mode entry receives; it is also
  /// written as its own entry.
  /// </summary>
  private short nextUrl;

  #endregion Locals

  #region Initialization

  /// <summary>
  /// Both constructors set the same three starting values; only this one leaves uriSet at zero.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public GroupSettings (int keywordsID, int windowAvailable, StreamBuffer firstCategory)
    : base(keywordsID, windowAvailable, firstCategory) {
    linePosition = QueueHelper.SearchFile(1270281);
    managerCache = QueueHelper.SearchFile(1270285);
    nextUrl = (short)QueueHelper.SearchFile(1270289);
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public GroupSettings (int keywordsID, int windowAvailable, BookmarkResolver firstCategory, long lastHandler)
    : base(keywordsID, windowAvailable, firstCategory) {
    linePosition = QueueHelper.SearchFile(1270293);
    managerCache = QueueHelper.SearchFile(1270297);
    nextUrl = (short)QueueHelper.SearchFile(1270301);
    uriSet = lastHandler;
  }

  #endregion Initialization

  #region Properties

  /// <summary>
  /// These properties read and write the fields directly with no checks; set them before writing,
  /// because SelectResource reads the fields directly.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public int UncheckTextFile {
    get => linePosition;
    set => linePosition = value;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public int AllocateNode {
    get => managerCache;
    set => managerCache = value;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public byte[] SortEmulator {
    get => urlCollection;
    set => urlCollection = value;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public bool EnableWindow {
    get => activeWrapper;
    set => activeWrapper = value;
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public short SearchLine {
    get => nextUrl;
    set => nextUrl = value;
  }

  #endregion Properties

  #region Methods

  [EditorBrowsable(EditorBrowsableState.Never)]
  public override void ListActivity (System.IO.Stream keywordsID) =>
    SelectResource(keywordsID, QueueHelper.SearchFile(1269457), QueueHelper.SearchFile(1269461), QueueHelper.SearchFile(1269465));

  [EditorBrowsable(EditorBrowsableState.Never)]
  public void SelectResource (System.IO.Stream keywordsID, int windowAvailable, int firstCategory, int lastHandler) {

    var azAscii = (AspectStream)(firstCategory == 0 ? QueueHelper.SearchFile(1269481) : firstCategory == QueueHelper.SearchFile(1269469) ? QueueHelper.SearchFile(1269477) : QueueHelper.SearchFile(1269473));
    var b = new System.IO.BinaryWriter(keywordsID);
    // The optional header goes before startPos is taken, so every computed offset already counts
    // it.
    if ((windowAvailable & QueueHelper.SearchFile(1269485)) == QueueHelper.SearchFile(1269489)) {
      b.Write((short)QueueHelper.SearchFile(1269493));
      b.Write((short)QueueHelper.SearchFile(1269497));
      b.Write(QueueHelper.SearchFile(1269501));
    }
    var startPos = keywordsID.Position;

    // Must equal the number of entries written below: fifteen always, plus one when activeWrapper
    // is set and one when urlCollection is non-null. Otherwise a reader parses the wrong number of
    // entries.
    var numberOfHeaderFields = (short)(urlCollection != null ? QueueHelper.SearchFile(1269509) : QueueHelper.SearchFile(1269505));
    if (activeWrapper)
      numberOfHeaderFields += (short)QueueHelper.SearchFile(1269513);

    var size = AttachView();
    // Integer division of this.y by size, with size minus a constant added first to control
    // rounding; with the default AttachView, size is this.y itself.
    var lines = (this.y + size - QueueHelper.SearchFile(1269517)) / size;

    b.Write(numberOfHeaderFields);
    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269521), (short)QueueHelper.SearchFile(1269525), this.type);
    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269529), (short)QueueHelper.SearchFile(1269533), this.y);
    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269537), (short)QueueHelper.SearchFile(1269541), this.x);
    // The braceless ifs pair as the language dictates: the first else belongs to the inner this.x
    // test, the second to the outer nextUrl test. Exactly one entry is written either way.
    if ((byte)(nextUrl == 0 ? QueueHelper.SearchFile(1269549) : nextUrl == QueueHelper.SearchFile(1269545) ? 1 : 0) != 0)
      if (this.x == QueueHelper.SearchFile(1269553))
        GenerateRegistry(b, (short)QueueHelper.SearchFile(1269557), (short)QueueHelper.SearchFile(1269561), QueueHelper.SearchFile(1269565));
      else
        GenerateRegistry(b, (short)QueueHelper.SearchFile(1269569), (short)QueueHelper.SearchFile(1269573), (int)azAscii);
    else
      GenerateRegistry(b, (short)QueueHelper.SearchFile(1269577), (short)QueueHelper.SearchFile(1269581), (int)azAscii);

    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269585), (short)QueueHelper.SearchFile(1269589), nextUrl);
    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269593), (short)QueueHelper.SearchFile(1269597), QueueHelper.SearchFile(1269601));

    var urlSize = urlCollection != null ? urlCollection.Length * QueueHelper.SearchFile(1269609) : QueueHelper.SearchFile(1269605);
    // Position where data after the directory begins: startPos, fixed header bytes, one entry size
    // per field, further fixed sizes, and urlSize. Adding an entry without updating
    // numberOfHeaderFields shifts every offset derived from this.
    var priorCount = startPos + QueueHelper.SearchFile(1269613) + numberOfHeaderFields * QueueHelper.SearchFile(1269617) + QueueHelper.SearchFile(1269621)
        + QueueHelper.SearchFile(1269625) + QueueHelper.SearchFile(1269629) + urlSize;

    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269633), (short)QueueHelper.SearchFile(1269637), (uint)priorCount, lines);
    // The same DisconnectBitmap value later sizes each row in ResolvePane, keeping this entry and
    // the row layout in agreement.
    var colorsCount = DisconnectBitmap();
    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269641), (short)QueueHelper.SearchFile(1269645), colorsCount);

    if (activeWrapper)
      GenerateRegistry(b, (short)QueueHelper.SearchFile(1269649), (short)QueueHelper.SearchFile(1269653), QueueHelper.SearchFile(1269657));

    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269661), (short)QueueHelper.SearchFile(1269665), size);
    b.Flush();

    // Flushed first so Position includes all writer output. newPos marks the entry written next,
    // which ResolvePane later overwrites with the real data length.
    var newPos = b.BaseStream.Position;
    // This entry gets ExitProject with a constant count when lines equals the constant. Otherwise
    // it points at a table past priorCount sized by lines, with count lines.
    if (lines == QueueHelper.SearchFile(1269669))
      GenerateRegistry(b, (short)QueueHelper.SearchFile(1269673), (short)QueueHelper.SearchFile(1269677), ExitProject(), QueueHelper.SearchFile(1269681));
    else {
      GenerateRegistry(b, (short)QueueHelper.SearchFile(1269685), (short)QueueHelper.SearchFile(1269689), (int)(priorCount + lines * QueueHelper.SearchFile(1269693)), lines);
    }
    // These two offsets point backward from the palette start by fixed amounts.
    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269697), (short)QueueHelper.SearchFile(1269701), (int)priorCount - urlSize - QueueHelper.SearchFile(1269705));
    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269709), (short)QueueHelper.SearchFile(1269713), (int)priorCount - urlSize - QueueHelper.SearchFile(1269717));
    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269721), (short)QueueHelper.SearchFile(1269725), QueueHelper.SearchFile(1269729));
    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269733), (short)QueueHelper.SearchFile(1269737), QueueHelper.SearchFile(1269741));
    GenerateRegistry(b, (short)QueueHelper.SearchFile(1269745), (short)QueueHelper.SearchFile(1269749), QueueHelper.SearchFile(1269753));

    // Points at the palette start, priorCount minus urlSize, with the source length as count.
    if (urlCollection != null)
      GenerateRegistry(b, (short)QueueHelper.SearchFile(1269757), (short)QueueHelper.SearchFile(1269761), (int)priorCount - urlSize, urlCollection.Length);

    b.Flush();
    long lastPosCompressed = QueueHelper.SearchFile(1269765);
    bool overflow = QueueHelper.SearchFile(1269769) != 0;
    byte[] padding;
    // When the flag bit matches, a constant goes into the size slot and nothing is patched later.
    // Otherwise the slot position is kept in lastPosCompressed so ResolvePane can rewrite it.
    if ((windowAvailable & QueueHelper.SearchFile(1269773)) == QueueHelper.SearchFile(1269777))
      b.Write(QueueHelper.SearchFile(1269781));
    else {
      lastPosCompressed = b.BaseStream.Position;
      var priorFileSize = priorCount + ExitProject();
      // When the check fails, a placeholder is written and overflow is set; the exception is
      // deferred until all data has been written.
      if ((byte)(priorFileSize < (uint)QueueHelper.SearchFile(1269785) ? QueueHelper.SearchFile(1269793) : (int)azAscii == QueueHelper.SearchFile(1269789) ? 1 : 0) != 0) {
        b.Write(QueueHelper.SearchFile(1269797));
        overflow = QueueHelper.SearchFile(1269801) != 0;
      }
      else
        b.Write((uint)priorCount + ExitProject());
    }
    // Each setting is followed by a constant, giving two value pairs.
    b.Write(linePosition);
    b.Write(QueueHelper.SearchFile(1269805));
    b.Write(managerCache);
    b.Write(QueueHelper.SearchFile(1269809));
    // Flushed before writing straight to keywordsID, so the writer's output stays ahead of the
    // palette bytes.
    b.Flush();

    if (urlCollection != null) {
      var palette = new byte[urlSize];
      // Rearranges the interleaved source: for each of colorCount groups, six bytes are written
      // into three destination blocks offset by multiples of colorCount, so each component ends up
      // in its own consecutive block.
      for (int colorCount = urlCollection.Length / QueueHelper.SearchFile(1269813), index = QueueHelper.SearchFile(1269817); index < colorCount; index += QueueHelper.SearchFile(1269905)) {
        palette[QueueHelper.SearchFile(1269821) * index] = urlCollection[QueueHelper.SearchFile(1269825) * index];
        palette[QueueHelper.SearchFile(1269829) * index + QueueHelper.SearchFile(1269833)] = urlCollection[QueueHelper.SearchFile(1269837) * index];
        palette[QueueHelper.SearchFile(1269841) * (index + colorCount)] = urlCollection[QueueHelper.SearchFile(1269845) * index + QueueHelper.SearchFile(1269849)];
        palette[QueueHelper.SearchFile(1269853) * (index + colorCount) + QueueHelper.SearchFile(1269857)] = urlCollection[QueueHelper.SearchFile(1269861) * index + QueueHelper.SearchFile(1269865)];
        palette[QueueHelper.SearchFile(1269869) * (index + QueueHelper.SearchFile(1269873) * colorCount)] = urlCollection[QueueHelper.SearchFile(1269877) * index + QueueHelper.SearchFile(1269881)];
        palette[QueueHelper.SearchFile(1269885) * (index + QueueHelper.SearchFile(1269889) * colorCount) + QueueHelper.SearchFile(1269893)] = urlCollection[QueueHelper.SearchFile(1269897) * index + QueueHelper.SearchFile(1269901)];
      }
      keywordsID.Write(palette, QueueHelper.SearchFile(1269909), urlSize);
    }

    // The zero buffer always exists, but is written only when lines exceeds the constant; it lies
    // after the palette and before the row data.
    padding = new byte[lines * QueueHelper.SearchFile(1269913) * QueueHelper.SearchFile(1269917)];
    if (lines > QueueHelper.SearchFile(1269921))
      b.Write(padding);

    b.Flush();
    // Passes priorCount, the patch position of the length entry and the size slot position so
    // ResolvePane can fill them in after writing data.
    ResolvePane(b, azAscii, (uint)priorCount, (uint)newPos, (uint)lastPosCompressed, lines, lastHandler);

    // Closing the writer also closes keywordsID, so after this exception the caller's stream
    // cannot be used.
    if (overflow) {
      b.Close();
      throw new TreeNodeSettings(LineManager.ExtractControl(366149), lastHandler + QueueHelper.SearchFile(1269925));
    }

  }

  protected void GenerateRegistry (System.IO.BinaryWriter keywordsID, short windowAvailable, short firstCategory, int lastHandler) {
    // Uses a fixed default count.
    GenerateRegistry(keywordsID, windowAvailable, firstCategory, lastHandler, QueueHelper.SearchFile(1269929));
  }

  /// <summary>
  /// Writes key, type, count, value in that order. The parameters list the value before the count,
  /// so pass arguments by that order, not by the written order.
  /// </summary>
  protected void GenerateRegistry (System.IO.BinaryWriter keywordsID, short windowAvailable, short firstCategory, int lastHandler, int previousLock) {
    keywordsID.Write(windowAvailable);
    keywordsID.Write(firstCategory);
    keywordsID.Write(previousLock);
    keywordsID.Write(lastHandler);
  }

  /// <summary>
  /// Same layout for unsigned values such as priorCount.
  /// </summary>
  protected void GenerateRegistry (System.IO.BinaryWriter keywordsID, short windowAvailable, short firstCategory, uint lastHandler, int previousLock) {
    keywordsID.Write(windowAvailable);
    keywordsID.Write(firstCategory);
    keywordsID.Write(previousLock);
    keywordsID.Write(lastHandler);
  }

  /// <summary>
  /// Row grouping unit for the lines calculation; it can be overridden to change how many lines the
  /// table reports.
  /// </summary>
  protected virtual int AttachView () => y;

  /// <summary>
  /// Data length in bytes: uriSet when rows come from bookmark, otherwise the length of bmp.
  /// </summary>
  protected virtual uint ExitProject () => bookmark != null ? (uint)uriSet : (uint)bmp.Length;

  /// <summary>
  /// Maps nextUrl to a per-position count, adding more in one branch when activeWrapper is set; any
  /// unmatched nextUrl keeps the starting value.
  /// </summary>
  private int DisconnectBitmap () {

    var colorsCount = QueueHelper.SearchFile(1269933);
    if ((byte)(!(nextUrl != 0 && nextUrl != QueueHelper.SearchFile(1269937)) ? QueueHelper.SearchFile(1269945) : nextUrl == QueueHelper.SearchFile(1269941) ? 1 : 0) != 0)
      colorsCount = QueueHelper.SearchFile(1269949);
    else if (nextUrl == QueueHelper.SearchFile(1269953)) {
      colorsCount = QueueHelper.SearchFile(1269957);
      if (activeWrapper)
        colorsCount += QueueHelper.SearchFile(1269961);
    }
    else if (nextUrl == QueueHelper.SearchFile(1269965))
      colorsCount = QueueHelper.SearchFile(1269969);

    return colorsCount;
  }

  /// <summary>
  /// Writes bmp through one of two writers, measuring its length either from the return value or
  /// from the position change. It then patches the entry at lastHandler, optionally rewrites the
  /// size at previousLock as firstCategory plus that length, and seeks back to the end.
  /// </summary>
  protected virtual void CheckBookmark (System.IO.BinaryWriter keywordsID, AspectStream windowAvailable, int firstCategory, int lastHandler, int previousLock, int uriSet) {
    if (((int)windowAvailable == QueueHelper.SearchFile(1269973) ? 1 : 0) == QueueHelper.SearchFile(1269977)) {
      var lastPos = keywordsID.BaseStream.Position;
      long newPos = QueueHelper.SearchFile(1269981);

      if ((int)windowAvailable == QueueHelper.SearchFile(1269985)) {
        newPos = TemplateResolver.ToggleBitmap(this.bmp, keywordsID.BaseStream);
      }
      else {
        var tc = new AssistantHelper(new PdfDictionary());
        tc.ListActivity(this.bmp, keywordsID.BaseStream);
        newPos = keywordsID.BaseStream.Position - lastPos;
      }

      keywordsID.Flush();
      lastPos += newPos;
      keywordsID.Seek(lastHandler, (System.IO.SeekOrigin)QueueHelper.SearchFile(1269989));
      GenerateRegistry(keywordsID, (short)QueueHelper.SearchFile(1269993), (short)QueueHelper.SearchFile(1269997), (int)newPos);

      if (previousLock > QueueHelper.SearchFile(1270001)) {
        keywordsID.Seek(previousLock, (System.IO.SeekOrigin)QueueHelper.SearchFile(1270005));
        keywordsID.Write(firstCategory + (int)newPos);
      }

      keywordsID.BaseStream.Seek((int)lastPos, (System.IO.SeekOrigin)QueueHelper.SearchFile(1270009));
    }
    else
      this.bmp.WriteTo(keywordsID.BaseStream);
  }

  /// <summary>
  /// firstCategory is priorCount, lastHandler the length entry position, previousLock the size slot
  /// (used only above the threshold), and urlCollection the message value. In the non-raw mode,
  /// data is written at the current end, then both fields are patched and the position is restored.
  /// </summary>
  protected virtual void ResolvePane (System.IO.BinaryWriter keywordsID, AspectStream windowAvailable, uint firstCategory, uint lastHandler, uint previousLock, int uriSet,
    int urlCollection) {
    if (((int)windowAvailable == QueueHelper.SearchFile(1270013) ? 1 : 0) == QueueHelper.SearchFile(1270017)) {
      var lastPos = keywordsID.BaseStream.Position;

      // Bytes per row from type, DisconnectBitmap() and this.x with a rounding division; one
      // buffer of this size is reused for every row.
      var paddingSize = (this.type * DisconnectBitmap() * this.x + QueueHelper.SearchFile(1270021)) / QueueHelper.SearchFile(1270025);
      var line = new byte[paddingSize];
      long newPos = QueueHelper.SearchFile(1270029);
      if ((int)windowAvailable == QueueHelper.SearchFile(1270033)) {
        var copyBuffer = new byte[QueueHelper.SearchFile(1270037)];
        // MemoryStream over a fixed array cannot grow, so deflate output produced between two
        // drains must fit in byteArray.
        var byteArray = new byte[copyBuffer.Length * QueueHelper.SearchFile(1270041)];
        var msDecompressed = new System.IO.MemoryStream(byteArray);
        System.IO.Stream bufferStream = keywordsID.BaseStream;
        var dataArray = new byte[QueueHelper.SearchFile(1270045)];

        dataArray[QueueHelper.SearchFile(1270049)] = (byte)QueueHelper.SearchFile(1270053);
        dataArray[QueueHelper.SearchFile(1270057)] = (byte)QueueHelper.SearchFile(1270061);

        // A short fixed header is written straight to the stream before any compressed row.
        bufferStream.Write(dataArray, QueueHelper.SearchFile(1270065), QueueHelper.SearchFile(1270069));

        // Two running sums passed by ref; the row methods update them per input byte, and they are
        // appended after the data.
        var num = (uint)QueueHelper.SearchFile(1270073);
        var num2 = (uint)QueueHelper.SearchFile(1270077);
        // Rows come from bookmark via ExitDevice when it is set, otherwise from bmp via
        // CheckDialog.
        newPos = this.bookmark != null ? ExitDevice(keywordsID.BaseStream, line, byteArray, msDecompressed, ref num, ref num2) : CheckDialog(keywordsID.BaseStream, line, byteArray, msDecompressed, ref num, ref num2);

        newPos += QueueHelper.SearchFile(1270081);

        // Bytes DeflateStream emitted on disposal are still in msDecompressed and are written
        // here.
        keywordsID.BaseStream.Write(byteArray, QueueHelper.SearchFile(1270085), (int)msDecompressed.Position);
        newPos += msDecompressed.Position;
        // Appends num2 then num, each as its shifted byte followed by its low byte.
        keywordsID.BaseStream.WriteByte((byte)(num2 >> QueueHelper.SearchFile(1270089)));
        keywordsID.BaseStream.WriteByte((byte)num2);
        keywordsID.BaseStream.WriteByte((byte)(num >> QueueHelper.SearchFile(1270093)));
        keywordsID.BaseStream.WriteByte((byte)num);
        newPos += QueueHelper.SearchFile(1270097);
      }
      else {
        if (this.bookmark != null) {
          var dataConverter = new LzwOutputBuffer(keywordsID.BaseStream);
          var processingUnit = new XmlFileCollection(dataConverter, "");
          // AllocateTemplate and DeleteEditor run before the rows and CopyProcess after them; rows
          // are fetched from bookmark one at a time into line.
          var processElement = processingUnit.AllocateTemplate();
          processingUnit.DeleteEditor();
          for (var i = QueueHelper.SearchFile(1270101); i < this.y; i += QueueHelper.SearchFile(1270113)) {
            ((ActivatorFactory)this.bookmark).ToggleMenu(i, line, QueueHelper.SearchFile(1270105), line.Length);
            var rj = processingUnit.JoinEmulator(line, QueueHelper.SearchFile(1270109), line.Length);
          }

          var rh = processingUnit.CopyProcess();
        }
        else {
          var tc = new AssistantHelper(new PdfDictionary());
          tc.ListActivity(this.bmp, keywordsID.BaseStream);
        }

        newPos = keywordsID.BaseStream.Position - lastPos;
      }

      keywordsID.Flush();
      lastPos += newPos;
      // Overwrites the placeholder entry written in SelectResource. Both use the five-argument
      // layout, so the rewrite fits the same bytes.
      keywordsID.BaseStream.Seek(lastHandler, (System.IO.SeekOrigin)QueueHelper.SearchFile(1270117));
      GenerateRegistry(keywordsID, (short)QueueHelper.SearchFile(1270121), (short)QueueHelper.SearchFile(1270125), (int)newPos);

      if (previousLock > (uint)QueueHelper.SearchFile(1270129)) {
        keywordsID.Flush();
        keywordsID.BaseStream.Seek(previousLock, (System.IO.SeekOrigin)QueueHelper.SearchFile(1270133));

        var compressedSize = firstCategory + newPos;
        // A failing size check writes a constant, closes the writer and its stream, and throws at
        // once.
        if ((compressedSize < (uint)QueueHelper.SearchFile(1270137) ? 1 : 0) == QueueHelper.SearchFile(1270141)) {
          keywordsID.Write(QueueHelper.SearchFile(1270145));
          keywordsID.Flush();
          keywordsID.Close();
          throw new TreeNodeSettings(LineManager.ExtractControl(366149), urlCollection + QueueHelper.SearchFile(1270149));
        }

        keywordsID.Write(firstCategory + (uint)newPos);
      }

      // Returns to the end of the written data so later writes append instead of overwriting the
      // patched fields.
      keywordsID.BaseStream.Seek(lastPos, (System.IO.SeekOrigin)QueueHelper.SearchFile(1270153));
    }
    else {
      // Raw mode: rows from bookmark are copied unchanged, or bmp is written whole; nothing is
      // patched.
      if (this.bookmark != null) {
        var deleteLine = DisconnectBitmap();
        var line = new byte[this.type * deleteLine];
        for (var i = QueueHelper.SearchFile(1270157); i < this.y; i += QueueHelper.SearchFile(1270169)) {
          ((ActivatorFactory)this.bookmark).ToggleMenu(i, line, QueueHelper.SearchFile(1270161), line.Length);
          keywordsID.BaseStream.Write(line, QueueHelper.SearchFile(1270165), line.Length);
        }
      }
      else
        this.bmp.WriteTo(keywordsID.BaseStream);
    }
  }

  /// <summary>
  /// Reads each row from bmp into windowAvailable, deflates it into lastHandler, copies what
  /// lastHandler holds to keywordsID, and rewinds it. Returns the bytes copied. Output still
  /// buffered at disposal stays in lastHandler for the caller, which later reads its Position, so
  /// the leaveOpen argument must keep it open.
  /// </summary>
  private long CheckDialog (System.IO.Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, System.IO.MemoryStream lastHandler, ref uint previousLock, ref uint uriSet) {
    long newPos = QueueHelper.SearchFile(1270173);
    using (var msCompressed = new System.IO.Compression.DeflateStream(lastHandler, (System.IO.Compression.CompressionMode)QueueHelper.SearchFile(1270177), QueueHelper.SearchFile(1270181) != 0)) {
      for (var i = QueueHelper.SearchFile(1270185); i < this.y; i += QueueHelper.SearchFile(1270225)) {
        var j = this.bmp.Read(windowAvailable, 0, windowAvailable.Length);
        msCompressed.Write(windowAvailable, QueueHelper.SearchFile(1270197), windowAvailable.Length);
        keywordsID.Write(firstCategory, QueueHelper.SearchFile(1270201), (int)lastHandler.Position);
        newPos += lastHandler.Position;
        lastHandler.Position = QueueHelper.SearchFile(1270205);
        for (var k = QueueHelper.SearchFile(1270209); k < windowAvailable.Length; k += QueueHelper.SearchFile(1270221)) {
          // Per byte, the first sum adds the byte and the second adds the first, each reduced
          // modulo a constant.
          previousLock = (previousLock + windowAvailable[k]) % (uint)QueueHelper.SearchFile(1270213);
          uriSet = (uriSet + previousLock) % (uint)QueueHelper.SearchFile(1270217);
        }
      }
    }
    return newPos;
  }

  /// <summary>
  /// Same as CheckDialog, but each row is filled by bookmark's ToggleMenu instead of being read
  /// from bmp.
  /// </summary>
  private long ExitDevice (System.IO.Stream keywordsID, byte[] windowAvailable, byte[] firstCategory, System.IO.MemoryStream lastHandler, ref uint previousLock, ref uint uriSet) {
    long newPos = QueueHelper.SearchFile(1270229);
    using (var msCompressed = new System.IO.Compression.DeflateStream(lastHandler, (System.IO.Compression.CompressionMode)QueueHelper.SearchFile(1270233), QueueHelper.SearchFile(1270237) != 0)) {
      for (var i = QueueHelper.SearchFile(1270241); i < this.y; i += QueueHelper.SearchFile(1270277)) {
        ((ActivatorFactory)this.bookmark).ToggleMenu(i, windowAvailable, QueueHelper.SearchFile(1270245), windowAvailable.Length);
        msCompressed.Write(windowAvailable, QueueHelper.SearchFile(1270249), windowAvailable.Length);
        keywordsID.Write(firstCategory, QueueHelper.SearchFile(1270253), (int)lastHandler.Position);
        newPos += lastHandler.Position;
        lastHandler.Position = QueueHelper.SearchFile(1270257);
        for (var j = QueueHelper.SearchFile(1270261); j < windowAvailable.Length; j += QueueHelper.SearchFile(1270273)) {
          previousLock = (previousLock + windowAvailable[j]) % (uint)QueueHelper.SearchFile(1270265);
          uriSet = (uriSet + previousLock) % (uint)QueueHelper.SearchFile(1270269);
        }
      }
    }
    return newPos;
  }

  #endregion Methods
}

#endregion Class GroupSettings

}
