/*
 * Collects what is needed to sign a briefcase and builds the signature XML from it: a certificate,
 * an optional seal image and an optional reason comment. The constructor can restore the previous
 * certificate, comment and image. Image loading goes through SetImage or SetImageResized, which
 * fill the shared fields m_imageData, m_imageMimeType and m_imagePath and update the preview. When
 * the user presses Sign, bttnOK_Click checks the certificate and the repository connection before
 * closing with OK. Only after that should the caller use GetXMLSignatureAsString or
 * GetXMLSignatureAsByteArray. These hash the image and comment, place the hashes in a small
 * manifest beside the briefcase hash, and sign it with the chosen certificate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Threading;

namespace PelviRio
{
    /// <summary>
    /// Dialog for signing a briefcase.
    /// </summary>
    class SignBriefcaseDialog : Form
    {
        private IContainer components;

        private Label lblSigningCertificate;
        private Label lblSigningComments;
        private Label lblIssuedBy;
        private Label lblSignedBy;
        private TextBox tbComment;
        private Button bttnHelp;
        private PictureBox pictBoxPreview;
        private Label lblIssuedByValue;
        private Label lblSignedByValue;
        private LinkLabel linkViewDetails;
        private Label lblCopyright;
        private Label labelVersion;
        private Label lblSigningImage;
        private CustomButton bttnSelectImage;
        private CustomButton bttnRemove;
        private Label asterisk;
        private CustomButton bttnSigningCertificate;
        private CustomButton bttnOK;
        private CustomButton bttnCancel;

        /// <summary>
        /// Trimmed text of the reason box; the same trimmed text is what GetXMLSignatureAsString
        /// hashes, so leading or trailing spaces never change the signature.
        /// </summary>
        internal string Comment
        {
            get
            {
                return tbComment.Text.Trim();
            }
        }

        /// <summary>
        /// Bytes of the chosen seal image, either as read from disk or as resized. It is null when
        /// no image was chosen and an empty array after SetImage failed to load a file; both count
        /// as "no image" when signing.
        /// </summary>
        internal byte[] ImageData
        {
            get
            {
                return m_imageData;
            }
        }

        internal string ImageMimeType
        {
            get
            {
                return m_imageMimeType;
            }
        }

        internal string ImagePath
        {
            get
            {
                return m_imagePath;
            }
        }

        /// <summary>
        /// Set by bttnOK_Click when the connection check fails, so the caller can tell a timeout
        /// Cancel apart from a user Cancel.
        /// </summary>
        public bool TimeoutDetected;

        /// <summary>
        /// Hides Form.ShowDialog to clear TimeoutDetected before each showing; the reset only
        /// happens when the call is made through a SignBriefcaseDialog reference.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            TimeoutDetected = false;
            return base.ShowDialog();
        }

        private void DisplayVersionInfo()
        {
            try
            {
                System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                labelVersion.Text = fvi.FileVersion.ToString();
                labelVersion.Visible = false;
                lblCopyright.Text = String.Format(Strings.COPYRIGHT_STRING, fvi.FileVersion.ToString());
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// The designer sets resource keys as placeholder texts on the labels and buttons; this
        /// method looks each key up in Strings.ResourceManager for the current UI culture.
        /// </summary>
        private void LocalizeDialog()
        {
            this.Text = Strings.SIGN_BRIEFCASE;
            lblSigningImage.Text = Strings.ResourceManager.GetString("IMAGE");
            lblSigningCertificate.Text = Strings.ResourceManager.GetString("CERTIFICATE");
            lblSignedBy.Text = Strings.ResourceManager.GetString("SIGNED_BY");
            lblIssuedBy.Text = Strings.ResourceManager.GetString("ISSUED_BY");
            lblSigningComments.Text = Strings.ResourceManager.GetString("REASON");
            bttnSigningCertificate.Text = Strings.ResourceManager.GetString("SELECT");
            bttnSelectImage.Text = Strings.ResourceManager.GetString("UPLOAD");
            linkViewDetails.Text = Strings.ResourceManager.GetString("SHOW_DETAILS");
            bttnRemove.Text = Strings.ResourceManager.GetString("REMOVE");
            bttnOK.Text = Strings.ResourceManager.GetString("SIGN");
            bttnCancel.Text = Strings.ResourceManager.GetString("CANCEL");
            bttnHelp.Text = Strings.ResourceManager.GetString("HELP");
            lblCopyright.Text = Strings.ResourceManager.GetString("COPYRIGHT_STRING");
        }

        /// <summary>
        /// The last* arguments restore the previous signing choices; any of them may be null. The
        /// repository is kept for the certificate picker and the connection check, and
        /// briefcaseHashCode goes into the signed manifest unchanged.
        /// </summary>
        internal SignBriefcaseDialog(string repository, string briefcaseHashCode, CertificateInfo lastCertificate, string lastComment, string lastPathToImage)
        {
            // An Arabic culture (for example "ar-SA") mirrors the form. This is set before
            // InitializeComponent so the controls are laid out right to left from the start.
            if (Thread.CurrentThread.CurrentCulture.IetfLanguageTag.ToLower().StartsWith("ar"))
            {
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }
            InitializeComponent();

            this.m_repository = repository;

            // Initialize the image
            m_imageData = null;
            m_imageMimeType = "";
            m_imagePath = "";
            m_briefcaseHash = briefcaseHashCode;

            // Default to no image to preview.
            pictBoxPreview.Image = ImageHelper.NoImageBitmap;
            pictBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
            pictBoxPreview.Visible = false;

            TimeoutDetected = false;

            // attempt to restore last image signed if exists
            if (!String.IsNullOrEmpty(lastPathToImage) && File.Exists(lastPathToImage))
            {
                Image image = null;

                // A null result skips loading entirely. When a resize is needed, suppressPrompt is
                // true, so the restored image is resized silently instead of asking again.
                bool? needsResize = Util.NeedsResize(lastPathToImage, true);

                if (needsResize != null)
                {
                    if (!needsResize.Value) //does not need resize
                    {
                        image = SetImage(lastPathToImage, image);
                    }
                    else //need resize
                    {
                        image = SetImageResized(lastPathToImage, image, true);
                    }
                }

                //if image is not null, set image on UI, otherwise hide the preview
                if (image != null)
                {
                    pictBoxPreview.Image = image;
                    pictBoxPreview.Visible = true;
                    // Moves the upload button to the right of the preview; bttnRemove_Click moves
                    // it back to (112, 20), where the hidden preview sits.
                    bttnSelectImage.Location = new Point(380, 20);
                }
                else
                {
                    pictBoxPreview.Visible = false;
                }
            }

            // Remove is offered only when image bytes were actually loaded, so an empty array from
            // a failed SetImage keeps it hidden.
            bttnRemove.Visible =  (m_imageData == null || m_imageData.Length == 0) ? false : true;

            LocalizeDialog();

            lblIssuedByValue.Text = "";
            lblSignedByValue.Text = "";
            // Populate with the last certificate if provided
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

        /// <summary>
        /// Build the xmlSignature give a certificate
        /// </summary>
        internal String GetXMLSignatureAsString()
        {
            System.Security.Cryptography.HashAlgorithm hashAlgorithm = CertificateSigning.GetHashAlgorithmFromURI(CertificateSigning.GetPrivateKeySigningAlgorithmURIByThumbprint(SelectedCertificate.Thumbprint));
            String imageHash = "";
            String commentHash = "";
            if (m_imageData != null && m_imageData.Length > 0)
            {
                // The hash covers the stored bytes, so a resized image is hashed in its resized
                // form, not as the original file.
                imageHash = System.Convert.ToBase64String(hashAlgorithm.ComputeHash(m_imageData) ?? new byte[0]);
            }
            if (!String.IsNullOrEmpty(Comment))
            {
                commentHash = System.Convert.ToBase64String(hashAlgorithm.ComputeHash(Encoding.Unicode.GetBytes(Comment)));
            }

            string briefcaseManifestXml = BuildBriefcaseManifest(m_briefcaseHash, imageHash, commentHash);
            string xmlSignature = null;
            try
            {
                xmlSignature = CertificateSigning.BuildXMLSignature(SelectedCertificate.Thumbprint, briefcaseManifestXml);
            }
            catch (Exception ex)
            {
                Logger.WriteLogEntry(ex.Message);
                Logger.WriteLogEntry(ex.StackTrace);
                // The original exception is written to the log, and the caller receives a new
                // exception carrying only the localized warning text.
                throw new Exception(Strings.BRIEFCASE_SIGNATURE_XML_SIG_WARNING);
            }

            return xmlSignature;
        }

        /// <summary>
        /// The same signature XML as GetXMLSignatureAsString, encoded as UTF-8 bytes.
        /// </summary>
        internal byte[] GetXMLSignatureAsByteArray()
        {
            string xmlSig = GetXMLSignatureAsString();
            return Encoding.UTF8.GetBytes(xmlSig);
        }

        /// <summary>
        /// Writes a single root element with no XML declaration. With no image and a comment, the
        /// result is
        /// &lt;BriefcaseSignature&gt;&lt;BriefcaseDataHash&gt;h&lt;/BriefcaseDataHash&gt;&lt;BriefcaseCommentHash&gt;c&lt;/BriefcaseCommentHash&gt;&lt;/BriefcaseSignature&gt;.
        /// The data hash element is always written, even for an empty hash.
        /// </summary>
        private static string BuildBriefcaseManifest(string briefcaseHash, string imageHash, string commentHash)
        {
            Utf8StringWriter writer = new Utf8StringWriter();
            XmlTextWriter xmlTextWriter = new XmlTextWriter(writer);

            xmlTextWriter.WriteStartElement("BriefcaseSignature");
            {

                xmlTextWriter.WriteStartElement("BriefcaseDataHash");
                xmlTextWriter.WriteString(briefcaseHash);
                xmlTextWriter.WriteEndElement();

                if (!String.IsNullOrEmpty(imageHash))
                {
                    xmlTextWriter.WriteStartElement("BriefcaseImageHash");
                    xmlTextWriter.WriteString(imageHash);
                    xmlTextWriter.WriteEndElement();
                }

                if (!String.IsNullOrEmpty(commentHash))
                {
                    xmlTextWriter.WriteStartElement("BriefcaseCommentHash");
                    xmlTextWriter.WriteString(commentHash);
                    xmlTextWriter.WriteEndElement();
                }
            }
            xmlTextWriter.WriteEndElement();

            // The text is read from the underlying string writer before the XML writer is closed.
            String result = writer.ToString();
            xmlTextWriter.Close();

            return result;
        }

        /// <summary>
        /// Checks run in order: a certificate is selected, it is present, it is valid. A failed
        /// check shows a message and leaves the dialog open, because this button has no
        /// DialogResult of its own. If the checks pass, an unreachable repository closes the dialog
        /// with Cancel and TimeoutDetected set. Only a live connection closes it with OK.
        /// </summary>
        private void bttnOK_Click(Object sender, EventArgs e)
        {
            if (SelectedCertificate == null)
            {
                MessageBox.Show(Strings.ResourceManager.GetString("NO_CERTIFICATE_SELECTED_PROMPT_BRIEFCASE_1") + "\n\n" + Strings.ResourceManager.GetString("NO_CERTIFICATE_SELECTED_PROMPT_2"), Strings.ERROR);
            }
            else if (!SelectedCertificate.IsCertificatePresent())
            {
                MessageBox.Show(Strings.ResourceManager.GetString("CERTIFICATE_NOT_PRESENT_PROMPT_1") + "\n\n" + Strings.ResourceManager.GetString("CERTIFICATE_NOT_PRESENT_PROMPT_2"), Strings.ERROR);
            }
            else if (!SelectedCertificate.IsCertificateValid())
            {
                MessageBox.Show(Strings.ResourceManager.GetString("CERTIFICATE_NOT_VALID_PROMPT_1") + "\n\n" + Strings.ResourceManager.GetString("CERTIFICATE_NOT_VALID_PROMPT_2"), Strings.ERROR);
            }
            else
            {
                bool connected = false;
                try
                {
                    connected = CheckConnected(m_repository);
                }
                catch (Exception ex)
                {
                }
                if (!connected)
                {
                    MessageBox.Show(Strings.TIMEOUT_ERROR_MSG, Strings.ERROR);
                    TimeoutDetected = true;
                    DialogResult = DialogResult.Cancel;
                    return;
                }
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The designer gives this button DialogResult.Cancel, but the handler sets the result
        /// itself. Yes in the confirmation gives Cancel and No gives Abort. Both close the dialog,
        /// so the caller must tell them apart.
        /// </summary>
        private void bttnCancel_Click(Object sender, EventArgs e)
        {
            if (MessageBox.Show(Strings.DOWNLOAD_BRIEFCASE_WITHOUT_SIG, Strings.OBNEVIO_SIGNING_TOOL, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                DialogResult = DialogResult.Cancel;
            else
                DialogResult = DialogResult.Abort;
        }

        private void bttnHelp_Click(Object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo(Strings.HELP_URL_BASE + "DigitalSignatures_Signing.htm"));
        }

        internal CertificateInfo SelectedCertificate;

        /// <summary>
        /// Loads an image chosen by the user. NeedsResize is asked with false here, so an oversized
        /// image brings up the resize prompt in SetImageResized.
        /// </summary>
        private void bttnSelectImage_Click(Object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = false;
            openFileDialog.Filter = Util.OPENFILE_DIALOG_FILTER;
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;

            DialogResult dr = openFileDialog.ShowDialog();

            Image image = null;
            if (dr == DialogResult.OK)
            {
                bool? needsResize = Util.NeedsResize(openFileDialog.FileName, false);

                if (needsResize != null)
                {
                    if (!needsResize.Value) //does not need resize
                    {
                        image = SetImage(openFileDialog.FileName, image);
                    }
                    else //need resize
                    {
                        image = SetImageResized(openFileDialog.FileName, image, false);
                    }
                }

                //if image is not null, set image on UI, otherwise hide the remove button
                if (image != null)
                {
                    pictBoxPreview.Image = image;
                    pictBoxPreview.Visible = true;
                    bttnSelectImage.Location = new Point(380, 20);
                    bttnRemove.Visible = true;
                }
                else
                {
                    bttnRemove.Visible = false;
                }
            }
        }

        /// <summary>
        /// Restores the no-image state the constructor starts from, clearing all three image fields
        /// so GetXMLSignatureAsString adds no image hash.
        /// </summary>
        private void bttnRemove_Click(Object sender, EventArgs e)
        {
            m_imageData = null;
            m_imageMimeType = "";
            m_imagePath = "";
            pictBoxPreview.Image = ImageHelper.NoImageBitmap;
            pictBoxPreview.Visible = false;
            bttnSelectImage.Location = new Point(112, 20);
            bttnRemove.Visible = false;
        }

        /// <summary>
        /// Replaces the certificate only when the picker returns OK; cancelling keeps the current
        /// selection and labels.
        /// </summary>
        private void bttnSigningCertificate_Click(Object sender, EventArgs e)
        {
            SelectCertificateDialog dialog = new SelectCertificateDialog(m_repository);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                SelectedCertificate = dialog.SelectedCertificate;
                lblSignedByValue.Text = SelectedCertificate.IssuedToName;
                lblIssuedByValue.Text = SelectedCertificate.IssuedByName;
                linkViewDetails.Visible = true;
            }
        }

        private void linkViewDetails_LinkClicked(Object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SelectedCertificate != null)
            {
                CertificateInfoDialog infoDialog = new CertificateInfoDialog(SelectedCertificate);
                infoDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Any exception from the service call counts as "not connected". The static
        /// SuppressErrorMessages flag is turned on only for this call, and the finally block sets
        /// it back to false even when the call throws.
        /// </summary>
        private static bool CheckConnected(string repository)
        {
            LoginServiceProxy lsp = new LoginServiceProxy();
            bool isConnected = false;
            try
            {
                ServiceProxyRaw.SuppressErrorMessages = true;
                isConnected = lsp.CheckSharedConnectionValid(repository);
            }
            catch (Exception e)
            {
                // In case of exception, we don't have any connection
            }
            finally
            {
                ServiceProxyRaw.SuppressErrorMessages = false;
            }
            return isConnected;
        }

        /// <summary>
        /// Image state written only by SetImage, SetImageResized, bttnRemove_Click and the
        /// constructor. GetXMLSignatureAsString and the public properties read it.
        /// </summary>
        private byte[] m_imageData;
        private string m_imageMimeType;
        private string m_imagePath;
        private string m_briefcaseHash;
        private string m_repository;

        /// <summary>
        /// Added to the window class style so the caption's close button is disabled; the user has
        /// to leave through Sign or Cancel.
        /// </summary>
        private const int CP_NOCLOSE_BUTTON = 0x200;
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams myCp = base.CreateParams;
                myCp.ClassStyle = myCp.ClassStyle | CP_NOCLOSE_BUTTON;
                return myCp;
            }
        }

        /// <summary>
        /// Set the seal image with the file name specified.
        /// </summary>
        /// <param name="fileName">The filename containing the image.</param>
        /// <param name="im">image object</param>
        /// <returns>Returns the image if success else null.</returns>
        private Image SetImage(string fileName, Image im)
        {
            try
            {
                im = new Bitmap(fileName);
            }
            catch (Exception ex) { }

            if (im != null)
            {
                m_imageData = File.ReadAllBytes(fileName);
                m_imageMimeType = Util.GetMimeType(fileName);
                m_imagePath = fileName;
                pictBoxPreview.Image = im;
                bttnRemove.Visible = true;
            }
            // if seal image is not valid, reset imageData, imageMimeType and ImagePath
            else
            {
                m_imageData = new byte[0];
                m_imageMimeType = "";
                m_imagePath = "";
            }
            return im;
        }

        /// <summary>
        /// Prompts the user if they want to resize the image and sets appropriate member variables.
        /// </summary>
        /// <param name="fileName">The filename containing the image.</param>
        /// <param name="im">image object</param>
        /// <param name="suppressPrompt">bool defines if propt for resize image needs to be suppressed</param>
        /// <returns>Returns the resized image if success else null.</returns>
        private Image SetImageResized(string fileName, Image im, bool suppressPrompt)
        {
            try
            {
                KeyValuePair<int, int> widthHeight = Util.GetResizedWidthHeight(fileName);
                string prompt = string.Format(Strings.RESIZE_PROMPT_FORMATTER, widthHeight.Key, widthHeight.Value);

                var answer = DialogResult.Yes;
                if (!suppressPrompt)
                {
                    answer = MessageBox.Show(prompt, Strings.RESIZE_PROMPT_CAPTION,
                    MessageBoxButtons.YesNo);
                }

                if (answer == DialogResult.Yes)
                {
                    var stream = Util.GetResizedImage(fileName);
                    if (stream != null)
                    {
                        // The MIME type is looked up for a ".png" extension whatever the source
                        // file's type, while m_imagePath still records the original file so it can
                        // be restored later.
                        m_imageMimeType = Util.GetMimeType(".png");
                        m_imagePath = fileName;
                        m_imageData = stream.ToArray();
                        // The preview is built from the stored bytes, so it shows exactly the data
                        // that gets hashed.
                        im = new Bitmap(new MemoryStream(m_imageData));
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
            }
            catch (Exception e)
            {
                m_imageMimeType = "";
                m_imageData = null;
                m_imageMimeType = "";
                m_imagePath = "";
                im = null;
            }
            return im;
        }

        /// <summary>
        /// Focus colouring for keyboard users: Enter applies the same colour as the designer's
        /// MouseOverBackColor (14,157,129 for Sign), and Leave restores the designer BackColor
        /// (13,168,139).
        /// </summary>
        private void bttnOK_Enter(object sender, EventArgs e)
        {
            bttnOK.BackColor = Color.FromArgb(255, 14, 157, 129);
        }

        private void bttnOK_Leave(object sender, EventArgs e)
        {
            bttnOK.BackColor = Color.FromArgb(255, 13, 168, 139);
        }

        /// <summary>
        /// Grey buttons follow the same pattern: 208 matches their hover colour and 221 their
        /// normal colour.
        /// </summary>
        private void bttnSelectImage_Enter(object sender, EventArgs e)
        {
            bttnSelectImage.BackColor = Color.FromArgb(255, 208, 208, 208);
        }

        private void bttnSelectImage_Leave(object sender, EventArgs e)
        {
            bttnSelectImage.BackColor = Color.FromArgb(255, 221, 221, 221);
        }

        private void bttnRemove_Enter(object sender, EventArgs e)
        {
            bttnRemove.BackColor = Color.FromArgb(255, 208, 208, 208);
        }

        private void bttnRemove_Leave(object sender, EventArgs e)
        {
            bttnRemove.BackColor = Color.FromArgb(255, 221, 221, 221);
        }

        private void bttnSigningCertificate_Enter(object sender, EventArgs e)
        {
            bttnSigningCertificate.BackColor = Color.FromArgb(255, 208, 208, 208);
        }

        private void bttnSigningCertificate_Leave(object sender, EventArgs e)
        {
            bttnSigningCertificate.BackColor = Color.FromArgb(255, 221, 221, 221);
        }

        private void bttnCancel_Enter(object sender, EventArgs e)
        {
            bttnCancel.BackColor = Color.FromArgb(255, 208, 208, 208);
        }

        private void bttnCancel_Leave(object sender, EventArgs e)
        {
            bttnCancel.BackColor = Color.FromArgb(255, 221, 221, 221);
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignBriefcaseDialog));
            this.lblSigningCertificate = new Label();
            this.lblSigningComments = new Label();
            this.tbComment = new TextBox();
            this.bttnHelp = new Button();
            this.pictBoxPreview = new PictureBox();
            this.lblCopyright = new Label();
            this.labelVersion = new Label();
            this.lblSigningImage = new Label();
            this.linkViewDetails = new LinkLabel();
            this.lblIssuedByValue = new Label();
            this.lblSignedByValue = new Label();
            this.lblIssuedBy = new Label();
            this.lblSignedBy = new Label();
            this.asterisk = new Label();
            this.bttnCancel = new CustomButton();
            this.bttnOK = new CustomButton();
            this.bttnSigningCertificate = new CustomButton();
            this.bttnRemove = new CustomButton();
            this.bttnSelectImage = new CustomButton();
            ((ISupportInitialize)(this.pictBoxPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSigningCertificate
            // 
            this.lblSigningCertificate.Font = new Font("Open Sans", 10.5F);
            this.lblSigningCertificate.Location = new Point(26, 139);
            this.lblSigningCertificate.Name = "lblSigningCertificate";
            this.lblSigningCertificate.Size = new Size(92, 21);
            this.lblSigningCertificate.TabIndex = 3;
            this.lblSigningCertificate.Text = "CERTIFICATE";
            // 
            // lblSigningComments
            // 
            this.lblSigningComments.Font = new Font("Open Sans", 10.5F);
            this.lblSigningComments.Location = new Point(26, 222);
            this.lblSigningComments.Name = "lblSigningComments";
            this.lblSigningComments.Size = new Size(74, 25);
            this.lblSigningComments.TabIndex = 11;
            this.lblSigningComments.Text = "REASON";
            // 
            // tbComment
            // 
            this.tbComment.Font = new Font("Open Sans", 10.5F);
            this.tbComment.Location = new Point(106, 222);
            this.tbComment.MaxLength = 800;
            this.tbComment.Multiline = true;
            this.tbComment.Name = "tbComment";
            this.tbComment.Size = new Size(384, 92);
            this.tbComment.TabIndex = 12;
            // 
            // bttnHelp
            // 
            this.bttnHelp.Location = new Point(25, 368);
            this.bttnHelp.Name = "bttnHelp";
            this.bttnHelp.Size = new Size(75, 23);
            this.bttnHelp.TabIndex = 17;
            this.bttnHelp.Text = "HELP";
            this.bttnHelp.UseVisualStyleBackColor = true;
            this.bttnHelp.Visible = false;
            this.bttnHelp.Click += new EventHandler(this.bttnHelp_Click);
            // 
            // pictBoxPreview
            // 
            this.pictBoxPreview.BorderStyle = BorderStyle.FixedSingle;
            this.pictBoxPreview.Image = (Image)resources.GetObject("pictBoxPreview.Image");
            this.pictBoxPreview.Location = new Point(112, 20);
            this.pictBoxPreview.Name = "pictBoxPreview";
            this.pictBoxPreview.Size = new Size(255, 96);
            this.pictBoxPreview.TabIndex = 11;
            this.pictBoxPreview.TabStop = false;
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblCopyright.Location = new Point(27, 340);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new Size(68, 15);
            this.lblCopyright.TabIndex = 13;
            this.lblCopyright.Text = "COPYRIGHT";
            this.lblCopyright.Visible = false;
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.labelVersion.Location = new Point(161, 340);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new Size(31, 15);
            this.labelVersion.TabIndex = 14;
            this.labelVersion.Text = "9.1.0";
            this.labelVersion.Visible = false;
            // 
            // lblSigningImage
            // 
            this.lblSigningImage.Font = new Font("Open Sans", 10.5F);
            this.lblSigningImage.Location = new Point(26, 20);
            this.lblSigningImage.Name = "lblSigningImage";
            this.lblSigningImage.Size = new Size(59, 22);
            this.lblSigningImage.TabIndex = 0;
            this.lblSigningImage.Text = "IMAGE";
            // 
            // linkViewDetails
            // 
            this.linkViewDetails.Font = new Font("Open Sans", 10.5F);
            this.linkViewDetails.LinkColor = Color.FromArgb(23, 125, 147);
            this.linkViewDetails.Location = new Point(111, 192);
            this.linkViewDetails.Name = "linkViewDetails";
            this.linkViewDetails.Size = new Size(103, 25);
            this.linkViewDetails.TabIndex = 10;
            this.linkViewDetails.TabStop = true;
            this.linkViewDetails.Text = "SHOW_DETAILS";
            this.linkViewDetails.TextAlign = ContentAlignment.MiddleLeft;
            this.linkViewDetails.Visible = false;
            this.linkViewDetails.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkViewDetails_LinkClicked);
            // 
            // lblIssuedByValue
            // 
            this.lblIssuedByValue.Font = new Font("Open Sans", 10.5F);
            this.lblIssuedByValue.Location = new Point(204, 167);
            this.lblIssuedByValue.Name = "lblIssuedByValue";
            this.lblIssuedByValue.Size = new Size(195, 21);
            this.lblIssuedByValue.TabIndex = 8;
            this.lblIssuedByValue.Text = "label4";
            // 
            // lblSignedByValue
            // 
            this.lblSignedByValue.Font = new Font("Open Sans", 10.5F);
            this.lblSignedByValue.Location = new Point(204, 139);
            this.lblSignedByValue.Name = "lblSignedByValue";
            this.lblSignedByValue.Size = new Size(195, 21);
            this.lblSignedByValue.TabIndex = 6;
            this.lblSignedByValue.Text = "label3";
            // 
            // lblIssuedBy
            // 
            this.lblIssuedBy.Font = new Font("Open Sans", 10.5F);
            this.lblIssuedBy.Location = new Point(111, 167);
            this.lblIssuedBy.Name = "lblIssuedBy";
            this.lblIssuedBy.Size = new Size(87, 25);
            this.lblIssuedBy.TabIndex = 7;
            this.lblIssuedBy.Text = "ISSUED_BY:";
            // 
            // lblSignedBy
            // 
            this.lblSignedBy.Font = new Font("Open Sans", 10.5F);
            this.lblSignedBy.Location = new Point(111, 139);
            this.lblSignedBy.Name = "lblSignedBy";
            this.lblSignedBy.Size = new Size(87, 21);
            this.lblSignedBy.TabIndex = 5;
            this.lblSignedBy.Text = "SIGNED_BY";
            // 
            // asterisk
            // 
            this.asterisk.AutoSize = true;
            this.asterisk.Font = new Font("Microsoft YaHei UI", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.asterisk.ForeColor = Color.Red;
            this.asterisk.Location = new Point(97, 138);
            this.asterisk.Name = "asterisk";
            this.asterisk.Size = new Size(17, 20);
            this.asterisk.TabIndex = 4;
            this.asterisk.Text = "*";
            // 
            // bttnCancel
            // 
            this.bttnCancel.BackColor = Color.FromArgb(221, 221, 221);
            this.bttnCancel.Cursor = Cursors.Hand;
            this.bttnCancel.DialogResult = DialogResult.Cancel;
            this.bttnCancel.FlatAppearance.BorderSize = 0;
            this.bttnCancel.FlatAppearance.MouseDownBackColor = Color.FromArgb(205, 205, 205);
            this.bttnCancel.FlatAppearance.MouseOverBackColor = Color.FromArgb(208, 208, 208);
            this.bttnCancel.FlatStyle = FlatStyle.Flat;
            this.bttnCancel.Font = new Font("Open Sans", 10.5F, FontStyle.Bold);
            this.bttnCancel.ForeColor = Color.FromArgb(85, 85, 85);
            this.bttnCancel.Location = new Point(410, 362);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new Size(80, 32);
            this.bttnCancel.TabIndex = 16;
            this.bttnCancel.Text = "CANCEL";
            this.bttnCancel.UseVisualStyleBackColor = false;
            this.bttnCancel.Click += new EventHandler(this.bttnCancel_Click);
            this.bttnCancel.Enter += new EventHandler(this.bttnCancel_Enter);
            this.bttnCancel.Leave += new EventHandler(this.bttnCancel_Leave);
            // 
            // bttnOK
            // 
            this.bttnOK.BackColor = Color.FromArgb(13, 168, 139);
            this.bttnOK.Cursor = Cursors.Hand;
            this.bttnOK.FlatAppearance.BorderSize = 0;
            this.bttnOK.FlatAppearance.MouseDownBackColor = Color.FromArgb(11, 150, 123);
            this.bttnOK.FlatAppearance.MouseOverBackColor = Color.FromArgb(14, 157, 129);
            this.bttnOK.FlatStyle = FlatStyle.Flat;
            this.bttnOK.Font = new Font("Open Sans", 10.5F, FontStyle.Bold);
            this.bttnOK.ForeColor = Color.Snow;
            this.bttnOK.ImageAlign = ContentAlignment.MiddleRight;
            this.bttnOK.Location = new Point(329, 362);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new Size(70, 32);
            this.bttnOK.TabIndex = 15;
            this.bttnOK.Text = "SIGN";
            this.bttnOK.UseVisualStyleBackColor = false;
            this.bttnOK.Click += new EventHandler(this.bttnOK_Click);
            this.bttnOK.Enter += new EventHandler(this.bttnOK_Enter);
            this.bttnOK.Leave += new EventHandler(this.bttnOK_Leave);
            // 
            // bttnSigningCertificate
            // 
            this.bttnSigningCertificate.BackColor = Color.FromArgb(221, 221, 221);
            this.bttnSigningCertificate.Cursor = Cursors.Hand;
            this.bttnSigningCertificate.FlatAppearance.BorderSize = 0;
            this.bttnSigningCertificate.FlatAppearance.MouseDownBackColor = Color.FromArgb(205, 205, 205);
            this.bttnSigningCertificate.FlatAppearance.MouseOverBackColor = Color.FromArgb(208, 208, 208);
            this.bttnSigningCertificate.FlatStyle = FlatStyle.Flat;
            this.bttnSigningCertificate.Font = new Font("Open Sans", 10.5F, FontStyle.Bold);
            this.bttnSigningCertificate.ForeColor = Color.FromArgb(85, 85, 85);
            this.bttnSigningCertificate.Location = new Point(405, 139);
            this.bttnSigningCertificate.Name = "bttnSigningCertificate";
            this.bttnSigningCertificate.Size = new Size(85, 32);
            this.bttnSigningCertificate.TabIndex = 9;
            this.bttnSigningCertificate.Text = "SELECT";
            this.bttnSigningCertificate.UseVisualStyleBackColor = false;
            this.bttnSigningCertificate.Click += new EventHandler(this.bttnSigningCertificate_Click);
            this.bttnSigningCertificate.Enter += new EventHandler(this.bttnSigningCertificate_Enter);
            this.bttnSigningCertificate.Leave += new EventHandler(this.bttnSigningCertificate_Leave);
            // 
            // bttnRemove
            // 
            this.bttnRemove.BackColor = Color.FromArgb(221, 221, 221);
            this.bttnRemove.Cursor = Cursors.Hand;
            this.bttnRemove.FlatAppearance.BorderSize = 0;
            this.bttnRemove.FlatAppearance.MouseDownBackColor = Color.FromArgb(205, 205, 205);
            this.bttnRemove.FlatAppearance.MouseOverBackColor = Color.FromArgb(208, 208, 208);
            this.bttnRemove.FlatStyle = FlatStyle.Flat;
            this.bttnRemove.Font = new Font("Open Sans", 10.5F, FontStyle.Bold);
            this.bttnRemove.ForeColor = Color.FromArgb(85, 85, 85);
            this.bttnRemove.Location = new Point(380, 84);
            this.bttnRemove.Name = "bttnRemove";
            this.bttnRemove.Size = new Size(85, 32);
            this.bttnRemove.TabIndex = 2;
            this.bttnRemove.Text = "REMOVE";
            this.bttnRemove.UseVisualStyleBackColor = false;
            this.bttnRemove.Click += new EventHandler(this.bttnRemove_Click);
            this.bttnRemove.Enter += new EventHandler(this.bttnRemove_Enter);
            this.bttnRemove.Leave += new EventHandler(this.bttnRemove_Leave);
            // 
            // bttnSelectImage
            // 
            this.bttnSelectImage.BackColor = Color.FromArgb(221, 221, 221);
            this.bttnSelectImage.Cursor = Cursors.Hand;
            this.bttnSelectImage.FlatAppearance.BorderSize = 0;
            this.bttnSelectImage.FlatAppearance.MouseDownBackColor = Color.FromArgb(205, 205, 205);
            this.bttnSelectImage.FlatAppearance.MouseOverBackColor = Color.FromArgb(208, 208, 208);
            this.bttnSelectImage.FlatStyle = FlatStyle.Flat;
            this.bttnSelectImage.Font = new Font("Open Sans", 10.5F, FontStyle.Bold);
            this.bttnSelectImage.ForeColor = Color.FromArgb(85, 85, 85);
            this.bttnSelectImage.Location = new Point(112, 20);
            this.bttnSelectImage.Name = "bttnSelectImage";
            this.bttnSelectImage.Size = new Size(85, 32);
            this.bttnSelectImage.TabIndex = 1;
            this.bttnSelectImage.Text = "UPLOAD";
            this.bttnSelectImage.UseVisualStyleBackColor = false;
            this.bttnSelectImage.Click += new EventHandler(this.bttnSelectImage_Click);
            this.bttnSelectImage.Enter += new EventHandler(this.bttnSelectImage_Enter);
            this.bttnSelectImage.Leave += new EventHandler(this.bttnSelectImage_Leave);
            // 
            // SignBriefcaseDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(516, 410);
            this.Controls.Add(this.bttnCancel);
            this.Controls.Add(this.bttnOK);
            this.Controls.Add(this.bttnSigningCertificate);
            this.Controls.Add(this.asterisk);
            this.Controls.Add(this.bttnRemove);
            this.Controls.Add(this.bttnSelectImage);
            this.Controls.Add(this.linkViewDetails);
            this.Controls.Add(this.lblSigningImage);
            this.Controls.Add(this.lblIssuedBy);
            this.Controls.Add(this.lblSignedByValue);
            this.Controls.Add(this.lblSignedBy);
            this.Controls.Add(this.lblIssuedByValue);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.pictBoxPreview);
            this.Controls.Add(this.bttnHelp);
            this.Controls.Add(this.tbComment);
            this.Controls.Add(this.lblSigningComments);
            this.Controls.Add(this.lblSigningCertificate);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SignBriefcaseDialog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SIGN_BRIEFCASE";
            ((ISupportInitialize)(this.pictBoxPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
