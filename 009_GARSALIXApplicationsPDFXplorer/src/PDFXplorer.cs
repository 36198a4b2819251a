/*
 * Wraps lower-level objects in property facades. Most classes keep the object passed to their
 * constructor in a private field, read properties straight from it, and after most writes call the
 * inherited SearchNode with a PackageSite code taken from QueueHelper.SearchFile, usually with
 * null as the second argument. Most classes derive from ProcessToken, which receives the same
 * object as a DatabaseDesigner, so a subclass and its bases work on one underlying instance
 * through different fields. Constructors set the inherited firstPropStore flag, and because a
 * derived constructor runs after its base, the derived value is the one kept. DeploymentCollection
 * and MenuList hold back an old value for a later NavigateAssembly call, while DriveInfo and
 * DialogToken do real work: shifting a stored region and acting on a link target.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
  /// <summary>
  /// Exposes two properties of the wrapped IconConverter and raises a SearchNode notification with
  /// its own code after each write.
  /// </summary>
  public class PackageManager : ProcessToken
  {
    private IconConverter managerCache;

    public PackageManager(IconConverter keywordsID) : base(keywordsID)
    {
      managerCache = keywordsID;
      // This runs after the base constructors, so it replaces any firstPropStore value they set;
      // the flag is true only when the looked-up integer is nonzero.
      firstPropStore = QueueHelper.SearchFile(60125) != 0;
    }

    public MethodSerializer DisposeDockingPane
    {
      get { return managerCache.ShowConnection; }
      set
      {
        managerCache.ShowConnection = value;
        // The store comes before the SearchNode call, so that call runs after the wrapped object
        // already holds the new value.
        SearchNode((PackageSite)QueueHelper.SearchFile(60117), null);
      }
    }

    public QueueScope ExitIcon
    {
      get { return managerCache.AllocateComponent; }
      set
      {
        managerCache.AllocateComponent = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60121), null);
      }
    }
  }


  /// <summary>
  /// VectorOptions has no field of its own. ConnectAction reaches the ActionQueue through the
  /// inherited previousLock, so previousLock must hold an ActionQueue or the cast throws
  /// InvalidCastException. Because the constructor body is empty, firstPropStore keeps the value
  /// set in MenuList's constructor.
  /// </summary>
  public class VectorOptions : LineConverter
  {
    public VectorOptions(ActionQueue keywordsID) : base(keywordsID)
    {
    }

    public int ConnectAction
    {
      get { return ((ActionQueue) previousLock).ExtractToolbox; }
      set
      {
        ((ActionQueue) previousLock).ExtractToolbox = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60129), null);
      }
    }
  }

  /// <summary>
  /// Adds ConnectAction to the two properties inherited from PartitionLayout; the QueueManager is
  /// also stored by each base, so all of them act on one instance.
  /// </summary>
  public class SolutionEventArgs : PartitionLayout
  {
    private QueueManager activeWrapper;

    public SolutionEventArgs(QueueManager keywordsID) : base(keywordsID)
    {
      activeWrapper = keywordsID;
      // PartitionLayout's constructor has already set firstPropStore from its own lookup by the
      // time this line runs, and this assignment overwrites it.
      firstPropStore = QueueHelper.SearchFile(60137) != 0;
    }

    public int ConnectAction
    {
      get { return activeWrapper.ExtractToolbox; }
      set
      {
        activeWrapper.ExtractToolbox = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60133), null);
      }
    }
  }

  public class ProcessContext : ProcessToken
  {
    private DirectoryQueue nextUrl;

    public ProcessContext(DirectoryQueue keywordsID) : base(keywordsID)
    {
      nextUrl = keywordsID;
      firstPropStore = QueueHelper.SearchFile(60169) != 0;
    }

    public string OpenStream
    {
      get { return nextUrl.IncreasePage; }
      set
      {
        // An unchanged value skips both the store and the notification. String != compares
        // contents, so writing an equal string, or null over null, does nothing.
        if (value != OpenStream)
        {
          nextUrl.IncreasePage = value;
          SearchNode((PackageSite)QueueHelper.SearchFile(60141), null);
        }
      }
    }

    public MethodSerializer DisposeDockingPane
    {
      get { return nextUrl.ShowConnection; }
      set
      {
        nextUrl.ShowConnection = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60145), null);
      }
    }

    public MethodSerializer QuoteAssembly
    {
      get { return nextUrl.DeployPlugin; }
      set
      {
        nextUrl.DeployPlugin = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60149), null);
      }
    }

    public PartitionCollection OrderTreeNode
    {
      get { return nextUrl.ExtractSolution; }
      set
      {
        // A null point throws before any state changes.
        if (value == null) throw new ArgumentNullException(LineManager.ExtractControl(346908));

        // The setter never writes ExtractSolution back to the DirectoryQueue; it replaces the
        // inherited SaveComponent with an IconCollection made from the point's SearchFile and
        // RebuildToolbar plus two looked-up values. A later get therefore still returns the
        // wrapped ExtractSolution.
        SaveComponent = new IconCollection(value.SearchFile, value.RebuildToolbar, QueueHelper.ToggleAssistant(60153),
          QueueHelper.ToggleAssistant(60161));
      }
    }

    /// <summary>
    /// SplitActivator, SaveConfig and QuoteRegistry forward without calling SearchNode, so writes
    /// to them raise no notification.
    /// </summary>
    public byte[] SplitActivator
    {
      get { return nextUrl.DeployComponent; }
      set { nextUrl.DeployComponent = value; }
    }

    public string SaveConfig
    {
      get { return nextUrl.SplitStream; }
      set { nextUrl.SplitStream = value; }
    }


    public int AttachToolbox
    {
      // The result is the current length of SplitActivator, so a null array makes this getter
      // throw NullReferenceException.
      get { return SplitActivator.Length; }
    }

    public string QuoteRegistry
    {
      get { return nextUrl.OpenSelection; }
      set { nextUrl.OpenSelection = value; }
    }
  }


  /// <summary>
  /// SelectionQueue derives from BookmarkToken directly rather than ProcessToken, so it has no
  /// Detach. Each of its eight setters stores into the DeviceType and then calls SearchNode with a
  /// different code and null.
  /// </summary>
  public class SelectionQueue : BookmarkToken
  {
    private DeviceType activePropStore;

    public SelectionQueue(DeviceType keywordsID) : base(keywordsID)
    {
      activePropStore = keywordsID;
      firstPropStore = QueueHelper.SearchFile(60205) != 0;
    }

    public string TestNetwork
    {
      get { return activePropStore.BuildEmulator; }
      set
      {
        activePropStore.BuildEmulator = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60173), null);
      }
    }

    public OptionsTree IncreaseDomain
    {
      get { return activePropStore.CloneIcon; }
      set
      {
        activePropStore.CloneIcon = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60177), null);
      }
    }

    public NodeQueue EditPage
    {
      get { return activePropStore.BatchBuildControl; }
      set
      {
        activePropStore.BatchBuildControl = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60181), null);
      }
    }

    public MethodSerializer DisposeDockingPane
    {
      get { return activePropStore.ShowConnection; }
      set
      {
        activePropStore.ShowConnection = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60185), null);
      }
    }

    public MethodSerializer SaveConnection
    {
      get { return activePropStore.HideWindow; }
      set
      {
        activePropStore.HideWindow = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60189), null);
      }
    }

    public double ClearDomain
    {
      get { return activePropStore.AttachDirectory; }
      set
      {
        activePropStore.AttachDirectory = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60193), null);
      }
    }

    public OptionsTree PublishSolution
    {
      get { return activePropStore.SearchMemory; }
      set
      {
        activePropStore.SearchMemory = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60197), null);
      }
    }

    public MethodSerializer QuoteCondition
    {
      get { return activePropStore.CloseDisk; }
      set
      {
        activePropStore.CloseDisk = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60201), null);
      }
    }
  }

  public class DeploymentCollection : ProcessToken
  {
    private ContextSettings rootVariable;

    /// <summary>
    /// Holds the ClearDisk value captured just before PublishImage was last replaced, and is null
    /// once NavigateAssembly has sent it.
    /// </summary>
    private IconCollection versionMap;

    public DeploymentCollection(ContextSettings keywordsID) : base(keywordsID)
    {
      rootVariable = keywordsID;
      firstPropStore = QueueHelper.SearchFile(60229) != 0;
      versionMap = null;
    }

    public PartitionCollection[][] PublishImage
    {
      get { return rootVariable.ConnectContext; }
      set
      {
        // ClearDisk is read before ConnectContext changes, so the value passed here and later in
        // NavigateAssembly is the one from before the edit, even if ClearDisk would read
        // differently afterwards.
        versionMap = rootVariable.ClearDisk;
        rootVariable.ConnectContext = value;
        Dictionary<BookmarkToken, IconCollection> dictionary = new Dictionary<BookmarkToken, IconCollection>
        {
          [this] = versionMap
        };
        SearchNode((PackageSite)QueueHelper.SearchFile(60209), dictionary);
      }
    }

    public QueueScope HideNode
    {
      get { return rootVariable.UnregisterAssembly; }
      set
      {
        rootVariable.UnregisterAssembly = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60213), null);
      }
    }

    /// <summary>
    /// Runs only while the inherited windowAvailable flag is set, and resets that flag from a
    /// lookup before notifying; whether a repeated call does anything depends on that reset value.
    /// </summary>
    public override void NavigateAssembly()
    {
      if (windowAvailable)
      {
        windowAvailable = QueueHelper.SearchFile(60217) != 0;
        Dictionary<BookmarkToken, IconCollection> dictionary = null;
        PackageSite packageSite = (PackageSite)QueueHelper.SearchFile(60221);
        // A pending value from PublishImage selects a different PackageSite and is passed keyed by
        // this object. Clearing versionMap afterwards means the value is sent once, and later
        // calls fall back to the plain site with a null dictionary.
        if (versionMap != null)
        {
          packageSite = (PackageSite)QueueHelper.SearchFile(60225);
          dictionary = new Dictionary<BookmarkToken, IconCollection>
          {
            [this] = versionMap
          };
          versionMap = null;
        }

        SearchNode(packageSite, dictionary);
      }
    }
  }

  public class DriveInfo : ProcessToken
  {
    private EmulatorOptions pathCollection;

    public DriveInfo(EmulatorOptions keywordsID) : base(keywordsID)
    {
      pathCollection = keywordsID;
      firstPropStore = QueueHelper.SearchFile(60325) != 0;
    }

    public MethodSerializer DisposeDockingPane
    {
      get { return pathCollection.ShowConnection; }
      set
      {
        pathCollection.ShowConnection = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60233), null);
      }
    }

    public QueueScope DeleteIcon
    {
      get { return pathCollection.FormatVector; }
      set
      {
        pathCollection.FormatVector = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60237), null);
      }
    }

    public DirectoryList FormatRegistry
    {
      get { return pathCollection.CloneDirectory; }
      set
      {
        pathCollection.CloneDirectory = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60241), null);
      }
    }

    public DirectoryList CheckServer
    {
      get { return pathCollection.UnregisterReference; }
      set
      {
        pathCollection.UnregisterReference = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60245), null);
      }
    }

    public PartitionCollection ClearFile
    {
      get { return pathCollection.CheckEditor; }
      set
      {
        pathCollection.CheckEditor = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60249), null);
      }
    }

    public PartitionCollection InsertActivity
    {
      get { return pathCollection.FindBitmap; }
      set
      {
        pathCollection.FindBitmap = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60253), null);
      }
    }

    /// <summary>
    /// Shifts both stored points by the change between two IconCollections and rewrites the PDF
    /// entries that hold them. For example, ToggleDialog 100 in keywordsID and 130 in
    /// windowAvailable, with ToggleAssistant 50 and 40, gives num 30 and num2 -10, so a point at
    /// (10, 20) becomes (40, 10) before FormatControl maps it.
    /// </summary>
    internal override void UncheckTextFile(IconCollection keywordsID, IconCollection windowAvailable)
    {
      double num = windowAvailable.ToggleDialog - keywordsID.ToggleDialog;
      double num2 = windowAvailable.ToggleAssistant - keywordsID.ToggleAssistant;
      // The points are read through the getters and never assigned back through the setters, so
      // this method raises no SearchNode notification.
      PartitionCollection propertyVectorMax = ClearFile;
      propertyVectorMax.SearchFile += num;
      propertyVectorMax.RebuildToolbar += num2;
      PartitionCollection propertyVectorMin = InsertActivity;
      propertyVectorMin.SearchFile += num;
      propertyVectorMin.RebuildToolbar += num2;
      // The PDF arrays below are written from FormatControl's results, not from the shifted
      // points, so the mapping must come after the shift.
      propertyVectorMax = uriSet.DeployEditor.FormatControl(propertyVectorMax);
      propertyVectorMin = uriSet.DeployEditor.FormatControl(propertyVectorMin);
      // Four slots of the existing array are overwritten in place at looked-up indexes; the cast
      // throws InvalidCastException if the wrapperHeader entry is some other PdfObject.
      PdfArray referenceType = (PdfArray) pathCollection.CopyMenu[AspectSettings.wrapperHeader];
      referenceType[QueueHelper.SearchFile(60257)] = new PdfNumber(propertyVectorMax.SearchFile);
      referenceType[QueueHelper.SearchFile(60261)] = new PdfNumber(propertyVectorMax.RebuildToolbar);
      referenceType[QueueHelper.SearchFile(60265)] = new PdfNumber(propertyVectorMin.SearchFile);
      referenceType[QueueHelper.SearchFile(60269)] = new PdfNumber(propertyVectorMin.RebuildToolbar);
      double valuePackageVector = DeleteIcon.DeleteDomain;
      PdfDictionary copyMenu = pathCollection.CopyMenu;
      GroupEditor propertyPackageNodes = AspectSettings.versionInitialized;
      // The new box stored under versionInitialized uses the smaller and larger coordinate of the
      // two points, widened on each side by a looked-up factor times DeleteIcon.DeleteDomain. For
      // mapped points (40, 10) and (20, 30), the minima are 20 and 10 and the maxima 40 and 30
      // before padding, and Math.Min and Math.Max make the order of the points irrelevant.
      double[] array = new double[QueueHelper.SearchFile(60273)];
      array[QueueHelper.SearchFile(60277)] = Math.Min(propertyVectorMin.SearchFile, propertyVectorMax.SearchFile) -
                                             QueueHelper.ToggleAssistant(60281) * valuePackageVector;
      array[QueueHelper.SearchFile(60289)] = Math.Min(propertyVectorMin.RebuildToolbar, propertyVectorMax.RebuildToolbar) -
                                             QueueHelper.ToggleAssistant(60293) * valuePackageVector;
      array[QueueHelper.SearchFile(60301)] = Math.Max(propertyVectorMin.SearchFile, propertyVectorMax.SearchFile) +
                                             QueueHelper.ToggleAssistant(60305) * valuePackageVector;
      array[QueueHelper.SearchFile(60313)] = Math.Max(propertyVectorMin.RebuildToolbar, propertyVectorMax.RebuildToolbar) +
                                             QueueHelper.ToggleAssistant(60317) * valuePackageVector;
      copyMenu[propertyPackageNodes] = new PdfArray(array);
    }
  }

  public class DialogToken : BookmarkToken
  {
    private ViewSettings reasonList;

    public DialogToken(ViewSettings keywordsID) : base(keywordsID)
    {
      reasonList = keywordsID;
      firstPropStore = QueueHelper.SearchFile(60357) != 0;
    }

    /// <summary>For the subclasses built from a name (ImageManager); what the name is, is in no file.</summary>
    public DialogToken(string keywordsID) : base(null)
    {
      throw new NotSupportedException("DialogToken(string): the base that takes a name is in no file.");
    }

    public QueueScope ExitIcon
    {
      get { return reasonList.AllocateComponent; }
      set
      {
        reasonList.AllocateComponent = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60329), null);
      }
    }

    /// <summary>
    /// LoadReference, EnableSelection and LoadDeployment forward without any SearchNode call.
    /// </summary>
    public PageResolver LoadReference
    {
      get { return reasonList.PrintWindow; }
      set { reasonList.PrintWindow = value; }
    }

    public ImageFactory EnableSelection
    {
      get { return reasonList.ReduceDialog; }
      set { reasonList.ReduceDialog = value; }
    }

    public ControlToken LoadDeployment
    {
      get { return reasonList.UnregisterComponent; }
      set { reasonList.UnregisterComponent = value; }
    }


    /// <summary>
    /// Acts on the target held in PrintWindow and picks one of three branches by comparing its
    /// LoadOutline, cast to int, with three looked-up codes. A null PrintWindow or an unmatched
    /// code does nothing.
    /// </summary>
    internal void ToggleMemory(FunctionEventArgs keywordsID)
    {
      if (reasonList.PrintWindow != null)
      {
        int actionType = (int) reasonList.PrintWindow.LoadOutline;
        if (actionType == QueueHelper.SearchFile(60333))
        {
          ActionSite actionSite = (ActionSite) reasonList.PrintWindow;
          ImageFactory imageFactory = actionSite.ResolvePane;
          // A QueueSite target is swapped for the entry that SaveSymbol holds under its
          // IncreaseXmlFile, then for that entry's OpenNetwork. The cast throws
          // InvalidCastException if the stored entry is not a QueueSite.
          if (actionSite.ResolvePane is QueueSite queueSite2)
          {
            imageFactory = keywordsID.ReplaceGroup.ToggleBitmap.SaveSymbol[queueSite2.IncreaseXmlFile];
            if (imageFactory != null)
            {
              imageFactory = ((QueueSite) imageFactory).OpenNetwork;
            }
          }

          if (imageFactory != null)
          {
            // num starts at a looked-up default. It is replaced by the template's position in
            // ExitTemplate or by a ProjectCollection's FormatTextFile, and any other target type
            // keeps the default.
            int num = QueueHelper.SearchFile(60345);
            if (imageFactory is TemplateEventArgs templateEventArgs)
            {
              num = keywordsID.ReplaceGroup.ToggleBitmap.ExitTemplate.IndexOf(templateEventArgs.JoinStub);
            }
            else if (imageFactory is ProjectCollection projectCollection)
            {
              num = projectCollection.FormatTextFile;
            }

            // Below the lower bound, a looked-up flag decides the outcome. Otherwise num must be
            // less than ExitTemplate.Count, so with 5 templates num 4 is accepted and num 5 is
            // not.
            if (num < QueueHelper.SearchFile(60349)
                  ? QueueHelper.SearchFile(60353) != 0
                  : num < keywordsID.ReplaceGroup.ToggleBitmap.ExitTemplate.Count)
            {
              keywordsID.CopyGroup = num;
            }
          }
        }
        else if (actionType == QueueHelper.SearchFile(60337))
        {
          BuilderQueue builderQueue = (BuilderQueue) reasonList.PrintWindow;
          ProjectCollection projectCollection2 = builderQueue.ResolvePane;
          if (projectCollection2 != null)
          {
            int formatTextFile = projectCollection2.FormatTextFile;
            // File.Exists returns false rather than throwing for a missing or invalid path.
            // AttachView runs first and CopyGroup is set before ListActivity receives the new
            // ClientSerializer.
            if (System.IO.File.Exists(builderQueue.DisableOutline))
            {
              keywordsID.ReplaceGroup.AttachView();
              keywordsID.CopyGroup = formatTextFile;
              keywordsID.ReplaceGroup.ListActivity(new ClientSerializer(builderQueue.DisableOutline));
            }
          }
        }
        else if (actionType == QueueHelper.SearchFile(60341))
        {
          ProcessSettings processSettings = (ProcessSettings) reasonList.PrintWindow;
          // Only absolute, non-file URIs reach Process.Start. Relative text, unparsable strings
          // and file: URIs are ignored, and AbsoluteUri passes the normalized form rather than the
          // raw string.
          if (Uri.TryCreate(processSettings.OpenStream, UriKind.Absolute, out Uri targetUri) && !targetUri.IsFile)
          {
            Process.Start(targetUri.AbsoluteUri);
          }
        }
      }
    }
  }


  /// <summary>
  /// Base for most wrappers here. It receives the object as a DatabaseDesigner and exposes Detach,
  /// whose setter notifies through SearchNode in the same way as the subclass setters.
  /// </summary>
  public class ProcessToken : BookmarkToken
  {
    private DatabaseDesigner logCount;


    protected ProcessToken(DatabaseDesigner keywordsID) : base(keywordsID)
    {
      logCount = keywordsID;
    }

    public double Detach
    {
      get { return logCount.ResolvePackage; }
      set
      {
        logCount.ResolvePackage = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60361), null);
      }
    }
  }

  /// <summary>
  /// Passes a FunctionList straight to MenuList and adds nothing of its own.
  /// </summary>
  public class LineConverter : MenuList
  {
    public LineConverter(FunctionList keywordsID) : base(keywordsID)
    {
    }
  }

  /// <summary>
  /// Uses the same deferred pattern as DeploymentCollection: PublishImage saves the pre-write
  /// ClearDisk, and NavigateAssembly sends it once with a different PackageSite.
  /// </summary>
  public class MenuList : ProcessToken
  {
    private SymbolDictionary nodeInitialized;

    private IconCollection versionMap;

    public MenuList(SymbolDictionary keywordsID) : base(keywordsID)
    {
      nodeInitialized = keywordsID;
      firstPropStore = QueueHelper.SearchFile(60389) != 0;
      versionMap = null;
    }

    public PartitionCollection[] PublishImage
    {
      get { return nodeInitialized.ConnectContext; }
      set
      {
        versionMap = nodeInitialized.ClearDisk;
        nodeInitialized.ConnectContext = value;
        Dictionary<BookmarkToken, IconCollection> dictionary = new Dictionary<BookmarkToken, IconCollection>
        {
          [this] = versionMap
        };
        SearchNode((PackageSite)QueueHelper.SearchFile(60365), dictionary);
      }
    }

    public MethodSerializer DisposeDockingPane
    {
      get { return nodeInitialized.ShowConnection; }
      set
      {
        nodeInitialized.ShowConnection = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60369), null);
      }
    }

    public QueueScope ExitIcon
    {
      get { return nodeInitialized.AllocateComponent; }
      set
      {
        nodeInitialized.AllocateComponent = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60373), null);
      }
    }

    public override void NavigateAssembly()
    {
      if (windowAvailable)
      {
        windowAvailable = QueueHelper.SearchFile(60377) != 0;
        Dictionary<BookmarkToken, IconCollection> dictionary = null;
        PackageSite packageSite = (PackageSite)QueueHelper.SearchFile(60381);
        if (versionMap != null)
        {
          packageSite = (PackageSite)QueueHelper.SearchFile(60385);
          dictionary = new Dictionary<BookmarkToken, IconCollection>
          {
            [this] = versionMap
          };
          // Clearing after building the dictionary sends the saved value only on the first
          // NavigateAssembly after each PublishImage write.
          versionMap = null;
        }

        SearchNode(packageSite, dictionary);
      }
    }
  }

  public class ServerTree : ProcessToken
  {
    private AspectQueue firstValues;

    public ServerTree(AspectQueue keywordsID) : base(keywordsID)
    {
      firstValues = keywordsID;
      firstPropStore = QueueHelper.SearchFile(60401) != 0;
      // Also sets the inherited linePosition flag, which no other constructor here touches.
      linePosition = QueueHelper.SearchFile(60405) != 0;
    }

    public string BuildEmulator
    {
      get { return firstValues.DisposeActivity; }
      set
      {
        if (value != BuildEmulator)
        {
          // Instead of a plain SearchNode call, TestCondition receives ClearDisk as read before
          // and after the DisposeActivity change. An unchanged string skips both reads.
          IconCollection propertyVectorBoundingBox = firstValues.ClearDisk;
          firstValues.DisposeActivity = value;
          TestCondition(propertyVectorBoundingBox, firstValues.ClearDisk, (PackageSite)QueueHelper.SearchFile(60393));
        }
      }
    }

    public MethodSerializer SelectFile
    {
      get { return firstValues.FormatPlugin; }
      set
      {
        firstValues.FormatPlugin = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60397), null);
      }
    }
  }

  public class PartitionLayout : ProcessToken
  {
    private DiskAttribute categoryCount;

    public PartitionLayout(DiskAttribute keywordsID) : base(keywordsID)
    {
      categoryCount = keywordsID;
      firstPropStore = QueueHelper.SearchFile(60417) != 0;
    }

    public MethodSerializer DisposeDockingPane
    {
      get { return categoryCount.ShowConnection; }
      set
      {
        categoryCount.ShowConnection = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60409), null);
      }
    }

    public QueueScope ExitIcon
    {
      get { return categoryCount.AllocateComponent; }
      set
      {
        categoryCount.AllocateComponent = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60413), null);
      }
    }
  }

  /// <summary>
  /// Repeats ProcessContext's first four properties over its own DirectoryQueue field, with
  /// different lookup codes.
  /// </summary>
  public class AddinCollection : ProcessToken
  {
    private DirectoryQueue cancelAvailable;

    public AddinCollection(DirectoryQueue keywordsID) : base(keywordsID)
    {
      cancelAvailable = keywordsID;
      firstPropStore = QueueHelper.SearchFile(60449) != 0;
    }

    public string OpenStream
    {
      get { return cancelAvailable.IncreasePage; }
      set
      {
        if (value != OpenStream)
        {
          cancelAvailable.IncreasePage = value;
          SearchNode((PackageSite)QueueHelper.SearchFile(60421), null);
        }
      }
    }

    public MethodSerializer DisposeDockingPane
    {
      get { return cancelAvailable.ShowConnection; }
      set
      {
        cancelAvailable.ShowConnection = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60425), null);
      }
    }

    public MethodSerializer QuoteAssembly
    {
      get { return cancelAvailable.DeployPlugin; }
      set
      {
        cancelAvailable.DeployPlugin = value;
        SearchNode((PackageSite)QueueHelper.SearchFile(60429), null);
      }
    }

    public PartitionCollection OrderTreeNode
    {
      get { return cancelAvailable.ExtractSolution; }
      set
      {
        // A null point throws; a non-null one replaces SaveComponent rather than writing
        // ExtractSolution.
        if (value == null) throw new ArgumentNullException(LineManager.ExtractControl(346908));

        SaveComponent = new IconCollection(value.SearchFile, value.RebuildToolbar, QueueHelper.ToggleAssistant(60433),
          QueueHelper.ToggleAssistant(60441));
      }
    }
  }

  public class ClientFactory : BookmarkToken
  {
    private MemoryAttribute windowMap;

    public ClientFactory(MemoryAttribute keywordsID) : base(keywordsID)
    {
      windowMap = keywordsID;
      firstPropStore = QueueHelper.SearchFile(60457) != 0;
    }

    public MethodSerializer ClearDisk
    {
      get { return windowMap.DisconnectAddin; }
      set
      {
        windowMap.DisconnectAddin = value;
        // Unlike the other setters, this one passes the wrapped MemoryAttribute as SearchNode's
        // second argument instead of null or a dictionary.
        SearchNode((PackageSite)QueueHelper.SearchFile(60453), windowMap);
      }
    }
  }
}
