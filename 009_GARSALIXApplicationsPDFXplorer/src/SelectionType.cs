/*
 * Base view for a page area placed on rootReason. It keeps horizontal and vertical scale factors
 * between a saved and a current size, and a per-level cache of image tiles in rootVariable that it
 * draws scaled or unscaled. DisableAddin computes size and position from the bookmark's layout,
 * and SplitBookmark derives the scale from the saved size. UncheckDevice rebuilds one level's
 * visible tiles by comparing them with the cache, loading only new ones through
 * AttachDomain.LoadOutline; ToggleMenu releases them all. InsertPath runs the full
 * reset-and-reload sequence, and ConnectMethod picks a subclass from the bookmark's TestConfig.
 */
using System.Drawing;
namespace GARSALIX.Applications.PDFXplorer
{
	public class SelectionType : DatabaseList
	{
		private bool windowMap;

		/// <summary>
		/// Surface the view sits on; its BuildEmulator/SelectFile offsets are added to local
		/// positions to get surface coordinates.
		/// </summary>
		protected MenuItemEventArgs rootReason;

		protected BookmarkToken wrapperInitialized;

		/// <summary>
		/// Ratio computed once in the constructor and exposed read-only as ResolvePackage.
		/// </summary>
		private double lineID;

		/// <summary>
		/// Saved width; with captionPosition (saved height) it is the denominator in SplitBookmark.
		/// </summary>
		private int keywordsList;

		private int captionPosition;

		/// <summary>
		/// Horizontal scale factor; dataMap is the vertical one. Both are used by the scaled branch
		/// of DisposeDockingPane.
		/// </summary>
		private double propStoreInitialized;

		private double dataMap;

		/// <summary>
		/// When set, DeleteEditor and DisposeDockingPane draw the page overlay after the tiles.
		/// </summary>
		private bool activeLog;

		/// <summary>
		/// When set, NavigateTextFile takes its page index from ExitTemplate.
		/// </summary>
		private bool handlerEnabled;

		private object address;

		internal MenuItemEventArgs UnregisterTemplate
		{
			get
			{
				return rootReason;
			}
			set
			{
				rootReason = value;
			}
		}

		internal BookmarkToken CheckPlugin
		{
			get
			{
				return wrapperInitialized;
			}
			set
			{
				wrapperInitialized = value;
			}
		}

		internal double ResolvePackage => lineID;

		/// <summary>
		/// Surface left edge: the view offset plus rootReason's horizontal offset; FreeBitmap is
		/// the matching top edge.
		/// </summary>
		internal int ReplaceFile => base.pathCollection + rootReason.BuildEmulator;

		internal int FreeBitmap => base.reasonList + rootReason.SelectFile;

		internal override DomainDesigner CheckDialog
		{
			get
			{
				FileLayout viewToolbox = wrapperInitialized.ExitTemplate.ViewToolbox;
				DomainDesigner domainDesigner = viewToolbox.SplitBookmark(wrapperInitialized.ExitTemplate.ClearDisk);
				// The result keeps two fixed values from QueueHelper and takes its last two
				// arguments as differences of the source's fields.
				domainDesigner = new DomainDesigner(QueueHelper.ToggleAssistant(56613), QueueHelper.ToggleAssistant(56621), domainDesigner.ToggleAssistant - domainDesigner.SearchFile, domainDesigner.BuildFile - domainDesigner.RebuildToolbar);
				return domainDesigner;
			}
		}

		internal override int ExitDevice => wrapperInitialized.ExitTemplate.ViewToolbox.OpenStream;

		internal bool FindDatabase
		{
			get
			{
				return activeLog;
			}
			set
			{
				activeLog = value;
			}
		}

		internal bool FormatControl
		{
			get
			{
				return handlerEnabled;
			}
			set
			{
				handlerEnabled = value;
			}
		}

		internal object CloseAssistant
		{
			get
			{
				return address;
			}
			set
			{
				address = value;
			}
		}

