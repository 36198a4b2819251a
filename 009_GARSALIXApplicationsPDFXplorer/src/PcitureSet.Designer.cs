namespace GARSALIX.Applications.PDFXplorer
{
	partial class PcitureSet
	{
		private System.ComponentModel.IContainer components = null;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PcitureSet));
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.SlctDrctry = new DevExpress.XtraBars.BarButtonItem();
			this.ZoomIn = new DevExpress.XtraBars.BarButtonItem();
			this.ZoomOut = new DevExpress.XtraBars.BarButtonItem();
			this.NewArticle = new DevExpress.XtraBars.BarButtonItem();
			this.FitWidthHghtt = new DevExpress.XtraBars.BarButtonItem();
			this.SaveSlctn = new DevExpress.XtraBars.BarButtonItem();
			this.Nacins = new DevExpress.XtraBars.BarButtonItem();
			this.SelectCageToolOpts = new DevExpress.XtraBars.BarCheckItem();
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.SplitCntnr = new DevExpress.XtraEditors.SplitContainerControl();
			this.SplitCntnrTop = new DevExpress.XtraEditors.SplitContainerControl();
			this.treeList1 = new DevExpress.XtraTreeList.TreeList();
			this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.LblCntnrTop = new DevExpress.XtraEditors.LabelControl();
			this.SplitCntnrBottom = new DevExpress.XtraEditors.SplitContainerControl();
			this.treeList2 = new DevExpress.XtraTreeList.TreeList();
			this.LblCntnrBottom = new DevExpress.XtraEditors.LabelControl();
			this.LblDtls = new DevExpress.XtraEditors.LabelControl();
			this.LblPrpts = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnr.Panel1)).BeginInit();
			this.SplitCntnr.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnr.Panel2)).BeginInit();
			this.SplitCntnr.Panel2.SuspendLayout();
			this.SplitCntnr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrTop.Panel1)).BeginInit();
			this.SplitCntnrTop.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrTop.Panel2)).BeginInit();
			this.SplitCntnrTop.Panel2.SuspendLayout();
			this.SplitCntnrTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrBottom.Panel1)).BeginInit();
			this.SplitCntnrBottom.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrBottom.Panel2)).BeginInit();
			this.SplitCntnrBottom.Panel2.SuspendLayout();
			this.SplitCntnrBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeList2)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3,
            this.bar2});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.SlctDrctry,
            this.ZoomIn,
            this.ZoomOut,
            this.NewArticle,
            this.FitWidthHghtt,
            this.SaveSlctn,
            this.Nacins,
            this.SelectCageToolOpts});
			this.barManager1.MaxItemId = 8;
			this.barManager1.StatusBar = this.bar2;
			// 
			// bar3
			// 
			this.bar3.BarName = "Tools";
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.SlctDrctry),
            new DevExpress.XtraBars.LinkPersistInfo(this.ZoomIn),
            new DevExpress.XtraBars.LinkPersistInfo(this.ZoomOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.NewArticle, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.FitWidthHghtt),
            new DevExpress.XtraBars.LinkPersistInfo(this.SaveSlctn),
            new DevExpress.XtraBars.LinkPersistInfo(this.Nacins),
            new DevExpress.XtraBars.LinkPersistInfo(this.SelectCageToolOpts, true)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DisableClose = true;
			this.bar3.OptionsBar.DisableCustomization = true;
			this.bar3.Text = "Tools";
			// 
			// SlctDrctry
			// 
			this.SlctDrctry.Caption = "Slct Drctry";
			this.SlctDrctry.Id = 0;
			this.SlctDrctry.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("SlctDrctry.ImageOptions.SvgImage")));
			this.SlctDrctry.Name = "SlctDrctry";
			// 
			// ZoomIn
			// 
			this.ZoomIn.Caption = "Zoom In";
			this.ZoomIn.Id = 1;
			this.ZoomIn.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("ZoomIn.ImageOptions.SvgImage")));
			this.ZoomIn.Name = "ZoomIn";
			// 
			// ZoomOut
			// 
			this.ZoomOut.Caption = "Zoom Out";
			this.ZoomOut.Id = 2;
			this.ZoomOut.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("ZoomOut.ImageOptions.SvgImage")));
			this.ZoomOut.Name = "ZoomOut";
			// 
			// NewArticle
			// 
			this.NewArticle.Caption = "New";
			this.NewArticle.Id = 3;
			this.NewArticle.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("NewArticle.ImageOptions.SvgImage")));
			this.NewArticle.Name = "NewArticle";
			// 
			// FitWidthHghtt
			// 
			this.FitWidthHghtt.Caption = "Fit Widtth/Hghtt";
			this.FitWidthHghtt.Id = 4;
			this.FitWidthHghtt.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("FitWidthHghtt.ImageOptions.SvgImage")));
			this.FitWidthHghtt.Name = "FitWidthHghtt";
			// 
			// SaveSlctn
			// 
			this.SaveSlctn.Caption = "Save Slctd";
			this.SaveSlctn.Id = 5;
			this.SaveSlctn.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("SaveSlctn.ImageOptions.SvgImage")));
			this.SaveSlctn.Name = "SaveSlctn";
			// 
			// Nacins
			// 
			this.Nacins.Caption = "Navigation";
			this.Nacins.Id = 6;
			this.Nacins.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("Nacins.ImageOptions.SvgImage")));
			this.Nacins.Name = "Nacins";
			// 
			// SelectCageToolOpts
			// 
			this.SelectCageToolOpts.Caption = "Select Cage Tool Options";
			this.SelectCageToolOpts.Id = 7;
			this.SelectCageToolOpts.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("SelectCageToolOpts.ImageOptions.SvgImage")));
			this.SelectCageToolOpts.Name = "SelectCageToolOpts";
			// 
			// bar2
			// 
			this.bar2.BarName = "Status bar";
			this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar2.OptionsBar.AllowQuickCustomization = false;
			this.bar2.OptionsBar.DrawDragBorder = false;
			this.bar2.OptionsBar.UseWholeRow = true;
			this.bar2.Text = "Status bar";
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager1;
			this.barDockControlTop.Size = new System.Drawing.Size(260, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 502);
			this.barDockControlBottom.Manager = this.barManager1;
			this.barDockControlBottom.Size = new System.Drawing.Size(260, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager1;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 502);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(260, 0);
			this.barDockControlRight.Manager = this.barManager1;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 502);
			// 
			// SplitCntnr
			// 
			this.SplitCntnr.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SplitCntnr.Location = new System.Drawing.Point(0, 0);
			this.SplitCntnr.Name = "SplitCntnr";
			// 
			// SplitCntnr.Panel1
			// 
			this.SplitCntnr.Panel1.Controls.Add(this.SplitCntnrTop);
			this.SplitCntnr.Panel1.Text = "Panel1";
			// 
			// SplitCntnr.Panel2
			// 
			this.SplitCntnr.Panel2.Controls.Add(this.LblPrpts);
			this.SplitCntnr.Panel2.Text = "Panel2";
			this.SplitCntnr.Size = new System.Drawing.Size(260, 502);
			this.SplitCntnr.SplitterPosition = 512;
			this.SplitCntnr.TabIndex = 10;
			// 
			// SplitCntnrTop
			// 
			this.SplitCntnrTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SplitCntnrTop.Location = new System.Drawing.Point(0, 0);
			this.SplitCntnrTop.Name = "SplitCntnrTop";
			// 
			// SplitCntnrTop.Panel1
			// 
			this.SplitCntnrTop.Panel1.Controls.Add(this.treeList1);
			this.SplitCntnrTop.Panel1.Controls.Add(this.LblCntnrTop);
			this.SplitCntnrTop.Panel1.Text = "Panel1";
			// 
			// SplitCntnrTop.Panel2
			// 
			this.SplitCntnrTop.Panel2.Controls.Add(this.SplitCntnrBottom);
			this.SplitCntnrTop.Panel2.Text = "Panel2";
			this.SplitCntnrTop.Size = new System.Drawing.Size(260, 502);
			this.SplitCntnrTop.SplitterPosition = 285;
			this.SplitCntnrTop.TabIndex = 0;
			// 
			// treeList1
			// 
			this.treeList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.treeList1.Appearance.FocusedCell.BackColor = System.Drawing.SystemColors.Highlight;
			this.treeList1.Appearance.FocusedCell.Options.UseBackColor = true;
			this.treeList1.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
			this.treeList1.Appearance.FocusedRow.Options.UseBackColor = true;
			this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
			this.treeList1.Location = new System.Drawing.Point(2, 21);
			this.treeList1.MenuManager = this.barManager1;
			this.treeList1.Name = "treeList1";
			this.treeList1.OptionsBehavior.ReadOnly = true;
			this.treeList1.OptionsCustomization.AllowFilter = false;
			this.treeList1.OptionsCustomization.AllowQuickHideColumns = false;
			this.treeList1.OptionsCustomization.AllowSort = false;
			this.treeList1.OptionsCustomization.AutoFocusCustomizationForm = DevExpress.Utils.DefaultBoolean.True;
			this.treeList1.OptionsCustomization.UseAdvancedCustomizationForm = DevExpress.Utils.DefaultBoolean.True;
			this.treeList1.OptionsMenu.EnableColumnMenu = false;
			this.treeList1.OptionsMenu.EnableFooterMenu = false;
			this.treeList1.OptionsMenu.ShowAutoFilterRowItem = false;
			this.treeList1.OptionsMenu.ShowExpandCollapseItems = false;
			this.treeList1.OptionsSelection.InvertSelection = true;
			this.treeList1.Size = new System.Drawing.Size(281, 479);
			this.treeList1.TabIndex = 0;
			// 
			// treeListColumn1
			// 
			this.treeListColumn1.Name = "treeListColumn1";
			this.treeListColumn1.Visible = true;
			this.treeListColumn1.VisibleIndex = 0;
			// 
			// LblCntnrTop
			// 
			this.LblCntnrTop.Location = new System.Drawing.Point(2, 3);
			this.LblCntnrTop.Name = "LblCntnrTop";
			this.LblCntnrTop.Size = new System.Drawing.Size(97, 13);
			this.LblCntnrTop.TabIndex = 1;
			this.LblCntnrTop.Text = "Listed Pictures";
			// 
			// SplitCntnrBottom
			// 
			this.SplitCntnrBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.SplitCntnrBottom.Horizontal = false;
			this.SplitCntnrBottom.Location = new System.Drawing.Point(0, 0);
			this.SplitCntnrBottom.Name = "SplitCntnrBottom";
			// 
			// SplitCntnrBottom.Panel1
			// 
			this.SplitCntnrBottom.Panel1.Controls.Add(this.treeList2);
			this.SplitCntnrBottom.Panel1.Controls.Add(this.LblCntnrBottom);
			this.SplitCntnrBottom.Panel1.Text = "Panel1";
			// 
			// SplitCntnrBottom.Panel2
			// 
			this.SplitCntnrBottom.Panel2.Controls.Add(this.LblDtls);
			this.SplitCntnrBottom.Panel2.Text = "Panel2";
			this.SplitCntnrBottom.Size = new System.Drawing.Size(260, 502);
			this.SplitCntnrBottom.SplitterPosition = 433;
			this.SplitCntnrBottom.TabIndex = 0;
			// 
			// treeList2
			// 
			this.treeList2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.treeList2.Location = new System.Drawing.Point(3, 21);
			this.treeList2.MenuManager = this.barManager1;
			this.treeList2.Name = "treeList2";
			this.treeList2.Size = new System.Drawing.Size(281, 459);
			this.treeList2.TabIndex = 0;
			// 
			// LblCntnrBottom
			// 
			this.LblCntnrBottom.Location = new System.Drawing.Point(4, 3);
			this.LblCntnrBottom.Name = "LblCntnrBottom";
			this.LblCntnrBottom.Size = new System.Drawing.Size(70, 13);
			this.LblCntnrBottom.TabIndex = 2;
			this.LblCntnrBottom.Text = "Detail Actived";
			// 
			// LblDtls
			// 
			this.LblDtls.Location = new System.Drawing.Point(4, 3);
			this.LblDtls.Name = "LblDtls";
			this.LblDtls.Size = new System.Drawing.Size(35, 13);
			this.LblDtls.TabIndex = 3;
			this.LblDtls.Text = "Details";
			// 
			// LblPrpts
			// 
			this.LblPrpts.Location = new System.Drawing.Point(2, 3);
			this.LblPrpts.Name = "LblPrpts";
			this.LblPrpts.Size = new System.Drawing.Size(47, 13);
			this.LblPrpts.TabIndex = 4;
			this.LblPrpts.Text = "Properties";
			// 
			// PcitureSet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SplitCntnr);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "PcitureSet";
			this.Size = new System.Drawing.Size(260, 502);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnr.Panel1)).EndInit();
			this.SplitCntnr.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnr.Panel2)).EndInit();
			this.SplitCntnr.Panel2.ResumeLayout(false);
			this.SplitCntnr.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnr)).EndInit();
			this.SplitCntnr.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrTop.Panel1)).EndInit();
			this.SplitCntnrTop.Panel1.ResumeLayout(false);
			this.SplitCntnrTop.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrTop.Panel2)).EndInit();
			this.SplitCntnrTop.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrTop)).EndInit();
			this.SplitCntnrTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrBottom.Panel1)).EndInit();
			this.SplitCntnrBottom.Panel1.ResumeLayout(false);
			this.SplitCntnrBottom.Panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrBottom.Panel2)).EndInit();
			this.SplitCntnrBottom.Panel2.ResumeLayout(false);
			this.SplitCntnrBottom.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.SplitCntnrBottom)).EndInit();
			this.SplitCntnrBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeList2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.BarButtonItem SlctDrctry;
		private DevExpress.XtraBars.BarButtonItem ZoomIn;
		private DevExpress.XtraBars.BarButtonItem ZoomOut;
		private DevExpress.XtraBars.BarButtonItem NewArticle;
		private DevExpress.XtraBars.BarButtonItem FitWidthHghtt;
		private DevExpress.XtraBars.BarButtonItem SaveSlctn;
		private DevExpress.XtraBars.BarButtonItem Nacins;
		private DevExpress.XtraBars.BarCheckItem SelectCageToolOpts;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.SplitContainerControl SplitCntnr;
		private DevExpress.XtraEditors.LabelControl LblPrpts;
		private DevExpress.XtraTreeList.TreeList treeList1;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
		private DevExpress.XtraEditors.SplitContainerControl SplitCntnrTop;
		private DevExpress.XtraEditors.SplitContainerControl SplitCntnrBottom;
		private DevExpress.XtraEditors.LabelControl LblCntnrTop;
		private DevExpress.XtraTreeList.TreeList treeList2;
		private DevExpress.XtraEditors.LabelControl LblCntnrBottom;
		private DevExpress.XtraEditors.LabelControl LblDtls;
		#endregion
	}
}
