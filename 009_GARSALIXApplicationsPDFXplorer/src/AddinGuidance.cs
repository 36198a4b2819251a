/*
 * MemoryCollection takes one entry from a GroupSerializer's ReplaceOptions and dispatches on its
 * OrderControl byte. When the checks pass, BuildFile runs MethodProvider.SearchFile. That method
 * builds a DiskSite over the ReferenceContext and GlyphBuffer, steps its SkippingCursor through
 * the buffer's PcitureHelper entries, and applies each pair value from
 * AddinInvoker.InsertComponent to PluginType entries. DiskSite holds the walk state that its two
 * cursors share, and its setters can rebuild those cursors through GenerateRegistry.
 * DiskSite.ToggleMenu and its nested LineScope swap rootVariable and versionMap for a nested
 * evaluation and restore them afterwards. Numeric constants come from QueueHelper.SearchFile
 * rather than literals.
 */
using System.Windows.Forms;
namespace GARSALIX.Applications.PDFXplorer
{
  internal partial class MemoryCollection
  {
    #region Members
    /// <summary>
    /// Kept from the constructor: BuildFile reads this IconProvider's ExitDevice and
    /// DisconnectBitmap, and hands the ReferenceContext and GlyphBuffer on to
    /// MethodProvider.SearchFile.
    /// </summary>
    IconProvider keywordsID;
    ReferenceContext windowAvailable;
    GlyphBuffer firstCategory;
    int lastHandler;
    #endregion //Members

    #region constructor
    /// <summary>
    /// Standard constructor
    /// </summary>
    public MemoryCollection(IconProvider keywordsID, ReferenceContext windowAvailable, GlyphBuffer firstCategory)
    {
      this.keywordsID = keywordsID;
      this.windowAvailable = windowAvailable;
      this.firstCategory = firstCategory;
      lastHandler = QueueHelper.SearchFile(1500006);
    }
    #endregion

    #region overrides
    /// <summary>
    /// Acts only when ReplaceOptions is longer than the bound. The unsigned casts make a negative
    /// bound compare as a huge value, so the test fails instead of indexing. Then one fixed entry
    /// is handled, and only if its OrderControl matches a second constant. The bool result of
    /// ToggleAssistant is dropped.
    /// </summary>
    internal void ToggleDialog(GroupSerializer keywordsID)
    {
      if ((uint)keywordsID.ReplaceOptions.Length > (uint)QueueHelper.SearchFile(1499878))
      {
        if (keywordsID.ReplaceOptions[QueueHelper.SearchFile(1499882)].OrderControl == QueueHelper.SearchFile(1499886))
        {
          ToggleAssistant(keywordsID.ReplaceOptions[QueueHelper.SearchFile(1499882)]);
        }
      }
    }

    /// <summary>
    /// A zero OrderControl goes to BuildFile and one other value goes to DeleteDomain. Anything
    /// else returns a fixed flag without touching the glyph data.
    /// </summary>
    private bool ToggleAssistant(AddinInvoker keywordsID)
    {
      byte orderControl = keywordsID.OrderControl;
      if (orderControl == 0)
        return BuildFile(keywordsID);
      if (orderControl == QueueHelper.SearchFile(1499978))
        return DeleteDomain(keywordsID);
      return QueueHelper.SearchFile(1499982) != 0;
    }

    /// <summary>
    /// Returns early with no changes when the IconProvider's ExitDevice matches the constant or the
    /// entry's ResolvePciture is set. Otherwise the entry's DisconnectPath becomes the
    /// MethodProvider flag that chooses between overwriting a value and splitting it across the
    /// pair.
    /// </summary>
    private bool BuildFile(AddinInvoker keywordsID)
    {
      if ((this.keywordsID.ExitDevice ? 1 : 0) == QueueHelper.SearchFile(1499986))
        return QueueHelper.SearchFile(1499990) != 0;
      if (keywordsID.ResolvePciture)
        return QueueHelper.SearchFile(1499994) != 0;
      MethodProvider processor = new MethodProvider(keywordsID, keywordsID.DisconnectPath);
      processor.SearchFile(windowAvailable, firstCategory, this.keywordsID.DisconnectBitmap, QueueHelper.SearchFile(1499998) != 0);
      return QueueHelper.SearchFile(1500002) != 0;
    }

