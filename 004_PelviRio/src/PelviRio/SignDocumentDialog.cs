/*
 * A Windows Forms dialog that collects the options for signing one or more documents in a
 * repository: a certificate, an optional signature image, a reason comment, and two checkboxes for
 * countersigning existing signatures and for removing the signer's previous ones. The constructor
 * first loads the thumbprints of existing signatures and the saved checkbox defaults through
 * SigningServiceProxy, and only then applies the certificate, because the SelectedCertificate
 * setter reads that list and m_version to enable or disable the checkboxes. Images go through
 * SetImage or SetImageResized, which set m_imageData, m_imageMimeType and m_imagePath together and
 * clear all three on failure. On Sign the dialog validates the certificate, checks the connection,
 * stores the checkbox choices and closes with OK, and the caller then reads the results through
 * the internal properties.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;

namespace PelviRio
{
	internal class SignDocumentDialog : Form
	{
		#region data members
		private string m_repository = null; // Repository identifier
		private int[] m_docIDList = null; // Document IDs being signed

		/// <summary>
		/// Bytes returned by ImageData: the raw file contents, or PNG bytes when the image was
		/// resized; null whenever no image is held.
		/// </summary>
		private byte[] m_imageData = null;
		private string m_imageMimeType = null;
		private string m_imagePath = null;
		/// <summary>
		/// Negative (the short constructor passes -1) selects the plain window title; above zero
		/// disables both signing checkboxes; only exactly zero lets a saved countersign default
		/// pre-check its box.
		/// </summary>
		int m_version = 0;
		/// <summary>
		/// Saved setting values loaded by CheckboxDefaultsFromUserAttributes; bttnOK_Click writes
		/// them back unchanged for any checkbox that is disabled, so a box that was forced off does
		/// not overwrite the stored preference.
		/// </summary>
		bool m_bOrigCounterSignVal = false;
		bool m_bOrigRemovePreviousVal = true;

		// set this flag to true if a timeout is detected while the dialog is open
		public bool TimeoutDetected = false;
		#endregion


		/// Whether to make the current selections the new defaults.
		public bool MakeCurrentDefault
		{
			get
			{
				// The constructor unchecks and hides cbMakeDefault, so this returns false unless
				// the checkbox is changed afterwards.
				return cbMakeDefault.Checked;
			}
		}
        internal CertificateInfo m_SelectedCertificate;
        /// <summary>
        /// Filled in the constructor before any certificate is applied; the setter dereferences it
        /// whenever the certificate is non-null.
        /// </summary>
        internal List<string> SignaturesThumbprintSet = null;

		internal CertificateInfo SelectedCertificate
		{
			get
			{
				return m_SelectedCertificate;
			}
			set
			{
                // Each assignment recomputes which signing options apply, so a certificate picked
                // later in SelectCertificateDialog can enable or disable checkboxes that were set
                // earlier.
                m_SelectedCertificate = value;
                if (m_SelectedCertificate != null)
				{
                    // Contains below is a case-sensitive match against this trimmed upper-case
                    // form, while the loop further down compares without regard to case.
                    string thumprint = m_SelectedCertificate.Thumbprint.Trim().ToUpper();


					// determine if the selected certificate has already signed the doc
                    cbRemoveMyPrevious.Enabled = SignaturesThumbprintSet.Contains(thumprint) && !(m_version > 0);
					// Unchecking a disabled box keeps a tick from the saved defaults from being
					// reported for an option that does not apply.
					if (!cbRemoveMyPrevious.Enabled)
						cbRemoveMyPrevious.Checked = false;


                    // if all sigs were made by the new signer, then disable the counter-sign checkbox and uncheck it
                    bool bSameSigAll = true;
                    // With signatures {A, B} and signer A the loop stops at B and bSameSigAll
                    // becomes false; with an empty list the loop never runs, bSameSigAll stays
                    // true and countersigning is disabled because there is nothing to countersign.
                    for (int i = 0; i < SignaturesThumbprintSet.Count; i++)
                    {
                        if (!string.Equals(SignaturesThumbprintSet[i], thumprint, StringComparison.InvariantCultureIgnoreCase))
                        {
                            bSameSigAll = false;
                            break; // no reason to check further
                        }
                    }

                    if (bSameSigAll)
                    {
						cbCounterSignExisting.Checked = false;
                        cbCounterSignExisting.Enabled = false;
                    }
                    else
                    {
						// The Checked state is left as it is, so a default applied by
						// CheckboxDefaultsFromUserAttributes survives when the box becomes
						// enabled.
						cbCounterSignExisting.Enabled = (SignaturesThumbprintSet.Count >= 1) && !(m_version > 0);
                    }


                    lblSignedByValue.Text = this.SelectedCertificate.IssuedToName;
					lblIssuedByValue.Text = this.SelectedCertificate.IssuedByName;
					linkViewDetails.Visible = true;
				}
				else
				{
					// Without a certificate neither option can apply, so both are disabled and
					// unchecked, and the name labels and details link are cleared.
					cbCounterSignExisting.Enabled = false;
					cbRemoveMyPrevious.Enabled = false;
					cbCounterSignExisting.Checked = false;
					cbRemoveMyPrevious.Checked = false;
					lblSignedByValue.Text = "";
					lblIssuedByValue.Text = "";
					linkViewDetails.Visible = false;
				}
			}
		}
		internal bool CounterSignExistingSigs
		{
			get
			{
				// A disabled box reports false even if it is still ticked, so the caller never
				// receives an option that was ruled out.
				if (cbCounterSignExisting.Enabled == false) return false;
				return cbCounterSignExisting.Checked;
			}
		}
		internal bool RemoveMyPreviousSigs
		{
			get
			{
				if (cbRemoveMyPrevious.Enabled == false) return false;
				return cbRemoveMyPrevious.Checked;
			}
		}
		internal string Comment
		{
			get
			{
				// Trimmed, so a comment made only of whitespace comes back as an empty string.
				return tbComment.Text.Trim();
			}
		}
		/// <summary>
		/// These reflect the image last accepted by SetImage or SetImageResized, or the cleared
		/// state from buttonRemove_Click: null data with empty type and path.
		/// </summary>
		internal byte[] ImageData { get { return m_imageData; } }
		internal string ImageMimeType { get { return m_imageMimeType; } }
		internal string ImagePath { get { return m_imagePath; } }
		#region "event handling methods"
		/// <summary>
		/// Passes version -1, which LocalizeDialog turns into the plain title; the empty docName
		/// only reaches the label when exactly one document is given.
		/// </summary>
		public SignDocumentDialog(string repository, int[] docIDList, CertificateInfo lastCertificate, string lastComment, string lastPathToImage)
			: this(repository, docIDList, lastCertificate, lastComment, lastPathToImage, -1, "")
		{
		}
		public SignDocumentDialog(string repository, int[] docIDList, CertificateInfo lastCertificate, string lastComment, string lastPathToImage, int version, string docName)
		{
			// A culture tag such as "ar-SA" switches the form to right-to-left layout.
			string currCulture = System.Threading.Thread.CurrentThread.CurrentCulture.IetfLanguageTag;
			if (currCulture.ToLower().StartsWith("ar"))
			{
				this.RightToLeft = RightToLeft.Yes;
				this.RightToLeftLayout = true;
			}

			// make the page background rendering look better
			this.BackColor = System.Drawing.Color.White;
			// Every control is created here, so nothing below may touch a control before this
			// call.
			InitializeComponent();
			m_repository = repository;
			m_docIDList = docIDList;
			m_imageData = null;
			m_imageMimeType = "";
			m_imagePath = "";
			m_bOrigCounterSignVal = false;
			m_bOrigRemovePreviousVal = true;
			m_version = version;

			// Placeholder that stays in place until an image loads successfully.
			pictBoxPreview.Image = ImageHelper.NoImageBitmap;
			this.TimeoutDetected = false;
			cbMakeDefault.Checked = false;
			cbMakeDefault.Visible = false;

			// show the image preview
			pictBoxPreview.SizeMode = PictureBoxSizeMode.Zoom;
			System.Drawing.Image img = null;
			// Prompts are suppressed at construction, so a remembered path that no longer exists
			// or cannot be read is dropped without a message; a null from NeedsResize leaves img
			// null and loads nothing.
			if (!String.IsNullOrEmpty(lastPathToImage) && File.Exists(lastPathToImage))
			{
				var resizeNeeded = Util.NeedsResize(lastPathToImage, true);
				if (resizeNeeded != null)
				{
					if (!resizeNeeded.Value)
					{
						img = SetImage(lastPathToImage, img, true);
					}
					else
					{
						img = SetImageResized(lastPathToImage, img, true);
					}
				}
			}

			if (img != null)
			{
				pictBoxPreview.Image = img;
				// Moves the upload button beside the preview; buttonRemove_Click puts it back at
				// (130, 49), the spot the hidden preview would occupy.
				buttonSelectImage.Location = new Point(423, 49);
			}
			else
			{
				pictBoxPreview.Visible = false;
			}

			// if there is no image, do not show the remove button
			buttonRemove.Visible = (m_imageData != null);

			// set all of the various button texts, strings, and fonts
			LocalizeDialog();

			// For several documents the title is replaced with the document count, overriding the
			// title set by LocalizeDialog, and docName is not used.
			if (docIDList.Length > 1)
			{
				this.Text = string.Format(Strings.SIGN_DOCUMENT_FORMATTER, docIDList.Length);
				documents.Text = Strings.MULTIPLE_DOCUMENTS_SELECTED;
			}
			else
			{
				string docNameToLabel = docName.Replace("&", "&&"); // escape ampersands (they appear as underlined characters)
				documents.Text = string.Format(Strings.DOCUMENT_SELECTED, docNameToLabel);
			}

			// ensure the asterisk is placed exactly after 'Signing Certificate'
			Size textWidth = TextRenderer.MeasureText(lblSigningCertificate.Text, lblSigningCertificate.Font);
			// The localized label text varies in width, so the asterisk is placed from the
			// measured text rather than from a fixed position.
			asterisk.Left = lblSigningCertificate.Left + textWidth.Width;
			
			// get the signatures that have been applied
			SigningServiceProxy signingServ = new SigningServiceProxy();
			// Must run before the SelectedCertificate assignment below, which reads this list for
			// a non-null certificate.
			SignaturesThumbprintSet = signingServ.GetSignatureThumbprintSet(repository, docIDList);

            // from user attributes or preferences, fill in defaults for the signing options
            CheckboxDefaultsFromUserAttributes(repository, signingServ);

			// the this.SelectedCertificate call will populate other controls
			lblIssuedByValue.Text = "";
			lblSignedByValue.Text = "";
			if (lastCertificate != null)
			{
				// The setter only ever disables and unchecks boxes, so ticks from the saved
				// defaults stay on any box it leaves enabled.
				this.SelectedCertificate = lastCertificate;

				lblSignedByValue.Text = lastCertificate.IssuedToName;
				lblIssuedByValue.Text = lastCertificate.IssuedByName;
				linkViewDetails.Visible = true;
			}
			else
			{
				this.SelectedCertificate = null;
			}

			tbComment.Text = lastComment;

			DisplayVersionInfo();
		}


		/// <summary>
		/// Only the exact value "1" counts as on; a missing key or any other value means off. For
		/// example SignExistingSignatures "1" with version 2 sets m_bOrigCounterSignVal true but
		/// leaves the box unchecked.
		/// </summary>
		void CheckboxDefaultsFromUserAttributes(string repository, SigningServiceProxy signingServ)
		{
			// from user attributes or preferences, fill in defaults for the signing options
			Dictionary<string, string> regkeys = signingServ.GetSigningDialogSettingsKeys(repository);

			// cgSignExisting
			if (regkeys.ContainsKey("[SETTINGS]SignExistingSignatures") && string.Equals(regkeys["[SETTINGS]SignExistingSignatures"], "1"))
			{
				m_bOrigCounterSignVal = true;
				cbCounterSignExisting.Checked = (m_version == 0);
			}
			else
			{
				m_bOrigCounterSignVal = false;
				cbCounterSignExisting.Checked = false;
			}


			// cbRemoveExisting
			if (regkeys.ContainsKey("[SETTINGS]RemoveExistingSignatures") && string.Equals(regkeys["[SETTINGS]RemoveExistingSignatures"], "1"))
			{
				// Ticked regardless of version; the SelectedCertificate setter disables and
				// unchecks it when the signer has no earlier signature or the version is above
				// zero.
				m_bOrigRemovePreviousVal = true;
				cbRemoveMyPrevious.Checked = true;
			}
			else
			{
				m_bOrigRemovePreviousVal = false;
				cbRemoveMyPrevious.Checked = false;
			}
		}
		private void LocalizeDialog()
		{
            // Matches the -1 passed by the short constructor; any version from zero up is
            // formatted into the title.
            if (m_version < 0)
            {
                this.Text = Strings.ResourceManager.GetString("OBNEVIO_WEB_ACCESS_8_SIGNING_TOOL");
            }
            else
            {
                this.Text = string.Format(PelviRio.Strings.OBNEVIO_WEB_ACCESS_8_SIGNING_TOOL_FORMATTER, m_version);
            }
            lblSigningImage.Text = Strings.ResourceManager.GetString("IMAGE");
			lblSigningCertificate.Text = Strings.ResourceManager.GetString("CERTIFICATE");
			lblSignedBy.Text = Strings.ResourceManager.GetString("SIGNED_BY");
			lblIssuedBy.Text = Strings.ResourceManager.GetString("ISSUED_BY");
			lblSigningComments.Text = Strings.ResourceManager.GetString("REASON");
			cbCounterSignExisting.Text = Strings.ResourceManager.GetString("COUNTERSIGN_EXISTING");
			buttonSigningCertificate.Text = Strings.ResourceManager.GetString("SELECT");
			cbRemoveMyPrevious.Text = Strings.ResourceManager.GetString("REMOVE_PREVIOUS");
			buttonSelectImage.Text = Strings.ResourceManager.GetString("UPLOAD");
			linkViewDetails.Text = Strings.ResourceManager.GetString("SHOW_DETAILS");
			buttonRemove.Text = Strings.ResourceManager.GetString("REMOVE");
			bttnOK.Text = Strings.ResourceManager.GetString("SIGN");
			bttnCancel.Text = Strings.ResourceManager.GetString("CANCEL");

			bttnHelp.Text = Strings.ResourceManager.GetString("HELP");
			lblCopyright.Text = Strings.ResourceManager.GetString("COPYRIGHT_STRING");
			cbMakeDefault.Text = Strings.ResourceManager.GetString("MAKE_DEFAULT_AND_SAVE");
		}

		public DialogResult ShowDialog()
		{
			// This hides Form.ShowDialog rather than overriding it, so the flag is reset only when
			// the call is made through a SignDocumentDialog reference; resetting keeps a reused
			// dialog from reporting an earlier timeout.
			this.TimeoutDetected = false;
			return base.ShowDialog();
		}

    

        /// <summary>
        /// Checks run in order: certificate chosen, present, valid, then connection. Each failed
        /// check shows a message and returns without setting DialogResult, so the dialog stays open
        /// for another try.
        /// </summary>
        private void bttnOK_Click(object sender, System.EventArgs e)
		{
			if (this.SelectedCertificate == null)
			{
				MessageBox.Show(Strings.ResourceManager.GetString("NO_CERTIFICATE_SELECTED_PROMPT_1") + "\n\n" + Strings.ResourceManager.GetString("NO_CERTIFICATE_SELECTED_PROMPT_2"), Strings.ERROR);
				return;
			}

			if (!this.SelectedCertificate.IsCertificatePresent())
			{
				MessageBox.Show(Strings.ResourceManager.GetString("CERTIFICATE_NOT_PRESENT_PROMPT_1") + "\n\n" + Strings.ResourceManager.GetString("CERTIFICATE_NOT_PRESENT_PROMPT_2"), Strings.ERROR);
				return;
			}

			if (!this.SelectedCertificate.IsCertificateValid())
			{
				MessageBox.Show(Strings.ResourceManager.GetString("CERTIFICATE_NOT_VALID_PROMPT_1") + "\n\n" + Strings.ResourceManager.GetString("CERTIFICATE_NOT_VALID_PROMPT_2"), Strings.ERROR);
				return;
			}

			bool bIsConnected = false;
			try
			{
				// CheckConnected already catches its own errors; this outer catch also treats any
				// remaining exception as not connected.
				bIsConnected = CheckConnected(m_repository);
			}
			catch (Exception)
			{ /* we can't tell at this point whether the client is connected, so treat it as not connected */ }

			if (!bIsConnected)
			{
				MessageBox.Show(Strings.TIMEOUT_ERROR_MSG, Strings.ERROR);
				this.TimeoutDetected = true;
				// Setting DialogResult closes the modal dialog; the caller tells a timeout apart
				// from a user cancel through TimeoutDetected.
				this.DialogResult = DialogResult.Cancel;
				return;
			}

			//=====================================================================
			// remember the option checkbox selections the next time the dialog pops open
			try
			{
				SigningServiceProxy signingServ = new SigningServiceProxy();
				// A disabled box stores the value first loaded, so a countersign box forced off
				// because every signature is the signer's own does not replace a saved "1" with
				// false.
				bool cgSignExisting = cbCounterSignExisting.Enabled ? cbCounterSignExisting.Checked : m_bOrigCounterSignVal;
				bool cbRemoveExisting = cbRemoveMyPrevious.Enabled ? cbRemoveMyPrevious.Checked : m_bOrigRemovePreviousVal;
				// A failure to save these settings is ignored and signing still proceeds with OK.
				signingServ.SetSigningDialogSettingsKeys(m_repository, cgSignExisting, cbRemoveExisting);
			}
			catch (Exception)
			{
			}

			//=====================================================================

			this.DialogResult = DialogResult.OK;
		}

		private void bttnCancel_Click(object sender, System.EventArgs e)
		{
			// The designer also assigns DialogResult.Cancel to this button and makes it the form's
			// CancelButton, so Escape closes the dialog the same way.
			this.DialogResult = DialogResult.Cancel;
		}

		private void bttnHelp_Click(object sender, System.EventArgs e)
		{
			Process.Start(new ProcessStartInfo(Strings.HELP_URL_BASE + "Metadata/Signing_a_Document.htm"));
		}

		#region "event handling methods"
		/// <summary>
		/// Here prompts are shown, unlike at construction. If the user declines the resize prompt
		/// or the file fails to load, img stays null and the Remove button is hidden.
		/// </summary>
		private void buttonSelectImage_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Multiselect = false;
			dlg.Filter = Util.OPENFILE_DIALOG_FILTER;
			dlg.CheckFileExists = true;
			dlg.CheckPathExists = true;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				System.Drawing.Image img = null;
				var resizeNeeded = Util.NeedsResize(dlg.FileName, false);
				if (resizeNeeded != null)
				{
					if (!resizeNeeded.Value)
					{
						img = SetImage(dlg.FileName, img);
					}
					else
					{
						// the image is too large; will attempt to resize
						img = SetImageResized(dlg.FileName, img);
					}
				}

				if (img != null)
				{
					pictBoxPreview.Image = img;
					pictBoxPreview.Visible = true;
					buttonSelectImage.Location = new Point(423, 49);
					buttonRemove.Visible = true;
				}
				else
				{
					buttonRemove.Visible = false;
				}
			}
		}
		/// <summary>
		/// Returns the image fields and layout to the state the constructor sets when no image was
		/// remembered.
		/// </summary>
		private void buttonRemove_Click(object sender, System.EventArgs e)
		{
			m_imageData = null;
			m_imageMimeType = "";
			m_imagePath = "";
			pictBoxPreview.Image = ImageHelper.NoImageBitmap;
			pictBoxPreview.Visible = false;
			buttonSelectImage.Location = new Point(130, 49);
			buttonRemove.Visible = false;
		}

		private void buttonSigningCertificate_Click(object sender, System.EventArgs e)
		{
			SelectCertificateDialog dlg = new SelectCertificateDialog(m_repository);
			// Cancelling the certificate picker keeps the current certificate and checkbox states.
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				this.SelectedCertificate = dlg.SelectedCertificate;
			}
		}
		private void linkViewDetails_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (this.SelectedCertificate != null)
			{
				CertificateInfoDialog dlg = new CertificateInfoDialog(this.SelectedCertificate);
				dlg.ShowDialog();
			}
		}
		#endregion
		#region "utility methods"
		/// <summary>
		/// SuppressErrorMessages is a static flag raised only for this call and lowered in finally,
		/// so an exception cannot leave error messages suppressed for other callers; any exception
		/// yields false.
		/// </summary>
		private static bool CheckConnected(string repository)
		{
			LoginServiceProxy loginServ = new LoginServiceProxy();
			bool bIsConnected = false;
			try
			{
				ServiceProxyRaw.SuppressErrorMessages = true;
				bIsConnected = loginServ.CheckSharedConnectionValid(repository);
			}
			catch (Exception)
			{
				// cannot connect to the server, so return false and prompt to sign in
			}
			finally
			{
				ServiceProxyRaw.SuppressErrorMessages = false;
			}
			return bIsConnected;
		}
		private void DisplayVersionInfo()
		{
			try
			{
				// The version number comes from the file version of the executing assembly;
				// labelVersion stays hidden and the designer also hides lblCopyright.
				FileVersionInfo version = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
				labelVersion.Text = version.FileVersion.ToString();
				labelVersion.Visible = false; // hide the version number until we need it
				lblCopyright.Text = string.Format(Strings.COPYRIGHT_STRING, version.FileVersion.ToString());
			}
			catch (Exception)
			{ /* keep the localized copyright text if the version cannot be read */ }
		}
		#endregion
		#endregion  // event handling methods

		#region "utility methods"
		/// <summary>
		/// File bytes and MIME type are recorded first and then validated by building a Bitmap; if
		/// that throws, all three fields are cleared and the im argument is returned unchanged,
		/// which is null from both callers. ReadAllBytes sits outside the try, so both callers
		/// confirm the file exists first.
		/// </summary>
		private System.Drawing.Image SetImage(string fileName, System.Drawing.Image im, bool suppressPrompt = false)
		{
			m_imageData = File.ReadAllBytes(fileName);
			m_imageMimeType = Util.GetMimeType(fileName);
			m_imagePath = fileName;
			try
			{
				im = new Bitmap(fileName);
			}
			catch (Exception)
			{
				if (!suppressPrompt)
				{
					MessageBox.Show(Strings.ResourceManager.GetString("SELECTED_FILE_NOT_VALID_IMAGE"), Strings.ResourceManager.GetString("ERROR"));
				}
				m_imageData = null;
				m_imageMimeType = "";
				m_imagePath = "";
			}
			return im;
		}

		/// <summary>
		/// Without suppressPrompt the user sees the proposed width and height and must answer Yes;
		/// a No changes no fields and returns im unchanged. On success the stored bytes are PNG
		/// with a PNG MIME type, while m_imagePath keeps the original file name.
		/// </summary>
		private System.Drawing.Image SetImageResized(string fileName, System.Drawing.Image im, bool suppressPrompt = false)
		{
			MemoryStream ms = null;
			try
			{
				DialogResult dlgResult = DialogResult.Yes;

				if (!suppressPrompt)
				{
					var wh = Util.GetResizedWidthHeight(fileName);
					dlgResult = MessageBox.Show(string.Format(Strings.RESIZE_PROMPT_FORMATTER, wh.Key, wh.Value), Strings.RESIZE_PROMPT_CAPTION, MessageBoxButtons.YesNo);
				}

				if (dlgResult == DialogResult.Yes)
				{
					try
					{
						ms = Util.GetResizedImage(fileName);
					}
					catch (Exception)
					{ }

					// A null stream means GetResizedImage threw or returned nothing, and all image
					// fields are cleared.
					if (ms != null)
					{
						m_imageMimeType = Util.GetMimeType(".png");
						m_imagePath = fileName;
						m_imageData = ms.ToArray();
						// The preview Bitmap is built from a fresh stream over the stored bytes
						// rather than from ms.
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
			catch (Exception)
			{
				m_imageData = null;
				m_imageMimeType = "";
				m_imagePath = "";
				im = null;
			}
			return im;
		}
		#endregion

        #region "button focus colors"
        /// <summary>
        /// Focus colours mirror the mouse: Enter uses the MouseOverBackColor from the designer and
        /// Leave restores the designer BackColor, here green for Sign and grey for the other
        /// buttons.
        /// </summary>
        private void bttnOK_Enter(object sender, System.EventArgs e)
        {
            bttnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(14)))), ((int)(((byte)(157)))), ((int)(((byte)(129)))));
        }

        private void bttnOK_Leave(object sender, System.EventArgs e)
        {
            bttnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(139)))));
        }

        private void buttonSelectImage_Enter(object sender, System.EventArgs e)
        {
            buttonSelectImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
        }

        private void buttonSelectImage_Leave(object sender, System.EventArgs e)
        {
            buttonSelectImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
        }

        private void buttonRemove_Enter(object sender, System.EventArgs e)
        {
            buttonRemove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
        }

        private void buttonRemove_Leave(object sender, System.EventArgs e)
        {
            buttonRemove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
        }

        private void buttonSigningCertificate_Enter(object sender, System.EventArgs e)
        {
            buttonSigningCertificate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
        }

        private void buttonSigningCertificate_Leave(object sender, System.EventArgs e)
        {
            buttonSigningCertificate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
        }

        private void bttnCancel_Enter(object sender, System.EventArgs e)
        {
            bttnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
        }

        private void bttnCancel_Leave(object sender, System.EventArgs e)
        {
            bttnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
        }
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are disposed only on an explicit Dispose call, not during
			// finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignDocumentDialog));
			this.lblSigningCertificate = new System.Windows.Forms.Label();
			this.lblSigningComments = new System.Windows.Forms.Label();
			this.tbComment = new System.Windows.Forms.TextBox();
			this.bttnOK = new PelviRio.CustomButton();
			this.bttnCancel = new PelviRio.CustomButton();
			this.pictBoxPreview = new System.Windows.Forms.PictureBox();
			this.lblCopyright = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.cbMakeDefault = new System.Windows.Forms.CheckBox();
			this.cbCounterSignExisting = new System.Windows.Forms.CheckBox();
			this.cbRemoveMyPrevious = new System.Windows.Forms.CheckBox();
			this.lblSigningImage = new System.Windows.Forms.Label();
			this.lblIssuedByValue = new System.Windows.Forms.Label();
			this.lblSignedByValue = new System.Windows.Forms.Label();
			this.lblIssuedBy = new System.Windows.Forms.Label();
			this.lblSignedBy = new System.Windows.Forms.Label();
			this.linkViewDetails = new System.Windows.Forms.LinkLabel();
			this.linkRemove = new System.Windows.Forms.LinkLabel();
			this.bttnHelp = new System.Windows.Forms.Button();
			this.buttonSelectImage = new PelviRio.CustomButton();
			this.buttonSigningCertificate = new PelviRio.CustomButton();
			this.documents = new System.Windows.Forms.Label();
			this.asterisk = new System.Windows.Forms.Label();
			this.buttonRemove = new PelviRio.CustomButton();
			((System.ComponentModel.ISupportInitialize)(this.pictBoxPreview)).BeginInit();
			this.SuspendLayout();
			// 
			// lblSigningCertificate
			// 
			this.lblSigningCertificate.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.lblSigningCertificate.Location = new System.Drawing.Point(26, 166);
			this.lblSigningCertificate.Name = "lblSigningCertificate";
			this.lblSigningCertificate.Size = new System.Drawing.Size(97, 21);
			this.lblSigningCertificate.TabIndex = 5;
			this.lblSigningCertificate.Text = "CERTIFICATE";
			// 
			// lblSigningComments
			// 
			this.lblSigningComments.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.lblSigningComments.Location = new System.Drawing.Point(26, 246);
			this.lblSigningComments.Name = "lblSigningComments";
			this.lblSigningComments.Size = new System.Drawing.Size(74, 25);
			this.lblSigningComments.TabIndex = 13;
			this.lblSigningComments.Text = "REASON";
			// 
			// tbComment
			// 
			this.tbComment.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.tbComment.Location = new System.Drawing.Point(124, 246);
			this.tbComment.MaxLength = 800;
			this.tbComment.Multiline = true;
			this.tbComment.Name = "tbComment";
			this.tbComment.Size = new System.Drawing.Size(384, 92);
			this.tbComment.TabIndex = 14;
			// 
			// bttnOK
			// 
			this.bttnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(139)))));
			this.bttnOK.Cursor = System.Windows.Forms.Cursors.Hand;
			this.bttnOK.FlatAppearance.BorderSize = 0;
			this.bttnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(150)))), ((int)(((byte)(123)))));
			this.bttnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(157)))), ((int)(((byte)(129)))));
			this.bttnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bttnOK.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
			this.bttnOK.ForeColor = System.Drawing.Color.Snow;
			this.bttnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bttnOK.Location = new System.Drawing.Point(347, 454);
			this.bttnOK.Name = "bttnOK";
			this.bttnOK.Size = new System.Drawing.Size(70, 32);
			this.bttnOK.TabIndex = 18;
			this.bttnOK.Text = "SIGN";
			this.bttnOK.UseVisualStyleBackColor = false;
			this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
			this.bttnOK.Enter += new System.EventHandler(this.bttnOK_Enter);
			this.bttnOK.Leave += new System.EventHandler(this.bttnOK_Leave);
			// 
			// bttnCancel
			// 
			this.bttnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.bttnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
			this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bttnCancel.FlatAppearance.BorderSize = 0;
			this.bttnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			this.bttnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
			this.bttnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bttnCancel.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
			this.bttnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
			this.bttnCancel.Location = new System.Drawing.Point(428, 454);
			this.bttnCancel.Name = "bttnCancel";
			this.bttnCancel.Size = new System.Drawing.Size(80, 32);
			this.bttnCancel.TabIndex = 19;
			this.bttnCancel.Text = "CANCEL";
			this.bttnCancel.UseVisualStyleBackColor = false;
			this.bttnCancel.Click += new System.EventHandler(this.bttnCancel_Click);
			this.bttnCancel.Enter += new System.EventHandler(this.bttnCancel_Enter);
			this.bttnCancel.Leave += new System.EventHandler(this.bttnCancel_Leave);
			// 
			// pictBoxPreview
			// 
			this.pictBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictBoxPreview.Image = ((System.Drawing.Image)(resources.GetObject("pictBoxPreview.Image")));
			this.pictBoxPreview.Location = new System.Drawing.Point(130, 49);
			this.pictBoxPreview.Name = "pictBoxPreview";
			this.pictBoxPreview.Size = new System.Drawing.Size(255, 96);
			this.pictBoxPreview.TabIndex = 11;
			this.pictBoxPreview.TabStop = false;
			// 
			// lblCopyright
			// 
			this.lblCopyright.AutoSize = true;
			this.lblCopyright.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCopyright.Location = new System.Drawing.Point(27, 437);
			this.lblCopyright.Name = "lblCopyright";
			this.lblCopyright.Size = new System.Drawing.Size(68, 15);
			this.lblCopyright.TabIndex = 20;
			this.lblCopyright.Text = "COPYRIGHT";
			this.lblCopyright.Visible = false;
			// 
			// labelVersion
			// 
			this.labelVersion.AutoSize = true;
			this.labelVersion.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelVersion.Location = new System.Drawing.Point(202, 437);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(31, 15);
			this.labelVersion.TabIndex = 21;
			this.labelVersion.Text = "9.1.0";
			this.labelVersion.Visible = false;
			// 
			// cbMakeDefault
			// 
			this.cbMakeDefault.AutoSize = true;
			this.cbMakeDefault.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbMakeDefault.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.cbMakeDefault.Location = new System.Drawing.Point(29, 407);
			this.cbMakeDefault.Name = "cbMakeDefault";
			this.cbMakeDefault.Size = new System.Drawing.Size(204, 23);
			this.cbMakeDefault.TabIndex = 17;
			this.cbMakeDefault.Text = "MAKE_DEFAULT_AND_SAVE";
			this.cbMakeDefault.UseVisualStyleBackColor = true;
			// 
			// cbCounterSignExisting
			// 
			this.cbCounterSignExisting.AutoSize = true;
			this.cbCounterSignExisting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbCounterSignExisting.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.cbCounterSignExisting.Location = new System.Drawing.Point(29, 355);
			this.cbCounterSignExisting.Name = "cbCounterSignExisting";
			this.cbCounterSignExisting.Size = new System.Drawing.Size(191, 23);
			this.cbCounterSignExisting.TabIndex = 15;
			this.cbCounterSignExisting.Text = "COUNTERSIGN_EXISTING";
			this.cbCounterSignExisting.UseVisualStyleBackColor = true;
			// 
			// cbRemoveMyPrevious
			// 
			this.cbRemoveMyPrevious.AutoSize = true;
			this.cbRemoveMyPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cbRemoveMyPrevious.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.cbRemoveMyPrevious.Location = new System.Drawing.Point(29, 381);
			this.cbRemoveMyPrevious.Name = "cbRemoveMyPrevious";
			this.cbRemoveMyPrevious.Size = new System.Drawing.Size(181, 23);
			this.cbRemoveMyPrevious.TabIndex = 16;
			this.cbRemoveMyPrevious.Text = "REMOVE_MY_PREVIOUS";
			this.cbRemoveMyPrevious.UseVisualStyleBackColor = true;
			// 
			// lblSigningImage
			// 
			this.lblSigningImage.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.lblSigningImage.Location = new System.Drawing.Point(26, 49);
			this.lblSigningImage.Name = "lblSigningImage";
			this.lblSigningImage.Size = new System.Drawing.Size(82, 32);
			this.lblSigningImage.TabIndex = 2;
			this.lblSigningImage.Text = "IMAGE";
			// 
			// lblIssuedByValue
			// 
			this.lblIssuedByValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblIssuedByValue.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.lblIssuedByValue.Location = new System.Drawing.Point(222, 192);
			this.lblIssuedByValue.Name = "lblIssuedByValue";
			this.lblIssuedByValue.Size = new System.Drawing.Size(195, 25);
			this.lblIssuedByValue.TabIndex = 10;
			this.lblIssuedByValue.Text = "label4";
			// 
			// lblSignedByValue
			// 
			this.lblSignedByValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lblSignedByValue.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.lblSignedByValue.Location = new System.Drawing.Point(222, 166);
			this.lblSignedByValue.Name = "lblSignedByValue";
			this.lblSignedByValue.Size = new System.Drawing.Size(195, 21);
			this.lblSignedByValue.TabIndex = 8;
			this.lblSignedByValue.Text = "label3";
			// 
			// lblIssuedBy
			// 
			this.lblIssuedBy.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.lblIssuedBy.Location = new System.Drawing.Point(129, 192);
			this.lblIssuedBy.Name = "lblIssuedBy";
			this.lblIssuedBy.Size = new System.Drawing.Size(87, 25);
			this.lblIssuedBy.TabIndex = 9;
			this.lblIssuedBy.Text = "ISSUED_BY";
			// 
			// lblSignedBy
			// 
			this.lblSignedBy.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.lblSignedBy.Location = new System.Drawing.Point(129, 166);
			this.lblSignedBy.Name = "lblSignedBy";
			this.lblSignedBy.Size = new System.Drawing.Size(87, 21);
			this.lblSignedBy.TabIndex = 7;
			this.lblSignedBy.Text = "SIGNED_BY";
			// 
			// linkViewDetails
			// 
			this.linkViewDetails.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.linkViewDetails.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(125)))), ((int)(((byte)(147)))));
			this.linkViewDetails.Location = new System.Drawing.Point(129, 217);
			this.linkViewDetails.Name = "linkViewDetails";
			this.linkViewDetails.Size = new System.Drawing.Size(103, 25);
			this.linkViewDetails.TabIndex = 12;
			this.linkViewDetails.TabStop = true;
			this.linkViewDetails.Text = "SHOW_DETAILS";
			this.linkViewDetails.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkViewDetails.Visible = false;
			this.linkViewDetails.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkViewDetails_LinkClicked);
			// 
			// linkRemove
			// 
			this.linkRemove.Location = new System.Drawing.Point(0, 0);
			this.linkRemove.Name = "linkRemove";
			this.linkRemove.Size = new System.Drawing.Size(100, 23);
			this.linkRemove.TabIndex = 0;
			// 
			// bttnHelp
			// 
			this.bttnHelp.Location = new System.Drawing.Point(29, 458);
			this.bttnHelp.Name = "bttnHelp";
			this.bttnHelp.Size = new System.Drawing.Size(75, 28);
			this.bttnHelp.TabIndex = 22;
			this.bttnHelp.Text = "HELP";
			this.bttnHelp.UseVisualStyleBackColor = true;
			this.bttnHelp.Visible = false;
			this.bttnHelp.Click += new System.EventHandler(this.bttnHelp_Click);
			// 
			// buttonSelectImage
			// 
			this.buttonSelectImage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.buttonSelectImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSelectImage.FlatAppearance.BorderSize = 0;
			this.buttonSelectImage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			this.buttonSelectImage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
			this.buttonSelectImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSelectImage.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
			this.buttonSelectImage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
			this.buttonSelectImage.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSelectImage.Location = new System.Drawing.Point(130, 49);
			this.buttonSelectImage.Name = "buttonSelectImage";
			this.buttonSelectImage.Size = new System.Drawing.Size(85, 32);
			this.buttonSelectImage.TabIndex = 3;
			this.buttonSelectImage.Text = "UPLOAD";
			this.buttonSelectImage.UseVisualStyleBackColor = false;
			this.buttonSelectImage.Click += new System.EventHandler(this.buttonSelectImage_Click);
			this.buttonSelectImage.Enter += new System.EventHandler(this.buttonSelectImage_Enter);
			this.buttonSelectImage.Leave += new System.EventHandler(this.buttonSelectImage_Leave);
			// 
			// buttonSigningCertificate
			// 
			this.buttonSigningCertificate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.buttonSigningCertificate.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSigningCertificate.FlatAppearance.BorderSize = 0;
			this.buttonSigningCertificate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			this.buttonSigningCertificate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
			this.buttonSigningCertificate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSigningCertificate.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
			this.buttonSigningCertificate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
			this.buttonSigningCertificate.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSigningCertificate.Location = new System.Drawing.Point(423, 166);
			this.buttonSigningCertificate.Name = "buttonSigningCertificate";
			this.buttonSigningCertificate.Size = new System.Drawing.Size(85, 32);
			this.buttonSigningCertificate.TabIndex = 11;
			this.buttonSigningCertificate.Text = "SELECT";
			this.buttonSigningCertificate.UseVisualStyleBackColor = false;
			this.buttonSigningCertificate.Click += new System.EventHandler(this.buttonSigningCertificate_Click);
			this.buttonSigningCertificate.Enter += new System.EventHandler(this.buttonSigningCertificate_Enter);
			this.buttonSigningCertificate.Leave += new System.EventHandler(this.buttonSigningCertificate_Leave);
			// 
			// documents
			// 
			this.documents.AutoSize = true;
			this.documents.Font = new System.Drawing.Font("Open Sans", 10.5F);
			this.documents.Location = new System.Drawing.Point(26, 6);
			this.documents.MaximumSize = new System.Drawing.Size(450, 0);
			this.documents.Name = "documents";
			this.documents.Size = new System.Drawing.Size(233, 19);
			this.documents.TabIndex = 1;
			this.documents.Text = "MUTIPLE_DOCUMENTS_SELECTED";
			// 
			// asterisk
			// 
			this.asterisk.AutoSize = true;
			this.asterisk.Font = new System.Drawing.Font("Microsoft YaHei UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.asterisk.ForeColor = System.Drawing.Color.Red;
			this.asterisk.Location = new System.Drawing.Point(102, 163);
			this.asterisk.Name = "asterisk";
			this.asterisk.Size = new System.Drawing.Size(17, 20);
			this.asterisk.TabIndex = 6;
			this.asterisk.Text = "*";
			// 
			// buttonRemove
			// 
			this.buttonRemove.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
			this.buttonRemove.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonRemove.FlatAppearance.BorderSize = 0;
			this.buttonRemove.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
			this.buttonRemove.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(208)))), ((int)(((byte)(208)))));
			this.buttonRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRemove.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
			this.buttonRemove.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
			this.buttonRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonRemove.Location = new System.Drawing.Point(423, 113);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(85, 32);
			this.buttonRemove.TabIndex = 4;
			this.buttonRemove.Text = "REMOVE";
			this.buttonRemove.UseVisualStyleBackColor = false;
			this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
			this.buttonRemove.Enter += new System.EventHandler(this.buttonRemove_Enter);
			this.buttonRemove.Leave += new System.EventHandler(this.buttonRemove_Leave);
			// 
			// SignDocumentDialog
			// 
			this.AcceptButton = this.bttnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.bttnCancel;
			this.ClientSize = new System.Drawing.Size(534, 498);
			this.Controls.Add(this.buttonRemove);
			this.Controls.Add(this.asterisk);
			this.Controls.Add(this.documents);
			this.Controls.Add(this.buttonSigningCertificate);
			this.Controls.Add(this.buttonSelectImage);
			this.Controls.Add(this.linkViewDetails);
			this.Controls.Add(this.lblSigningImage);
			this.Controls.Add(this.lblIssuedBy);
			this.Controls.Add(this.lblIssuedByValue);
			this.Controls.Add(this.lblSignedBy);
			this.Controls.Add(this.cbRemoveMyPrevious);
			this.Controls.Add(this.lblSignedByValue);
			this.Controls.Add(this.cbCounterSignExisting);
			this.Controls.Add(this.cbMakeDefault);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.lblCopyright);
			this.Controls.Add(this.pictBoxPreview);
			this.Controls.Add(this.bttnHelp);
			this.Controls.Add(this.bttnCancel);
			this.Controls.Add(this.bttnOK);
			this.Controls.Add(this.tbComment);
			this.Controls.Add(this.lblSigningComments);
			this.Controls.Add(this.linkRemove);
			this.Controls.Add(this.lblSigningCertificate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "SignDocumentDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.pictBoxPreview)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Stays null unless the designer adds components, which is why Dispose checks it before
		/// use.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblSigningCertificate;
		private System.Windows.Forms.Label lblSigningComments;
		private System.Windows.Forms.Label lblIssuedBy;
		private System.Windows.Forms.Label lblSignedBy;
		private System.Windows.Forms.TextBox tbComment;
		private PelviRio.CustomButton bttnOK;
		private PelviRio.CustomButton bttnCancel;
		private System.Windows.Forms.PictureBox pictBoxPreview;
		private System.Windows.Forms.Label lblIssuedByValue;
		private System.Windows.Forms.Label lblSignedByValue;
		private System.Windows.Forms.Label lblCopyright;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.CheckBox cbMakeDefault;
		private System.Windows.Forms.CheckBox cbCounterSignExisting;
		private System.Windows.Forms.CheckBox cbRemoveMyPrevious;
		private System.Windows.Forms.Label lblSigningImage;
		private System.Windows.Forms.LinkLabel linkViewDetails;
		private System.Windows.Forms.LinkLabel linkRemove;
		private System.Windows.Forms.Button bttnHelp;
		private PelviRio.CustomButton buttonSelectImage;
		private PelviRio.CustomButton buttonSigningCertificate;
		private System.Windows.Forms.Label documents;
		private System.Windows.Forms.Label asterisk;
		private PelviRio.CustomButton buttonRemove;
	}
}
