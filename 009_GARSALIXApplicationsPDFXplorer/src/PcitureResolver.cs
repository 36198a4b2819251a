/*
 * A PluginContext subclass that keeps its state as entries in CloseAddin and regenerates drawing
 * output from them. The setters of AddControl, NavigateStore and RegisterReference store the new
 * value and then call DeployFile. DeployFile rebuilds an appearance through ToolbarResolver,
 * assembles a content dictionary with a byte stream and nested resource maps, and stores the
 * result under fontEnabled and in logList. SelectToolbar writes the NavigateStore value,
 * FormatMenuItem and CopyComponent as XML attributes, and ListClient reads them, plus a Base64
 * child element, back through the same setters.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer
{
	public class PcitureResolver : PluginContext
	{
		// constructor
		// -----------
		public PcitureResolver() : base()
		{
			// minimal set of attributes
			CloseAddin[ActivitySite.activeWindow] = (ServerCollection) ActivitySite.syncObjectHandle; 
			CloseAddin[ActivitySite.wrapperList] = (ServerCollection) ActivitySite.valuesHeader; 
			// Both arrays take their sizes and contents from FileStream values and are stored as
			// AspectFactory entries; the cancelHandle array is the one the NavigateStore getter
			// later turns into an object according to its length.
			double[] range = new double[FileStream.ProcessOutline(2421907)];
			range[FileStream.ProcessOutline(2421911)] = FileStream.AllocateMenu(2421915);
			range[FileStream.ProcessOutline(2421923)] = FileStream.AllocateMenu(2421927);
			CloseAddin[ActivitySite.versionDisposed] = (ServerCollection) new AspectFactory(range);
			double[] values = new double[FileStream.ProcessOutline(2421935)];
			values[FileStream.ProcessOutline(2421939)] = FileStream.AllocateMenu(2421943);
			CloseAddin[ActivitySite.cancelHandle] = (ServerCollection) new AspectFactory(values);
			valuesCache = (IconConverter) FileStream.ProcessOutline(2421951);
		}
		
		/// <summary>
		/// Existing entries in the given MethodStack are kept; only valuesCache is set.
		/// </summary>
		internal PcitureResolver(MethodStack set) : base(set)
		{
			valuesCache = (IconConverter) FileStream.ProcessOutline(2421955);
		}
		
		// public properties
		// -----------------
		public string FormatMenuItem
		{
			get
			{
				// Substring drops a leading prefix whose length is
				// FileStream.ProcessOutline(2421431), so a stored string shorter than that makes
				// Substring throw ArgumentOutOfRangeException; GenerateLine then converts the
				// remainder.
				string temp = CloseAddin.ClearProject(DeploymentProvider.FindCondition(24762), DeploymentProvider.FindCondition(2002)).Substring(FileStream.ProcessOutline(2421431));
				return ActivatorScope.GenerateLine(temp);
			}
		}
		
		public override double AddControl
		{
			get {return base.AddControl;}
			set
			{
				// The update runs only when the old/new equality test matches the flag.
				// base.AddControl repeats that test on the same old value, clamps, stores and
				// calls the virtual DeployFile, which dispatches to this class, so DeployFile can
				// run a second time below when DisposeControl accepts FormatMenuItem.
				if ((AddControl == value) == (FileStream.ProcessOutline(2421443) != 0))
				{
					base.AddControl = value;
					if (DatabaseDesigner.DisposeControl(FormatMenuItem))
						DeployFile(FileStream.ProcessOutline(2421447) != 0);
				}
			}
		}
		
		public BookmarkSerializer NavigateStore
		{
			get
			{
				BookmarkSerializer structure = null;
				// No entry, or an entry that is not an AspectFactory, yields null.
				if (CloseAddin[ActivitySite.cancelHandle] is AspectFactory container)
				{
					double[] list = container.CloseCondition();
					// The array length minus an offset chooses the type: 0 builds a PluginInvoker
					// from one entry, 2 a VectorService from three entries, 3 a NodeToken from
					// four; any other difference returns null.
					switch(list.Length - FileStream.ProcessOutline(2421451))
					{
						case 0: structure = new PluginInvoker(list[FileStream.ProcessOutline(2421455)]);
							break;
						// Each component is scaled by a multiplier, shifted by an offset and cast
						// to byte, which drops the fraction: a scaled result of 127.9 is stored as
						// 127.
						case 2: structure = new VectorService((byte) (FileStream.AllocateMenu(2421459) * list[FileStream.ProcessOutline(2421467)] + FileStream.AllocateMenu(2421471)), (byte) (FileStream.AllocateMenu(2421479) * list[FileStream.ProcessOutline(2421487)] + FileStream.AllocateMenu(2421491)), (byte) (FileStream.AllocateMenu(2421499) * list[FileStream.ProcessOutline(2421507)] + FileStream.AllocateMenu(2421511)));
							break;
						case 3: structure = new NodeToken(list[FileStream.ProcessOutline(2421519)], list[FileStream.ProcessOutline(2421523)], list[FileStream.ProcessOutline(2421527)], list[FileStream.ProcessOutline(2421531)]);
							break;
					}
				}

				// A new object is built on every read, so DeployFile, which reads NavigateStore
				// several times, gets fresh instances from the same stored array.
				return(structure);
			}
			
			set
			{
				if (value!=null)
				{
					// When RebuildMethod equals neither of the first two values, validity depends
					// on whether it equals the third; an invalid value throws
					// ArgumentOutOfRangeException before anything is stored.
					int method = (int) value.CheckMenuItem.RebuildMethod;
					bool invalid;
					if ((method != FileStream.ProcessOutline(2421535)) &&
					    (method != FileStream.ProcessOutline(2421539)))
						invalid = (method == FileStream.ProcessOutline(2421543)) == (FileStream.ProcessOutline(2421547) != 0);
					else
						invalid = FileStream.ProcessOutline(2421551) != 0;
					if (invalid)
						throw new ArgumentOutOfRangeException(DeploymentProvider.FindCondition(408164), DeploymentProvider.FindCondition(561084));
					// Only the numeric components are stored, so later reads rebuild an object
					// from them instead of returning the assigned instance.
					double[] internalList = value.QuoteServer;
					CloseAddin[ActivitySite.cancelHandle] = (ServerCollection) new AspectFactory(internalList);
				}
				else
					CloseAddin[ActivitySite.cancelHandle] = (ServerCollection) null;
				// DeployFile runs both after storing a value and after clearing it.
				DeployFile(FileStream.ProcessOutline(2421555) != 0);
			}
		}
		
		internal override DiskQueue RegisterReference
		{
			get	{ return(base.RegisterReference);}
			set
			{
				// The base value is stored first because DeployFile reads RegisterReference to
				// size the content.
				base.RegisterReference = value;
				if (DatabaseDesigner.DisposeControl(FormatMenuItem))
					DeployFile(FileStream.ProcessOutline(2421559) != 0);
			}
		}

		
		// internal methods
		// ----------------
		internal override void DeployFile(bool builder)
		{
			// While activeUserData is set, no regeneration happens at all.
			if (activeUserData)
				return;
			namesToken = FileStream.ProcessOutline(2421563) != 0;
			// A fallback string replaces a null FormatMenuItem, and the upper-cased result is used
			// both for ReplaceWindow and for ClearPage.
			string identifier = (FormatMenuItem ?? DeploymentProvider.FindCondition(1317)).ToUpper();
			PluginTree displace = new PluginTree((PackageLayout) FileStream.ProcessOutline(2421567), FileStream.AllocateMenu(2421571));
			ToolbarResolver upgradeHandler = new ToolbarResolver(displace.ReplaceWindow(identifier), displace.OrderAssembly);
			
			XmlFileInfo temp = new XmlFileInfo();
			temp.DetachSolution = displace;
			temp.AllocateMenu = new ReferenceStream(NavigateStore);
			ConnectionSet scope2 = new ConnectionSet();
			// DisableDisk and PrintNode of the ToolbarResolver are divided by constants here and
			// later also scale the image in InsertFile.
			scope2.FindStore = upgradeHandler.DisableDisk / FileStream.AllocateMenu(2421579);
			scope2.DetachEmulator = upgradeHandler.PrintNode / FileStream.AllocateMenu(2421587);
			scope2.AddPage = (TextFileStack) FileStream.ProcessOutline(2421595);
			scope2.DisableVector = (PackageTable) FileStream.ProcessOutline(2421599);
			upgradeHandler.ResolveIcon.ClearPage(identifier, temp, scope2);
			upgradeHandler.ResolveIcon.GenerateLine();
				
			// and now write the page contents 
			BookmarkStack contents = new BookmarkStack();
			contents[ActivitySite.lastNode] = (ServerCollection) ActivitySite.sessionMap; 
			contents[ActivitySite.activeWindow] = (ServerCollection) ActivitySite.messageInstance; 
			contents[ActivitySite.variableLength] = (ServerCollection) new SelectionService(FileStream.AllocateMenu(2421603));
			MethodStack page = new MethodStack();
			page[DeploymentProvider.FindCondition(561149)] = (ServerCollection) upgradeHandler.SortOutline;
			AspectFactory color = new AspectFactory();
			color.DisableQueue(ActivitySite.versionHandle);
			MethodStack pattern = new MethodStack();
			pattern[ActivitySite.colorDisposed] = (ServerCollection) color;
			pattern[ActivitySite.sessionMap] = (ServerCollection) page;
			// shadingConfig stays empty unless the shading block runs; it is then passed to
			// BitmapHelper.FindCondition.
			string shadingConfig = "";
			bool addShading;
			// Below one limit, the result compares whether AddControl is also below a second limit
			// with a flag; at or above the first limit a separate flag decides.
			if (AddControl < FileStream.AllocateMenu(2421611))
				addShading = (!(AddControl >= FileStream.AllocateMenu(2421619))) == (FileStream.ProcessOutline(2421627) != 0);
			else
				addShading = FileStream.ProcessOutline(2421631) != 0;
			if (addShading)
			{
				StoreInfo shading = new StoreInfo();
				shading[ActivitySite.lastNode] = (ServerCollection) ActivitySite.previousTimer; 
				shading[ActivitySite.childLog] = (ServerCollection) new SelectionService(AddControl);
				shading[ActivitySite.nodeDisposed] = (ServerCollection) new SelectionService(AddControl);
				MethodStack axialShading = new MethodStack();
				axialShading[DeploymentProvider.FindCondition(547843)] = (ServerCollection) shading;
				pattern[ActivitySite.previousTimer] = (ServerCollection) axialShading;
				shadingConfig = DeploymentProvider.FindCondition(547860);
			}
			contents[ActivitySite.parentFont] = (ServerCollection) pattern;
			contents.DisposeProcess = new DiskContext();
			BitmapHelper.FindCondition(contents.DisposeProcess, shadingConfig);
			// Width and height are absolute differences of two coordinates each, so corner order
			// does not matter: coordinates 20 and 100 give 80 either way.
			double[] b3Surface = RegisterReference.FindStore();
			double[] b3Size = new double[FileStream.ProcessOutline(2421635)];
			b3Size[FileStream.ProcessOutline(2421639)] = System.Math.Abs(b3Surface[FileStream.ProcessOutline(2421643)] - b3Surface[FileStream.ProcessOutline(2421647)]);
			b3Size[FileStream.ProcessOutline(2421651)] = System.Math.Abs(b3Surface[FileStream.ProcessOutline(2421655)] - b3Surface[FileStream.ProcessOutline(2421659)]);
			bool swapSize;
			// CopyComponent equal to any of the first three values uses a fixed flag; otherwise
			// the swap happens only when it equals the fourth value.
			if ((CopyComponent != FileStream.ProcessOutline(2421663)) && 
			    (CopyComponent != FileStream.ProcessOutline(2421667)) && 
			    (CopyComponent != FileStream.ProcessOutline(2421671)))
				swapSize = CopyComponent == FileStream.ProcessOutline(2421675);
			else
				swapSize = FileStream.ProcessOutline(2421679) != 0;
			if (swapSize)
			{
				double swap = b3Size[FileStream.ProcessOutline(2421683)];
				b3Size[FileStream.ProcessOutline(2421687)] = b3Size[FileStream.ProcessOutline(2421691)];
				b3Size[FileStream.ProcessOutline(2421695)] = swap;
			}
			contents[ActivitySite.logAvailable] = (ServerCollection) new AspectFactory(b3Size);
			// The matrix uses the possibly swapped size together with CopyComponent, so both must
			// be final before this call.
			double[] b3Matrix = FunctionEventArgs.ProcessOutline(b3Size, CopyComponent);
			contents[ActivitySite.lastFont] = (ServerCollection) new AspectFactory(b3Matrix);
			
			// Drawing commands are written only when a NavigateStore value exists; otherwise the
			// stream holds only what BitmapHelper.FindCondition wrote.
			if (NavigateStore != null)
			{
				int shadingType = NavigateStore.OrderClient(activeLog, FileStream.ProcessOutline(2421699));
				FunctionEventArgs.ClearPage(contents.DisposeProcess, NavigateStore.CheckMenuItem.EditDockingPane);
				FunctionEventArgs.CheckMenuItem(contents.DisposeProcess, NavigateStore.CheckMenuItem, activeLog, FileStream.ProcessOutline(2421703), shadingType);
				FunctionEventArgs.SortToolbar(contents.DisposeProcess, NavigateStore.CheckMenuItem.EditDockingPane);
				FunctionEventArgs.ListDatabase(contents.DisposeProcess, NavigateStore.CheckMenuItem, activeLog, FileStream.ProcessOutline(2421707), shadingType);
				FunctionEventArgs.ResolveToolbar(contents.DisposeProcess, FileStream.AllocateMenu(2421711));
				FunctionEventArgs.UnregisterLine(contents.DisposeProcess,
				                                FileStream.AllocateMenu(2421719), FileStream.AllocateMenu(2421727),
				                                b3Size[FileStream.ProcessOutline(2421735)]-FileStream.AllocateMenu(2421739), b3Size[FileStream.ProcessOutline(2421747)]-FileStream.AllocateMenu(2421751), 
				                                FileStream.AllocateMenu(2421759), FileStream.AllocateMenu(2421767), FileStream.AllocateMenu(2421775));
				FunctionEventArgs.ReplaceWindow(contents.DisposeProcess);
				FunctionEventArgs.FormatConfig(contents.DisposeProcess,
				                              FileStream.AllocateMenu(2421783), FileStream.AllocateMenu(2421791), FileStream.AllocateMenu(2421799), 
				                              FileStream.AllocateMenu(2421807), FileStream.AllocateMenu(2421815), FileStream.AllocateMenu(2421823));
				// The resource name matches the key stored in page above; the scale divides the
				// adjusted width by DisableDisk and the height by PrintNode.
				FunctionEventArgs.InsertFile(contents.DisposeProcess, 
				                            DeploymentProvider.FindCondition(561149), FileStream.AllocateMenu(2421831), FileStream.AllocateMenu(2421839),
				                            upgradeHandler.DisableDisk, upgradeHandler.PrintNode, FileStream.AllocateMenu(2421847), (b3Size[FileStream.ProcessOutline(2421855)]-FileStream.AllocateMenu(2421859))/upgradeHandler.DisableDisk, b3Size[FileStream.ProcessOutline(2421867)]/upgradeHandler.PrintNode,
				                            FileStream.ProcessOutline(2421871), FileStream.ProcessOutline(2421875), FileStream.ProcessOutline(2421879) != 0);
				// PathEditor.AddPage returns a stream that replaces the one written so far, and
				// lineID is set only on this path.
				contents.DisposeProcess = PathEditor.AddPage(contents.DisposeProcess);
				contents[ActivitySite.lineID] = (ServerCollection) ActivitySite.activeUri;
			}
			MethodStack page2 = new MethodStack();
			page2[ActivitySite.currentId] = (ServerCollection) contents;
			// Each run replaces the fontEnabled entry, and logList is rebuilt from the same
			// contents.
			CloseAddin[ActivitySite.fontEnabled] = (ServerCollection) page2;
			logList = new DirectoryConverter(contents);
		}
		
		/// <summary>
		/// Starts the element with a name from DeploymentProvider and returns a fixed flag.
		/// </summary>
		protected override bool SearchAssistant(System.Xml.XmlWriter client)
		{
			client.WriteStartElement(DeploymentProvider.FindCondition(550018));
			return(FileStream.ProcessOutline(2421883) != 0);
		}
		
		protected override void SelectToolbar(System.Xml.XmlWriter client)
		{
			base.SelectToolbar(client);
			// The NavigateStore attribute is written only when a value exists; FormatMenuItem and
			// CopyComponent follow the base attributes on every call.
			if (NavigateStore != null)
				client.WriteAttributeString(DeploymentProvider.FindCondition(550311), NavigateStore.UpdateAction().IncreaseClient());
			client.WriteAttributeString(DeploymentProvider.FindCondition(550838), FormatMenuItem);
			client.WriteAttributeString(DeploymentProvider.FindCondition(558624), CopyComponent.ToString());
		}
		
		protected override void PublishAddin(System.Xml.XmlWriter client, int output)
		{
			// Adds nothing beyond the base output.
			base.PublishAddin(client, output);
		}
		
		internal override void ListClient(XmlNode parent, XmlNameCache cache)
		{	// process the base first
			base.ListClient(parent, cache);
			// and now, the extended properties
			string temp;
			// Each attribute is applied only when present, so missing ones keep the values from
			// the constructor or base.ListClient; assigning NavigateStore runs its validation and
			// DeployFile.
			if (parent.Attributes.TryGetValue(cache.GetName(DeploymentProvider.FindCondition(550311)), out temp))
			{
				NavigateStore = VectorService.DeployCommand(temp);
			}
			string lloadstring;
			if(parent.Attributes.TryGetValue(cache.GetName(DeploymentProvider.FindCondition(550838)), out lloadstring))
				FormatMenuItem = lloadstring;
			string soution;
			if (parent.Attributes.TryGetValue(cache.GetName(DeploymentProvider.FindCondition(558624)), out soution))
			{
				int buffer;
				// When parsing fails, TryParse sets buffer to 0, and that 0 is assigned to
				// CopyComponent.
				bool pack = int.TryParse(soution
				                                   , (System.Globalization.NumberStyles) FileStream.ProcessOutline(2421887)
				                                   , System.Globalization.CultureInfo.InvariantCulture
				                                   , out buffer);
				CopyComponent = buffer;
			}
			for (int i=FileStream.ProcessOutline(2421891);i<parent.ChildNodes.Count;i+=FileStream.ProcessOutline(2421903))
			{
				XmlNode child = parent.ChildNodes[i];
				if (child.Name.Value == DeploymentProvider.FindCondition(561170))
				{
					// Invalid Base64 makes Convert.FromBase64String throw FormatException; the
					// decoded bytes go into a new DirectoryConverter built from RegisterReference,
					// which then replaces ResolveIcon.
					byte[] buff = Convert.FromBase64String(child.Content);
					DirectoryConverter tiledShading = new DirectoryConverter(RegisterReference.ResolveControl, RegisterReference.AddPage);
					(tiledShading.SortOutline as BookmarkStack).DisposeProcess.Position = FileStream.ProcessOutline(2421895);
					(tiledShading.SortOutline as BookmarkStack).DisposeProcess.Write(buff, FileStream.ProcessOutline(2421899), buff.Length);
					ResolveIcon = tiledShading;
				}
			}
		}
	}
}
