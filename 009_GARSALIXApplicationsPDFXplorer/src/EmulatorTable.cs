/*
 * Shows a modal dialog in which the user types image data as text, parses that text into a PDF
 * array and hands it back, paired with an object built from the path in one mode. The caller first
 * calls LoadConnection to set the caption, label, mode and decoder images, then shows the form.
 * The Load Image button parses the memo text and closes the dialog with OK only when parsing
 * yields an object. After the dialog closes, ToggleMenu reads the mode and the imageObject stored
 * by the click handler and returns them to the caller.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
    public class EmulatorTable : DevExpress.XtraEditors.XtraForm, EmulatorContext
    {
        #region Constructors
        private String caption = null;
        public EmulatorTable()
		{
			GenerateView();
		}
        #endregion

        private IContainer components = null;

        #region Install actions for Controls
        /// <summary>
        /// Call this before showing the dialog. Each call adds one more entry to the decoder combo
        /// while the selection stays at index 0, so a second call on the same instance leaves two
        /// entries.
        /// </summary>
        internal void LoadConnection(String caption, String labelText, char mode,
            SharedImageCollection images)
        {
            this.Text = caption;
            this.mode = mode;
            labelTitle.Text = labelText;
            // mode is a char, so this compares against the character with code 3, not the digit
            // '3'. In that mode the path is locked and filled with fixed text, so the empty-path
            // check in Button_Clicked always passes.
            pathEdit.ReadOnly = mode == 3;
            if (mode == 3)
                pathEdit.Text = LineManager.ExtractControl(675062);
            decoderCombo.Properties.SmallImages = images;
            // Adds a single decoder entry using image index 0 and selects it. The combo is
            // read-only, so the user cannot pick another entry.
            decoderCombo.Properties.Items.Add(LineManager.ExtractControl(657422), LineManager.ExtractControl(527484), 0);
            decoderCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// Handles the Load Image button only. It checks pathEdit, but the text it actually parses
        /// comes from dataMemo.
        /// </summary>
        void Button_Clicked(object sender, EventArgs e)
        {
            // A path made only of whitespace counts as empty. The message is shown, nothing is
            // parsed, and the dialog stays open.
            if (pathEdit.Text.Trim() == "")
            {
                DialogResult result = XtraMessageBox.Show(
                    LineManager.ExtractControl(675067), LineManager.ExtractControl(662365), MessageBoxButtons.OK);
            }
            else
            {
                String text = dataMemo.Text.Trim();
                // When the trimmed text begins with the prefix, its first four characters are
                // removed; for example, a 10-character text keeps its last 6 characters.
                if (text.StartsWith(LineManager.ExtractControl(347636)))
                {
                    text = text.Substring(4);
                }
                // The text is encoded as UTF-8 and wrapped in a stream for ReferenceService.
                // BuildFile receives an empty buffer with zero offsets, and its result is kept in
                // imageObject for ToggleMenu.
                ReferenceService service = new ReferenceService(new FixedCapacityStream(Encoding.UTF8.GetBytes(text)));
                imageObject = service.BuildFile(new byte[0], 0, 0);
                // A null result means the text did not parse. The message is shown, the dialog
                // stays open, and imageObject stays null until a later click succeeds.
                if (imageObject == null)
                {
                    DialogResult result = XtraMessageBox.Show(LineManager.ExtractControl(675104),
                        LineManager.ExtractControl(662365), MessageBoxButtons.OK);
                }
                else
                    this.DialogResult = DialogResult.OK;
            }
        }
        #endregion

        #region Refer Controls
        /// <summary>
        /// Always returns two slots. Slot 0 holds a GroupEditor only in mode 1 and is null
        /// otherwise. Slot 1 is imageObject, which is null if no load succeeded; the OK button
        /// closes the dialog with OK without parsing anything, so callers must check both slots for
        /// null.
        /// </summary>
        public PdfObject[] ToggleMenu()
        {
            PdfObject[] entries = new PdfObject[2];
            if (mode == 1)
            {
                // Joins a fixed prefix with the path text as typed, without trimming.
                entries[0] = new GroupEditor(LineManager.ExtractControl(2002) + pathEdit.Text);
            }
            entries[1] = imageObject;
            return entries;
        }
        #endregion

        #region Clean up any Resources being used.
        protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit dispose with a non-null container; the
			// base form always gets to release its own resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion

        #region AppCode
        /// <summary>
        /// Builds and places every control. BeginInit and SuspendLayout hold back property
        /// processing and layout until the matching EndInit and ResumeLayout at the end.
        /// </summary>
        private void GenerateView()
		{
			this.labelTitle = new DevExpress.XtraEditors.LabelControl();
			this.labelHint = new DevExpress.XtraEditors.LabelControl();
			this.labelPath = new DevExpress.XtraEditors.LabelControl();
			this.pathEdit = new DevExpress.XtraEditors.TextEdit();
			this.loadButton = new DevExpress.XtraEditors.SimpleButton();
			this.okButton = new DevExpress.XtraEditors.SimpleButton();
			this.decoderCombo = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this.dataMemo = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.pathEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.decoderCombo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataMemo.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControl1
			// 
			this.labelTitle.Location = new System.Drawing.Point(19, 18);
			this.labelTitle.Margin = new System.Windows.Forms.Padding(5);
			this.labelTitle.Name = "labelControl1";
			this.labelTitle.Size = new System.Drawing.Size(86, 17);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Browse Images";
			// 
			// labelControl2
			// 
			this.labelHint.Location = new System.Drawing.Point(19, 90);
			this.labelHint.Margin = new System.Windows.Forms.Padding(5);
			this.labelHint.Name = "labelControl2";
			this.labelHint.Size = new System.Drawing.Size(535, 17);
			this.labelHint.TabIndex = 3;
			this.labelHint.Text = "Or, Type the Image Data in the text area provided below, with decoder and bits-per" +
    "-pixel.";
			// 
			// labelControl3
			// 
			this.labelPath.Location = new System.Drawing.Point(19, 52);
			this.labelPath.Margin = new System.Windows.Forms.Padding(5);
			this.labelPath.Name = "labelControl3";
			this.labelPath.Size = new System.Drawing.Size(35, 17);
			this.labelPath.TabIndex = 4;
			this.labelPath.Text = "Path :";
			// 
			// image
			// 
			this.pathEdit.Location = new System.Drawing.Point(76, 46);
			this.pathEdit.Margin = new System.Windows.Forms.Padding(5);
			this.pathEdit.Name = "image";
			this.pathEdit.Size = new System.Drawing.Size(447, 24);
			this.pathEdit.TabIndex = 5;
			// 
			// buttonCancel
			// 
			this.loadButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.loadButton.Location = new System.Drawing.Point(19, 406);
			this.loadButton.Margin = new System.Windows.Forms.Padding(5);
			this.loadButton.Name = "buttonCancel";
			this.loadButton.Size = new System.Drawing.Size(100, 28);
			this.loadButton.TabIndex = 6;
			this.loadButton.Text = "Load Image";
			// Only loadButton is wired to a handler, so it is the only path that parses the memo
			// and sets imageObject.
			this.loadButton.Click += new System.EventHandler(Button_Clicked);
			// 
			// buttonOK
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			// Setting DialogResult makes this button close the modal form with OK on its own,
			// without running Button_Clicked.
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(129, 406);
			this.okButton.Margin = new System.Windows.Forms.Padding(5);
			this.okButton.Name = "buttonOK";
			this.okButton.Size = new System.Drawing.Size(100, 28);
			this.okButton.TabIndex = 7;
			this.okButton.Text = "OK";
			// 
			// checkBox
			// 
			this.decoderCombo.Location = new System.Drawing.Point(79, 4);
			this.decoderCombo.Margin = new System.Windows.Forms.Padding(5);
			this.decoderCombo.Name = "checkBox";
			this.decoderCombo.Properties.AutoHeight = false;
			this.decoderCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			// Read-only, so the entry chosen in LoadConnection cannot be changed from the UI.
			this.decoderCombo.Properties.ReadOnly = true;
			this.decoderCombo.Size = new System.Drawing.Size(184, 30);
			this.decoderCombo.TabIndex = 8;
			// 
			// text
			// 
			this.dataMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			// This placeholder is the memo's initial content. If the user does not replace it, it
			// is what Button_Clicked parses. The memo is anchored top, bottom and left, so only
			// its height follows form resizing.
			this.dataMemo.EditValue = "Image Path";
			this.dataMemo.Location = new System.Drawing.Point(19, 123);
			this.dataMemo.Name = "text";
			this.dataMemo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dataMemo.Properties.Appearance.Options.UseFont = true;
			this.dataMemo.Size = new System.Drawing.Size(504, 279);
			this.dataMemo.TabIndex = 9;
			// 
			// EmulatorTable
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(543, 452);
			this.Controls.Add(this.dataMemo);
			this.Controls.Add(this.decoderCombo);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.loadButton);
			this.Controls.Add(this.pathEdit);
			this.Controls.Add(this.labelPath);
			this.Controls.Add(this.labelHint);
			this.Controls.Add(this.labelTitle);
			this.IconOptions.Image = global::GARSALIX.Applications.PDFXplorer.Properties.Resources.GARSALIX_Applications_PDFXplorer_64;
			this.Margin = new System.Windows.Forms.Padding(5);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EmulatorTable";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PDFXplorer (Image Loading)";
			((System.ComponentModel.ISupportInitialize)(this.pathEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.decoderCombo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataMemo.Properties)).EndInit();
			// Layout resumes without an immediate pass, and PerformLayout then applies all pending
			// changes in a single pass.
			this.ResumeLayout(false);
			this.PerformLayout();

		}
        #endregion

        #region ControlVariables
        /// <summary>
        /// Set by LoadConnection. A value of 3 locks and prefills the path, and a value of 1 makes
        /// ToggleMenu add the path entry.
        /// </summary>
        char mode;
		/// <summary>
		/// Filled only by a successful Button_Clicked and read by ToggleMenu; it stays null until
		/// then.
		/// </summary>
		PdfArray imageObject;
		private DevExpress.XtraEditors.LabelControl labelTitle;
		private DevExpress.XtraEditors.LabelControl labelHint;
		private DevExpress.XtraEditors.LabelControl labelPath;
		private DevExpress.XtraEditors.TextEdit pathEdit;
		private DevExpress.XtraEditors.SimpleButton loadButton;
		private DevExpress.XtraEditors.SimpleButton okButton;
		private DevExpress.XtraEditors.ImageComboBoxEdit decoderCombo;
		private DevExpress.XtraEditors.MemoEdit dataMemo;
        #endregion


    }

}
