namespace PelviRio
{
    /// <summary>
    /// Asks whether the portal URL that started the tool may use it. The Yes/No prompt of
    /// ConfirmAutoSigningDialog with the URL texts; Yes returns DialogResult.Yes.
    /// </summary>
    class ConfirmURLDialog : ConfirmAutoSigningDialog
    {
        public ConfirmURLDialog(CertificateStoreAccess owner)
            : base(null, "")
        {
            this.Text = Strings.ResourceManager.GetString("CONFIRM_URL_CAPTION");
            this.Controls["lblConfirmMsg"].Text = Strings.ResourceManager.GetString("CONFIRM_URL_MESSAGE");
            this.Controls["lblConfirmQuestion"].Text = Strings.ResourceManager.GetString("CONFIRM_URL_QUESTION");
        }
    }
}
