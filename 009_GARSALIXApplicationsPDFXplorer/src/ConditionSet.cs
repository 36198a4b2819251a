/*
 * Loads a document from a stream into a TextFileAttribute loader, hands out its parts by number,
 * and writes new output that ends in a table built from SplitProject. The stream constructors and
 * ResolveStub parse through lastHandler, then copy its root, outputCache and childLock into
 * fields; the parameterless constructor builds a minimal root instead. Reading members fetch a
 * component by number from lastHandler and wrap it, and some repoint MethodLayout references to
 * numbers from CheckOutline. Writing members first give every object a number, then write the
 * objects, and finish through OrderAssembly. The static probes put the stream's Position back
 * afterwards.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public partial class ConditionSet
	{
		/// <summary>Random-object.</summary>
		private System.Random nextValues;
		/// <summary>Contains the keywordsToken.</summary>
		private long keywordsToken;
		/// <summary>Contains the addressPosition.</summary>
		private PaneSite addressPosition;
		/// <summary>Contains the BuildStub.</summary>
		private PathEditor outputCache;
		/// <summary>Contains the UncheckDomain.</summary>
		private PathEditor parentValues;
		/// <summary>The SortPage.</summary>
		private NodeTable childLock;
		/// <summary>The ExitPlugin.</summary>
		private TextFileAttribute lastHandler;
		/// <summary>Contains the addPreviousValue AllocateProject.</summary>
		private byte[] parentPath;
		/// <summary>Contains the addPreviousValue DisconnectEmulator.</summary>
		private byte[] outputPosition;

		/// <summary>
		/// Initializes a new instance of the <see cref="ConditionSet"/> class.
		/// </summary>
		/// <param name="nextValues">Contains the value for nextValues.</param>
		public ConditionSet(System.IO.Stream nextValues) : this(nextValues, null) {
		}

		/// <summary>
		/// Creates a new instance of the <see cref="ConditionSet"/> class containing the nextValues
		/// <paramref name="nextValues"/> and the keywordsToken <paramref name="keywordsToken"/>.
		/// </summary>
		/// <param name="nextValues">Contains the ListConfig.</param>   
		/// <param name="keywordsToken">Contains keywordsToken.</param>   
		public ConditionSet(System.IO.Stream nextValues, string keywordsToken) {
			// PublishOutline must run first because it creates lastHandler over the stream and
			// runs its parse steps; the next three lines read properties of that object. Unlike
			// ResolveStub, this path makes no null or empty check and wraps no exceptions, so a
			// null stream fails inside PublishOutline with NullReferenceException.
			this.PublishOutline(nextValues, keywordsToken);
			// These three fields are set once from the loader: addressPosition feeds
			// ListPartition, EnableMemory and the writers, while outputCache and childLock back
			// BuildStub and SortPage. Assigning ExitPlugin later does not reassign them.
			this.addressPosition = this.lastHandler.AddEditor;
			this.outputCache = this.lastHandler.OpenPage;
			this.childLock = this.lastHandler.CopyConfig;
			// The seeded Random kept in nextValues is read only by ClosePage, which draws from it
			// the count for the VectorStack it writes group bodies into.
			this.nextValues = this.ConnectConnection();
		}
 
		/// <summary>
		/// Initializes a new instance of the <see cref="ConditionSet"/> class which contains default AspectStacks.
		/// </summary>
		/// <seealso cref="ResolveStub(System.IO.Stream, string, FileFactory)"/>
		internal ConditionSet() {
			// Builds a minimal root without any input stream. lastHandler stays unset, so members
			// that read it (ReplaceRegistry, IncreaseComponent, CloseBuilder and the like) need
			// ExitPlugin assigned first, while writing methods such as DisableDatabase never touch
			// lastHandler.
			PathEditor smallDictionary = new PathEditor();
			// smallDictionary becomes the optionsInitialized entry of the root; ResolveStore later
			// reads that same key back as a PathEditor and numbers it and its uriID children
			// through OpenPage.
			smallDictionary[ConfigDictionary.childTimer] = ConfigDictionary.optionsInitialized;
			smallDictionary[ConfigDictionary.containerSet] =
			new LineTable(AspectSettings.AllocateQueue(1450030));

			this.addressPosition = new PaneSite();
			// EnableMemory reads idAvailable with the same looked-up string as its fallback, so it
			// starts from that string whether or not this entry is replaced with an equal one.
			this.addressPosition[ConfigDictionary.childTimer] = ConfigDictionary.addressInitialized;
			this.addressPosition[ConfigDictionary.idAvailable] = new ActivitySettings(TextFileSerializer.ShowBuilder(2853));
			this.addressPosition[ConfigDictionary.optionsInitialized] = smallDictionary;
			// Seeded here as in the stream constructors, so ClosePage can also draw from
			// nextValues on a structure built without a stream.
			this.nextValues = this.ConnectConnection();
		}
 
		/// <summary>
		/// Inits a new instance of the <see cref="ConditionSet"/> class. 
		/// </summary>
		/// <seealso cref="ResolveStub(System.IO.Stream, string, FileFactory)"/>
		/// <param name="nextValues">Contains the ListConfig.</param>   
		/// <param name="keywordsToken">Contains the keywordsToken..</param>   
		/// <param name="addressPosition">Contains the addressPosition.</param>
		internal ConditionSet(System.IO.Stream nextValues, string keywordsToken, FileFactory addressPosition) {
			// ResolveStub does the null and empty check, chooses between the plain parse and the
			// FileFactory-driven CopyConfig path, wraps unexpected exceptions and then copies the
			// parsed results into the fields.
			this.ResolveStub(nextValues, keywordsToken, addressPosition);
		}

		/// <summary>
		/// Formats the selection <see cref="FormatSelection"/> per given <see cref="System.IO.Stream"/> <paramref name="nextValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the ListConfig.</param>   
		/// <param name="keywordsToken">Contains the keywordsToken.</param>   
		/// <returns name="addressPositionScanType">Contains the ScanType.</returns>
		public static MemoryLayout FormatSelection(System.IO.Stream nextValues, out int keywordsToken) {
			// Both outputs start from looked-up defaults and are returned unchanged when the
			// stream cannot be opened or when the loader ends up with no CopyConfig object.
			MemoryLayout addressPositionScanType = (MemoryLayout) AspectSettings.DisposeTreeNode(1448866);
			keywordsToken = AspectSettings.DisposeTreeNode(1448870);
			// The start position is kept so the retry can begin from it and so the caller's stream
			// is put back at the same place, letting this probe run before a real load of the same
			// stream.
			long savePosition = nextValues.Position;
			TextFileAttribute loadTest = new TextFileAttribute(nextValues);
			// DisposeActivity is the first open attempt; when its result equals a looked-up flag,
			// DetachDevice retries from the saved start position and its result replaces
			// testSuccess. DisposeServer, PublishOutline and CopyConfig use the same two-step
			// pattern.
			bool testSuccess = loadTest.DisposeActivity();
			if (testSuccess == (AspectSettings.DisposeTreeNode(1448874) != 0)) {
				testSuccess = loadTest.DetachDevice(savePosition);
			}
			if (testSuccess) {
				// AddProject runs with an empty string and a looked-up code; after this call the
				// classification below reads loadTest.CopyConfig.
				bool resultat = loadTest.AddProject(string.Empty,
					AspectSettings.DisposeTreeNode(1448878));
			}
			nextValues.Position = savePosition;
			// The result is chosen by the runtime type of CopyConfig, tested in a fixed order:
			// EditorSettings, then StreamTable, then FunctionSerializer, then anything else. Only
			// the StreamTable and FunctionSerializer cases overwrite the out value, with their
			// CloneWindow.
			if (loadTest.CopyConfig != null) {
				if (loadTest.CopyConfig is EditorSettings) {
					addressPositionScanType = (MemoryLayout) AspectSettings.DisposeTreeNode(1448882);
				} else if (loadTest.CopyConfig is StreamTable) {
					addressPositionScanType = (MemoryLayout) AspectSettings.DisposeTreeNode(1448886);
					keywordsToken = (loadTest.CopyConfig as StreamTable).CloneWindow;
				} else if (loadTest.CopyConfig is FunctionSerializer) {
					addressPositionScanType = (MemoryLayout) AspectSettings.DisposeTreeNode(1448890);
					keywordsToken = (loadTest.CopyConfig as FunctionSerializer).CloneWindow;
				} else {
					addressPositionScanType = (MemoryLayout) AspectSettings.DisposeTreeNode(1448894);
				}
			}
			return addressPositionScanType;
		}
		
		/// <summary>
		/// Splits the project <see cref="SplitProject"/> per given <see cref="System.IO.Stream"/> <paramref name="nextValues"/>.
		/// </summary>
		/// <seealso cref="SplitProject"/>
		/// <param name="nextValues">Contains the ListConfig.</param>   
		/// <returns><c>True</c> if SplitProject diet; otherwise, <c>false</c></returns>
		public static bool SplitProject(System.IO.Stream nextValues) {
			int scanType = AspectSettings.DisposeTreeNode(1448898);
			// Both sides are cast to uint, so the comparison is unsigned: a negative value on
			// either side counts as a very large number.
			return (uint)FormatSelection(nextValues, out scanType) > (uint)AspectSettings.DisposeTreeNode(1448902);
		} /* SplitProject */
		
		/// <summary> 
		/// Reduces the group <see cref="ReduceGroup"/> per given <see cref="System.IO.Stream"/> <paramref name="nextValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the ListConfig.</param>   
		/// <param name="keywordsToken">Contains the keywordsToken.</param>   
		/// <returns><c>True</c> if ReduceGroup diet; otherwise, <c>false</c></returns>
		public static bool ReduceGroup(System.IO.Stream nextValues, string keywordsToken) {
			// ReduceGroup and OrderOutline share DisposeServer and differ only in the looked-up
			// code passed to TextFileAttribute.AddProject together with keywordsToken.
			return DisposeServer(nextValues, keywordsToken, AspectSettings.DisposeTreeNode(1448906));
		} /* ReduceGroup */
		
		/// <summary>
		/// Orders the outline <see cref="OrderOutline"/> the given <see cref="System.IO.Stream"/> <paramref name="nextValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the ListConfig.</param>   
		/// <param name="keywordsToken">Contains the keywordsToken.</param>   
		/// <returns><c>True</c> if OrderOutline diet; otherwise, <c>false</c></returns>
		public static bool OrderOutline(System.IO.Stream nextValues, string keywordsToken) {
			return DisposeServer(nextValues, keywordsToken, AspectSettings.DisposeTreeNode(1448910));
		} /* OrderOutline */

		/// <summary>
		/// Disposes the server <see cref="DisposeServer"/> the given <see cref="System.IO.Stream"/> <paramref name="nextValues"/>, the given keywordsToken
		/// <paramref name="keywordsToken"/>, the given addressPosition <paramref name="addressPosition"/>.
		/// </summary>
		/// <param name="nextValues">Contains the ListConfig.</param>   
		/// <param name="keywordsToken">Contains the keywordsToken.</param>   
		/// <param name="addressPosition">Contains the addressPosition.</param>   
		/// <returns><c>True</c> if diet; otherwise, <c>false</c></returns>
		private static bool DisposeServer(System.IO.Stream nextValues, string keywordsToken, int addressPosition) {
			// Starts from a looked-up default that is returned whenever neither open attempt
			// succeeds; otherwise the result of AddProject with the given keywordsToken and code
			// is returned.
			bool resultat = AspectSettings.DisposeTreeNode(1448914) != 0;
			long savePosition = nextValues.Position;
			TextFileAttribute loadTest = new TextFileAttribute(nextValues);
			bool testSuccess = loadTest.DisposeActivity();
			if (testSuccess == (AspectSettings.DisposeTreeNode(1448918) != 0)) {
				testSuccess = loadTest.DetachDevice(savePosition);
			}
			if (testSuccess) {
				resultat = loadTest.AddProject(keywordsToken, addressPosition);
			}
			// Position is restored on the normal return path so the caller can reuse the stream;
			// an exception from the loader leaves the method before this line.
			nextValues.Position = savePosition;
			return resultat;
		}  
		
		/// <summary>
		/// Replaces the registry <see cref="ReplaceRegistry"/>.
		/// </summary>
		/// <returns>The length of the array.</returns>
		public int ReplaceRegistry() {
			// Reads straight through lastHandler, which is null on an instance from the
			// parameterless constructor until ExitPlugin is assigned.
			return this.lastHandler.QuoteBitmap.Length;
		} /* ReplaceRegistry */
		
		/// <summary>
		/// Removes the partition <see cref="RemovePartition"/>.
		/// </summary>
		/// <returns>Null if null.</returns>
		public DirectoryAttribute RemovePartition() {
			// The DirectoryAttribute wraps the outputCache dictionary; null is returned whenever
			// outputCache is null, as it is after the parameterless constructor.
			DirectoryAttribute addressPositionXrefCreator = null;
			if (this.outputCache != null) {
				addressPositionXrefCreator = new DirectoryAttribute(this.outputCache);
			}
			return addressPositionXrefCreator;
		} 
		
		/// <summary>
		/// Adds the project <see cref="AddProject"/>.
		/// </summary>
		/// <returns>Null if nothing was found.</returns>
		public string AddProject() {
			string keywordsTokenResult = null;
			// The colorHeader entry may be stored inline as a ToolboxCollection or as a
			// MethodLayout reference; in the second case its OrderBuilder number is resolved
			// through BatchBuildToolbar with a looked-up flag, and the result must again be a
			// ToolboxCollection.
			ToolboxCollection keywordsTokenSecFilter = this.lastHandler.AddEditor[ConfigDictionary.colorHeader] as ToolboxCollection;
			if (keywordsTokenSecFilter == null) {
				MethodLayout keywordsTokenFontFile = this.lastHandler.AddEditor[ConfigDictionary.colorHeader] as MethodLayout;
				if (keywordsTokenFontFile != null) {
					keywordsTokenSecFilter = this.BatchBuildToolbar((uint) keywordsTokenFontFile.OrderBuilder,
					AspectSettings.DisposeTreeNode(1448930) != 0) as ToolboxCollection;
				}
			}
			// The bytes come from the collection's DetachPartition, which has to be a
			// ServerLoader; UTF-8 decoding begins at a looked-up index with the full array length
			// as count. null is returned when no collection is found either way.
			if (keywordsTokenSecFilter != null) {
				byte[] keywordsTokenDecod = ((keywordsTokenSecFilter.DetachPartition as
				ServerLoader).BuildStub());
				keywordsTokenResult = System.Text.Encoding.UTF8.GetString(keywordsTokenDecod,
				AspectSettings.DisposeTreeNode(1448934), keywordsTokenDecod.Length);
			}
			return keywordsTokenResult;
		} 
		
		/// <summary>
		/// Increases the component <see cref="IncreaseComponent"/> per given number <paramref name="nextValues"/>, the given keywordsToken
		/// <paramref name="keywordsToken"/>, the given addressPosition <paramref name="addressPosition"/>.
		/// </summary>
		/// <param name="nextValues">Contains the number.</param>   
		/// <param name="keywordsToken">Contains the keywordsToken.</param>   
		/// <param name="addressPosition">Contains the addressPosition.</param>   
		/// <returns>The new component.</returns>
		public DomainEventArgs IncreaseComponent(int nextValues, bool keywordsToken = false,
		bool addressPosition = false) {
			// Passing null selects the Emulator overload, so previousReason is left untouched and
			// the two flags move one position to the right.
			return this.IncreaseComponent(nextValues, null, keywordsToken, addressPosition);
		}
		
		/// <summary>
		/// Increases the component <see cref="IncreaseComponent"/> per given number <paramref name="nextValues"/>, the given keywordsToken
		/// <paramref name="keywordsToken"/>, the given addressPosition <paramref name="addressPosition"/>.
		/// </summary>
		/// <param name="nextValues">Contains the number.</param>   
		/// <param name="keywordsToken">Contains the keywordsToken.</param>   
		/// <param name="addressPosition">Contains the addressPosition.</param>   
		/// <param name="outputCache">Contains the outputCache.</param>   
		/// <returns>The new component.</returns>
		public DomainEventArgs IncreaseComponent(int nextValues, Emulator keywordsToken,
		bool addressPosition = false, bool outputCache = false) {
			// SaveVector returns the component dictionary for the number, and this method assigns
			// previousReason, manager and handlerDisposed on that returned object directly rather
			// than on a copy made here.
			AddinStack keywordsTokenSource = this.lastHandler.SaveVector(nextValues);

			if (keywordsToken != null) {
				// The four numbers come from previousReason, or from dataDisposed when
				// previousReason is not an AspectStack; if neither is, the first DisposeSolution
				// call throws NullReferenceException.
				AspectStack keywordsTokenResources = keywordsTokenSource[ConfigDictionary.previousReason] as AspectStack
				    ?? keywordsTokenSource[ConfigDictionary.dataDisposed] as AspectStack;
				double keywordsTokenOldMat = keywordsTokenResources.DisposeSolution(AspectSettings.DisposeTreeNode(1448938));
				double keywordsTokenRex = keywordsTokenResources.DisposeSolution(AspectSettings.DisposeTreeNode(1448942));
				double keywordsTokenHex = keywordsTokenResources.DisposeSolution(AspectSettings.DisposeTreeNode(1448946));
				double keywordsTokenRey = keywordsTokenResources.DisposeSolution(AspectSettings.DisposeTreeNode(1448950));
				// HInt comes from urlLength with a looked-up fallback and is passed, with the four
				// numbers, to both BuilderDictionary.ShowBuilder calls.
				int keywordsTokenHInt = keywordsTokenSource.CopyIcon(ConfigDictionary.urlLength, AspectSettings.DisposeTreeNode(1448954));
				// Two points are transformed: (DetachView, AllocateQueue) and the same point
				// offset by GenerateOutline and PublishPciture. For DetachView 10, AllocateQueue
				// 20, GenerateOutline 100 and PublishPciture 50 the inputs are (10, 20) and (110,
				// 70); the ToolboxTree built from both results replaces previousReason.
				var keywordsTokenC1 = BuilderDictionary.ShowBuilder(new ToolboxConverter(keywordsToken.DetachView, keywordsToken.AllocateQueue),
				    keywordsTokenOldMat, keywordsTokenRex, keywordsTokenHex, keywordsTokenRey, keywordsTokenHInt);
				var keywordsTokenC2 = BuilderDictionary.ShowBuilder(new ToolboxConverter(keywordsToken.DetachView + keywordsToken.GenerateOutline,
				    keywordsToken.AllocateQueue + keywordsToken.PublishPciture), keywordsTokenOldMat, keywordsTokenRex, keywordsTokenHex, keywordsTokenRey, keywordsTokenHInt);
				ToolboxTree keywordsTokenT = new ToolboxTree(keywordsTokenC1.DisposeTreeNode, keywordsTokenC1.UncheckView, keywordsTokenC2.DisposeTreeNode,
				    keywordsTokenC2.UncheckView);
				keywordsTokenSource[ConfigDictionary.previousReason] = keywordsTokenT.ShowBuilder; 
			}

			if (addressPosition || outputCache) {
				ToolboxCollection keywordsTokenPhOrdersBag = null;
				// manager can hold a single value or an AspectStack. A single non-null value is
				// handed to DisposeActivity of a new stack; an existing stack is replaced in the
				// component by a new stack filled through AllocateDockingPane, so later additions
				// go to the new object.
				AspectStack keywordsTokenActions = keywordsTokenSource[ConfigDictionary.manager] as AspectStack;
				if (keywordsTokenActions == null) {
					keywordsTokenActions = new AspectStack();
					if (keywordsTokenSource[ConfigDictionary.manager] != null) {
						keywordsTokenActions.DisposeActivity(keywordsTokenSource[ConfigDictionary.manager]);
					}
				} else
				{
					AspectStack stackClone = new AspectStack();
					stackClone.AllocateDockingPane(keywordsTokenActions);
					keywordsTokenSource[ConfigDictionary.manager] = stackClone;
					keywordsTokenActions = stackClone;
				}
				// keywordsTokenPhOrdersBag is still null at this point, so a new ToolboxCollection
				// with a new ServerLoader is built on every call; ServerLayout.ReduceGroup writes
				// the matched entries into its ResolveAction below.
				if (keywordsTokenPhOrdersBag == null) {
					keywordsTokenPhOrdersBag = new ToolboxCollection();
					keywordsTokenPhOrdersBag[PluginTable.addressPosition] = PluginTable.lastHandler;
					keywordsTokenPhOrdersBag.ResolveAction = new ServerLoader();
				}
				// keywordsToken_syncOutEnabled starts from a looked-up flag and is set again to
				// another looked-up flag by each matched entry; when it ends up true, extra
				// collections are added to the manager stack.
				bool keywordsToken_syncOutEnabled = AspectSettings.DisposeTreeNode(1448958) != 0;
				int keywordsTokenSE_Count = AspectSettings.DisposeTreeNode(1448962);
				AspectStack keywordsToken_StacklistSearch = keywordsTokenSource[ConfigDictionary.handlerDisposed]
				as AspectStack;
				// Both passes run only when handlerDisposed is an AspectStack whose FindForm count
				// exceeds a looked-up threshold.
				if (keywordsToken_StacklistSearch != null
				&& keywordsToken_StacklistSearch.FindForm > AspectSettings.DisposeTreeNode(1448966)) {
					// The first pass takes entries whose filterPosition string differs from a
					// looked-up string and whose rootCaption bits pass two mask tests; the second
					// pass takes those whose string equals it. With both flags set, the first
					// group is processed before the second.
					if (addressPosition) {
						while (keywordsTokenSE_Count < keywordsToken_StacklistSearch.FindForm) {
							AddinStack keywordsTokenPhLs = keywordsToken_StacklistSearch[keywordsTokenSE_Count]
							as AddinStack;
							if (keywordsTokenPhLs != null) {
								int keywordsTokenPhLsType = keywordsTokenPhLs.CopyIcon(ConfigDictionary.rootCaption,
								AspectSettings.DisposeTreeNode(1448974));
								string keywordsTokenPhLsSub = keywordsTokenPhLs.GenerateDrive(
								ConfigDictionary.filterPosition, string.Empty);
								// On a match the index is not advanced: the entry gets a
								// syncObjectEnabled back-reference to the component, is written by
								// ServerLayout.ReduceGroup and passed to LoadView. The loop only
								// ends if LoadView takes the entry out of the list and lowers
								// FindForm; non-matching and non-AddinStack entries advance the
								// index instead.
								if (keywordsTokenPhLsSub != TextFileSerializer.ShowBuilder(14306)
								&& ((keywordsTokenPhLsType & AspectSettings.DisposeTreeNode(1448978)) != AspectSettings.DisposeTreeNode(1448982))
								&& ((keywordsTokenPhLsType & AspectSettings.DisposeTreeNode(1448986)) != AspectSettings.DisposeTreeNode(1448990))) {
									keywordsTokenPhLs[ConfigDictionary.syncObjectEnabled] = keywordsTokenSource;
									ServerLayout.ReduceGroup(null, keywordsTokenPhLs, keywordsTokenPhOrdersBag.ResolveAction,
									AspectSettings.DisposeTreeNode(1449002) != 0, AspectSettings.DisposeTreeNode(1449006) != 0);
									keywordsToken_syncOutEnabled = AspectSettings.DisposeTreeNode(1449010) != 0;
									keywordsToken_StacklistSearch.LoadView(keywordsTokenPhLs);
								} else
								{
									keywordsTokenSE_Count += AspectSettings.DisposeTreeNode(1449014);
								}
							} else
							{
								keywordsTokenSE_Count += AspectSettings.DisposeTreeNode(1449018);
							}
						}
					}
					if (outputCache) {
						// The index is reset because the first pass may have left it anywhere up
						// to FindForm.
						keywordsTokenSE_Count = AspectSettings.DisposeTreeNode(1449022);
						while (keywordsTokenSE_Count < keywordsToken_StacklistSearch.FindForm) {
							AddinStack keywordsTokenPhLsSmall = keywordsToken_StacklistSearch[keywordsTokenSE_Count]
							as AddinStack;
							if (keywordsTokenPhLsSmall != null) {
								int keywordsTokenPhLsTypeSmall = keywordsTokenPhLsSmall.CopyIcon(ConfigDictionary.rootCaption,
								AspectSettings.DisposeTreeNode(1449026));
								string keywordsTokenPhLsSubSmall = keywordsTokenPhLsSmall.GenerateDrive(
								ConfigDictionary.filterPosition, string.Empty);
								// Same treatment as the first pass with the string test reversed;
								// entries matched here also go through LoadView and are written
								// into the same keywordsTokenPhOrdersBag stream.
								if (keywordsTokenPhLsSubSmall == TextFileSerializer.ShowBuilder(14306)
								&& ((keywordsTokenPhLsTypeSmall & AspectSettings.DisposeTreeNode(1449030)) != AspectSettings.DisposeTreeNode(1449034))
								&& ((keywordsTokenPhLsTypeSmall & AspectSettings.DisposeTreeNode(1449038)) != AspectSettings.DisposeTreeNode(1449042))) {
									keywordsTokenPhLsSmall[ConfigDictionary.syncObjectEnabled] = keywordsTokenSource;
									ServerLayout.ReduceGroup(null, keywordsTokenPhLsSmall, keywordsTokenPhOrdersBag.ResolveAction,
									AspectSettings.DisposeTreeNode(1449054) != 0, AspectSettings.DisposeTreeNode(1449058) != 0);
									keywordsToken_syncOutEnabled = AspectSettings.DisposeTreeNode(1449062) != 0;
									keywordsToken_StacklistSearch.LoadView(keywordsTokenPhLsSmall);
								} else
								{
									keywordsTokenSE_Count += AspectSettings.DisposeTreeNode(1449066);
								}
							} else
							{
								keywordsTokenSE_Count += AspectSettings.DisposeTreeNode(1449070);
							}
						}
					}
				}
				// The provider collection is inserted through Show at a looked-up position, while
				// the editor collection and then keywordsTokenPhOrdersBag are appended through
				// DisposeActivity, so the bag with the written entries comes last among the
				// additions. Each new ServerLoader first receives a looked-up string from
				// ClientInvoker.ShowBuilder.
				if (keywordsToken_syncOutEnabled) {
					ToolboxCollection keywordsToken_DicListProvider = new ToolboxCollection();
					keywordsToken_DicListProvider.ResolveAction = new ServerLoader();
					ClientInvoker.ShowBuilder(keywordsToken_DicListProvider.ResolveAction, TextFileSerializer.ShowBuilder(420919));
					keywordsTokenActions.Show(AspectSettings.DisposeTreeNode(1449074), keywordsToken_DicListProvider);
					ToolboxCollection keywordsToken_DicListEditor = new ToolboxCollection();
					keywordsToken_DicListEditor.ResolveAction = new ServerLoader();
					ClientInvoker.ShowBuilder(keywordsToken_DicListEditor.ResolveAction, TextFileSerializer.ShowBuilder(420926));
					keywordsTokenActions.DisposeActivity(keywordsToken_DicListEditor);
					keywordsTokenActions.DisposeActivity(keywordsTokenPhOrdersBag);
				}

				// The manager entry is written back only when the stack holds more than a
				// looked-up number of items; a clone made above has already been stored
				// regardless.
				if (keywordsTokenActions.FindForm > AspectSettings.DisposeTreeNode(1449078)) {
					keywordsTokenSource[ConfigDictionary.manager] = keywordsTokenActions;
				}
			}
			// handlerDisposed is cleared on every path, also when neither flag is set, so the
			// DomainEventArgs and later calls on this component no longer see that list.
			keywordsTokenSource[ConfigDictionary.handlerDisposed] = null;
			DomainEventArgs keywordsTokenImDef = new DomainEventArgs(keywordsTokenSource);
			// The key of the optional AddinStack is a looked-up string; when present it becomes
			// EditBitmap through a ControlSite that also gets lastHandler.
			AddinStack keywordsTokenEditBmp = keywordsTokenSource[TextFileSerializer.ShowBuilder(420935)] as AddinStack;
			if (keywordsTokenEditBmp != null) {
				keywordsTokenImDef.EditBitmap = new ControlSite(keywordsTokenEditBmp, this.lastHandler);
			}
			return keywordsTokenImDef;
		}
		
		/// <summary>
		/// Increases the component <see cref="IncreaseComponent"/> per given number <paramref name="nextValues"/>, the given keywordsToken
		/// <paramref name="keywordsToken"/>, the given addressPosition <paramref name="addressPosition"/>.
		/// </summary>
		/// <param name="nextValues">Contains the number.</param>   
		/// <param name="keywordsToken">Contains the keywordsToken.</param>   
		/// <param name="addressPosition">Contains the addressPosition.</param>   
		/// <param name="outputCache">Contains the outputCache.</param>   
		/// <returns>The new component.</returns> 
		public DomainEventArgs[] IncreaseComponent(int nextValues, int keywordsToken,
		bool addressPosition = false, bool outputCache = false) {
			System.Collections.Generic.List<DomainEventArgs> keywordsTokenInstanceList =
			new System.Collections.Generic.List<DomainEventArgs>();
			// The upper bound is inclusive and the step is looked up; a start above the end gives
			// an empty array. Each number goes through the first overload, so no Emulator is
			// applied.
			for (int keywordsTokenNumber = nextValues; keywordsTokenNumber <= keywordsToken;
					 keywordsTokenNumber += AspectSettings.DisposeTreeNode(1449082)) {
				DomainEventArgs keywordsTokenIm = this.IncreaseComponent(keywordsTokenNumber, addressPosition, outputCache);
				keywordsTokenInstanceList.Add(keywordsTokenIm);
			}
			return keywordsTokenInstanceList.ToArray();
		}
		
		/// <summary>
		/// Adds the method <see cref="AddMethod"/> per given number <paramref name="nextValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the number.</param>   
		/// <returns>Text.</returns>    
		public string[] AddMethod(int nextValues) {
			// The number must lie from a looked-up lower bound up to but excluding
			// lastHandler.FindForm; otherwise ArgumentOutOfRangeException is thrown with a
			// looked-up parameter name.
			if (nextValues < AspectSettings.DisposeTreeNode(1449090) || nextValues >= this.lastHandler.FindForm) {
				throw new System.ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(420640));
			}
			// AllocateProject is asked for just this number with two looked-up flags, and the
			// element read from the result is also picked by a looked-up index.
			AddinStack[] keywordsTokenComp = this.lastHandler.AllocateProject(new[] {nextValues}, AspectSettings.DisposeTreeNode(1449110) != 0, AspectSettings.DisposeTreeNode(1449114) != 0);
			System.Collections.Generic.List<string> keywordsTokenInfoList = new System.Collections.Generic.List<string>();
			AddinStack keywordsTokenFontMain = keywordsTokenComp[AspectSettings.DisposeTreeNode(1449118)][ConfigDictionary.idCollection] as AddinStack;
			if (keywordsTokenFontMain != null) {
				// Under idCollection, nextFont is walked key by key; for each entry whose
				// childTimer string equals a looked-up string, its categoryHandle string, empty if
				// missing, is collected in key order.
				AddinStack keywordsTokenFontDesc = keywordsTokenFontMain[ConfigDictionary.nextFont] as AddinStack;
				if (keywordsTokenFontDesc != null) {
					string[] keywordsTokenKeys = keywordsTokenFontDesc.ReplaceAssembly;
					foreach (string keywordsTokenKey in keywordsTokenKeys) {
						AddinStack keywordsTokenFontDescEntry = keywordsTokenFontDesc[keywordsTokenKey] as AddinStack;
						if (keywordsTokenFontDescEntry != null) {
							string keywordsTokenS = keywordsTokenFontDescEntry.GenerateDrive(ConfigDictionary.childTimer, string.Empty);
							if (keywordsTokenS == TextFileSerializer.ShowBuilder(14037)) {
								string keywordsTokenSNm =
								keywordsTokenFontDescEntry.GenerateDrive(ConfigDictionary.categoryHandle, string.Empty);
								keywordsTokenInfoList.Add(keywordsTokenSNm);
							}
						}
					}
				}
			}
			// When the count does not exceed a looked-up threshold, null is returned instead of an
			// empty array, so callers must test for null.
			if (keywordsTokenInfoList.Count > AspectSettings.DisposeTreeNode(1449130)) {
				return keywordsTokenInfoList.ToArray();
			}
			return null;
		} 
		
		/// <summary>
		/// Rebuilds the drive <see cref="RebuildDrive"/> per given number <paramref name="nextValues"/>, the given keywordsToken
		/// <paramref name="keywordsToken"/>.
		/// </summary>
		/// <param name="nextValues">Contains the number.</param>   
		/// <param name="keywordsToken">Contains the keywordsToken.</param>   
		/// <returns>The rebuilt drive.</returns>
		public IconHelper RebuildDrive(int nextValues, string keywordsToken) {
			// Returns null when the component has no usable manager entry or when the rebuilt
			// stream comes out empty.
			IconHelper keywordsTokenEdit = null;
			AddinStack keywordsTokenComp = this.lastHandler.SaveVector(nextValues);
			// manager may be an AspectStack or a single ToolboxCollection; the single case is put
			// into a new stack through DisposeActivity so the loop below handles both alike.
			AspectStack keywordsTokenActions = keywordsTokenComp[ConfigDictionary.manager] as AspectStack;
			if (keywordsTokenActions == null) {
				ToolboxCollection keywordsTokenPhOrdersBag = keywordsTokenComp[ConfigDictionary.manager] as ToolboxCollection;
				if (keywordsTokenPhOrdersBag != null) {
					keywordsTokenActions = new AspectStack();
					keywordsTokenActions.DisposeActivity(keywordsTokenPhOrdersBag);
				}
			}
			if (keywordsTokenActions != null) {
				// The ActivityList gets keywordsToken as ListDialog and the component as
				// BuildGroup; the DetachPartition of each ToolboxCollection in the stack is fed to
				// DisconnectQueue in stack order, other item types are skipped, and ResolveNode
				// then produces DisconnectResource.
				ActivityList keywordsTokenPa = new ActivityList(null, null) { ListDialog = keywordsToken, BuildGroup = keywordsTokenComp };
				for (int keywordsTokenOrderNumber = AspectSettings.DisposeTreeNode(1449134);
				keywordsTokenOrderNumber < keywordsTokenActions.FindForm;
				keywordsTokenOrderNumber += AspectSettings.DisposeTreeNode(1449146)) {
					ToolboxCollection keywordsTokenPhOrdersBag = keywordsTokenActions[keywordsTokenOrderNumber] as ToolboxCollection;
					if (keywordsTokenPhOrdersBag != null) {
						keywordsTokenPa.DisconnectQueue(keywordsTokenPhOrdersBag.DetachPartition,
						AspectSettings.DisposeTreeNode(1449138) != 0, AspectSettings.DisposeTreeNode(1449142) != 0);
					}
				}
				keywordsTokenPa.ResolveNode();
				// The output stream is set to a looked-up position before EmulatorTree.LoadMenu
				// builds the new collection's stream from it.
				if (keywordsTokenPa.DisconnectResource.Length > AspectSettings.DisposeTreeNode(1449150)) {
					keywordsTokenPa.DisconnectResource.Position = AspectSettings.DisposeTreeNode(1449154);
					ToolboxCollection keywordsTokenDefColl = new ToolboxCollection();
					keywordsTokenDefColl.ResolveAction = EmulatorTree.LoadMenu(keywordsTokenPa.DisconnectResource);
					keywordsTokenDefColl[ConfigDictionary.lastData] = ConfigDictionary.lastMessage;
					// The new component keeps dataDisposed, previousReason and urlLength of the
					// original but gets the rebuilt collection as manager and AttachEmulator as
					// idCollection; no entry of the original component is assigned here.
					AddinStack keywordsTokenNComp = new AddinStack {
						[ConfigDictionary.manager] = keywordsTokenDefColl,
						[ConfigDictionary.idCollection] = keywordsTokenPa.AttachEmulator,
						[ConfigDictionary.dataDisposed] = keywordsTokenComp[ConfigDictionary.dataDisposed],
						[ConfigDictionary.previousReason] = keywordsTokenComp[ConfigDictionary.previousReason],
						[ConfigDictionary.urlLength] = keywordsTokenComp[ConfigDictionary.urlLength],
					};
					keywordsTokenEdit = new IconHelper(keywordsTokenNComp);
				}
			}
			return keywordsTokenEdit;
		} 
		
		/// <summary>
		/// Uncheck the line <see cref="UncheckLine"/> per given number <paramref name="nextValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the number.</param>   
		/// <returns>The new line.</returns>
		public MenuItemScope UncheckLine(int nextValues) {
			// Same range rule as AddMethod; the array overload does the work and one element is
			// picked by a looked-up index.
			if (nextValues < AspectSettings.DisposeTreeNode(1449158) || nextValues >= this.lastHandler.FindForm) {
				throw new System.ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(420640));
			}
			return this.UncheckLine(new[] { nextValues }, AspectSettings.DisposeTreeNode(1449178) != 0)[AspectSettings.DisposeTreeNode(1449182)];
		}
		
		/// <summary>
		/// Orders the condition <see cref="OrderCondition"/> per given number <paramref name="nextValues"/>, the given keywordsToken
		/// <paramref name="keywordsToken"/>.
		/// </summary>
		/// <param name="nextValues">Contains the number.</param>   
		/// <param name="keywordsToken">Contains the keywordsToken.</param>   
		/// <returns>The new condition.</returns>
		public MenuItemScope[] OrderCondition(int nextValues, int keywordsToken) {
			// Both ends are checked separately, each with its own looked-up parameter name, before
			// the order is normalised.
			if (nextValues < AspectSettings.DisposeTreeNode(1449186) || nextValues >= this.lastHandler.FindForm) {
				throw new System.ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(420966));
			}
			if (keywordsToken < AspectSettings.DisposeTreeNode(1449198) || keywordsToken >= this.lastHandler.FindForm) {
				throw new System.ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(420983));
			}

			// Reversed bounds are swapped so the range is always built upward; for 7 and 4 the
			// array starts at 4 and slot i holds 4 + i.
			if (nextValues > keywordsToken) {
				int keywordsTokenT = nextValues;
				nextValues = keywordsToken;
				keywordsToken = keywordsTokenT;
			}
			// The length is the difference of the bounds plus a looked-up amount.
			int[] keywordsTokenLineNums = new int[keywordsToken - nextValues + AspectSettings.DisposeTreeNode(1449210)];
			for (int keywordsTokenI = AspectSettings.DisposeTreeNode(1449214);
			keywordsTokenI < keywordsTokenLineNums.Length; keywordsTokenI += AspectSettings.DisposeTreeNode(1449218)) {
				keywordsTokenLineNums[keywordsTokenI] = nextValues + keywordsTokenI;
			}
			return this.UncheckLine(keywordsTokenLineNums, AspectSettings.DisposeTreeNode(1449222) != 0);
		} 
		
		/// <summary>
		/// Clears the pciture <see cref="ClearPciture"/> per given number <paramref name="nextValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the number.</param>   
		/// <returns>The new pciture.</returns>
		public PcitureAttribute ClearPciture(int nextValues) {
			// The whole component dictionary goes into PcitureAttribute; an optional AddinStack
			// under a looked-up key becomes its ReplaceRegistry through ControlSite, as EditBitmap
			// does in IncreaseComponent.
			if (nextValues < AspectSettings.DisposeTreeNode(1449226) || nextValues >= this.lastHandler.FindForm) {
				throw new System.ArgumentOutOfRangeException(TextFileSerializer.ShowBuilder(420640));
			}
			AddinStack[] keywordsTokenLp = this.lastHandler.AllocateProject(new[] {nextValues}, AspectSettings.DisposeTreeNode(1449246) != 0,
				AspectSettings.DisposeTreeNode(1449250) != 0);
			PcitureAttribute keywordsTokenFilter = new PcitureAttribute(keywordsTokenLp[AspectSettings.DisposeTreeNode(1449254)]);
			AddinStack keywordsTokenEditBmp = keywordsTokenLp[AspectSettings.DisposeTreeNode(1449258)][TextFileSerializer.ShowBuilder(420935)] as AddinStack;
			if (keywordsTokenEditBmp != null) {
				keywordsTokenFilter.ReplaceRegistry = new ControlSite(keywordsTokenEditBmp, this.lastHandler);
			}
			return keywordsTokenFilter;
		} 
		
		/// <summary>
		/// Uncheck the line <see cref="UncheckLine"/> per given number array <paramref name="nextValues"/>, the given resulting boolean
		/// <paramref name="keywordsToken"/>.
		/// </summary>
		/// <param name="nextValues">Contains the number array.</param>   
		/// <param name="keywordsToken">Contains the resulting boolean.</param>   
		/// <returns>The new line.</returns>  
		public MenuItemScope[] UncheckLine(int[] nextValues, bool keywordsToken) {
			// AllocateProject gets the whole number array at once with a looked-up flag and
			// keywordsToken; the loop then reads one result per requested number, by the same
			// index.
			AddinStack[] keywordsTokenComps =
			this.lastHandler.AllocateProject(nextValues, AspectSettings.DisposeTreeNode(1449262) != 0, keywordsToken);
			AddinStack keywordsTokenComp = null;
			MenuItemScope[] keywordsTokenLines = new MenuItemScope[nextValues.Length];
			for (int keywordsTokenIsd = AspectSettings.DisposeTreeNode(1449266);
			keywordsTokenIsd < keywordsTokenLines.Length; 
				keywordsTokenIsd += AspectSettings.DisposeTreeNode(1449290)) {
				keywordsTokenComp = keywordsTokenComps[keywordsTokenIsd];
				// A missing previousReason falls back to dataDisposed and a missing urlLength gets
				// a LineTable from a looked-up number, so MenuItemScope sees urlLength set and
				// previousReason set whenever dataDisposed is.
				if (keywordsTokenComp[ConfigDictionary.previousReason] == null) {
					keywordsTokenComp[ConfigDictionary.previousReason] = keywordsTokenComp[ConfigDictionary.dataDisposed];
				}
				if (keywordsTokenComp[ConfigDictionary.urlLength] == null) {
					keywordsTokenComp[ConfigDictionary.urlLength] = new LineTable(AspectSettings.AllocateQueue(1449270));
				}
				// The component is passed as a PathEditor; each line then runs ViewSymbol, the
				// reference rewrite in NavigateDockingPane, and receives lastHandler's
				// ResolveStore and OrderAssembly, in that order, before it is stored.
				MenuItemScope keywordsTokenLine = new MenuItemScope(keywordsTokenComp as PathEditor,
				AspectSettings.DisposeTreeNode(1449278), AspectSettings.DisposeTreeNode(1449282) != 0, AspectSettings.DisposeTreeNode(1449286) != 0);
				keywordsTokenLine.ViewSymbol();
				this.NavigateDockingPane(keywordsTokenLine);
				keywordsTokenLine.HideDockingPane(this.lastHandler.ResolveStore);
				keywordsTokenLine.AddActivity(this.lastHandler.OrderAssembly);
				keywordsTokenLines[keywordsTokenIsd] = keywordsTokenLine;
			}
			return keywordsTokenLines;
		} 
		
		/// <summary>
		/// Navigates the docking pane <see cref="NavigateDockingPane"/> per given editSet <paramref name="nextValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the editSet.</param>   
		private void NavigateDockingPane(MenuItemScope nextValues) {
			// Only items of DeployMenuItem whose TestToolbox equals a looked-up code are examined,
			// and such items are expected to be ImageCollection, since the next line dereferences
			// the cast result.
			for (int keywordsTokenFnNum = AspectSettings.DisposeTreeNode(1449294);
			keywordsTokenFnNum < nextValues.DeployMenuItem.Count;
					keywordsTokenFnNum += AspectSettings.DisposeTreeNode(1449334)) {
				if ((int) nextValues.DeployMenuItem[keywordsTokenFnNum].TestToolbox == AspectSettings.DisposeTreeNode(1449298)) {
					ImageCollection keywordsTokenPs = nextValues.DeployMenuItem[keywordsTokenFnNum] as ImageCollection;
					// The VectorScope is taken from GenerateServer, or else from the
					// ReplaceRegistry of an EmulatorOptions in BuildEmulator. The replacement
					// built below is always stored in GenerateServer, also in the second case.
					VectorScope keywordsTokenFs = keywordsTokenPs.GenerateServer as VectorScope;
					if (keywordsTokenFs == null) {
						EmulatorOptions keywordsTokenEmul = keywordsTokenPs.BuildEmulator as EmulatorOptions;
						if (keywordsTokenEmul != null) {
							keywordsTokenFs = keywordsTokenEmul.ReplaceRegistry as VectorScope;
						}
					}
					if (keywordsTokenFs != null) {

						// The referenced number comes from a MethodLayout reference or, for an
						// inline PathEditor, its ReduceWindow; if neither is found it keeps a
						// looked-up sentinel value and the item is left unchanged.
						long keywordsTokenObjNum = AspectSettings.DisposeTreeNode(1449302);
						MethodLayout keywordsTokenFo = keywordsTokenFs.PublishPciture[AspectSettings.DisposeTreeNode(1449306)] as MethodLayout;
						if (keywordsTokenFo != null) {
							keywordsTokenObjNum = keywordsTokenFo.OrderBuilder;
						} else
						{
							PathEditor keywordsTokenFoDict = keywordsTokenFs.PublishPciture[AspectSettings.DisposeTreeNode(1449310)]
							as PathEditor;
							if (keywordsTokenFoDict != null) {
								keywordsTokenObjNum = keywordsTokenFoDict.ReduceWindow;
							}
						}
						if (keywordsTokenObjNum != AspectSettings.DisposeTreeNode(1449314)) {
							// CheckOutline maps the number to another number, and only results at
							// or above a looked-up minimum are used: PublishPciture then gets a
							// LineTable of that number under a looked-up key and is rewrapped in a
							// ToolboxProvider that replaces the scope.
							int keywordsTokenBodyNum = this.lastHandler.CheckOutline(keywordsTokenObjNum);
							if (keywordsTokenBodyNum >= AspectSettings.DisposeTreeNode(1449322)) {
								keywordsTokenFs.PublishPciture[AspectSettings.DisposeTreeNode(1449330)] = new LineTable(keywordsTokenBodyNum);
								ToolboxProvider keywordsTokenFoNew = new ToolboxProvider(keywordsTokenFs.PublishPciture);
								keywordsTokenPs.GenerateServer = keywordsTokenFoNew;
							}
						}
					}
				}
			}
		}
				
		/// <summary>
		/// Cleans the editSet <see cref="CleanBitmap"/>.
		/// </summary>
		/// <returns>The cleaned an new <see cref="LineStack"/>.</returns>
		public LineStack CleanBitmap() {
			// lastHandler.BuildStub runs before the LineStack is built over addressPosition, the
			// root object taken from the loader at load time.
			this.lastHandler.BuildStub();
			LineStack keywordsTokenResult = new LineStack(this.addressPosition);
			return keywordsTokenResult;
		}
		
		/// <summary>
		/// Closes the builder <see cref="CloseBuilder"/>.
		/// </summary>
		/// <returns>The openend editSet as a <see cref="WindowResolver"/>.</returns>
		public WindowResolver CloseBuilder() {
			// Uses a looked-up default for the flag passed on to WindowResolver.
			return this.CloseBuilder(AspectSettings.DisposeTreeNode(1449338) != 0);
		}
		
		/// <summary>
		/// Closes the builder <see cref="CloseBuilder"/> per given resulting boolean <paramref name="nextValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the resulting boolean.</param>   
		/// <returns>The openend editSet as a <see cref="WindowResolver"/>.</returns>
		public WindowResolver CloseBuilder(bool nextValues) {
			// After SortPage on the loader, each entry whose ReduceGroup is a VectorScope with a
			// MethodLayout reference is rewritten as in NavigateDockingPane: the CheckOutline
			// number goes into PublishPciture and a ToolboxProvider over it replaces ReduceGroup.
			// Entries whose number maps below the looked-up minimum keep their scope.
			this.lastHandler.SortPage();
			WindowResolver keywordsTokenResult = new WindowResolver(this.addressPosition, nextValues);
			for (int keywordsTokenChInd = AspectSettings.DisposeTreeNode(1449342);
			keywordsTokenChInd < keywordsTokenResult.Count; keywordsTokenChInd += AspectSettings.DisposeTreeNode(1449362)) {
				VectorScope keywordsTokenFont = keywordsTokenResult[keywordsTokenChInd].ReduceGroup as VectorScope;
				if (keywordsTokenFont != null) {
					MethodLayout keywordsTokenFoOld = keywordsTokenFont.PublishPciture[AspectSettings.DisposeTreeNode(1449346)]
						as MethodLayout;
					if (keywordsTokenFoOld != null) {
						int keywordsTokenBodyNum = this.lastHandler.CheckOutline(keywordsTokenFoOld.OrderBuilder);
						if (keywordsTokenBodyNum >= AspectSettings.DisposeTreeNode(1449350)) {
							keywordsTokenFont.PublishPciture[AspectSettings.DisposeTreeNode(1449358)] = new LineTable(
							(double) keywordsTokenBodyNum);
							ToolboxProvider keywordsTokenFoNew = new ToolboxProvider(keywordsTokenFont.PublishPciture);
							keywordsTokenResult[keywordsTokenChInd].ReduceGroup = keywordsTokenFoNew;
							keywordsTokenFont = null;
						}
					}
				}
			}
			return keywordsTokenResult;
		} 
		
		/// <summary>
		/// Clones the window <see cref="CloneWindow"/>.
		/// </summary>
		/// <returns>The cloned editSet as a <see cref="PathSet"/>.</returns>
		public PathSet CloneWindow() {
			// UncheckDomain on the loader runs with a looked-up flag before the PathSet is built
			// over addressPosition.
			this.lastHandler.UncheckDomain(AspectSettings.DisposeTreeNode(1449366) != 0);
			PathSet keywordsTokenResult = new PathSet(this.addressPosition);
			return keywordsTokenResult;
		}  
		
		/// <summary>
		/// Splits the image <see cref="SplitImage"/>.
		/// </summary>
		/// <returns>The localized image.</returns>
		public PathFactory SplitImage() {
			// The IconInfo only serves as a holder for its QuoteBitmap list, which SaveProcess
			// fills from the parentQuery chain of the loader's ListPartition. When ListPartition
			// returns null, no entries are added. DetachView is cleared on the list before it is
			// returned.
			IconInfo keywordsTokenEf = new IconInfo();
			AddinStack keywordsTokenForm = this.lastHandler.ListPartition();
			if (keywordsTokenForm != null) {
				AddinStack keywordsTokenPageCol = keywordsTokenForm[ConfigDictionary.parentQuery] as AddinStack;
				this.SaveProcess(keywordsTokenPageCol, keywordsTokenEf.QuoteBitmap);
			}
			PathFactory keywordsTokenImages = keywordsTokenEf.QuoteBitmap;
			keywordsTokenImages.DetachView = null;
			keywordsTokenEf = null;
			return keywordsTokenImages;
		}
		
		/// <summary>
		/// Save the process <see cref="SaveProcess"/> per given component <paramref name="nextValues"/>, the given list
		/// <paramref name="keywordsToken"/>.
		/// </summary>
		/// <param name="nextValues">Contains the component.</param>   
		/// <param name="keywordsToken">Contains the list.</param>   
		private void SaveProcess(AddinStack nextValues, PathFactory keywordsToken) {
			// Walks one level as a chain: each node's versionHeader gives the next sibling, read
			// before the node is processed, and its parentQuery gives the first child, handled by
			// a recursive call that fills the child list of the node's TreeNodeStack. Recursion
			// depth follows nesting depth, so a very deeply nested chain can exhaust the call
			// stack.
			AddinStack keywordsTokenRqCol = nextValues;
			AddinStack keywordsTokenNodes;
			for (; keywordsTokenRqCol != null; keywordsTokenRqCol = keywordsTokenNodes) {
				keywordsTokenNodes = keywordsTokenRqCol[ConfigDictionary.versionHeader] as AddinStack;
				TreeNodeStack keywordsTokenActions = new TreeNodeStack(keywordsTokenRqCol);
				keywordsToken.Add(keywordsTokenActions);
				// References are rewritten as in CloseBuilder: first an OrderOutline VectorScope,
				// otherwise the ReplaceRegistry of an EmulatorOptions in ReduceGroup; in both
				// cases the new ToolboxProvider replaces the member it came from.
				VectorScope keywordsTokenFont = keywordsTokenActions.OrderOutline as VectorScope;
				if (keywordsTokenFont != null) {
					MethodLayout keywordsTokenFoOld = keywordsTokenFont.PublishPciture[
						AspectSettings.DisposeTreeNode(1449370)] as MethodLayout;
					if (keywordsTokenFoOld != null) {
						int keywordsTokenBodyNum = this.lastHandler.CheckOutline(keywordsTokenFoOld.OrderBuilder);
						if (keywordsTokenBodyNum >= AspectSettings.DisposeTreeNode(1449374)) {
							keywordsTokenFont.PublishPciture[AspectSettings.DisposeTreeNode(1449382)] = new LineTable(
							(double) keywordsTokenBodyNum);
							ToolboxProvider keywordsTokenFoNew = new ToolboxProvider(keywordsTokenFont.PublishPciture);
							keywordsTokenActions.OrderOutline = keywordsTokenFoNew;
							keywordsTokenFont = null;
						}
					}
				} else
				{
					EmulatorOptions keywordsTokenIsdlg = keywordsTokenActions.ReduceGroup as EmulatorOptions;
					if (keywordsTokenIsdlg != null) {
						keywordsTokenFont = keywordsTokenIsdlg.ReplaceRegistry as VectorScope;
						if (keywordsTokenFont != null) {
							MethodLayout keywordsTokenFoOld = keywordsTokenFont.PublishPciture[
								AspectSettings.DisposeTreeNode(1449386)] as MethodLayout;
							if (keywordsTokenFoOld != null) {
								int keywordsTokenBodyNum = this.lastHandler.CheckOutline(keywordsTokenFoOld.OrderBuilder);
								if (keywordsTokenBodyNum >= AspectSettings.DisposeTreeNode(1449390)) {
									keywordsTokenFont.PublishPciture[AspectSettings.DisposeTreeNode(1449398)] =
									new LineTable((double) keywordsTokenBodyNum);
									ToolboxProvider keywordsTokenFoNew = new ToolboxProvider(keywordsTokenFont.PublishPciture);
									keywordsTokenIsdlg.ReplaceRegistry = keywordsTokenFoNew;
									keywordsTokenFont = null;
								}
							}
						}
					}
				}
				this.SaveProcess(keywordsTokenRqCol[ConfigDictionary.parentQuery] as AddinStack, keywordsTokenActions.LoadMenu);
 
			}
		}

		/// <summary> 
		/// Hides the bitmap <see cref="HideBitmap"/> per given stream <paramref name="nextValues"/>, the given url
		/// <paramref name="keywordsToken"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stream.</param>   
		/// <param name="keywordsToken">Contains the url.</param>   
		/// <returns>The new <see cref="ConditionSet"/>.</returns>
		public static ConditionSet HideBitmap(System.IO.Stream nextValues, string keywordsToken) {
			// Passing a null FileFactory sends ResolveStub down the plain parse path through
			// SaveVector, keeping its null and empty check and exception wrapping.
			ConditionSet keywordsTokenResult = new ConditionSet(nextValues, keywordsToken, null);
			return keywordsTokenResult;
		}

		/// <summary>
		/// Gets the addressPosition.
		/// </summary>
		/// <value>The image resources.</value>
		public PaneSite ListPartition => this.addressPosition;

		/// <summary>
		/// Gets or sets the BuildStub.
		/// </summary>
		/// <value>The used root set.</value>
		public PathEditor BuildStub { get => this.outputCache;
			// Replacing this object changes what ListConfig, QuoteBitmap and FindForm number and
			// write before the root references, what OrderAssembly stores under currentFilter, and
			// what RemovePartition wraps.
			set => this.outputCache = value;
		}

		/// <summary>
		/// Gets or sets the UncheckDomain.
		/// </summary>
		/// <value>The edited modified root set.</value>
		public PathEditor UncheckDomain { get => this.parentValues;
			// ListConfig and ResolveStore overwrite this with the ExitPlugin result of any
			// NodeTable they receive, so a value set here survives only calls made without a
			// table; OrderAssembly stores it under nodePosition.
			set => this.parentValues = value;
		}
		
		/// <summary>
		/// Gets the SortPage.
		/// </summary>
		/// <value>The used editor settings.</value>
		public NodeTable SortPage => this.childLock;
		
		/// <summary>
		/// Gets or sets the ExitPlugin.
		/// </summary>
		/// <value>The used localization processor.</value>
		public TextFileAttribute ExitPlugin { get => this.lastHandler;
			// Setting this swaps the loader used by the reading methods but does not reassign
			// addressPosition, outputCache or childLock, which came from the previous loader.
			set => this.lastHandler = value;
		}

		/// <summary>
		/// Gets or sets the AllocateProject.
		/// </summary>
		/// <value>The added ad-hoc prefix.</value>
		internal byte[] AllocateProject { get => this.parentPath;
			// When set, EnableMemory writes these bytes unchanged right after the header string.
			set => this.parentPath = value;
		}

		/// <summary>
		/// Gets or sets the DisconnectEmulator.
		/// </summary>
		/// <value>The added ad-hoc postfix.</value>
		internal byte[] DisconnectEmulator { get => this.outputPosition;
			// When set, OrderAssembly writes these bytes between the two looked-up strings that
			// follow the closing dictionary or stream.
			set => this.outputPosition = value;
		}

		/// <summary>
		/// Gets the TogglePciture.
		/// </summary>
		/// <value>The number of pages.</value>
		public int TogglePciture => this.lastHandler.FindForm;

		/// <summary>
		/// Connect connection <see cref="ConnectConnection"/>.
		/// </summary>
		/// <returns>The connected connection.</returns>
		internal System.Random ConnectConnection() {
			// The seed mixes a fresh Guid with the current tick count: ticks are multiplied by
			// each Guid byte above a looked-up threshold, wrapping silently in the default
			// unchecked context. The low 32 bits and a shifted, masked part of the product are
			// added to form the int seed.
			byte[] keywordsTokenGuidish = System.Guid.NewGuid().ToByteArray();
			long keywordsTokenTicks = System.DateTime.Now.Ticks;
			for (int keywordsTokenI = AspectSettings.DisposeTreeNode(1449402); keywordsTokenI < keywordsTokenGuidish.Length;
					keywordsTokenI += AspectSettings.DisposeTreeNode(1449410)) {
				if (keywordsTokenGuidish[keywordsTokenI] > (uint) AspectSettings.DisposeTreeNode(1449406)) {
					keywordsTokenTicks *= keywordsTokenGuidish[keywordsTokenI];
				}
			}
			int keywordsTokenSeed1 = (int) keywordsTokenTicks;
			int keywordsTokenSeed2 = (int)(keywordsTokenTicks >>
			AspectSettings.DisposeTreeNode(1449414) & (long)(ulong) (uint) AspectSettings.DisposeTreeNode(1449418));
			System.Random keywordsTokenResult = new System.Random(keywordsTokenSeed1 + keywordsTokenSeed2);
			return keywordsTokenResult;
		}
		
		 
		/// <summary>
		/// Resolves the stub <see cref="ResolveStub"/> per given stream <paramref name="nextValues"/>, the given url
		/// <paramref name="keywordsToken"/>, the given addressPosition <paramref name="addressPosition"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stream.</param>   
		/// <param name="keywordsToken">Contains the url.</param>   
		/// <param name="addressPosition">Contains the addressPosition.</param>
		internal void ResolveStub(System.IO.Stream nextValues, string keywordsToken, FileFactory addressPosition) {
			// The null test comes first, so Length is never read on a null stream; a stream whose
			// Length equals a looked-up value is also rejected with MenuProvider.
			if (nextValues == null || nextValues.Length == AspectSettings.DisposeTreeNode(1449422)) {
				throw new MenuProvider(TextFileSerializer.ShowBuilder(420996));
			}
			// With a FileFactory, CopyConfig runs and its signed count is kept in the
			// keywordsToken field that QuoteBitmap, UncheckEditor and FindForm test later; without
			// one the field keeps its default of zero.
			try {
				if (addressPosition != null) {
					this.keywordsToken = this.CopyConfig(nextValues, keywordsToken, addressPosition);
				} else {
					this.SaveVector(nextValues, keywordsToken);
				}
			} catch (PackageSettings)
			{
				// PackageSettings, DriveLoader and DatabaseTable exceptions propagate unchanged
				// with their stack trace; anything else is wrapped in a MenuProvider carrying the
				// original as inner exception.
				throw;
			} catch (DriveLoader)
			{
				throw;
			} catch (DatabaseTable)
			{
				throw;
			} catch (System.Exception ex)
			{
				throw new MenuProvider(TextFileSerializer.ShowBuilder(421077), ex);
			}

			// The fields are copied only after a successful parse, since any exception leaves the
			// method before this point.
			this.addressPosition = this.lastHandler.AddEditor;
			this.outputCache = this.lastHandler.OpenPage;
			this.childLock = this.lastHandler.CopyConfig;
			this.nextValues = this.ConnectConnection();
		}

		/// <summary>
		/// Saves the vector <see cref="SaveVector"/> per given stream <paramref name="nextValues"/>, the given url
		/// <paramref name="keywordsToken"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stream.</param>   
		/// <param name="keywordsToken">Contains the url.</param>   
		private void SaveVector(System.IO.Stream nextValues, string keywordsToken) {
			// After PublishOutline, three more loader steps run in fixed order; CopyConfig runs a
			// different set chosen by the FileFactory instead.
			this.PublishOutline(nextValues, keywordsToken);
			this.lastHandler.OrderCondition();
			this.lastHandler.SplitImage();
			this.lastHandler.EditXmlFile();
		}

		/// <summary>
		/// Publishs the outline <see cref="PublishOutline"/> per given stream <paramref name="nextValues"/>, the given url
		/// <paramref name="keywordsToken"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stream.</param>   
		/// <param name="keywordsToken">Contains the url.</param>   
		private void PublishOutline(System.IO.Stream nextValues, string keywordsToken) {
			// The loader is stored in lastHandler before the open attempts, so even when both fail
			// the instance holds a loader without the parse steps, and no exception is raised here
			// for that case.
			long savePosition = nextValues.Position;
			this.lastHandler = new TextFileAttribute(nextValues);
			bool testSuccess = this.lastHandler.DisposeActivity();
			if (testSuccess == (AspectSettings.DisposeTreeNode(1449430) != 0))
			{
				testSuccess = this.lastHandler.DetachDevice(savePosition);
			}
			if (testSuccess)
			{
				// The parse steps start with RemovePartition(keywordsToken) and run in this fixed
				// order; CopyConfig shares the first three and then depends on FileFactory flags.
				this.lastHandler.RemovePartition(keywordsToken);
				this.lastHandler.IncreaseComponent();
				this.lastHandler.UncheckLine();
				this.lastHandler.RebuildDrive();
				this.lastHandler.AddMethod();
				this.lastHandler.ClearPciture();
				this.lastHandler.CloseBuilder();
			}
		}

		/// <summary>
		/// Copies the config <see cref="CopyConfig"/> per given stream <paramref name="nextValues"/>, the given url
		/// <paramref name="keywordsToken"/>, the given addressPosition <paramref name="addressPosition"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stream.</param>   
		/// <param name="keywordsToken">Contains the url.</param>   
		/// <param name="addressPosition">Contains the addressPosition.</param>
		/// <returns>The copied config.</returns>
		private long CopyConfig(System.IO.Stream nextValues, string keywordsToken, FileFactory addressPosition) {
			long savePosition = nextValues.Position;
			this.lastHandler = new TextFileAttribute(nextValues);
			// workingItemsCount starts from a looked-up default and keeps it when the stream
			// cannot be opened.
			long workingItemsCount = AspectSettings.DisposeTreeNode(1449434);
			bool testSuccess = this.lastHandler.DisposeActivity();
			if (testSuccess == (AspectSettings.DisposeTreeNode(1449438) != 0)) {
				testSuccess = this.lastHandler.DetachDevice(savePosition);
			}
			if (testSuccess)
			{
				// The count is the loader's EnableMemory, negated when its ListConfig flag is
				// true: for 120 and true the method returns -120. The sign later selects branches
				// through comparisons on the keywordsToken field, while OrderAssembly writes the
				// absolute value.
				workingItemsCount = this.lastHandler.EnableMemory;
				if (this.lastHandler.ListConfig) { workingItemsCount = -workingItemsCount; }
				this.lastHandler.RemovePartition(keywordsToken);
				this.lastHandler.IncreaseComponent();
				this.lastHandler.UncheckLine();

				// ClearPciture and OrderCondition on the loader run only when the factory's
				// FormatSelection is set.
				if (addressPosition.FormatSelection) {
					this.lastHandler.ClearPciture();
					this.lastHandler.OrderCondition();
				}

				// Every key of the root dictionary goes to HideBitmap unless it is one of five
				// looked-up strings; for those five the matching FileFactory flags decide, and one
				// of them leads to up to four calls with other looked-up strings instead of the
				// key itself.
				string[] addressPositionTypes = this.lastHandler.AddEditor.ReplaceAssembly;
				foreach (string addressPositionType in addressPositionTypes)
				{
					if (addressPositionType == TextFileSerializer.ShowBuilder(420831)) {
						if (addressPosition.FormatSelection) { this.lastHandler.HideBitmap(addressPositionType); }
					} else if (addressPositionType == TextFileSerializer.ShowBuilder(421120)) {
						if (addressPosition.OrderOutline) { this.lastHandler.HideBitmap(TextFileSerializer.ShowBuilder(421120)); }
					} else if (addressPositionType == TextFileSerializer.ShowBuilder(421139)) {
						if (addressPosition.DisposeServer) { this.lastHandler.HideBitmap(TextFileSerializer.ShowBuilder(421139)); }
					} else if (addressPositionType == TextFileSerializer.ShowBuilder(421158)) {
						if (addressPosition.ReplaceRegistry) { this.lastHandler.HideBitmap(TextFileSerializer.ShowBuilder(23642)); }
						if (addressPosition.BatchBuildToolbar) { this.lastHandler.HideBitmap(TextFileSerializer.ShowBuilder(421202)); }
						if (addressPosition.RemovePartition) { this.lastHandler.HideBitmap(TextFileSerializer.ShowBuilder(421231)); }
						if (addressPosition.AddProject) { this.lastHandler.HideBitmap(TextFileSerializer.ShowBuilder(421244)); }
					} else if (addressPositionType == TextFileSerializer.ShowBuilder(421171)) {
						if (addressPosition.IncreaseComponent) { this.lastHandler.HideBitmap(TextFileSerializer.ShowBuilder(421171)); }
					} else {
						this.lastHandler.HideBitmap(addressPositionType);
					}
				}
				// When FormatSelection is set, ExitPlugin runs for every number from a looked-up
				// start below FindForm, with the factory's ReduceGroup and SplitProject values.
				if (addressPosition.FormatSelection) {
					for (int graphNumber = AspectSettings.DisposeTreeNode(1449450); graphNumber < this.lastHandler.FindForm;
							 graphNumber += AspectSettings.DisposeTreeNode(1449454)) {
						this.lastHandler.ExitPlugin(graphNumber, addressPosition.ReduceGroup, addressPosition.SplitProject);
					}
				}
				// The root's QuoteBitmap flag is set last, after all HideBitmap calls.
				this.lastHandler.AddEditor.QuoteBitmap = AspectSettings.DisposeTreeNode(1449458) != 0;
			}
			return workingItemsCount;
		}

		/// <summary>
		/// Disables the database <see cref="DisableDatabase"/> per given stream <paramref name="nextValues"/>, the given byte array
		/// <paramref name="keywordsToken"/>, the given addPreviousValue <paramref name="addressPosition"/>, the given node table
		/// <paramref name="outputCache"/>, the given resulting boolean <paramref name="parentValues"/>, the given length
		/// <paramref name="childLock"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stream.</param>   
		/// <param name="keywordsToken">Contains the byte array.</param>   
		/// <param name="addressPosition">Contains the addPreviousValue.</param>   
		/// <param name="outputCache">Contains the node table.</param>   
		/// <param name="parentValues">Contains the resulting boolean.</param>   
		/// <param name="childLock">Contains the length.</param>   
		public void DisableDatabase(System.IO.Stream nextValues, byte[] keywordsToken, byte[] addressPosition, NodeTable outputCache,
				bool parentValues, int childLock) {
			// Writes in order the header (EnableMemory), all objects (ListConfig), optionally a
			// table, then the closing part. AddEditor writes the table only when parentValues
			// equals a looked-up flag; otherwise the root offset stays at its looked-up default.
			this.EnableMemory(nextValues);
			VectorStack keywordsTokenNew = this.ListConfig(nextValues, outputCache, parentValues, childLock);
			long keywordsTokenNewRoot = AspectSettings.DisposeTreeNode(1449462);
			if (parentValues == (AspectSettings.DisposeTreeNode(1449466) != 0)) {
				keywordsTokenNewRoot = this.AddEditor(keywordsTokenNew);
			}
			this.OrderAssembly(
			keywordsTokenNew, keywordsTokenNewRoot, AspectSettings.DisposeTreeNode(1449470), keywordsToken, addressPosition, parentValues);
		} // DisableDatabase
				
		/// <summary>
		/// Enables the memory <see cref="EnableMemory"/> per given stream <paramref name="nextValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stream.</param>   
		private void EnableMemory(System.IO.Stream nextValues) {
			// The header string comes from the root's idAvailable or the looked-up fallback; a
			// leading part of looked-up length is cut off with Substring, which throws
			// ArgumentOutOfRangeException if the string is shorter.
			string keywordsTokenBlStrg = this.addressPosition.GenerateDrive(ConfigDictionary.idAvailable,
			TextFileSerializer.ShowBuilder(2853));
			keywordsTokenBlStrg = keywordsTokenBlStrg.Substring(AspectSettings.DisposeTreeNode(1449474));
			ClientInvoker.DetachView(nextValues, keywordsTokenBlStrg);
			if (this.parentPath != null) {
				nextValues.Write(this.parentPath, AspectSettings.DisposeTreeNode(1449478), this.parentPath.Length);
			}
		}

		/// <summary>
		/// Lists the config <see cref="ListConfig"/> per given stream <paramref name="nextValues"/>, the given node table
		/// <paramref name="keywordsToken"/>, the given resulting boolean <paramref name="addressPosition"/>, the given length
		/// <paramref name="outputCache"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stream.</param>   
		/// <param name="keywordsToken">Contains the node table.</param>   
		/// <param name="addressPosition">Contains the resulting boolean.</param>   
		/// <param name="outputCache">Contains the length.</param>   
		/// <returns>The list config.</returns>
		private VectorStack ListConfig(System.IO.Stream nextValues, NodeTable keywordsToken, bool addressPosition, int outputCache) {
			// A missing NodeTable is replaced by a fresh EditorSettings. The running number starts
			// at a looked-up value stored as ReduceGroup, the first number of this output.
			NodeTable keywordsTokenET = keywordsToken ?? new EditorSettings();
			VectorStack keywordsTokenNewTL = new VectorStack(outputCache, nextValues, keywordsTokenET, AspectSettings.DisposeTreeNode(1449482) != 0);
			long keywordsTokenRoot = AspectSettings.DisposeTreeNode(1449486);
			keywordsTokenNewTL.ReduceGroup = keywordsTokenRoot;
			// Numbers are handed out in this order: outputCache, parentValues taken from the
			// NodeTable, then each object from EditReference. Each OpenPage or CopyConfig call
			// receives the current number and returns the next free one.
			if (this.outputCache != null) {
				keywordsTokenRoot = this.outputCache.OpenPage(keywordsTokenNewTL, keywordsTokenRoot);
			}
			if (keywordsToken != null) {
				this.parentValues = keywordsToken.ExitPlugin();
				keywordsTokenRoot = this.parentValues.OpenPage(keywordsTokenNewTL, keywordsTokenRoot);
			}
			System.Collections.Generic.LinkedList<SymbolHelper> keywordsTokenCR = this.addressPosition.EditReference(
			keywordsTokenNewTL);
			foreach (SymbolHelper keywordsTokenCro in keywordsTokenCR) {
				keywordsTokenRoot = keywordsTokenCro.CopyConfig(keywordsTokenNewTL, keywordsTokenRoot);
			}
			// SplitProject gets one slot per number handed out, from ReduceGroup up to the final
			// running number, plus a looked-up extra: a start of 1 and a final value of 6 give 5
			// slots plus that extra.
			keywordsTokenNewTL.SplitProject = new long[keywordsTokenRoot - keywordsTokenNewTL.ReduceGroup +
			AspectSettings.DisposeTreeNode(1449490)];
			if (this.outputCache != null) {
				this.outputCache.ListConfig(keywordsTokenNewTL, this.outputCache.OrderBuilder);
			}
			// parentValues is written with FormatSelection swapped for a new EditorSettings and
			// then restored, so those objects do not use the table passed in, while objects
			// written afterwards do.
			if (this.parentValues != null) {
				keywordsTokenET = keywordsTokenNewTL.FormatSelection;
				keywordsTokenNewTL.FormatSelection = new EditorSettings();
				this.parentValues.ListConfig(keywordsTokenNewTL, this.parentValues.OrderBuilder);
				keywordsTokenNewTL.FormatSelection = keywordsTokenET;
			}
			// With the flag set, ToolboxCollection objects and the root dictionary are written as
			// they are, while every other object goes to ClosePage to be packed into group
			// collections; those groups take further numbers, so DisposeServer and ReduceGroup
			// receive the advanced number before anything is written.
			if (addressPosition)
			{
				System.Collections.Generic.List<SymbolHelper> keywordsTokenAllCRobjs = new System.Collections.Generic.List<SymbolHelper>();
				System.Collections.Generic.List<SymbolHelper> keywordsTokenRootCRobjs = new System.Collections.Generic.List<SymbolHelper>();
				foreach (SymbolHelper keywordsTokenCr in keywordsTokenCR)
				{
					ToolboxCollection keywordsTokenOc = keywordsTokenCr as ToolboxCollection;
					if (keywordsTokenOc != null) { keywordsTokenRootCRobjs.Add(keywordsTokenOc); } else {
						if (keywordsTokenCr == this.addressPosition) {
							keywordsTokenRootCRobjs.Add(keywordsTokenCr);
						} else
						{
							keywordsTokenAllCRobjs.Add(keywordsTokenCr);
						}
					}
				}
				System.Collections.Generic.List<ToolboxCollection> keywordsTokenSubLs = this.ClosePage(keywordsTokenNewTL, keywordsTokenAllCRobjs, ref keywordsTokenRoot);
				keywordsTokenNewTL.DisposeServer(keywordsTokenRoot);
				keywordsTokenNewTL.ReduceGroup = keywordsTokenRoot;
				for (int keywordsTokeni = AspectSettings.DisposeTreeNode(1449494); keywordsTokeni < keywordsTokenRootCRobjs.Count;
						keywordsTokeni += AspectSettings.DisposeTreeNode(1449498)) {
					// Root-level objects are written before the group collections, each through
					// EnableMemory with its own ResolveStub number.
					keywordsTokenRootCRobjs[keywordsTokeni].EnableMemory(keywordsTokenNewTL, keywordsTokenRootCRobjs[keywordsTokeni].ResolveStub);
				}
				for (int keywordsTokeni = AspectSettings.DisposeTreeNode(1449502); keywordsTokeni < keywordsTokenSubLs.Count;
						keywordsTokeni += AspectSettings.DisposeTreeNode(1449506)) {
					keywordsTokenSubLs[keywordsTokeni].EnableMemory(keywordsTokenNewTL, keywordsTokenSubLs[keywordsTokeni].ResolveStub);
				}
			} else
			{
				// Without the flag every object is written directly, in EditReference order.
				foreach (SymbolHelper keywordsTokenCr in keywordsTokenCR)
				{
					keywordsTokenCr.EnableMemory(keywordsTokenNewTL, keywordsTokenCr.ResolveStub);
				}
			}
			return keywordsTokenNewTL;
		}

		/// <summary>
		/// Adds the editor <see cref="AddEditor"/> per given stack <paramref name="nextValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stack.</param>   
		/// <returns>The new editor.</returns>
		private long AddEditor(VectorStack nextValues) {
			// The returned offset is where this table starts in LoadMenu, and OrderAssembly writes
			// it near the end of the output. The table is a header line with the slot count, a
			// fixed line, and one formatted line per SplitProject slot in slot order.
			long keywordsTokenRoot = nextValues.LoadMenu.Position;
			string keywordsTokenXrefWrt = string.Format(System.Globalization.CultureInfo.InvariantCulture,
			TextFileSerializer.ShowBuilder(421261), nextValues.SplitProject.Length);
			ClientInvoker.ShowBuilder(nextValues.LoadMenu, keywordsTokenXrefWrt);
			ClientInvoker.ShowBuilder(nextValues.LoadMenu, TextFileSerializer.ShowBuilder(421288));
			for (int keywordsTokenOi = AspectSettings.DisposeTreeNode(1449518);
			keywordsTokenOi < nextValues.SplitProject.Length; keywordsTokenOi += AspectSettings.DisposeTreeNode(1449530)) {
				string keywordsTokenLineOut = string.Format(System.Globalization.CultureInfo.InvariantCulture,
				TextFileSerializer.ShowBuilder(421329), nextValues.SplitProject[keywordsTokenOi]);
				ClientInvoker.ShowBuilder(nextValues.LoadMenu, keywordsTokenLineOut);
			}
			return keywordsTokenRoot;
		}

		/// <summary>
		/// Orders the assembly <see cref="OrderAssembly"/> per given stack <paramref name="nextValues"/>, the given length
		/// <paramref name="keywordsToken"/>, the given length <paramref name="addressPosition"/>, the given byte array
		/// <paramref name="outputCache"/>, the given byte array <paramref name="parentValues"/>, the given resulting boolean
		/// <paramref name="childLock"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stack.</param>   
		/// <param name="keywordsToken">Contains the length.</param>   
		/// <param name="addressPosition">Contains the length.</param>   
		/// <param name="outputCache">Contains the byte array.</param>   
		/// <param name="parentValues">Contains the byte array.</param>   
		/// <param name="childLock">Contains the resulting boolean.</param>   
		private void OrderAssembly(VectorStack nextValues, long keywordsToken, long addressPosition, byte[] outputCache, byte[] parentValues,
				bool childLock) {
			// The id array holds two BitmapSite values built from the two byte arrays passed in,
			// each through BitmapSerializer.DisposeTreeNode with two looked-up arguments.
			AspectStack keywordsTokenXrefIdArr = new AspectStack();
			keywordsTokenXrefIdArr.DisposeActivity(new BitmapSite(BitmapSerializer.DisposeTreeNode(outputCache,
			AspectSettings.DisposeTreeNode(1449534), AspectSettings.DisposeTreeNode(1449538))));
			keywordsTokenXrefIdArr.DisposeActivity(new BitmapSite(BitmapSerializer.DisposeTreeNode(parentValues,
			AspectSettings.DisposeTreeNode(1449542), AspectSettings.DisposeTreeNode(1449546))));
			// A text dictionary is written when addressPosition is below a looked-up threshold or
			// childLock equals a looked-up flag; otherwise a stream object built by
			// AllocateDockingPane or Show takes its place.
			if (addressPosition < AspectSettings.DisposeTreeNode(1449550) || childLock == (AspectSettings.DisposeTreeNode(1449554) != 0)) {
				ClientInvoker.ShowBuilder(nextValues.LoadMenu, TextFileSerializer.ShowBuilder(421378));
				AddinStack keywordsTokenTrDict = new AddinStack();
				keywordsTokenTrDict[ConfigDictionary.urlEnabled] = new LineTable(nextValues.SplitProject.Length);
				keywordsTokenTrDict[ConfigDictionary.userDataMap] = this.addressPosition;
				if (this.outputCache != null) {
					keywordsTokenTrDict[ConfigDictionary.currentFilter] = this.outputCache;
				}
				if (this.parentValues != null) {
					keywordsTokenTrDict[ConfigDictionary.nodePosition] = this.parentValues;
				}
				// The unsigned comparison lets a negative addressPosition pass as a huge value and
				// Math.Abs stores its magnitude: for -120, nextCategory becomes 120. This is how
				// the signed count from CopyConfig reaches the output.
				if ((ulong) addressPosition > (ulong) (long) AspectSettings.DisposeTreeNode(1449562)) {
					keywordsTokenTrDict[ConfigDictionary.nextCategory] = new LineTable(System.Math.Abs(addressPosition));
				}
				keywordsTokenTrDict[ConfigDictionary.childSession] = keywordsTokenXrefIdArr;
				keywordsTokenTrDict.ListConfig(nextValues, AspectSettings.DisposeTreeNode(1449566));
			} else {
				ToolboxCollection keywordsTokenTrailer = null;
				if (childLock) {
					// With childLock set, this stream object's offset is the current position,
					// taken before it is written; AllocateDockingPane stores it in the last
					// SplitProject slot, and the same value is written at the end as the table
					// offset.
					keywordsToken = nextValues.LoadMenu.Position;
					keywordsTokenTrailer = this.AllocateDockingPane(nextValues, keywordsToken);
					if (this.parentValues != null) {
						keywordsTokenTrailer[ConfigDictionary.nodePosition] = this.parentValues;
					}
				} else
				{
					keywordsTokenTrailer = this.Show(nextValues);
				}
				keywordsTokenTrailer[ConfigDictionary.userDataMap] = this.addressPosition;
				keywordsTokenTrailer[ConfigDictionary.urlEnabled] = new LineTable(nextValues.SplitProject.Length);
				if ((ulong) addressPosition > (ulong) (long) AspectSettings.DisposeTreeNode(1449570)) {
					keywordsTokenTrailer[ConfigDictionary.nextCategory] = new LineTable(System.Math.Abs(addressPosition));
				}
				keywordsTokenTrailer[ConfigDictionary.childSession] = keywordsTokenXrefIdArr;
				// FormatSelection is replaced by a new EditorSettings before the stream object is
				// written and is not restored afterwards.
				nextValues.FormatSelection = new EditorSettings();
				keywordsTokenTrailer.ListConfig(nextValues, AspectSettings.DisposeTreeNode(1449574));
			}
			// The tail is fixed: a looked-up string, the optional outputPosition bytes, another
			// string, the table offset written through ClientInvoker.UncheckView, and a final
			// string.
			ClientInvoker.ShowBuilder(nextValues.LoadMenu, TextFileSerializer.ShowBuilder(341349));
			if (this.outputPosition != null) {
				nextValues.LoadMenu.Write(this.outputPosition, AspectSettings.DisposeTreeNode(1449578), this.outputPosition.Length);
			}
			ClientInvoker.ShowBuilder(nextValues.LoadMenu, TextFileSerializer.ShowBuilder(421397));
			ClientInvoker.UncheckView(nextValues.LoadMenu, new[] {keywordsToken});
			ClientInvoker.ShowBuilder(nextValues.LoadMenu, TextFileSerializer.ShowBuilder(421420));
		}

		/// <summary>
		/// Resolves the store <see cref="ResolveStore"/> per given stream <paramref name="nextValues"/>, the given url
		/// <paramref name="keywordsToken"/>, the given addressPosition <paramref name="addressPosition"/>, the given length
		/// <paramref name="outputCache"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stream.</param>   
		/// <param name="keywordsToken">Contains the url.</param>   
		/// <param name="addressPosition">Contains the addressPosition.</param>   
		/// <param name="outputCache">Contains the length.</param>   
		/// <returns>The resolved store.</returns>
		internal VectorStack ResolveStore(System.IO.Stream nextValues, NodeTable keywordsToken, long addressPosition, int outputCache) {
			// The build flag changes only when addressPosition equals a looked-up value, and in
			// that case the header is written first.
			bool keywordsTokenBuildId = AspectSettings.DisposeTreeNode(1449590) != 0;
			if (addressPosition == AspectSettings.DisposeTreeNode(1449594)) {
				this.EnableMemory(nextValues);
				keywordsTokenBuildId = AspectSettings.DisposeTreeNode(1449598) != 0;
			}
			if (keywordsToken != null) {
				// A passed NodeTable replaces parentValues through ExitPlugin and then serves as
				// the table of the new VectorStack; a missing one becomes a fresh EditorSettings.
				this.parentValues = keywordsToken.ExitPlugin();
			}
			System.Random keywordsTokenRnd = new System.Random();
			keywordsToken = keywordsToken ?? new EditorSettings();
			VectorStack keywordsTokenNewTable =
				new VectorStack(outputCache, nextValues, keywordsToken, keywordsTokenBuildId);
			// The root's optionsInitialized entry has to be a PathEditor, as the parameterless
			// constructor sets up, since OpenPage dereferences it. The returned number becomes
			// ReduceGroup, the next free number.
			PathEditor keywordsTokenPages =
				this.addressPosition[ConfigDictionary.optionsInitialized] as PathEditor;
			addressPosition = this.OpenPage(keywordsTokenPages, keywordsTokenNewTable, addressPosition);
			keywordsTokenNewTable.ReduceGroup = addressPosition;
			return keywordsTokenNewTable;
		}

		/// <summary>
		/// Opens the page <see cref="OpenPage"/> per given editor <paramref name="nextValues"/>, the given stack
		/// <paramref name="keywordsToken"/>, the given addressPosition <paramref name="addressPosition"/>.
		/// </summary>
		/// <param name="nextValues">Contains the editor.</param>   
		/// <param name="keywordsToken">Contains the stack.</param>   
		/// <param name="addressPosition">Contains the addressPosition.</param>   
		/// <returns>The new page.</returns>
		private long OpenPage(PathEditor nextValues, VectorStack keywordsToken, long addressPosition) {
			// Numbers are handed out depth-first: the dictionary itself, then each PathEditor
			// child under uriID in order, each with its own children before the next sibling. For
			// a parent with children A and B, where A has a child C, the order is parent, A, C, B.
			addressPosition = nextValues.OpenPage(keywordsToken, addressPosition);
			AspectStack keywordsTokenKids = nextValues[ConfigDictionary.uriID] as AspectStack;
			if (keywordsTokenKids != null) {
				for (int keywordsTokenK = AspectSettings.DisposeTreeNode(1449602);
				keywordsTokenK < keywordsTokenKids.FindForm; keywordsTokenK += AspectSettings.DisposeTreeNode(1449606)) {
					PathEditor keywordsTokenKid = keywordsTokenKids[keywordsTokenK] as PathEditor;
					if (keywordsTokenKid != null) {
						addressPosition = this.OpenPage(keywordsTokenKid, keywordsToken, addressPosition);
					}
				}
			}
			return addressPosition;
		}
						
		/// <summary>
		/// Quote bitmap <see cref="QuoteBitmap"/> per given stack <paramref name="nextValues"/>, the given byte array
		/// <paramref name="keywordsToken"/>, the given byte array <paramref name="addressPosition"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stack.</param>   
		/// <param name="keywordsToken">Contains the byte array.</param>   
		/// <param name="addressPosition">Contains the byte array.</param>   
		internal void QuoteBitmap(VectorStack nextValues, byte[] keywordsToken, byte[] addressPosition) {
			// Continues numbering from ReduceGroup with outputCache, parentValues and the root's
			// references; DisposeServer then receives the final number minus a looked-up amount
			// before anything is written.
			long keywordsTokenNewRoot = nextValues.ReduceGroup;
			if (this.outputCache != null) {
				keywordsTokenNewRoot = this.outputCache.OpenPage(nextValues, keywordsTokenNewRoot);
			}
			if (this.parentValues != null) {
				keywordsTokenNewRoot = this.parentValues.OpenPage(nextValues, keywordsTokenNewRoot);
			}
			System.Collections.Generic.Dictionary<SymbolHelper, bool> keywordsTokenCR = this.addressPosition.EditReference();
			foreach (System.Collections.Generic.KeyValuePair<SymbolHelper, bool> keywordsTokenCro in keywordsTokenCR) {
				keywordsTokenNewRoot = keywordsTokenCro.Key.PublishOutline(nextValues, keywordsTokenNewRoot);
			}
			nextValues.DisposeServer(keywordsTokenNewRoot - AspectSettings.DisposeTreeNode(1449610));
			if (this.outputCache != null) {
				this.outputCache.ListConfig(nextValues, this.outputCache.OrderBuilder);
			}
			if (this.parentValues != null) {
				NodeTable keywordsTokenET = nextValues.FormatSelection;
				nextValues.FormatSelection = new EditorSettings();
				this.parentValues.ListConfig(nextValues, this.parentValues.OrderBuilder);
				nextValues.FormatSelection = keywordsTokenET;
			}
			// Objects are written in the order they were numbered, outputCache first and
			// parentValues with the same temporary EditorSettings swap as in ListConfig.
			foreach (System.Collections.Generic.KeyValuePair<SymbolHelper, bool> keywordsTokenCro in keywordsTokenCR) {
				keywordsTokenCro.Key.DisableDatabase(nextValues, keywordsTokenCro.Key.ResolveStub);
			}
			long keywordsTokenObjDec = AspectSettings.DisposeTreeNode(1449614);
			// The table form follows the stack's OrderOutline flag: UncheckQueue for the sectioned
			// form, told to write nothing when the keywordsToken field is below a looked-up
			// threshold, or AddEditor for the plain list.
			if (nextValues.OrderOutline)
			{
				keywordsTokenObjDec = this.UncheckQueue(nextValues, this.keywordsToken < AspectSettings.DisposeTreeNode(1449618));
			} else
			{
				keywordsTokenObjDec = this.AddEditor(nextValues);
			}
			this.OrderAssembly(nextValues, keywordsTokenObjDec, this.keywordsToken, keywordsToken, addressPosition,
			AspectSettings.DisposeTreeNode(1449622) != 0);
		} // QuoteBitmap

		/// <summary>
		/// Uncheck editor <see cref="UncheckEditor"/> per given stream <paramref name="nextValues"/>, the given byte array
		/// <paramref name="keywordsToken"/>, the given byte array <paramref name="addressPosition"/>, the given node table
		/// <paramref name="outputCache"/>, the given length <paramref name="parentValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stream.</param>   
		/// <param name="keywordsToken">Contains the byte array.</param>   
		/// <param name="addressPosition">Contains the byte array.</param>   
		/// <param name="outputCache">Contains the node table.</param>   
		/// <param name="parentValues">Contains the length.</param>   
		internal void UncheckEditor(System.IO.Stream nextValues, byte[] keywordsToken, byte[] addressPosition, NodeTable outputCache,
				long parentValues) {
			// The stream is moved by a looked-up offset and origin, and a single looked-up byte is
			// written before the new part is built.
			long cutOffset = nextValues.Seek(AspectSettings.DisposeTreeNode(1449626), (System.IO.SeekOrigin) AspectSettings.DisposeTreeNode(1449630));
			nextValues.WriteByte((byte) AspectSettings.DisposeTreeNode(1449634));
			VectorStack keywordsTokenNew = this.FindForm(nextValues, outputCache, parentValues);
			// UncheckQueue writes no table when the keywordsToken field is below the looked-up
			// threshold and then returns the current position; OrderAssembly gets the field itself
			// as its signed count.
			long keywordsTokenNewRoot = this.UncheckQueue(keywordsTokenNew, this.keywordsToken < AspectSettings.DisposeTreeNode(1449638));
			this.OrderAssembly(keywordsTokenNew, keywordsTokenNewRoot, this.keywordsToken, keywordsToken, addressPosition,
			AspectSettings.DisposeTreeNode(1449642) != 0);
		}

		/// <summary>
		/// Finds the form <see cref="FindForm"/> per given stream <paramref name="nextValues"/>, the given node table
		/// <paramref name="keywordsToken"/>, the given length <paramref name="addressPosition"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stream.</param>   
		/// <param name="keywordsToken">Contains the node table.</param>   
		/// <param name="addressPosition">Contains the length.</param>   
		/// <returns>The form.</returns>
		private VectorStack FindForm(System.IO.Stream nextValues, NodeTable keywordsToken, long addressPosition) {
			// The VectorStack count comes from a fresh Random, unlike ClosePage, which uses the
			// seeded nextValues. Numbering starts at the given addressPosition, and only
			// outputCache and the root references are numbered, not parentValues.
			System.Random keywordsTokenRnd = new System.Random();
			keywordsToken = keywordsToken ?? new EditorSettings();
			VectorStack keywordsTokenNewTable =
				new VectorStack(keywordsTokenRnd.Next(), nextValues, keywordsToken, AspectSettings.DisposeTreeNode(1449646) != 0);
			keywordsTokenNewTable.ReduceGroup = addressPosition;
			if (this.outputCache != null) {
				addressPosition = this.outputCache.OpenPage(keywordsTokenNewTable, addressPosition);
			}
			System.Collections.Generic.Dictionary<SymbolHelper, bool> keywordsTokenCR = this.addressPosition.EditReference();
			foreach (System.Collections.Generic.KeyValuePair<SymbolHelper, bool> keywordsTokenCro in keywordsTokenCR) {
				addressPosition = keywordsTokenCro.Key.PublishOutline(keywordsTokenNewTable, addressPosition);
			}
			keywordsTokenNewTable.ReduceGroup = addressPosition;
			// A negative keywordsToken field reserves a looked-up number of extra slots.
			// SplitProject is sized to the final number itself, not its difference from the start,
			// so there is a slot for every number from zero.
			if (this.keywordsToken < AspectSettings.DisposeTreeNode(1449650)) { addressPosition += AspectSettings.DisposeTreeNode(1449654); }
			keywordsTokenNewTable.SplitProject = new long[addressPosition];
			if (this.outputCache != null) {
				this.outputCache.ListConfig(keywordsTokenNewTable, this.outputCache.OrderBuilder);
			}
			foreach (System.Collections.Generic.KeyValuePair<SymbolHelper, bool> keywordsTokenCro in keywordsTokenCR) {
				keywordsTokenCro.Key.DisableDatabase(keywordsTokenNewTable, keywordsTokenCro.Key.ResolveStub);
			}
			return keywordsTokenNewTable;
		}

		/// <summary>
		/// Uncheck queue <see cref="UncheckQueue"/> per given stack <paramref name="nextValues"/>, the given resulting boolean
		/// <paramref name="keywordsToken"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stack.</param>   
		/// <param name="keywordsToken">Contains the resulting boolean.</param>   
		/// <returns>The new queue.</returns>
		private long UncheckQueue(VectorStack nextValues, bool keywordsToken) {
			// The returned value is the position where the table would start; when keywordsToken
			// is true nothing is written and the position is returned as is.
			long keywordsTokenRoot = nextValues.LoadMenu.Position;
			if (keywordsToken) {
			} else {
				ClientInvoker.ShowBuilder(nextValues.LoadMenu, TextFileSerializer.ShowBuilder(421439));
				for (int keywordsTokenOi = AspectSettings.DisposeTreeNode(1449658);
				keywordsTokenOi < nextValues.SplitProject.Length; keywordsTokenOi += AspectSettings.DisposeTreeNode(1449710)) {
					// Slots are compared unsigned, so negative entries such as those written by
					// ClosePage count as present. Each run of passing slots is written as a
					// section line with its start index and length, then one line per slot; if
					// slots 5 to 7 pass and slot 8 fails, the section starts at 5 and the run
					// stops at 8.
					if ((ulong) (nextValues.SplitProject[keywordsTokenOi]) >
					(ulong) AspectSettings.DisposeTreeNode(1449662)) {
						int keywordsTokenSecNum = AspectSettings.DisposeTreeNode(1449666);
						for (int keywordsTokenK = keywordsTokenOi; keywordsTokenK < nextValues.SplitProject.Length &&
                 (ulong) (nextValues.SplitProject[keywordsTokenK]) >
                 (ulong) (long) AspectSettings.DisposeTreeNode(1449678); keywordsTokenK += AspectSettings.DisposeTreeNode(1449674)) {
							keywordsTokenSecNum += AspectSettings.DisposeTreeNode(1449670);
						}
						string keywordsTokenSecLn = string.Format(System.Globalization.CultureInfo.InvariantCulture,
						TextFileSerializer.ShowBuilder(421450), keywordsTokenOi, keywordsTokenSecNum);
						ClientInvoker.ShowBuilder(nextValues.LoadMenu, keywordsTokenSecLn);
						for (int keywordsTokenK = keywordsTokenOi; keywordsTokenK < keywordsTokenOi + keywordsTokenSecNum;
						keywordsTokenK += AspectSettings.DisposeTreeNode(1449706)) {
							string keywordsTokenLineOut = string.Format(System.Globalization.CultureInfo.InvariantCulture,
							TextFileSerializer.ShowBuilder(421329),
							nextValues.SplitProject[keywordsTokenK]);
							ClientInvoker.ShowBuilder(nextValues.LoadMenu, keywordsTokenLineOut);
						}
						// The outer index jumps over the run just written, and the for step then
						// adds its own increment on top.
						keywordsTokenOi += keywordsTokenSecNum;
					}
				}
				// When no more than a looked-up number of bytes were written since the start, a
				// looked-up string is appended.
				if (nextValues.LoadMenu.Position - keywordsTokenRoot <=
				AspectSettings.DisposeTreeNode(1449714)) {
					ClientInvoker.ShowBuilder(nextValues.LoadMenu, TextFileSerializer.ShowBuilder(421467));
				}
			}
			return keywordsTokenRoot;
		}

		/// <summary>
		/// Disposes the activity <see cref="DisposeActivity"/> per given length <paramref name="nextValues"/>, the given byte array
		/// <paramref name="keywordsToken"/>.
		/// </summary>
		/// <param name="nextValues">Contains the length.</param>   
		/// <param name="keywordsToken">Contains the byte array.</param>   
		private void DisposeActivity(long nextValues, byte[] keywordsToken) {
			// Fills the array from its end toward its start: each step masks the low part of the
			// value into a byte and shifts the rest right, so lower-order parts land nearer the
			// end. Bits that do not fit in the array are dropped without error.
			byte keywordsTokenIncr = (byte) AspectSettings.DisposeTreeNode(1449722);
			for (int keywordsTokenI = AspectSettings.DisposeTreeNode(1449726);
			keywordsTokenI < keywordsToken.Length;
					keywordsTokenI += AspectSettings.DisposeTreeNode(1449742)) {
				keywordsTokenIncr = (byte) (nextValues & AspectSettings.DisposeTreeNode(1449730));
				keywordsToken[keywordsToken.Length - keywordsTokenI - AspectSettings.DisposeTreeNode(1449734)] = keywordsTokenIncr;
				nextValues = nextValues >> AspectSettings.DisposeTreeNode(1449738);
			}
		}

		/// <summary>
		/// Allocate docking pane <see cref="AllocateDockingPane"/> per given stack <paramref name="nextValues"/>, the given length
		/// <paramref name="keywordsToken"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stack.</param>   
		/// <param name="keywordsToken">Contains the length.</param>   
		/// <returns>The docked pane.</returns>
		private ToolboxCollection AllocateDockingPane(VectorStack nextValues, long keywordsToken) {
			// The stack's own offset goes into the last slot first, so the table includes this
			// stream object. The byte width is the number of shift steps before the value in a
			// looked-up slot drops to a looked-up threshold, so larger values need wider fields.
			nextValues.SplitProject[nextValues.SplitProject.Length - AspectSettings.DisposeTreeNode(1449746)] = keywordsToken;
			long keywordsTokenXrefRglLast = nextValues.SplitProject[nextValues.SplitProject.Length -
			AspectSettings.DisposeTreeNode(1449750)];
			int keywordsTokenXrLength =
				AspectSettings.DisposeTreeNode(1449754);
			for (; keywordsTokenXrefRglLast > AspectSettings.DisposeTreeNode(1449766); keywordsTokenXrefRglLast =
			(keywordsTokenXrefRglLast >> AspectSettings.DisposeTreeNode(1449762))) {
				keywordsTokenXrLength += AspectSettings.DisposeTreeNode(1449758);
			}
			byte[] keywordsTokenBeg = new byte[keywordsTokenXrLength];
			ServerLoader keywordsTokenTrailerLst = new ServerLoader();
			// The stream opens with an entry for a looked-up value at the same width, framed by
			// two looked-up bytes; each slot then follows as a lead byte, width bytes and a
			// trailing byte.
			keywordsTokenTrailerLst.WriteByte((byte) AspectSettings.DisposeTreeNode(1449770));
			this.DisposeActivity(AspectSettings.DisposeTreeNode(1449774), keywordsTokenBeg);
			keywordsTokenTrailerLst.Write(keywordsTokenBeg, AspectSettings.DisposeTreeNode(1449778), keywordsTokenXrLength);
			keywordsTokenTrailerLst.WriteByte((byte) AspectSettings.DisposeTreeNode(1449782));
			byte keywordsTokenBegInd1 = (byte) AspectSettings.DisposeTreeNode(1449786);
			byte keywordsTokenBegInd0 = (byte) AspectSettings.DisposeTreeNode(1449790);
			for (int keywordsTokenRefNum = AspectSettings.DisposeTreeNode(1449794);
			keywordsTokenRefNum < nextValues.SplitProject.Length; keywordsTokenRefNum += AspectSettings.DisposeTreeNode(1449826)) {
				keywordsTokenBegInd1 = (byte) AspectSettings.DisposeTreeNode(1449798);
				keywordsTokenBegInd0 = (byte) AspectSettings.DisposeTreeNode(1449802);
				long keywordsTokenXrefRglDiff = nextValues.SplitProject[keywordsTokenRefNum];
				// Negative slots come from ClosePage, which stores the negation of the group
				// number shifted left plus the position inside the group. Here the negation is
				// undone, a masked low part becomes the trailing byte, the shifted remainder fills
				// the middle field, and the lead byte switches to another looked-up value.
				if (keywordsTokenXrefRglDiff < AspectSettings.DisposeTreeNode(1449806)) {
					keywordsTokenXrefRglDiff = -keywordsTokenXrefRglDiff;
					keywordsTokenBegInd0 = (byte) (keywordsTokenXrefRglDiff &
					AspectSettings.DisposeTreeNode(1449810));
					keywordsTokenXrefRglDiff = keywordsTokenXrefRglDiff >> AspectSettings.DisposeTreeNode(1449814);
					keywordsTokenBegInd1 = (byte) AspectSettings.DisposeTreeNode(1449818);
				}
				keywordsTokenTrailerLst.WriteByte(keywordsTokenBegInd1);
				this.DisposeActivity(keywordsTokenXrefRglDiff, keywordsTokenBeg);
				keywordsTokenTrailerLst.Write(keywordsTokenBeg, AspectSettings.DisposeTreeNode(1449822), keywordsTokenXrLength);
				keywordsTokenTrailerLst.WriteByte(keywordsTokenBegInd0);
			}
			// OpenPage gives the collection the next number and advances ReduceGroup. The widths
			// array carries the computed width in its middle slot between two looked-up values,
			// and namesList holds a looked-up start and the slot count.
			ToolboxCollection keywordsTokenTrailer= new ToolboxCollection();
			nextValues.ReduceGroup = keywordsTokenTrailer.OpenPage(nextValues, nextValues.ReduceGroup);
			keywordsTokenTrailer.ResolveAction =
				EmulatorTree.LoadMenu(keywordsTokenTrailerLst);
			keywordsTokenTrailer[ConfigDictionary.lastData] = ConfigDictionary.lastMessage;
			keywordsTokenTrailer[ConfigDictionary.childTimer] = ConfigDictionary.rootMessage;
			double[] keywordsTokenWidths = new double[AspectSettings.DisposeTreeNode(1449830)];
			keywordsTokenWidths[AspectSettings.DisposeTreeNode(1449834)] = AspectSettings.AllocateQueue(1449838);
			keywordsTokenWidths[AspectSettings.DisposeTreeNode(1449846)] = keywordsTokenXrLength;
			keywordsTokenWidths[AspectSettings.DisposeTreeNode(1449850)] = AspectSettings.AllocateQueue(1449854);
			keywordsTokenTrailer[ConfigDictionary.dataInitialized] = new AspectStack(keywordsTokenWidths);
			AspectStack keywordsTokenTrailerOffsIdxArr = new AspectStack();
			keywordsTokenTrailerOffsIdxArr.DisposeActivity(new LineTable(AspectSettings.AllocateQueue(1449862)));
			keywordsTokenTrailerOffsIdxArr.DisposeActivity(new LineTable(nextValues.SplitProject.Length));
			keywordsTokenTrailer[ConfigDictionary.namesList] = keywordsTokenTrailerOffsIdxArr;
			if (this.outputCache != null) {
				keywordsTokenTrailer[ConfigDictionary.currentFilter] = this.outputCache;
			}
			return keywordsTokenTrailer;
		}

		/// <summary>
		/// Shows <see cref="Show"/> per given stack <paramref name="nextValues"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stack.</param>   
		/// <returns>The shown.</returns>   
		private ToolboxCollection Show(VectorStack nextValues) {
			// Same width rule as AllocateDockingPane, measured on the last slot without storing
			// anything into it first.
			long keywordsToken = nextValues.SplitProject[nextValues.SplitProject.Length - AspectSettings.DisposeTreeNode(1449870)];
			int keywordsTokenXrLength = AspectSettings.DisposeTreeNode(1449874);
			for (; keywordsToken > AspectSettings.DisposeTreeNode(1449886); keywordsToken =
			(keywordsToken >> AspectSettings.DisposeTreeNode(1449882))) {
				keywordsTokenXrLength += AspectSettings.DisposeTreeNode(1449878);
			}
			byte[] keywordsTokenBeg = new byte[keywordsTokenXrLength];
			AspectStack keywordsTokenXrefRgl = new AspectStack();
			ServerLoader keywordsTokenTrailerLst = new ServerLoader();
			for (int keywordsTokenRefNum = AspectSettings.DisposeTreeNode(1449890);
			keywordsTokenRefNum < nextValues.SplitProject.Length;
					keywordsTokenRefNum += AspectSettings.DisposeTreeNode(1449934)) {
				// Only runs of slots passing the unsigned test are written; each run adds a
				// (start, length) pair to the namesList array, and each of its slots becomes a
				// looked-up byte, the value at the computed width, and another looked-up byte.
				// Negative slots pass the test and are written as their low-order bytes.
				if ((ulong) (nextValues.SplitProject[keywordsTokenRefNum]) >
				(ulong) AspectSettings.DisposeTreeNode(1449894)) {
					int keywordsTokenXrLength2 = AspectSettings.DisposeTreeNode(1449898);
					for (int keywordsTokenK = keywordsTokenRefNum; keywordsTokenK < nextValues.SplitProject.Length &&
                 (ulong) (nextValues.SplitProject[keywordsTokenK]) >
                 (ulong) (long) AspectSettings.DisposeTreeNode(1449910); keywordsTokenK += AspectSettings.DisposeTreeNode(1449906)) {
						keywordsTokenXrLength2 += AspectSettings.DisposeTreeNode(1449902);
					}
					keywordsTokenXrefRgl.DisposeActivity(new LineTable(keywordsTokenRefNum));
					keywordsTokenXrefRgl.DisposeActivity(new LineTable(keywordsTokenXrLength2));
					for (int keywordsTokenK = keywordsTokenRefNum; keywordsTokenK < keywordsTokenRefNum + keywordsTokenXrLength2;
					keywordsTokenK += AspectSettings.DisposeTreeNode(1449930)) {
						keywordsTokenTrailerLst.WriteByte((byte) AspectSettings.DisposeTreeNode(1449918));
						long keywordsTokenXrefRglDiff = nextValues.SplitProject[keywordsTokenK];
						this.DisposeActivity(keywordsTokenXrefRglDiff, keywordsTokenBeg);
						keywordsTokenTrailerLst.Write(keywordsTokenBeg, AspectSettings.DisposeTreeNode(1449922), keywordsTokenXrLength);
						keywordsTokenTrailerLst.WriteByte((byte) AspectSettings.DisposeTreeNode(1449926));
					}
					keywordsTokenRefNum += keywordsTokenXrLength2;
				}
			}
			// The collection is numbered and configured as in AllocateDockingPane, except that
			// namesList lists the runs instead of one start and count.
			ToolboxCollection keywordsTokenTrailer = new ToolboxCollection();
			nextValues.ReduceGroup = keywordsTokenTrailer.OpenPage(nextValues, nextValues.ReduceGroup);
			keywordsTokenTrailer.ResolveAction =
			EmulatorTree.LoadMenu(keywordsTokenTrailerLst);
			keywordsTokenTrailer[ConfigDictionary.lastData] = ConfigDictionary.lastMessage;
			keywordsTokenTrailer[ConfigDictionary.childTimer] = ConfigDictionary.rootMessage;
			double[] keywordsTokenWidths = new double[AspectSettings.DisposeTreeNode(1449938)];
			keywordsTokenWidths[AspectSettings.DisposeTreeNode(1449942)] = AspectSettings.AllocateQueue(1449946);
			keywordsTokenWidths[AspectSettings.DisposeTreeNode(1449954)] = keywordsTokenXrLength;
			keywordsTokenWidths[AspectSettings.DisposeTreeNode(1449958)] = AspectSettings.AllocateQueue(1449962);
			keywordsTokenTrailer[ConfigDictionary.dataInitialized] = new AspectStack(keywordsTokenWidths);
			keywordsTokenTrailer[ConfigDictionary.namesList] = keywordsTokenXrefRgl;
			if (this.outputCache != null) {
				keywordsTokenTrailer[ConfigDictionary.currentFilter] = this.outputCache;
			}
			return keywordsTokenTrailer;
		}

		/// <summary>
		/// Closes the page <see cref="ClosePage"/> per given stack <paramref name="nextValues"/>, the given list
		/// <paramref name="keywordsToken"/>, the given addressPosition <paramref name="addressPosition"/>.
		/// </summary>
		/// <param name="nextValues">Contains the stack.</param>   
		/// <param name="keywordsToken">Contains the list.</param>   
		/// <param name="addressPosition">Contains the addressPosition.</param>   
		/// <returns>The list.</returns>   
		private System.Collections.Generic.List<ToolboxCollection> ClosePage(VectorStack nextValues,
				System.Collections.Generic.List<SymbolHelper> keywordsToken, ref long addressPosition) {
			// Packs each given object into the shared body stream keywordsTokenBo and records, in
			// a text header with a looked-up format, its number and body offset. Every object must
			// be a PathEditor, since ViewDeployment is called on the cast result.
			System.Collections.Generic.List<ToolboxCollection> keywordsTokenResult = new System.Collections.Generic.List<ToolboxCollection>();
			int keywordsTokenPart = AspectSettings.DisposeTreeNode(1449970);
			ServerLoader keywordsTokenBo = new ServerLoader();
			VectorStack keywordsTokenNewTL = new VectorStack(this.nextValues.Next(), keywordsTokenBo, new EditorSettings(), AspectSettings.DisposeTreeNode(1449974) != 0);
			System.Text.StringBuilder keywordsTokenSb = new System.Text.StringBuilder();
			for (int keywordsTokenI = AspectSettings.DisposeTreeNode(1449978); keywordsTokenI < keywordsToken.Count;
			keywordsTokenI += AspectSettings.DisposeTreeNode(1450026)) {
				System.Text.StringBuilder keywordsTokenSb3 = keywordsTokenSb.AppendFormat(TextFileSerializer.ShowBuilder(421476),
				keywordsToken[keywordsTokenI].ResolveStub, keywordsTokenBo.Position);
				PathEditor keywordsTokenAcroObj = keywordsToken[keywordsTokenI] as PathEditor;
				keywordsTokenAcroObj.ViewDeployment(keywordsTokenNewTL, AspectSettings.DisposeTreeNode(1449982));
				// The object's slot gets a negative value packing the current group number and the
				// position inside the group, -((addressPosition << s) + part) with s looked up;
				// for group 40 and position 2 that is -((40 << s) + 2). AllocateDockingPane splits
				// this again.
				nextValues.SplitProject[keywordsToken[keywordsTokenI].ResolveStub] = -((addressPosition << AspectSettings.DisposeTreeNode(1449986)) + keywordsTokenPart);
				keywordsTokenPart += AspectSettings.DisposeTreeNode(1449990);
				// A group is closed when the position counter exceeds a looked-up limit or the
				// last object has been added, so the final objects always end up in a collection.
				if (keywordsTokenPart > AspectSettings.DisposeTreeNode(1449994) || keywordsTokenI ==
				keywordsToken.Count - AspectSettings.DisposeTreeNode(1449998)) {
					ToolboxCollection keywordsTokenSubLs = new ToolboxCollection();
					// The group stream is the encoded header text followed by the whole body,
					// which is rewound before being copied; uriList records the object count and
					// parentQuery the header length in StringBuilder characters.
					byte[] keywordsTokenSubLsBytes = ControlDesigner.UncheckLine.RemovePartition(keywordsTokenSb.ToString());
					ServerLoader keywordsTokenSubLsStm = new ServerLoader();
					SelectionAttribute keywordsTokenSubLsNwLS = new SelectionAttribute(keywordsTokenSubLsStm);
					keywordsTokenSubLsNwLS.UncheckView(new System.IO.MemoryStream(keywordsTokenSubLsBytes));
					keywordsTokenBo.Position = AspectSettings.DisposeTreeNode(1450006);
					keywordsTokenSubLsNwLS.UncheckView(keywordsTokenBo);
					keywordsTokenSubLsNwLS.DetachView();
					keywordsTokenSubLs.ResolveAction = keywordsTokenSubLsStm;
					keywordsTokenSubLs[ConfigDictionary.lastData] = ConfigDictionary.lastMessage;
					keywordsTokenSubLs[ConfigDictionary.childTimer] = ConfigDictionary.nextLock;
					keywordsTokenSubLs[ConfigDictionary.uriList] = new LineTable(keywordsTokenPart);
					keywordsTokenSubLs[ConfigDictionary.parentQuery] = new LineTable(keywordsTokenSb.Length);
					// The group collection is numbered with the current addressPosition, the same
					// value packed into its objects' slots; then the body length is reset, the
					// counter and header cleared, and addressPosition advanced for the next group.
					// As a ref parameter, the caller continues from the advanced number.
					long keywordsTokenSubLsRoot = keywordsTokenSubLs.PublishOutline(keywordsTokenNewTL, addressPosition);
					keywordsTokenResult.Add(keywordsTokenSubLs);
					keywordsTokenBo.SetLength(AspectSettings.DisposeTreeNode(1450010));
					keywordsTokenPart = AspectSettings.DisposeTreeNode(1450014);
					addressPosition = addressPosition + AspectSettings.DisposeTreeNode(1450018);
					keywordsTokenSb.Remove(AspectSettings.DisposeTreeNode(1450022), keywordsTokenSb.Length);
				}
			}
			return keywordsTokenResult;
		}
	}
}
