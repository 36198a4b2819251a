namespace GARSALIX.Applications.PDFXplorer
{

    public partial class StubStack
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar mainBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem displayOptionsItem;
        private DevExpress.XtraBars.BarButtonItem mediaBoxButton;
        private DevExpress.XtraBars.BarButtonItem cropBoxButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit;
        private DevExpress.XtraBars.BarButtonItem bleedBoxButton;
        private DevExpress.XtraBars.BarButtonItem trimBoxButton;
        private DevExpress.XtraBars.BarButtonItem artBoxButton;
        private DevExpress.XtraEditors.PanelControl pagePanel;
        private DevExpress.XtraEditors.HScrollBar hScrollBar;
        private DevExpress.XtraEditors.VScrollBar vScrollBar;
        private DevExpress.Utils.SharedImageCollection imageCollection;
        private DevExpress.XtraBars.BarButtonItem boxesDropDownButton;
        private DevExpress.XtraBars.PopupMenu boxesPopupMenu;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel contentDockPanel;
        private DevExpress.XtraBars.Docking.ControlContainer contentDockPanelContainer;
        private DevExpress.Utils.ImageCollection treeImageCollection;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraBars.BarButtonItem popupItem;
        private DevExpress.XtraBars.PopupMenu contextPopupMenu;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn3;
        private DevExpress.XtraBars.BarButtonItem showContentButton;
        private DevExpress.XtraBars.BarButtonItem panelMenuItem;
        private DevExpress.XtraBars.BarButtonItem secondMenuItem;
        private DevExpress.XtraBars.BarButtonItem thirdMenuItem;
        private DevExpress.XtraBars.PopupMenu optionsPopupMenu;
        private DevExpress.XtraBars.BarButtonItem optionsDropDownButton;
        private FileService contentView;
        private DevExpress.XtraBars.BarButtonItem renderButton;
        private DevExpress.XtraBars.BarButtonItem saveButton;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (pageImage != null)
                {
                    pageImage.Dispose();
                    pageImage = null;
                }
                if (textFont != null)
                {
                    textFont.Dispose();
                    textFont = null;
                }
                if (titleFont != null)
                {
                    titleFont.Dispose();
                    titleFont = null;
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StubStack));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.saveButton = new DevExpress.XtraBars.BarButtonItem();
            this.renderButton = new DevExpress.XtraBars.BarButtonItem();
            this.boxesDropDownButton = new DevExpress.XtraBars.BarButtonItem();
            this.boxesPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.mediaBoxButton = new DevExpress.XtraBars.BarButtonItem();
            this.cropBoxButton = new DevExpress.XtraBars.BarButtonItem();
            this.bleedBoxButton = new DevExpress.XtraBars.BarButtonItem();
            this.trimBoxButton = new DevExpress.XtraBars.BarButtonItem();
            this.artBoxButton = new DevExpress.XtraBars.BarButtonItem();
            this.showContentButton = new DevExpress.XtraBars.BarButtonItem();
            this.optionsDropDownButton = new DevExpress.XtraBars.BarButtonItem();
            this.optionsPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.secondMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.thirdMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.contentDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.contentDockPanelContainer = new DevExpress.XtraBars.Docking.ControlContainer();
            this.contentView = new FileService();
            this.imageCollection = new DevExpress.Utils.SharedImageCollection(this.components);
            this.displayOptionsItem = new DevExpress.XtraBars.BarSubItem();
            this.popupItem = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemPopupContainerEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn3 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.pagePanel = new DevExpress.XtraEditors.PanelControl();
            this.hScrollBar = new DevExpress.XtraEditors.HScrollBar();
            this.vScrollBar = new DevExpress.XtraEditors.VScrollBar();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.contextPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxesPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.contentDockPanel.SuspendLayout();
            this.contentDockPanelContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection.ImageSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagePanel)).BeginInit();
            this.pagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.AllowCustomization = false;
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockManager = this.dockManager;
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.displayOptionsItem,
            this.mediaBoxButton,
            this.cropBoxButton,
            this.bleedBoxButton,
            this.trimBoxButton,
            this.artBoxButton,
            this.boxesDropDownButton,
            this.popupItem,
            this.showContentButton,
            this.panelMenuItem,
            this.secondMenuItem,
            this.thirdMenuItem,
            this.optionsDropDownButton,
            this.renderButton,
            this.saveButton});
            this.barManager.MaxItemId = 19;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPopupContainerEdit});
            // 
            // mainBar
            // 
            this.mainBar.BarName = DeploymentProvider.FindCondition(582685);
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.saveButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.renderButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.boxesDropDownButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.showContentButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.optionsDropDownButton)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DisableClose = true;
            this.mainBar.OptionsBar.DisableCustomization = true;
            this.mainBar.Text = DeploymentProvider.FindCondition(582685);
            // 
            // saveButton
            // 
            this.saveButton.Caption = DeploymentProvider.FindCondition(596399);
            this.saveButton.Id = 1;
            this.saveButton.ImageOptions.SvgImage = FileSite.Save;
            this.saveButton.Name = DeploymentProvider.FindCondition(596430);
            this.saveButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveButton_ItemClick);
            // 
            // renderButton
            // 
            this.renderButton.Caption = DeploymentProvider.FindCondition(596463);
            this.renderButton.Id = 2;
            this.renderButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(DeploymentProvider.FindCondition(596478))));
            this.renderButton.Name = DeploymentProvider.FindCondition(596551);
            this.renderButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.renderButton_ItemClick);
            // 
            // boxesDropDownButton
            // 
            this.boxesDropDownButton.ActAsDropDown = true;
            this.boxesDropDownButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.boxesDropDownButton.Caption = DeploymentProvider.FindCondition(596580);
            this.boxesDropDownButton.DropDownControl = this.boxesPopupMenu;
            this.boxesDropDownButton.Id = 11;
            this.boxesDropDownButton.ImageOptions.ImageIndex = 2;
            this.boxesDropDownButton.Name = DeploymentProvider.FindCondition(596601);
            toolTipTitleItem1.Text = DeploymentProvider.FindCondition(596580);
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = DeploymentProvider.FindCondition(596626);
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.boxesDropDownButton.SuperTip = superToolTip1;
            // 
            // boxesPopupMenu
            // 
            this.boxesPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mediaBoxButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.cropBoxButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.bleedBoxButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.trimBoxButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.artBoxButton)});
            this.boxesPopupMenu.Manager = this.barManager;
            this.boxesPopupMenu.Name = DeploymentProvider.FindCondition(596675);
            // 
            // mediaBoxButton
            // 
            this.mediaBoxButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.mediaBoxButton.Caption = DeploymentProvider.FindCondition(596700);
            this.mediaBoxButton.Id = 8;
            this.mediaBoxButton.Name = DeploymentProvider.FindCondition(596719);
            this.mediaBoxButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.mediaBoxButton_DownChanged);
            // 
            // cropBoxButton
            // 
            this.cropBoxButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.cropBoxButton.Caption = DeploymentProvider.FindCondition(596742);
            this.cropBoxButton.Id = 12;
            this.cropBoxButton.Name = DeploymentProvider.FindCondition(596759);
            this.cropBoxButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.cropBoxButton_DownChanged);
            // 
            // bleedBoxButton
            // 
            this.bleedBoxButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bleedBoxButton.Caption = DeploymentProvider.FindCondition(596780);
            this.bleedBoxButton.Id = 13;
            this.bleedBoxButton.Name = DeploymentProvider.FindCondition(596799);
            this.bleedBoxButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bleedBoxButton_DownChanged);
            // 
            // trimBoxButton
            // 
            this.trimBoxButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.trimBoxButton.Caption = DeploymentProvider.FindCondition(596822);
            this.trimBoxButton.Id = 15;
            this.trimBoxButton.Name = DeploymentProvider.FindCondition(596839);
            this.trimBoxButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.trimBoxButton_DownChanged);
            // 
            // artBoxButton
            // 
            this.artBoxButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.artBoxButton.Caption = DeploymentProvider.FindCondition(596860);
            this.artBoxButton.Id = 16;
            this.artBoxButton.Name = DeploymentProvider.FindCondition(596875);
            this.artBoxButton.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.artBoxButton_DownChanged);
            // 
            // showContentButton
            // 
            this.showContentButton.Caption = DeploymentProvider.FindCondition(596894);
            this.showContentButton.Id = 17;
            this.showContentButton.ImageOptions.ImageIndex = 12;
            this.showContentButton.Name = DeploymentProvider.FindCondition(596919);
            this.showContentButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showContentButton_ItemClick);
            // 
            // optionsDropDownButton
            // 
            this.optionsDropDownButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.optionsDropDownButton.Caption = DeploymentProvider.FindCondition(596962);
            this.optionsDropDownButton.DropDownControl = this.optionsPopupMenu;
            this.optionsDropDownButton.Id = 18;
            this.optionsDropDownButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject(DeploymentProvider.FindCondition(596987))));
            this.optionsDropDownButton.Name = DeploymentProvider.FindCondition(597064);
            this.optionsDropDownButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // optionsPopupMenu
            // 
            this.optionsPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.panelMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.secondMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.thirdMenuItem)});
            this.optionsPopupMenu.Manager = this.barManager;
            this.optionsPopupMenu.Name = DeploymentProvider.FindCondition(597097);
            // 
            // panelMenuItem
            // 
            this.panelMenuItem.Caption = DeploymentProvider.FindCondition(592369);
            this.panelMenuItem.Id = 6;
            this.panelMenuItem.Name = DeploymentProvider.FindCondition(597126);
            this.panelMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.panelMenuItem_ItemClick);
            // 
            // secondMenuItem
            // 
            this.secondMenuItem.Caption = DeploymentProvider.FindCondition(592434);
            this.secondMenuItem.Id = 9;
            this.secondMenuItem.Name = DeploymentProvider.FindCondition(597173);
            this.secondMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.secondMenuItem_ItemClick);
            // 
            // thirdMenuItem
            // 
            this.thirdMenuItem.Caption = DeploymentProvider.FindCondition(597230);
            this.thirdMenuItem.Id = 10;
            this.thirdMenuItem.Name = DeploymentProvider.FindCondition(597273);
            this.thirdMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.thirdMenuItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(508, 49);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 438);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(508, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 49);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 389);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(508, 49);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 389);
            // 
            // dockManager
            // 
            this.dockManager.Form = this;
            this.dockManager.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.contentDockPanel});
            this.dockManager.Images = this.imageCollection;
            this.dockManager.MenuManager = this.barManager;
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            DeploymentProvider.FindCondition(584560),
            DeploymentProvider.FindCondition(584629),
            DeploymentProvider.FindCondition(584718),
            DeploymentProvider.FindCondition(597334),
            DeploymentProvider.FindCondition(597395),
            DeploymentProvider.FindCondition(584779),
            DeploymentProvider.FindCondition(584864),
            DeploymentProvider.FindCondition(597460),
            DeploymentProvider.FindCondition(597561)});
            // 
            // contentDockPanel
            // 
            this.contentDockPanel.Controls.Add(this.contentDockPanelContainer);
            this.contentDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.contentDockPanel.ID = new System.Guid(DeploymentProvider.FindCondition(597646));
            this.contentDockPanel.ImageOptions.ImageIndex = 4;
            this.contentDockPanel.Location = new System.Drawing.Point(0, 49);
            this.contentDockPanel.Margin = new System.Windows.Forms.Padding(4);
            this.contentDockPanel.Name = DeploymentProvider.FindCondition(597719);
            this.contentDockPanel.Options.ShowMaximizeButton = false;
            this.contentDockPanel.OriginalSize = new System.Drawing.Size(200, 200);
            this.contentDockPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.contentDockPanel.SavedIndex = 0;
            this.contentDockPanel.Size = new System.Drawing.Size(0, 389);
            this.contentDockPanel.Text = DeploymentProvider.FindCondition(592369);
            this.contentDockPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            this.contentDockPanel.ClosedPanel += new DevExpress.XtraBars.Docking.DockPanelEventHandler(this.contentDockPanel_ClosedPanel);
            // 
            // contentDockPanelContainer
            // 
            this.contentDockPanelContainer.Controls.Add(this.contentView);
            this.contentDockPanelContainer.Location = new System.Drawing.Point(4, 23);
            this.contentDockPanelContainer.Margin = new System.Windows.Forms.Padding(10);
            this.contentDockPanelContainer.Name = DeploymentProvider.FindCondition(585161);
            this.contentDockPanelContainer.Size = new System.Drawing.Size(-3, 363);
            this.contentDockPanelContainer.TabIndex = 0;
            // 
            // contentView
            // 
            this.contentView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentView.Location = new System.Drawing.Point(0, 0);
            this.contentView.Name = DeploymentProvider.FindCondition(597746);
            this.contentView.Size = new System.Drawing.Size(-3, 363);
            this.contentView.TabIndex = 0;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageSource.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(DeploymentProvider.FindCondition(583338))));
            this.imageCollection.ImageSource.Images.SetKeyName(0, DeploymentProvider.FindCondition(583415));
            this.imageCollection.ImageSource.Images.SetKeyName(1, DeploymentProvider.FindCondition(583436));
            this.imageCollection.ImageSource.Images.SetKeyName(2, DeploymentProvider.FindCondition(583457));
            this.imageCollection.ImageSource.Images.SetKeyName(3, DeploymentProvider.FindCondition(583488));
            this.imageCollection.ImageSource.Images.SetKeyName(4, DeploymentProvider.FindCondition(583517));
            this.imageCollection.ImageSource.Images.SetKeyName(5, DeploymentProvider.FindCondition(583558));
            this.imageCollection.ImageSource.Images.SetKeyName(6, DeploymentProvider.FindCondition(583613));
            this.imageCollection.ImageSource.Images.SetKeyName(7, DeploymentProvider.FindCondition(583642));
            this.imageCollection.ImageSource.Images.SetKeyName(8, DeploymentProvider.FindCondition(583675));
            this.imageCollection.ImageSource.Images.SetKeyName(9, DeploymentProvider.FindCondition(583708));
            this.imageCollection.ImageSource.Images.SetKeyName(10, DeploymentProvider.FindCondition(583747));
            this.imageCollection.ImageSource.Images.SetKeyName(11, DeploymentProvider.FindCondition(583766));
            this.imageCollection.ImageSource.Images.SetKeyName(12, DeploymentProvider.FindCondition(583815));
            this.imageCollection.ImageSource.Images.SetKeyName(13, DeploymentProvider.FindCondition(583884));
            this.imageCollection.ImageSource.Images.SetKeyName(14, DeploymentProvider.FindCondition(583925));
            this.imageCollection.ImageSource.Images.SetKeyName(15, DeploymentProvider.FindCondition(583948));
            this.imageCollection.ImageSource.Images.SetKeyName(16, DeploymentProvider.FindCondition(583981));
            this.imageCollection.ImageSource.Images.SetKeyName(17, DeploymentProvider.FindCondition(584018));
            this.imageCollection.ImageSource.Images.SetKeyName(18, DeploymentProvider.FindCondition(584065));
            this.imageCollection.ImageSource.Images.SetKeyName(19, DeploymentProvider.FindCondition(584110));
            this.imageCollection.ImageSource.Images.SetKeyName(20, DeploymentProvider.FindCondition(584155));
            this.imageCollection.ImageSource.Images.SetKeyName(21, DeploymentProvider.FindCondition(584194));
            this.imageCollection.ImageSource.Images.SetKeyName(22, DeploymentProvider.FindCondition(584221));
            this.imageCollection.ImageSource.Images.SetKeyName(23, DeploymentProvider.FindCondition(584246));
            this.imageCollection.ImageSource.Images.SetKeyName(24, DeploymentProvider.FindCondition(584299));
            this.imageCollection.ImageSource.Images.SetKeyName(25, DeploymentProvider.FindCondition(584340));
            this.imageCollection.ImageSource.Images.SetKeyName(26, DeploymentProvider.FindCondition(584365));
            this.imageCollection.ImageSource.Images.SetKeyName(27, DeploymentProvider.FindCondition(584420));
            this.imageCollection.ImageSource.Images.SetKeyName(28, DeploymentProvider.FindCondition(584451));
            this.imageCollection.ImageSource.Images.SetKeyName(29, DeploymentProvider.FindCondition(584478));
            this.imageCollection.ParentControl = this;
            // 
            // displayOptionsItem
            // 
            this.displayOptionsItem.Caption = DeploymentProvider.FindCondition(596580);
            this.displayOptionsItem.Id = 3;
            this.displayOptionsItem.ImageOptions.ImageIndex = 13;
            this.displayOptionsItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mediaBoxButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.cropBoxButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.bleedBoxButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.trimBoxButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.artBoxButton)});
            this.displayOptionsItem.Name = DeploymentProvider.FindCondition(597779);
            this.displayOptionsItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            toolTipTitleItem2.Text = DeploymentProvider.FindCondition(596580);
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = DeploymentProvider.FindCondition(596626);
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.displayOptionsItem.SuperTip = superToolTip2;
            // 
            // popupItem
            // 
            this.popupItem.Caption = DeploymentProvider.FindCondition(597804);
            this.popupItem.Id = 7;
            this.popupItem.Name = DeploymentProvider.FindCondition(597847);
            this.popupItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupItem_ItemClick);
            // 
            // repositoryItemPopupContainerEdit
            // 
            this.repositoryItemPopupContainerEdit.AutoHeight = false;
            this.repositoryItemPopupContainerEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit.Name = DeploymentProvider.FindCondition(597890);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = DeploymentProvider.FindCondition(597957);
            this.treeListColumn1.FieldName = DeploymentProvider.FindCondition(592394);
            this.treeListColumn1.MinWidth = 16;
            this.treeListColumn1.Name = DeploymentProvider.FindCondition(585425);
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.OptionsColumn.FixedWidth = true;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            this.treeListColumn1.Width = 90;
            // 
            // treeImageCollection
            // 
            this.treeImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(DeploymentProvider.FindCondition(597980))));
            this.treeImageCollection.Images.SetKeyName(0, DeploymentProvider.FindCondition(584018));
            this.treeImageCollection.Images.SetKeyName(1, DeploymentProvider.FindCondition(584065));
            this.treeImageCollection.Images.SetKeyName(2, DeploymentProvider.FindCondition(584110));
            this.treeImageCollection.Images.SetKeyName(3, DeploymentProvider.FindCondition(592737));
            this.treeImageCollection.Images.SetKeyName(4, DeploymentProvider.FindCondition(592796));
            // 
            // treeListColumn2
            // 
            this.treeListColumn2.Caption = DeploymentProvider.FindCondition(592506);
            this.treeListColumn2.FieldName = DeploymentProvider.FindCondition(592533);
            this.treeListColumn2.MinWidth = 52;
            this.treeListColumn2.Name = DeploymentProvider.FindCondition(592533);
            this.treeListColumn2.OptionsColumn.AllowEdit = false;
            this.treeListColumn2.OptionsColumn.AllowMove = false;
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn2.OptionsColumn.AllowSort = false;
            this.treeListColumn2.OptionsColumn.FixedWidth = true;
            this.treeListColumn2.OptionsColumn.ReadOnly = true;
            this.treeListColumn2.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn2.Visible = true;
            this.treeListColumn2.VisibleIndex = 2;
            this.treeListColumn2.Width = 150;
            // 
            // treeListColumn3
            // 
            this.treeListColumn3.Caption = DeploymentProvider.FindCondition(592564);
            this.treeListColumn3.FieldName = DeploymentProvider.FindCondition(591920);
            this.treeListColumn3.MinWidth = 52;
            this.treeListColumn3.Name = DeploymentProvider.FindCondition(591920);
            this.treeListColumn3.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.AllowSort = false;
            this.treeListColumn3.OptionsColumn.ShowInCustomizationForm = false;
            this.treeListColumn3.OptionsColumn.ShowInExpressionEditor = false;
            this.treeListColumn3.Visible = true;
            this.treeListColumn3.VisibleIndex = 1;
            this.treeListColumn3.Width = 119;
            // 
            // pagePanel
            // 
            this.pagePanel.Controls.Add(this.hScrollBar);
            this.pagePanel.Controls.Add(this.vScrollBar);
            this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagePanel.Location = new System.Drawing.Point(0, 49);
            this.pagePanel.Name = DeploymentProvider.FindCondition(598037);
            this.pagePanel.Size = new System.Drawing.Size(508, 389);
            this.pagePanel.TabIndex = 0;
            this.pagePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.pagePanel_Paint);
            this.pagePanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pagePanel_MouseClick);
            this.pagePanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pagePanel_MouseMove);
            this.pagePanel.Resize += new System.EventHandler(this.pagePanel_Resize);
            // 
            // hScrollBar
            // 
            this.hScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.hScrollBar.Location = new System.Drawing.Point(0, 0);
            this.hScrollBar.Name = DeploymentProvider.FindCondition(598052);
            this.hScrollBar.Size = new System.Drawing.Size(508, 15);
            this.hScrollBar.TabIndex = 0;
            this.hScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBar_Scroll);
            // 
            // vScrollBar
            // 
            this.vScrollBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right));
            this.vScrollBar.Location = new System.Drawing.Point(508, 0);
            this.vScrollBar.Name = DeploymentProvider.FindCondition(598079);
            this.vScrollBar.Size = new System.Drawing.Size(16, 425);
            this.vScrollBar.TabIndex = 3;
            this.vScrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar_Scroll);
            // 
            // contextPopupMenu
            // 
            this.contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.popupItem)});
            this.contextPopupMenu.Manager = this.barManager;
            this.contextPopupMenu.Name = DeploymentProvider.FindCondition(598106);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = DeploymentProvider.FindCondition(598135);
            this.saveFileDialog.Filter = DeploymentProvider.FindCondition(598142);
            // 
            // StubStack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pagePanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = DeploymentProvider.FindCondition(598424);
            this.Size = new System.Drawing.Size(524, 427);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boxesPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.contentDockPanel.ResumeLayout(false);
            this.contentDockPanelContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection.ImageSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pagePanel)).EndInit();
            this.pagePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