    /// <summary>
    /// The other subtable format: its pairs are not read (AddinInvoker.UpdateXmlFile), so the same
    /// walk finds only the default value for every pair.
    /// </summary>
    private bool DeleteDomain(AddinInvoker keywordsID)
    {
      return BuildFile(keywordsID);
    }
    #endregion //overrides
  }

  /// <summary>
  /// Holds the integer constants 0, 1 and 2 under the names keywordsID, windowAvailable and
  /// firstCategory.
  /// </summary>
  internal class MethodList
  {
    internal const int keywordsID = 0;
    internal const int windowAvailable = 1;
    internal const int firstCategory = 2;
  }

  /// <summary>
  /// ProcessProvider that maps an index to a Node wrapping the StoreSettings'
  /// PrintMemory.RemoveSelection entry at that index. The constructor also sets the inherited
  /// lastHandler and firstCategory from constants.
  /// </summary>
  internal class ToolboxList : ProcessProvider
  {
    #region member variables
		StoreSettings keywordsID;
    #endregion //member variables
    #region Constructor
    /// <summary>
    /// Standard constructor
    /// </summary>
    internal ToolboxList(StoreSettings keywordsID)
		{
			lastHandler = QueueHelper.SearchFile(1500010);
			this.keywordsID = keywordsID;
			firstCategory = QueueHelper.SearchFile(1500014) != 0;
		}
    #endregion //Constructor
    #region Commands
		internal override NetworkSettings ToggleDialog(int keywordsID)
		{
			// Casting through object lets this compile whatever RemoveSelection holds. At run time
			// the cast throws InvalidCastException if the entry is not a NetworkQueue. The index
			// is not range-checked here.
			return new Node((NetworkQueue)(object)this.keywordsID.PrintMemory.RemoveSelection[keywordsID]);
		}
    #endregion //Commands
	}

  public class DirectoryDictionary
  {
    /// <summary>
    /// Standard constructor
    /// </summary>
    public DirectoryDictionary()
    {
    }
		/// <summary>
		/// Changes PluginType fields according to bits of the PluginProvider's OrderControl. Each
		/// block tests one mask, converts one of the provider's values through the DiskSite's
		/// ReferenceContext with QuoteAssembly or OrderTreeNode, and applies it. The last two
		/// blocks also depend on activeRow, which comes from the GlyphBuffer's XmlFileHelper, and
		/// the last one subtracts rather than adds. The return value is a constant, not a result of
		/// these changes.
		/// </summary>
		internal static bool ExtractControl(DiskSite keywordsID, PluginProvider windowAvailable, PluginType firstCategory)
		{
			bool lastHandler = QueueHelper.SearchFile(1500018) != 0;
      short orderControl = windowAvailable.OrderControl;
      ReferenceContext deployHandler = keywordsID.DisableOutline;
      bool activeRow = RegistryConverter.IncreaseXmlFile(keywordsID.FormatTextFile.DisconnectBitmap.windowAvailable);
			if ((orderControl & QueueHelper.SearchFile(1500022)) == QueueHelper.SearchFile(1500026))
			{
				firstCategory.ToggleBitmap += deployHandler.QuoteAssembly(windowAvailable.RemoveXmlFile);
			}
			if ((orderControl & QueueHelper.SearchFile(1500030)) == QueueHelper.SearchFile(1500034))
			{
				firstCategory.IncreaseXmlFile += deployHandler.OrderTreeNode(windowAvailable.DisposePage);
			}
			if ((orderControl & QueueHelper.SearchFile(1500038)) == QueueHelper.SearchFile(1500042))
			{
				if (activeRow)
				{
					firstCategory.DeployEditor += deployHandler.QuoteAssembly(windowAvailable.ReplaceMethod);
				}
			}
			if ((orderControl & QueueHelper.SearchFile(1500046)) == QueueHelper.SearchFile(1500050))
			{
        if ((activeRow ? 1 : 0) == QueueHelper.SearchFile(1500054))
				{
          firstCategory.LoadOutline -= deployHandler.OrderTreeNode(windowAvailable.AllocateEmulator);
        }
      }
			return lastHandler;
      }
    }