		protected SelectionType(BookmarkToken keywordsID, MenuItemEventArgs windowAvailable)
		{
			rootReason = windowAvailable;
			wrapperInitialized = keywordsID;
			propStoreInitialized = (dataMap = QueueHelper.ToggleAssistant(56989));
			windowMap = QueueHelper.SearchFile(56997) != 0;
			// Ratio of the bookmark's SaveComponent values.
			lineID = keywordsID.SaveComponent.BuildFile / keywordsID.SaveComponent.DeleteDomain;
		}

		/// <summary>
		/// Example: saved width 200 and current 300 give a horizontal scale of 1.5. With the flag
		/// set, the current size also becomes the saved size, so a following call gives 1. Because
		/// of the double casts, a saved size of zero yields infinity or NaN instead of an
		/// exception.
		/// </summary>
		internal void SplitBookmark(bool keywordsID)
		{
			propStoreInitialized = (double)base.logCount / (double)keywordsList;
			dataMap = (double)base.nodeInitialized / (double)captionPosition;
			if (keywordsID)
			{
				keywordsList = base.logCount;
				captionPosition = base.nodeInitialized;
			}
		}

		internal void DisableEmulator()
		{
			windowMap = QueueHelper.SearchFile(56629) != 0;
		}

		internal override bool GenerateView(int keywordsID, int windowAvailable)
		{
			// Tests the view's surface bounds, with QueueHelper values for the remaining two
			// bounds arguments.
			return GenerateView(rootReason.BuildEmulator + base.pathCollection, rootReason.SelectFile + base.reasonList, base.logCount, base.nodeInitialized, QueueHelper.SearchFile(56633), QueueHelper.SearchFile(56637), keywordsID, windowAvailable);
		}

		/// <summary>
		/// Draws every cached tile of the current level at native size, positioned with
		/// base.BuildEmulator/SelectFile rather than pathCollection/reasonList.
		/// </summary>
		internal override void DeleteEditor(System.Drawing.Graphics keywordsID)
		{
			if ((base.nextUrl ? 1 : 0) == QueueHelper.SearchFile(56641))
			{
				return;
			}
			int index = ReplaceFunction();
			foreach (System.Collections.Generic.KeyValuePair<long, ConfigResolver> item in rootVariable[index])
			{
				if (item.Value.UncheckDevice != null)
				{
					keywordsID.DrawImageUnscaled(item.Value.UncheckDevice.BuildFile, rootReason.BuildEmulator + base.BuildEmulator + item.Value.SearchLine, rootReason.SelectFile + base.SelectFile + item.Value.SelectResource);
				}
			}
			if (activeLog)
			{
				NavigateTextFile(keywordsID, FormatControl);
			}
		}

		internal void DisposeDockingPane(System.Drawing.Graphics keywordsID, System.Drawing.Rectangle windowAvailable, bool firstCategory)
		{
			if ((base.nextUrl ? 1 : 0) == QueueHelper.SearchFile(56697))
			{
				return;
			}
			int index = ReplaceFunction();
			// The flag selects the scaled branch. There, each tile's position and size are
			// multiplied by the scale factors, a QueueHelper value is added, and the result is
			// truncated.
			if (firstCategory)
			{
				foreach (System.Collections.Generic.KeyValuePair<long, ConfigResolver> item in rootVariable[index])
				{
					int x = rootReason.BuildEmulator + base.pathCollection + (int)(propStoreInitialized * (double)item.Value.SearchLine + QueueHelper.ToggleAssistant(56701));
					int y = rootReason.SelectFile + base.reasonList + (int)(dataMap * (double)item.Value.SelectResource + QueueHelper.ToggleAssistant(56709));
					int num = (int)(propStoreInitialized * (double)item.Value.GenerateRegistry + QueueHelper.ToggleAssistant(56717));
					int num2 = (int)(dataMap * (double)item.Value.DisconnectBitmap + QueueHelper.ToggleAssistant(56725));
					// A tile is drawn when its rectangle intersects windowAvailable and it has an
					// image. For a non-intersecting tile, a QueueHelper value decides instead.
					if ((byte)((!windowAvailable.IntersectsWith(new System.Drawing.Rectangle(x, y, num, num2))) ? QueueHelper.SearchFile(56733) : ((item.Value.UncheckDevice != null) ? 1 : 0)) != 0)
					{
						keywordsID.DrawImage(item.Value.UncheckDevice.BuildFile, x, y, num, num2);
					}
				}
			}
			else
			{
				foreach (System.Collections.Generic.KeyValuePair<long, ConfigResolver> item2 in rootVariable[index])
				{
					if ((byte)((!windowAvailable.IntersectsWith(new System.Drawing.Rectangle(rootReason.BuildEmulator + base.pathCollection + item2.Value.SearchLine, rootReason.SelectFile + base.reasonList + item2.Value.SelectResource, item2.Value.GenerateRegistry, item2.Value.DisconnectBitmap))) ? QueueHelper.SearchFile(56737) : ((item2.Value.UncheckDevice != null) ? 1 : 0)) != 0)
					{
						keywordsID.DrawImageUnscaled(item2.Value.UncheckDevice.BuildFile, rootReason.BuildEmulator + base.pathCollection + item2.Value.SearchLine, rootReason.SelectFile + base.reasonList + item2.Value.SelectResource);
					}
				}
			}
			if (activeLog)
			{
				NavigateTextFile(keywordsID, FormatControl);
			}
		}

