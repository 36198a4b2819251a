/*
 * Runs a LineResolver held in urlLength over a linked chain of DeploymentDesigner nodes.
 * OpenOutline first prepares the resolver through ListActivity, then walks the chain in
 * ExitProject, then closes with AttachView. JoinStub follows the same prepare, walk and
 * DisableOutline sequence, but builds its rectangle from integers. If no resolver was supplied
 * through CheckBookmark, one is created as an EmulatorEventArgs. FormatTextFile sets a volatile
 * flag that makes a running walk return before its next node.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using System.Collections.Generic;

	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public class OutlineStack
	{
		private int keywordsID;

		private int windowAvailable;

		private AffineTransform firstCategory;

		private int lastHandler;

		/// <summary>
		/// Passed to CheckDialog and ExitDevice while walking; the third constructor lets several
		/// instances share one dictionary.
		/// </summary>
		private Dictionary<object, object> previousLock;

		protected bool uriSet;

		/// <summary>
		/// Volatile, so a walk running on another thread sees the value written by FormatTextFile
		/// when it checks at the top of the next pass.
		/// </summary>
		private volatile bool urlCollection;

		/// <summary>
		/// Receives every call made by the walk and the setup methods; it is created lazily when
		/// still null, and CheckBookmark can supply it beforehand.
		/// </summary>
		protected LineResolver urlLength;

		/// <summary>
		/// Its ExtractControl gives the node that follows each handled node during ExitProject.
		/// </summary>
		protected DeploymentDesigner.MenuItemSettings firstPropStore;

		/// <summary>
		/// Optional callback raised periodically during the walk; the call is skipped while it is
		/// null.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public GroupLayout linePosition;

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public OutlineStack(int keywordsID, int windowAvailable)
		{
			this.uriSet = QueueHelper.SearchFile(0x11009) != 0;
			this.previousLock = new Dictionary<object, object>();
			this.firstCategory = new AffineTransform();
			this.firstPropStore = new DeploymentDesigner.MenuItemSettings();
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public OutlineStack(int keywordsID, int windowAvailable, bool firstCategory)
					: this(keywordsID, windowAvailable)
		{
			// Runs after the chained constructor, so it replaces the flag value that constructor
			// looked up.
			this.uriSet = firstCategory;
		}

		/// <summary>
		/// This overload shares the caller's dictionary instead of making a new one, and leaves the
		/// hidden-content flag at its default.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public OutlineStack(int keywordsID, int windowAvailable, Dictionary<object, object> firstCategory)
		{
			this.previousLock = firstCategory;
			this.firstCategory = new AffineTransform();
			this.firstPropStore = new DeploymentDesigner.MenuItemSettings();
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public LineResolver CheckBookmark
		{
			get
			{
				return this.urlLength;
			}

			set
			{
				this.urlLength = value;
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public DeploymentDesigner.MenuItemSettings ResolvePane
		{
			get
			{
				return this.firstPropStore;
			}

			set
			{
				this.firstPropStore = value;
			}
		}

		/// <summary>
		/// AttachView calls DisableOutline on urlLength, so ListActivity must run first; it
		/// guarantees the resolver exists.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void OpenOutline(ActivatorFactory keywordsID, ReferenceInfo windowAvailable, ReferenceInfo firstCategory, DomainDesigner lastHandler, AssistantResolver previousLock, StubProvider uriSet, int urlCollection, double urlLength)
		{
			this.ListActivity(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, urlCollection, urlLength);
			this.ExitProject(uriSet.SearchFile, previousLock);
			this.AttachView();
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void JoinStub(int keywordsID, int[] windowAvailable, ReferenceInfo firstCategory, DomainDesigner lastHandler, int previousLock, int uriSet, int urlCollection, int urlLength, int firstPropStore, double linePosition, double managerCache, StubProvider activeWrapper, AssistantResolver nextUrl)
		{
			this.lastHandler = keywordsID;
			// The last two integers are treated as a size, for example 10, 20, 100 and 50 give the
			// corners (10, 20) and (110, 70).
			ReferenceInfo pm = new ReferenceInfo(uriSet, urlCollection, uriSet + urlLength, urlCollection + firstPropStore);
			ActivatorFactory ti = null;
			// Only an existing resolver can change previousLock; a newly created one leaves the
			// argument unchanged.
			if (this.urlLength == null)
			{
				this.urlLength = new EmulatorEventArgs(QueueHelper.SearchFile(0x10F6D), nextUrl);
			}
			else if ((this.urlLength is EmulatorEventArgs ? 1 : 0) == QueueHelper.SearchFile(0x10F71))
			{
				previousLock = QueueHelper.SearchFile(0x10F75);
			}

			ti = this.urlLength.JoinStub(windowAvailable, uriSet, urlCollection, urlLength, firstPropStore);
			this.urlLength.BatchBuildToolbar(this.keywordsID);
			ti.CopyProcess(nextUrl.AllocateNode);
			AffineTransform fd = this.urlLength.OpenOutline(lastHandler.SearchFile, lastHandler.RebuildToolbar, lastHandler.ToggleAssistant, lastHandler.BuildFile, previousLock);
			this.urlLength.FormatTextFile(ti, fd, firstCategory, null, lastHandler, activeWrapper.RebuildToolbar, linePosition, managerCache, QueueHelper.SearchFile(0x10F79) != 0);
			// Both scale factors come from lookups, and the resulting AssistantResolver is also
			// the source of ins and byLine inside the walk.
			this.ExitProject(activeWrapper.SearchFile, new AssistantResolver((linePosition * QueueHelper.ToggleAssistant(0x10F7D)), (managerCache * QueueHelper.ToggleAssistant(0x10F85))));
			this.urlLength.DisableOutline();
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void FormatTextFile()
		{
			this.urlCollection = QueueHelper.SearchFile(0x10F8D) != 0;
		}

		internal virtual void ListActivity(ActivatorFactory keywordsID, ReferenceInfo windowAvailable, ReferenceInfo firstCategory, DomainDesigner lastHandler, AssistantResolver previousLock, int uriSet, double urlCollection)
		{
			keywordsID.CopyProcess(previousLock.AllocateNode);
			keywordsID.ReplaceFunction = ((int)(previousLock.UncheckTextFile ? 1 : 0)) == QueueHelper.SearchFile(0x10F91);
			// Turns the far corner into a size relative to the origin, for example 10 and 110
			// become a width of 100; the origin is then replaced by looked-up values.
			windowAvailable.firstCategory = windowAvailable.firstCategory - windowAvailable.keywordsID;
			windowAvailable.lastHandler = windowAvailable.lastHandler - windowAvailable.windowAvailable;
			windowAvailable.keywordsID = QueueHelper.SearchFile(0x10F95);
			windowAvailable.windowAvailable = QueueHelper.SearchFile(0x10F99);
			// Assigned only after the adjustment, so keywordsID sees the converted rectangle.
			keywordsID.managerCache = windowAvailable;
			if (this.urlLength == null)
			{
				// Uses the windowAvailable value from construction, whereas JoinStub creates its
				// resolver with a looked-up value.
				this.urlLength = new EmulatorEventArgs(this.windowAvailable, previousLock);
			}

			this.urlLength.BatchBuildToolbar(this.keywordsID);
			AffineTransform fd = this.urlLength.OpenOutline(lastHandler.SearchFile, lastHandler.RebuildToolbar, lastHandler.ToggleAssistant, lastHandler.BuildFile, uriSet);
			// The last three values scale urlCollection by the resolver's EnableWindow and
			// SearchLine, each divided by a looked-up divisor.
			this.urlLength.FormatTextFile(keywordsID, fd, windowAvailable, firstCategory, lastHandler, uriSet, ((urlCollection * previousLock.EnableWindow) / QueueHelper.ToggleAssistant(0x10F9D)), ((urlCollection * previousLock.SearchLine) / QueueHelper.ToggleAssistant(0x10FA5)), previousLock.CheckDialog);
		}

		internal virtual void AttachView()
		{
			this.urlLength.DisableOutline();
		}

		internal virtual void ExitProject(DeploymentDesigner keywordsID, AssistantResolver windowAvailable)
		{
			// Computed once per walk and handed unchanged to DeleteEditor and UncheckDevice.
			double ins = windowAvailable.EnableWindow / QueueHelper.ToggleAssistant(0x10FAD);
			double byLine = windowAvailable.SearchLine / QueueHelper.ToggleAssistant(0x10FB5);
			int j = QueueHelper.SearchFile(0x10FBD);
			// A null node is tested against a looked-up value instead of being dereferenced;
			// otherwise the node's kind decides whether the walk goes on.
			while ((byte)((keywordsID == null) ? QueueHelper.SearchFile(0x11005) : (((int)keywordsID.firstCategory == QueueHelper.SearchFile(0x10FFD) ? 1 : 0) == QueueHelper.SearchFile(0x11001) ? 1 : 0)) != 0)
			{
				if (this.urlCollection)
				{
					return;
				}

				ContextTree ax;
				ax = keywordsID.firstCategory;
				// The node's kind is offset by a looked-up base. Offsets with no case, such as 5,
				// 8, 12 and 13, only advance to the next node.
				switch ((int)ax - QueueHelper.SearchFile(0x10FC1))
				{
					case 0:
						this.urlLength.BuildDevice(keywordsID);
						break;
					case 1:
						this.urlLength.IncreaseForm(keywordsID);
						break;
					case 2:
						this.urlLength.SaveComponent(keywordsID);
						break;
					case 3:
						bool x = ((int)keywordsID.nextUrl & QueueHelper.SearchFile(0x10FC5)) == QueueHelper.SearchFile(0x10FC9);
						if (x == true)
						{
							if ((windowAvailable.CopyProcess ? 1 : 0) == QueueHelper.SearchFile(0x10FCD))
							{
								// Moving to reasonList with continue bypasses ExtractControl, the
								// pass counter and the callback.
								keywordsID = keywordsID.reasonList;
								continue;
							}
						}
						else if ((windowAvailable.UncheckDevice ? 1 : 0) == QueueHelper.SearchFile(0x10FD1))
						{
							keywordsID = keywordsID.reasonList;
							continue;
						}

						// Reached when the flag that matches the node's bit test does not cause a
						// skip.
						this.urlLength.NavigateAssembly(keywordsID);
						break;
					case 4:
						bool y = ((int)keywordsID.nextUrl & QueueHelper.SearchFile(0x10FD5)) == QueueHelper.SearchFile(0x10FD9);
						if (y == true)
						{
							if ((windowAvailable.CopyProcess ? 1 : 0) == QueueHelper.SearchFile(0x10FDD))
							{
								keywordsID = keywordsID.reasonList;
								continue;
							}
						}
						else if ((windowAvailable.UncheckDevice ? 1 : 0) == QueueHelper.SearchFile(0x10FE1))
						{
							keywordsID = keywordsID.reasonList;
							continue;
						}

						this.urlLength.AllocateNode(keywordsID);
						break;
					case 6:
						this.urlLength.EnableWindow(keywordsID);
						break;
					case 7:
						this.urlLength.UncheckTextFile(keywordsID);
						break;
					case 9:
						// Skipping depends only on UncheckDevice here; no bit test is made.
						if ((windowAvailable.UncheckDevice ? 1 : 0) == QueueHelper.SearchFile(0x10FE5))
						{
							keywordsID = keywordsID.reasonList;
							continue;
						}

						this.urlLength.SearchLine(keywordsID);
						break;
					case 10:
						// Cases 10 and 11 both decide from DisableAddin.
						if ((windowAvailable.DisableAddin ? 1 : 0) == QueueHelper.SearchFile(0x10FE9))
						{
							keywordsID = keywordsID.reasonList;
							continue;
						}

						this.urlLength.SelectResource(keywordsID);
						break;
					case 11:
						if ((windowAvailable.DisableAddin ? 1 : 0) == QueueHelper.SearchFile(0x10FED))
						{
							keywordsID = keywordsID.reasonList;
							continue;
						}

						this.urlLength.GenerateRegistry(keywordsID);
						break;
					case 14:
						this.urlLength.DisconnectBitmap(keywordsID);
						break;
					case 15:
						this.urlLength.CheckDialog(keywordsID, previousLock);
						break;
					case 16:
						this.urlLength.ExitDevice(keywordsID, previousLock);
						break;
					case 17:
						this.urlLength.DeleteEditor(keywordsID, ins, byLine);
						break;
					case 18:
						this.urlLength.CopyProcess(keywordsID);
						break;
					case 19:
						this.urlLength.DisableAddin(keywordsID);
						break;
					case 20:
						this.urlLength.UncheckDevice(keywordsID, ins, byLine);
						break;
					case 21:
						this.urlLength.ToggleMenu(keywordsID);
						break;
				}

				// Only nodes that reach the end of the switch advance through firstPropStore;
				// skipped nodes have already been replaced by reasonList.
				keywordsID = this.firstPropStore.ExtractControl(keywordsID);
				// The counter's start, step, modulus and target all come from lookups, so how
				// often linePosition fires depends on those values.
				j += QueueHelper.SearchFile(0x10FF1);
				if ((j % QueueHelper.SearchFile(0x10FF5)) == QueueHelper.SearchFile(0x10FF9))
				{
					this.linePosition?.Invoke();
				}
			}
		}
	}
}
