/*
 * Extends DatabaseList into a drawable pane that owns child SelectionType layers, MenuDesigner
 * regions to highlight and a second tile dictionary, firstCategory. UncheckDevice splits the pane
 * into a grid of tiles, releases tiles that are no longer wanted and loads the new ones into a
 * slot through activePropStore.AttachDomain, then recurses into the layers. DeleteEditor repaints
 * the whole pane, CopyProcess repaints given tiles and DisposeDockingPane repaints tiles under a
 * rectangle. Each of them ends with the highlight regions and then the layers. Helper methods
 * convert between pane pixels and the units set by toolbox.DeployEditor's ToggleMenu and
 * LoadConnection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Partition = GARSALIX.Applications.PDFXplorer.PartitionCollection;
using DrawSettings = GARSALIX.Applications.PDFXplorer.IconCollection;
using System.Drawing.Drawing2D;

namespace GARSALIX.Applications.PDFXplorer
{
	public class MenuItemEventArgs : DatabaseList
	{
		/// <summary>
		/// When set, DeleteEditor clears the pane to white and draws the scaled firstCategory
		/// tiles, and UncheckDevice may move tiles into firstCategory. When clear, tiles without an
		/// image are painted white.
		/// </summary>
		private bool isOverlay;
		private bool showPages;
		/// <summary>
		/// Holds tiles moved out of a slot by UncheckDevice. They stay until ResetTreeNode releases
		/// them through DeleteDomain.
		/// </summary>
		protected Dictionary<long, ConfigResolver> firstCategory;
		private bool selectPage;
		/// <summary>
		/// Regions that DeleteIcon fills in the LoadVector colour. FormatRegistry and CheckServer
		/// replace the whole list.
		/// </summary>
		private List<MenuDesigner> lock_Changes;
		private DrawSettings backgroundSettings;
		private List<SelectionType> layers;
		/// <summary>
		/// Supplies the layer definitions and DeployEditor. DeployEditor's ToggleMenu and
		/// LoadConnection are the unit extents that every coordinate conversion divides or
		/// multiplies by.
		/// </summary>
		private StubContext toolbox;
		private int left_classname;
		private int top_valueType;

		/// <summary>
		/// The base constructor has already run, so managerCache here overwrites the value it read.
		/// Each layer is built from one LoadOutline item and gets the same FunctionEventArgs as the
		/// pane.
		/// </summary>
		internal MenuItemEventArgs(StubContext isOverlay, FunctionEventArgs showPages)
		{
			toolbox = isOverlay;
			activePropStore = showPages;
			selectPage = QueueHelper.SearchFile(51129) != 0;
			managerCache = QueueHelper.SearchFile(51133) != 0;
			this.isOverlay = QueueHelper.SearchFile(51137) != 0;
			this.showPages = QueueHelper.SearchFile(51141) != 0;
			firstCategory = new Dictionary<long, ConfigResolver>();
			lock_Changes = new List<MenuDesigner>();
			layers = new List<SelectionType>();
			for (int i = QueueHelper.SearchFile(51145);i < isOverlay.LoadOutline.Count;i += QueueHelper.SearchFile(51149))
			{
				SelectionType s = SelectionType.ConnectMethod(isOverlay.LoadOutline[i], this);
				s.LoadDeployment = showPages;
				layers.Add(s);
			}
		}

		internal DrawSettings SaveSymbol
		{
			get { return backgroundSettings; }
			set { backgroundSettings = value; }
		}
		internal List<SelectionType> JoinTextFile { get { return layers; } }
		internal StubContext FindDialog { get { return toolbox; } }

		internal int CheckDeployment { get { return left_classname; } set { left_classname = value; } }
		internal int ChangeResource { get { return top_valueType; } set { top_valueType = value; } }

		internal int TestCondition { get { return logCount + QueueHelper.SearchFile(50593); } }
		internal int SearchNode { get { return nodeInitialized + QueueHelper.SearchFile(50597); } }

		/// <summary>
		/// Both overrides forward to the context's DeployEditor instead of the base defaults.
		/// </summary>
		internal override DomainDesigner CheckDialog { get { return toolbox.DeployEditor.EnableSelection; } }
		internal override int ExitDevice { get { return toolbox.DeployEditor.OpenStream; } }
		/// <summary>
		/// Order of painting: white background, border, older scaled tiles, current tiles,
		/// highlight regions, then layers. Later steps cover earlier ones.
		/// </summary>
		internal override void DeleteEditor(Graphics isOverlay)
		{
			if (this.isOverlay) isOverlay.FillRectangle(Brushes.White, pathCollection, reasonList, logCount, nodeInitialized);
			ExitIcon(isOverlay);

			int lst = ReplaceFunction();

			if (this.isOverlay)
			{
				ReferenceInfo dr = new ReferenceInfo(QueueHelper.SearchFile(50601), QueueHelper.SearchFile(50605), QueueHelper.SearchFile(50609), QueueHelper.SearchFile(50613));
				// The variable remove ends up holding the scale of the last firstCategory tile
				// that had an image, or this starting value if none did. After both loops it
				// decides whether the second pass over the current tiles runs.
				float remove = QueueHelper.ToggleDialog(50617);
				foreach (KeyValuePair<long, ConfigResolver> kv in firstCategory)
				{
					if (kv.Value.UncheckDevice != null)
					{
						ConfigResolver t = kv.Value;
						// For example, with activeWrapper 512 and UncheckTextFile 256, remove is
						// 2. A tile at SearchLine 40 that is 100 wide is then drawn 200 wide at
						// BuildEmulator + 80, plus a lookup offset.
						remove = (float)activeWrapper / (float)t.UncheckTextFile;
						int x1 = (int)(BuildEmulator + remove * t.SearchLine + QueueHelper.ToggleAssistant(50621));
						int y1 = (int)(SelectFile + remove * t.SelectResource + QueueHelper.ToggleAssistant(50629));
						int wd = (int)(remove * t.GenerateRegistry + QueueHelper.ToggleAssistant(50637));
						int ht = (int)(remove * t.DisconnectBitmap + QueueHelper.ToggleAssistant(50645));
						isOverlay.DrawImage(kv.Value.UncheckDevice.BuildFile, x1, y1, wd, ht);
						// Records each scaled rectangle in dr; the later pass asks dr.LoadOutline
						// about the current tiles' rectangles.
						dr.DeployEditor(x1, y1, x1 + wd, y1 + ht);
					}
				}

				foreach (KeyValuePair<long, ConfigResolver> kv in rootVariable[lst])
				{
					KeyValuePair<long, ConfigResolver> kv1 = kv;
					ConfigResolver tg = kv1.Value;
					// A current tile is drawn here only if it has an image and its CheckDialog
					// flag matches a lookup value. A null image falls to another lookup value.
					if (kv1.Value.UncheckDevice == null ? QueueHelper.SearchFile(50657) != 0 : (kv1.Value.CheckDialog ? 1 : 0) == QueueHelper.SearchFile(50653))
					{
						isOverlay.DrawImageUnscaled(kv1.Value.UncheckDevice.BuildFile, BuildEmulator + tg.SearchLine, SelectFile + tg.SelectResource);
					}
				}
				if (remove < QueueHelper.ToggleDialog(50661)) foreach (KeyValuePair<long, ConfigResolver> kv in rootVariable[lst])
						{
							KeyValuePair<long, ConfigResolver> rt = kv;
							ConfigResolver guid = rt.Value;
							// Second pass for tiles with an image and CheckDialog set. The test
							// compares dr's answer for the tile's pixel rectangle with a lookup
							// value.
							if (rt.Value.UncheckDevice != null && rt.Value.CheckDialog
								? (dr.LoadOutline(BuildEmulator + guid.SearchLine, SelectFile + guid.SelectResource, BuildEmulator + guid.SearchLine + guid.GenerateRegistry,
								SelectFile + guid.SelectResource + guid.DisconnectBitmap) ? 1 : 0) == QueueHelper.SearchFile(50665)
								: QueueHelper.SearchFile(50669) != 0)
							{
								isOverlay.DrawImageUnscaled(rt.Value.UncheckDevice.BuildFile, BuildEmulator + guid.SearchLine, SelectFile + guid.SelectResource);
							}
						}
			}
			else
			{
				// Without the flag, each current tile is drawn unscaled at its pane offset. A tile
				// with no image gets a white box of its own size.
				foreach (KeyValuePair<long, ConfigResolver> kv in rootVariable[lst])
				{
					KeyValuePair<long, ConfigResolver> kv1 = kv;
					ConfigResolver tg = kv1.Value;
					if (kv.Value.UncheckDevice != null)
					{
						isOverlay.DrawImageUnscaled(kv1.Value.UncheckDevice.BuildFile, BuildEmulator + tg.SearchLine, SelectFile + tg.SelectResource);
					}
					else
					{
						isOverlay.FillRectangle(Brushes.White, BuildEmulator + tg.SearchLine, SelectFile + tg.SelectResource, tg.GenerateRegistry, tg.DisconnectBitmap);
					}
				}
			}
			// Highlight regions are clipped to the form's whole ShowAction area, then each layer
			// paints over the result.
			DrawPaneBounds(isOverlay, new Rectangle(QueueHelper.SearchFile(50673), QueueHelper.SearchFile(50677), activePropStore.ShowAction.Width, activePropStore.ShowAction.Height));
			for (int i = QueueHelper.SearchFile(50681);i < layers.Count;i += QueueHelper.SearchFile(50685)) layers[i].DeleteEditor(isOverlay);
		}
		internal override void CopyProcess(IEnumerable<ConfigResolver> isOverlay, bool showPages, int group)
		{
			// Skips all painting unless the form test passes and the pane is in view at the form's
			// ShowAction size.
			if (activePropStore == null ? QueueHelper.SearchFile(50693) != 0 : (activePropStore.IsDisposed ? 1 : 0) == QueueHelper.SearchFile(50689))
			{
				Size size = activePropStore.ShowAction;
				if (GenerateView(size.Width, size.Height))
				{
					using (Graphics g = activePropStore.CreateGraphics())
					{
						Rectangle r;
						foreach (ConfigResolver v in isOverlay)
						{
							// A tile already in the group slot is drawn only when its
							// BatchBuildToolbar equals BatchBuildPciture. A tile not in the slot
							// follows a lookup value.
							if (!rootVariable[group].ContainsKey(v.BuildDevice) ? QueueHelper.SearchFile(50697) != 0 : v.BatchBuildToolbar == BatchBuildPciture)
							{
								r = new Rectangle(BuildEmulator + v.SearchLine, SelectFile + v.SelectResource, v.GenerateRegistry, v.DisconnectBitmap);

								// Saving the state before SetClip and restoring it afterwards
								// stops one tile's clip from limiting the next tile.
								GraphicsState activeState = g.Save();
								g.SetClip(r);

								g.DrawImageUnscaled(v.UncheckDevice.BuildFile, r.Left, r.Top);
								// When the form's SearchXmlFile belongs to this pane, it paints
								// its overlay into the clipped tile before the highlights and
								// layers.
								if (activePropStore.SearchXmlFile.FormatRegistry == this)
								{
									activePropStore.SearchXmlFile.TestCondition(g);
								}
								DrawPaneBounds(g, r);
								for (int i = QueueHelper.SearchFile(50701);i < layers.Count;i += QueueHelper.SearchFile(50709)) layers[i].DisposeDockingPane(g, r, QueueHelper.SearchFile(50705) != 0);
								g.Restore(activeState);
							}
						}
					}
				}
				// When showPages is set, the same tiles go on to LoadConnection. This happens even
				// if nothing was painted.
				if (showPages) LoadConnection(isOverlay, QueueHelper.SearchFile(50713) != 0, group);
			}
		}
		internal void DisposeDockingPane(Graphics isOverlay, Rectangle showPages, bool group, SelectionType selectPage)
		{
			Rectangle union_field = Rectangle.Empty;
			int lst = ReplaceFunction();
			// union_field grows over every redrawn tile. With tiles (0,0,100,100) and
			// (100,0,100,100) and a showPages of (50,50,10,10), it becomes (0,0,200,100), so the
			// highlights and layers are redrawn over everything touched.
			foreach (KeyValuePair<long, ConfigResolver> kv in rootVariable[lst])
			{
				Rectangle t = new Rectangle(BuildEmulator + kv.Value.SearchLine, SelectFile + kv.Value.SelectResource, kv.Value.GenerateRegistry, kv.Value.DisconnectBitmap);
				if (showPages.IntersectsWith(t) ? kv.Value.UncheckDevice != null : QueueHelper.SearchFile(50717) != 0)
				{
					isOverlay.DrawImageUnscaled(kv.Value.UncheckDevice.BuildFile, BuildEmulator + kv.Value.SearchLine, SelectFile + kv.Value.SelectResource);
					if (union_field.IsEmpty) union_field = t;
					else union_field = Rectangle.Union(t, union_field);
				}
			}
			union_field = Rectangle.Union(union_field, showPages);
			ExitIcon(isOverlay);
			DrawPaneBounds(isOverlay, union_field);
			// With group false, every layer gets the same lookup flag. With group true, only the
			// layer equal to selectPage gets true.
			for (int i = QueueHelper.SearchFile(50721);i < layers.Count;i += QueueHelper.SearchFile(50729)) layers[i].DisposeDockingPane(isOverlay, union_field, !group ? QueueHelper.SearchFile(50725) != 0 : layers[i] == selectPage);
		}

		/// <summary>
		/// Draws the pane's border, moved and enlarged by lookup offsets on each side.
		/// </summary>
		internal void ExitIcon(Graphics isOverlay) { isOverlay.DrawRectangle(Pens.Black, pathCollection - QueueHelper.SearchFile(50733), reasonList - QueueHelper.SearchFile(50737), logCount + QueueHelper.SearchFile(50741), nodeInitialized + QueueHelper.SearchFile(50745)); }
		internal void ConnectAction(Graphics isOverlay)
		{
			if (backgroundSettings != null)
			{
				// backgroundSettings is in DeployEditor units. SaveConfig turns it into pixels
				// relative to the pane, so the pane origin is added before painting.
				Rectangle r = SaveConfig(backgroundSettings);
				r.X = r.X + pathCollection;
				r.Y = r.Y + reasonList;

				using (SolidBrush sb = new SolidBrush(Color.FromArgb(QueueHelper.SearchFile(50749), Color.DarkBlue)))
					isOverlay.FillRectangle(sb, r.Left, r.Top, r.Width, r.Height);

				using (Pen pen = new Pen(Color.DarkBlue, QueueHelper.ToggleDialog(50753)))
					isOverlay.DrawRectangle(pen, r.Left, r.Top, r.Width, r.Height);
			}
		}
		private void DrawPaneBounds(Graphics isOverlay, Rectangle showPages)
		{ DeleteIcon(isOverlay, showPages); }
		/// <summary>
		/// Here isOverlay is the rootVariable slot and showPages goes into each new ConfigResolver.
		/// group and selectPage act as the view size for GenerateView and pass unchanged to the
		/// layers.
		/// </summary>
		internal override void UncheckDevice(int isOverlay, int showPages, int group, int selectPage)
		{
			Dictionary<long, ConfigResolver> tmp_tiles = new Dictionary<long, ConfigResolver>();

			// Row and column counts come from the pane height and width combined with lookup
			// values. The grid covers the whole pane rectangle, not just its visible part.
			int rows = (nodeInitialized + QueueHelper.SearchFile(50801) - QueueHelper.SearchFile(50805)) / QueueHelper.SearchFile(50809);
			int cols = (logCount + QueueHelper.SearchFile(50813) - QueueHelper.SearchFile(50817)) / QueueHelper.SearchFile(50821);

			int col, row, r_width, r_height;

			for (int tr = QueueHelper.SearchFile(50825);tr < rows;tr += QueueHelper.SearchFile(50861))
			{
				for (int tc = QueueHelper.SearchFile(50829);tc < cols;tc += QueueHelper.SearchFile(50857))
				{
					col = tc * QueueHelper.SearchFile(50833);
					row = tr * QueueHelper.SearchFile(50837);
					// The last row or column is capped by what remains. Whatever the cap, a column
					// starting at 900 in a 1000-wide pane is at most 100 wide.
					r_width = Math.Min(logCount - col, QueueHelper.SearchFile(50841));
					r_height = Math.Min(nodeInitialized - row, QueueHelper.SearchFile(50845));
					if (GenerateView(col + pathCollection, row + reasonList, r_width, r_height, QueueHelper.SearchFile(50849), QueueHelper.SearchFile(50853), group, selectPage))
					{
						ConfigResolver tile = new ConfigResolver(this, isOverlay, showPages, tr, tc, r_width, r_height);
						// Tiles are keyed by BuildDevice, so Add throws if two cells produce the
						// same key.
						tmp_tiles.Add(tile.BuildDevice, tile);
					}
				}
			}

			// With the flag set, a lookup value or the firstCategory count decides whether the
			// current slot's tiles move into firstCategory. If they move, the slot is emptied, so
			// every grid tile is treated as new.
			if (!this.isOverlay ? QueueHelper.SearchFile(50869) != 0 : this.firstCategory.Count == QueueHelper.SearchFile(50865)) { foreach (KeyValuePair<long, ConfigResolver> kv in rootVariable[isOverlay]) this.firstCategory[kv.Key] = kv.Value; rootVariable[isOverlay].Clear(); }

			// The key array is sized to the larger of the two counts, so both CopyTo calls fit.
			// Copying keys first lets entries be removed without changing a dictionary that is
			// being enumerated.
			long[] keys = new long[Math.Max(rootVariable[isOverlay].Count, tmp_tiles.Count)];
			rootVariable[isOverlay].Keys.CopyTo(keys, QueueHelper.SearchFile(50873));
			for (int i = rootVariable[isOverlay].Count - QueueHelper.SearchFile(50877);(i < QueueHelper.SearchFile(50889) ? 1 : 0) == QueueHelper.SearchFile(50893);i -= QueueHelper.SearchFile(50885))
			{
				// Slot tiles absent from the new grid are released through DeleteDomain before
				// removal.
				if ((tmp_tiles.ContainsKey(keys[i]) ? 1 : 0) == QueueHelper.SearchFile(50881))
				{
					activePropStore.AttachDomain.BuildFile.DeleteDomain(rootVariable[isOverlay][keys[i]]);
					rootVariable[isOverlay].Remove(keys[i]);
				}
			}
			tmp_tiles.Keys.CopyTo(keys, QueueHelper.SearchFile(50897));
			for (int i = tmp_tiles.Count - QueueHelper.SearchFile(50901);(i < QueueHelper.SearchFile(50909) ? 1 : 0) == QueueHelper.SearchFile(50913);i -= QueueHelper.SearchFile(50905))
			{
				// Drops grid tiles that are already loaded, so only missing ones are requested.
				if (rootVariable[isOverlay].ContainsKey(keys[i])) tmp_tiles.Remove(keys[i]);
			}

			// One scale, built from the form's ChangeIcon and FormatFile over lookup divisors, is
			// passed for both axes.
			double s = activePropStore.ChangeIcon / QueueHelper.ToggleAssistant(50917) * activePropStore.FormatFile / QueueHelper.ToggleAssistant(50925);
			// LoadOutline receives only the missing tiles and versionMap. Its result is merged
			// into the slot, overwriting any key already present.
			Dictionary<long, ConfigResolver> res = activePropStore.AttachDomain.LoadOutline(tmp_tiles, versionMap, QueueHelper.SearchFile(50933), s, s);
			foreach (KeyValuePair<long, ConfigResolver> m_Kvp in res)
				rootVariable[isOverlay][m_Kvp.Key] = m_Kvp.Value;
			// Each layer is refreshed for each of its slots, up to its OpenStream count, with the
			// same view arguments.
			for (int i = QueueHelper.SearchFile(50937);i < layers.Count;i += QueueHelper.SearchFile(50949))
				for (int j = QueueHelper.SearchFile(50941);j < layers[i].OpenStream;j += QueueHelper.SearchFile(50945))
					layers[i].UncheckDevice(j, showPages, group, selectPage);
		}
		internal override void ToggleMenu()
		{
			// Releases the current slot first, then the layers' tiles, then the older tiles held
			// in firstCategory.
			base.ToggleMenu();
			for (int i = QueueHelper.SearchFile(50953);i < layers.Count;i += QueueHelper.SearchFile(50957)) layers[i].ToggleMenu();
			ResetTreeNode();
		}

		private void ResetTreeNode()
		{
			foreach (KeyValuePair<long, ConfigResolver> kv in this.firstCategory) activePropStore.AttachDomain.BuildFile.DeleteDomain(kv.Value);
			this.firstCategory.Clear();
		}

		/// <summary>
		/// Returns the pane's share that lies inside the clipped bounds. If the clipped span is 50
		/// of 100 pixels wide and the full height, the result is 0.5. A zero width or height makes
		/// the divisor 0, and the double division gives NaN or infinity rather than throwing.
		/// </summary>
		internal double SplitActivator(Size isOverlay)
		{
			int x1 = Math.Max(pathCollection, QueueHelper.SearchFile(50961));
			int y1 = Math.Max(reasonList, QueueHelper.SearchFile(50965));
			int x2 = Math.Min(pathCollection + logCount, isOverlay.Width);
			int y2 = Math.Min(reasonList + nodeInitialized, isOverlay.Height);
			double area = (x2 - x1) * (y2 - y1);
			return area / (double)(logCount * nodeInitialized);
		}
		/// <summary>
		/// Position comes from AttachToolbox. The size is the extent in units scaled by the pixels
		/// per unit: 200 units in a 400-unit, 800-pixel pane gives 400 pixels, plus a lookup
		/// offset.
		/// </summary>
		internal Rectangle SaveConfig(DrawSettings isOverlay)
		{ Point left_top = AttachToolbox(isOverlay.ToggleDialog, isOverlay.ToggleAssistant); return new Rectangle(left_top.X, left_top.Y, (int)(logCount * isOverlay.BuildFile / toolbox.DeployEditor.ToggleMenu + QueueHelper.ToggleAssistant(50969)), (int)(nodeInitialized * isOverlay.DeleteDomain / toolbox.DeployEditor.LoadConnection + QueueHelper.ToggleAssistant(50977))); }
		/// <summary>
		/// Maps units to pixels relative to the pane, without its origin. With logCount 800 and
		/// ToggleMenu 400, a value of 100 becomes 200 plus an offset, truncated to int.
		/// </summary>
		internal Point AttachToolbox(double isOverlay, double showPages)
		{
			int x = (int)(logCount * isOverlay / toolbox.DeployEditor.ToggleMenu + QueueHelper.ToggleAssistant(50985));
			int y = (int)(nodeInitialized * showPages / toolbox.DeployEditor.LoadConnection + QueueHelper.ToggleAssistant(50993));
			return new Point(x, y);
		}
		internal PointF QuoteRegistry(double isOverlay, double showPages)
		{
			float x = (float)(logCount * isOverlay / toolbox.DeployEditor.ToggleMenu + QueueHelper.ToggleAssistant(51001));
			float y = (float)(nodeInitialized * showPages / toolbox.DeployEditor.LoadConnection + QueueHelper.ToggleAssistant(51009));
			return new PointF(x, y);
		}
		/// <summary>
		/// Inverse of AttachToolbox, taking absolute pixels. With pathCollection 50, logCount 800
		/// and ToggleMenu 400, x 250 gives 100 units.
		/// </summary>
		internal Partition TestNetwork(float isOverlay, float showPages)
		{
			double x = toolbox.DeployEditor.ToggleMenu * (isOverlay - pathCollection) / logCount;
			double y = toolbox.DeployEditor.LoadConnection * (showPages - reasonList) / nodeInitialized;
			return new Partition(x, y);
		}
		internal DrawSettings IncreaseDomain(Rectangle isOverlay)
		{
			// Converts both corners, so the resulting IconCollection's width and height are unit
			// differences.
			Partition pt1 = TestNetwork(isOverlay.Left, isOverlay.Top), pt2 = TestNetwork(isOverlay.Left + isOverlay.Width, isOverlay.Top + isOverlay.Height);
			return new IconCollection(pt1.SearchFile, pt1.RebuildToolbar, pt2.SearchFile - pt1.SearchFile, pt2.RebuildToolbar - pt1.RebuildToolbar);
		}
		internal void EditPage()
		{
			showPages = QueueHelper.SearchFile(51041) != 0;
			selectPage = QueueHelper.SearchFile(51045) != 0;
			// The pane's index in NavigateSolution is passed to ResolveAddin; it is -1 if the pane
			// is not listed.
			if (activePropStore != null) activePropStore.ResolveAddin(activePropStore.NavigateSolution.IndexOf(this));
		}
		internal SelectionType ClearDomain(int isOverlay, int showPages)
		{
			// Walks the layers from an index derived from their count and returns the first whose
			// JoinEmulator accepts the point. Returns null if none does.
			for (int i = layers.Count - QueueHelper.SearchFile(51065);(i < QueueHelper.SearchFile(51073) ? 1 : 0) == QueueHelper.SearchFile(51077);i -= QueueHelper.SearchFile(51069)) if (layers[i].JoinEmulator(isOverlay, showPages)) return layers[i];
			return null;
		}
		internal List<SelectionType> PublishSolution(Rectangle isOverlay)
		{
			List<SelectionType> list = new List<SelectionType>();
			for (int i = QueueHelper.SearchFile(51081);i < layers.Count;i += QueueHelper.SearchFile(51085)) if (layers[i].RegisterConfig(isOverlay)) list.Add(layers[i]);
			return list;
		}
		internal Rectangle QuoteCondition(IEnumerable<SelectionType> isOverlay)
		{
			// Bounds start from lookup seeds and widen over each layer's rectangle. Empty input
			// returns the seeded rectangle.
			int left = QueueHelper.SearchFile(51089);
			int right = QueueHelper.SearchFile(51093);
			int top = QueueHelper.SearchFile(51097);
			int bottom = QueueHelper.SearchFile(51101);
			using (IEnumerator<SelectionType> it = isOverlay.GetEnumerator())
			{
				while (it.MoveNext())
				{
					SelectionType i = it.Current;
					if (i.BuildEmulator < left) left = i.BuildEmulator;
					if (i.SelectFile < top) top = i.SelectFile;
					if (i.BuildEmulator + i.ClearDisk > right) right = i.BuildEmulator + i.ClearDisk;
					if (i.SelectFile + i.RemoveFile > bottom) bottom = i.SelectFile + i.RemoveFile;
				}
			}
			return new Rectangle(left, top, right - left, bottom - top);
		}
		internal void PublishImage(SelectionType isOverlay)
		{
			// Clears the layer's UnregisterTemplate link before dropping it from the list.
			isOverlay.UnregisterTemplate = null;
			layers.Remove(isOverlay);
		}
		internal void HideNode()
		{
			for (int i = QueueHelper.SearchFile(51105);i < layers.Count;i += QueueHelper.SearchFile(51109))
				layers[i].UnregisterTemplate = null;
			layers.Clear();
		}
		private void DeleteIcon(Graphics isOverlay, Rectangle showPages)
		{
			// Each region is converted to pixels, shifted by the pane origin and clipped to the
			// given rectangle. A lookup value decides, from whether the clipped result is empty,
			// if it is filled.
			using (SolidBrush sb = new SolidBrush(activePropStore.LoadVector))
			{
				for (int i = QueueHelper.SearchFile(51113);i < lock_Changes.Count;i += QueueHelper.SearchFile(51121))
				{
					Rectangle r = SaveConfig(lock_Changes[i].ToggleAssistant);
					r.X = r.X + pathCollection;
					r.Y = r.Y + reasonList;
					r.Intersect(showPages);
					if ((r.IsEmpty ? 1 : 0) == QueueHelper.SearchFile(51117)) isOverlay.FillRectangle(sb, r);
				}
			}
		}
		internal bool FormatRegistry(MenuDesigner isOverlay)
		{
			// Replaces any previous highlight with this single region.
			lock_Changes.Clear();
			lock_Changes.Add(isOverlay);
			return QueueHelper.SearchFile(51125) != 0;
		}
		internal void CheckServer(List<MenuDesigner> isOverlay)
		{
			lock_Changes.Clear();
			lock_Changes.AddRange(isOverlay);
		}
		internal void ClearFile() { lock_Changes.Clear(); }

		/// <summary>
		/// Orders panes by their index in the shared NavigateSolution list. A pane missing from
		/// that list has index -1 and sorts first.
		/// </summary>
		internal class ResourceInfo : IComparer<MenuItemEventArgs>
		{
			public int Compare(MenuItemEventArgs x, MenuItemEventArgs y)
			{
				int ix = x.LoadDeployment.NavigateSolution.IndexOf(x);
				int iy = y.LoadDeployment.NavigateSolution.IndexOf(y);
				return (ix - iy);
			}
		}
	}
}
