/*
 * A modal dialog for entering a named, typed variable and turning it into PDF objects. PrintNode
 * is called first to set the caption, a mode character, the name field and the five type entries
 * with images. Selecting an entry runs ResolveGroup, which hides the editor of the previously
 * chosen type, shows the one for the new type and keeps the chosen value in wrapperSet. The OK
 * handler keeps the dialog open while the name is blank, and ToggleMenu then reads the name, the
 * mode and wrapperSet to build the result array.
 */
using System; 
using System.ComponentModel; 
using System.Windows.Forms; 
using DevExpress.Data.Mask; 

namespace GARSALIX.Applications.PDFXplorer { 
  public partial class DirectoryTable : DevExpress.XtraEditors.XtraForm, EmulatorContext {
        /// <summary>
        /// Item value of the type currently chosen in the combo; it is null until the first
        /// selection, so RemoveTreeNode and ToggleMenu match no branch before then.
        /// </summary>
        private string wrapperSet;
        /// <summary>
        /// Mode character passed to PrintNode; it decides whether the name is read-only and whether
        /// ToggleMenu emits a name entry.
        /// </summary>
        private char colorInitialized;
        private System.ComponentModel.IContainer idInstance;

        public DirectoryTable() {
            wrapperSet = null;
            idInstance = null;

            // Creates every control field, so it must run before the visibility lines below touch
            // those controls.
            SortOutline();

            this.activeLog.Visible = FileStream.ProcessOutline(2442824) != 0;
            this.currentColor.Visible = FileStream.ProcessOutline(2442828) != 0;
            this.namesToken.Visible = FileStream.ProcessOutline(2442832) != 0;
        }

        internal void PrintNode(string wrapperSet, string colorInitialized, char childCaption, DevExpress.Utils.SharedImageCollection idInstance) {
            this.Text = wrapperSet;
            this.colorInitialized = childCaption;
            currentCategory.Text = colorInitialized;
            // In the mode matching this lookup the name cannot be edited; in the mode checked next
            // the name is prefilled with a looked-up text.
            this.rootName.ReadOnly = childCaption == FileStream.ProcessOutline(2442232) ? true : false;
            if (childCaption == FileStream.ProcessOutline(2442236)) {
                this.rootName.Text = DeploymentProvider.FindCondition(599694);
            }

            // 
            // show imagelist in combobox 
            // 

            this.syncObjectEnabled.Properties.SmallImages = idInstance;
            // Each Add takes a description, a value and an image index into the collection set
            // above; the values are the strings ResolveGroup and ToggleMenu compare against.
            this.syncObjectEnabled.Properties.Items.Add(DeploymentProvider.FindCondition(592903), DeploymentProvider.FindCondition(600562), FileStream.ProcessOutline(2442240));
            int integer = this.syncObjectEnabled.Properties.Items.Add(DeploymentProvider.FindCondition(2379), DeploymentProvider.FindCondition(25707), FileStream.ProcessOutline(2442244));
            int bigint = this.syncObjectEnabled.Properties.Items.Add(DeploymentProvider.FindCondition(592912), DeploymentProvider.FindCondition(449900), FileStream.ProcessOutline(2442248));
            int datetime = this.syncObjectEnabled.Properties.Items.Add(DeploymentProvider.FindCondition(592921), DeploymentProvider.FindCondition(418921), FileStream.ProcessOutline(2442252));
            int binary = this.syncObjectEnabled.Properties.Items.Add(DeploymentProvider.FindCondition(592934), DeploymentProvider.FindCondition(600571), FileStream.ProcessOutline(2442256));
            // Setting the index raises SelectedIndexChanged when it changes, which runs
            // ResolveGroup and shows the editor for the starting type.
            this.syncObjectEnabled.SelectedIndex = FileStream.ProcessOutline(2442260);
        }

        private void ResolveGroup(object wrapperSet, System.EventArgs colorInitialized) {
            // Must run before wrapperSet is overwritten below, since it reads the previous type to
            // hide that type's editor. For example, going from the 25707 item to the 418921 item
            // resets activeLog first, then CloneQueue sets currentColor.
            RemoveTreeNode();
            DevExpress.XtraEditors.Controls.ImageComboBoxItem item = this.syncObjectEnabled.SelectedItem as DevExpress.XtraEditors.Controls.ImageComboBoxItem;

            string value = (item.Value).ToString();
            // The 449900 entry has no branch here, so no value editor is shown for it; ToggleMenu
            // gives it a PdfNull.
            if (value == DeploymentProvider.FindCondition(600562)) {
                GeneratePlugin();
            } else if (value == DeploymentProvider.FindCondition(25707)) {
                EditProcess(DeploymentProvider.FindCondition(25707));
            } else if (value == DeploymentProvider.FindCondition(418921)) {
                CloneQueue();
            } else if (value == DeploymentProvider.FindCondition(600571)) {
                EditProcess(DeploymentProvider.FindCondition(600571));
            }

            this.wrapperSet = (item.Value).ToString();
        }

