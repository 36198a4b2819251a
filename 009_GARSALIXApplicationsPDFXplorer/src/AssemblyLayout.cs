/*
 * Drives a modal DevExpress dialog that collects the settings for one hyperlink action and turns
 * them into an array of PdfObject values. A caller constructs the form, calls LoadConnection to
 * set the title, the label, the URI box and the five combo choices, shows the dialog, and
 * afterwards calls ToggleMenu. Choosing a combo item runs ExitTemplate, which calls EditMenu to
 * adjust the editor of the previous choice and then adjusts the editor of the new one. The field
 * keywordsID carries the current choice from ExitTemplate to EditMenu and ToggleMenu. The OK
 * button closes the dialog only once the URI box holds non-blank text.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// HyperlinkStreamPanel dialog to assist user while creating add hyperlink streams on PDF pages.
    /// </summary>
    public class AssemblyLayout : XtraForm, EmulatorContext
    {
        /// <summary>
        /// Value string of the combo item selected last, or null until the first selection;
        /// EditMenu and ToggleMenu branch on it, and it is written only at the end of ExitTemplate.
        /// </summary>
        private string keywordsID;
        /// <summary>
        /// Kind code given to LoadConnection as firstCategory; ToggleMenu compares it with a
        /// looked-up number to decide whether the URI text goes into the array.
        /// </summary>
        private char windowAvailable;
        /// <summary>
        /// Initializes a new instance of the <see cref="AssemblyLayout" /> class.
        /// </summary>
        public AssemblyLayout()
        {
            // With no choice recorded, the first ExitTemplate call matches no branch of EditMenu.
            keywordsID = null;
            lastHandler = null;
            // Must run before the next lines, since it creates the controls whose visibility they
            // set from looked-up values.
            GenerateView();
            nodeInitialized.Visible = QueueHelper.SearchFile(2673771) !=0;
            logCount.Visible = QueueHelper.SearchFile(2673775) != 0;
            firstValues.Visible = QueueHelper.SearchFile(2673779) != 0;
        }

        /// <summary>
        /// Fills the dialog for one use, after construction and before showing it. The parameters
        /// keywordsID, windowAvailable and lastHandler hide the fields of the same names, so the
        /// title, label text and image collection come from the arguments, and only
        /// this.windowAvailable writes a field.
        /// </summary>
        internal void LoadConnection(string keywordsID, string windowAvailable, char firstCategory, DevExpress.Utils.SharedImageCollection lastHandler)
        {
            Text = keywordsID;
            this.windowAvailable = firstCategory;
            previousLock.Text = windowAvailable;
            // The char is compared with the looked-up int by its numeric code; a match makes the
            // URI box read-only, and a match on the next lookup prefills it with fixed text.
            urlLength.ReadOnly = firstCategory == QueueHelper.SearchFile(2673179);
            if (firstCategory == QueueHelper.SearchFile(2673183))
            {
                urlLength.Text = LineManager.ExtractControl(675062);
            }
            // Each Items.Add call takes a description, a value string and an image index into this
            // collection; the value strings are what ExitTemplate, EditMenu and ToggleMenu compare
            // against later.
            managerCache.Properties.SmallImages = lastHandler;
            managerCache.Properties.Items.Add(
                LineManager.ExtractControl(669484), LineManager.ExtractControl(675930),
                QueueHelper.SearchFile(2673187));
            managerCache.Properties.Items.Add(
                LineManager.ExtractControl(2379), LineManager.ExtractControl(25531),
                QueueHelper.SearchFile(2673191));
            managerCache.Properties.Items.Add(
                LineManager.ExtractControl(669493), LineManager.ExtractControl(527605),
                QueueHelper.SearchFile(2673195));
            managerCache.Properties.Items.Add(
                LineManager.ExtractControl(669502), LineManager.ExtractControl(524464),
                QueueHelper.SearchFile(2673199));
            managerCache.Properties.Items.Add(
                LineManager.ExtractControl(669515), LineManager.ExtractControl(675939),
                QueueHelper.SearchFile(2673203));
            // Setting SelectedIndex once the items exist can raise SelectedIndexChanged, which
            // runs ExitTemplate and sets up the editors for the initial choice before the dialog
            // appears.
            managerCache.SelectedIndex = QueueHelper.SearchFile(2673207);
        }

        /// <summary>
        /// Handler for managerCache.SelectedIndexChanged; its sender and event arguments are named
        /// keywordsID and windowAvailable, which is why the field is written as this.keywordsID
        /// below. For example, moving from the second item to the fourth makes EditMenu adjust
        /// nodeInitialized for the old choice, then SaveSymbol adjust logCount for the new one, and
        /// only then stores the fourth item's value.
        /// </summary>
        private void ExitTemplate(object keywordsID, EventArgs windowAvailable)
        {
            EditMenu();
            var a = managerCache.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem;
            var value = (a.Value).ToString();
            // The third item's value has no branch here or in EditMenu, so picking it only records
            // the choice.
            if (value == LineManager.ExtractControl(675930))
            {
                JoinTextFile();
            }
            else if (value == LineManager.ExtractControl(25531))
            {
                // The second and fifth items both take their text from nodeInitialized, so both go
                // through NavigateStub.
                NavigateStub(LineManager.ExtractControl(25531));
            }
            else if (value == LineManager.ExtractControl(524464))
            {
                SaveSymbol();
            }
            else if (value == LineManager.ExtractControl(675939))
            {
                NavigateStub(LineManager.ExtractControl(675939));
            }
            // Stored last so that the next call's EditMenu sees this choice as the previous one.
            this.keywordsID = (a.Value).ToString();
        }

        /// <summary>
        /// Click handler of the OK button. Blank or whitespace-only URI text shows a message box
        /// and leaves the dialog open; otherwise setting DialogResult on the modal form closes it
        /// with the looked-up result.
        /// </summary>
        private void OpenStream(object keywordsID, EventArgs windowAvailable)
        {
            if (urlLength.Text.Trim() == "")
            {
                var result = DevExpress.XtraEditors.XtraMessageBox.Show(LineManager.ExtractControl(675067), LineManager.ExtractControl(675952),
                    (MessageBoxButtons)QueueHelper.SearchFile(2673211));
            }
            else DialogResult = (DialogResult)QueueHelper.SearchFile(2673215);
        }

        /// <summary>
        /// Gets the actions object, if any, which created by the control
        /// </summary>
        public PdfObject[] ToggleMenu()
        {
            // The array length and every slot index come from lookups, and slots that no branch
            // fills stay null, so callers must expect null entries. At most two slots are written:
            // one for the URI when windowAvailable matches, and one for the current combo choice.
            PdfObject[] a = new PdfObject[QueueHelper.SearchFile(2673219)];
            if (windowAvailable == QueueHelper.SearchFile(2673223))
            {
                // The URI text gets a fixed prefix before being wrapped in a GroupEditor.
                a[QueueHelper.SearchFile(2673227)] = new GroupEditor(LineManager.ExtractControl(2002) + urlLength.Text);
            }
            if (keywordsID == LineManager.ExtractControl(675930))
            {
                // True when the radio group's selected index equals the looked-up number, so the
                // value reflects which of the two radio items is picked.
                a[QueueHelper.SearchFile(2673231)] = new PdfBoolean(firstValues.SelectedIndex == QueueHelper.SearchFile(2673235));
            }
            else if (keywordsID == LineManager.ExtractControl(25531))
            {
                a[QueueHelper.SearchFile(2673239)] = new GroupEditor(LineManager.ExtractControl(2002) + nodeInitialized.Text);
            }
            else if (keywordsID == LineManager.ExtractControl(527605))
            {
                // The third choice takes no input from the user and contributes a PdfNull.
                a[QueueHelper.SearchFile(2673243)] = new PdfNull();
            }
            else if (keywordsID == LineManager.ExtractControl(524464))
            {
                // The cast needs EditValue to hold a double; GenerateView starts it at 0d,
                // disallows null input and applies a numeric mask.
                a[QueueHelper.SearchFile(2673247)] = new PdfNumber((double)logCount.EditValue);
            }
            else if (keywordsID == LineManager.ExtractControl(675939))
            {
                // Unlike the second choice, the text of nodeInitialized is used here without the
                // fixed prefix.
                a[QueueHelper.SearchFile(2673251)] = new SolutionService(nodeInitialized.Text);
            }
            return a;
        }

        /// <summary>
        /// Runs at the start of ExitTemplate and branches on the choice being left, adjusting the
        /// editor that choice used; with keywordsID null or holding the third value, no branch
        /// matches and nothing changes.
        /// </summary>
        private void EditMenu()
        {
            if (keywordsID == LineManager.ExtractControl(675930))
            {
                firstValues.Visible = QueueHelper.SearchFile(2673255) != 0;
            }
            else if (keywordsID == LineManager.ExtractControl(25531))
            {
                nodeInitialized.Visible = QueueHelper.SearchFile(2673259) != 0;
            }
            else if (keywordsID == LineManager.ExtractControl(524464))
            {
                logCount.Visible = QueueHelper.SearchFile(2673263) != 0;
            }
            else if (keywordsID == LineManager.ExtractControl(675939))
            {
                nodeInitialized.Visible = QueueHelper.SearchFile(2673267) != 0;
            }
        }

        private void NavigateStub(string keywordsID)
        {
            // GenerateView already places both editors at (183, 103), so this move matters only if
            // logCount's location is changed.
            nodeInitialized.Location = logCount.Location;
            nodeInitialized.Visible = QueueHelper.SearchFile(2673271) != 0;
        }

        private void SaveSymbol()
        {
            // Used for the fourth choice, whose number ToggleMenu reads from logCount.
            logCount.Visible = QueueHelper.SearchFile(2673275) != 0;
        }

        private void JoinTextFile()
        {
            // Used for the first choice, whose boolean ToggleMenu reads from the radio group
            // firstValues.
            firstValues.Visible = QueueHelper.SearchFile(2673279) != 0;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only when called with disposing true and the
            // container exists, then lets the base form dispose its controls.
            if (disposing && (lastHandler != null))
            {
                lastHandler.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void GenerateView()
        {
            // Creates the ten controls; their properties are set between BeginInit/EndInit on the
            // editors' Properties and SuspendLayout/ResumeLayout on the form, so the changes are
            // applied as a batch and layout runs once at the end.
            previousLock = new DevExpress.XtraEditors.LabelControl();
            uriSet = new DevExpress.XtraEditors.LabelControl();
            urlCollection = new DevExpress.XtraEditors.LabelControl();
            urlLength = new DevExpress.XtraEditors.TextEdit();
            logCount = new DevExpress.XtraEditors.TextEdit();
            firstPropStore = new DevExpress.XtraEditors.SimpleButton();
            linePosition = new DevExpress.XtraEditors.SimpleButton();
            managerCache = new DevExpress.XtraEditors.ImageComboBoxEdit();
            nodeInitialized = new DevExpress.XtraEditors.TextEdit();
            firstValues = new DevExpress.XtraEditors.RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(urlLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(logCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(managerCache.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(nodeInitialized.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(firstValues.Properties)).BeginInit();
            SuspendLayout();
            // 
            // previousLock
            // 
            previousLock.Location = new System.Drawing.Point(15, 10);
            previousLock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            previousLock.Name = "previousLock";
            previousLock.Size = new System.Drawing.Size(97, 17);
            previousLock.TabIndex = 6;
            // Placeholder text; LoadConnection replaces it with its windowAvailable argument.
            previousLock.Text = "[window level]";
            // 
            // uriSet
            // 
            uriSet.Location = new System.Drawing.Point(15, 36);
            uriSet.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            uriSet.Name = "uriSet";
            uriSet.Size = new System.Drawing.Size(58, 17);
            uriSet.TabIndex = 8;
            uriSet.Text = "Link with :";
            // 
            // urlCollection
            // 
            urlCollection.Location = new System.Drawing.Point(15, 62);
            urlCollection.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            urlCollection.Name = "urlCollection";
            urlCollection.Size = new System.Drawing.Size(111, 17);
            urlCollection.TabIndex = 10;
            urlCollection.Text = "Goto such as URI :";
            // 
            // urlLength
            // 
            urlLength.Location = new System.Drawing.Point(139, 58);
            urlLength.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            urlLength.Name = "urlLength";
            urlLength.Size = new System.Drawing.Size(149, 22);
            urlLength.TabIndex = 11;
            // 
            // logCount
            // 
            logCount.EditValue = 0d;
            logCount.Location = new System.Drawing.Point(183, 103);
            logCount.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            logCount.Name = "logCount";
            logCount.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            logCount.Properties.MaskSettings.Set("maskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
            // The numeric mask with format f2 shows the number with two decimals, and
            // UseMaskAsDisplayFormat keeps that format when the editor is not focused.
            logCount.Properties.MaskSettings.Set("MaskExpression", "f2");
            logCount.Properties.MaskSettings.Set("showPlaceHolders", false);
            logCount.Properties.UseMaskAsDisplayFormat = true;
            logCount.Size = new System.Drawing.Size(105, 22);
            logCount.TabIndex = 15;
            // 
            // firstPropStore
            // 
            firstPropStore.Location = new System.Drawing.Point(43, 169);
            firstPropStore.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            firstPropStore.Name = "firstPropStore";
            firstPropStore.Size = new System.Drawing.Size(88, 32);
            firstPropStore.TabIndex = 17;
            firstPropStore.Text = "OK";
            // OK goes through OpenStream, which checks the URI box before closing.
            firstPropStore.Click += OpenStream;
            // 
            // linePosition
            // 
            linePosition.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            linePosition.Location = new System.Drawing.Point(162, 169);
            linePosition.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            linePosition.Name = "linePosition";
            linePosition.Size = new System.Drawing.Size(88, 32);
            linePosition.TabIndex = 18;
            linePosition.Text = "Cancel";
            // 
            // managerCache
            // 
            managerCache.Location = new System.Drawing.Point(15, 103);
            managerCache.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            managerCache.Name = "managerCache";
            // The combo starts with only a drop-down button and no items; LoadConnection adds the
            // five choices and the image list.
            managerCache.Properties.Buttons.AddRange(
                new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(
                        DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
                });
            managerCache.Size = new System.Drawing.Size(161, 22);
            managerCache.TabIndex = 19;
            // Wired before any items exist, so the event first fires when LoadConnection sets
            // SelectedIndex.
            managerCache.SelectedIndexChanged += ExitTemplate;
            // 
            // nodeInitialized
            // 
            nodeInitialized.Location = new System.Drawing.Point(183, 103);
            nodeInitialized.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            nodeInitialized.Name = "nodeInitialized";
            nodeInitialized.Size = new System.Drawing.Size(106, 22);
            nodeInitialized.TabIndex = 20;
            // 
            // firstValues
            // 
            firstValues.EditValue = true;
            firstValues.Location = new System.Drawing.Point(43, 103);
            firstValues.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            firstValues.Name = "firstValues";
            firstValues.Properties.Appearance.BackColor = System.Drawing.SystemColors.Control;
            firstValues.Properties.Appearance.Options.UseBackColor = true;
            firstValues.Properties.Items.AddRange(
                new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "within same document"),
                    new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "to other document")
                });
            firstValues.Size = new System.Drawing.Size(229, 32);
            firstValues.TabIndex = 16;
            // 
            // AssemblyLayout
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7f, 16f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(303, 218);
            // Controls added first sit on top in z-order, so firstValues and nodeInitialized are
            // drawn above the controls they overlap.
            Controls.Add(firstValues);
            Controls.Add(nodeInitialized);
            Controls.Add(managerCache);
            Controls.Add(linePosition);
            Controls.Add(firstPropStore);
            Controls.Add(logCount);
            Controls.Add(urlLength);
            Controls.Add(urlCollection);
            Controls.Add(uriSet);
            Controls.Add(previousLock);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddHyperlinkStreamPanel";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            // Default title, replaced by LoadConnection's keywordsID argument.
            Text = "Add Hyperlink Action";
            ((System.ComponentModel.ISupportInitialize)(urlLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(logCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(managerCache.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(nodeInitialized.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(firstValues.Properties)).EndInit();
            // ResumeLayout(false) skips an immediate layout, and PerformLayout then lays out all
            // controls once.
            ResumeLayout(false);
            PerformLayout();
        }
        /// <summary>
        /// Component container released in Dispose; the constructor sets it to null.
        /// </summary>
        private System.ComponentModel.IContainer lastHandler;
        private DevExpress.XtraEditors.LabelControl previousLock;
        private DevExpress.XtraEditors.LabelControl uriSet;
        private DevExpress.XtraEditors.LabelControl urlCollection;
        /// <summary>
        /// URI text box, checked for blank text by OpenStream and read by ToggleMenu.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit urlLength;
        private DevExpress.XtraEditors.TextEdit logCount;
        private DevExpress.XtraEditors.SimpleButton firstPropStore;
        private DevExpress.XtraEditors.SimpleButton linePosition;
        /// <summary>
        /// Combo of the five choices whose value strings drive ExitTemplate, EditMenu and
        /// ToggleMenu.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit managerCache;
        private DevExpress.XtraEditors.TextEdit nodeInitialized;
        private DevExpress.XtraEditors.RadioGroup firstValues;
        #endregion
    }
}
