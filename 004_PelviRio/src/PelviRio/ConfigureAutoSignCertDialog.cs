/*
 * A modal form that collects a signing certificate, an optional signature image and a comment, and
 * hands them back to the caller through SelectedCertificate, ImageData, ImageMimeType, ImagePath
 * and Comment. The constructor preloads the previous certificate, comment and image path. Images
 * load through SetImage or SetImageResized, chosen by Util.NeedsResize; both write the shared
 * m_imageData, m_imageMimeType and m_imagePath fields and return the Image shown in the preview.
 * Saving checks the certificate, then probes the repository connection through CheckConnected. A
 * failed probe closes the form as Cancel with TimeoutDetected set, which ShowDialog clears on each
 * showing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Obnevio.UI;

namespace PelviRio
{
    internal class ConfigureAutoSignCertDialog : System.Windows.Forms.Form
    {
        System.ComponentModel.IContainer components;

        /// <summary>
        /// Repository identifier, passed to SelectCertificateDialog and to the connection check on
        /// save.
        /// </summary>
        private string m_repository;

        /// <summary>
        /// Bytes of the chosen image: null when no image is set, and an empty array after SetImage
        /// fails to decode a file.
        /// </summary>
        private byte[] m_imageData;
        private string m_imageMimeType;
        private string m_imagePath;
        /// <summary>
        /// True only after the connection check on save failed, so a caller can tell that Cancel
        /// apart from the user pressing Cancel.
        /// </summary>
        public bool TimeoutDetected;

        private System.Windows.Forms.Label lblSigningCertificate;
        private System.Windows.Forms.Label lblSigningComments;

        private System.Windows.Forms.LinkLabel linkSigningCertificate;
        private Obnevio.UI.RtlGroupBox groupBoxSigningInfo;
        private System.Windows.Forms.Label lblIssuedBy;
        private System.Windows.Forms.Label lblSignedBy;
        private System.Windows.Forms.TextBox tbComment;
        private System.Windows.Forms.Button bttnOK;
        private System.Windows.Forms.Button bttnCancel;
        private System.Windows.Forms.LinkLabel linkSelectImage;
        private System.Windows.Forms.PictureBox pictBoxPreview;
        private System.Windows.Forms.Label lblIssuedByValue;
        private System.Windows.Forms.Label lblSignedByValue;
        private System.Windows.Forms.LinkLabel linkViewDetails;
        private LinkLabel linkRemove;
        private Label lblCopyright;
        internal CertificateInfo SelectedCertificate;
        internal List<SignatureInfoClass> SelectedSignatures;
        private Label labelVersion;
        private Label lblSigningImage;

        /// <summary>
        /// Comment provided
        /// </summary>
        internal string Comment
        {
            // Whitespace is trimmed, so a comment made only of spaces comes back empty.
            get { return tbComment.Text.Trim(); }
        }

        internal byte[] ImageData
        {
            get { return m_imageData; }
        }
        internal string ImageMimeType
        {
            get { return m_imageMimeType; }
        }
        internal string ImagePath
        {
            get { return m_imagePath; }
        }

        public ConfigureAutoSignCertDialog(string repository, CertificateInfo lastCertificate, string lastComment, string lastPathToImage)
        {
            // Cultures whose language tag starts with "ar" get a mirrored right-to-left layout,
            // set before InitializeComponent builds the controls.
            if ((System.Threading.Thread.CurrentThread.CurrentCulture.IetfLanguageTag.ToLower().StartsWith("ar")))
            {
                this.RightToLeft = RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }
            InitializeComponent();
            m_repository = repository;
            this.m_imageData = null;
            this.m_imageMimeType = "";
            this.m_imagePath = "";
            // A placeholder bitmap stays in the preview until an image loads.
            this.pictBoxPreview.Image = ImageHelper.NoImageBitmap;
            TimeoutDetected = false;
            pictBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
            if (!string.IsNullOrEmpty(lastPathToImage))
            {
                if (File.Exists(lastPathToImage))
                {
                    System.IO.FileInfo fi = new FileInfo(lastPathToImage);
                    System.Drawing.Image image = null;
                    // Passing true suppresses prompts, so a startup load shows no error box and
                    // accepts resizing without asking; a null result skips both loaders and keeps
                    // the placeholder.
                    bool? needsResize = Util.NeedsResize(lastPathToImage, true);
                    if (needsResize.HasValue)
                    {
                        if (!needsResize.Value)
                        {
                            image = SetImage(lastPathToImage, image, true);
                        }
                        else
                        {
                            image = SetImageResized(lastPathToImage, image, true);
                        }
                    }
                    if (image != null)
                    {
                        this.pictBoxPreview.Image = image;
                        linkRemove.Visible = true;
                    }
                }
            }
            // Visibility is re-derived from the stored bytes, which replaces the value set just
            // above.
            linkRemove.Visible = m_imageData != null;
            LocalizeDialog();
            // Clears the designer placeholder text before a certificate, if any, fills these
            // labels.
            lblIssuedByValue.Text = "";
            lblSignedByValue.Text = "";
            if (lastCertificate != null)
            {
                SelectedCertificate = lastCertificate;
                lblSignedByValue.Text = lastCertificate.IssuedToName;
                lblIssuedByValue.Text = lastCertificate.IssuedByName;
                linkViewDetails.Visible = true;
            }
            else
            {
                SelectedCertificate = null;
            }
            tbComment.Text = lastComment;
            DisplayVersionInfo();
        }

        private void LocalizeDialog()
        {
            this.Text = Strings.ResourceManager.GetString("CONFIGURE_SIGNING_CERTIFICATE");
            lblSigningImage.Text = Strings.ResourceManager.GetString("SIGNING_IMAGE");
            lblSigningCertificate.Text = Strings.ResourceManager.GetString("SIGNING_CERTIFICATE");
            lblSignedBy.Text = Strings.ResourceManager.GetString("SIGNED_BY");
            lblIssuedBy.Text = Strings.ResourceManager.GetString("ISSUED_BY");
            lblSigningComments.Text = Strings.ResourceManager.GetString("COMMENTS");
            linkSigningCertificate.Text = Strings.ResourceManager.GetString("SELECT");
            linkSelectImage.Text = Strings.ResourceManager.GetString("SELECT_IMAGE");
            linkViewDetails.Text = Strings.ResourceManager.GetString("VIEW_DETAILS");
            linkRemove.Text = Strings.ResourceManager.GetString("REMOVE");
            bttnOK.Text = Strings.ResourceManager.GetString("SAVE");
            bttnCancel.Text = Strings.ResourceManager.GetString("CANCEL");
            this.lblCopyright.Text = Strings.ResourceManager.GetString("COPYRIGHT_STRING");
        }
        #region Events Handlers

        /// <summary>
        /// This hides Form.ShowDialog rather than overriding it, so the reset happens only when the
        /// call is made through this type.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            TimeoutDetected = false;
            return base.ShowDialog();
        }
        /// <summary>
        /// The checks run in order: a certificate is chosen, present, then valid. Each failure
        /// shows a message and returns while the dialog stays open.
        /// </summary>
        private void bttnOK_Click(object sender, EventArgs e)
        {
            if (SelectedCertificate == null)
            {
                System.Windows.Forms.MessageBox.Show(Strings.ResourceManager.GetString("NO_CERTIFICATE_SELECTED_PROMPT_1") + "\n\n" +
                   Strings.ResourceManager.GetString("NO_CERTIFICATE_SELECTED_PROMPT_2"), Strings.ERROR);
                return;
            }
            if (!SelectedCertificate.IsCertificatePresent())
            {
                System.Windows.Forms.MessageBox.Show(Strings.ResourceManager.GetString("CERTIFICATE_NOT_PRESENT_PROMPT_1") + "\n\n" +
                    Strings.ResourceManager.GetString("CERTIFICATE_NOT_PRESENT_PROMPT_2"), Strings.ERROR);
                return;
            }

            if (!SelectedCertificate.IsCertificateValid())
            {
                System.Windows.Forms.MessageBox.Show(Strings.ResourceManager.GetString("CERTIFICATE_NOT_VALID_PROMPT_1") + "\n\n" +
                    Strings.ResourceManager.GetString("CERTIFICATE_NOT_VALID_PROMPT_2"), Strings.ERROR);
                return;
            }
            // Stays false if CheckConnected throws, so an exception counts as a failed connection.
            bool connValid = false;
            try
            {
                connValid = CheckConnected(m_repository);
            }
            catch (Exception)
            {
            }
            if (!connValid)
            {
                System.Windows.Forms.MessageBox.Show(Strings.TIMEOUT_ERROR_MSG, Strings.ERROR);
                TimeoutDetected = true;
                // Assigning DialogResult closes the modal form; here it closes as Cancel, with
                // TimeoutDetected marking the reason.
                DialogResult = DialogResult.Cancel;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void bttnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void bttnHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Passing false to NeedsResize lets the loaders prompt; a null result skips both loaders,
        /// so image stays null and the remove link is hidden.
        /// </summary>
        private void linkSelectImage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = PelviRio.Util.OPENFILE_DIALOG_FILTER;
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                System.Drawing.Image image = null;
                bool? needsResize = Util.NeedsResize(openFileDialog.FileName, false);
                if (needsResize.HasValue)
                {
                    if (needsResize.Value)
                    {
                        image = SetImageResized(openFileDialog.FileName, image, false);
                    }
                    else
                    {
                        image = SetImage(openFileDialog.FileName, image, false);
                    }
                }
                if (image != null)
                {
                    pictBoxPreview.Image = image;
                    linkRemove.Visible = true;
                }
                else
                {
                    linkRemove.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns the image state to the constructor's defaults: no data, empty type and path,
        /// placeholder preview.
        /// </summary>
        private void linkRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            m_imageData = null;
            m_imageMimeType = "";
            m_imagePath = "";
            pictBoxPreview.Image = ImageHelper.NoImageBitmap;
            linkRemove.Visible = false;
        }

        // Select Certificate.
        private void linkSigningCertificate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
			// The certificate list is scoped to this dialog's repository.
			SelectCertificateDialog dlg = new SelectCertificateDialog(this.m_repository);
			// Show the dialog, and continue if user picks a certificate.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Updated only on OK; cancelling the picker keeps the earlier selection.
                this.SelectedCertificate = dlg.SelectedCertificate;
                this.lblSignedByValue.Text = this.SelectedCertificate.IssuedToName;
                this.lblIssuedByValue.Text = this.SelectedCertificate.IssuedByName;
                this.linkViewDetails.Visible = true;
            }
        }

        private void linkViewDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SelectedCertificate != null)
            {
                CertificateInfoDialog certDlg = new CertificateInfoDialog(SelectedCertificate);
                certDlg.ShowDialog();
            }
        }

        /// <summary>
        /// SuppressErrorMessages is a shared static flag. It is turned on only for the probe, and
        /// the finally block restores it even when the call throws; any exception yields false.
        /// </summary>
        private static bool CheckConnected(string repository)
        {
            LoginServiceProxy loginProxy = new LoginServiceProxy();
            bool bret = false;
            try
            {
                ServiceProxyRaw.SuppressErrorMessages = true;
                bret = loginProxy.CheckSharedConnectionValid(repository);
            }
            catch (Exception) { /*eat it*/}
            finally
            {
                ServiceProxyRaw.SuppressErrorMessages = false;
            }
            return bret;
        }
        private void DisplayVersionInfo()
        {
            try
            {
                System.Diagnostics.FileVersionInfo fileVersionInfo =
                System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                this.labelVersion.Text = fileVersionInfo.FileVersion.ToString();
                this.labelVersion.Visible = false;
                this.lblCopyright.Text = string.Format(Strings.COPYRIGHT_STRING, fileVersionInfo.FileVersion.ToString());
            }
            catch (Exception)
            {
                // Something happened trying to get assembly info, just eat it.
                return;
            }

        }

        #endregion
        /// <summary>
        /// Sets image, keeps track of file path and file size.
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns>Returns the loaded image, or null if the file is not a valid image.</returns>
        private System.Drawing.Image SetImage(string filePath, System.Drawing.Image im, bool suppressPrompt)
        {
            try
            {
                // Decoding the file is the validity test; on failure im keeps the value passed in,
                // which callers pass as null.
                im = new Bitmap(filePath);
            }
            catch (Exception)
            {
                if (!suppressPrompt)
                {
                    System.Windows.Forms.MessageBox.Show(Strings.ResourceManager.GetString("SELECTED_FILE_NOT_VALID_IMAGE"), Strings.ResourceManager.GetString("ERROR"));
                }
            }
            if (im != null)
            {
                // Stores the file's raw bytes as they are, with the mime type taken from the path.
                this.m_imageData = System.IO.File.ReadAllBytes(filePath);
                this.m_imageMimeType = Util.GetMimeType(filePath);
                m_imagePath = filePath;
                this.pictBoxPreview.Image = im;
                this.linkRemove.Visible = true;
            }
            else
            {
                // If there's an error, set imageData to an empty array so that it doesn't fall back to SigningRule image.
                m_imageData = new byte[0];
                this.m_imageMimeType = "";
                m_imagePath = "";
            }
            return im;
        }

        /// <summary>
        /// Unless suppressed, the user is asked whether to resize, with the target width and height
        /// from GetResizedWidthHeight; answering No returns im unchanged and leaves the stored
        /// fields alone. On Yes or when suppressed, the resized stream's bytes become the stored
        /// data, the original path is kept, and the preview Bitmap is built from a new stream over
        /// those bytes; if resizing fails, the fields are cleared and null is returned.
        /// </summary>
        private System.Drawing.Image SetImageResized(string fileName, System.Drawing.Image im, bool suppressPrompt = false)
        {
            System.IO.MemoryStream resizedToStream = null;
            DialogResult result = DialogResult.Yes;
            if (!suppressPrompt)
            {
                KeyValuePair<int, int> dimensions = Util.GetResizedWidthHeight(fileName);
                result = System.Windows.Forms.MessageBox.Show(
                string.Format(Strings.RESIZE_PROMPT_FORMATTER, dimensions.Key, dimensions.Value),
                Strings.RESIZE_PROMPT_CAPTION,
                System.Windows.Forms.MessageBoxButtons.YesNo);
            }

            if (result == DialogResult.Yes)
            {
                try
                {
                    resizedToStream = Util.GetResizedImage(fileName);
                }
                catch (Exception) { }

                if (resizedToStream != null)
                {
                    // The mime type is taken for the .png extension, whatever the source file's
                    // type.
                    m_imageMimeType = Util.GetMimeType(".png");
                    m_imagePath = fileName;
                    m_imageData = resizedToStream.ToArray();
                    im = new System.Drawing.Bitmap(new System.IO.MemoryStream(m_imageData));
                }
                else
                {
                    m_imageMimeType = "";
                    m_imageData = null;
                    m_imageMimeType = "";
                    m_imagePath = "";
                    im = null;
                }
            }
            return im;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Dispose of the resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. bttnCancel carries DialogResult.Cancel and is the
        /// form's CancelButton, so Escape closes as Cancel; bttnOK is the AcceptButton, so Enter
        /// runs the save checks.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureAutoSignCertDialog));
            this.lblSigningCertificate = new System.Windows.Forms.Label();
            this.lblSigningComments = new System.Windows.Forms.Label();
            this.linkSigningCertificate = new System.Windows.Forms.LinkLabel();
            this.groupBoxSigningInfo = new Obnevio.UI.RtlGroupBox();
            this.linkViewDetails = new System.Windows.Forms.LinkLabel();
            this.lblIssuedByValue = new System.Windows.Forms.Label();
            this.lblSignedByValue = new System.Windows.Forms.Label();
            this.lblIssuedBy = new System.Windows.Forms.Label();
            this.lblSignedBy = new System.Windows.Forms.Label();
            this.tbComment = new System.Windows.Forms.TextBox();
            this.bttnOK = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.linkSelectImage = new System.Windows.Forms.LinkLabel();
            this.pictBoxPreview = new System.Windows.Forms.PictureBox();
            this.linkRemove = new System.Windows.Forms.LinkLabel();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.lblSigningImage = new System.Windows.Forms.Label();
            this.groupBoxSigningInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSigningCertificate
            // 
            this.lblSigningCertificate.Location = new System.Drawing.Point(9, 124);
            this.lblSigningCertificate.Name = "lblSigningCertificate";
            this.lblSigningCertificate.Size = new System.Drawing.Size(234, 13);
            this.lblSigningCertificate.TabIndex = 0;
            this.lblSigningCertificate.Text = "SIGNING_CERTIFICATE:";
            // 
            // lblSigningComments
            // 
            this.lblSigningComments.Location = new System.Drawing.Point(9, 213);
            this.lblSigningComments.Name = "lblSigningComments";
            this.lblSigningComments.Size = new System.Drawing.Size(234, 13);
            this.lblSigningComments.TabIndex = 1;
            this.lblSigningComments.Text = "SIGNING_REASON:";
            // 
            // linkSigningCertificate
            // 
            this.linkSigningCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkSigningCertificate.Location = new System.Drawing.Point(395, 16);
            this.linkSigningCertificate.Name = "linkSigningCertificate";
            this.linkSigningCertificate.Size = new System.Drawing.Size(88, 13);
            this.linkSigningCertificate.TabIndex = 4;
            this.linkSigningCertificate.TabStop = true;
            this.linkSigningCertificate.Text = "SELECT";
            this.linkSigningCertificate.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkSigningCertificate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSigningCertificate_LinkClicked);
            // 
            // groupBoxSigningInfo
            // 
            this.groupBoxSigningInfo.Controls.Add(this.linkViewDetails);
            this.groupBoxSigningInfo.Controls.Add(this.lblIssuedByValue);
            this.groupBoxSigningInfo.Controls.Add(this.lblSignedByValue);
            this.groupBoxSigningInfo.Controls.Add(this.lblIssuedBy);
            this.groupBoxSigningInfo.Controls.Add(this.lblSignedBy);
            this.groupBoxSigningInfo.Controls.Add(this.linkSigningCertificate);
            this.groupBoxSigningInfo.Location = new System.Drawing.Point(8, 145);
            this.groupBoxSigningInfo.Name = "groupBoxSigningInfo";
            this.groupBoxSigningInfo.RightToLeftLayout = false;
            this.groupBoxSigningInfo.Size = new System.Drawing.Size(489, 65);
            this.groupBoxSigningInfo.TabIndex = 5;
            this.groupBoxSigningInfo.TabStop = false;
            // 
            // linkViewDetails
            // 
            this.linkViewDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkViewDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.linkViewDetails.Location = new System.Drawing.Point(395, 40);
            this.linkViewDetails.Name = "linkViewDetails";
            this.linkViewDetails.Size = new System.Drawing.Size(88, 13);
            this.linkViewDetails.TabIndex = 13;
            this.linkViewDetails.TabStop = true;
            this.linkViewDetails.Text = "VIEW_DETAILS";
            this.linkViewDetails.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.linkViewDetails.Visible = false;
            this.linkViewDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkViewDetails_LinkClicked);
            // 
            // lblIssuedByValue
            // 
            this.lblIssuedByValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIssuedByValue.Location = new System.Drawing.Point(86, 40);
            this.lblIssuedByValue.Name = "lblIssuedByValue";
            this.lblIssuedByValue.Size = new System.Drawing.Size(303, 13);
            this.lblIssuedByValue.TabIndex = 3;
            this.lblIssuedByValue.Text = "label4";
            // 
            // lblSignedByValue
            // 
            this.lblSignedByValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSignedByValue.Location = new System.Drawing.Point(86, 16);
            this.lblSignedByValue.Name = "lblSignedByValue";
            this.lblSignedByValue.Size = new System.Drawing.Size(303, 13);
            this.lblSignedByValue.TabIndex = 2;
            this.lblSignedByValue.Text = "label3";
            // 
            // lblIssuedBy
            // 
            this.lblIssuedBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIssuedBy.Location = new System.Drawing.Point(9, 40);
            this.lblIssuedBy.Name = "lblIssuedBy";
            this.lblIssuedBy.Size = new System.Drawing.Size(71, 13);
            this.lblIssuedBy.TabIndex = 1;
            this.lblIssuedBy.Text = "ISSUED_BY:";
            // 
            // lblSignedBy
            // 
            this.lblSignedBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSignedBy.Location = new System.Drawing.Point(9, 16);
            this.lblSignedBy.Name = "lblSignedBy";
            this.lblSignedBy.Size = new System.Drawing.Size(71, 13);
            this.lblSignedBy.TabIndex = 0;
            this.lblSignedBy.Text = "SIGNED_BY:";
            // 
            // tbComment
            // 
            this.tbComment.Location = new System.Drawing.Point(12, 233);
            this.tbComment.MaxLength = 800;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new System.Drawing.Size(344, 20);
            this.tbComment.TabIndex = 6;
            // 
            // bttnOK
            // 
            this.bttnOK.Location = new System.Drawing.Point(345, 262);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 23);
            this.bttnOK.TabIndex = 8;
            this.bttnOK.Text = "SIGN";
            this.bttnOK.UseVisualStyleBackColor = true;
            this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
            // 
            // bttnCancel
            // 
            this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttnCancel.Location = new System.Drawing.Point(426, 262);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 23);
            this.bttnCancel.TabIndex = 9;
            this.bttnCancel.Text = "CANCEL";
            this.bttnCancel.UseVisualStyleBackColor = true;
            this.bttnCancel.Click += new System.EventHandler(this.bttnCancel_Click);
            // 
            // linkSelectImage
            // 
            this.linkSelectImage.AutoSize = true;
            this.linkSelectImage.Location = new System.Drawing.Point(210, 22);
            this.linkSelectImage.Name = "linkSelectImage";
            this.linkSelectImage.Size = new System.Drawing.Size(88, 13);
            this.linkSelectImage.TabIndex = 12;
            this.linkSelectImage.TabStop = true;
            this.linkSelectImage.Text = "SELECT_IMAGE";
            this.linkSelectImage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSelectImage_LinkClicked);
            // 
            // pictBoxPreview
            // 
            this.pictBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictBoxPreview.Image = ((System.Drawing.Image)(resources.GetObject("pictBoxPreview.Image")));
            this.pictBoxPreview.Location = new System.Drawing.Point(12, 22);
            this.pictBoxPreview.Name = "pictBoxPreview";
            this.pictBoxPreview.Size = new System.Drawing.Size(192, 96);
            this.pictBoxPreview.TabIndex = 11;
            this.pictBoxPreview.TabStop = false;
            // 
            // linkRemove
            // 
            this.linkRemove.AutoSize = true;
            this.linkRemove.Location = new System.Drawing.Point(210, 44);
            this.linkRemove.Name = "linkRemove";
            this.linkRemove.Size = new System.Drawing.Size(53, 13);
            this.linkRemove.TabIndex = 13;
            this.linkRemove.TabStop = true;
            this.linkRemove.Text = "REMOVE";
            this.linkRemove.Visible = false;
            this.linkRemove.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRemove_LinkClicked);
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Location = new System.Drawing.Point(12, 267);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(70, 13);
            this.lblCopyright.TabIndex = 14;
            this.lblCopyright.Text = "COPYRIGHT";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(192, 267);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(31, 13);
            this.labelVersion.TabIndex = 15;
            this.labelVersion.Text = "9.1.0";
            // 
            // lblSigningImage
            // 
            this.lblSigningImage.Location = new System.Drawing.Point(9, 4);
            this.lblSigningImage.Name = "lblSigningImage";
            this.lblSigningImage.Size = new System.Drawing.Size(234, 15);
            this.lblSigningImage.TabIndex = 16;
            this.lblSigningImage.Text = "SIGNING_IMAGE";
            // 
            // ConfigureAutoSignCertDialog
            // 
            this.AcceptButton = this.bttnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(509, 294);
            this.Controls.Add(this.lblSigningImage);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.linkRemove);
            this.Controls.Add(this.linkSelectImage);
            this.Controls.Add(this.pictBoxPreview);
            this.Controls.Add(this.bttnCancel);
            this.Controls.Add(this.bttnOK);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.groupBoxSigningInfo);
            this.Controls.Add(this.lblSigningComments);
            this.Controls.Add(this.lblSigningCertificate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ConfigureAutoSignCertDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "OBNEVIO_WEB_ACCESS_8_SIGNING_TOOL";
            this.groupBoxSigningInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictBoxPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