  /// <summary>
  /// Pairs an AddinInvoker, which gives a value for each index pair through InsertComponent, with a
  /// flag. The flag chooses whether SearchFile overwrites one field of the right entry or splits
  /// the value over both entries.
  /// </summary>
  internal class MethodProvider
  {
    private AddinInvoker keywordsID;
    private bool windowAvailable;
    internal MethodProvider(AddinInvoker keywordsID, bool windowAvailable)
    {
      this.keywordsID = keywordsID;
      this.windowAvailable = windowAvailable;
    }
    /// <summary>
    /// Walks indices below UncheckTextFile; entries whose CheckBookmark masked by firstCategory
    /// equals a constant are skipped. For the rest, the cursor is placed at n and asked for a
    /// partner, and the (n, partner) value is looked up and applied when it passes the unsigned
    /// test. When lastHandler is set, the value is first converted by the ReferenceContext. The
    /// loop continues from the partner index, so the right side of one pair becomes the left side
    /// of the next.
    /// </summary>
    internal void SearchFile(ReferenceContext keywordsID, GlyphBuffer windowAvailable, int firstCategory, bool lastHandler)
    {
      // Each call creates a fresh DiskSite with no ProcessProvider. UncheckDevice ends with
      // GenerateRegistry, so both cursors are rebuilt with the new mask and versionMap before the
      // loop uses PublishReference.
      windowAvailable.QuoteCondition(QueueHelper.SearchFile(1500058), QueueHelper.SearchFile(1500062));
      DiskSite keywordsID1 = new DiskSite(QueueHelper.SearchFile(1500066), keywordsID, windowAvailable, null);
      keywordsID1.DisconnectBitmap(firstCategory, QueueHelper.SearchFile(1500070) != 0);
      keywordsID1.UncheckDevice(QueueHelper.SearchFile(1500074));

      SkippingCursor keywordsIDerator = keywordsID1.PublishReference;
      bool activeRowexist = RegistryConverter.IncreaseXmlFile(windowAvailable.DisconnectBitmap.windowAvailable);
      int attachmentCount = windowAvailable.UncheckTextFile;
      PcitureHelper[] IconProvider = windowAvailable.NavigateAssembly;
      PluginType[] assignmentSet = windowAvailable.SearchLine;
      int n = QueueHelper.SearchFile(1500078);
      while (n < attachmentCount)
      {
        if ((IconProvider[n].CheckBookmark & firstCategory) == QueueHelper.SearchFile(1500082))
        {
          n += QueueHelper.SearchFile(1500086);
          continue;
        }
        keywordsIDerator.IncreaseXmlFile(n);
        int[] linkEndpoint = new int[QueueHelper.SearchFile(1500090)];
        if ((keywordsIDerator.CheckBookmark(linkEndpoint) ? 1 : 0) == QueueHelper.SearchFile(1500094))
        {
          n += QueueHelper.SearchFile(1500098);
          continue;
        }
        int lk = n;
        int rk = keywordsIDerator.DeleteDomain;
        // InsertComponent receives the AttachView of both entries. Because the short result is
        // compared as uint, a negative value counts as larger than any non-negative bound.
        short lhsCorner = this.keywordsID.InsertComponent(IconProvider[lk].AttachView, IconProvider[rk].AttachView);
        if ((uint)lhsCorner > (uint)QueueHelper.SearchFile(1500102))
        {
          // The two branches mirror each other on different fields. One converts with
          // QuoteAssembly and writes IncreaseXmlFile or DeployEditor/ToggleBitmap; the other
          // converts with OrderTreeNode and writes ToggleBitmap or LoadOutline/IncreaseXmlFile.
          if (activeRowexist)
          {
            if (lastHandler)
            {
              lhsCorner = (short)keywordsID.QuoteAssembly(lhsCorner);
            }
            if (this.windowAvailable)
            {
              // Overwrite mode: only the right entry changes, and a bit is set in the
              // GlyphBuffer's pathCollection.
              assignmentSet[rk].IncreaseXmlFile = lhsCorner;
              windowAvailable.pathCollection |= QueueHelper.SearchFile(1500106);
            }
            else
            {
              // The left share is the value shifted right and the right share is the remainder, so
              // the two always sum to lhsCorner. Were the shift 1, 7 would split into 3 and 4, and
              // -7 into -4 and -3, because an arithmetic shift rounds toward negative infinity.
              int lhs_left = lhsCorner >> QueueHelper.SearchFile(1500110);
              int lhs_right = lhsCorner - lhs_left;
              // The right entry receives lhs_right in two fields, while the left entry gets only
              // its own share in one.
              assignmentSet[lk].DeployEditor += lhs_left;
              assignmentSet[rk].DeployEditor += lhs_right;
              assignmentSet[rk].ToggleBitmap += lhs_right;
            }
          }
          else
          {
            if (lastHandler)
            {
              lhsCorner = (short)keywordsID.OrderTreeNode(lhsCorner);
            }
            if (this.windowAvailable)
            {
              assignmentSet[rk].ToggleBitmap = lhsCorner;
              windowAvailable.pathCollection |= QueueHelper.SearchFile(1500114);
            }
            else
            {
              // Same split as above, applied to LoadOutline and IncreaseXmlFile.
              int lhs_left = lhsCorner >> QueueHelper.SearchFile(1500118);
              int lhs_right = lhsCorner - lhs_left;
              assignmentSet[lk].LoadOutline += lhs_left;
              assignmentSet[rk].LoadOutline += lhs_right;
              assignmentSet[rk].IncreaseXmlFile += lhs_right;
            }
          }
          // Records the pair for every value that passed the test, in both modes; the right index
          // is offset by a constant.
          windowAvailable.SaveConnection(lk, rk + QueueHelper.SearchFile(1500122));
        }
        // Advances to the partner index rather than n + 1. The walk ends only if the partner
        // indices the cursor reports eventually reach attachmentCount.
        n = keywordsIDerator.DeleteDomain;
      }
    }
  }

