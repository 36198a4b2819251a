namespace GARSALIX.Applications.PDFXplorer
{
    partial class FileService
    {
        #region Component Designer generated code

        private void GenerateView()
        {
            this.lastHandler = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileService));
            this.previousLock = new DevExpress.XtraBars.BarManager(this.lastHandler);
            this.uriSet = new DevExpress.XtraBars.Bar();
            this.managerCache = new DevExpress.XtraBars.BarButtonItem();
            this.urlCollection = new DevExpress.XtraBars.BarDockControl();
            this.urlLength = new DevExpress.XtraBars.BarDockControl();
            this.firstPropStore = new DevExpress.XtraBars.BarDockControl();
            this.linePosition = new DevExpress.XtraBars.BarDockControl();
            this.activeWrapper = new DevExpress.XtraEditors.SplitContainerControl();
            this.nextUrl = new DevExpress.XtraTreeList.TreeList();
            this.activePropStore = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.logCount = new System.Windows.Forms.Label();
            this.rootVariable = new DevExpress.XtraTreeList.TreeList();
            this.versionMap = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.pathCollection = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.reasonList = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
            this.nodeInitialized = new DevExpress.Utils.SharedImageCollection(this.lastHandler);
            ((System.ComponentModel.ISupportInitialize)(this.previousLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeWrapper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeWrapper.Panel1)).BeginInit();
            this.activeWrapper.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activeWrapper.Panel2)).BeginInit();
            this.activeWrapper.Panel2.SuspendLayout();
            this.activeWrapper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nextUrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootVariable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reasonList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeInitialized)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeInitialized.ImageSource)).BeginInit();
            this.SuspendLayout();
            // 
            // previousLock
            // 
            this.previousLock.AllowCustomization = false;
            this.previousLock.AllowQuickCustomization = false;
            this.previousLock.AllowShowToolbarsPopup = false;
            this.previousLock.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.uriSet});
            this.previousLock.DockControls.Add(this.urlCollection);
            this.previousLock.DockControls.Add(this.urlLength);
            this.previousLock.DockControls.Add(this.firstPropStore);
            this.previousLock.DockControls.Add(this.linePosition);
            this.previousLock.Form = this;
            this.previousLock.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.managerCache});
            this.previousLock.MaxItemId = 1;
            // 
            // uriSet
            // 
            this.uriSet.BarName = "Tools";
            this.uriSet.DockCol = 0;
            this.uriSet.DockRow = 0;
            this.uriSet.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.uriSet.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.managerCache)});
            this.uriSet.OptionsBar.AllowQuickCustomization = false;
            this.uriSet.Text = "Tools";
            // 
            // managerCache
            // 
            this.managerCache.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.managerCache.Caption = "Connect";
            this.managerCache.Id = 0;
            this.managerCache.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("barbtnConnect.ImageOptions.SvgImage")));
            this.managerCache.Name = "barbtnConnect";
            this.managerCache.DownChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.LoadConnection);
            // 
            // urlCollection
            // 
            this.urlCollection.CausesValidation = false;
            this.urlCollection.Dock = System.Windows.Forms.DockStyle.Top;
            this.urlCollection.Location = new System.Drawing.Point(0, 0);
            this.urlCollection.Manager = this.previousLock;
            this.urlCollection.Size = new System.Drawing.Size(802, 26);
            // 
            // urlLength
            // 
            this.urlLength.CausesValidation = false;
            this.urlLength.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.urlLength.Location = new System.Drawing.Point(0, 771);
            this.urlLength.Manager = this.previousLock;
            this.urlLength.Size = new System.Drawing.Size(802, 0);
            // 
            // firstPropStore
            // 
            this.firstPropStore.CausesValidation = false;
            this.firstPropStore.Dock = System.Windows.Forms.DockStyle.Left;
            this.firstPropStore.Location = new System.Drawing.Point(0, 26);
            this.firstPropStore.Manager = this.previousLock;
            this.firstPropStore.Size = new System.Drawing.Size(0, 745);
            // 
            // linePosition
            // 
            this.linePosition.CausesValidation = false;
            this.linePosition.Dock = System.Windows.Forms.DockStyle.Right;
            this.linePosition.Location = new System.Drawing.Point(802, 26);
            this.linePosition.Manager = this.previousLock;
            this.linePosition.Size = new System.Drawing.Size(0, 745);
            // 
            // activeWrapper
            // 
            this.activeWrapper.Dock = System.Windows.Forms.DockStyle.Fill;
            this.activeWrapper.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel1;
            this.activeWrapper.Horizontal = false;
            this.activeWrapper.Location = new System.Drawing.Point(0, 26);
            this.activeWrapper.Name = "splitContainerControl";
            // 
            // activeWrapper.Panel1
            // 
            this.activeWrapper.Panel1.Controls.Add(this.nextUrl);
            this.activeWrapper.Panel1.Text = "Panel1";
            // 
            // activeWrapper.Panel2
            // 
            this.activeWrapper.Panel2.Controls.Add(this.logCount);
            this.activeWrapper.Panel2.Controls.Add(this.rootVariable);
            this.activeWrapper.Panel2.Text = "Panel2";
            this.activeWrapper.Size = new System.Drawing.Size(802, 745);
            this.activeWrapper.SplitterPosition = 232;
            this.activeWrapper.TabIndex = 4;
            // 
            // nextUrl
            // 
            this.nextUrl.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.nextUrl.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.nextUrl.Appearance.FocusedRow.Options.UseBackColor = true;
            this.nextUrl.Appearance.FocusedRow.Options.UseForeColor = true;
            this.nextUrl.Appearance.Row.Options.UseTextOptions = true;
            this.nextUrl.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.nextUrl.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.nextUrl.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.nextUrl.Appearance.SelectedRow.Options.UseBackColor = true;
            this.nextUrl.Appearance.SelectedRow.Options.UseForeColor = true;
            this.nextUrl.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.activePropStore});
            this.nextUrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nextUrl.FixedLineWidth = 3;
            this.nextUrl.HorzScrollStep = 50;
            this.nextUrl.Location = new System.Drawing.Point(0, 0);
            this.nextUrl.Margin = new System.Windows.Forms.Padding(4);
            this.nextUrl.MinWidth = 16;
            this.nextUrl.Name = "treeList";
            this.nextUrl.OptionsCustomization.AllowColumnMoving = false;
            this.nextUrl.OptionsCustomization.AllowSort = false;
            this.nextUrl.OptionsFilter.AllowFilterEditor = false;
            this.nextUrl.OptionsLayout.AddNewColumns = false;
            this.nextUrl.OptionsMenu.ShowAddNodeItems = DevExpress.Utils.DefaultBoolean.False;
            this.nextUrl.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.nextUrl.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.nextUrl.OptionsView.ShowIndicator = false;
            this.nextUrl.Size = new System.Drawing.Size(802, 228);
            this.nextUrl.StateImageList = this.nodeInitialized;
            this.nextUrl.TabIndex = 0;
            this.nextUrl.TreeLevelWidth = 10;
            this.nextUrl.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.CheckDialog);
            // 
            // activePropStore
            // 
            this.activePropStore.Caption = "Object";
            this.activePropStore.FieldName = "KeyName";
            this.activePropStore.MinWidth = 50;
            this.activePropStore.Name = "KeyName";
            this.activePropStore.OptionsColumn.AllowEdit = false;
            this.activePropStore.OptionsColumn.AllowMove = false;
            this.activePropStore.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.activePropStore.OptionsColumn.AllowSort = false;
            this.activePropStore.OptionsColumn.ReadOnly = true;
            this.activePropStore.OptionsColumn.ShowInCustomizationForm = false;
            this.activePropStore.Visible = true;
            this.activePropStore.VisibleIndex = 0;
            this.activePropStore.Width = 546;
            // 
            // logCount
            // 
            this.logCount.AutoSize = true;
            this.logCount.Location = new System.Drawing.Point(377, 371);
            this.logCount.Name = "label1";
            this.logCount.Size = new System.Drawing.Size(166, 17);
            this.logCount.TabIndex = 0;
            this.logCount.Text = "xxxx :: xxxx :: xxxx";
            // 
            // rootVariable
            // 
            this.rootVariable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rootVariable.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.rootVariable.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.rootVariable.Appearance.FocusedRow.Options.UseBackColor = true;
            this.rootVariable.Appearance.FocusedRow.Options.UseForeColor = true;
            this.rootVariable.Appearance.Row.Options.UseTextOptions = true;
            this.rootVariable.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.rootVariable.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
            this.rootVariable.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.rootVariable.Appearance.SelectedRow.Options.UseBackColor = true;
            this.rootVariable.Appearance.SelectedRow.Options.UseForeColor = true;
            this.rootVariable.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.versionMap,
            this.pathCollection});
            this.rootVariable.FixedLineWidth = 3;
            this.rootVariable.HorzScrollStep = 50;
            this.rootVariable.Location = new System.Drawing.Point(4, 3);
            this.rootVariable.Margin = new System.Windows.Forms.Padding(4);
            this.rootVariable.MinWidth = 16;
            this.rootVariable.Name = "orders";
            this.rootVariable.OptionsBehavior.ReadOnly = true;
            this.rootVariable.OptionsCustomization.AllowColumnMoving = false;
            this.rootVariable.OptionsCustomization.AllowQuickHideColumns = false;
            this.rootVariable.OptionsMenu.EnableColumnMenu = false;
            this.rootVariable.OptionsMenu.EnableFooterMenu = false;
            this.rootVariable.OptionsMenu.ShowAutoFilterRowItem = false;
            this.rootVariable.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.rootVariable.OptionsView.AutoWidth = false;
            this.rootVariable.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.rootVariable.OptionsView.ShowIndicator = false;
            this.rootVariable.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.reasonList});
            this.rootVariable.Size = new System.Drawing.Size(792, 478);
            this.rootVariable.TabIndex = 1;
            this.rootVariable.TreeLevelWidth = 10;
            this.rootVariable.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.GenerateRegistry);
            this.rootVariable.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OpenStream);
            // 
            // versionMap
            // 
            this.versionMap.Caption = "Reason";
            this.versionMap.FieldName = "Reason";
            this.versionMap.MinWidth = 50;
            this.versionMap.Name = "Reason";
            this.versionMap.OptionsColumn.AllowEdit = false;
            this.versionMap.OptionsColumn.AllowMove = false;
            this.versionMap.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.versionMap.OptionsColumn.AllowSort = false;
            this.versionMap.OptionsColumn.FixedWidth = true;
            this.versionMap.OptionsColumn.ReadOnly = true;
            this.versionMap.OptionsColumn.ShowInCustomizationForm = false;
            this.versionMap.Visible = true;
            this.versionMap.VisibleIndex = 0;
            this.versionMap.Width = 107;
            // 
            // pathCollection
            // 
            this.pathCollection.Caption = "Source Object";
            this.pathCollection.FieldName = "KMLink";
            this.pathCollection.MinWidth = 50;
            this.pathCollection.Name = "KMLink";
            this.pathCollection.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.pathCollection.OptionsColumn.AllowSort = false;
            this.pathCollection.OptionsColumn.ShowInCustomizationForm = false;
            this.pathCollection.OptionsColumn.ShowInExpressionEditor = false;
            this.pathCollection.Visible = true;
            this.pathCollection.VisibleIndex = 1;
            this.pathCollection.Width = 581;
            // 
            // reasonList
            // 
            this.reasonList.AutoHeight = false;
            this.reasonList.Name = "repositoryItemHyperLinkEdit1";
            this.reasonList.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.DisconnectBitmap);
            // 
            // nodeInitialized
            // 
            this.nodeInitialized.ImageSource.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("BusinessStructure1.ImageSource.ImageStream")));
            this.nodeInitialized.ImageSource.Images.SetKeyName(0, "About Me");
            this.nodeInitialized.ImageSource.Images.SetKeyName(1, "All Crewing Recruitment Entered");
            this.nodeInitialized.ImageSource.Images.SetKeyName(2, "Bank Accounts");
            this.nodeInitialized.ImageSource.Images.SetKeyName(3, "Bank Routes");
            this.nodeInitialized.ImageSource.Images.SetKeyName(4, "Crewing Agents");
            this.nodeInitialized.ImageSource.Images.SetKeyName(5, "Crewing Lists");
            this.nodeInitialized.ImageSource.Images.SetKeyName(6, "Currency Rates");
            this.nodeInitialized.ImageSource.Images.SetKeyName(7, "Currency Units");
            this.nodeInitialized.ImageSource.Images.SetKeyName(8, "Document Master Crew Categories");
            this.nodeInitialized.ImageSource.Images.SetKeyName(9, "Document Master Entries");
            this.nodeInitialized.ImageSource.Images.SetKeyName(10, "Document Types");
            this.nodeInitialized.ImageSource.Images.SetKeyName(11, "Document Children");
            this.nodeInitialized.ImageSource.Images.SetKeyName(12, "Email Subscription Units");
            this.nodeInitialized.ImageSource.Images.SetKeyName(13, "Email Subscriptions");
            this.nodeInitialized.ImageSource.Images.SetKeyName(14, "Emails");
            this.nodeInitialized.ImageSource.Images.SetKeyName(15, "Gross Tonnage");
            this.nodeInitialized.ImageSource.Images.SetKeyName(16, "Master Crewing List");
            this.nodeInitialized.ImageSource.Images.SetKeyName(17, "Master List");
            this.nodeInitialized.ImageSource.Images.SetKeyName(18, "Next of Kin");
            this.nodeInitialized.ImageSource.Images.SetKeyName(19, "Nominated Agents");
            this.nodeInitialized.ImageSource.Images.SetKeyName(20, "Numerator Requests");
            this.nodeInitialized.ImageSource.Images.SetKeyName(21, "Numerator Versions");
            this.nodeInitialized.ImageSource.Images.SetKeyName(22, "Numerators");
            this.nodeInitialized.ImageSource.Images.SetKeyName(23, "Payment Terms");
            this.nodeInitialized.ImageSource.Images.SetKeyName(24, "Phones");
            this.nodeInitialized.ImageSource.Images.SetKeyName(25, "Ports");
            this.nodeInitialized.ImageSource.Images.SetKeyName(26, "Products");
            this.nodeInitialized.ImageSource.Images.SetKeyName(27, "Rank Conversions");
            this.nodeInitialized.ImageSource.Images.SetKeyName(28, "Ships");
            this.nodeInitialized.ImageSource.Images.SetKeyName(29, "Sponsor Entries");
            this.nodeInitialized.ImageSource.Images.SetKeyName(30, "System Seeder");
            this.nodeInitialized.ParentControl = this;
            // 
            // FileService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.activeWrapper);
            this.Controls.Add(this.firstPropStore);
            this.Controls.Add(this.linePosition);
            this.Controls.Add(this.urlLength);
            this.Controls.Add(this.urlCollection);
            this.Name = "FileService";
            this.Size = new System.Drawing.Size(802, 771);
            ((System.ComponentModel.ISupportInitialize)(this.previousLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activeWrapper.Panel1)).EndInit();
            this.activeWrapper.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.activeWrapper.Panel2)).EndInit();
            this.activeWrapper.Panel2.ResumeLayout(false);
            this.activeWrapper.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.activeWrapper)).EndInit();
            this.activeWrapper.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nextUrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reasonList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeInitialized.ImageSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nodeInitialized)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
