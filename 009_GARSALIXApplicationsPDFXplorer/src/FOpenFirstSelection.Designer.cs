using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace GARSALIX.Applications.PDFXplorer
{
    partial class FOpenFirstSelection
    {
        private void InitializeComponent()
        {
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.imageComboBoxEdit1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.xtraCheckEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraCheckEdit1.Properties)).BeginInit();
            base.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(QueueHelper.SearchFile(2672203), QueueHelper.SearchFile(2672207));
            this.labelControl1.Margin = new System.Windows.Forms.Padding(QueueHelper.SearchFile(2672211));
            this.labelControl1.Name = LineManager.ExtractControl(675187);
            this.labelControl1.Size = new System.Drawing.Size(QueueHelper.SearchFile(2672215), QueueHelper.SearchFile(2672219));
            this.labelControl1.TabIndex = QueueHelper.SearchFile(2672223);
            this.labelControl1.Text = LineManager.ExtractControl(658090);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(QueueHelper.SearchFile(2672227), QueueHelper.SearchFile(2672231));
            this.labelControl3.Margin = new System.Windows.Forms.Padding(QueueHelper.SearchFile(2672235));
            this.labelControl3.Name = LineManager.ExtractControl(666065);
            this.labelControl3.Size = new System.Drawing.Size(QueueHelper.SearchFile(2672239), QueueHelper.SearchFile(2672243));
            this.labelControl3.TabIndex = QueueHelper.SearchFile(2672247);
            this.labelControl3.Text = LineManager.ExtractControl(675212);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(QueueHelper.SearchFile(2672251), QueueHelper.SearchFile(2672255));
            this.labelControl2.Margin = new System.Windows.Forms.Padding(QueueHelper.SearchFile(2672259));
            this.labelControl2.Name = LineManager.ExtractControl(666135);
            this.labelControl2.Size = new System.Drawing.Size(QueueHelper.SearchFile(2672263), QueueHelper.SearchFile(2672267));
            this.labelControl2.TabIndex = QueueHelper.SearchFile(2672271);
            this.labelControl2.Text = LineManager.ExtractControl(675497);
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new System.Drawing.Point(QueueHelper.SearchFile(2672275), QueueHelper.SearchFile(2672279));
            this.textEdit1.Margin = new System.Windows.Forms.Padding(QueueHelper.SearchFile(2672283));
            this.textEdit1.Name = LineManager.ExtractControl(675236);
            this.textEdit1.Size = new System.Drawing.Size(QueueHelper.SearchFile(2672287), QueueHelper.SearchFile(2672291));
            this.textEdit1.TabIndex = QueueHelper.SearchFile(2672295);
            // 
            // simpleButton2
            // 
            this.simpleButton2.Anchor = (AnchorStyles)QueueHelper.SearchFile(2672299);
            this.simpleButton2.Location = new System.Drawing.Point(QueueHelper.SearchFile(2672303), QueueHelper.SearchFile(2672307));
            this.simpleButton2.Margin = new System.Windows.Forms.Padding(QueueHelper.SearchFile(2672311));
            this.simpleButton2.Name = LineManager.ExtractControl(675251);
            this.simpleButton2.Size = new System.Drawing.Size(QueueHelper.SearchFile(2672315), QueueHelper.SearchFile(2672319));
            this.simpleButton2.TabIndex = QueueHelper.SearchFile(2672323);
            this.simpleButton2.Text = LineManager.ExtractControl(675262);
            this.simpleButton2.Click += new EventHandler(simpleButton2_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = (AnchorStyles)QueueHelper.SearchFile(2672327);
            this.simpleButton1.DialogResult = (DialogResult)QueueHelper.SearchFile(2672331);
            this.simpleButton1.Location = new System.Drawing.Point(QueueHelper.SearchFile(2672335), QueueHelper.SearchFile(2672339));
            this.simpleButton1.Margin = new System.Windows.Forms.Padding(QueueHelper.SearchFile(2672343));
            this.simpleButton1.Name = LineManager.ExtractControl(675267);
            this.simpleButton1.Size = new System.Drawing.Size(QueueHelper.SearchFile(2672347), QueueHelper.SearchFile(2672351));
            this.simpleButton1.TabIndex = QueueHelper.SearchFile(2672355);
            this.simpleButton1.Text = LineManager.ExtractControl(675286);
            // 
            // imageComboBoxEdit1
            // 
            this.imageComboBoxEdit1.Location = new System.Drawing.Point(QueueHelper.SearchFile(2672359), QueueHelper.SearchFile(2672363));
            this.imageComboBoxEdit1.Margin = new System.Windows.Forms.Padding(QueueHelper.SearchFile(2672367));
            this.imageComboBoxEdit1.Name = LineManager.ExtractControl(675299);
            DevExpress.XtraEditors.Controls.EditorButton[] comboButtons = new DevExpress.XtraEditors.Controls.EditorButton[QueueHelper.SearchFile(2672371)];
            comboButtons[QueueHelper.SearchFile(2672375)] = new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)QueueHelper.SearchFile(2672379));
            this.imageComboBoxEdit1.Properties.Buttons.AddRange(comboButtons);
            this.imageComboBoxEdit1.Properties.ReadOnly = QueueHelper.SearchFile(2672383) != 0;
            this.imageComboBoxEdit1.Size = new System.Drawing.Size(QueueHelper.SearchFile(2672387), QueueHelper.SearchFile(2672391));
            this.imageComboBoxEdit1.TabIndex = QueueHelper.SearchFile(2672395);
            // 
            // memoEdit1
            // 
            this.memoEdit1.Anchor = (AnchorStyles)QueueHelper.SearchFile(2672399);
            this.memoEdit1.EditValue = LineManager.ExtractControl(675520);
            this.memoEdit1.Location = new System.Drawing.Point(QueueHelper.SearchFile(2672403), QueueHelper.SearchFile(2672407));
            this.memoEdit1.Name = LineManager.ExtractControl(675531);
            this.memoEdit1.Properties.Appearance.Font = new System.Drawing.Font(LineManager.ExtractControl(1341), (float)QueueHelper.ToggleDialog(2672411), (FontStyle)QueueHelper.SearchFile(2672415), (GraphicsUnit)QueueHelper.SearchFile(2672419), (byte)QueueHelper.SearchFile(2672423));
            this.memoEdit1.Properties.Appearance.Options.UseFont = QueueHelper.SearchFile(2672427) != 0;
            this.memoEdit1.Properties.ScrollBars = (ScrollBars)QueueHelper.SearchFile(2672431);
            this.memoEdit1.Size = new System.Drawing.Size(QueueHelper.SearchFile(2672435), QueueHelper.SearchFile(2672439));
            this.memoEdit1.TabIndex = QueueHelper.SearchFile(2672443);
            // 
            // xtraCheckEdit1
            // 
            this.xtraCheckEdit1.Anchor = (AnchorStyles)QueueHelper.SearchFile(2672447);
            this.xtraCheckEdit1.Location = new System.Drawing.Point(QueueHelper.SearchFile(2672451), QueueHelper.SearchFile(2672455));
            this.xtraCheckEdit1.Name = LineManager.ExtractControl(675566);
            this.xtraCheckEdit1.Properties.Caption = LineManager.ExtractControl(675607);
            this.xtraCheckEdit1.Size = new System.Drawing.Size(QueueHelper.SearchFile(2672459), QueueHelper.SearchFile(2672463));
            this.xtraCheckEdit1.TabIndex = QueueHelper.SearchFile(2672467);
            // 
            // FOpenFirstSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(QueueHelper.ToggleDialog(2672471), QueueHelper.ToggleDialog(2672475));
            this.AutoScaleMode = (AutoScaleMode)QueueHelper.SearchFile(2672479);
            this.ClientSize = new System.Drawing.Size(QueueHelper.SearchFile(2672483), QueueHelper.SearchFile(2672487));
            base.Controls.Add(this.xtraCheckEdit1);
            base.Controls.Add(this.memoEdit1);
            base.Controls.Add(this.imageComboBoxEdit1);
            base.Controls.Add(this.simpleButton1);
            base.Controls.Add(this.simpleButton2);
            base.Controls.Add(this.textEdit1);
            base.Controls.Add(this.labelControl2);
            base.Controls.Add(this.labelControl3);
            base.Controls.Add(this.labelControl1);
            this.IconOptions.Image = FileSite.GARSALIX_Applications_PDFXplorer_64;
            base.Margin = new System.Windows.Forms.Padding(QueueHelper.SearchFile(2672491));
            base.MaximizeBox = QueueHelper.SearchFile(2672495) != 0;
            base.MinimizeBox = QueueHelper.SearchFile(2672499) != 0;
            base.Name = LineManager.ExtractControl(675678);
            base.ShowInTaskbar = QueueHelper.SearchFile(2672503) != 0;
            base.StartPosition = (FormStartPosition)QueueHelper.SearchFile(2672507);
            this.Text = LineManager.ExtractControl(675719);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraCheckEdit1.Properties)).EndInit();
            base.ResumeLayout(QueueHelper.SearchFile(2672511) != 0);
            base.PerformLayout();
        }

        private LabelControl labelControl1;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private TextEdit textEdit1;
        private SimpleButton simpleButton2;
        private SimpleButton simpleButton1;
        private ImageComboBoxEdit imageComboBoxEdit1;
        private MemoEdit memoEdit1;
        private CheckEdit xtraCheckEdit1;
    }
}