  /// <summary>
  /// Holds five values exposed through read-only properties. The int array is kept as the caller's
  /// reference, so later changes to it show through BuildFile.
  /// </summary>
  public class MemorySerializer
  {
    internal MemorySerializer(ReferenceContext keywordsID, int[] windowAvailable, int firstCategory, int lastHandler, bool previousLock)
    {
      this.keywordsID = keywordsID;
      this.windowAvailable = windowAvailable;
      this.firstCategory = firstCategory;
      this.lastHandler = lastHandler;
      this.previousLock = previousLock;
    }
    internal ReferenceContext ToggleAssistant { get { return keywordsID; } }
    internal int[] BuildFile { get { return windowAvailable; } }
    internal int DeleteDomain { get { return firstCategory; } }
    internal int DeployEditor { get { return lastHandler; } }
    internal bool LoadOutline { get { return previousLock; } }
    private ReferenceContext keywordsID;
    private int[] windowAvailable;
    private int firstCategory;
    private int lastHandler;
    private bool previousLock;
  }

  /// <summary>
  /// Per-walk state over one GlyphBuffer. It caches the ReferenceContext's CheckDialog and the
  /// buffer's XmlFileHelper at construction and owns two SkippingCursors. It also exposes the mask,
  /// flags and counters that those cursors, ToggleMenu and LineScope work with.
  /// </summary>
  public class DiskSite
  {
    private GlyphBuffer keywordsID;
    private ReferenceContext windowAvailable;
    private ActionCollection firstCategory;
    private XmlFileHelper lastHandler;
    private bool previousLock;
    private SkippingCursor uriSet;
    private SkippingCursor urlCollection;
    private int urlLength;
    private int firstPropStore;
    private bool linePosition;
    private int managerCache;
    private LineScope activeWrapper;
    private int nextUrl = QueueHelper.SearchFile(1500294);
    private int activePropStore;
    private int rootVariable;
    private int versionMap;
    /// <summary>
    /// These initializers run before the constructor body, which assigns all three again, so the
    /// body's constants take effect. nextUrl keeps its initializer value.
    /// </summary>
    private bool pathCollection = QueueHelper.SearchFile(1500298) != 0;
    private bool reasonList = QueueHelper.SearchFile(1500302) != 0;
    private bool logCount = QueueHelper.SearchFile(1500306) != 0;
    private int nodeInitialized;

