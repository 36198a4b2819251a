/*
 * Modal warning that the selected certificate is invalid. The constructor mirrors the layout for
 * "ar" cultures, localizes captions from Strings, and shows the system warning icon. The OK
 * button, or Escape through CancelButton, closes the dialog with DialogResult.No.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace PelviRio
{
    internal partial class CertificateInvalidDialog : Form
    {
        /// <summary>
        /// This constructor enables appropriate bi-dirextional settings for eastern language UIs
        /// </summary>
        public CertificateInvalidDialog()
        {
            // Set bi-directional properties
            if (Thread.CurrentThread.CurrentCulture.IetfLanguageTag.ToLower().StartsWith("ar"))
            {
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }

            InitializeComponent();
            LocalizeDialog();

            // Center replaces the designer's Stretch, so the icon is drawn at its own size inside
            // the 40x41 box.
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Center;
            this.pictureBox1.BackgroundImage = SystemIcons.Warning.ToBitmap();
        }

        private void LocalizeDialog()
        {
            this.Text = Strings.SELECT_CERTIFICATE;
            this.bttnCancel.Text = Strings.OK;
            this.bttnHelp.Text = Strings.HELP;
            this.lblCertInvalidMsg.Text = Strings.CERTIFICATE_INVALID_PROMPT;
            this.lblContinueMsg.Text = Strings.PLEASE_SELECT_A_DIFFERENT_CERTIFICATE;
        }

        private void bttnCancel_Click(object sender, EventArgs e)
        {
            // This matches the DialogResult the designer already assigns to this button.
            this.DialogResult = DialogResult.No;
        }

        private void bttnHelp_Click(object sender, EventArgs e)
        {
            // The help button is hidden in the designer, so this runs only if it is made visible.
            // It opens the page name appended to the help base.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(Strings.HELP_URL_BASE + "DigitalSignatures_Certificates.htm"));
        }
    }
}
