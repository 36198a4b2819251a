namespace PelviRio
{
    partial class CertificateInfoDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.bttnClose = new PelviRio.CustomButton();
            this.grpBoxValidity = new Obnevio.UI.RtlGroupBox();
            this.tbFingerprint = new System.Windows.Forms.TextBox();
            this.lblFingerprint = new System.Windows.Forms.Label();
            this.tbKeySize = new System.Windows.Forms.TextBox();
            this.lblKeySize = new System.Windows.Forms.Label();
            this.tbProtocolName = new System.Windows.Forms.TextBox();
            this.lblProtocolName = new System.Windows.Forms.Label();
            this.tbExpiresOn = new System.Windows.Forms.TextBox();
            this.lblExpiresOn = new System.Windows.Forms.Label();
            this.tbIssuedOn = new System.Windows.Forms.TextBox();
            this.lblIssuedOn = new System.Windows.Forms.Label();
            this.grpBoxIssuedBy = new Obnevio.UI.RtlGroupBox();
            this.tbOrganization2 = new System.Windows.Forms.TextBox();
            this.lblOrganization2 = new System.Windows.Forms.Label();
            this.grpBoxIssuedTo = new Obnevio.UI.RtlGroupBox();
            this.tbOrganization = new System.Windows.Forms.TextBox();
            this.lblOrganization = new System.Windows.Forms.Label();
            this.grpBoxValidity.SuspendLayout();
            this.grpBoxIssuedBy.SuspendLayout();
            this.grpBoxIssuedTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // bttnClose
            // 
            this.bttnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(139)))));
            this.bttnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bttnClose.FlatAppearance.BorderSize = 0;
            this.bttnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(150)))), ((int)(((byte)(123)))));
            this.bttnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(157)))), ((int)(((byte)(129)))));
            this.bttnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bttnClose.Font = new System.Drawing.Font("Microsoft YaHei UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnClose.ForeColor = System.Drawing.Color.White;
            this.bttnClose.Location = new System.Drawing.Point(361, 343);
            this.bttnClose.Name = "bttnClose";
            this.bttnClose.Size = new System.Drawing.Size(75, 32);
            this.bttnClose.TabIndex = 3;
            this.bttnClose.Text = "OK";
            this.bttnClose.UseVisualStyleBackColor = false;
            this.bttnClose.Click += new System.EventHandler(this.bttnClose_Click);
            this.bttnClose.Enter += new System.EventHandler(this.bttnClose_Enter);
            this.bttnClose.Leave += new System.EventHandler(this.bttnClose_Leave);
            // 
            // grpBoxValidity
            // 
            this.grpBoxValidity.Controls.Add(this.tbFingerprint);
            this.grpBoxValidity.Controls.Add(this.lblFingerprint);
            this.grpBoxValidity.Controls.Add(this.tbKeySize);
            this.grpBoxValidity.Controls.Add(this.lblKeySize);
            this.grpBoxValidity.Controls.Add(this.tbProtocolName);
            this.grpBoxValidity.Controls.Add(this.lblProtocolName);
            this.grpBoxValidity.Controls.Add(this.tbExpiresOn);
            this.grpBoxValidity.Controls.Add(this.lblExpiresOn);
            this.grpBoxValidity.Controls.Add(this.tbIssuedOn);
            this.grpBoxValidity.Controls.Add(this.lblIssuedOn);
            this.grpBoxValidity.Font = new System.Drawing.Font("Open Sans", 10.5F);
            this.grpBoxValidity.Location = new System.Drawing.Point(17, 132);
            this.grpBoxValidity.Name = "grpBoxValidity";
            this.grpBoxValidity.RightToLeftLayout = false;
            this.grpBoxValidity.Size = new System.Drawing.Size(419, 189);
            this.grpBoxValidity.TabIndex = 2;
            this.grpBoxValidity.TabStop = false;
            this.grpBoxValidity.Text = "VALIDITY";
            // 
            // tbFingerprint
            // 
            this.tbFingerprint.AcceptsReturn = true;
            this.tbFingerprint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFingerprint.BackColor = System.Drawing.Color.White;
            this.tbFingerprint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbFingerprint.Font = new System.Drawing.Font("Open Sans", 10.5F);
            this.tbFingerprint.ForeColor = System.Drawing.Color.Black;
            this.tbFingerprint.Location = new System.Drawing.Point(133, 140);
            this.tbFingerprint.Margin = new System.Windows.Forms.Padding(0);
            this.tbFingerprint.Multiline = true;
            this.tbFingerprint.Name = "tbFingerprint";
            this.tbFingerprint.ReadOnly = true;
            this.tbFingerprint.Size = new System.Drawing.Size(269, 41);
            this.tbFingerprint.TabIndex = 14;
            this.tbFingerprint.TextChanged += new System.EventHandler(this.tbFingerprint_TextChanged);
            // 
            // lblFingerprint
            // 
            this.lblFingerprint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFingerprint.Location = new System.Drawing.Point(9, 140);
            this.lblFingerprint.Name = "lblFingerprint";
            this.lblFingerprint.Size = new System.Drawing.Size(148, 25);
            this.lblFingerprint.TabIndex = 13;
            this.lblFingerprint.Text = "FINGERPRINT:";
            // 
            // tbKeySize
            // 
            this.tbKeySize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbKeySize.BackColor = System.Drawing.Color.White;
            this.tbKeySize.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbKeySize.ForeColor = System.Drawing.Color.Black;
            this.tbKeySize.Location = new System.Drawing.Point(137, 111);
            this.tbKeySize.Name = "tbKeySize";
            this.tbKeySize.ReadOnly = true;
            this.tbKeySize.Size = new System.Drawing.Size(269, 20);
            this.tbKeySize.TabIndex = 12;
            this.tbKeySize.TextChanged += new System.EventHandler(this.tbKeySize_TextChanged);
            // 
            // lblKeySize
            // 
            this.lblKeySize.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKeySize.Location = new System.Drawing.Point(9, 111);
            this.lblKeySize.Name = "lblKeySize";
            this.lblKeySize.Size = new System.Drawing.Size(148, 22);
            this.lblKeySize.TabIndex = 11;
            this.lblKeySize.Text = "KEY SIZE:";
            this.lblKeySize.Click += new System.EventHandler(this.lblKeySize_Click);
            // 
            // tbProtocolName
            // 
            this.tbProtocolName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbProtocolName.BackColor = System.Drawing.Color.White;
            this.tbProtocolName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbProtocolName.ForeColor = System.Drawing.Color.Black;
            this.tbProtocolName.Location = new System.Drawing.Point(137, 83);
            this.tbProtocolName.Name = "tbProtocolName";
            this.tbProtocolName.ReadOnly = true;
            this.tbProtocolName.Size = new System.Drawing.Size(269, 20);
            this.tbProtocolName.TabIndex = 10;
            // 
            // lblProtocolName
            // 
            this.lblProtocolName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblProtocolName.Location = new System.Drawing.Point(9, 83);
            this.lblProtocolName.Name = "lblProtocolName";
            this.lblProtocolName.Size = new System.Drawing.Size(136, 22);
            this.lblProtocolName.TabIndex = 9;
            this.lblProtocolName.Text = "PROTOCOL NAME:";
            // 
            // tbExpiresOn
            // 
            this.tbExpiresOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbExpiresOn.BackColor = System.Drawing.Color.White;
            this.tbExpiresOn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbExpiresOn.ForeColor = System.Drawing.Color.Black;
            this.tbExpiresOn.Location = new System.Drawing.Point(137, 54);
            this.tbExpiresOn.Name = "tbExpiresOn";
            this.tbExpiresOn.ReadOnly = true;
            this.tbExpiresOn.Size = new System.Drawing.Size(269, 20);
            this.tbExpiresOn.TabIndex = 8;
            // 
            // lblExpiresOn
            // 
            this.lblExpiresOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblExpiresOn.Location = new System.Drawing.Point(9, 54);
            this.lblExpiresOn.Name = "lblExpiresOn";
            this.lblExpiresOn.Size = new System.Drawing.Size(148, 22);
            this.lblExpiresOn.TabIndex = 7;
            this.lblExpiresOn.Text = "EXPIRES ON:";
            this.lblExpiresOn.Click += new System.EventHandler(this.lblExpiresOn_Click);
            // 
            // tbIssuedOn
            // 
            this.tbIssuedOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIssuedOn.BackColor = System.Drawing.Color.White;
            this.tbIssuedOn.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbIssuedOn.ForeColor = System.Drawing.Color.Black;
            this.tbIssuedOn.Location = new System.Drawing.Point(137, 26);
            this.tbIssuedOn.Name = "tbIssuedOn";
            this.tbIssuedOn.ReadOnly = true;
            this.tbIssuedOn.Size = new System.Drawing.Size(269, 20);
            this.tbIssuedOn.TabIndex = 6;
            // 
            // lblIssuedOn
            // 
            this.lblIssuedOn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIssuedOn.Location = new System.Drawing.Point(9, 26);
            this.lblIssuedOn.Name = "lblIssuedOn";
            this.lblIssuedOn.Size = new System.Drawing.Size(148, 22);
            this.lblIssuedOn.TabIndex = 5;
            this.lblIssuedOn.Text = "ISSUED_ON:";
            // 
            // grpBoxIssuedBy
            // 
            this.grpBoxIssuedBy.Controls.Add(this.tbOrganization2);
            this.grpBoxIssuedBy.Controls.Add(this.lblOrganization2);
            this.grpBoxIssuedBy.Font = new System.Drawing.Font("Open Sans", 10.5F);
            this.grpBoxIssuedBy.Location = new System.Drawing.Point(19, 72);
            this.grpBoxIssuedBy.Name = "grpBoxIssuedBy";
            this.grpBoxIssuedBy.RightToLeftLayout = false;
            this.grpBoxIssuedBy.Size = new System.Drawing.Size(417, 52);
            this.grpBoxIssuedBy.TabIndex = 1;
            this.grpBoxIssuedBy.TabStop = false;
            this.grpBoxIssuedBy.Text = "ISSUED_BY";
            // 
            // tbOrganization2
            // 
            this.tbOrganization2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOrganization2.BackColor = System.Drawing.Color.White;
            this.tbOrganization2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbOrganization2.ForeColor = System.Drawing.Color.Black;
            this.tbOrganization2.Location = new System.Drawing.Point(128, 23);
            this.tbOrganization2.Name = "tbOrganization2";
            this.tbOrganization2.ReadOnly = true;
            this.tbOrganization2.Size = new System.Drawing.Size(269, 20);
            this.tbOrganization2.TabIndex = 4;
            // 
            // lblOrganization2
            // 
            this.lblOrganization2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrganization2.Location = new System.Drawing.Point(5, 23);
            this.lblOrganization2.Name = "lblOrganization2";
            this.lblOrganization2.Size = new System.Drawing.Size(148, 26);
            this.lblOrganization2.TabIndex = 1;
            this.lblOrganization2.Text = "ORGANIZATION:";
            // 
            // grpBoxIssuedTo
            // 
            this.grpBoxIssuedTo.Controls.Add(this.tbOrganization);
            this.grpBoxIssuedTo.Controls.Add(this.lblOrganization);
            this.grpBoxIssuedTo.Font = new System.Drawing.Font("Open Sans", 10.5F);
            this.grpBoxIssuedTo.Location = new System.Drawing.Point(19, 12);
            this.grpBoxIssuedTo.Name = "grpBoxIssuedTo";
            this.grpBoxIssuedTo.RightToLeftLayout = false;
            this.grpBoxIssuedTo.Size = new System.Drawing.Size(417, 52);
            this.grpBoxIssuedTo.TabIndex = 0;
            this.grpBoxIssuedTo.TabStop = false;
            this.grpBoxIssuedTo.Text = "ISSUED_TO";
            this.grpBoxIssuedTo.Enter += new System.EventHandler(this.grpBoxIssuedTo_Enter);
            // 
            // tbOrganization
            // 
            this.tbOrganization.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbOrganization.BackColor = System.Drawing.Color.White;
            this.tbOrganization.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbOrganization.ForeColor = System.Drawing.Color.Black;
            this.tbOrganization.Location = new System.Drawing.Point(128, 24);
            this.tbOrganization.Name = "tbOrganization";
            this.tbOrganization.ReadOnly = true;
            this.tbOrganization.Size = new System.Drawing.Size(269, 20);
            this.tbOrganization.TabIndex = 1;
            // 
            // lblOrganization
            // 
            this.lblOrganization.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOrganization.Location = new System.Drawing.Point(7, 23);
            this.lblOrganization.Name = "lblOrganization";
            this.lblOrganization.Size = new System.Drawing.Size(148, 25);
            this.lblOrganization.TabIndex = 0;
            this.lblOrganization.Text = "ORGANIZATION:";
            // 
            // CertificateInfoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(453, 387);
            this.Controls.Add(this.bttnClose);
            this.Controls.Add(this.grpBoxValidity);
            this.Controls.Add(this.grpBoxIssuedBy);
            this.Controls.Add(this.grpBoxIssuedTo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CertificateInfoDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CERTIFICATE INFORMATION";
            this.grpBoxValidity.ResumeLayout(false);
            this.grpBoxValidity.PerformLayout();
            this.grpBoxIssuedBy.ResumeLayout(false);
            this.grpBoxIssuedBy.PerformLayout();
            this.grpBoxIssuedTo.ResumeLayout(false);
            this.grpBoxIssuedTo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private CustomButton bttnClose;
        private Obnevio.UI.RtlGroupBox grpBoxIssuedTo;
        private Obnevio.UI.RtlGroupBox grpBoxIssuedBy;
        private Obnevio.UI.RtlGroupBox grpBoxValidity;
        private System.Windows.Forms.TextBox tbOrganization;
        private System.Windows.Forms.Label lblOrganization;
        private System.Windows.Forms.TextBox tbOrganization2;
        private System.Windows.Forms.Label lblOrganization2;
        private System.Windows.Forms.TextBox tbFingerprint;
        private System.Windows.Forms.Label lblFingerprint;
        private System.Windows.Forms.TextBox tbKeySize;
        private System.Windows.Forms.Label lblKeySize;
        private System.Windows.Forms.TextBox tbProtocolName;
        private System.Windows.Forms.Label lblProtocolName;
        private System.Windows.Forms.TextBox tbExpiresOn;
        private System.Windows.Forms.Label lblExpiresOn;
        private System.Windows.Forms.TextBox tbIssuedOn;
        private System.Windows.Forms.Label lblIssuedOn;
    }
}
