/*
 * Keeps a pixel rectangle and a set of ConfigResolver dictionaries keyed by long. The rectangle's
 * left and top are pathCollection and reasonList, and its width and height are logCount and
 * nodeInitialized. The dictionaries live in the array rootVariable, and ReplaceFunction picks the
 * current slot. The visibility and hit tests compare that rectangle, or an entry shifted by it,
 * against a view rectangle. The drawing and loading hooks are empty virtual methods that
 * MenuItemEventArgs overrides. ToggleMenu reads activePropStore, so that must be set before it
 * runs.
 */
using System.Collections.Generic;
using System.Drawing;
using Partition = GARSALIX.Applications.PDFXplorer.PartitionCollection;
using DrawSettings = GARSALIX.Applications.PDFXplorer.IconCollection;

namespace GARSALIX.Applications.PDFXplorer
{
	public class DatabaseList
	{
		protected bool managerCache;
		protected int activeWrapper;
		protected bool nextUrl;
		protected FunctionEventArgs activePropStore;
		/// <summary>
		/// Indexed by ReplaceFunction's result or by a slot number from callers. AllocateTemplate
		/// sizes the array but fills one slot, so any other index is null until something assigns
		/// it.
		/// </summary>
		protected Dictionary<long, ConfigResolver>[] rootVariable;
		/// <summary>
		/// Handed to AttachDomain.LoadOutline when tiles load, and emptied by ToggleMenu.
		/// </summary>
		protected Dictionary<long, ConfigResolver> versionMap;
		protected int pathCollection;
		protected int reasonList;
		protected int logCount;
		protected int nodeInitialized;
		protected int firstValues;
		protected int categoryCount;
		protected int cancelAvailable;

		internal DatabaseList()
		{
			cancelAvailable = QueueHelper.SearchFile(51241);
			managerCache = QueueHelper.SearchFile(51245) != 0;
			versionMap = new Dictionary<long, ConfigResolver>();
			nextUrl = QueueHelper.SearchFile(51249) != 0;
			AllocateTemplate();
		}

		internal bool InsertActivity { get { return managerCache; } }
		internal int LoadReference { get { return activeWrapper; } }
		internal bool EnableSelection { get { return nextUrl; } set { nextUrl = value; } }
		internal FunctionEventArgs LoadDeployment { get { return activePropStore; } set { activePropStore = value; } }
		internal Dictionary<long, ConfigResolver> ToggleMemory { get { return versionMap; } }
		/// <summary>
		/// Folds over the current slot. While the running result holds, it becomes whether the
		/// entry's CheckDialog flag equals a lookup value; once it fails, each later entry sets it
		/// to another lookup value. An empty slot returns the starting value.
		/// </summary>
		internal bool Detach
		{
			get
			{
				bool ret = QueueHelper.SearchFile(51153) != 0;
				int gr = ReplaceFunction();
				foreach (KeyValuePair<long, ConfigResolver> kv in rootVariable[gr])
				{
					if (ret)
					{
						ret = ((kv.Value.CheckDialog ? 1 : 0) == QueueHelper.SearchFile(51157));
					}
					else
					{
						ret = QueueHelper.SearchFile(51161) != 0;
					}
				}
				return ret;
			}
		}

		internal int BuildEmulator { get { return pathCollection; } set { pathCollection = value; } }
		internal int SelectFile { get { return reasonList; } set { reasonList = value; } }
		internal int ClearDisk { get { return logCount; } set { logCount = value; } }
		internal int RemoveFile { get { return nodeInitialized; } set { nodeInitialized = value; } }
		internal int BatchBuildEditor { get { return firstValues; } }
		internal int CheckContext { get { return categoryCount; } }
		internal virtual DomainDesigner CheckDialog { get { return null; } }
		internal virtual int ExitDevice { get { return QueueHelper.SearchFile(51165); } }
		internal int BatchBuildPciture { get { return cancelAvailable; } set { cancelAvailable = value; } }
		internal virtual int OpenStream { get { return QueueHelper.SearchFile(51169); } }

