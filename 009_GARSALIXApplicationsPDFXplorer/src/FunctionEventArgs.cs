using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The page view (CommandDictionary's evmeLixControl): shows one page item (MenuItemEventArgs) for each
	/// document of its ConnectionToken, laid out by ChangeDomain, with the tile cache ContextTable and the
	/// tool mode (FileResolver) chosen by PublishResource. Written from its callers: CommandDictionary,
	/// ConnectionToken, DeploymentAttribute, MenuItemEventArgs, DatabaseList, ContextTable, the tools.
	/// </summary>
	public class FunctionEventArgs : UserControl
	{
		private static int lastId;
		private readonly int viewId = Interlocked.Increment(ref lastId);
		private readonly List<MenuItemEventArgs> pages = new List<MenuItemEventArgs>();
		private readonly ContextTable tiles;
		private readonly SynchronizationContext context;
		private ConnectionToken token;
		private FileResolver mode;
		private XmlFileType tool;
		private int zoom = 100;
		private int documentIndex;
		private readonly Dictionary<int, PageList> frames = new Dictionary<int, PageList>();

		public FunctionEventArgs()
		{
			DoubleBuffered = true;
			AutoScroll = true;
			context = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
			using (Graphics g = CreateGraphics())
				FormatFile = g.DpiX;
			tiles = new ContextTable(this);
		}

		/// <summary>Zoom in percent; a change relays out the pages and raises nameDisposed.</summary>
		internal int ChangeIcon
		{
			get { return zoom; }
			set
			{
				if (zoom == value) return;
				zoom = value;
				mode?.OrderTreeNode(value);
				LayoutPages();
				nameDisposed?.Invoke(this, EventArgs.Empty);
			}
		}

		/// <summary>Screen resolution, the second factor of the page scale.</summary>
		internal double FormatFile { get; set; }

		/// <summary>The token whose documents this view shows; the view joins the token's view list.</summary>
		internal ConnectionToken ReplaceGroup
		{
			get { return token; }
			set
			{
				if (token == value) return;
				token?.IncreaseXmlFile.Remove(this);
				token = value;
				token?.IncreaseXmlFile.Add(this);
				UnregisterSymbol();
			}
		}

		/// <summary>The layout of the pages.</summary>
		internal PackageScope ChangeDomain { get; set; }

		/// <summary>The tool: setting it puts its mode in place.</summary>
		internal XmlFileType PublishResource
		{
			get { return tool; }
			set
			{
				tool = value;
				mode?.Dispose();
				mode = FileResolver.InsertActivity(value, this);
				Invalidate();
			}
		}

		/// <summary>The current tool mode.</summary>
		internal FileResolver SearchXmlFile { get { return mode; } }

		/// <summary>Index of the document shown first; setting it scrolls to its page item.</summary>
		internal int CopyGroup
		{
			get { return documentIndex; }
			set
			{
				documentIndex = value;
				if (value >= 0 && value < pages.Count)
					AutoScrollPosition = new Point(pages[value].BuildEmulator, pages[value].SelectFile);
			}
		}

		// Selection frame styles of the tools.
		internal TextFileEventArgs CloseAssistant { get; set; }
		internal TextFileEventArgs ToggleXmlFile { get; set; }
		internal TextFileEventArgs InsertPath { get; set; }
		internal TextFileEventArgs DisableEmulator { get; set; }
		internal TextFileEventArgs CopyNetwork { get; set; }
		internal TextFileEventArgs AttachDirectory { get; set; }
		internal TextFileEventArgs UnregisterActivator { get; set; }
		internal TextFileEventArgs AllocateCondition { get; set; }
		internal TextFileEventArgs OpenVector { get; set; }
		internal TextFileEventArgs ConnectMethod { get; set; }
		internal TextFileEventArgs ExtractOptions { get; set; }
		internal TextFileEventArgs DeleteProject { get; set; }
		internal TextFileEventArgs LoadGroup { get; set; }
		internal TextFileEventArgs GenerateDatabase { get; set; }
		internal TextFileEventArgs HideWindow { get; set; }
		internal TextFileEventArgs SplitBookmark { get; set; }
		internal TextFileEventArgs Enable { get; set; }
		internal TextFileEventArgs ListPage { get; set; }
		internal TextFileEventArgs DetachPciture { get; set; }

		internal object RemoveToolbar { get; set; }
		internal bool FormatControl { get; set; }
		internal bool SelectDeployment { get; set; }
		/// <summary>Page background colour.</summary>
		internal Color LoadVector { get; set; } = Color.White;
		/// <summary>Tools keep to the page when set.</summary>
		internal bool CloseDisk { get; set; } = true;
		/// <summary>Gap in pixels between pages.</summary>
		internal int ReduceResource { get; set; } = 10;

		/// <summary>Shape of the selection frames: nothing sets it, so it is the one shape PageList builds
		/// (the tools draw ExitTextFile's frame without a null check).</summary>
		internal SolutionTree JoinAction { get; set; } = SolutionTree.Rectangular;

		/// <summary>The selection frame with the given handle markers (built once per marker set).</summary>
		internal PageList ExitTextFile(int markers)
		{
			PageList frame;
			if (!frames.TryGetValue(markers, out frame))
				frames[markers] = frame = PageList.IncreaseForm(JoinAction, markers, 2);
			return frame;
		}

		/// <summary>Pixels per inch of a page at the current zoom (the resolution of its tiles).</summary>
		internal double IncreaseDialog { get { return zoom / 100.0 * FormatFile; } }

		internal int DetachPlugin { get { return viewId; } }
		internal Size ShowAction { get { return ClientSize; } }
		internal SynchronizationContext QuoteMenuItem { get { return context; } }
		internal ContextTable AttachDomain { get { return tiles; } }
		internal List<MenuItemEventArgs> NavigateSolution { get { return pages; } }
		internal List<MenuItemEventArgs> CheckEditor { get { return pages; } }

		public event EventHandler<EventArgs> nameDisposed;
		public event EventHandler<OutlineSite> versionDisposed;
		public event EventHandler<AddinManager> userDataCount;
		internal event EventHandler<QueueProvider> BeforeCopyAdd, AfterCopyAdd;
		internal event EventHandler<EditorSerializer> BeforeItemAdd, AfterItemAdd;
		internal event EventHandler<Dialog> ItemMoved;
		internal event EventHandler<DatabaseAttribute> ItemResized;
		internal event EventHandler<BookmarkToken> ItemSelected, ItemUnselected, ItemShown;
		internal event EventHandler<PcitureLayout> TextDragged, TextSelected;

		/// <summary>A handler may cancel an add only when one listens.</summary>
		internal bool ExitPackage { get { return BeforeItemAdd != null; } }
		internal bool CopyCommand { get { return AfterItemAdd != null; } }

		internal void NavigateProcess(QueueProvider e) { BeforeCopyAdd?.Invoke(this, e); }
		internal void CleanGroup(QueueProvider e) { AfterCopyAdd?.Invoke(this, e); }
		internal void UnregisterEditor(EditorSerializer e) { BeforeItemAdd?.Invoke(this, e); }
		internal void RemovePage(EditorSerializer e) { AfterItemAdd?.Invoke(this, e); }
		internal void HideClient(Dialog e) { ItemMoved?.Invoke(this, e); }
		internal void OrderStub(DatabaseAttribute e) { ItemResized?.Invoke(this, e); }
		internal void PublishMethod(BookmarkToken e) { ItemSelected?.Invoke(this, e); }
		internal void UnregisterMenu(BookmarkToken e) { ItemUnselected?.Invoke(this, e); }
		internal void ShowWindow(BookmarkToken e) { ItemShown?.Invoke(this, e); }
		internal void DisconnectPciture(PcitureLayout e) { TextDragged?.Invoke(this, e); }
		internal void SortBitmap(PcitureLayout e) { TextSelected?.Invoke(this, e); }
		/// <summary>The measuring tool (SymbolSerializer) reports its region the same two ways.</summary>
		internal event EventHandler<XmlFileSettings> MeasureDragged, MeasureSelected;
		internal void DisconnectPciture(XmlFileSettings e) { MeasureDragged?.Invoke(this, e); }
		internal void SortBitmap(XmlFileSettings e) { MeasureSelected?.Invoke(this, e); }

		/// <summary>The token's documents changed: one page item each.</summary>
		internal void UnregisterSymbol()
		{
			pages.Clear();
			if (token != null)
				foreach (StubContext document in token.OpenNetwork)
					pages.Add(new MenuItemEventArgs(document, this));
			LayoutPages();
		}

		/// <summary>The token was emptied.</summary>
		internal void ReduceTemplate()
		{
			pages.Clear();
			LayoutPages();
		}

		/// <summary>Another view changed the data of a document: repaint.</summary>
		internal void FreeConnection(PartitionInfo change) { Invalidate(); }

		/// <summary>Page item at index changed.</summary>
		internal void ResolveAddin(int index)
		{
			if (index >= 0 && index < pages.Count) Invalidate();
		}

		/// <summary>Called from the tile worker when its queue runs empty.</summary>
		internal void UnregisterComponent() { context.Post(delegate { Invalidate(); }, null); }

		/// <summary>Pans by the given distance.</summary>
		internal void AllocateComponent(int dx, int dy)
		{
			AutoScrollPosition = new Point(-AutoScrollPosition.X - dx, -AutoScrollPosition.Y - dy);
		}

		/// <summary>Shows the document of the given entry, scrolled to the given area of its page.</summary>
		internal void ListConnection(StubContext document, IconCollection area)
		{
			int i = token == null ? -1 : token.OpenNetwork.IndexOf(document);
			if (i < 0 || i >= pages.Count) return;
			Rectangle r = pages[i].SaveConfig(area);
			AutoScrollPosition = new Point(pages[i].BuildEmulator + r.Left, pages[i].SelectFile + r.Top);
		}

		/// <summary>Draws the page items that meet the area (content coordinates).</summary>
		internal void FindBitmap(Graphics g, Rectangle area, bool selectedOnly, SelectionType selected)
		{
			using (SolidBrush back = new SolidBrush(BackColor))
				g.FillRectangle(back, area);
			foreach (MenuItemEventArgs page in pages)
				page.DisposeDockingPane(g, area, selectedOnly, selected);
		}

		private void LayoutPages()
		{
			if (ChangeDomain != null && pages.Count > 0)
			{
				foreach (MenuItemEventArgs page in pages) page.ToggleMenu();
				MenuTree size = ChangeDomain.BuildFile(pages, 0, ReduceResource, ReduceResource);
				ChangeDomain.DeployEditor(pages, 0, 0);
				AutoScrollMinSize = new Size(size.Width, size.Height);
			}
			else AutoScrollMinSize = Size.Empty;
			Invalidate();
		}

		private MenuItemEventArgs PageAt(Point p)
		{
			foreach (MenuItemEventArgs page in pages)
				if (new Rectangle(page.BuildEmulator, page.SelectFile, page.TestCondition, page.SearchNode).Contains(p)) return page;
			return null;
		}

		private Point ToContent(Point p) { return new Point(p.X - AutoScrollPosition.X, p.Y - AutoScrollPosition.Y); }

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
			Rectangle area = e.ClipRectangle;
			area.Offset(-AutoScrollPosition.X, -AutoScrollPosition.Y);
			FindBitmap(e.Graphics, area, false, null);
			mode?.TestCondition(e.Graphics);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			Point p = ToContent(e.Location);
			if (mode != null && !mode.JoinTextFile(p, e.Button)) mode.FindDialog(PageAt(p), p, e.Button);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Point p = ToContent(e.Location);
			mode?.CheckDeployment(PageAt(p), p, e.Button);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Point p = ToContent(e.Location);
			mode?.ChangeResource(PageAt(p), p, e.Button);
			if (e.Button == MouseButtons.Right) mode?.DisposeDockingPane(PageAt(p), p, e.Button);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			Point p = ToContent(e.Location);
			mode?.ConnectAction(PageAt(p), p, e.Button);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (mode == null || !mode.QuoteAssembly(e)) base.OnKeyDown(e);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				mode?.Dispose();
				tiles.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
