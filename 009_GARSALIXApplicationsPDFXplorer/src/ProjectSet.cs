/*
 * A composite control that stacks a caption label above a `CommandDictionary` child. It exposes
 * the label's text and the child's `UncheckDevice` value as pass-through properties, and forwards
 * `ToggleAssistant` to the child's `CheckDeployment`, so it holds no state of its own.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class ProjectSet : DevExpress.XtraEditors.XtraUserControl
    {
        private DevExpress.XtraEditors.LabelControl windowAvailable;

        /// <summary>
        /// The embedded child control; `RebuildToolbar` and `ToggleAssistant` act on it directly.
        /// </summary>
        private CommandDictionary firstCategory;

        private System.ComponentModel.IContainer keywordsID = null;

        public ProjectSet()
        {
            // Both child controls are created here, so every property and method below depends on
            // this call having run first.
            BuildFile();
        }

        /// <summary>
        /// Reads and writes go straight to the child; no copy is kept here.
        /// </summary>
        internal FileLayout RebuildToolbar
        {
            get
            {
                return firstCategory.UncheckDevice;
            }
            set
            {
                firstCategory.UncheckDevice = value;
            }
        }

        /// <summary>
        /// Setting this replaces the caption assigned in `BuildFile`.
        /// </summary>
        internal string ToggleDialog
        {
            get
            {
                return windowAvailable.Text;
            }
            set
            {
                windowAvailable.Text = value;
            }
        }

        internal void ToggleAssistant()
        {
            firstCategory.CheckDeployment();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (keywordsID != null))
            {
                keywordsID.Dispose();
            }
            // Runs for both `disposing` values so the base class always releases its own
            // resources.
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        private void BuildFile()
        {
            this.windowAvailable = new DevExpress.XtraEditors.LabelControl();
            this.firstCategory = new GARSALIX.Applications.PDFXplorer.CommandDictionary();
            // Layout is suspended until `ResumeLayout`/`PerformLayout` below, so it is computed
            // once after both children are positioned.
            this.SuspendLayout();
            // 
            // windowAvailable
            // 
            this.windowAvailable.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.windowAvailable.Location = new System.Drawing.Point(3, 3);
            this.windowAvailable.Name = "windowAvailable";
            this.windowAvailable.Size = new System.Drawing.Size(674, 13);
            this.windowAvailable.TabIndex = 0;
            this.windowAvailable.Text = "PDFXplorer - 2024";
            // 
            // firstCategory
            // 
            this.firstCategory.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            // The label spans y 3 to 16 (3 + 13), so placing this at y 23 leaves a gap below it; 3
            // + 674 = 677 leaves a 3-pixel right margin in the 680-wide control.
            this.firstCategory.Location = new System.Drawing.Point(3, 23);
            this.firstCategory.Name = "firstCategory";
            this.firstCategory.Size = new System.Drawing.Size(674, 18);
            this.firstCategory.TabIndex = 1;
            // 
            // ProjectSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.firstCategory);
            this.Controls.Add(this.windowAvailable);
            this.Name = "ProjectSet";
            this.Size = new System.Drawing.Size(680, 64);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