    /// <summary>
    /// The ProcessProvider argument is not stored, and MethodProvider passes null for it.
    /// GenerateRegistry must stay last so the cursors bind to fully initialized fields.
    /// </summary>
    public DiskSite(int keywordsID, ReferenceContext windowAvailable, GlyphBuffer firstCategory, ProcessProvider lastHandler)
    {
      this.nodeInitialized = keywordsID;
      this.windowAvailable = windowAvailable;
      this.keywordsID = firstCategory;
      this.firstCategory = windowAvailable.CheckDialog;
      this.lastHandler = firstCategory.DisconnectBitmap.windowAvailable;
      previousLock = this.firstCategory.DisconnectBookmark;

      uriSet = new SkippingCursor();
      urlCollection = new SkippingCursor();

      versionMap = QueueHelper.SearchFile(1500310);
      pathCollection = QueueHelper.SearchFile(1500314) != 0;
      reasonList = QueueHelper.SearchFile(1500318) != 0;
      logCount = QueueHelper.SearchFile(1500322) != 0;
      activePropStore = QueueHelper.SearchFile(1500326);
      rootVariable = QueueHelper.SearchFile(1500330);
      managerCache = QueueHelper.SearchFile(1500334);
      urlLength = QueueHelper.SearchFile(1500338);
      firstPropStore = QueueHelper.SearchFile(1500342);
      GenerateRegistry();
    }

    #region Processing member variables

    internal GlyphBuffer FormatTextFile { get { return keywordsID; } }
    internal ReferenceContext DisableOutline { get { return windowAvailable; } }
    internal XmlFileHelper SortEmulator { get { return lastHandler; } }
    internal SkippingCursor PublishReference { get { return uriSet; } }
    internal SkippingCursor BatchBuildToolbar { get { return urlCollection; } }

    internal int BuildDevice
    {
      get { return urlLength; }
      set { urlLength = value; }
    }

    internal int IncreaseForm
    {
      get { return firstPropStore; }
      set { firstPropStore = value; }
    }

    internal int SaveComponent { get { return activePropStore; } }

    internal int NavigateAssembly { get { return versionMap; } }

    internal bool UncheckTextFile
    {
      get { return pathCollection; }
      set { pathCollection = value; }
    }

    internal bool AllocateNode
    {
      get { return reasonList; }
      set { reasonList = value; }
    }

    internal bool EnableWindow { get { return logCount; } }

    internal int SearchLine { get { return nodeInitialized; } }

    internal bool SelectResource
    {
      get { return linePosition; }
      set { linePosition = value; }
    }

		#endregion //Processing member variables

