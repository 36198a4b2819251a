namespace GARSALIX.Applications.PDFXplorer {

    partial class DirectoryTable { 

            #region Windows Form Designer generated code

/// <summary> 
/// 设计器支持所需的方法 - 不要修改 
/// 使用代码编辑器修改此方法的内容。 
/// </summary> 
    private void SortOutline() {
                    this.currentCategory = new DevExpress.XtraEditors.LabelControl();
                    this.containerHandle = new DevExpress.XtraEditors.LabelControl();
                    this.outputInitialized = new DevExpress.XtraEditors.LabelControl();
                    this.rootName = new DevExpress.XtraEditors.TextEdit();
                    this.currentColor = new DevExpress.XtraEditors.TextEdit();
                    this.managerID = new DevExpress.XtraEditors.SimpleButton();
                    this.propStoreCount = new DevExpress.XtraEditors.SimpleButton();
                    this.syncObjectEnabled = new DevExpress.XtraEditors.ImageComboBoxEdit();
                    this.activeLog = new DevExpress.XtraEditors.TextEdit();
                    this.namesToken = new DevExpress.XtraEditors.RadioGroup();
                    ((System.ComponentModel.ISupportInitialize)(this.rootName.Properties)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(this.currentColor.Properties)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(this.syncObjectEnabled.Properties)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(this.activeLog.Properties)).BeginInit();
                    ((System.ComponentModel.ISupportInitialize)(this.namesToken.Properties)).BeginInit();
                    this.SuspendLayout();
                    // 
                    // label1
                    // 
                    this.currentCategory.Location = new System.Drawing.Point(12, 20);
                    this.currentCategory.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                    this.currentCategory.Name = "label1";
                    this.currentCategory.Size = new System.Drawing.Size(112, 25);
                    this.currentCategory.TabIndex = 0;
                    this.currentCategory.Text = "Variable Name:";
                    // 
                    // label2
                    // 
                    this.containerHandle.Location = new System.Drawing.Point(12, 55);
                    this.containerHandle.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                    this.containerHandle.Name = "label2";
                    this.containerHandle.Size = new System.Drawing.Size(112, 25);
                    this.containerHandle.TabIndex = 1;
                    this.containerHandle.Text = "Variable Type:";
                    // 
                    // label3
                    // 
                    this.outputInitialized.Location = new System.Drawing.Point(12, 89);
                    this.outputInitialized.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                    this.outputInitialized.Name = "label3";
                    this.outputInitialized.Size = new System.Drawing.Size(112, 25);
                    this.outputInitialized.TabIndex = 2;
                    this.outputInitialized.Text = "Variable Value:";
                    // 
                    // variableNameTextBox
                    // 
                    this.rootName.Location = new System.Drawing.Point(133, 15);
                    this.rootName.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                    this.rootName.Name = "variableNameTextBox";
                    this.rootName.Size = new System.Drawing.Size(316, 32);
                    this.rootName.TabIndex = 3;
                    // 
                    // variableValueTextBox
                    // 
                    this.currentColor.EditValue = "";
                    this.currentColor.Location = new System.Drawing.Point(133, 85);
                    this.currentColor.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                    this.currentColor.Name = "variableValueTextBox";
                    this.currentColor.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                    this.currentColor.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
                    this.currentColor.Properties.MaskSettings.Set("mask", "n");
                    this.currentColor.Properties.MaskSettings.Set("UseMaskAsDisplayFormat", true);
                    this.currentColor.Properties.UseMaskAsDisplayFormat = true;
                    this.currentColor.Size = new System.Drawing.Size(316, 32);
                    this.currentColor.TabIndex = 4;
                    this.currentColor.Visible = false;
                    // 
                    // OK
                    // 
                    this.managerID.Location = new System.Drawing.Point(109, 261);
                    this.managerID.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                    this.managerID.Name = "OK";
                    this.managerID.Size = new System.Drawing.Size(111, 40);
                    this.managerID.TabIndex = 5;
                    this.managerID.Text = "OK";
                    this.managerID.Click += new System.EventHandler(this.OpenPartition);
                    // 
                    // Cancel
                    // 
                    this.propStoreCount.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.propStoreCount.Location = new System.Drawing.Point(324, 261);
                    this.propStoreCount.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                    this.propStoreCount.Name = "Cancel";
                    this.propStoreCount.Size = new System.Drawing.Size(111, 40);
                    this.propStoreCount.TabIndex = 6;
                    this.propStoreCount.Text = "Cancel";
                    // 
                    // imageComboBoxEdit1
                    // 
                    this.syncObjectEnabled.Location = new System.Drawing.Point(133, 50);
                    this.syncObjectEnabled.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                    this.syncObjectEnabled.Name = "imageComboBoxEdit1";
                    this.syncObjectEnabled.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
                    this.syncObjectEnabled.Size = new System.Drawing.Size(316, 32);
                    this.syncObjectEnabled.TabIndex = 7;
                    this.syncObjectEnabled.SelectedIndexChanged += new System.EventHandler(this.ResolveGroup);
                    // 
                    // textEdit1
                    // 
                    this.activeLog.Location = new System.Drawing.Point(364, 161);
                    this.activeLog.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                    this.activeLog.Name = "textEdit1";
                    this.activeLog.Size = new System.Drawing.Size(85, 32);
                    this.activeLog.TabIndex = 8;
                    this.activeLog.Visible = false;
                    // 
                    // radioGroup1
                    // 
                    this.namesToken.EditValue = false;
                    this.namesToken.Location = new System.Drawing.Point(131, 160);
                    this.namesToken.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                    this.namesToken.Name = "radioGroup1";
                    this.namesToken.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
                    this.namesToken.Properties.Appearance.Options.UseBackColor = true;
                    this.namesToken.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "True"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "False")});
                    this.namesToken.Size = new System.Drawing.Size(316, 32);
                    this.namesToken.TabIndex = 9;
                    this.namesToken.Visible = false;
                    // 
                    // Variable
                    // 
                    this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 23F);
                    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                    this.ClientSize = new System.Drawing.Size(451, 315);
                    this.Controls.Add(this.namesToken);
                    this.Controls.Add(this.activeLog);
                    this.Controls.Add(this.syncObjectEnabled);
                    this.Controls.Add(this.propStoreCount);
                    this.Controls.Add(this.managerID);
                    this.Controls.Add(this.currentColor);
                    this.Controls.Add(this.rootName);
                    this.Controls.Add(this.outputInitialized);
                    this.Controls.Add(this.containerHandle);
                    this.Controls.Add(this.currentCategory);
                    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                    this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
                    this.MaximizeBox = false;
                    this.MinimizeBox = false;
                    this.Name = "Variable";
                    this.ShowInTaskbar = false;
                    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    this.Text = "Add/Edit T-SQL Variable";
                    ((System.ComponentModel.ISupportInitialize)(this.rootName.Properties)).EndInit();
                    ((System.ComponentModel.ISupportInitialize)(this.currentColor.Properties)).EndInit();
                    ((System.ComponentModel.ISupportInitialize)(this.syncObjectEnabled.Properties)).EndInit();
                    ((System.ComponentModel.ISupportInitialize)(this.activeLog.Properties)).EndInit();
                    ((System.ComponentModel.ISupportInitialize)(this.namesToken.Properties)).EndInit();
                    this.ResumeLayout(false);
                    this.PerformLayout();

            }

            #endregion

            private DevExpress.XtraEditors.LabelControl currentCategory;
            private DevExpress.XtraEditors.LabelControl containerHandle;
            private DevExpress.XtraEditors.LabelControl outputInitialized;
            private DevExpress.XtraEditors.TextEdit rootName;
            private DevExpress.XtraEditors.TextEdit currentColor;
            private DevExpress.XtraEditors.SimpleButton managerID;
            private DevExpress.XtraEditors.SimpleButton propStoreCount;
            private DevExpress.XtraEditors.ImageComboBoxEdit syncObjectEnabled;
            private DevExpress.XtraEditors.TextEdit activeLog;
            private DevExpress.XtraEditors.RadioGroup namesToken;
    }
} 
