namespace GARSALIX.Applications.PDFXplorer
{
	partial class StoreEditor
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
			this.treeList = new DevExpress.XtraTreeList.TreeList();
			this.tlcName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcTypeName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.repItemReadOnlyTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.propertyStoreEditor = new GARSALIX.Applications.PDFXplorer.DomainService();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel1)).BeginInit();
			this.splitContainerControl.Panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel2)).BeginInit();
			this.splitContainerControl.Panel2.SuspendLayout();
			this.splitContainerControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repItemReadOnlyTextEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// splitContainerControl
			// 
			this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.splitContainerControl.Horizontal = false;
			this.splitContainerControl.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl.Name = "splitContainerControl";
			// 
			// splitContainerControl.Panel1
			// 
			this.splitContainerControl.Panel1.Controls.Add(this.treeList);
			this.splitContainerControl.Panel1.Text = "Panel1";
			// 
			// splitContainerControl.Panel2
			// 
			this.splitContainerControl.Panel2.Controls.Add(this.propertyStoreEditor);
			this.splitContainerControl.Panel2.Text = "Panel2";
			this.splitContainerControl.Size = new System.Drawing.Size(569, 372);
			this.splitContainerControl.SplitterPosition = 230;
			this.splitContainerControl.TabIndex = 1;
			this.splitContainerControl.Text = "splitContainerControl1";
			// 
			// treeList
			// 
			this.treeList.Appearance.FocusedRow.BackColor = System.Drawing.SystemColors.Highlight;
			this.treeList.Appearance.FocusedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.treeList.Appearance.FocusedRow.Options.UseBackColor = true;
			this.treeList.Appearance.FocusedRow.Options.UseForeColor = true;
			this.treeList.Appearance.Row.Options.UseTextOptions = true;
			this.treeList.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.treeList.Appearance.SelectedRow.BackColor = System.Drawing.SystemColors.Highlight;
			this.treeList.Appearance.SelectedRow.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.treeList.Appearance.SelectedRow.Options.UseBackColor = true;
			this.treeList.Appearance.SelectedRow.Options.UseForeColor = true;
			this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcName,
            this.tlcValue,
            this.tlcTypeName});
			this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeList.Location = new System.Drawing.Point(0, 0);
			this.treeList.Name = "treeList";
			this.treeList.OptionsView.AutoWidth = false;
			this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit,
            this.repositoryItemTextEdit,
            this.repositoryItemSpinEdit,
            this.repItemReadOnlyTextEdit});
			this.treeList.Size = new System.Drawing.Size(569, 230);
			this.treeList.TabIndex = 1;
			this.treeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnCustomNodeCellEdit);
			this.treeList.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.OnBeforeExpand);
			this.treeList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnCellValueChanged);
			this.treeList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnValidatingEditor);
			this.treeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
			// 
			// tlcName
			// 
			this.tlcName.Caption = "Name";
			this.tlcName.FieldName = "tlcName";
			this.tlcName.MinWidth = 32;
			this.tlcName.Name = "tlcName";
			this.tlcName.OptionsColumn.AllowMove = false;
			this.tlcName.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcName.OptionsColumn.AllowSort = false;
			this.tlcName.OptionsColumn.FixedWidth = true;
			this.tlcName.OptionsColumn.ReadOnly = true;
			this.tlcName.OptionsColumn.ShowInCustomizationForm = false;
			this.tlcName.OptionsFilter.AllowAutoFilter = false;
			this.tlcName.OptionsFilter.AllowFilter = false;
			this.tlcName.Visible = true;
			this.tlcName.VisibleIndex = 0;
			this.tlcName.Width = 158;
			// 
			// tlcValue
			// 
			this.tlcValue.Caption = "Value";
			this.tlcValue.FieldName = "Value";
			this.tlcValue.Name = "tlcValue";
			this.tlcValue.OptionsColumn.AllowMove = false;
			this.tlcValue.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcValue.OptionsColumn.AllowSort = false;
			this.tlcValue.OptionsColumn.FixedWidth = true;
			this.tlcValue.OptionsColumn.ReadOnly = true;
			this.tlcValue.Visible = true;
			this.tlcValue.VisibleIndex = 1;
			this.tlcValue.Width = 200;
			// 
			// tlcTypeName
			// 
			this.tlcTypeName.Caption = "Length";
			this.tlcTypeName.FieldName = "Length";
			this.tlcTypeName.Name = "tlcTypeName";
			this.tlcTypeName.OptionsColumn.AllowMove = false;
			this.tlcTypeName.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcTypeName.OptionsColumn.AllowSort = false;
			this.tlcTypeName.OptionsColumn.FixedWidth = true;
			this.tlcTypeName.OptionsFilter.AllowAutoFilter = false;
			this.tlcTypeName.OptionsFilter.AllowFilter = false;
			this.tlcTypeName.Visible = true;
			this.tlcTypeName.VisibleIndex = 2;
			this.tlcTypeName.Width = 98;
			// 
			// repositoryItemCheckEdit
			// 
			this.repositoryItemCheckEdit.AutoHeight = false;
			this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
			// 
			// repositoryItemTextEdit
			// 
			this.repositoryItemTextEdit.AutoHeight = false;
			this.repositoryItemTextEdit.Name = "repositoryItemTextEdit";
			// 
			// repositoryItemSpinEdit
			// 
			this.repositoryItemSpinEdit.AutoHeight = false;
			this.repositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemSpinEdit.Name = "repositoryItemSpinEdit";
			// 
			// repItemReadOnlyTextEdit
			// 
			this.repItemReadOnlyTextEdit.AutoHeight = false;
			this.repItemReadOnlyTextEdit.Name = "repItemReadOnlyTextEdit";
			this.repItemReadOnlyTextEdit.ReadOnly = true;
			// 
			// propertyEditor
			// 
			this.propertyStoreEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyStoreEditor.Location = new System.Drawing.Point(0, 0);
			this.propertyStoreEditor.Name = "propertyEditor";
			this.propertyStoreEditor.Size = new System.Drawing.Size(569, 138);
			this.propertyStoreEditor.TabIndex = 0;
			// 
			// StoreEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControl);
			this.Name = "StoreEditor";
			this.Size = new System.Drawing.Size(569, 372);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel1)).EndInit();
			this.splitContainerControl.Panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl.Panel2)).EndInit();
			this.splitContainerControl.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
			this.splitContainerControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repItemReadOnlyTextEdit)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
		private DevExpress.XtraTreeList.TreeList treeList;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcValue;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcTypeName;
		private DomainService propertyStoreEditor;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repItemReadOnlyTextEdit;
	}
}
