/*
 * Models a tree of keyed values that can serialize itself into a byte stream carried by an
 * EmulatorStack. MethodStack maps ConditionCollection keys to ServerCollection values and offers
 * typed lookups that fall back to a caller-supplied default. StoreInfo and BookmarkScope are
 * values that receive a number once per pass (ResolveControl) and are written at most once per
 * pass. Inline values such as SelectionService write themselves in place. Those numbers must be
 * assigned through RemoveTreeNode or DisposeOptions before ReplaceGroup runs in the same pass,
 * because ReplaceGroup records the stream position and writes the body under that number.
 */
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Keyed container of child values, with a modified flag that EditProcess reports for this node
	/// and any nested MethodStack or AspectFactory.
	/// </summary>
	public class MethodStack : ServerCollection
	{
		/// <summary>
		/// Set whenever an entry is added, replaced or removed through the indexer, or set directly
		/// through EditProcess or CloneQueue.
		/// </summary>
		private bool colorInitialized;

		/// <summary>
		/// Holds the last value passed to CloneQueue, so a repeated call with the same value stops
		/// at this node.
		/// </summary>
		private int wrapperSet;

		/// <summary>
		/// Re-entrancy guard for the EditProcess getter, so a child that leads back to this node
		/// cannot recurse forever.
		/// </summary>
		private bool editProcessBusy;

		protected Dictionary<ConditionCollection, ServerCollection> childCaption;

		internal bool EditProcess
		{
			get
			{
				// A local change answers at once, without visiting the children.
				if (colorInitialized)
				{
					return colorInitialized;
				}
				// This node is already being checked further up the call chain, so it adds nothing
				// new and reports false.
				if (editProcessBusy)
				{
					return false;
				}
				editProcessBusy = true;
				// The finally block clears the guard even when a child returns true early or
				// throws.
				try
				{
					foreach (KeyValuePair<ConditionCollection, ServerCollection> current in childCaption)
					{
						MethodStack methodStack = current.Value as MethodStack;
						if (methodStack != null)
						{
							if (methodStack.EditProcess)
							{
								return true;
							}
						}
						else
						{
							AspectFactory aspectFactory = current.Value as AspectFactory;
							if (aspectFactory != null && aspectFactory.EditProcess)
							{
								return true;
							}
						}
					}
				}
				finally
				{
					editProcessBusy = false;
				}
				return false;
			}
			set
			{
				colorInitialized = value;
			}
		}

		internal Dictionary<ConditionCollection, ServerCollection> ChangeDevice
		{
			get
			{
				return childCaption;
			}
		}

		public int SelectToolbar
		{
			get
			{
				return childCaption.Count;
			}
		}

		/// <summary>
		/// Returns the CopyComponent text of each key, in the dictionary's enumeration order, in an
		/// array sized to the entry count.
		/// </summary>
		public string[] ListClient
		{
			get
			{
				string[] keys = new string[SelectToolbar];
				int index = 0;
				foreach (KeyValuePair<ConditionCollection, ServerCollection> current in childCaption)
				{
					keys[index] = current.Key.CopyComponent;
					index++;
				}
				return keys;
			}
		}

		/// <summary>
		/// Returns null for a missing key. Assigning null removes the key, and does nothing if the
		/// key is absent. The modified flag is raised only when something actually changes.
		/// </summary>
		[IndexerName("InsertFile")]
		public ServerCollection this[ConditionCollection wrapperSet]
		{
			get
			{
				if (childCaption.ContainsKey(wrapperSet))
				{
					return childCaption[wrapperSet];
				}
				return null;
			}
			set
			{
				if (value != null)
				{
					childCaption[wrapperSet] = value;
					colorInitialized = true;
				}
				else if (childCaption.ContainsKey(wrapperSet))
				{
					childCaption.Remove(wrapperSet);
					colorInitialized = true;
				}
			}
		}

		public MethodStack()
		{
			childCaption = new Dictionary<ConditionCollection, ServerCollection>();
			colorInitialized = false;
			base.valuesMap = AspectInfo.TYPE_MAP;
		}

		/// <summary>
		/// Takes alternating key and value arguments, so (k1, v1, k2, v2) gives two entries. A
		/// trailing unpaired element is ignored, and each even-position element must be a
		/// ConditionCollection.
		/// </summary>
		internal MethodStack(params ServerCollection[] wrapperSet)
			: this()
		{
			for (int i = 0; i < wrapperSet.Length / 2; i++)
			{
				childCaption[wrapperSet[2 * i] as ConditionCollection] = wrapperSet[2 * i + 1];
			}
		}

		internal MethodStack(Dictionary<ConditionCollection, ServerCollection> wrapperSet)
		{
			// Adopts the given dictionary rather than copying it, so both the caller and this
			// instance see later changes. A null argument gets a fresh empty dictionary.
			childCaption = wrapperSet ?? new Dictionary<ConditionCollection, ServerCollection>();
			colorInitialized = false;
			base.valuesMap = AspectInfo.TYPE_MAP;
		}

		/// <summary>
		/// Each StoreInfo value prints as its reference number, using ChangeFunction or
		/// InsertActivity when ChangeFunction is 0. Other values print through their own ToString.
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("\r\n[\r\n");
			foreach (KeyValuePair<ConditionCollection, ServerCollection> current in childCaption)
			{
				StoreInfo storeInfo = current.Value as StoreInfo;
				if (storeInfo != null)
				{
					long reference = (storeInfo.ChangeFunction != 0L) ? storeInfo.ChangeFunction : storeInfo.InsertActivity;
					stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "\t{0}={1},{2}\r\n", new object[3] { current.Key, reference, null });
				}
				else
				{
					stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "\t{0}={1}\r\n", new object[2] { current.Key, current.Value.ToString() });
				}
			}
			stringBuilder.Append("]\r\n");
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Pushes the modified flag down the tree, tagged with a value. A node that already holds
		/// that value returns at once, so shared or cyclic children are visited only once per
		/// value.
		/// </summary>
		internal void CloneQueue(bool wrapperSet, int colorInitialized)
		{
			if (this.wrapperSet == colorInitialized)
			{
				return;
			}
			this.colorInitialized = wrapperSet;
			this.wrapperSet = colorInitialized;
			foreach (KeyValuePair<ConditionCollection, ServerCollection> current in childCaption)
			{
				MethodStack methodStack = current.Value as MethodStack;
				if (methodStack != null)
				{
					methodStack.CloneQueue(wrapperSet, colorInitialized);
				}
				else
				{
					AspectFactory aspectFactory = current.Value as AspectFactory;
					aspectFactory?.CloneQueue(wrapperSet, colorInitialized);
				}
			}
		}

		internal override void ReplaceGroup(EmulatorStack wrapperSet, long colorInitialized)
		{
			Reduce(wrapperSet, colorInitialized);
		}

		/// <summary>
		/// Writes the marker text "HDIC", then every entry, then the closing "]\r\n".
		/// </summary>
		internal void Reduce(EmulatorStack wrapperSet, long colorInitialized)
		{
			BitmapHelper.FindCondition(wrapperSet.AddPage, "HDIC");
			RegisterReference(wrapperSet, colorInitialized);
			BitmapHelper.FindCondition(wrapperSet.AddPage, "]\r\n");
		}

		/// <summary>
		/// For each entry, the key is written, then the byte 61, then the value. SymbolOptions
		/// values are written as their OpenPartition number followed by a comma instead of inline.
		/// Any other value serializes itself in place.
		/// </summary>
		internal void RegisterReference(EmulatorStack wrapperSet, long colorInitialized)
		{
			foreach (KeyValuePair<ConditionCollection, ServerCollection> current in childCaption)
			{
				current.Key.ReplaceGroup(wrapperSet, colorInitialized);
				wrapperSet.AddPage.WriteByte(61);
				if (current.Value is SymbolOptions)
				{
					BitmapHelper.DetachSolution(wrapperSet.AddPage, ((SymbolOptions)current.Value).OpenPartition);
					BitmapHelper.FindCondition(wrapperSet.AddPage, ",");
				}
				else
				{
					current.Value.ReplaceGroup(wrapperSet, colorInitialized);
				}
			}
		}

		/// <summary>
		/// Looks up string keys by converting them with ActivitySite.RemoveToolbox. The setter
		/// validates the text only when no entry exists yet, so existing keys can be overwritten
		/// without the check.
		/// </summary>
		[IndexerName("InsertFile")]
		public ServerCollection this[string wrapperSet]
		{
			get
			{
				ConditionCollection key = ActivitySite.RemoveToolbox(wrapperSet);
				return this[key];
			}
			set
			{
				if (this[wrapperSet] == null)
				{
					ChangeProcess(wrapperSet);
				}
				ConditionCollection key = ActivitySite.RemoveToolbox(wrapperSet);
				this[key] = value;
			}
		}

		/// <summary>
		/// Rejects null or empty keys with ArgumentNullException and keys starting with "." with
		/// ArgumentException.
		/// </summary>
		private void ChangeProcess(string wrapperSet)
		{
			if (wrapperSet == null || wrapperSet.Length == 0)
			{
				throw new ArgumentNullException("keyValue");
			}
			if (wrapperSet.StartsWith("."))
			{
				throw new ArgumentException("keyValue can`t start with a dot");
			}
		}

		/// <summary>
		/// Each typed getter below returns the stored value only when the entry exists and has the
		/// expected type. Otherwise it returns the supplied default, so a missing key and a wrong
		/// type look the same to the caller.
		/// </summary>
		internal byte[] ResolveIcon(string wrapperSet, byte[] colorInitialized)
		{
			QueueDictionary queueDictionary = this[wrapperSet] as QueueDictionary;
			if (queueDictionary != null)
			{
				return queueDictionary.FindAssembly;
			}
			return colorInitialized;
		}

		internal AspectFactory ClearPath(string wrapperSet, AspectFactory colorInitialized)
		{
			AspectFactory aspectFactory = this[wrapperSet] as AspectFactory;
			if (aspectFactory != null)
			{
				return aspectFactory;
			}
			return colorInitialized;
		}

		internal StoreInfo NavigatePage(string wrapperSet, StoreInfo colorInitialized)
		{
			StoreInfo storeInfo = this[wrapperSet] as StoreInfo;
			if (storeInfo != null)
			{
				return storeInfo;
			}
			return colorInitialized;
		}

		internal double ListEditor(string wrapperSet, double colorInitialized)
		{
			SelectionService selectionService = this[wrapperSet] as SelectionService;
			if (selectionService != null)
			{
				return selectionService.CopyComponent;
			}
			return colorInitialized;
		}

		public double SearchAssistant(ConditionCollection wrapperSet, double colorInitialized)
		{
			SelectionService selectionService = this[wrapperSet] as SelectionService;
			if (selectionService != null)
			{
				return selectionService.CopyComponent;
			}
			return colorInitialized;
		}

		/// <summary>
		/// The cast truncates toward zero, so a stored 3.9 yields 3 and -3.9 yields -3.
		/// </summary>
		internal int PublishAddin(string wrapperSet, int colorInitialized)
		{
			SelectionService selectionService = this[wrapperSet] as SelectionService;
			if (selectionService != null)
			{
				return (int)selectionService.CopyComponent;
			}
			return colorInitialized;
		}

		internal int PublishAddin(ConditionCollection wrapperSet, int colorInitialized)
		{
			SelectionService selectionService = this[wrapperSet] as SelectionService;
			if (selectionService != null)
			{
				return (int)selectionService.CopyComponent;
			}
			return colorInitialized;
		}

		internal long AddControl(ConditionCollection wrapperSet, long colorInitialized)
		{
			SelectionService selectionService = this[wrapperSet] as SelectionService;
			return (selectionService != null) ? ((long)selectionService.CopyComponent) : colorInitialized;
		}

		internal string ClearProject(string wrapperSet, string colorInitialized)
		{
			ServerCollection serverCollection = this[wrapperSet];
			if (serverCollection != null)
			{
				return serverCollection.ToString();
			}
			return colorInitialized;
		}

		public string ClearProject(ConditionCollection wrapperSet, string colorInitialized)
		{
			ServerCollection serverCollection = this[wrapperSet];
			if (serverCollection != null)
			{
				return serverCollection.ToString();
			}
			return colorInitialized;
		}

		internal bool OpenBookmark(string wrapperSet, bool colorInitialized)
		{
			ActivityOptions activityOptions = this[wrapperSet] as ActivityOptions;
			if (activityOptions != null)
			{
				return activityOptions.CopyComponent;
			}
			return colorInitialized;
		}

		public bool OpenBookmark(ConditionCollection wrapperSet, bool colorInitialized)
		{
			ActivityOptions activityOptions = this[wrapperSet] as ActivityOptions;
			if (activityOptions != null)
			{
				return activityOptions.CopyComponent;
			}
			return colorInitialized;
		}

		/// <summary>
		/// Removes the entry through the indexer, raising the modified flag only if the key was
		/// present. An invalid key string throws first.
		/// </summary>
		internal void SaveToolbox(string wrapperSet)
		{
			ChangeProcess(wrapperSet);
			ConditionCollection key = ActivitySite.RemoveToolbox(wrapperSet);
			this[key] = null;
		}

		internal void SaveToolbox(ConditionCollection wrapperSet)
		{
			if (wrapperSet == null)
			{
				throw new ArgumentNullException("key");
			}
			this[wrapperSet] = null;
		}

		/// <summary>
		/// The new StoreInfo shares this node's dictionary rather than a copy, so edits through
		/// either object affect both.
		/// </summary>
		internal StoreInfo DisconnectDevice()
		{
			return new StoreInfo(childCaption);
		}

		internal BookmarkStack JoinVector()
		{
			return new BookmarkStack(childCaption);
		}

		/// <summary>
		/// Equal only when the other object is a MethodStack with the same entry count and every
		/// one of its keys is found here with a matching value. The match is tested as
		/// otherValue.ResolveGroup(thisValue).
		/// </summary>
		protected internal override bool ResolveGroup(ServerCollection wrapperSet)
		{
			MethodStack methodStack = wrapperSet as MethodStack;
			if (methodStack == null)
			{
				return false;
			}
			if (methodStack.ChangeDevice.Count != childCaption.Count)
			{
				return false;
			}
			foreach (KeyValuePair<ConditionCollection, ServerCollection> current in methodStack.childCaption)
			{
				ServerCollection serverCollection = this[current.Key];
				if (serverCollection == null)
				{
					return false;
				}
				if (!current.Value.ResolveGroup(serverCollection))
				{
					return false;
				}
			}
			return true;
		}
	}
	/// <summary>
	/// Key that serializes as its stored text, written through BitmapHelper.FindCondition.
	/// </summary>
	internal class ActivityEditor : ConditionCollection
	{
		public ActivityEditor(string wrapperSet)
			: base(wrapperSet)
		{
		}

		internal override void ReplaceGroup(EmulatorStack wrapperSet, long colorInitialized)
		{
			BitmapHelper.FindCondition(wrapperSet.AddPage, base.idInstance);
		}
	}
	/// <summary>
	/// MethodStack that is written as a separately numbered entry and referenced by that number
	/// from its parent, as RegisterReference shows.
	/// </summary>
	public class StoreInfo : MethodStack, SymbolOptions
	{
		private long managerID;

		private long propStoreCount;

		/// <summary>
		/// Number assigned for the current pass and written as this entry's reference.
		/// ChangeFunction, OpenPartition and the writers read it.
		/// </summary>
		private long rootName;

		private long syncObjectEnabled;

		/// <summary>
		/// Last pass seen by SortOutline.
		/// </summary>
		protected int activeCancel;

		/// <summary>
		/// Last pass in which this entry was written, which stops a second write in the same pass.
		/// </summary>
		protected int captionToken;

		/// <summary>
		/// Last pass in which RemoveTreeNode assigned a number.
		/// </summary>
		protected int outputHandle;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public long OpenPartition
		{
			get
			{
				return rootName;
			}
			set
			{
			}
		}

		internal long ChangeFunction
		{
			get
			{
				return rootName;
			}
			set
			{
				rootName = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public long RemoveActivator
		{
			get
			{
				return managerID;
			}
			internal set
			{
				managerID = value;
			}
		}

		public long InsertActivity
		{
			get
			{
				return propStoreCount;
			}
			set
			{
				propStoreCount = value;
			}
		}

		public long SearchDockingPane
		{
			get
			{
				return syncObjectEnabled;
			}
			internal set
			{
				syncObjectEnabled = value;
			}
		}

		public StoreInfo()
		{
			propStoreCount = 0L;
			// Overrides the TYPE_MAP type that the base constructor set.
			base.valuesMap = AspectInfo.CUSTOM;
		}

		internal StoreInfo(Dictionary<ConditionCollection, ServerCollection> wrapperSet)
			: base(wrapperSet)
		{
			propStoreCount = 0L;
			base.valuesMap = AspectInfo.CUSTOM;
		}

		internal StoreInfo(params ServerCollection[] wrapperSet)
			: base(wrapperSet)
		{
			propStoreCount = 0L;
			base.valuesMap = AspectInfo.CUSTOM;
		}

		/// <summary>
		/// Copies the entries of another MethodStack through their string keys. The copying sets
		/// the modified flag, so it is cleared again at the end.
		/// </summary>
		public StoreInfo(MethodStack wrapperSet)
		{
			propStoreCount = 0L;
			base.valuesMap = AspectInfo.CUSTOM;
			string[] listClient = wrapperSet.ListClient;
			foreach (string key in listClient)
			{
				this[key] = wrapperSet[key];
			}
			base.EditProcess = false;
		}

		internal override void ReducePath()
		{
			base.ChangeDevice.Clear();
		}

		/// <summary>
		/// Assigns rootName at most once per pass. When AttachControl is false, or InsertActivity
		/// is 0, the number becomes the current counter and the counter advances by 20. Otherwise
		/// InsertActivity is reused and the counter is unchanged. For example, with counter 100 in
		/// a new pass the result is rootName 100 and a returned 120, and a second call in that pass
		/// returns 100 untouched.
		/// </summary>
		internal virtual long RemoveTreeNode(EmulatorStack wrapperSet, long colorInitialized)
		{
			if (wrapperSet.ResolveControl != outputHandle)
			{
				outputHandle = wrapperSet.ResolveControl;
				if (!wrapperSet.AttachControl)
				{
					rootName = colorInitialized;
					colorInitialized += 20;
				}
				else if (propStoreCount == 0L)
				{
					rootName = colorInitialized;
					colorInitialized += 20;
				}
				else
				{
					rootName = propStoreCount;
				}
			}
			return colorInitialized;
		}

		/// <summary>
		/// Returns true only on the first call for a given pass and records that pass, so later
		/// calls in the same pass return false.
		/// </summary>
		public bool SortOutline(object wrapperSet)
		{
			EmulatorStack emulatorStack = wrapperSet as EmulatorStack;
			bool isNewPass = activeCancel != emulatorStack.ResolveControl;
			activeCancel = emulatorStack.ResolveControl;
			return isNewPass;
		}

		internal bool NavigateDrive(int wrapperSet)
		{
			return activeCancel == wrapperSet;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public long BatchBuild(object wrapperSet, long colorInitialized)
		{
			return RemoveTreeNode(wrapperSet as EmulatorStack, colorInitialized);
		}

		/// <summary>
		/// Unlike RemoveTreeNode, always takes the counter as the number, whatever the pass or
		/// InsertActivity, and returns the counter plus 20.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public long DisposeOptions(object wrapperSet, long colorInitialized)
		{
			outputHandle = (wrapperSet as EmulatorStack).ResolveControl;
			rootName = colorInitialized;
			return colorInitialized += 20;
		}

		/// <summary>
		/// Writes only if the entry changed, AttachControl is off, or the assigned number differs
		/// from InsertActivity, and only if it has not already been written in this pass.
		/// </summary>
		internal override void ReplaceGroup(EmulatorStack wrapperSet, long colorInitialized)
		{
			if ((base.EditProcess || !wrapperSet.AttachControl || InsertActivity != ChangeFunction) && wrapperSet.ResolveControl != captionToken)
			{
				UnregisterLine(wrapperSet, colorInitialized);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveReference(object wrapperSet, long colorInitialized)
		{
			ReplaceGroup(wrapperSet as EmulatorStack, colorInitialized);
		}

		/// <summary>
		/// Marks the pass as written and stores the current stream position in FindStore under
		/// rootName. It then writes the number, the activeUserData bytes, the body (through
		/// MethodStack's Reduce), and the lastReason bytes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void UnregisterLine(object wrapperSet, long colorInitialized)
		{
			EmulatorStack emulatorStack = wrapperSet as EmulatorStack;
			captionToken = emulatorStack.ResolveControl;
			emulatorStack.FindStore[rootName] = emulatorStack.AddPage.Position;
			BitmapHelper.DetachSolution(emulatorStack.AddPage, rootName);
			emulatorStack.AddPage.Write(ServerCollection.activeUserData, 0, ServerCollection.valuesCache);
			base.ReplaceGroup(emulatorStack, rootName);
			emulatorStack.AddPage.Write(ServerCollection.lastReason, 0, ServerCollection.userDataPosition);
		}

		/// <summary>
		/// Accepts only another StoreInfo, then applies the entry-by-entry comparison of
		/// MethodStack.
		/// </summary>
		protected internal override bool ResolveGroup(ServerCollection wrapperSet)
		{
			StoreInfo storeInfo = wrapperSet as StoreInfo;
			if (storeInfo == null)
			{
				return false;
			}
			return base.ResolveGroup(wrapperSet);
		}
	}
	/// <summary>
	/// Shared single instance whose serialization writes nothing.
	/// </summary>
	public class AssemblyConverter : ProcessFactory
	{
		private static AssemblyConverter namesToken = new AssemblyConverter();

		internal static AssemblyConverter RegisterPage
		{
			get
			{
				return namesToken;
			}
		}

		internal AssemblyConverter()
		{
		}

		internal override void ReplaceGroup(EmulatorStack wrapperSet, long colorInitialized)
		{
		}
	}
	/// <summary>
	/// Holds a double value that is written inline.
	/// </summary>
	public class SelectionService : ServerCollection
	{
		protected double idInstance;

		public double CopyComponent
		{
			get
			{
				return idInstance;
			}
			// Assigning through the property raises messageToken. The constructor that takes a
			// value does not.
			set
			{
				idInstance = value;
				DeleteBookmark();
			}
		}

		public SelectionService()
		{
			base.valuesMap = AspectInfo.DOUBLE;
		}

		public SelectionService(double wrapperSet)
			: this()
		{
			idInstance = wrapperSet;
		}

		/// <summary>
		/// Uses up to six decimals in the invariant culture: 1.5 gives "1.5", 2.0 gives "2", and
		/// 0.1234567 gives "0.123457".
		/// </summary>
		public override string ToString()
		{
			return idInstance.ToString("0.######", CultureInfo.InvariantCulture);
		}

		internal override void ReplaceGroup(EmulatorStack wrapperSet, long colorInitialized)
		{
			BitmapHelper.ProcessOutline(wrapperSet.AddPage, idInstance);
		}

		protected internal override bool ResolveGroup(ServerCollection wrapperSet)
		{
			SelectionService selectionService = wrapperSet as SelectionService;
			if (selectionService == null)
			{
				return false;
			}
			return selectionService.CopyComponent == CopyComponent;
		}

		/// <summary>
		/// Returns a new instance with the same value, unlike the base version, which returns this.
		/// </summary>
		internal override ServerCollection UpdateTextFile()
		{
			return new SelectionService(idInstance);
		}

		public override bool Equals(object obj)
		{
			SelectionService selectionService = obj as SelectionService;
			if (selectionService == null)
			{
				return false;
			}
			return idInstance == selectionService.CopyComponent;
		}

		/// <summary>
		/// Hashes the same double that Equals compares, so equal instances share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			return idInstance.GetHashCode();
		}
	}
	/// <summary>
	/// Base type for every value. By default a value writes nothing, returns itself as its copy,
	/// and matches nothing.
	/// </summary>
	public abstract class ServerCollection
	{
		/// <summary>
		/// Byte sequences and their lengths, written by StoreInfo and BookmarkScope around each
		/// numbered entry and used as shared constants elsewhere.
		/// </summary>
		internal static byte[] activeUserData = Encoding.UTF8.GetBytes("%APDF-1.7\r\n");

		internal static int valuesCache = activeUserData.Length;

		internal static byte[] lastReason = Encoding.UTF8.GetBytes("%%EOF");

		internal static int userDataPosition = lastReason.Length;

		internal static byte[] fontAvailable = Encoding.UTF8.GetBytes("\r\nxref\r\n");

		internal static int currentVersion = fontAvailable.Length;

		internal static byte[] activeWrapper = Encoding.UTF8.GetBytes("startxref\r\n");

		internal static int syncObjectToken = activeWrapper.Length;

		private bool firstId;

		internal AspectInfo valuesMap;

		internal bool PrintProject
		{
			get
			{
				return firstId;
			}
			set
			{
				firstId = value;
			}
		}

		public AspectInfo EnableMemory
		{
			get
			{
				return valuesMap;
			}
		}

		/// <summary>
		/// Raised by DeleteBookmark, which SelectionService calls whenever its value is assigned.
		/// </summary>
		public event EventHandler<EventArgs> messageToken;

		public ServerCollection()
		{
			firstId = false;
		}

		internal void DeleteBookmark()
		{
			this.messageToken?.Invoke(this, EventArgs.Empty);
		}

		internal virtual void ReplaceGroup(EmulatorStack wrapperSet, long colorInitialized)
		{
		}

		internal virtual void ReducePath()
		{
		}

		internal virtual ServerCollection UpdateTextFile()
		{
			return this;
		}

		protected internal virtual bool ResolveGroup(ServerCollection wrapperSet)
		{
			return false;
		}
	}
	/// <summary>
	/// Wraps one other value so that it is written as its own numbered entry and referenced by
	/// number from its parent.
	/// </summary>
	internal class BookmarkScope : ServerCollection, SymbolOptions
	{
		private ServerCollection optionsDisposed;

		private long rootName;

		private long managerID;

		private int outputHandle;

		private int captionToken;

		private int activeCancel;

		internal ServerCollection FindPciture
		{
			get
			{
				return optionsDisposed;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public long OpenPartition
		{
			get
			{
				return ChangeFunction;
			}
			set
			{
			}
		}

		internal long ChangeFunction
		{
			get
			{
				return rootName;
			}
			set
			{
				rootName = value;
			}
		}

		internal long RemoveActivator
		{
			get
			{
				return managerID;
			}
			set
			{
				managerID = value;
			}
		}

		internal BookmarkScope(ServerCollection wrapperSet)
		{
			base.valuesMap = AspectInfo.TYPE_MAP;
			optionsDisposed = wrapperSet;
		}

		/// <summary>
		/// Takes a fresh number from the counter on the first call of each pass and advances the
		/// counter by 20. There is no reuse of an earlier number, unlike StoreInfo.
		/// </summary>
		internal long RemoveTreeNode(EmulatorStack wrapperSet, long colorInitialized)
		{
			if (wrapperSet.ResolveControl != outputHandle)
			{
				outputHandle = wrapperSet.ResolveControl;
				rootName = colorInitialized;
				colorInitialized += 20;
			}
			return colorInitialized;
		}

		public bool SortOutline(object wrapperSet)
		{
			EmulatorStack emulatorStack = wrapperSet as EmulatorStack;
			bool isNewPass = activeCancel != emulatorStack.ResolveControl;
			activeCancel = emulatorStack.ResolveControl;
			return isNewPass;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public long BatchBuild(object wrapperSet, long colorInitialized)
		{
			return RemoveTreeNode(wrapperSet as EmulatorStack, colorInitialized);
		}

		/// <summary>
		/// Always takes the counter as the number but advances it by only 4, compared with 20 in
		/// StoreInfo.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public long DisposeOptions(object wrapperSet, long colorInitialized)
		{
			outputHandle = (wrapperSet as EmulatorStack).ResolveControl;
			rootName = colorInitialized;
			return colorInitialized += 4;
		}

		/// <summary>
		/// Written at most once per pass. It records the stream position under rootName, then
		/// writes the number, the activeUserData bytes, the wrapped value (passed rootName), and
		/// the lastReason bytes.
		/// </summary>
		internal override void ReplaceGroup(EmulatorStack wrapperSet, long colorInitialized)
		{
			if (wrapperSet.ResolveControl != captionToken)
			{
				captionToken = wrapperSet.ResolveControl;
				wrapperSet.FindStore[rootName] = wrapperSet.AddPage.Position;
				BitmapHelper.DetachSolution(wrapperSet.AddPage, rootName);
				wrapperSet.AddPage.Write(ServerCollection.activeUserData, 0, ServerCollection.valuesCache);
				FindPciture.ReplaceGroup(wrapperSet, rootName);
				wrapperSet.AddPage.Write(ServerCollection.lastReason, 0, ServerCollection.userDataPosition);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void RemoveReference(object wrapperSet, long colorInitialized)
		{
			ReplaceGroup(wrapperSet as EmulatorStack, colorInitialized);
		}

		/// <summary>
		/// Goes through ReplaceGroup, so the once-per-pass check still applies.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UnregisterLine(object wrapperSet, long colorInitialized)
		{
			ReplaceGroup(wrapperSet as EmulatorStack, colorInitialized);
		}
	}
}