		/// <summary>
		/// Draws the page overlay over the whole view; handlerEnabled decides whether the page
		/// index comes from ExitTemplate or QueueHelper.
		/// </summary>
		protected virtual void NavigateTextFile(System.Drawing.Graphics keywordsID, bool windowAvailable)
		{
			if ((base.nextUrl ? 1 : 0) == QueueHelper.SearchFile(56741))
			{
				return;
			}
			int fileResolver = (handlerEnabled ? ExitTemplate() : QueueHelper.SearchFile(56745));
			PageList pageList = base.activePropStore.ExitTextFile(fileResolver);
			pageList.AttachView(keywordsID, new System.Drawing.Rectangle(rootReason.BuildEmulator + base.BuildEmulator, rootReason.SelectFile + base.SelectFile, base.logCount, base.nodeInitialized), base.activePropStore.CloseAssistant);
		}

		protected virtual void AllocateView(System.Collections.Generic.IEnumerable<ConfigResolver> keywordsID)
		{
		}

		/// <summary>
		/// Lays the view out for level keywordsID at zoom windowAvailable. Width and height are
		/// differences of entries in the bounds array from DriveService.IncreaseXmlFile. Copying
		/// them into the saved size makes the next SplitBookmark ratio 1 until the size changes.
		/// </summary>
		internal override void DisableAddin(int keywordsID, double windowAvailable)
		{
			base.cancelAvailable += QueueHelper.SearchFile(56749);
			base.activeWrapper = keywordsID;
			FileLayout viewToolbox = wrapperInitialized.ExitTemplate.ViewToolbox;
			IconCollection clearDisk = wrapperInitialized.ExitTemplate.ClearDisk;
			DomainDesigner obj = viewToolbox.SplitBookmark(clearDisk);
			int[] array = DriveService.IncreaseXmlFile(obj, viewToolbox.OpenStream, (double)viewToolbox.ClearDisk * windowAvailable, (double)viewToolbox.ClearDisk * windowAvailable);
			base.logCount = array[QueueHelper.SearchFile(56753)] - array[QueueHelper.SearchFile(56757)];
			keywordsList = base.logCount;
			base.nodeInitialized = array[QueueHelper.SearchFile(56761)] - array[QueueHelper.SearchFile(56765)];
			captionPosition = base.nodeInitialized;
			base.firstValues = array[QueueHelper.SearchFile(56769)];
			base.categoryCount = array[QueueHelper.SearchFile(56773)];
			System.Drawing.Point point = rootReason.AttachToolbox(clearDisk.ToggleDialog, clearDisk.ToggleAssistant);
			base.pathCollection = point.X;
			base.reasonList = point.Y;
			// Scale factors are reset after a fresh layout.
			propStoreInitialized = (dataMap = QueueHelper.ToggleAssistant(56777));
		}

