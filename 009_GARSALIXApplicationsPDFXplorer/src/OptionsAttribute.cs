/*
 * Keeps records looked up by key in a list searched with BinarySearch and, for each list index, a
 * flat sequence of entries split into consecutive ranges by end offsets, then runs a pass over a
 * glyph buffer for each entry. The lookup methods reuse one probe record whose key is overwritten
 * before each search, so they change this instance's state. DisableOutline walks the ranges in
 * order, loads each entry's flags and position into a DiskSite, and hands it to FormatTextFile.
 * FormatTextFile picks a forward pass (OpenOutline) or a backward pass (JoinStub), and both test
 * each position with Takes. SortEmulator and PublishReference differ only in the provider they
 * build for DisableOutline.
 */
using System.Collections.Generic;
namespace GARSALIX.Applications.PDFXplorer {
 internal partial class OptionsAttribute {
  internal const int keywordsID = 8;
  internal const int windowAvailable = 255;
  internal
   uint[] firstCategory;
  internal
   bool[] lastHandler;
  /// <summary>
  /// List.BinarySearch needs this list kept in ascending keywordsID order, as defined by
  /// MenuItemQueue.Compare.
  /// </summary>
  internal
   List<MenuItemQueue> previousLock;
  /// <summary>
  /// Flat entry sequences, one list per index; the end offsets in urlCollection cut each list into
  /// consecutive ranges.
  /// </summary>
  internal
   List<BuilderResolver>[] uriSet;
  /// <summary>
  /// Range records per index; each keywordsID is the exclusive end of its range in the matching
  /// uriSet list, read by CheckBookmark and DisableOutline.
  /// </summary>
  private
   List<PackageConverter>[] urlCollection;
  /// <summary>
  /// Reusable search probe: it is both the item and the comparer passed to BinarySearch, so every
  /// lookup overwrites its key.
  /// </summary>
  private
   MenuItemQueue urlLength;
  private
   int firstPropStore;
  /// <summary>
  /// Sizes come from QueueHelper; only the two uriSet and urlCollection slots assigned here get
  /// lists, and any other slot stays null.
  /// </summary>
  internal OptionsAttribute() {
   firstCategory=new uint[QueueHelper.SearchFile(1503258)];
   lastHandler=new bool[QueueHelper.SearchFile(1503262)];
   uriSet=new List<BuilderResolver>[QueueHelper.SearchFile(1503266)];
   uriSet[QueueHelper.SearchFile(1503270)]=new List<BuilderResolver>();
   uriSet[QueueHelper.SearchFile(1503274)]=new List<BuilderResolver>();
   urlCollection=new List<PackageConverter>[QueueHelper.SearchFile(1503278)];
   urlCollection[QueueHelper.SearchFile(1503282)]=new List<PackageConverter>();
   urlCollection[QueueHelper.SearchFile(1503286)]=new List<PackageConverter>();
   previousLock=new List<MenuItemQueue>();
   urlLength=new MenuItemQueue();
  }
  internal List<PackageConverter>[] LoadOutline {
   get { return urlCollection; }
  }
  internal int ToggleBitmap {
   get { return firstPropStore; }
   set { firstPropStore=value; }
  }
  internal int IncreaseXmlFile(
   TemplateFactory key,
   out int count) {
   // BinarySearch returns a negative number, the complement of the insertion point, when no record
   // has the key; the index is checked against a QueueHelper threshold before use.
   urlLength.keywordsID=
   key;
   int index= previousLock
   .BinarySearch(
   urlLength,
   urlLength);
   MenuItemQueue
   entry=
   index>=QueueHelper.SearchFile(1503090)
   ?previousLock[index]
   :null;
   // With no matching record, both the out count and the return fall back to values from
   // QueueHelper.
   count=entry!=null
   ?entry.lastHandler:QueueHelper.SearchFile(1503094);
   return entry!=null?entry.previousLock
   :QueueHelper.SearchFile(1503098);
  }
  internal int ListActivity(
   TemplateFactory key) {
   // Same probe search as IncreaseXmlFile; returns the record's uriSet field or a QueueHelper
   // fallback.
   urlLength.keywordsID=
   key;
   int index= previousLock
   .BinarySearch(
   urlLength,
   urlLength);
   MenuItemQueue
   entry=
   index>=QueueHelper.SearchFile(1503110)
   ?previousLock[index]
   :null;
   return entry!=null
   ?entry.uriSet:QueueHelper.SearchFile(1503114);
  }
  internal uint AttachView(
   uint slot,
   TemplateFactory key) {
   // slot indexes the matched record's windowAvailable array, so it must be below that array's
   // length; records built with the key-only constructor have no arrays.
   urlLength.keywordsID=
   key;
   int index= previousLock
   .BinarySearch(
   urlLength,
   urlLength);
   MenuItemQueue
   entry=
   index>=QueueHelper.SearchFile(1503118)
   ?previousLock[index]
   :null;
   return(uint)
   (entry!=null
   ?(int)entry.windowAvailable[
   (int)slot]:QueueHelper.SearchFile(1503122));
  }
  internal uint ExitProject(
   uint slot,
   TemplateFactory key) {
   // Mirrors AttachView but reads the record's firstCategory array.
   urlLength.keywordsID=
   key;
   int index= previousLock
   .BinarySearch(
   urlLength,
   urlLength);
   MenuItemQueue
   entry=
   index>=QueueHelper.SearchFile(1503126)
   ?previousLock[index]
   :null;
   return(uint)
   (entry!=null
   ?(int)entry.firstCategory[
   (int)slot]:QueueHelper.SearchFile(1503130));
  }
  internal List<BuilderResolver>
  CheckBookmark(
   uint list,
   uint position) {
   // A position past the range count yields an empty list rather than throwing; a position equal
   // to the count is allowed and selects the tail after the last range end.
   if(position>
   urlCollection[
   (int)list]
   .Count) {
    return new List
    <BuilderResolver>();
   }
   // start is the previous range's end, read at position minus a QueueHelper offset; position 0
   // uses a start value from QueueHelper instead.
   uint start=
   position==0
   ?(uint)QueueHelper.SearchFile(1503134)
   :(uint)urlCollection[
   (int)list]
   [(int)
   position-QueueHelper.SearchFile(1503138)].keywordsID;
   uint end=
   position>=
   urlCollection[
   (int)list]
   .Count
   ?(uint)
   uriSet[
   (int)list]
   .Count:
   (uint)urlCollection[
   (int)list]
   [(int)
   position].keywordsID;
   // With range ends 3 and 7 and ten entries, position 1 gives end 7 and position 2 gives end 10;
   // GetRange copies end minus start entries and throws ArgumentOutOfRangeException if start
   // exceeds end.
   return uriSet[
   (int)list]
   .GetRange(
   (int)start,
   (int)(end-start));
  }
  internal void ResolvePane(
   uint list,
   HashSet<uint> ids) {
   // Walks uriSet[list] with a start and step from QueueHelper; HashSet.Add ignores ids already
   // present, so a repeated id is kept once.
   for(int index=QueueHelper.SearchFile(1503142);
   index<uriSet[
   (int)list]
   .Count;
   index+=QueueHelper.SearchFile(1503146)) {
    ids.Add(
    (uint)uriSet[
    (int)list]
    [index].keywordsID);
   }
  }
  /// <summary>
  /// Returns a QueueHelper constant without running any pass when the buffer length is zero or the
  /// site's SaveComponent matches a QueueHelper value; otherwise it runs one pass and returns that
  /// pass's result.
  /// </summary>
  internal static bool
  FormatTextFile(
   DiskSite site,
   ProcessProvider provider,
   NetworkSettings settings) {
   GlyphBuffer scope=
   site.FormatTextFile;
   if(scope.UncheckTextFile==0
   ?QueueHelper.SearchFile(1503190)!=0
   :site.SaveComponent==QueueHelper.SearchFile(1503186)) {
    return QueueHelper.SearchFile(1503194)!=0;
   }
   bool result=QueueHelper.SearchFile(1503198)!=0;
   site.UncheckDevice(
   settings
   .ToggleAssistant.
   AllocateConnection());
   // PublishStub chooses the direction. The forward branch starts SelectResource at a QueueHelper
   // position and wraps OpenOutline in AttachToolbox and DisposeDockingPane when
   // provider.ToggleAssistant matches. The other branch starts at UncheckTextFile minus a
   // QueueHelper offset for the backward JoinStub.
   if((settings
   .ToggleAssistant.
   PublishStub()?1:0)==QueueHelper.SearchFile(1503202)) {
    if((provider
    .ToggleAssistant?1:0)==QueueHelper.SearchFile(1503206)) {
     scope.AttachToolbox();
    }
    scope.SelectResource=QueueHelper.SearchFile(1503210);
    result=OpenOutline(site,
    settings);
    if((provider
    .ToggleAssistant?1:0)==QueueHelper.SearchFile(1503214)) {
     scope.DisposeDockingPane();
    }
   } else {
    scope.SelectResource=
     scope.UncheckTextFile-QueueHelper.SearchFile(1503218);
    result=JoinStub(site,
    settings);
   }
   return result;
  }
  /// <summary>
  /// Applies the lookup at each glyph it may take, from the first on; where it does not apply
  /// the glyph moves on to the output run.
  /// </summary>
  private static bool OpenOutline(DiskSite site, NetworkSettings settings) {
   GlyphBuffer scope=site.FormatTextFile;
   bool result=false;
   // This loop never moves SelectResource itself; it ends only when settings.SearchFile or
   // scope.QuoteAssembly advances it. SearchFile runs only where Takes holds, and any failure
   // passes the position to QuoteAssembly.
   while(scope.SelectResource<scope.UncheckTextFile) {
    if(Takes(site,settings)&&settings.SearchFile(site)) {
     result=true;
    } else {
     scope.QuoteAssembly();
    }
   }
   return result;
  }
  /// <summary>
  /// Applies the lookup in place from the last glyph back to the first.
  /// </summary>
  private static bool JoinStub(DiskSite site, NetworkSettings settings) {
   GlyphBuffer scope=site.FormatTextFile;
   bool result=false;
   // Unlike OpenOutline, every position is tried: the |= operator does not short-circuit, and the
   // loop steps SelectResource down until it drops below zero.
   for(;scope.SelectResource>=0;scope.SelectResource--) {
    if(Takes(site,settings)) {
     result|=settings.SearchFile(site);
    }
   }
   return result;
  }
  /// <summary>
  /// Runs three short-circuited tests in order: RebuildToolbar must accept glyph.AttachView,
  /// glyph.CheckBookmark must share a set bit with site.SaveComponent, and then LoadConnection must
  /// succeed. For example, CheckBookmark 0b0110 with SaveComponent 0b0100 passes the mask test,
  /// while 0b1000 fails it and LoadConnection is never called.
  /// </summary>
  private static bool Takes(DiskSite site, NetworkSettings settings) {
   PcitureHelper glyph=site.FormatTextFile.RegisterConfig();
   return settings.RebuildToolbar(glyph.AttachView)&&(glyph.CheckBookmark&site.SaveComponent)!=0&&site.LoadConnection(glyph,site.NavigateAssembly);
  }
  internal void DisableOutline(
   ProcessProvider provider,
   IconProvider icons,
   ReferenceContext context,
   GlyphBuffer scope) {
   // item is set once, outside the range loop, so it carries over from one range to the next: each
   // range covers uriSet[list] from the previous range's end up to its own keywordsID. A range end
   // that is not above the current item runs no entries.
   int list=
   provider.BuildFile,item=
   QueueHelper.SearchFile(1503222);
   DiskSite site=new DiskSite(
   list,context,scope,
   provider);
   site.CopyProcess(
   new DiskSite.
   LineScope(
   provider));
   for(int group=QueueHelper.SearchFile(1503226);
   group<urlCollection[
   list].Count;
   group+=QueueHelper.SearchFile(1503254)) {
    PackageConverter
    range=
    urlCollection[list][group];
    for(;
    item<range.keywordsID;
    item+=QueueHelper.SearchFile(1503250)) {
     BuilderResolver
     entry=
     uriSet[list][item];
     int id=
     entry.keywordsID;
     // Each entry fetches its settings by id and loads its flags and start position into the
     // shared site before FormatTextFile runs; the pass result is discarded.
     NetworkSettings
     settings=
     provider.ToggleDialog(
     id);
     site.DisableAddin(id);
     site.DisconnectBitmap(
     entry.uriSet,QueueHelper.SearchFile(1503234)!=0);
     site.CheckDialog(
     entry.firstCategory,QueueHelper.SearchFile(1503238)!=0);
     site.ExitDevice(
     entry.windowAvailable,QueueHelper.SearchFile(1503242)!=0);
     site.SelectResource=
     entry.lastHandler;
     site.DeleteEditor(
     entry.previousLock,QueueHelper.SearchFile(1503246)!=0);
     FormatTextFile(
     site,
     provider,settings);
    }
    // After its entries have run, a range that has a PaneManager calls ExtractControl with the
    // same icons, context and scope.
    if(range.windowAvailable!=
    null) {
     range.windowAvailable
     .ExtractControl(
     icons,
     context,
     scope);
    }
   }
  }
  internal void SortEmulator(
   IconProvider icons,
   ReferenceContext context,
   GlyphBuffer scope) {
   // Differs from PublishReference only in its provider, a DatabaseEventArgs built from
   // context.ExitDevice.
   DatabaseEventArgs
   provider=new
   DatabaseEventArgs(
   context.ExitDevice);
   DisableOutline(provider,
   icons,context,
   scope);
  }
  internal void PublishReference(
   IconProvider icons,
   ReferenceContext context,
   GlyphBuffer scope) {
   ToolboxList
   provider=new ToolboxList(
   context.
   DeleteEditor);
   DisableOutline(provider,
   icons,context,
   scope);
  }
  internal class MenuItemQueue
  :IComparer<MenuItemQueue> {
   internal TemplateFactory
   keywordsID;
   internal
   uint[] windowAvailable;
   internal
   uint[] firstCategory;
   internal int lastHandler,
    previousLock,uriSet;
   internal
   bool urlCollection,
   urlLength,
   firstPropStore,
   linePosition,
   managerCache;
   /// <summary>
   /// Used for the probe, this constructor allocates both slot arrays with QueueHelper sizes; the
   /// key-only constructor below leaves them null.
   /// </summary>
   internal MenuItemQueue() {
    windowAvailable=
    new uint[QueueHelper.SearchFile(2676807)];
    firstCategory=
    new uint[QueueHelper.SearchFile(2676811)];
   }
   internal
   MenuItemQueue(
    TemplateFactory
    key) {
    this.keywordsID=
    key;
   }
   public int
   Compare(
    MenuItemQueue x,
    MenuItemQueue y) {
    // Orders records by keywordsID cast to int, returning QueueHelper values for less, greater and
    // equal; the BinarySearch calls on previousLock depend on this ordering.
    return(int)
    x.keywordsID<
    (int)y.keywordsID
    ?QueueHelper.SearchFile(2676803):(int)
    x.keywordsID>
    (int)y.keywordsID?
    QueueHelper.SearchFile(2676799):QueueHelper.SearchFile(2676795);
   }
  }
  internal class BuilderResolver
  :IComparer<BuilderResolver> {
   internal ushort
    keywordsID;
   internal
   bool windowAvailable,
    firstCategory,
    lastHandler,
    previousLock;
   internal int uriSet;
   internal TemplateFactory
    urlCollection;
   public BuilderResolver() {
   }
   public int
   Compare(
    BuilderResolver x,
    BuilderResolver y) {
    // Applies the same three-way ordering to the ushort keywordsID.
    return x.keywordsID<y.
    keywordsID
    ?QueueHelper.SearchFile(2676823):x.keywordsID>
    y.
    keywordsID?QueueHelper.SearchFile(2676819):QueueHelper.SearchFile(2676815);
   }
  }
  internal class
  PackageConverter {
   /// <summary>
   /// Exclusive end offset of this range within the matching uriSet list.
   /// </summary>
   internal uint
    keywordsID;
   internal
   PaneManager
    windowAvailable;
   public
   PackageConverter(
   ) {
   }
  }
 }
}