		internal bool GenerateView(int left, int top, int width, int height, int viewLeft, int viewTop, int viewWidth, int viewHeight)
		{
			// The guard tests three edges: the right edge reaches viewLeft, the bottom reaches
			// viewTop, and the top is above the view's bottom. Only then is the fourth test (left
			// before the view's right edge) matched against a lookup value.
			bool valid = (left + width >= viewLeft && top + height >= viewTop && top < viewTop + viewHeight) ? (left < viewLeft + viewWidth ? 1 : 0) == QueueHelper.SearchFile(51173) : QueueHelper.SearchFile(51177) != 0;
			return ((valid ? 1 : 0) == QueueHelper.SearchFile(51181));
		}
		internal virtual bool GenerateView(int width, int height)
		{
			// Tests the pane's own rectangle against a view whose origin comes from lookups and
			// whose size the caller supplies.
			return GenerateView(pathCollection, reasonList, logCount, nodeInitialized, QueueHelper.SearchFile(51185), QueueHelper.SearchFile(51189), width, height);
		}

		internal virtual void DeleteEditor(Graphics isOverlay) { }

		internal virtual void CopyProcess(IEnumerable<ConfigResolver> isOverlay, bool showPages, int group) { }
		internal void ProcessActivity(List<ConfigResolver> element, int group)
		{
			// Sets CheckDialog on the listed entries before passing the whole list to
			// LoadConnection, so the hook sees the updated flags.
			for (int i = QueueHelper.SearchFile(51193);i < element.Count;i += QueueHelper.SearchFile(51201)) element[i].CheckDialog = QueueHelper.SearchFile(51197) != 0;
			LoadConnection(element, QueueHelper.SearchFile(51205) != 0, group);
		}

		protected virtual void AllocateTemplate()
		{
			rootVariable = new Dictionary<long, ConfigResolver>[QueueHelper.SearchFile(51209)];
			rootVariable[QueueHelper.SearchFile(51213)] = new Dictionary<long, ConfigResolver>();
		}
		internal virtual int ReplaceFunction() { return QueueHelper.SearchFile(51217); }

		internal virtual void DisableAddin(int isOverlay, double showPages) { }
		internal virtual void UncheckDevice(int isOverlay, int showPages, int group, int selectPage) { }
		/// <summary>
		/// Each entry of the cleared slot is first handed to AttachDomain.BuildFile.DeleteDomain.
		/// Only then are the slot and versionMap emptied, so no entry is dropped without that
		/// release.
		/// </summary>
		internal virtual void ToggleMenu()
		{
			foreach (KeyValuePair<long, ConfigResolver> kv in rootVariable[QueueHelper.SearchFile(51221)]) activePropStore.AttachDomain.BuildFile.DeleteDomain(kv.Value);
			rootVariable[QueueHelper.SearchFile(51225)].Clear();
			versionMap.Clear();
		}

		internal virtual bool AttachProcess(ConfigResolver isOverlay, int showPages, int group)
		{
			// Entry positions are relative to the pane, so the pane origin is added before
			// testing. The view's size comes from showPages and group.
			return GenerateView(isOverlay.SearchLine + pathCollection, isOverlay.SelectResource + reasonList, isOverlay.GenerateRegistry, isOverlay.DisconnectBitmap,
				QueueHelper.SearchFile(51229), QueueHelper.SearchFile(51233), showPages, group);
		}

		internal virtual bool JoinEmulator(int isOverlay, int showPages)
		{
			// For example, with origin (10,20) and size 100×50, the point (109,69) hits but
			// (110,69) does not. Outside the x range or above the top, a lookup value decides.
			return (isOverlay >= pathCollection && isOverlay < pathCollection + logCount && showPages >= reasonList) ? showPages < reasonList + nodeInitialized : QueueHelper.SearchFile(51237) != 0;
		}
		protected virtual void LoadConnection(IEnumerable<ConfigResolver> element, bool group, int group2) { }
	}
}