    #region Processing
    /// <summary>
    /// Rebinds both cursors to this DiskSite, each with its own constant flag. Call it after
    /// changing anything the cursors depend on.
    /// </summary>
    private void GenerateRegistry()
    {
      uriSet.BuildFile(this, QueueHelper.SearchFile(1500126) != 0);
      urlCollection.BuildFile(this, QueueHelper.SearchFile(1500130) != 0);
    }

    /// <summary>
    /// Stores the mask and resets urlLength and firstPropStore. Cursors are rebuilt only when the
    /// second argument is true; MethodProvider relies on its later UncheckDevice call for the
    /// rebuild.
    /// </summary>
    internal void DisconnectBitmap(int keywordsID, bool windowAvailable)
    {
      activePropStore = keywordsID;
      urlLength = QueueHelper.SearchFile(1500134);
      firstPropStore = QueueHelper.SearchFile(1500138);
      if (windowAvailable)
      {
        GenerateRegistry();
      }
    }
    /// <summary>
    /// This setter and the two after it change one flag each and rebuild only on request. Several
    /// flags can therefore be changed with a single rebuild at the end.
    /// </summary>
    internal void CheckDialog(bool keywordsID, bool windowAvailable)
    {
      reasonList = keywordsID;
      if (windowAvailable)
      {
        GenerateRegistry();
      }
    }
    internal void ExitDevice(bool keywordsID, bool windowAvailable)
    {
      pathCollection = keywordsID;
      if (windowAvailable)
      {
        GenerateRegistry();
      }
    }
    internal void DeleteEditor(bool keywordsID, bool windowAvailable)
    {
      logCount = keywordsID;
      if (windowAvailable)
      {
        GenerateRegistry();
      }
    }

    internal void CopyProcess(LineScope keywordsID)
    {
      activeWrapper = keywordsID;
    }
    internal void DisableAddin(int keywordsID)
    {
      rootVariable = keywordsID;
    }
    /// <summary>
    /// Unlike the setters above, this one always rebuilds the cursors.
    /// </summary>
    internal void UncheckDevice(int keywordsID)
    {
      versionMap = keywordsID;
      GenerateRegistry();
    }

    /// <summary>
    /// Runs a nested evaluation at index keywordsID through activeWrapper, limited by a budget kept
    /// in the GlyphBuffer's windowAvailable counter. When the limit is hit, the buffer's
    /// SaveComponent flag is set and a constant is returned. nextUrl is lowered during the nested
    /// call and restored after it, so a re-entrant call sees the reduced value.
    /// </summary>
    internal bool ToggleMenu(int keywordsID)
    {
      bool limitReached;
      if (nextUrl != 0 && activeWrapper != null)
      {
        int remaining = this.keywordsID.windowAvailable;
        // The counter is decremented even when the limit then triggers, and the test uses the
        // value read before the decrement.
        this.keywordsID.windowAvailable = remaining - QueueHelper.SearchFile(1500142);
        limitReached = (remaining > QueueHelper.SearchFile(1500146) ? 1 : 0) == QueueHelper.SearchFile(1500150);
      }
      else
      {
        limitReached = QueueHelper.SearchFile(1500154) != 0;
      }
      if (limitReached)
      {
        this.keywordsID.SaveComponent = QueueHelper.SearchFile(1500158) != 0;
        return QueueHelper.SearchFile(1500162) != 0;
      }
      nextUrl -= QueueHelper.SearchFile(1500166);
      bool evaluationResult = activeWrapper.ExtractControl(this, keywordsID);
      nextUrl += QueueHelper.SearchFile(1500170);
      return evaluationResult;
    }

