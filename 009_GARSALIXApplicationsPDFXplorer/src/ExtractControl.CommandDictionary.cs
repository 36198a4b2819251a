/*
 * Hosts a toolbar, a hidden dock panel that contains fileService, and the docked evmeLixControl.
 * Assigning UncheckDevice stores a document and calls ResetDocumentView, which drops any built
 * layout, bumps layoutGeneration, hides the panel and reloads connectionToken4TOCControl with the
 * document. The search button builds a BuilderLayout on a thread-pool task. Back on the UI thread,
 * it hands that layout to fileService and shows the panel, unless a reset happened in between. The
 * log-level combo and evmeLixControl.ChangeIcon are kept in sync in both directions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Svg;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using ImageCollection = DevExpress.Utils.ImageCollection;


namespace GARSALIX.Applications.PDFXplorer
{
	public partial class CommandDictionary : DevExpress.XtraEditors.XtraUserControl {
		
		private Rectangle lastBounds;

		/// <summary>
		/// Set through FindDialog and cleared by every reset; while null, mouse moves produce no
		/// hints.
		/// </summary>
		private ProjectManager hintProvider;
		private FileLayout document;
		/// <summary>
		/// Cached layout for the current document; null means the next search must build one.
		/// </summary>
		private BuilderLayout builtLayout;
		/// <summary>
		/// Incremented on each reset; a background build compares it with the value it captured at
		/// start to tell whether its result is still current.
		/// </summary>
		private int layoutGeneration;
		private PartitionCollection partitions;
		private IContainer components;
		private BarManager barManager;
		private Bar ToolBar;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
		private SharedImageCollection sharedImageCollection;
		private DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel dockPanel2;
		private ControlContainer dockPanel2_Container;
		private DevExpress.Utils.ImageCollection imageCollection1;
		private ToolTipController toolTipController1;
		private TreeListColumn treeListColumn1;
		private BarButtonItem contextButtonItem;
		private PopupMenu contextPopupMenu;
		private TreeListColumn treeListColumn2;
		private TreeListColumn treeListColumn3;
		private BarButtonItem searchButtonItem;
		private BarButtonItem showPanelButtonItem;
		private BarButtonItem menuButtonItem2;
		private BarButtonItem menuButtonItem3;
		private PopupMenu dropDownPopupMenu;
		private BarButtonItem dropDownButtonItem;
		private FileService fileService;
		private BarButtonItem exportAsImage;
		private BarButtonItem saveButtonItem;
		private SaveFileDialog saveFileDialog;
		private FunctionEventArgs evmeLixControl;
		private ConnectionToken connectionToken4TOCControl;
		private BarEditItem logMessageLevelEditItem;
		private RepositoryItemComboBox logMessageLevelRepositoryItem;

		[DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
		private static extern int GetSystemMetrics(int index);
		          
        public CommandDictionary() {
            components = null;
            InitializeComponent();
            // The style flags and their on/off value come from QueueHelper lookups; UpdateStyles
            // applies them to the already created control.
            SetStyle((ControlStyles)QueueHelper.SearchFile(2671423), QueueHelper.SearchFile(2671427) != 0);
            UpdateStyles();
            evmeLixControl.SelectDeployment = QueueHelper.SearchFile(2671431) != 0;
            builtLayout = null;
            lastBounds = default(Rectangle);
            // Must follow InitializeComponent, which is where fileService is created.
            fileService.SortEmulator(this);
        }
		
		/// <summary>
		/// The setter resets the view on every assignment, including reassigning the same document.
		/// </summary>
		internal FileLayout UncheckDevice {
			get { return document; }
			set {
				document = value;
				ResetDocumentView();
			}
		}

		/// <summary>
		/// Forwards e.ResolvePane to fileService only when e.JoinStub matches the looked-up value;
		/// other kinds are ignored.
		/// </summary>
		private void evmeLixControl_userDataCount(Object sender, AddinManager e) {
			if ((int)e.JoinStub == QueueHelper.SearchFile(2670439)) {
                fileService.PublishReference(e.ResolvePane);
			}
		}

		private void evmeLixControl_versionDisposed(Object sender, OutlineSite e)
		{
			if ((int)e.LoadOutline == QueueHelper.SearchFile(2670443)) {
                fileService.PublishReference(e.DeleteDomain);
			}
		}

		/// <summary>
		/// Parses the combo text after trimming the trailing suffix, then writes the result to
		/// evmeLixControl.ChangeIcon. A failed parse, or a number below the looked-up minimum, may
		/// be replaced by a looked-up default.
		/// </summary>
		private void logMessageLevelEditItem_EditValueChanged(object sender, EventArgs e)
		{
			var text = logMessageLevelEditItem.EditValue.ToString();
            if (text.EndsWith(LineManager.ExtractControl(419761)))
			{
				text = text.Substring(QueueHelper.SearchFile(2670447), text.Length - QueueHelper.SearchFile(2670451));
			}

			bool flag = int.TryParse(text, (NumberStyles)QueueHelper.SearchFile(2670455), CultureInfo.InvariantCulture, out var num);
            if (!flag ? QueueHelper.SearchFile(2670463) != 0 : num < QueueHelper.SearchFile(2670459))
            {
                num = QueueHelper.SearchFile(2670467);
            }
            evmeLixControl.ChangeIcon = num;
			// Depending on the parse outcome, the combo is rewritten in the canonical "number plus
			// suffix" form, the same form this handler parses.
			if ((flag ? 1 : 0) == QueueHelper.SearchFile(2670471))
            {
				logMessageLevelEditItem.EditValue = num.ToString(CultureInfo.InvariantCulture) + LineManager.ExtractControl(419761);
			}
		}

		/// <summary>
		/// Mirrors ChangeIcon back into the combo, in the same suffixed form the EditValueChanged
		/// handler expects.
		/// </summary>
		private void evmeLixControl_nameDisposed(object sender, EventArgs e)
		{
			logMessageLevelEditItem.EditValue = evmeLixControl.ChangeIcon.ToString(LineManager.ExtractControl(1305), CultureInfo.InvariantCulture) + LineManager.ExtractControl(419761);
		}

		private void OnViewMouseMove(object sender, MouseEventArgs e)
		{
			if (hintProvider != null) {
				// A null message means nothing to show at this point, so any visible hint is
				// hidden.
				string message = hintProvider.RebuildToolbar(e.Location, Point.Empty, document);
				if (message != null) {
                    toolTipController1.ShowHint(message);
				} else {
                    toolTipController1.HideHint();
				}
			}
		}

		private void searchButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The wait form is shown only when a layout must be built; with a cached layout, the
			// continuation just reapplies it.
			bool closeWaitForm = QueueHelper.SearchFile(2670475) != 0;
			if (builtLayout == null) {
				PackageContext.ExtractControl.messageLength.ShowWaitForm();
				PackageContext.ExtractControl.messageLength.SetWaitFormDescription(LineManager.ExtractControl(672209));
				closeWaitForm = QueueHelper.SearchFile(2670479) != 0;
			}

			TaskScheduler taskScheduler = TaskScheduler.FromCurrentSynchronizationContext();
			// These fields are snapshotted so the background task never reads fields the UI thread
			// may change. For example, if generation 3 is captured and a new document raises it to
			// 4 before the task ends, the continuation discards the layout but still closes the
			// wait form.
			int generation = layoutGeneration;
			FileLayout buildDocument = document;
			BuilderLayout layout = builtLayout;
			// The task body runs on a thread-pool thread; only layout building belongs here,
			// because every control access must wait for the continuation.
			Task task = new Task(() =>
			{
				if (layout == null)
				{
					layout = BuildLayout(buildDocument);
				}
			});
			// The continuation runs on the UI scheduler captured above, so it may touch
			// fileService and dockPanel2; it runs even if the layout build throws, so the wait form is
			// still closed.
			task.ContinueWith(t =>
			{
				// A reset since the click means this layout belongs to an old document, so it is
				// dropped.
				if (generation == layoutGeneration)
				{
					builtLayout = layout;
					fileService.FormatTextFile = document;
					fileService.DisableOutline = builtLayout;
					dockPanel2.Show();
				}
				if (closeWaitForm)
				{
					PackageContext.ExtractControl.messageLength.CloseWaitForm();
				}
			}, taskScheduler);
			task.Start();
		}

		private void exportAsImage_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Acts only when OpenNetwork holds more entries than the looked-up threshold.
			if (connectionToken4TOCControl.OpenNetwork.Count > QueueHelper.SearchFile(2670483))
			{
				connectionToken4TOCControl.OpenNetwork[QueueHelper.SearchFile(2670487)].AttachView();
			}
		}

		private void contextButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		private void showPanelButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
			dockPanel2.Show();
		}

		private void menuButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		private void menuButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		private void saveButtonItem_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

        private void dockPanel2_ClosedPanel(object sender, DockPanelEventArgs e)
		{
		}

		/// <summary>
		/// builtLayout is cleared and pushed to fileService before anything else, so the panel
		/// never shows a layout for the previous document. The generation bump invalidates any
		/// build still in flight.
		/// </summary>
		private void ResetDocumentView()
		{
            builtLayout = null;
            layoutGeneration++;
            fileService.DisableOutline = builtLayout;
			dockPanel2.Visibility = (DockVisibility)QueueHelper.SearchFile(2670491);
			hintProvider = null;
			if (connectionToken4TOCControl.ToggleBitmap != null)
			{
				connectionToken4TOCControl.ToggleBitmap.ExitTemplate.Clear();
			}

			connectionToken4TOCControl.AttachView();
			// With no document, the table-of-contents control is left empty after AttachView.
			if (document != null)
			{
				ClientSerializer serializer = new ClientSerializer();
				serializer.ExitTemplate.Add(document);
				connectionToken4TOCControl.ListActivity(serializer);
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread from searchButtonItem_ItemClick, so it must not touch any
		/// control.
		/// </summary>
		private BuilderLayout BuildLayout(FileLayout document)
		{
			ImageLayout imageCore = new ImageLayout(document);
            return imageCore.DeleteDomain(QueueHelper.SearchFile(2670495) != 0, QueueHelper.SearchFile(2670499) != 0);
		}

		internal void JoinTextFile(IconCollection requiredBitmaps)
		{
			// Assumes OpenNetwork already has an entry at the looked-up index.
			evmeLixControl.ListConnection(connectionToken4TOCControl.OpenNetwork[QueueHelper.SearchFile(2670503)], requiredBitmaps);
		}

		/// <summary>
		/// ResetDocumentView clears this provider, so it has to be supplied again after every
		/// document change.
		/// </summary>
		internal void FindDialog(ProjectManager browserFrame)
		{
			hintProvider = browserFrame;
		}

		/// <summary>
		/// ReplaceGroup is connectionToken4TOCControl, as set in InitializeComponent. It is
		/// detached before evmeLixControl and then the token control are disposed.
		/// </summary>
		internal void CheckDeployment()
		{
			evmeLixControl.ReplaceGroup.AttachView();
			evmeLixControl.Dispose();
			connectionToken4TOCControl.Dispose();
		}

		protected override void Dispose(bool disposing)
		{
			// components owns the bar manager, dock manager, popups, image collections, tooltip
			// controller and connectionToken4TOCControl, all of which were created with it.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates every child and configures it between BeginInit/EndInit and
		/// SuspendLayout/ResumeLayout pairs, so settings are applied together. It registers
		/// dockPanel2 as hidden with fileService inside it and wires all event handlers. The
		/// constructor calls it before touching any field.
		/// </summary>
		private void InitializeComponent()
		{	
			components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CommandDictionary));
			TextFileEventArgs textFile = new TextFileEventArgs();
			TextFileEventArgs textFile2 = new TextFileEventArgs();
			TextFileEventArgs textFile3 = new TextFileEventArgs();
			TextFileEventArgs textFile4 = new TextFileEventArgs();
			TextFileEventArgs textFile5 = new TextFileEventArgs();
			TextFileEventArgs textFile6 = new TextFileEventArgs();
			TextFileEventArgs textFile7 = new TextFileEventArgs();
			TextFileEventArgs textFile8 = new TextFileEventArgs();
			TextFileEventArgs textFile9 = new TextFileEventArgs();
			TextFileEventArgs textFile10 = new TextFileEventArgs();
			TextFileEventArgs textFile11 = new TextFileEventArgs();
			TextFileEventArgs textFile12 = new TextFileEventArgs();
			TextFileEventArgs textFile13 = new TextFileEventArgs();
			TextFileEventArgs textFile14 = new TextFileEventArgs();
			TextFileEventArgs textFile15 = new TextFileEventArgs();
			TextFileEventArgs textFile16 = new TextFileEventArgs();
			TextFileEventArgs textFile17 = new TextFileEventArgs();
			ActionDictionary enable = new ActionDictionary();
			TextFileEventArgs textFile18 = new TextFileEventArgs();
            TextFileEventArgs textFile19 = new TextFileEventArgs();
			barManager = new BarManager(components);
			ToolBar = new Bar();
			saveButtonItem = new BarButtonItem();
			exportAsImage = new BarButtonItem();
			searchButtonItem = new BarButtonItem();
			dropDownButtonItem = new BarButtonItem();
			dropDownPopupMenu = new PopupMenu(components);
			showPanelButtonItem = new BarButtonItem();
			menuButtonItem2 = new BarButtonItem();
			menuButtonItem3 = new BarButtonItem();
			logMessageLevelEditItem = new BarEditItem();
			logMessageLevelRepositoryItem = new RepositoryItemComboBox();
			barDockControlTop = new BarDockControl();
			barDockControlBottom = new BarDockControl();
			barDockControlLeft = new BarDockControl();
			barDockControlRight = new BarDockControl();
			dockManager = new DockManager(components);
			dockPanel2 = new DevExpress.XtraBars.Docking.DockPanel();
			dockPanel2_Container = new ControlContainer();
			fileService = new FileService();
			sharedImageCollection = new SharedImageCollection(components);
			contextButtonItem = new BarButtonItem();
			repositoryItemPopupContainerEdit1 = new RepositoryItemPopupContainerEdit();
			treeListColumn1 = new TreeListColumn();
			imageCollection1 = new DevExpress.Utils.ImageCollection(components);
			treeListColumn2 = new TreeListColumn();
			treeListColumn3 = new TreeListColumn();
			toolTipController1 = new ToolTipController(components);
			contextPopupMenu = new PopupMenu(components);
			saveFileDialog = new SaveFileDialog();
			connectionToken4TOCControl = new ConnectionToken(components);
            evmeLixControl = new FunctionEventArgs();
			((ISupportInitialize)barManager).BeginInit();
			((ISupportInitialize)dropDownPopupMenu).BeginInit();
			((ISupportInitialize)logMessageLevelRepositoryItem).BeginInit();
			((ISupportInitialize)dockManager).BeginInit();
			dockPanel2.SuspendLayout();
			dockPanel2_Container.SuspendLayout();
			((ISupportInitialize)sharedImageCollection).BeginInit();
			((ISupportInitialize)sharedImageCollection.ImageSource).BeginInit();
            ((ISupportInitialize)repositoryItemPopupContainerEdit1).BeginInit();
			((ISupportInitialize)imageCollection1).BeginInit();
			((ISupportInitialize)contextPopupMenu).BeginInit();
			SuspendLayout();
            barManager.AllowCustomization = QueueHelper.SearchFile(2670507) != 0;
            barManager.AllowMoveBarOnToolbar = QueueHelper.SearchFile(2670511) != 0;
            barManager.AllowQuickCustomization = QueueHelper.SearchFile(2670515) != 0;
            barManager.Bars.AddRange(new Bar[]
			{
                ToolBar
			});
			barManager.DockControls.Add(barDockControlTop);
			barManager.DockControls.Add(barDockControlBottom);
			barManager.DockControls.Add(barDockControlLeft);
			barManager.DockControls.Add(barDockControlRight);
			barManager.DockManager = dockManager;
			barManager.Form = this;
			barManager.Images = sharedImageCollection;
            barManager.Items.AddRange(new BarItem[]
			{
				contextButtonItem,
				searchButtonItem,
				showPanelButtonItem,
				menuButtonItem2,
				menuButtonItem3,
				dropDownButtonItem,
				exportAsImage,
				saveButtonItem,
				logMessageLevelEditItem
			});
			barManager.MaxItemId = QueueHelper.SearchFile(2670567);
            barManager.RepositoryItems.AddRange(new RepositoryItem[]
			{
                repositoryItemPopupContainerEdit1,
                logMessageLevelRepositoryItem
			});
            ToolBar.BarName = LineManager.ExtractControl(658968);
            ToolBar.DockCol = QueueHelper.SearchFile(2670583);
            ToolBar.DockRow = QueueHelper.SearchFile(2670587);
            ToolBar.DockStyle = (BarDockStyle)QueueHelper.SearchFile(2670591);
            ToolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
                new LinkPersistInfo(saveButtonItem),
				new LinkPersistInfo(exportAsImage),
				new LinkPersistInfo(searchButtonItem),
				new LinkPersistInfo(dropDownButtonItem),
				new LinkPersistInfo(logMessageLevelEditItem)
			});
            ToolBar.OptionsBar.AllowQuickCustomization = QueueHelper.SearchFile(2670619) != 0;
            ToolBar.OptionsBar.DisableClose = QueueHelper.SearchFile(2670623) != 0;
            ToolBar.OptionsBar.DisableCustomization = QueueHelper.SearchFile(2670627) != 0;
            ToolBar.Text = LineManager.ExtractControl(658968);
            saveButtonItem.Caption = LineManager.ExtractControl(672264);
            saveButtonItem.Id = QueueHelper.SearchFile(2670631);
            saveButtonItem.ImageOptions.SvgImage = FileSite.Save;
            saveButtonItem.Name = LineManager.ExtractControl(672295);
			saveButtonItem.ItemClick += new ItemClickEventHandler(saveButtonItem_ItemClick);
            exportAsImage.Caption = LineManager.ExtractControl(672328);
            exportAsImage.Id = QueueHelper.SearchFile(2670635);
            exportAsImage.ImageOptions.SvgImage = (SvgImage)resources.GetObject(LineManager.ExtractControl(672343));
            exportAsImage.Name = LineManager.ExtractControl(672416);
			exportAsImage.ItemClick += new ItemClickEventHandler(exportAsImage_ItemClick);
            searchButtonItem.Caption = LineManager.ExtractControl(672445);
            searchButtonItem.Id = QueueHelper.SearchFile(2670639);
            searchButtonItem.ImageOptions.ImageIndex = QueueHelper.SearchFile(2670643);
            searchButtonItem.Name = LineManager.ExtractControl(672470);
			searchButtonItem.ItemClick += new ItemClickEventHandler(searchButtonItem_ItemClick);
			dropDownButtonItem.ButtonStyle = (BarButtonStyle)QueueHelper.SearchFile(2670647);
            dropDownButtonItem.Caption = LineManager.ExtractControl(672513);
			dropDownButtonItem.DropDownControl = dropDownPopupMenu;
            dropDownButtonItem.Id = QueueHelper.SearchFile(2670651);
            dropDownButtonItem.ImageOptions.SvgImage = (SvgImage)resources.GetObject(LineManager.ExtractControl(672538));
            dropDownButtonItem.Name = LineManager.ExtractControl(672615);
			dropDownButtonItem.Visibility = (BarItemVisibility)QueueHelper.SearchFile(2670655);
            dropDownPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
                new LinkPersistInfo(showPanelButtonItem),
				new LinkPersistInfo(menuButtonItem2),
				new LinkPersistInfo(menuButtonItem3)
			});
            dropDownPopupMenu.Manager = barManager;
            dropDownPopupMenu.Name = LineManager.ExtractControl(672648);
            showPanelButtonItem.Caption = LineManager.ExtractControl(668929);
            showPanelButtonItem.Id = QueueHelper.SearchFile(2670675);
            showPanelButtonItem.Name = LineManager.ExtractControl(672677);
			showPanelButtonItem.ItemClick += new ItemClickEventHandler(showPanelButtonItem_ItemClick);
            menuButtonItem2.Caption = LineManager.ExtractControl(668994);
            menuButtonItem2.Id = QueueHelper.SearchFile(2670679);
            menuButtonItem2.Name = LineManager.ExtractControl(672724);
			menuButtonItem2.ItemClick += new ItemClickEventHandler(menuButtonItem2_ItemClick);
            menuButtonItem3.Caption = LineManager.ExtractControl(672781);
            menuButtonItem3.Id = QueueHelper.SearchFile(2670683);
            menuButtonItem3.Name = LineManager.ExtractControl(672824);
			menuButtonItem3.ItemClick += new ItemClickEventHandler(menuButtonItem3_ItemClick);
            logMessageLevelEditItem.Edit = logMessageLevelRepositoryItem;
            logMessageLevelEditItem.EditValue = LineManager.ExtractControl(672885);
            logMessageLevelEditItem.EditWidth = QueueHelper.SearchFile(2670687);
			logMessageLevelEditItem.Id = QueueHelper.SearchFile(2670691);
            logMessageLevelEditItem.Name = LineManager.ExtractControl(672894);
			logMessageLevelEditItem.EditValueChanged += logMessageLevelEditItem_EditValueChanged;
            logMessageLevelRepositoryItem.AutoHeight = QueueHelper.SearchFile(2670695) != 0;
            logMessageLevelRepositoryItem.Buttons.AddRange(new EditorButton[]
			{
                new EditorButton((ButtonPredefines)QueueHelper.SearchFile(2670707))
			});
			logMessageLevelRepositoryItem.Items.AddRange(new object[]
			{
				LineManager.ExtractControl(672909),
				LineManager.ExtractControl(672916),
				LineManager.ExtractControl(672923),
				LineManager.ExtractControl(672885),
				LineManager.ExtractControl(672930),
				LineManager.ExtractControl(672939),
				LineManager.ExtractControl(672948),
				LineManager.ExtractControl(672957),
				LineManager.ExtractControl(672966),
				LineManager.ExtractControl(672975),
				LineManager.ExtractControl(672984),
				LineManager.ExtractControl(672993),
				LineManager.ExtractControl(673002),
				LineManager.ExtractControl(673011),
				LineManager.ExtractControl(673020),
				LineManager.ExtractControl(673029),
				LineManager.ExtractControl(673040),
				LineManager.ExtractControl(673051),
				LineManager.ExtractControl(673062),
				LineManager.ExtractControl(673073),
				LineManager.ExtractControl(673084),
				LineManager.ExtractControl(673095),
				LineManager.ExtractControl(673106)
			});
            logMessageLevelRepositoryItem.Name = LineManager.ExtractControl(673117);
            barDockControlTop.CausesValidation = QueueHelper.SearchFile(2670807) != 0;
            barDockControlTop.Dock = (DockStyle)QueueHelper.SearchFile(2670811);
            barDockControlTop.Location = new Point(QueueHelper.SearchFile(2670815), QueueHelper.SearchFile(2670819));
			barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new Size(QueueHelper.SearchFile(2670823), QueueHelper.SearchFile(2670827));
            barDockControlBottom.CausesValidation = QueueHelper.SearchFile(2670831) != 0;
            barDockControlBottom.Dock = (DockStyle)QueueHelper.SearchFile(2670835);
            barDockControlBottom.Location = new Point(QueueHelper.SearchFile(2670839), QueueHelper.SearchFile(2670843));
			barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new Size(QueueHelper.SearchFile(2670847), QueueHelper.SearchFile(2670851));
            barDockControlLeft.CausesValidation = QueueHelper.SearchFile(2670855) != 0;
            barDockControlLeft.Dock = (DockStyle)QueueHelper.SearchFile(2670859);
            barDockControlLeft.Location = new Point(QueueHelper.SearchFile(2670863), QueueHelper.SearchFile(2670867));
			barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new Size(QueueHelper.SearchFile(2670871), QueueHelper.SearchFile(2670875));
            barDockControlRight.CausesValidation = QueueHelper.SearchFile(2670879) != 0;
            barDockControlRight.Dock = (DockStyle)QueueHelper.SearchFile(2670883);
            barDockControlRight.Location = new Point(QueueHelper.SearchFile(2670887), QueueHelper.SearchFile(2670891));
			barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new Size(QueueHelper.SearchFile(2670895), QueueHelper.SearchFile(2670899));
            dockManager.Form = this;
            dockManager.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[]
			{
                dockPanel2
			});
            dockManager.Images = sharedImageCollection;
            dockManager.MenuManager = barManager;
            dockManager.TopZIndexControls.AddRange(new string[]
			{
                LineManager.ExtractControl(660925),
				LineManager.ExtractControl(660994),
				LineManager.ExtractControl(661083),
				LineManager.ExtractControl(673164),
				LineManager.ExtractControl(673225),
				LineManager.ExtractControl(661144),
				LineManager.ExtractControl(661229),
				LineManager.ExtractControl(673290),
				LineManager.ExtractControl(673391)
			});
            dockPanel2.Controls.Add(dockPanel2_Container);
            dockPanel2.Dock = (DockingStyle)QueueHelper.SearchFile(2670951);
            dockPanel2.ID = new Guid(LineManager.ExtractControl(673476));
            dockPanel2.ImageOptions.ImageIndex = QueueHelper.SearchFile(2670955);
            dockPanel2.Location = new Point(QueueHelper.SearchFile(2670959), QueueHelper.SearchFile(2670963));
			dockPanel2.Margin = new Padding(QueueHelper.SearchFile(2670967));
            dockPanel2.Name = LineManager.ExtractControl(673549);
			dockPanel2.Options.ShowMaximizeButton = QueueHelper.SearchFile(2670971) != 0;
            dockPanel2.OriginalSize = new Size(QueueHelper.SearchFile(2670975), QueueHelper.SearchFile(2670979));
			dockPanel2.SavedDock = (DockingStyle)QueueHelper.SearchFile(2670983);
            dockPanel2.SavedIndex = QueueHelper.SearchFile(2670987);
            dockPanel2.Size = new Size(QueueHelper.SearchFile(2670991), QueueHelper.SearchFile(2670995));
            dockPanel2.Text = LineManager.ExtractControl(668929);
            dockPanel2.Visibility = (DockVisibility)QueueHelper.SearchFile(2670999);
			dockPanel2.ClosedPanel += dockPanel2_ClosedPanel;
            dockPanel2_Container.Controls.Add(fileService);
            dockPanel2_Container.Location = new Point(QueueHelper.SearchFile(2671003), QueueHelper.SearchFile(2671007));
            dockPanel2_Container.Margin = new Padding(QueueHelper.SearchFile(2671011));
            dockPanel2_Container.Name = LineManager.ExtractControl(661526);
            dockPanel2_Container.Size = new Size(QueueHelper.SearchFile(2671015), QueueHelper.SearchFile(2671019));
            dockPanel2_Container.TabIndex = QueueHelper.SearchFile(2671023);
            fileService.Dock = (DockStyle)QueueHelper.SearchFile(2671027);
            fileService.Location = new Point(QueueHelper.SearchFile(2671031), QueueHelper.SearchFile(2671035));
            fileService.Name = LineManager.ExtractControl(673576);
            fileService.Size = new Size(QueueHelper.SearchFile(2671039), QueueHelper.SearchFile(2671043));
            fileService.TabIndex = QueueHelper.SearchFile(2671047);
            sharedImageCollection.ImageSource.ImageStream = (ImageCollectionStreamer)resources.GetObject(LineManager.ExtractControl(659621));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671051), LineManager.ExtractControl(659698));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671055), LineManager.ExtractControl(669297));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671059), LineManager.ExtractControl(659742));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671063), LineManager.ExtractControl(659773));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671067), LineManager.ExtractControl(659802));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671071), LineManager.ExtractControl(659843));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671075), LineManager.ExtractControl(659898));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671079), LineManager.ExtractControl(659927));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671083), LineManager.ExtractControl(659960));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671087), LineManager.ExtractControl(659993));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671091), LineManager.ExtractControl(660032));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671095), LineManager.ExtractControl(660051));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671099), LineManager.ExtractControl(660100));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671103), LineManager.ExtractControl(660169));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671107), LineManager.ExtractControl(660210));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671111), LineManager.ExtractControl(660233));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671115), LineManager.ExtractControl(660266));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671119), LineManager.ExtractControl(660303));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671123), LineManager.ExtractControl(660350));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671127), LineManager.ExtractControl(660395));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671131), LineManager.ExtractControl(669318));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671135), LineManager.ExtractControl(669377));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671139), LineManager.ExtractControl(660440));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671143), LineManager.ExtractControl(660479));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671147), LineManager.ExtractControl(660506));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671151), LineManager.ExtractControl(660531));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671155), LineManager.ExtractControl(660584));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671159), LineManager.ExtractControl(660625));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671163), LineManager.ExtractControl(660650));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671167), LineManager.ExtractControl(660705));
            sharedImageCollection.ImageSource.Images.SetKeyName(QueueHelper.SearchFile(2671171), LineManager.ExtractControl(660736));
            sharedImageCollection.ParentControl = this;
            contextButtonItem.Caption = LineManager.ExtractControl(673609);
            contextButtonItem.Id = QueueHelper.SearchFile(2671175);
			contextButtonItem.Name = LineManager.ExtractControl(673652);
			contextButtonItem.ItemClick += new ItemClickEventHandler(contextButtonItem_ItemClick);
            repositoryItemPopupContainerEdit1.AutoHeight = QueueHelper.SearchFile(2671179) != 0;
            repositoryItemPopupContainerEdit1.Buttons.AddRange(new EditorButton[]
			{
                new EditorButton((ButtonPredefines)QueueHelper.SearchFile(2671191))
			});
            repositoryItemPopupContainerEdit1.Name = LineManager.ExtractControl(673695);
            treeListColumn1.Caption = LineManager.ExtractControl(673762);
            treeListColumn1.FieldName = LineManager.ExtractControl(668954);
            treeListColumn1.MinWidth = QueueHelper.SearchFile(2671195);
            treeListColumn1.Name = LineManager.ExtractControl(661790);
            treeListColumn1.OptionsColumn.AllowEdit = QueueHelper.SearchFile(2671199) != 0;
            treeListColumn1.OptionsColumn.AllowMove = QueueHelper.SearchFile(2671203) != 0;
            treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = QueueHelper.SearchFile(2671207) != 0;
            treeListColumn1.OptionsColumn.AllowSort = QueueHelper.SearchFile(2671211) != 0;
            treeListColumn1.OptionsColumn.FixedWidth = QueueHelper.SearchFile(2671215) != 0;
            treeListColumn1.OptionsColumn.ReadOnly = QueueHelper.SearchFile(2671219) != 0;
            treeListColumn1.OptionsColumn.ShowInCustomizationForm = QueueHelper.SearchFile(2671223) != 0;
            treeListColumn1.Visible = QueueHelper.SearchFile(2671227) != 0;
            treeListColumn1.VisibleIndex = QueueHelper.SearchFile(2671231);
            treeListColumn1.Width = QueueHelper.SearchFile(2671235);
            imageCollection1.ImageStream = (ImageCollectionStreamer)resources.GetObject(LineManager.ExtractControl(673785));
            imageCollection1.Images.SetKeyName(QueueHelper.SearchFile(2671239), LineManager.ExtractControl(660303));
            imageCollection1.Images.SetKeyName(QueueHelper.SearchFile(2671243), LineManager.ExtractControl(660350));
            imageCollection1.Images.SetKeyName(QueueHelper.SearchFile(2671247), LineManager.ExtractControl(660395));
            imageCollection1.Images.SetKeyName(QueueHelper.SearchFile(2671251), LineManager.ExtractControl(669318));
            imageCollection1.Images.SetKeyName(QueueHelper.SearchFile(2671255), LineManager.ExtractControl(669377));
            treeListColumn2.Caption = LineManager.ExtractControl(669066);
            treeListColumn2.FieldName = LineManager.ExtractControl(669093);
            treeListColumn2.MinWidth = QueueHelper.SearchFile(2671259);
            treeListColumn2.Name = LineManager.ExtractControl(669093);
            treeListColumn2.OptionsColumn.AllowEdit = QueueHelper.SearchFile(2671263) != 0;
            treeListColumn2.OptionsColumn.AllowMove = QueueHelper.SearchFile(2671267) != 0;
            treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = QueueHelper.SearchFile(2671271) != 0;
            treeListColumn2.OptionsColumn.AllowSort = QueueHelper.SearchFile(2671275) != 0;
            treeListColumn2.OptionsColumn.FixedWidth = QueueHelper.SearchFile(2671279) != 0;
            treeListColumn2.OptionsColumn.ReadOnly = QueueHelper.SearchFile(2671283) != 0;
            treeListColumn2.OptionsColumn.ShowInCustomizationForm = QueueHelper.SearchFile(2671287) != 0;
            treeListColumn2.Visible = QueueHelper.SearchFile(2671291) != 0;
            treeListColumn2.VisibleIndex = QueueHelper.SearchFile(2671295);
            treeListColumn2.Width = QueueHelper.SearchFile(2671299);
            treeListColumn3.Caption = LineManager.ExtractControl(669124);
            treeListColumn3.FieldName = LineManager.ExtractControl(668480);
            treeListColumn3.MinWidth = QueueHelper.SearchFile(2671303);
            treeListColumn3.Name = LineManager.ExtractControl(668480);
            treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = QueueHelper.SearchFile(2671307) != 0;
            treeListColumn3.OptionsColumn.AllowSort = QueueHelper.SearchFile(2671311) != 0;
            treeListColumn3.OptionsColumn.ShowInCustomizationForm = QueueHelper.SearchFile(2671315) != 0;
            treeListColumn3.OptionsColumn.ShowInExpressionEditor = QueueHelper.SearchFile(2671319) != 0;
            treeListColumn3.Visible = QueueHelper.SearchFile(2671323) != 0;
            treeListColumn3.VisibleIndex = QueueHelper.SearchFile(2671327);
            treeListColumn3.Width = QueueHelper.SearchFile(2671331);
            contextPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
                new LinkPersistInfo(contextButtonItem)
			});
            contextPopupMenu.Manager = barManager;
            contextPopupMenu.Name = LineManager.ExtractControl(673842);
            saveFileDialog.DefaultExt = LineManager.ExtractControl(673871);
            saveFileDialog.Filter = LineManager.ExtractControl(673878);
            evmeLixControl.CloseAssistant = textFile;
            evmeLixControl.ToggleXmlFile = textFile2;
            evmeLixControl.InsertPath = textFile3;
            evmeLixControl.DisableEmulator = textFile4;
            evmeLixControl.CopyNetwork = textFile5;
            evmeLixControl.AttachDirectory = textFile6;
            evmeLixControl.UnregisterActivator = textFile7;
            evmeLixControl.AllocateCondition = textFile8;
            evmeLixControl.OpenVector = textFile9;
            evmeLixControl.ConnectMethod = textFile10;
            evmeLixControl.ExtractOptions = textFile11;
            evmeLixControl.DeleteProject = textFile12;
            evmeLixControl.LoadGroup = textFile13;
            evmeLixControl.GenerateDatabase = textFile14;
            evmeLixControl.HideWindow = textFile15;
            evmeLixControl.SplitBookmark = textFile16;
            evmeLixControl.Enable = textFile17;
            evmeLixControl.Dock = (DockStyle)QueueHelper.SearchFile(2671343);
            evmeLixControl.ReplaceGroup = connectionToken4TOCControl;
            evmeLixControl.RemoveToolbar = null;
            evmeLixControl.Location = new Point(QueueHelper.SearchFile(2671347), QueueHelper.SearchFile(2671351));
            evmeLixControl.Name = LineManager.ExtractControl(674160);
            evmeLixControl.ChangeDomain = enable;
            evmeLixControl.ListPage = textFile18;
            evmeLixControl.FormatControl = QueueHelper.SearchFile(2671355) != 0;
            evmeLixControl.Size = new Size(QueueHelper.SearchFile(2671359), QueueHelper.SearchFile(2671363));
            evmeLixControl.TabIndex = QueueHelper.SearchFile(2671367);
            evmeLixControl.LoadVector = Color.FromArgb(QueueHelper.SearchFile(2671371), QueueHelper.SearchFile(2671375), QueueHelper.SearchFile(2671379), QueueHelper.SearchFile(2671383));
            evmeLixControl.DetachPciture = textFile19;
            evmeLixControl.PublishResource = (XmlFileType)QueueHelper.SearchFile(2671387);
            evmeLixControl.nameDisposed += new EventHandler<EventArgs>(evmeLixControl_nameDisposed);
            evmeLixControl.versionDisposed += new EventHandler<OutlineSite>(evmeLixControl_versionDisposed);
            evmeLixControl.userDataCount += new EventHandler<AddinManager>(evmeLixControl_userDataCount);
            base.AutoScaleDimensions = new SizeF(QueueHelper.ToggleDialog(2671391), QueueHelper.ToggleDialog(2671395));
            base.AutoScaleMode = (AutoScaleMode)QueueHelper.SearchFile(2671399);
            base.Controls.Add(evmeLixControl);
            base.Controls.Add(barDockControlLeft);
            base.Controls.Add(barDockControlRight);
            base.Controls.Add(barDockControlBottom);
            base.Controls.Add(barDockControlTop);
            base.Name = LineManager.ExtractControl(674185);
            base.Size = new Size(QueueHelper.SearchFile(2671403), QueueHelper.SearchFile(2671407));
			((ISupportInitialize)barManager).EndInit();
			((ISupportInitialize)dropDownPopupMenu).EndInit();
			((ISupportInitialize)logMessageLevelRepositoryItem).EndInit();
			((ISupportInitialize)dockManager).EndInit();
			dockPanel2.ResumeLayout(QueueHelper.SearchFile(2671411) != 0);
			dockPanel2_Container.ResumeLayout(QueueHelper.SearchFile(2671415) != 0);
			((ISupportInitialize)sharedImageCollection.ImageSource).EndInit();
			((ISupportInitialize)sharedImageCollection).EndInit();
			((ISupportInitialize)repositoryItemPopupContainerEdit1).EndInit();
			((ISupportInitialize)imageCollection1).EndInit();
			((ISupportInitialize)contextPopupMenu).EndInit();
			ResumeLayout(QueueHelper.SearchFile(2671419) != 0);
			PerformLayout();
		}
	}
}
