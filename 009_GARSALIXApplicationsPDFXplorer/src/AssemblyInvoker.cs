/*
 * Wraps one PdfDictionary and exposes its entries as typed properties while keeping derived state
 * in step with it. Setting GenerateRegistry rebuilds the cached name in urlLength by walking the
 * dictionary's parent chain, then CheckDeployment reloads four MenuItemTable fields from a
 * sub-dictionary; their property setters write back into that sub-dictionary through
 * ChangeResource. The three flag properties each read, change and rewrite one integer through
 * ExitDevice. The OpenStream setter validates the new name, notifies DisableAddin, writes the name
 * into the dictionary and refreshes windowAvailable. JoinTextFile builds GroupQueue objects, with
 * the type chosen by uriSet, and adds them to previousLock.
 */
using GARSALIX.Applications.PDFXplorer;
using System;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
	public class AssemblyInvoker
	{
		/// <summary>
		/// The wrapped dictionary that nearly every property reads from or writes to.
		/// </summary>
		private PdfDictionary keywordsID;
		/// <summary>
		/// Derived from keywordsID by ConditionLayout.DeleteDomain and refreshed whenever
		/// OpenStream is set.
		/// </summary>
		private PdfDictionary windowAvailable;
		protected bool firstCategory;
		private BuilderEditor lastHandler;
		/// <summary>
		/// Collection of the GroupQueue objects built by JoinTextFile; created once in the
		/// constructor with this instance as its owner.
		/// </summary>
		private ConnectionEventArgs previousLock;		   
		private WindowSet uriSet;
		private NodeQueue urlCollection;
		/// <summary>
		/// Cached name, returned by OpenStream without consulting the dictionary.
		/// </summary>
		protected string urlLength;

		protected object firstPropStore;
		protected object linePosition;
		/// <summary>
		/// These four tables mirror entries of the firstName sub-dictionary: CheckDeployment loads
		/// them and the property setters write them back.
		/// </summary>
		private MenuItemTable managerCache;
		private MenuItemTable activeWrapper;
		private MenuItemTable nextUrl;
		private MenuItemTable activePropStore;


		/// <summary>
		/// Stores the given name directly and starts from a new empty ReferenceManager, so no
		/// parent walk takes place until GenerateRegistry is assigned.
		/// </summary>
		internal AssemblyInvoker(string keywordsID)
		{
			urlLength = keywordsID;
			previousLock = new ConnectionEventArgs(this);
			uriSet = (WindowSet)QueueHelper.SearchFile(18701);
			this.keywordsID = new ReferenceManager();
			urlCollection = (NodeQueue)QueueHelper.SearchFile(18705);
		}

		internal PdfDictionary GenerateRegistry {
			get {
				return keywordsID;
			}
			set {
				keywordsID = value;

				string url = "";
				PdfDictionary current = keywordsID;
				bool isFirst = QueueHelper.SearchFile(18397) != 0;
				// Each pass prepends the current dictionary's name, so the result runs from the
				// outermost ancestor down to this one. For example, with this name "b" and parent
				// name "a", the result is "a", the separator, then "b". The loop stops on a
				// missing parent or on a parent that points to itself, which prevents an endless
				// self-loop.
				while (true) {
					string name = current.BuildEmulator(LineManager.ExtractControl(24365), "");
					if (name != "" ? QueueHelper.SearchFile(18405) != 0 : (isFirst ? 1 : 0) == QueueHelper.SearchFile(18401))
						break;
					if (url != "")
						url = name + LineManager.ExtractControl(26623) + url;
					else
						url = name;
					PdfDictionary parent = current[AspectSettings.userDataInitialized] as PdfDictionary;
					isFirst = QueueHelper.SearchFile(18409) != 0;
					if (parent == null ? QueueHelper.SearchFile(18413) != 0 : parent == current)
						break;
					current = parent;
				}
				// Applies one string substitution to the whole joined name before it is cached.
				url = url.Replace(LineManager.ExtractControl(28772), LineManager.ExtractControl(28775));

				urlLength = url;
				// Runs only after the new dictionary is in place, because CheckDeployment reads it
				// through GenerateRegistry.
				CheckDeployment();
			}
		}

		internal PdfDictionary DisconnectBitmap {
			get {
				return windowAvailable;
			}
			set {
				windowAvailable = value;
			}
		}

		/// <summary>
		/// Starts with this dictionary and climbs the parents, inserting each one. The climb stops
		/// at the first ancestor that holds a PdfArray under categoryCache, and that ancestor is
		/// not added.
		/// </summary>
		internal List<PdfDictionary> CheckDialog {
			get {
				List<PdfDictionary> url = new List<PdfDictionary>();
				url.Add(keywordsID);
				PdfDictionary current = keywordsID;
				while (true) {
					PdfDictionary parent = current[AspectSettings.userDataInitialized] as PdfDictionary;
					if (parent == null ? QueueHelper.SearchFile(18421) != 0 : parent == current)
						break;
					else
						current = parent;
					PdfArray children = current[AspectSettings.categoryCache] as PdfArray;
					if (children != null)
						break;
					url.Insert(QueueHelper.SearchFile(18425), current);
				}
				return url;
			}
		}

		internal int ExitDevice {
			get {
				// Reads through a string key with a fallback value, whereas the setter writes
				// under AspectSettings.cancelPosition as a PdfNumber.
				return keywordsID.ToggleMemory(LineManager.ExtractControl(28778), QueueHelper.SearchFile(18433));
			}
			set {
				keywordsID[AspectSettings.cancelPosition] = new PdfNumber((double)value);
			}
		}

		internal bool DeleteEditor {
			get {
				return firstCategory;
			}
			set {
				firstCategory = value;
			}
		}

		public PdfDictionary CopyProcess
		{
			get {
				return keywordsID;
			}
		}

		public BuilderEditor DisableAddin
		{
			get {
				return lastHandler;
			}
			internal set {
				lastHandler = value;
			}
		}

		public ConnectionEventArgs UncheckDevice {
			get {
				return previousLock;
			}                          
		}

		public WindowSet ToggleMenu {
			get {
				return uriSet;
			}                                      	
			internal set {
				uriSet = value;
			}
		}

		public NodeQueue LoadConnection {
			get {
				return urlCollection;
			}
			set {
				urlCollection = value;
			}
		}
	  
		public string OpenStream {
			get {
				return urlLength;
			}
			set {
				// Throws before anything changes if the name is empty or has an empty segment.
				SaveSymbol(value);            
                       
				if (DisableAddin != null)
				{
					// Only when the owner's OpenNetwork already holds an entry for the new name
					// does BuildFile run on it and on each ExitTemplate's ClearFile.
					if (DisableAddin.OpenNetwork[value] != null)
					{
						DisableAddin.OpenNetwork.BuildFile(this);
						for (int i = QueueHelper.SearchFile(18437); i < DisableAddin.IncreaseXmlFile.ExitTemplate.Count; i += QueueHelper.SearchFile(18441))
						{
							DisableAddin.IncreaseXmlFile.ExitTemplate[i].ClearFile.BuildFile(this);
						}
					}
					DisableAddin.CheckBookmark(this);                             
				} 

				// From here on, OpenStream still returns the old name until the last line, so
				// ExitProject sees the new name only through its argument.
				GenerateRegistry[AspectSettings.currentFilter] =	new SolutionService(value);
				windowAvailable = ConditionLayout.DeleteDomain(keywordsID);
				if (DisableAddin != null)
				{
					DisableAddin.ExitProject(this, value);
				}                          

				urlLength = value;
			}
		}

		public object GenerateView {
			get {
				return SortEmulator();
			}
			set {
				PublishReference(value);
			}
		}

		public object AllocateTemplate {
			get {
				return NavigateAssembly();
			}
			set {
				BatchBuildToolbar(value);
			}
		}

		public virtual string SaveComponent {
			get {
				return keywordsID.BuildEmulator(LineManager.ExtractControl(28785) , null);
			}
			set {
				// Writes only on a change; assigning null stores null under the key.
				if (value != SaveComponent)  {
					if (value != null)
						keywordsID[AspectSettings.parentReason] = new SolutionService(value);
					else
						keywordsID[AspectSettings.parentReason] = null;
				}
			}
		}

		public string ReplaceFunction {
			get {
				return keywordsID.BuildEmulator(LineManager.ExtractControl(28792), null);
			}
			set {
				if (value != ReplaceFunction)  {
					if (value != null)
						keywordsID[AspectSettings.activeGenerator] = new SolutionService(value);
					else
						keywordsID[AspectSettings.activeGenerator] = null;
				}
			}
		}

		public bool AttachProcess {
			get {
				int url = ExitDevice;
				// Tests bits of the ExitDevice integer. The setter ORs or ANDs a lookup value into
				// that integer and writes it back, so the other bits pass through unchanged.
				return ((url & QueueHelper.SearchFile(18445)) == QueueHelper.SearchFile(18449));
			}
			set {
				int url = ExitDevice;
				if (value)
					url |= QueueHelper.SearchFile(18453);
				else
					url &= QueueHelper.SearchFile(18457);
				ExitDevice = url;
			}
		}

		public bool JoinEmulator {
			get {
				int url = ExitDevice;
				return ((url & QueueHelper.SearchFile(18461)) == QueueHelper.SearchFile(18465));
			}
			set {
				int url = ExitDevice;
				if (value)
					url |= QueueHelper.SearchFile(18469);
				else
					url &= QueueHelper.SearchFile(18473);
				ExitDevice = url;
			}
		}

		public bool NavigateTextFile {
			get {
				int url = ExitDevice;
				return ((url & QueueHelper.SearchFile(18477)) == QueueHelper.SearchFile(18481) ? 1 : 0) == QueueHelper.SearchFile(18485);
			}
			set {
				int url = ExitDevice;
				// The sense is inverted compared with the two properties above: true applies the
				// AND and false applies the OR.
				if (value)
					url &= QueueHelper.SearchFile(18489);
				else
					url |= QueueHelper.SearchFile(18493);
				ExitDevice = url;
			}
		}


		public MenuItemTable AllocateView {
			get {
				return managerCache;
			}
			set {
				// Stores the field first and then mirrors it into the firstName sub-dictionary.
				// CheckDeployment sets the field directly, so loading never writes back.
				managerCache = value;
				ChangeResource(LineManager.ExtractControl(28799) , managerCache);
			}
		}

		public MenuItemTable RegisterConfig {
			get {
				return activeWrapper;
			}
			set {
				activeWrapper = value;
				ChangeResource(LineManager.ExtractControl(2346) , activeWrapper);
			}
		}

		public MenuItemTable ExitTemplate {
			get {
				return nextUrl;
			}
			set {
				nextUrl = value;
				ChangeResource(LineManager.ExtractControl(24807) , nextUrl);
			}
		}

		public MenuItemTable EditMenu {
			get {
				return activePropStore;
			}
			set {
				activePropStore = value;
				ChangeResource(LineManager.ExtractControl(14658) , activePropStore);
			}
		}

		/// <summary>
		/// Default source for GenerateView; overrides may read elsewhere.
		/// </summary>
		protected virtual object SortEmulator() {
			return keywordsID.BuildEmulator(LineManager.ExtractControl(24807) , "");
		}

		protected virtual void PublishReference(object keywordsID) {
			// Both operands are typed object, so == compares references. A string equal in content
			// but held in a different instance therefore still counts as changed. A null value is
			// stored as an empty string.
			if ((keywordsID == GenerateView ? 1 : 0) == QueueHelper.SearchFile(18497)) {
				string url = keywordsID != null ? keywordsID.ToString() : "";
				this.keywordsID[AspectSettings.propStoreCollection] = new SolutionService(url);
			} 
		}

		protected virtual object NavigateAssembly() {
			return keywordsID.BuildEmulator(LineManager.ExtractControl(28804) , "");
		}

		protected virtual void BatchBuildToolbar(object keywordsID) {
			if ((keywordsID == AllocateTemplate ? 1 : 0) == QueueHelper.SearchFile(18501)) {
				string url = keywordsID != null ? keywordsID.ToString() : "";
				this.keywordsID[AspectSettings.sessionPosition] = new SolutionService(url);
			} 
		}

		/// <summary>
		/// Does nothing here; exists only to be overridden.
		/// </summary>
		protected internal virtual void UncheckTextFile() {
		}

		/// <summary>
		/// Acts only for dictionaries whose type entry matches a fixed value. The item's position
		/// in the owner's CheckServer list chooses the slot in the owner's rootName array, which is
		/// then overwritten with the freshly derived entry so both stay in step.
		/// </summary>
		internal void NavigateStub() {
			if (keywordsID.BuildEmulator(LineManager.ExtractControl(2322) , "") == LineManager.ExtractControl(14638) ) {
				int url = QueueHelper.SearchFile(18505);
				if (previousLock[QueueHelper.SearchFile(18509)].ViewToolbox == null ? QueueHelper.SearchFile(18517) != 0 : previousLock[QueueHelper.SearchFile(18513)].ViewToolbox.CheckServer != null) {
					url = previousLock[QueueHelper.SearchFile(18521)].ViewToolbox.CheckServer.IndexOf((AssistantConverter)previousLock[QueueHelper.SearchFile(18525)]);
				}
				PdfDictionary entry = ConditionLayout.DeleteDomain(keywordsID);
				if (entry != null) {
					previousLock[QueueHelper.SearchFile(18529)].BuildAssistant = entry;

					if ((url == QueueHelper.SearchFile(18533) ? 1 : 0) == QueueHelper.SearchFile(18537)) {
						PdfArray entries = previousLock[QueueHelper.SearchFile(18541)].ViewToolbox.GenerateView[AspectSettings.rootName] as PdfArray;
						entries[url] = entry;
					}
				}
			}
		}

		/// <summary>
		/// Rejects null or empty input, then splits on a single separator character. A name that
		/// starts or ends with the separator, has two separators in a row, or has a whitespace-only
		/// part yields a blank segment and throws ArgumentException.
		/// </summary>
		internal void SaveSymbol(string keywordsID) {
			if (string.IsNullOrEmpty(keywordsID))
				throw new ArgumentNullException (LineManager.ExtractControl(25531), LineManager.ExtractControl(24748));

			char[] separators = new char[QueueHelper.SearchFile(18545)];
			separators[QueueHelper.SearchFile(18549)] = (char)QueueHelper.SearchFile(18553);
			string[] url = keywordsID.Split(separators);
			for(int i = QueueHelper.SearchFile(18557); i < url.Length; i += QueueHelper.SearchFile(18561)) {
				if (url[i].Trim() == "")
					throw new ArgumentException(LineManager.ExtractControl(28811) + keywordsID + LineManager.ExtractControl(28852), LineManager.ExtractControl(25531));
			}
		}

		/// <summary>
		/// For a matching type entry, one group wraps this dictionary. Otherwise one group is made
		/// for each dictionary element of the filterToken array, and elements that are not
		/// dictionaries are skipped.
		/// </summary>
		internal void JoinTextFile(bool keywordsID) {
			string url = this.keywordsID.BuildEmulator(LineManager.ExtractControl(2322) , "");
			if (url == LineManager.ExtractControl(14638) ) {
				GroupQueue group = FindDialog(this.keywordsID, keywordsID);
				previousLock.Add(group);
			} else {
				PdfArray children = this.keywordsID[AspectSettings.filterToken] as PdfArray;
				if (children != null) {
					for (int i = QueueHelper.SearchFile(18565); i < children.JoinTextFile; i += QueueHelper.SearchFile(18569)) {
						PdfDictionary child = children[i] as PdfDictionary;
						if (child != null) {
							GroupQueue childGroup = FindDialog(child, keywordsID);
							previousLock.Add(childGroup);
						}
					}
				}
			}
		}

		/// <summary>
		/// Picks the GroupQueue subclass from uriSet. When uriSet matches no case, it returns null.
		/// </summary>
		private GroupQueue FindDialog(PdfDictionary keywordsID, bool windowAvailable) {
			GroupQueue url = null;
			switch (uriSet) {
				case WindowSet.keywordsID:
					url = new PaneSite(keywordsID, windowAvailable);
					break;
				case WindowSet.windowAvailable:
					url = new StreamOptions(keywordsID, windowAvailable);
					break;
				case WindowSet.firstCategory:
					url = new AspectStack(keywordsID, windowAvailable);
					break;
				case WindowSet.lastHandler:
					url = new ConditionHelper(keywordsID, windowAvailable);
					break;
				case WindowSet.previousLock:
					url = new DomainSet(keywordsID, windowAvailable);
					break;
				case WindowSet.uriSet:
					url = new SelectionToken(keywordsID, windowAvailable);
					break;
				case WindowSet.urlCollection:
					url = new SymbolTree(keywordsID, windowAvailable);
					break;
				case WindowSet.urlLength:
					url = new GroupQueue(keywordsID, windowAvailable);
					break;
			}
			return url;
		}

		/// <summary>
		/// Each field is replaced only when its entry is a dictionary; a field whose entry is
		/// missing keeps its current value.
		/// </summary>
		private void CheckDeployment() {
			PdfDictionary url = GenerateRegistry[AspectSettings.firstName] as PdfDictionary;
			if (url != null) {
				PdfDictionary namesEntry = url[AspectSettings.namesCache] as PdfDictionary;
				if (namesEntry != null) {
					activePropStore = new MenuItemTable(namesEntry);
				}
				PdfDictionary versionEntry = url[AspectSettings.previousVersion] as PdfDictionary;
				if (versionEntry != null) {
					activeWrapper = new MenuItemTable(versionEntry);
				}
				PdfDictionary storeEntry = url[AspectSettings.propStoreCollection] as PdfDictionary;
				if (storeEntry != null) {
					nextUrl = new MenuItemTable(storeEntry);
				}
				PdfDictionary queryEntry = url[AspectSettings.queryCollection] as PdfDictionary;
				if (queryEntry != null) {
					managerCache = new MenuItemTable(queryEntry);
				}
			}
		}

		/// <summary>
		/// A non-null value creates the sub-dictionary on demand and stores ToggleBitmap under the
		/// key. Null clears the key and removes the whole sub-dictionary when its PublishImage
		/// matches a lookup value.
		/// </summary>
		private void ChangeResource(string keywordsID, PageResolver windowAvailable) {
			if (windowAvailable != null) {
				PdfDictionary url = GenerateRegistry[AspectSettings.firstName] as PdfDictionary;
				if (url == null) {
					url = new PdfDictionary();
					GenerateRegistry[AspectSettings.firstName] = url;
				}
				url[keywordsID] = windowAvailable.ToggleBitmap;
			} else {
				PdfDictionary table = GenerateRegistry[AspectSettings.firstName] as PdfDictionary;
				if (table != null) {
					table[keywordsID] = null;
					if (table.PublishImage == QueueHelper.SearchFile(18573)) {
						GenerateRegistry[AspectSettings.firstName] = null;
					}
				}
			}
		}

		/// <summary>
		/// ListActivity takes priority. Otherwise AttachView and ExitProject are checked
		/// independently, so when both qualify ExitProject wins, and its results pass through one
		/// further comparison. Each assignment goes through a flag property, so each one rewrites
		/// ExitDevice on its own.
		/// </summary>
		internal virtual void BuildDevice(ViewAttribute keywordsID) {
			if ((keywordsID.ListActivity == QueueHelper.RebuildToolbar(18577) ? 1 : 0) == QueueHelper.SearchFile(18585)) {
				AttachProcess = (keywordsID.ListActivity & QueueHelper.SearchFile(18589)) == QueueHelper.SearchFile(18593);
				JoinEmulator = (keywordsID.ListActivity & QueueHelper.SearchFile(18597)) == QueueHelper.SearchFile(18601);
				NavigateTextFile = (keywordsID.ListActivity & QueueHelper.SearchFile(18605)) == QueueHelper.SearchFile(18609);
			} else {
				if ((keywordsID.AttachView == QueueHelper.RebuildToolbar(18613) ? 1 : 0) == QueueHelper.SearchFile(18621)) {
					AttachProcess = (keywordsID.AttachView & QueueHelper.SearchFile(18625)) == QueueHelper.SearchFile(18629);
					JoinEmulator = (keywordsID.AttachView & QueueHelper.SearchFile(18633)) == QueueHelper.SearchFile(18637);
					NavigateTextFile = (keywordsID.AttachView & QueueHelper.SearchFile(18641)) == QueueHelper.SearchFile(18645);
				} if ((keywordsID.ExitProject == QueueHelper.RebuildToolbar(18649) ? 1 : 0) == QueueHelper.SearchFile(18657)) {
					AttachProcess = ((keywordsID.ExitProject & QueueHelper.SearchFile(18661)) == QueueHelper.SearchFile(18665) ? 1 : 0) == QueueHelper.SearchFile(18669);
					JoinEmulator = ((keywordsID.ExitProject & QueueHelper.SearchFile(18673)) == QueueHelper.SearchFile(18677) ? 1 : 0) == QueueHelper.SearchFile(18681);
					NavigateTextFile = ((keywordsID.ExitProject & QueueHelper.SearchFile(18685)) == QueueHelper.SearchFile(18689) ? 1 : 0) == QueueHelper.SearchFile(18693);
				}
			}
		}

		/// <summary>
		/// Goes through the GenerateView setter, so PublishReference's change check still applies.
		/// </summary>
		internal virtual void IncreaseForm(ConfigConverter keywordsID) {
			GenerateView = keywordsID.ToggleAssistant;
		}

		/// <summary>
		/// Takes one element at a lookup index; an array too short for that index throws
		/// IndexOutOfRangeException.
		/// </summary>
		internal virtual void AllocateNode(String[] keywordsID) {
			GenerateView = keywordsID[QueueHelper.SearchFile(18697)];
		}
	}                  
}