    /// <summary>
    /// Tests the entry's OpenOutline against the caller's mask. If one group of bits matches, a
    /// constant is returned; if another group is set, OpenStream decides using the entry's
    /// AttachView.
    /// </summary>
    internal bool LoadConnection(PcitureHelper keywordsID, int windowAvailable)
    {
      int firstCategory = keywordsID.OpenOutline;

      if ((uint)(firstCategory & windowAvailable & QueueHelper.SearchFile(1500174)) > (uint)QueueHelper.SearchFile(1500178))
        return QueueHelper.SearchFile(1500182) != 0;

      if ((uint)(firstCategory & QueueHelper.SearchFile(1500186)) > (uint)QueueHelper.SearchFile(1500190))
        return OpenStream(keywordsID.AttachView, firstCategory, windowAvailable);

      return QueueHelper.SearchFile(1500194) != 0;
    }
    
    /// <summary>
    /// The third argument is the caller's value from LoadConnection. In one bit group, its
    /// shifted-down upper bits index DisconnectToolbox in the cached ActionCollection, which judges
    /// the AttachView value. In another group, masked bits of it must equal masked bits of the
    /// entry's flags.
    /// </summary>
    internal bool OpenStream(int keywordsID, int windowAvailable, int firstCategory)
    {
      if ((uint)(firstCategory & QueueHelper.SearchFile(1500198)) > (uint)QueueHelper.SearchFile(1500202))
      {
        return this.firstCategory.UpdateToolbox.DisconnectToolbox[firstCategory >> QueueHelper.SearchFile(1500206)].AttachMenuItem(keywordsID);
      }
      if ((uint)(firstCategory & QueueHelper.SearchFile(1500210)) > (uint)QueueHelper.SearchFile(1500214))
      {
        return ((firstCategory & QueueHelper.SearchFile(1500218)) == (windowAvailable & QueueHelper.SearchFile(1500222)));
      }
      return QueueHelper.SearchFile(1500226) != 0;
    }

    /// <summary>
    /// ReplaceFunction fills a new PcitureHelper from RegisterConfig before the index is handed to
    /// the GlyphBuffer's SaveSymbol.
    /// </summary>
    internal void GenerateView(int keywordsID)
    {
      ReplaceFunction(keywordsID, QueueHelper.SearchFile(1500230), QueueHelper.SearchFile(1500234) != 0, QueueHelper.SearchFile(1500238) != 0);

      this.keywordsID.SaveSymbol(keywordsID);
    }

    /// <summary>
    /// Same as GenerateView, except the caller supplies the value used when DisconnectBookmark is
    /// off.
    /// </summary>
    internal void AllocateTemplate(int keywordsID, int windowAvailable)
    {
      ReplaceFunction(keywordsID, windowAvailable, QueueHelper.SearchFile(1500242) != 0, QueueHelper.SearchFile(1500246) != 0);

      bool asis =

          this.keywordsID.SaveSymbol(keywordsID);
    }

    /// <summary>
    /// Rebuilds the flags of the PcitureHelper returned by RegisterConfig. A constant is always
    /// ORed in, and the two bools add or clear further bits. The result is then merged with
    /// HideSelection(keywordsID) when DisconnectBookmark is set, else with windowAvailable when it
    /// passes the unsigned test, else stored as built.
    /// </summary>
    private void ReplaceFunction(int keywordsID, int windowAvailable, bool firstCategory, bool lastHandler)
    {
      PcitureHelper allocatedContext = this.keywordsID.RegisterConfig();
      if ((managerCache == QueueHelper.SearchFile(1500250) ? 1 : 0) == QueueHelper.SearchFile(1500254))
      {
        // The byte cast keeps only the low 8 bits, so a managerCache of 300 would be stored as 44.
        allocatedContext.FormatTextFile = (byte)managerCache;
      }
      short LinkEndpoint = allocatedContext.OpenOutline;
      LinkEndpoint = (short)(LinkEndpoint | QueueHelper.SearchFile(1500258));
      if (firstCategory)
      {
        LinkEndpoint = (short)(LinkEndpoint | QueueHelper.SearchFile(1500262));
        LinkEndpoint = (short)(LinkEndpoint & QueueHelper.SearchFile(1500266));
      }
      if (lastHandler)
      {
        LinkEndpoint = (short)(LinkEndpoint | QueueHelper.SearchFile(1500270));
      }
      if (this.firstCategory.DisconnectBookmark)
      {
        LinkEndpoint = (short)(LinkEndpoint & QueueHelper.SearchFile(1500274));
        allocatedContext.OpenOutline = (short)(LinkEndpoint | this.firstCategory.HideSelection(keywordsID));
      }
      else if ((uint)windowAvailable > (uint)QueueHelper.SearchFile(1500278))
      {
        LinkEndpoint = (short)(LinkEndpoint & QueueHelper.SearchFile(1500282));
        allocatedContext.OpenOutline = (short)(LinkEndpoint | (short)windowAvailable);
      }
      else
      {
        allocatedContext.OpenOutline = LinkEndpoint;
      }
    }