		/// <summary>
		/// Half-open hit test. Example: left 10 and width 100 put x = 10 inside and x = 110
		/// outside. Points left or right of the view, or above it, get a QueueHelper value instead.
		/// </summary>
		internal override bool JoinEmulator(int keywordsID, int windowAvailable)
		{
			int inside;
			if (keywordsID >= rootReason.BuildEmulator + base.pathCollection && keywordsID < rootReason.BuildEmulator + base.pathCollection + base.logCount && windowAvailable >= rootReason.SelectFile + base.reasonList)
			{
				inside = ((windowAvailable < rootReason.SelectFile + base.reasonList + base.nodeInitialized) ? 1 : 0);
			}
			else
			{
				inside = QueueHelper.SearchFile(56785);
			}
			return inside != 0;
		}

		/// <summary>
		/// Tests a rectangle against the view's surface bounds.
		/// </summary>
		internal virtual bool RegisterConfig(System.Drawing.Rectangle keywordsID)
		{
			return GenerateView(keywordsID.Left, keywordsID.Top, keywordsID.Width, keywordsID.Height, rootReason.BuildEmulator + base.pathCollection, rootReason.SelectFile + base.reasonList, base.logCount, base.nodeInitialized);
		}

		/// <summary>
		/// Rebuilds the tile cache of level keywordsID for a viewport of firstCategory×lastHandler.
		/// </summary>
		internal override void UncheckDevice(int keywordsID, int windowAvailable, int firstCategory, int lastHandler)
		{
			FunctionEventArgs loadDeployment = rootReason.LoadDeployment;
			System.Collections.Generic.Dictionary<long, ConfigResolver> dictionary = new System.Collections.Generic.Dictionary<long, ConfigResolver>();
			// Row and column counts come from height and width and QueueHelper values. Each tile's
			// size is clipped with Math.Min to what remains, so the last row and column can be
			// smaller.
			int num = (base.nodeInitialized + QueueHelper.SearchFile(56789) - QueueHelper.SearchFile(56793)) / QueueHelper.SearchFile(56797);
			int num2 = (base.logCount + QueueHelper.SearchFile(56801) - QueueHelper.SearchFile(56805)) / QueueHelper.SearchFile(56809);
			for (int i = QueueHelper.SearchFile(56813); i < num; i += QueueHelper.SearchFile(56849))
			{
				for (int j = QueueHelper.SearchFile(56817); j < num2; j += QueueHelper.SearchFile(56845))
				{
					int num3 = j * QueueHelper.SearchFile(56821);
					int num4 = i * QueueHelper.SearchFile(56825);
					int num5 = System.Math.Min(base.logCount - num3, QueueHelper.SearchFile(56829));
					int num6 = System.Math.Min(base.nodeInitialized - num4, QueueHelper.SearchFile(56833));
					if (GenerateView(rootReason.BuildEmulator + base.pathCollection + num3, rootReason.SelectFile + base.reasonList + num4, num5, num6, QueueHelper.SearchFile(56837), QueueHelper.SearchFile(56841), firstCategory, lastHandler))
					{
						ConfigResolver configResolver = new ConfigResolver(this, keywordsID, windowAvailable, i, j, num5, num6);
						// Dictionary.Add throws ArgumentException if two tiles produce the same
						// BuildDevice key.
						dictionary.Add(configResolver.BuildDevice, configResolver);
					}
				}
			}
			// Sized for the larger key set so one array serves both copies. Keys are copied out
			// because removing from a Dictionary while enumerating it throws.
			long[] array = new long[System.Math.Max(rootVariable[keywordsID].Count, dictionary.Count)];
			rootVariable[keywordsID].Keys.CopyTo(array, QueueHelper.SearchFile(56853));
			for (int num7 = rootVariable[keywordsID].Count - QueueHelper.SearchFile(56857); ((num7 < QueueHelper.SearchFile(56869)) ? 1 : 0) == QueueHelper.SearchFile(56873); num7 -= QueueHelper.SearchFile(56865))
			{
				if ((dictionary.ContainsKey(array[num7]) ? 1 : 0) == QueueHelper.SearchFile(56861))
				{
					// A cached tile missing from the new visible set is released through
					// AttachDomain.BuildFile.DeleteDomain before it leaves the cache.
					loadDeployment.AttachDomain.BuildFile.DeleteDomain(rootVariable[keywordsID][array[num7]]);
					rootVariable[keywordsID].Remove(array[num7]);
				}
			}
			dictionary.Keys.CopyTo(array, QueueHelper.SearchFile(56877));
			for (int num8 = dictionary.Count - QueueHelper.SearchFile(56881); ((num8 < QueueHelper.SearchFile(56889)) ? 1 : 0) == QueueHelper.SearchFile(56893); num8 -= QueueHelper.SearchFile(56885))
			{
				// Tiles already cached are dropped, so only new ones go to LoadOutline.
				if (rootVariable[keywordsID].ContainsKey(array[num8]))
				{
					dictionary.Remove(array[num8]);
				}
			}
			// Two factors from ChangeIcon and FormatFile with QueueHelper divisors, passed to
			// LoadOutline.
			double num9 = (double)loadDeployment.ChangeIcon / QueueHelper.ToggleAssistant(56897) * (double)loadDeployment.FormatFile / QueueHelper.ToggleAssistant(56905);
			double num10 = (double)loadDeployment.ChangeIcon / QueueHelper.ToggleAssistant(56913) * (double)loadDeployment.FormatFile / QueueHelper.ToggleAssistant(56921);
			System.Collections.Generic.Dictionary<long, ConfigResolver> dictionary2 = loadDeployment.AttachDomain.LoadOutline(dictionary, versionMap, keywordsID, num9, num10);
			foreach (System.Collections.Generic.KeyValuePair<long, ConfigResolver> item in dictionary2)
			{
				// Indexer assignment overwrites an existing key instead of throwing.
				rootVariable[keywordsID][item.Key] = item.Value;
			}
		}

