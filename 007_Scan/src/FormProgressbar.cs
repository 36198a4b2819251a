/*
 * Shows a wait dialog with a progress bar. Its Cancel button sets the shared ModuleGlobal.abort
 * flag and hides the form, and Load resets that flag and restores the main form's cursor.
 */
using System;

namespace Scan
{
    public partial class FormProgressbar : System.Windows.Forms.Form
    {
        private void ButtonClose_Click(object sender, System.EventArgs e)
        {
            // The flag is the only signal sent; the dialog itself stops no work.
            ModuleGlobal.abort = true;
            this.Hide();
        }

        private void FormProgressbar_Load(object sender, System.EventArgs e)
        {
            ModuleGlobal.frmmain.PictureBox2.Cursor = System.Windows.Forms.Cursors.Default;
            Label1.Text = "\r\nPlease Wait...";
            ModuleGlobal.abort = false;
        }
        public FormProgressbar()
        {
            Load += new System.EventHandler(FormProgressbar_Load);
            InitializeComponent();
        }
    }
}
