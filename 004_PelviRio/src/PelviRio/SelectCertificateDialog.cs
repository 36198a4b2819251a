/*
 * Shows a modal picker of the current user's personal certificates and hands the chosen one back
 * through SelectedCertificate with DialogResult OK. The constructor stores a repository name, and
 * Initialize localizes captions, builds a four-column details list, fills it through
 * PopulateCertificateList and GetCertificateInfoList, then preselects the first row or shows an
 * empty-state label. Rows in the list view and entries in m_certInfoList share indices, so a
 * selected row index reads straight from that list. OK checks the validity dates and the chain
 * before closing, and asks for confirmation if either check fails. The remaining handlers restyle
 * the flat buttons as they gain focus, change enabled state or paint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

namespace PelviRio
{
    public class SelectCertificateDialog : Form
    {
        private IContainer components;
        /// <summary>
        /// Set to the selected row's info when OK is clicked and cleared to null on Cancel. A
        /// rejected invalid certificate leaves it set while the dialog stays open.
        /// </summary>
        internal CertificateInfo SelectedCertificate;
        private CustomButton bttnViewDetails;
        private CustomButton bttnCertificateManager;
        private ListView listViewCertificate;
        private CustomButton bttnOK;
        private CustomButton bttnCancel;
        private Button bttnHelp;
        protected Label lblNone;

        /// <summary>
        /// Entry i matches list view row i, because rows are appended in this list's order and
        /// nothing re-sorts either side afterwards.
        /// </summary>
        private List<CertificateInfo> m_certInfoList = new List<CertificateInfo>();
        /// <summary>
        /// When null or empty, the Suite B setting is never queried, so non-EC certificates that
        /// have a private key are still accepted.
        /// </summary>
        private string m_repository;

        public SelectCertificateDialog(string repository)
        {
            this.m_repository = repository;

            Initialize();
        }

        private void Initialize()
        {
            // Setting the form-level RightToLeft before the controls are created lets them inherit
            // it as an ambient property. RightToLeftLayout is not inherited, so the list view gets
            // it again explicitly once it exists.
            if (Thread.CurrentThread.CurrentCulture.IetfLanguageTag.ToLower().StartsWith("ar"))
            {
                this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }

            InitializeComponent();

            if (Thread.CurrentThread.CurrentCulture.IetfLanguageTag.ToLower().StartsWith("ar"))
            {
                this.listViewCertificate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                this.listViewCertificate.RightToLeftLayout = true;
            }

            // These resource strings replace the placeholder captions that InitializeComponent
            // assigns.
            this.Text = Strings.ResourceManager.GetString("SELECT_CERTIFICATE");
            this.bttnViewDetails.Text = Strings.ResourceManager.GetString("VIEW_DETAILS");
            this.bttnCertificateManager.Text = Strings.ResourceManager.GetString("CERTIFICATE_MANAGER");
            this.bttnOK.Text = Strings.ResourceManager.GetString("OK");
            this.bttnCancel.Text = Strings.ResourceManager.GetString("CANCEL");
            this.bttnHelp.Text = Strings.ResourceManager.GetString("HELP");

            this.listViewCertificate.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.listViewCertificate.FullRowSelect = true;
            this.listViewCertificate.GridLines = true;
            this.listViewCertificate.HideSelection = false;
            this.listViewCertificate.MultiSelect = false;

            // The column order must match the order in which PopulateCertificateList adds
            // sub-items: subject, issuer, start date, end date.
            this.listViewCertificate.Columns.Add(Strings.ResourceManager.GetString("ISSUED_TO"), 100, HorizontalAlignment.Left);
            this.listViewCertificate.Columns.Add(Strings.ResourceManager.GetString("ISSUED_BY"), 210, HorizontalAlignment.Left);
            this.listViewCertificate.Columns.Add(Strings.ResourceManager.GetString("VALID_FROM"), 162);
            this.listViewCertificate.Columns.Add(Strings.ResourceManager.GetString("VALID_TO"), 162);

            this.listViewCertificate.View = View.Details;

            this.PopulateCertificateList();

            // Selecting the first row raises SelectedIndexChanged, which leaves OK and View
            // Details enabled. With no rows, the label is drawn over the empty list and both
            // buttons are disabled.
            if (this.listViewCertificate.Items.Count >= 1)
            {
                this.listViewCertificate.Items[0].Selected = true;
                this.listViewCertificate.Items[0].Focused = true;

                this.lblNone.Visible = false;
            }
            else if (this.listViewCertificate.Items.Count == 0)
            {
                this.lblNone.Visible = true;
                this.lblNone.Text = Strings.NO_CERTS_FOUND_PROMPT;
                this.lblNone.BackColor = Color.White;
                this.listViewCertificate.GridLines = false;

                // Disabling OK fires bttnOK_EnabledChanged, which switches it to the translucent
                // background.
                this.bttnOK.Enabled = false;
                this.bttnViewDetails.Enabled = false;
            }
        }

        private void bttnCertificateManager_Click(object sender, EventArgs e)
        {
            // Launches the Windows certificate manager snap-in through the shell. The button is
            // hidden in the designer.
            Process.Start("certmgr.msc");
        }

        private void bttnViewDetails_Click(object sender, EventArgs e)
        {
            // The button is only enabled while a row is selected (see
            // listView1_SelectedIndexChanged), so a certificate is normally available here.
            var certDlg = new CertificateInfoDialog(this.GetSelectedCertificateInfo());
            certDlg.ShowDialog();
        }

        /// <summary>
        /// Returns the entry for the first selected index, or null when nothing is selected.
        /// Because MultiSelect is false, at most one index exists.
        /// </summary>
        private CertificateInfo GetSelectedCertificateInfo()
        {
            if (this.listViewCertificate.SelectedIndices.Count == 0)
            {
                return null;
            }

            var index = this.listViewCertificate.SelectedIndices[0];
            return this.m_certInfoList[index];
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clicking empty list space clears the selection and so disables both buttons again.
            var selection = ((ListView)sender).SelectedIndices.Count > 0;
            
            this.bttnViewDetails.Enabled = selection;
            this.bttnOK.Enabled = selection;
        }

        private void PopulateCertificateList()
        {
            // Replaces the backing list wholesale before rows are appended. The rows are not
            // cleared first, so this runs once, from Initialize.
            m_certInfoList = GetCertificateInfoList();

            foreach (CertificateInfo certInfo in m_certInfoList)
            {
                var listViewItem = this.listViewCertificate.Items.Add(certInfo.IssuedToName);
                listViewItem.Checked = false;

                listViewItem.SubItems.Add(certInfo.IssuedByName);

                var validFrom = "";
                var validTill = "";

                // A failure while formatting a date leaves that cell empty instead of dropping the
                // whole row.
                try
                {
                    validFrom = certInfo.IssuedOn.ToShortDateString();
                }
                catch (Exception ) { }
                try
                {
                    validTill = certInfo.ExpiresOn.ToShortDateString();
                }
                catch (Exception ) { }

                listViewItem.SubItems.Add(string.Format("{0}", validFrom));
                listViewItem.SubItems.Add(string.Format("{0}", validTill));
            }            
        }

        /// <summary>
        /// Certificates with one of the four listed EC key algorithm identifiers are accepted
        /// without a private key check. Others are accepted only when Suite B is not enforced and
        /// they expose a private key. Any exception on one certificate logs a warning and skips
        /// only that certificate.
        /// </summary>
        private List<CertificateInfo> GetCertificateInfoList()
        {
            var certs = new List<CertificateInfo>();

            // This constructor opens the CurrentUser "My" store, read-only.
            var store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);

            var certificateCollection = store.Certificates;

            var proxy = new SigningServiceProxy();

            var enforceNSASuiteB = false;
            if (!string.IsNullOrEmpty(this.m_repository))
            {
                // A remote lookup happens only when a repository was supplied.
                enforceNSASuiteB = proxy.GetEnforceNSASuiteBSettings(this.m_repository);
            }

            foreach (var certificate in certificateCollection)
            {
                try
                {
                    var keyAlgorithmOid = certificate.GetKeyAlgorithm();

                    if (keyAlgorithmOid == "1.2.840.10045.2.1" ||
                        keyAlgorithmOid == "1.2.840.10045.3.1.7" ||
                        keyAlgorithmOid == "1.3.132.0.34" ||
                        keyAlgorithmOid == "1.3.132.0.35")
                    {
                        // Use all suite B certs
                        var cert = new CertificateInfo(certificate);
                        certs.Add(cert);
                    }
                    else
                    {
                        if (!enforceNSASuiteB)
                        {
                            // Non NSA suite B cert
                            // Use only certs with private key
                            try
                            {
                                // Reading PrivateKey can throw. Such certificates are skipped
                                // silently, unlike failures caught by the outer handler, which are
                                // logged.
                                if (certificate.PrivateKey == null)
                                {
                                    continue;
                                }
                            }
                            catch (Exception)
                            {
                                continue;
                            }

                            var cert = new CertificateInfo(certificate);
                            certs.Add(cert);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteLogEntry(string.Format(Strings.RESTRICTED_CERT_WARNING_FORMATTER, ex.Message));
                }
            }

            // Sorting happens before any rows are built, which keeps row indices aligned.
            // string.CompareTo compares culture-sensitively.
            certs.Sort(
                (p1, p2) => p1.IssuedToName.CompareTo(p2.IssuedToName)
                );

            return certs;
        }

        private void SelectCertificateDialog_Activated(object sender, EventArgs e)
        {
            // Returns focus to the list each time the window is activated, so arrow keys work at
            // once.
            listViewCertificate.Focus();
        }

        /// <summary>
        /// First checks the validity window against local time. For example, an ExpiresOn of
        /// yesterday is logged, marks the certificate invalid and skips Verify. Only certificates
        /// inside their window go on to Verify's chain check. For an invalid certificate, a No
        /// answer in the confirmation dialog keeps this dialog open, and any other answer closes it
        /// with OK.
        /// </summary>
        private void bttnOK_Click(object sender, EventArgs e)
        {
            this.SelectedCertificate = this.GetSelectedCertificateInfo();

            var isValidCert = true;

            var currentDateTime = DateTime.Now;
            if (this.SelectedCertificate.ExpiresOn<currentDateTime ||
                this.SelectedCertificate.IssuedOn>currentDateTime)
            {
                Logger.WriteLogEntry(
                    string.Format(
                        Strings.CERTIFICATE_EXPIRED_FORMATTER,
                        this.SelectedCertificate.Thumbprint
                    )
                );
                isValidCert = false;
            }

            if (isValidCert)
            {
                if (!this.SelectedCertificate.GetX509Certificate().Verify())
                {
                    Logger.WriteLogEntry(
                        string.Format(
                            Strings.CERTIFICATE_INVALID_FORMATTER,
                            this.SelectedCertificate.Thumbprint
                        )
                    );
                    isValidCert = false;
                }
            }

            
            if (!isValidCert)
            {
                var dlg = new CertificateInvalidDialog();
                var result = dlg.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }

            // Assigning DialogResult on a modal form closes it.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void bttnCancel_Click(object sender, EventArgs e)
        {
            // Escape reaches this handler too, because the button is the form's CancelButton.
            this.SelectedCertificate = null;
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void bttnHelp_Click(object sender, EventArgs e)
        {
            Process.Start(new ProcessStartInfo(Strings.HELP_URL_BASE + "DigitalSignatures_Certificates.htm"));
        }

        /// <summary>
        /// Both colors share one RGB value. The disabled one uses alpha 102 of 255, about 40%
        /// opacity, on the white form.
        /// </summary>
        private void bttnOK_EnabledChanged(object sender, EventArgs e)
        {
            var okButtonDisabledColour = Color.FromArgb(102, 13, 168, 139);
            var okButtonEnabledColour = Color.FromArgb(255, 13, 168, 139);

            bttnOK.ForeColor = Color.White;
            bttnOK.BackColor = bttnOK.Enabled ? okButtonEnabledColour : okButtonDisabledColour;
        }

        /// <summary>
        /// Draws the localized OK caption centered in the clip rectangle in ForeColor, then
        /// disposes the GDI+ brush and format.
        /// </summary>
        private void bttnOK_Paint(object sender, PaintEventArgs e)
        {
            var button = (Button)sender;
            var textBrush = new SolidBrush(button.ForeColor);
            var centerFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };
            e.Graphics.DrawString(Strings.ResourceManager.GetString("OK"), button.Font, textBrush, e.ClipRectangle, centerFormat);
            textBrush.Dispose();
            centerFormat.Dispose();
        }

        private void bttnViewDetails_EnabledChanged(object sender, EventArgs e)
        {
            var buttonDisabledFontColor = Color.FromArgb(102, 85, 85, 85);
            var buttonEnabledFontColour = Color.FromArgb(255, 85, 85, 85);

            var buttonDisabledBackColour = Color.FromArgb(102, 221, 221, 221);
            var buttonEnabledBackColour = Color.FromArgb(255, 221, 221, 221);

            bttnViewDetails.ForeColor = bttnViewDetails.Enabled ? buttonEnabledFontColour : buttonDisabledFontColor;
            bttnViewDetails.BackColor = bttnViewDetails.Enabled ? buttonEnabledBackColour : buttonDisabledBackColour;
        }

        private void bttnViewDetails_Paint(object sender, PaintEventArgs e)
        {
            var button = (Button)sender;
            var textBrush = new SolidBrush(button.ForeColor);
            var centerFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            // When disabled, Text is emptied so the base painting shows no caption. The caption is
            // then drawn here in ForeColor, which bttnViewDetails_EnabledChanged dims to alpha
            // 102.
            bttnViewDetails.Text = bttnViewDetails.Enabled ? Strings.ResourceManager.GetString("VIEW_DETAILS") : string.Empty;
            e.Graphics.DrawString(Strings.ResourceManager.GetString("VIEW_DETAILS"), button.Font, textBrush, e.ClipRectangle, centerFormat);
            textBrush.Dispose();
            centerFormat.Dispose();
        }

        private void SelectCertificateDialog_Load(object sender, EventArgs e)
        {

        }

        private void bttnOK_Enter(object sender, EventArgs e)
        {
            // Focus uses the same shade as MouseOverBackColor. Leave restores 13,168,139
            // (0xD,0xA8,0x8B), the designer and enabled color.
            bttnOK.BackColor = Color.FromArgb(0xFF, 0xE, 0x9D, 0x81);
        }

        private void bttnOK_Leave(object sender, EventArgs e)
        {
            bttnOK.BackColor = Color.FromArgb(0xFF, 0xD, 0xA8, 0x8B);
        }

        private void bttnCancel_Enter(object sender, EventArgs e)
        {
            // Gray buttons use 208 on focus, matching their hover color, and go back to their
            // resting 221 on leave.
            bttnCancel.BackColor = Color.FromArgb(0xFF, 208, 208, 208);
        }

        private void bttnCancel_Leave(object sender, EventArgs e)
        {
            bttnCancel.BackColor = Color.FromArgb(0xFF, 221, 221, 221);
        }

        private void bttnCertificateManager_Enter(object sender, EventArgs e)
        {
            bttnCertificateManager.BackColor = Color.FromArgb(0xFF, 208, 208, 208);
        }

        private void bttnCertificateManager_Leave(object sender, EventArgs e)
        {
            bttnCertificateManager.BackColor = Color.FromArgb(0xFF, 221, 221, 221);
        }

        private void bttnViewDetails_Enter(object sender, EventArgs e)
        {
            bttnViewDetails.BackColor = Color.FromArgb(0xFF, 208, 208, 208);
        }

        private void bttnViewDetails_Leave(object sender, EventArgs e)
        {
            bttnViewDetails.BackColor = Color.FromArgb(0xFF, 221, 221, 221);
        }

        /// <summary>
        /// Disposes the component container only when disposing is true and it exists. The base
        /// class then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates all controls with placeholder captions that Initialize later overrides. Help and
        /// Certificate Manager start hidden. AcceptButton and CancelButton bind Enter and Escape to
        /// OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.bttnViewDetails = new CustomButton();
            this.bttnCertificateManager = new CustomButton();
            this.listViewCertificate = new System.Windows.Forms.ListView();
            this.bttnOK = new CustomButton();
            this.bttnCancel = new CustomButton();
            this.bttnHelp = new System.Windows.Forms.Button();
            this.lblNone = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bttnViewDetails
            // 
            this.bttnViewDetails.BackColor = System.Drawing.Color.FromArgb(0xFF, 221, 221, 221);
            this.bttnViewDetails.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bttnViewDetails.FlatAppearance.BorderSize = 0;
            this.bttnViewDetails.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0xFF, 205, 205, 205);
            this.bttnViewDetails.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0xFF, 208, 208, 208);
            this.bttnViewDetails.FlatStyle = FlatStyle.Flat;
            this.bttnViewDetails.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
            this.bttnViewDetails.ForeColor = System.Drawing.Color.FromArgb(0xFF, 85, 85, 85);
            this.bttnViewDetails.Location = new System.Drawing.Point(27, 250);
            this.bttnViewDetails.Name = "bttnViewDetails";
            this.bttnViewDetails.Size = new System.Drawing.Size(118, 32);
            this.bttnViewDetails.TabIndex = 1;
            this.bttnViewDetails.Text = "VIEW DETAILS";
            this.bttnViewDetails.UseVisualStyleBackColor = false;
            this.bttnViewDetails.EnabledChanged += new System.EventHandler(this.bttnViewDetails_EnabledChanged);
            this.bttnViewDetails.Click += new System.EventHandler(this.bttnViewDetails_Click);
            this.bttnViewDetails.Paint += this.bttnViewDetails_Paint;
            this.bttnViewDetails.Enter += new System.EventHandler(this.bttnViewDetails_Enter);
            this.bttnViewDetails.Leave += new System.EventHandler(this.bttnViewDetails_Leave);

            this.bttnCertificateManager.BackColor = System.Drawing.Color.FromArgb(0xFF, (System.Byte)221, (System.Byte)221, (System.Byte)221);
            this.bttnCertificateManager.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bttnCertificateManager.FlatAppearance.BorderSize = 0;
            this.bttnCertificateManager.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0xFF, (byte)205, (byte)205, (byte)205);
            this.bttnCertificateManager.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0xFF, 208, 208, 208);
            this.bttnCertificateManager.FlatStyle = FlatStyle.Flat;
            this.bttnCertificateManager.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
            this.bttnCertificateManager.ForeColor = System.Drawing.Color.FromArgb(0xFF, (byte)85, (byte)85, (byte)85);
            this.bttnCertificateManager.Location = new System.Drawing.Point(151, 250);
            this.bttnCertificateManager.Name = "bttnCertificateManager";
            this.bttnCertificateManager.Size = new System.Drawing.Size(179, 32);
            this.bttnCertificateManager.TabIndex = 2;
            this.bttnCertificateManager.Text = "CERTIFICATE MANAGER";
            this.bttnCertificateManager.UseVisualStyleBackColor = false;
            this.bttnCertificateManager.Visible = false;
            this.bttnCertificateManager.Click += new System.EventHandler(this.bttnCertificateManager_Click);
            this.bttnCertificateManager.Enter += new System.EventHandler(this.bttnCertificateManager_Enter);
            this.bttnCertificateManager.Leave += new System.EventHandler(this.bttnCertificateManager_Leave);
            // 
            // listViewCertificate
            // 
            this.listViewCertificate.Font = new System.Drawing.Font("Open Sans", 10.5F);
            this.listViewCertificate.Location = new System.Drawing.Point(27, 12);
            this.listViewCertificate.Name = "listViewCertificate";
            this.listViewCertificate.Size = new System.Drawing.Size(605, 220);
            this.listViewCertificate.TabIndex = 3;
            this.listViewCertificate.UseCompatibleStateImageBehavior = false;
            this.listViewCertificate.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // bttnOK
            // 

            this.bttnOK.BackColor = System.Drawing.Color.FromArgb(0xFF, 13, 168, 139);
            this.bttnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bttnOK.FlatAppearance.BorderSize = 0;
            this.bttnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0xFF, 0xB, 0x96, 0x7B);
            this.bttnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0xFF, 0xE, 0x9D, 0x81);
            this.bttnOK.FlatStyle = FlatStyle.Flat;
            this.bttnOK.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
            this.bttnOK.ForeColor = System.Drawing.Color.White;
            this.bttnOK.Location = new System.Drawing.Point(475, 250);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 32);
            this.bttnOK.TabIndex = 4;
            this.bttnOK.Text = "OK";
            this.bttnOK.UseVisualStyleBackColor = false;
            this.bttnOK.EnabledChanged += new System.EventHandler(this.bttnOK_EnabledChanged);
            this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
            this.bttnOK.Paint += this.bttnOK_Paint;
            this.bttnOK.Enter += new System.EventHandler(this.bttnOK_Enter);
            this.bttnOK.Leave += new System.EventHandler(this.bttnOK_Leave);
            // 
            // bttnCancel
            // 
            this.bttnCancel.BackColor = System.Drawing.Color.FromArgb(0xFF, (System.Byte)221, (System.Byte)221, (System.Byte)221);
            this.bttnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bttnCancel.DialogResult = DialogResult.Cancel;
            this.bttnCancel.FlatAppearance.BorderSize = 0;
            this.bttnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0xFF, (byte)205, (byte)205, (byte)205);
            this.bttnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0xFF, 208, 208, 208);
            this.bttnCancel.FlatStyle = FlatStyle.Flat;
            this.bttnCancel.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
            this.bttnCancel.ForeColor = System.Drawing.Color.FromArgb(0xFF, (byte)85, (byte)85, (byte)85);
            
            this.bttnCancel.Location = new System.Drawing.Point(557, 250);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 32);
            this.bttnCancel.TabIndex = 5;
            this.bttnCancel.Text = "CANCEL";
            this.bttnCancel.UseVisualStyleBackColor = false;
            this.bttnCancel.Click += new System.EventHandler(this.bttnCancel_Click);
            this.bttnCancel.Enter += new System.EventHandler(this.bttnCancel_Enter);
            this.bttnCancel.Leave += new System.EventHandler(this.bttnCancel_Leave);
            // 
            // bttnHelp
            // 
            this.bttnHelp.Location = new System.Drawing.Point(372, 256);
            this.bttnHelp.Name = "bttnHelp";
            this.bttnHelp.Size = new System.Drawing.Size(75, 23);
            this.bttnHelp.TabIndex = 6;
            this.bttnHelp.Text = "HELP";
            this.bttnHelp.UseVisualStyleBackColor = true;
            this.bttnHelp.Visible = false;
            this.bttnHelp.Click += new System.EventHandler(this.bttnHelp_Click);
            // 
            // lblNone
            // 
            this.lblNone.AutoSize = true;
            this.lblNone.BackColor = System.Drawing.Color.White;
            this.lblNone.Font = new System.Drawing.Font("Open Sans", 10.5F);
            this.lblNone.Location = new System.Drawing.Point(38, 47);
            this.lblNone.MaximumSize = new System.Drawing.Size(600, 0);
            this.lblNone.Name = "lblNone";
            this.lblNone.Size = new System.Drawing.Size(508, 38);
            this.lblNone.TabIndex = 7;
            this.lblNone.Text = "NO_USABLE_CERTS_FOUND. \r\nTO_IMPORT_A_CERT_USE_CERT_MAN_OR_CONTANT_YOUR_SYSTEM_ADMIN";
            this.lblNone.Visible = false;
            // 
            // SelectCertificateDialog
            // 
            this.AcceptButton = this.bttnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(662, 298);
            this.Controls.Add(this.lblNone);
            this.Controls.Add(this.bttnHelp);
            this.Controls.Add(this.bttnCancel);
            this.Controls.Add(this.bttnOK);
            this.Controls.Add(this.listViewCertificate);
            this.Controls.Add(this.bttnCertificateManager);
            this.Controls.Add(this.bttnViewDetails);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SelectCertificateDialog";
            this.Text = "SELECT CERTIFICATE";
            this.Activated += new System.EventHandler(this.SelectCertificateDialog_Activated);
            this.Load += new System.EventHandler(this.SelectCertificateDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