    /// <summary>
    /// Like AllocateTemplate, but with its own flag constants and a call to FindDialog instead of
    /// SaveSymbol.
    /// </summary>
    internal void AttachProcess(int keywordsID, int windowAvailable)
    {
      ReplaceFunction(keywordsID, windowAvailable, QueueHelper.SearchFile(1500286) != 0, QueueHelper.SearchFile(1500290) != 0);
      bool asis =
          this.keywordsID.FindDialog(keywordsID);
    }
    #endregion //Processing

    /// <summary>
    /// Nested so it can read DiskSite's private versionMap and rootVariable.
    /// </summary>
    internal class LineScope
    {
      private ProcessProvider keywordsID;
      internal LineScope(ProcessProvider keywordsID)
      {
        this.keywordsID = keywordsID;
      }
      /// <summary>
      /// Gets NetworkSettings for the index and saves the DiskSite's versionMap and rootVariable.
      /// It switches them, with UncheckDevice rebuilding the cursors for the value from
      /// AllocateConnection, then evaluates. Afterwards it restores both so the outer walk resumes
      /// with its own cursors. If settings.SearchFile throws, the restore does not run.
      /// </summary>
      internal virtual bool ExtractControl(DiskSite keywordsID, int windowAvailable)
      {
        NetworkSettings settings = this.keywordsID.ToggleDialog(windowAvailable);
        int save_xase = keywordsID.versionMap;
        int save_xbcase = keywordsID.rootVariable;
        keywordsID.DisableAddin(windowAvailable);
        keywordsID.UncheckDevice(settings.ToggleAssistant.AllocateConnection());
        bool evaluationResult = settings.SearchFile(keywordsID);
        keywordsID.DisableAddin(save_xbcase);
        keywordsID.UncheckDevice(save_xase);
        return evaluationResult;
      }
    }
  }

  /// <summary>
  /// Holds a TemplateFactory and a TemplateLoader in assembly-visible fields.
  /// </summary>
  internal class ContextEditor
  {
    internal TemplateFactory keywordsID;
    internal TemplateLoader windowAvailable;
  }

  /// <summary>
  /// ProcessProvider over a CommandSet. An index selects a RemoveSelection entry, which is cast to
  /// StreamProvider and wrapped in a DeploymentManager.
  /// </summary>
  internal class DatabaseEventArgs : ProcessProvider
  {
    private CommandSet windowAvailable;
    internal DatabaseEventArgs(CommandSet keywordsID)
		{
      lastHandler = QueueHelper.SearchFile(1500346);
      windowAvailable = keywordsID;
      firstCategory = QueueHelper.SearchFile(1500350) != 0;
    }
    internal override NetworkSettings ToggleDialog(int keywordsID)
    {
      return ToggleDialog((StreamProvider)(object)windowAvailable.PrintMemory.RemoveSelection[keywordsID]);
    }
    internal NetworkSettings ToggleDialog(StreamProvider keywordsID)
    {
      return new DeploymentManager(keywordsID);
    }
  }
}		// end namespace