		/// <summary>
		/// Releases every tile on every level, empties each level, then clears versionMap.
		/// </summary>
		internal override void ToggleMenu()
		{
			FunctionEventArgs loadDeployment = rootReason.LoadDeployment;
			for (int i = QueueHelper.SearchFile(56929); i < rootVariable.Length; i += QueueHelper.SearchFile(56933))
			{
				foreach (System.Collections.Generic.KeyValuePair<long, ConfigResolver> item in rootVariable[i])
				{
					loadDeployment.AttachDomain.BuildFile.DeleteDomain(item.Value);
				}
				rootVariable[i].Clear();
			}
			versionMap.Clear();
		}

		internal override bool AttachProcess(ConfigResolver keywordsID, int windowAvailable, int firstCategory)
		{
			// Visibility test for one tile in surface coordinates.
			return GenerateView(keywordsID.SearchLine + base.pathCollection + rootReason.BuildEmulator, keywordsID.SelectResource + base.reasonList + rootReason.SelectFile, keywordsID.GenerateRegistry, keywordsID.DisconnectBitmap, QueueHelper.SearchFile(56937), QueueHelper.SearchFile(56941), windowAvailable, firstCategory);
		}

		protected override void LoadConnection(System.Collections.Generic.IEnumerable<ConfigResolver> keywordsID, bool windowAvailable, int firstCategory)
		{
			// Runs only when versionMap is above a QueueHelper threshold. Entries whose
			// BatchBuildToolbar matches BatchBuildPciture are removed. When every cached tile of
			// the level appears among the items, versionMap is cleared entirely.
			if (versionMap.Count > QueueHelper.SearchFile(56945))
			{
				int num = QueueHelper.SearchFile(56949);
				foreach (ConfigResolver item in keywordsID)
				{
					if (item.BatchBuildToolbar == BatchBuildPciture)
					{
						versionMap.Remove(item.BuildDevice);
					}
					if (rootVariable[firstCategory].ContainsKey(item.BuildDevice))
					{
						num += QueueHelper.SearchFile(56953);
					}
				}
				if (num == rootVariable[firstCategory].Count)
				{
					versionMap.Clear();
				}
			}
		}

