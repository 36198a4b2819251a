/*
 * Shows a read-only summary of one CertificateInfo in a fixed-size dialog. The constructor sets up
 * right-to-left layout for cultures whose IETF tag starts with "ar", builds the controls, and
 * swaps the designer placeholder captions for resource strings. It then copies the certificate
 * fields into the read-only text boxes and gives the OK button focus. Pressing OK closes the modal
 * dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Obnevio.UI;
using System.Threading;

namespace PelviRio
{
    internal partial class CertificateInfoDialog : Form
    {
        /// <summary>
        /// This constructor enables appropriate bi-dirextional settings for eastern language UIs
        /// </summary>
        public CertificateInfoDialog(CertificateInfo certInfo)
        {
            // Set bi-directional properties
            if (Thread.CurrentThread.CurrentCulture.IetfLanguageTag.ToLower().StartsWith("ar"))
            {
                // These are set before InitializeComponent so that child controls created there
                // inherit right-to-left from the form.
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }
            InitializeComponent();
            // This must follow InitializeComponent, because it overwrites captions on controls
            // that only exist after that call.
            LocalizeDialog();
            PopulateData(certInfo);
            // Making the button both the active control and focused raises its Enter event, so it
            // opens in its focus color.
            this.ActiveControl = bttnClose;
            this.bttnClose.Focus();
        }

        private void PopulateData(CertificateInfo certInfo)
        {
            // Dates are shown as short dates in the current culture. A null certInfo would throw
            // here, inside the constructor.
            tbExpiresOn.Text = certInfo.ExpiresOn.ToShortDateString();
            tbFingerprint.Text = certInfo.Thumbprint;
            tbIssuedOn.Text = certInfo.IssuedOn.ToShortDateString();
            tbKeySize.Text = certInfo.KeySize.ToString();
            tbOrganization.Text = certInfo.IssuedToName;
            tbOrganization2.Text = certInfo.IssuedByOrganization;
            tbProtocolName.Text = certInfo.ProtocolName;
        }

        private void LocalizeDialog()
        {
            this.Text = Strings.ResourceManager.GetString("CERTIFICATE_INFORMATION");
            this.grpBoxIssuedTo.Text = Strings.ResourceManager.GetString("ISSUED_TO");
            this.lblOrganization.Text = Strings.ResourceManager.GetString("ORGANIZATION");
            this.grpBoxIssuedBy.Text = Strings.ResourceManager.GetString("ISSUED_BY");
            // Both organization labels share the ORGANIZATION key.
            this.lblOrganization2.Text = Strings.ResourceManager.GetString("ORGANIZATION");
            this.grpBoxValidity.Text = Strings.ResourceManager.GetString("VALIDITY");
            this.lblIssuedOn.Text = Strings.ResourceManager.GetString("ISSUED_ON");
            this.lblExpiresOn.Text = Strings.ResourceManager.GetString("EXPIRES_ON");
            this.lblProtocolName.Text = Strings.ResourceManager.GetString("PROTOCOL_NAME");
            this.lblKeySize.Text = Strings.ResourceManager.GetString("KEY_SIZE");
            this.lblFingerprint.Text = Strings.ResourceManager.GetString("FINGERPRINT");
            this.bttnClose.Text = Strings.ResourceManager.GetString("OK");
        }

        private void bttnClose_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it. Cancel is returned even though the
            // button reads OK.
            this.DialogResult = DialogResult.Cancel;
        }

        private void lblExpiresOn_Click(object sender, EventArgs e)
        {
        }

        private void lblKeySize_Click(object sender, EventArgs e)
        {
        }

        private void tbKeySize_TextChanged(object sender, EventArgs e)
        {
        }

        private void grpBoxIssuedTo_Enter(object sender, EventArgs e)
        {
        }

        private void tbFingerprint_TextChanged(object sender, EventArgs e)
        {
        }

        private void bttnClose_Enter(object sender, EventArgs e)
        {
            // On focus the button takes the designer's mouse-over color. Leave restores the
            // resting color that the designer assigned.
            this.bttnClose.BackColor = Color.FromArgb(255, 14, 157, 129);
        }

        private void bttnClose_Leave(object sender, EventArgs e)
        {
            this.bttnClose.BackColor = Color.FromArgb(255, 13, 168, 139);
        }
    }
}
