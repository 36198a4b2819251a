/*
 * Sets up a docking pane on top of ToolbarConverter. The public constructor builds a new
 * ReplaceWindow dictionary with fixed entries, registers it through BitmapManager.GenerateLine,
 * clones the queue and configures the first UnregisterForm entries. The internal constructor
 * adopts a caller's MethodStack instead and registers it only when owner is true. ListDatabase and
 * AttachWindow are bit flags kept in RegisterSymbol. EnableCommand sets them from a
 * ToolboxContext.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class DockingPaneEditor : ToolbarConverter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DockingPaneEditor"/> class.
		/// </summary>
		/// <param name="detailName">Detail name.</param>
		public DockingPaneEditor(string detailName) : base(detailName) {
			// EditProcess runs twice, and the second DisableDisk assignment replaces the first.
			EditProcess(detailName);
			DisableDisk = (ConfigSet) FileStream.ProcessOutline(18745);
            EditProcess(detailName);
			DisableDisk = (ConfigSet) FileStream.ProcessOutline(18749);
			ReplaceWindow[ActivitySite.previousPath] = (ServerCollection) ActivitySite.namesPosition;
			ReplaceWindow[ActivitySite.captionDisposed] = (ServerCollection) new SelectionService(FileStream.AllocateMenu(18753));
			ReplaceWindow[ActivitySite.lastNode] = (ServerCollection) ActivitySite.userDataToken;
			ReplaceWindow[ActivitySite.activeWindow] = (ServerCollection) ActivitySite.wrapperCollection;
			// Only two slots are filled; any other slots of the array keep the default 0.
			double[] lineValues = new double[FileStream.ProcessOutline(18761)];
			lineValues[FileStream.ProcessOutline(18765)] = FileStream.AllocateMenu(18769);
			lineValues[FileStream.ProcessOutline(18777)] = FileStream.AllocateMenu(18781);
			ReplaceWindow[ActivitySite.versionDisposed] = (ServerCollection) new AspectFactory(lineValues);
			ReplaceWindow[ActivitySite.outputInstance] = (ServerCollection) new SelectionService(FileStream.AllocateMenu(18789));
			ReplaceWindow[ActivitySite.idEnabled] = (ServerCollection) new QueueDictionary(detailName);
			ReplaceWindow[ActivitySite.urlInstance] = (ServerCollection) new AspectFactory();

            MethodStack transInfo = new MethodStack();
			transInfo[ActivitySite.previousOutput] = (ServerCollection) ActivitySite.previousOutput;
			transInfo[ActivitySite.containerList] = (ServerCollection) new SelectionService(FileStream.AllocateMenu(18797));
			ReplaceWindow[ActivitySite.keywordsInstance] = (ServerCollection) transInfo;

			// Called only after every ReplaceWindow entry above has been written.
			InsertGroup = BitmapManager.GenerateLine(ReplaceWindow);
			
			CloneQueue();
			// UnregisterForm is indexed only after CloneQueue has run.
			UnregisterForm[FileStream.ProcessOutline(18805)].DisconnectForm = new PluginTree((PackageLayout) FileStream.ProcessOutline(18809), FileStream.AllocateMenu(18813));
			
			UnregisterForm[FileStream.ProcessOutline(18821)].ViewTextFile = new VectorService((byte) FileStream.ProcessOutline(18825), (byte) FileStream.ProcessOutline(18829), (byte) FileStream.ProcessOutline(18833));
			}
		
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DockingPaneEditor"/> class.
		/// </summary>
		internal DockingPaneEditor(string detailName, MethodStack typeDesigner, bool owner) : base(detailName) {
			
			DisableDisk = (ConfigSet) FileStream.ProcessOutline(18837);
			
			// Makes sure the caller's dictionary holds an AspectFactory under urlInstance, adding
			// one if needed. AssemblySet's MethodStack constructor looks for that same entry.
			AspectFactory typeAspect = typeDesigner[ActivitySite.urlInstance] as AspectFactory;
			if (typeAspect == null) {
				typeAspect = new AspectFactory();
				typeDesigner[ActivitySite.urlInstance] = (ServerCollection) typeAspect;
				}
			ReplaceWindow = typeDesigner;

			// Only the owner sets outputInitialized and registers the dictionary.
			if(owner) {
				outputInitialized = detailName;
				InsertGroup = BitmapManager.GenerateLine(ReplaceWindow);
				}

			CloneQueue();
			ClearOptions();				
			}
		
		/// <summary>
		/// True when the masked bits of RegisterSymbol equal a constant. The setter ORs in one mask
		/// or ANDs with another, then copies the resulting getter value into messageMap.
		/// </summary>
		public bool ListDatabase {
			get { 
				int i = RegisterSymbol;
				return (i & FileStream.ProcessOutline(18553)) == FileStream.ProcessOutline(18557);
				}			
			set { 
				int i = RegisterSymbol;
				if(value) {
					i |= FileStream.ProcessOutline(18561);
					}
				else {
					i &= FileStream.ProcessOutline(18565);
					}
				RegisterSymbol = i;
				messageMap = ListDatabase;
				}			
			}
		
		/// <summary>
		/// True and false use the opposite bit operations from ListDatabase: true ANDs with a mask
		/// and false ORs one in.
		/// </summary>
		public bool AttachWindow {
			get { 
				int i = RegisterSymbol;
				return ((i & FileStream.ProcessOutline(18569)) == FileStream.ProcessOutline(18573) ? 1 : 0) == FileStream.ProcessOutline(18577); 
				}			
			set { 
				int i = RegisterSymbol;
				if(value) {
					i &= FileStream.ProcessOutline(18581);
					}
				else {
					i |= FileStream.ProcessOutline(18585);
					}
				RegisterSymbol = i;
				}			
			}
		
		
		/// <summary>
		/// DisposeOptions is set to a constant only while ListFunction is assigned, then restored
		/// before the base call. The flags are then read from AttachControl bits, and whether
		/// AttachControl, DisposeControl or ResolveToolbar matches its DetachSolution constant
		/// picks the branch.
		/// </summary>
		internal override void EnableCommand (ToolboxContext value)
		{
			bool wSite = DisposeOptions;
			DisposeOptions = FileStream.ProcessOutline(18589) != 0;
			ListFunction = value.FindStore;
			DisposeOptions = wSite;
			base.EnableCommand (value);
			if((value.AttachControl == FileStream.DetachSolution(18593) ? 1 : 0) == FileStream.ProcessOutline(18601)) {
				ListDatabase = (value.AttachControl & FileStream.ProcessOutline(18605)) == FileStream.ProcessOutline(18609);
				SelectStore = (value.AttachControl & FileStream.ProcessOutline(18613)) == FileStream.ProcessOutline(18617);
				AttachWindow = ((value.AttachControl & FileStream.ProcessOutline(18621)) == FileStream.ProcessOutline(18625) ? 1 : 0) == FileStream.ProcessOutline(18629);
				ReplaceDevice = (value.AttachControl & FileStream.ProcessOutline(18633)) == FileStream.ProcessOutline(18637);
				}
			else {
				if((value.DisposeControl == FileStream.DetachSolution(18641) ? 1 : 0) == FileStream.ProcessOutline(18649)) {
					ListDatabase = (value.AttachControl & FileStream.ProcessOutline(18653)) == FileStream.ProcessOutline(18657);
					SelectStore = (value.AttachControl & FileStream.ProcessOutline(18661)) == FileStream.ProcessOutline(18665);
					AttachWindow = ((value.AttachControl & FileStream.ProcessOutline(18669)) == FileStream.ProcessOutline(18673) ? 1 : 0) == FileStream.ProcessOutline(18677);
					ReplaceDevice = (value.AttachControl & FileStream.ProcessOutline(18681)) == FileStream.ProcessOutline(18685);
					}
				// Runs after the DisposeControl test as well, so when both match, these
				// assignments win.
				if((value.ResolveToolbar == FileStream.DetachSolution(18689) ? 1 : 0) == FileStream.ProcessOutline(18697)) {
					ListDatabase = ((value.AttachControl & FileStream.ProcessOutline(18701)) == FileStream.ProcessOutline(18705) ? 1 : 0) == FileStream.ProcessOutline(18709);
					SelectStore = ((value.AttachControl & FileStream.ProcessOutline(18713)) == FileStream.ProcessOutline(18717) ? 1 : 0) == FileStream.ProcessOutline(18721);
					AttachWindow = (value.AttachControl & FileStream.ProcessOutline(18725)) == FileStream.ProcessOutline(18729);
					ReplaceDevice = ((value.AttachControl & FileStream.ProcessOutline(18733)) == FileStream.ProcessOutline(18737) ? 1 : 0) == FileStream.ProcessOutline(18741);
					}
				}
		}

	}
}
