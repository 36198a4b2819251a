/*
 * Keeps a caption (childCaption) and an integer index (wrapperSet) for one node and mirrors them,
 * with six DirectoryConverter drawings, into nested MethodStack entries of CloseAddin. The
 * MethodStack constructor reads an existing key from the fontEnabled/currentId entry and, when an
 * AspectFactory is found under urlInstance, turns a numeric caption into an index. ClearProject
 * builds the node's key from these two values, and the six DirectoryConverter setters pass it
 * through ConnectImage. DetachBookmark reads the stored drawings back into the fields. DeployFile
 * rebuilds two of the drawings from RegisterReference and paints them through SelectNode and
 * CopyMethod. Setting DisconnectDevice records a value under syncObjectSet and then calls
 * DeployFile.
 */
using System;
using System.Globalization;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Which form of key is used depends on wrapperSet. ClearProject and the ChangeFunction getter
	/// use the caption when wrapperSet equals their constant and the number otherwise; the
	/// JoinVector setter makes the same split.
	/// </summary>
	public class AssemblySet : ConditionSite
	{
		/// <summary>
		/// Index of this node in colorInitialized. It is compared with ProcessOutline constants to
		/// choose between keys built from the caption and keys built from the number.
		/// </summary>
		private int wrapperSet;
		/// <summary>
		/// AspectFactory found under urlInstance, either directly or under pathEnabled. Only the
		/// MethodStack constructor assigns it, so it stays null after the parameterless
		/// constructor.
		/// </summary>
		private AspectFactory colorInitialized;
		protected string childCaption;
		/// <summary>
		/// Backing field of InsertActivity. The RemoveActivator property uses the inherited logList
		/// instead.
		/// </summary>
		private DirectoryConverter idInstance;
		private DirectoryConverter currentCategory;
		private DirectoryConverter containerHandle;
		private DirectoryConverter outputInitialized;
		private DirectoryConverter rootName;

		/// <summary>
		/// Sets the default caption and index from constants without reading CloseAddin.
		/// </summary>
		public AssemblySet() : base() {
			childCaption = DeploymentProvider.FindCondition(28882);
			wrapperSet = FileStream.ProcessOutline(18525);
			}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblySet"/> class.
		/// </summary>
		internal AssemblySet(MethodStack subCaption) : base(subCaption)
		{
		childCaption = DeploymentProvider.FindCondition(28882);
		wrapperSet = FileStream.ProcessOutline(18529);
		// Only the currentId entry of the fontEnabled group is used to recover the caption; if
		// either level is missing, the constant defaults stay.
		MethodStack pathSide = CloseAddin[ActivitySite.fontEnabled] as MethodStack;
		if(pathSide != null) {
			MethodStack itemValues = pathSide[ActivitySite.currentId] as MethodStack;
			if (itemValues != null) {
				string[] s = itemValues.ListClient;
				foreach(string t in s) {
					// The first key that differs from FindCondition(26798) is used, and the break
					// below stops the loop after it.
					if(t != DeploymentProvider.FindCondition(26798)) {
						// Drops a leading run of ProcessOutline(18537) characters and keeps the
						// rest as the caption.
						childCaption = t.Substring(FileStream.ProcessOutline(18537));
						colorInitialized = CloseAddin[ActivitySite.urlInstance] as AspectFactory;
						if (colorInitialized == null) {
							MethodStack formNotif = CloseAddin[ActivitySite.pathEnabled] as MethodStack;
							if(formNotif != null) {
								colorInitialized = formNotif[ActivitySite.urlInstance] as AspectFactory;
								}
							}
						if (colorInitialized != null) {
							int u = FileStream.ProcessOutline(18541);
							// If the text does not parse, or parses to a value not below
							// GeneratePlugin, the stripped text stays the caption and wrapperSet
							// keeps its constant. For example, a suffix "3" with GeneratePlugin 5
							// sets wrapperSet to 3 and takes the caption from ClearOptions(3).
							if(Int32.TryParse(childCaption, (NumberStyles) FileStream.ProcessOutline(18545), CultureInfo.InvariantCulture, out u)) {
								if(u < colorInitialized.GeneratePlugin) {
									childCaption = colorInitialized.ClearOptions(u);
									wrapperSet = u;
									}
								}
							}
						break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Key of this node: FindCondition(2002) followed by either the caption or the decimal
		/// index. With wrapperSet 3 in the index branch, the result is that prefix plus "3".
		/// </summary>
		internal string ClearProject {
			get {
				string id = "";
				if(wrapperSet == FileStream.ProcessOutline(17845)) {
					id = DeploymentProvider.FindCondition(2002) + childCaption;
					}
				else {
					id = DeploymentProvider.FindCondition(2002) + wrapperSet.ToString();
					}
				return id;
				}
			}

		/// <summary>
		/// Reads the FindCondition(26791) entry of CloseAddin through its ClearProject, with
		/// FindCondition(26798) as the second argument.
		/// </summary>
		internal string OpenBookmark  {
			get {
				return CloseAddin.ClearProject(DeploymentProvider.FindCondition(26791), DeploymentProvider.FindCondition(26798));
				}
			// Writes only when the value changes. The parentUrl copy is written only when the
			// FindCondition(24983) entry is non-empty.
			set {
				if(value != OpenBookmark) {
					CloseAddin[ActivitySite.previousCategory] = (ServerCollection) new ConditionCollection(value);
					if(CloseAddin.ClearProject(DeploymentProvider.FindCondition(24983), "") != "") {
						CloseAddin[ActivitySite.parentUrl] = (ServerCollection) new ConditionCollection(value);
						}
					}
				}
			}

		/// <summary>
		/// There is only a setter. Because both sides are cast to uint, a negative value compares
		/// as a large unsigned number and takes the first branch.
		/// </summary>
		public NodeDesigner DisconnectDevice {
			set {
				if((uint) value > (uint) FileStream.ProcessOutline(17881)) {
					MethodStack recValue = CloseAddin[ActivitySite.syncObjectSet] as MethodStack;
					if(recValue == null) {
						recValue = new MethodStack();
						CloseAddin[ActivitySite.syncObjectSet] = (ServerCollection) recValue;
						}
					// FindCondition(26807) is also the fallback when no case below matches.
					string context_ = DeploymentProvider.FindCondition(26807);
					if((int) value == FileStream.ProcessOutline(17885)) {
						context_ = DeploymentProvider.FindCondition(26807);
						}
					else if((int) value == FileStream.ProcessOutline(17889)) {
						context_ = DeploymentProvider.FindCondition(26810);
						}
					else if((int) value == FileStream.ProcessOutline(17893)) {
						context_ = DeploymentProvider.FindCondition(26813);
						}
					else if((int) value == FileStream.ProcessOutline(17897)) {
						context_ = DeploymentProvider.FindCondition(26822);
						}
					else if((int) value == FileStream.ProcessOutline(17901)) {
						context_ = DeploymentProvider.FindCondition(26825);
						}
					else if((int) value == FileStream.ProcessOutline(17905)) {
						context_ = DeploymentProvider.FindCondition(26828);
						}
					recValue[ActivitySite.childLog] = (ServerCollection) new QueueDictionary(context_);
					}
				else {
					// Clears childLog and, when SelectToolbar of the group equals
					// ProcessOutline(17909), drops the whole syncObjectSet entry from CloseAddin.
					MethodStack locText = CloseAddin[ActivitySite.syncObjectSet] as MethodStack;
					if(locText != null) {
						locText[ActivitySite.childLog] = (ServerCollection) null;
						if(locText.SelectToolbar == FileStream.ProcessOutline(17909)) {
							CloseAddin[ActivitySite.syncObjectSet] = (ServerCollection) null;
							}
						}
					}
				// Runs on both branches, so every assignment redraws the appearance.
				DeployFile(FileStream.ProcessOutline(17913) != 0);
				}
			}
		
		public string JoinVector { 
			get { 
				return childCaption; 
				}
			set {
				// A null value throws only when the ProcessOutline(17921) flag is nonzero; a
				// non-null value throws when its length equals ProcessOutline(17917).
				if(value == null ? FileStream.ProcessOutline(17921) != 0 : value.Length == FileStream.ProcessOutline(17917)) {
					throw new ArgumentException(DeploymentProvider.FindCondition(26831));
					}
				else if(wrapperSet == FileStream.ProcessOutline(17925)) {
					// The old key must be built before childCaption changes, because the entries
					// below are moved from that key to the new one.
					string shapeIDp = DeploymentProvider.FindCondition(2002) + childCaption;
					childCaption = value;
					MethodStack formConv = CloseAddin[ActivitySite.fontEnabled] as MethodStack;
					if(formConv != null) {
						MethodStack xmlFrom = formConv[ActivitySite.currentId] as MethodStack;
						if(xmlFrom != null) {
							// Reads the entry under the old key, calls SaveToolbox with that key,
							// then stores the entry under the key built from the new caption. The
							// same three steps follow for the address and propStoreCollection
							// groups.
							ServerCollection oldType = xmlFrom[shapeIDp];
							xmlFrom.SaveToolbox(shapeIDp);
							xmlFrom[DeploymentProvider.FindCondition(2002) + childCaption] = oldType;
							}
						MethodStack graphConv = formConv[ActivitySite.address] as MethodStack;
						if(graphConv != null) {
							ServerCollection oldType = graphConv[shapeIDp];
							graphConv.SaveToolbox(shapeIDp);
							graphConv[DeploymentProvider.FindCondition(2002) + childCaption] = oldType;
							}
						MethodStack locConv = formConv[ActivitySite.propStoreCollection] as MethodStack;
						if(locConv != null) {
							ServerCollection oldType = locConv[shapeIDp];
							locConv.SaveToolbox(shapeIDp);
							locConv[DeploymentProvider.FindCondition(2002) + childCaption] = oldType;
							}
						}
					}
				else {
					childCaption = value;
					// This branch does not rename keys; it writes the caption into
					// colorInitialized at index wrapperSet.
					colorInitialized[wrapperSet] = new QueueDictionary(value);
					}
				}
			}
		
		public bool ChangeFunction {
			get { 
				if(wrapperSet == FileStream.ProcessOutline(17929)) {
					// True when the stored OpenBookmark equals this node's key, built as
					// ClearProject builds it.
					return OpenBookmark == DeploymentProvider.FindCondition(2002) + JoinVector; 
					}
				else {
					return OpenBookmark == DeploymentProvider.FindCondition(2002) + wrapperSet.ToString();
					}
				}
			set {
				// Falls back to the pathEnabled sub-dictionary when the FindCondition(24541) entry
				// of ReplaceWindow is empty.
				MethodStack newSignal = ResolveBookmark.ReplaceWindow;
				if(newSignal.ClearProject(DeploymentProvider.FindCondition(24541), "") == "") {
					newSignal = newSignal[ActivitySite.pathEnabled] as MethodStack;
					}
				if(value) {
					// parentUrl is reset first. Each AssemblySet with the same caption then
					// overwrites it, so the last match in UnregisterForm wins, while every other
					// node gets FindCondition(26798).
					newSignal[ActivitySite.parentUrl] = (ServerCollection) ActivitySite.filterInitialized;
					for(int i = FileStream.ProcessOutline(17933); i < ResolveBookmark.UnregisterForm.Count; i += FileStream.ProcessOutline(17937)) {
						// Every entry of UnregisterForm has to be an AssemblySet, since the cast
						// result is dereferenced directly.
						AssemblySet node = ResolveBookmark.UnregisterForm[i] as AssemblySet;
						if(node.JoinVector == JoinVector) {
							node.OpenBookmark = ActivatorScope.GenerateLine(node.ClearProject);
							newSignal[ActivitySite.parentUrl] = (ServerCollection) new ConditionCollection(node.OpenBookmark);
							}
						else {
							node.OpenBookmark = DeploymentProvider.FindCondition(26798);
							}
						}
					}
				else {
					for(int i = FileStream.ProcessOutline(17941); i < ResolveBookmark.UnregisterForm.Count; i += FileStream.ProcessOutline(17945)) {
						AssemblySet node = ResolveBookmark.UnregisterForm[i] as AssemblySet;
						if(node.JoinVector == JoinVector) {
							// parentUrl is reset only if it still points at this matching node's
							// bookmark.
							if(newSignal.ClearProject(DeploymentProvider.FindCondition(24983), "") == node.OpenBookmark) {
								newSignal[ActivitySite.parentUrl] = (ServerCollection) ActivitySite.filterInitialized;
								}
							node.OpenBookmark = DeploymentProvider.FindCondition(26798);
							}
						}
					}
				}
			}

		/// <summary>
		/// All six DirectoryConverter properties follow one pattern: the field is stored only when
		/// the reference-equality test, as 0 or 1, equals a constant, and then ConnectImage
		/// registers it. The pairs share a group (16822, 14959, 24536). In each pair one property
		/// uses this node's ClearProject key and the other the fixed key FindCondition(26798).
		/// </summary>
		public DirectoryConverter RemoveActivator {
			get { return logList; }
			set {
					if((ReferenceEquals(logList, value) ? 1 : 0) == FileStream.ProcessOutline(17949)) {
						logList = value;
						ConnectImage(DeploymentProvider.FindCondition(16822), ClearProject, logList);
						}
					}
			}

		/// <summary>
		/// Same group as RemoveActivator, but under the fixed key instead of this node's key.
		/// </summary>
		public DirectoryConverter InsertActivity {
			get { return idInstance; }
			set {
					if((ReferenceEquals(idInstance, value) ? 1 : 0) == FileStream.ProcessOutline(17953)) {
						idInstance = value;
						ConnectImage(DeploymentProvider.FindCondition(16822), DeploymentProvider.FindCondition(26798), idInstance);
						}
				}
			}

		/// <summary>
		/// Group FindCondition(14959), keyed by this node's key.
		/// </summary>
		public DirectoryConverter SearchDockingPane {
			get { return currentCategory; }
			set {
					if((ReferenceEquals(currentCategory, value) ? 1 : 0) == FileStream.ProcessOutline(17957)) {
						currentCategory = value;
						ConnectImage(DeploymentProvider.FindCondition(14959), ClearProject, currentCategory);
						}
				}
			}
			
		public DirectoryConverter NavigateDrive {
			get { return containerHandle; }
			set {
					if((ReferenceEquals(containerHandle, value) ? 1 : 0) == FileStream.ProcessOutline(17961)) {
						containerHandle = value;
						ConnectImage(DeploymentProvider.FindCondition(14959), DeploymentProvider.FindCondition(26798), containerHandle);
						}
				}
			}
			
		/// <summary>
		/// Group FindCondition(24536). SelectNode checks for this group name when it computes the
		/// offsets passed to CopyMethod.
		/// </summary>
		public DirectoryConverter ViewOptions {
			get { return outputInitialized; }
			set {
					if((ReferenceEquals(outputInitialized, value) ? 1 : 0) == FileStream.ProcessOutline(17965)) {
						outputInitialized = value;
						ConnectImage(DeploymentProvider.FindCondition(24536), ClearProject, outputInitialized);
						}
				}
			}
			
		public DirectoryConverter DeleteControl {
			get { return rootName; }
			set {
					if((ReferenceEquals(rootName, value) ? 1 : 0) == FileStream.ProcessOutline(17969)) {
						rootName = value;
						ConnectImage(DeploymentProvider.FindCondition(24536), DeploymentProvider.FindCondition(26798), rootName);
						}
				}
			}
		
		/// <summary>
		/// The parameter childCaption shadows the field and holds the key being written. A non-null
		/// element creates the fontEnabled and group dictionaries on demand and stores
		/// element.SortOutline. A null element calls SaveToolbox on the key, and on the group
		/// itself when its SelectToolbar equals ProcessOutline(17973).
		/// </summary>
		private void ConnectImage(string value, string childCaption, DirectoryConverter element) {
			if(element != null) {
				MethodStack recValue = CloseAddin[ActivitySite.fontEnabled] as MethodStack;
				if(recValue == null) {
					recValue = new MethodStack();
					CloseAddin[ActivitySite.fontEnabled] = (ServerCollection) recValue;
					}
				MethodStack format_ = recValue[value] as MethodStack;
				if(format_ == null) {
					format_ = new MethodStack();
					recValue[value] = (ServerCollection) format_;
					}
				format_[childCaption] = (ServerCollection) element.SortOutline;
				}
			else {
				MethodStack recValue = CloseAddin[ActivitySite.fontEnabled] as MethodStack;
				if(recValue != null) {
					MethodStack format_ = recValue[value] as MethodStack;
					if(format_ != null) {
						format_.SaveToolbox(childCaption);
						if(format_.SelectToolbar == FileStream.ProcessOutline(17973)) {
							recValue.SaveToolbox(value);
							}
						}
					}
				}
			}

		/// <summary>
		/// Rebuilds the drawing fields from the currentId, propStoreCollection and address groups.
		/// The FindCondition(26798) key fills one field and any other key fills its partner, so
		/// with several other keys the last one listed wins. Fields are assigned directly, not
		/// through the setters, so ConnectImage does not run again.
		/// </summary>
		internal override void DetachBookmark ()
		{
			MethodStack recValue = CloseAddin[ActivitySite.fontEnabled] as MethodStack;
			if(recValue != null) {
				MethodStack format_ = recValue[ActivitySite.currentId] as MethodStack;
				if(format_ != null) {
					string[] sN = format_.ListClient;
					foreach(string sM in sN) {
							if(sM == DeploymentProvider.FindCondition(26798)) {
								BookmarkStack item1 = format_[sM] as BookmarkStack;
								if(item1 != null) {
									idInstance = new DirectoryConverter(item1);
									idInstance.SortOutline.EditProcess = FileStream.ProcessOutline(17981) != 0;
									}
								}
							else {
								BookmarkStack item1 = format_[sM] as BookmarkStack;
								if(item1 != null) {
									logList = new DirectoryConverter(item1);
									logList.SortOutline.EditProcess = FileStream.ProcessOutline(17985) != 0;
									}
								}
							}
					}
				MethodStack recValue1 = recValue[ActivitySite.propStoreCollection] as MethodStack;
				if(recValue1 != null) {
					string[] sL = recValue1.ListClient;
					foreach(string sK in sL) {
							if(sK == DeploymentProvider.FindCondition(26798)) {
								BookmarkStack item4 = recValue1[sK] as BookmarkStack;
								if(item4 != null) {
									containerHandle = new DirectoryConverter(item4);
									containerHandle.SortOutline.EditProcess = FileStream.ProcessOutline(17997) != 0;
									}
								}
							else {
								BookmarkStack item4 = recValue1[sK] as BookmarkStack;
								if(item4 != null) {
									currentCategory = new DirectoryConverter(item4);
									currentCategory.SortOutline.EditProcess = FileStream.ProcessOutline(18001) != 0;
									}
								}
							}
					}
				MethodStack recValue2 = recValue[ActivitySite.address] as MethodStack;
				if(recValue2 != null) {
					string[] sJ = recValue2.ListClient;
					foreach(string sI in sJ) {
							if(sI == DeploymentProvider.FindCondition(26798)) {
								BookmarkStack item7 = recValue2[sI] as BookmarkStack;
								if(item7 != null) {
									rootName = new DirectoryConverter(item7);
									rootName.SortOutline.EditProcess = FileStream.ProcessOutline(18013) != 0;
									}
								}
							else {
								BookmarkStack item7 = recValue2[sI] as BookmarkStack;
								if(item7 != null) {
									outputInitialized = new DirectoryConverter(item7);
									outputInitialized.SortOutline.EditProcess = FileStream.ProcessOutline(18017) != 0;
									}
								}
							}
					}
				}
			}

		/// <summary>
		/// Does nothing while RegisterReference.DetachEmulator is true.
		/// </summary>
		internal override void DeployFile (bool docSite)
		{
			if(!RegisterReference.DetachEmulator) {
			DiskQueue region = RegisterReference;
			int mid = CopyComponent;
			double addinNode = region.ResolveControl;
			double otherDoc = region.AddPage;
			// If CopyComponent matches one of the three first constants, the swap depends only on
			// the ProcessOutline(18041) flag; otherwise it happens only when CopyComponent equals
			// ProcessOutline(18037).
			if((mid == FileStream.ProcessOutline(18025) || mid == FileStream.ProcessOutline(18029) || mid == FileStream.ProcessOutline(18033)) ? FileStream.ProcessOutline(18041) != 0 : mid == FileStream.ProcessOutline(18037)) {
				double tmp = addinNode;
				addinNode = otherDoc;
				otherDoc = tmp;
				}
			
			// Going through the setter registers the new drawing via ConnectImage and also sets
			// logList, which the next lines use.
			RemoveActivator = new DirectoryConverter(addinNode, otherDoc) ;
			RemoveActivator.ResolveIcon.AllocateMenu();
			// One AspectFactory is shared by both drawings as their lastFont entry.
			AspectFactory lineProp = UnregisterNetwork();
			logList.SortOutline[ActivitySite.lastFont] = (ServerCollection) lineProp;
			SelectNode(logList, DeploymentProvider.FindCondition(16822), FileStream.ProcessOutline(18045) != 0);
			
			
			InsertActivity = new DirectoryConverter(addinNode, otherDoc) ;
			InsertActivity.ResolveIcon.AllocateMenu();
			idInstance.SortOutline[ActivitySite.lastFont] = (ServerCollection) lineProp;
			SelectNode(idInstance, DeploymentProvider.FindCondition(16822), FileStream.ProcessOutline(18049) != 0);
			
			}
		}


		/// <summary>
		/// The boolean passed to ChangeDevice tells whether the group is FindCondition(24536).
		/// CopyMethod runs only when itemCaption is true, and ResolveIcon.GenerateLine always ends
		/// the sequence.
		/// </summary>
		private void SelectNode(DirectoryConverter component, string childCaption, bool itemCaption) {
			ShowMethod(component);
			double[] reference = ChangeDevice(component, childCaption == DeploymentProvider.FindCondition(24536));
			if(itemCaption) {
				CopyMethod(component, reference);
				}
			component.ResolveIcon.GenerateLine();
			}
			

		private void CopyMethod (DirectoryConverter wrapperSet, double[] colorInitialized)
		{
			// Left and top come from two offsets plus constants. Right and bottom come from the
			// converter's DisableDisk and PrintNode minus two other offsets and constants.
			DiskQueue rect = new DiskQueue(colorInitialized[FileStream.ProcessOutline(18053)] + FileStream.AllocateMenu(18057), colorInitialized[FileStream.ProcessOutline(18065)] + FileStream.AllocateMenu(18069), wrapperSet.DisableDisk - colorInitialized[FileStream.ProcessOutline(18077)] - FileStream.AllocateMenu(18081), wrapperSet.PrintNode - colorInitialized[FileStream.ProcessOutline(18089)] - FileStream.AllocateMenu(18093));
			BookmarkSerializer renderer = ViewTextFile;
			// Without a ViewTextFile renderer, nothing is drawn here.
			if(renderer != null) {
				// The count returned by OrderClient is passed on to both ListDatabase and
				// CheckMenuItem below.
				int cnt = renderer.OrderClient(activeLog, FileStream.ProcessOutline(18101));
				
				FunctionEventArgs.SortToolbar(wrapperSet.ResolveIcon.AddPage.DisposeProcess, renderer.CheckMenuItem.EditDockingPane);
				FunctionEventArgs.ListDatabase(wrapperSet.ResolveIcon.AddPage.DisposeProcess, renderer.CheckMenuItem, activeLog, FileStream.ProcessOutline(18105), cnt);
				FunctionEventArgs.ClearPage(wrapperSet.ResolveIcon.AddPage.DisposeProcess, renderer.CheckMenuItem.EditDockingPane);
				FunctionEventArgs.CheckMenuItem(wrapperSet.ResolveIcon.AddPage.DisposeProcess, renderer.CheckMenuItem, activeLog, FileStream.ProcessOutline(18109), cnt);
				
				string docName, clickScript;
				// A DisconnectDevice value matching no case draws nothing after the common calls
				// above.
				switch(DisconnectDevice) {
					case NodeDesigner.RectTool :{
						FunctionEventArgs.FormatConfig(wrapperSet.ResolveIcon.AddPage.DisposeProcess, FileStream.AllocateMenu(18117), FileStream.AllocateMenu(18125), FileStream.AllocateMenu(18133), FileStream.AllocateMenu(18141), rect.ProcessOutline, rect.GenerateLine);
						// Scales the rect's ResolveControl and AddPage by constants.
						FunctionEventArgs.FormatConfig(wrapperSet.ResolveIcon.AddPage.DisposeProcess, rect.ResolveControl/FileStream.AllocateMenu(18149), FileStream.AllocateMenu(18157), FileStream.AllocateMenu(18165), rect.AddPage/FileStream.AllocateMenu(18173), FileStream.AllocateMenu(18181), FileStream.AllocateMenu(18189));
						FunctionEventArgs.FormatConfig(wrapperSet.ResolveIcon.AddPage.DisposeProcess, FileStream.AllocateMenu(18197), FileStream.AllocateMenu(18205), FileStream.AllocateMenu(18213), FileStream.AllocateMenu(18221), FileStream.AllocateMenu(18229), FileStream.AllocateMenu(18237));
						FunctionEventArgs.FormatConfig(wrapperSet.ResolveIcon.AddPage.DisposeProcess, FileStream.AllocateMenu(18245), FileStream.AllocateMenu(18253), FileStream.AllocateMenu(18261), FileStream.AllocateMenu(18269), FileStream.AllocateMenu(18277), FileStream.AllocateMenu(18285));
						
						// Only the RectTool and LabelTool cases also pass a string to
						// BitmapHelper.FindCondition.
						docName = DeploymentProvider.FindCondition(26963);
                        BitmapHelper.FindCondition(wrapperSet.ResolveIcon.AddPage.DisposeProcess, docName);
					}break;
					case NodeDesigner.ClosedTool :{
						
						FunctionEventArgs.ResolveGroup(wrapperSet.ResolveIcon.AddPage.DisposeProcess, rect.ProcessOutline, rect.DetachSolution, rect.ResolveControl, rect.AddPage, FileStream.AllocateMenu(18293));
						FunctionEventArgs.InsertGroup(wrapperSet.ResolveIcon.AddPage.DisposeProcess);
						
						
					}break;
					case NodeDesigner.OpenedTool :{
						
						FunctionEventArgs.ResolveToolbar(wrapperSet.ResolveIcon.AddPage.DisposeProcess, FileStream.AllocateMenu(18301));
						
						FunctionEventArgs.DisposeOptions(wrapperSet.ResolveIcon.AddPage.DisposeProcess, rect.ProcessOutline, rect.DetachSolution, rect.AllocateMenu, rect.GenerateLine);
						// Same rect values as the line above, with DetachSolution and GenerateLine
						// exchanged.
						FunctionEventArgs.DisposeOptions(wrapperSet.ResolveIcon.AddPage.DisposeProcess, rect.ProcessOutline, rect.GenerateLine, rect.AllocateMenu, rect.DetachSolution);
						
						FunctionEventArgs.ReplaceWindow(wrapperSet.ResolveIcon.AddPage.DisposeProcess);
					}break;
					case NodeDesigner.PointerTool :{
						// Each point adds a constant fraction of AddPage or ResolveControl to a
						// rect edge.
						FunctionEventArgs.DisableDisk(wrapperSet.ResolveIcon.AddPage.DisposeProcess, rect.ProcessOutline, rect.DetachSolution + rect.AddPage/FileStream.AllocateMenu(18309));
						FunctionEventArgs.PrintNode(wrapperSet.ResolveIcon.AddPage.DisposeProcess, rect.ProcessOutline + rect.ResolveControl/FileStream.AllocateMenu(18317), rect.GenerateLine);
						FunctionEventArgs.PrintNode(wrapperSet.ResolveIcon.AddPage.DisposeProcess, rect.AllocateMenu, rect.DetachSolution + rect.AddPage/FileStream.AllocateMenu(18325));
						FunctionEventArgs.PrintNode(wrapperSet.ResolveIcon.AddPage.DisposeProcess, rect.ProcessOutline + rect.ResolveControl/FileStream.AllocateMenu(18333), rect.DetachSolution);
						FunctionEventArgs.InsertGroup(wrapperSet.ResolveIcon.AddPage.DisposeProcess);
					}break;
					case NodeDesigner.FreehandTool :{
						FunctionEventArgs.RemoveReference(wrapperSet.ResolveIcon.AddPage.DisposeProcess, rect.ProcessOutline, rect.DetachSolution, rect.ResolveControl, rect.AddPage, FileStream.AllocateMenu(18341));
						FunctionEventArgs.InsertGroup(wrapperSet.ResolveIcon.AddPage.DisposeProcess);
						}break;
					case NodeDesigner.LabelTool :{
						FunctionEventArgs.FormatConfig(wrapperSet.ResolveIcon.AddPage.DisposeProcess, FileStream.AllocateMenu(18349), FileStream.AllocateMenu(18357), FileStream.AllocateMenu(18365), FileStream.AllocateMenu(18373), rect.ProcessOutline, rect.GenerateLine);
						FunctionEventArgs.FormatConfig(wrapperSet.ResolveIcon.AddPage.DisposeProcess, rect.ResolveControl/FileStream.AllocateMenu(18381), FileStream.AllocateMenu(18389), FileStream.AllocateMenu(18397), rect.AddPage/FileStream.AllocateMenu(18405), FileStream.AllocateMenu(18413), FileStream.AllocateMenu(18421));
						FunctionEventArgs.FormatConfig(wrapperSet.ResolveIcon.AddPage.DisposeProcess, FileStream.AllocateMenu(18429), FileStream.AllocateMenu(18437), FileStream.AllocateMenu(18445), FileStream.AllocateMenu(18453), FileStream.AllocateMenu(18461), FileStream.AllocateMenu(18469));
						FunctionEventArgs.FormatConfig(wrapperSet.ResolveIcon.AddPage.DisposeProcess, FileStream.AllocateMenu(18477), FileStream.AllocateMenu(18485), FileStream.AllocateMenu(18493), FileStream.AllocateMenu(18501), FileStream.AllocateMenu(18509), FileStream.AllocateMenu(18517));
						
						clickScript = DeploymentProvider.FindCondition(28411);
                        BitmapHelper.FindCondition(wrapperSet.ResolveIcon.AddPage.DisposeProcess, clickScript);
					}break;
					}				
				}
				
			}


		internal override string CloseCondition (ImageQueue page, string value, BookmarkSerializer parent)
		{
			string s = base.CloseCondition (page, value, parent);
			
			// The FindCondition(28843) prefix is added only when no page is given.
			if(page == null) {
				s = DeploymentProvider.FindCondition(28843) + s;
				}

			return s;
		}
	}
}