        private void OpenPartition(object wrapperSet, System.EventArgs colorInitialized) {
            // A blank or whitespace-only name shows a message and leaves DialogResult unset, so
            // the form stays open.
            if (this.rootName.Text.Trim() == "") {
                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(DeploymentProvider.FindCondition(599699), DeploymentProvider.FindCondition(600584), (MessageBoxButtons)FileStream.ProcessOutline(2442264));

            } else this.DialogResult = (DialogResult)FileStream.ProcessOutline(2442268);
        }

        public PdfObject[] ToggleMenu() {
            // The size and slot indices come from lookups; slots not filled below stay null, so
            // callers must allow for nulls.
            PdfObject[] results = new PdfObject[FileStream.ProcessOutline(2442272)];
            if (this.colorInitialized == FileStream.ProcessOutline(2442276)) {
                // The name entry is the looked-up prefix joined to the name text, added only in
                // the mode that matches colorInitialized.
                results[FileStream.ProcessOutline(2442280)] = new GroupEditor(DeploymentProvider.FindCondition(2002) + this.rootName.Text);
            }

            string type = this.wrapperSet;
            if (type == DeploymentProvider.FindCondition(600562)) {
                // The boolean comes from which radio item is selected, compared with a looked-up
                // index.
                results[FileStream.ProcessOutline(2442284)] = new PdfBoolean(this.namesToken.SelectedIndex == FileStream.ProcessOutline(2442288));
            } else if (type == DeploymentProvider.FindCondition(25707)) {
                results[FileStream.ProcessOutline(2442292)] = new GroupEditor(DeploymentProvider.FindCondition(2002) + this.activeLog.Text);
            } else if (type == DeploymentProvider.FindCondition(449900)) {
                results[FileStream.ProcessOutline(2442296)] = new PdfNull();
            } else if (type == DeploymentProvider.FindCondition(418921)) {
                // The cast unboxes EditValue, so it must hold a boxed double here; the numeric
                // mask set in SortOutline governs what the editor holds.
                results[FileStream.ProcessOutline(2442300)] = new PdfNumber((double)this.currentColor.EditValue);
            } else if (type == DeploymentProvider.FindCondition(600571)) {
                results[FileStream.ProcessOutline(2442304)] = new SolutionService(this.activeLog.Text);
            }

            return results;
        }

        private void RemoveTreeNode() {
            string type = this.wrapperSet;
            if (type == DeploymentProvider.FindCondition(600562)) {
                this.namesToken.Visible = FileStream.ProcessOutline(2442308) != 0;
            } else if (type == DeploymentProvider.FindCondition(25707)) {
                this.activeLog.Visible = FileStream.ProcessOutline(2442312) != 0;
            } else if (type == DeploymentProvider.FindCondition(418921)) {
                this.currentColor.Visible = FileStream.ProcessOutline(2442316) != 0;
            } else if (type == DeploymentProvider.FindCondition(600571)) {
                this.activeLog.Visible = FileStream.ProcessOutline(2442320) != 0;
            }
        }

        private void EditProcess(string wrapperSet) {
            // Moves activeLog into the value row where currentColor sits, since both the 25707 and
            // 600571 types reuse this one editor.
            this.activeLog.Location = this.currentColor.Location;
            this.activeLog.Visible = FileStream.ProcessOutline(2442324) != 0;
        }

        private void CloneQueue() {
            this.currentColor.Visible = FileStream.ProcessOutline(2442328) != 0;
        }

        private void GeneratePlugin() {
            this.namesToken.Visible = FileStream.ProcessOutline(2442332) != 0;
        }



        /// <summary> 
        /// 清理所有正在使用的资源。 
        /// </summary> 
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param> 
        protected override void Dispose(bool disposing) {
            // idInstance is released only when managed state is being disposed and it was set; the
            // base form's own cleanup runs afterwards.
            if (disposing && (idInstance != null)) {
                idInstance.Dispose();
            }
            base.Dispose(disposing);
        }
    }

}