		internal void ToggleXmlFile()
		{
		}

		internal void LoadGroup()
		{
		}

		/// <summary>
		/// Order matters: tiles are released before UncheckDevice runs, so its comparison finds an
		/// empty cache and loads every visible tile anew for the current ChangeIcon and ShowAction
		/// size.
		/// </summary>
		internal void InsertPath(int keywordsID)
		{
			base.cancelAvailable += QueueHelper.SearchFile(56961);
			SplitBookmark(QueueHelper.SearchFile(56965) != 0);
			ToggleMenu();
			base.activePropStore.AttachDomain.AttachView(wrapperInitialized.NavigateStub);
			windowMap = QueueHelper.SearchFile(56969) != 0;
			UncheckDevice(keywordsID, base.activePropStore.ChangeIcon, base.activePropStore.ShowAction.Width, base.activePropStore.ShowAction.Height);
		}

		/// <summary>
		/// Default page index; overrides change which page NavigateTextFile (when handlerEnabled)
		/// and EditMenu use.
		/// </summary>
		protected virtual int ExitTemplate()
		{
			return QueueHelper.SearchFile(56973);
		}

		internal virtual FunctionFactory EditMenu(int keywordsID, int windowAvailable, System.Drawing.Rectangle firstCategory)
		{
			int fileResolver = ExitTemplate();
			return base.activePropStore.ExitTextFile(fileResolver).ListActivity(keywordsID, windowAvailable, firstCategory);
		}

		internal virtual FileResolver NavigateStub(object keywordsID)
		{
			return null;
		}

		/// <summary>
		/// Factory keyed by TestConfig minus a QueueHelper offset. Each case casts with as, so a
		/// bookmark of another type reaches the constructor as null.
		/// </summary>
		internal static SelectionType ConnectMethod(BookmarkToken keywordsID, MenuItemEventArgs windowAvailable)
		{
			SelectionType result = null;
			AspectService aspectService;
			switch ((int)keywordsID.ExitTemplate.TestConfig - QueueHelper.SearchFile(56977))
			{
			case 0:
				result = new ToolbarInvoker(keywordsID as AddinCollection, windowAvailable);
				break;
			case 3:
				result = new OptionsDesigner(keywordsID as ProcessContext, windowAvailable);
				break;
			case 6:
				result = new AssemblyManager(keywordsID as PackageManager, windowAvailable);
				break;
			case 4:
			case 5:
				result = new TextFileConverter(keywordsID as PartitionLayout, windowAvailable);
				break;
			case 8:
				result = new QueueDictionary(keywordsID as DialogToken, windowAvailable);
				break;
			case 2:
				result = new PluginSet(keywordsID as ServerTree, windowAvailable);
				break;
			case 7:
				result = new FormEventArgs(keywordsID as DriveInfo, windowAvailable);
				break;
			case 9:
				result = new OutlineEditor(keywordsID as DeploymentCollection, windowAvailable);
				break;
			case 15:
			case 16:
			case 17:
				result = new VectorDesigner(keywordsID as MenuList, windowAvailable);
				break;
			case 10:
				result = new StubDictionary(keywordsID as ClientFactory, windowAvailable);
				break;
			case 1:
				result = new MethodManager(keywordsID as SelectionQueue, windowAvailable);
				break;
			case 11:
			{
				aspectService = keywordsID as AspectService;
				WindowSet toggleMenu = aspectService.ExitDevice.UnregisterActivator.ToggleMenu;
				// The unsigned cast turns a lower-and-upper range check into one comparison.
				// Values below the start wrap to large unsigned numbers and fail.
				if ((uint)((int)toggleMenu - QueueHelper.SearchFile(56981)) <= (uint)QueueHelper.SearchFile(56985))
				{
					result = new AspectSet(aspectService as XmlFileStream, windowAvailable);
				}
				else
				{
					result = new PluginScope(aspectService, windowAvailable);
				}
				break;
			}
			// Unlisted kinds get the base class.
			default:
				result = new SelectionType(keywordsID, windowAvailable);
				break;
			}
			return result;
		}
	}
}
