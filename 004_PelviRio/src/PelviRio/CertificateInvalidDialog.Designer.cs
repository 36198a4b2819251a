namespace PelviRio
{
    partial class CertificateInvalidDialog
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
            this.bttnCancel = new System.Windows.Forms.Button();
            this.lblCertInvalidMsg = new System.Windows.Forms.Label();
            this.lblContinueMsg = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.bttnHelp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // bttnCancel
            // 
            this.bttnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(139)))));
            this.bttnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.bttnCancel.FlatAppearance.BorderSize = 0;
            this.bttnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(163)))), ((int)(((byte)(130)))));
            this.bttnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(169)))), ((int)(((byte)(135)))));
            this.bttnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bttnCancel.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
            this.bttnCancel.ForeColor = System.Drawing.Color.White;
            this.bttnCancel.Location = new System.Drawing.Point(295, 81);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 32);
            this.bttnCancel.TabIndex = 1;
            this.bttnCancel.Text = "OK";
            this.bttnCancel.UseVisualStyleBackColor = false;
            this.bttnCancel.Click += new System.EventHandler(this.bttnCancel_Click);
            // 
            // lblCertInvalidMsg
            // 
            this.lblCertInvalidMsg.Font = new System.Drawing.Font("Open Sans", 10.5F);
            this.lblCertInvalidMsg.Location = new System.Drawing.Point(63, 12);
            this.lblCertInvalidMsg.Name = "lblCertInvalidMsg";
            this.lblCertInvalidMsg.Size = new System.Drawing.Size(315, 26);
            this.lblCertInvalidMsg.TabIndex = 2;
            this.lblCertInvalidMsg.Text = "THE_CERT_YOU_HAVE_CHOSEN_IS_NOT_VALID";
            this.lblCertInvalidMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblContinueMsg
            // 
            this.lblContinueMsg.Font = new System.Drawing.Font("Open Sans", 10.5F);
            this.lblContinueMsg.Location = new System.Drawing.Point(64, 38);
            this.lblContinueMsg.Name = "lblContinueMsg";
            this.lblContinueMsg.Size = new System.Drawing.Size(282, 21);
            this.lblContinueMsg.TabIndex = 3;
            this.lblContinueMsg.Text = "PLEASE_SELECT_A_DIFFERENT_CERTIFICATE";
            this.lblContinueMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(17, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(40, 41);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // bttnHelp
            // 
            this.bttnHelp.Location = new System.Drawing.Point(116, 84);
            this.bttnHelp.Name = "bttnHelp";
            this.bttnHelp.Size = new System.Drawing.Size(75, 23);
            this.bttnHelp.TabIndex = 5;
            this.bttnHelp.Text = "HELP";
            this.bttnHelp.UseVisualStyleBackColor = true;
            this.bttnHelp.Visible = false;
            this.bttnHelp.Click += new System.EventHandler(this.bttnHelp_Click);
            // 
            // CertificateInvalidDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(382, 125);
            this.ControlBox = false;
            this.Controls.Add(this.bttnHelp);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblContinueMsg);
            this.Controls.Add(this.lblCertInvalidMsg);
            this.Controls.Add(this.bttnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CertificateInvalidDialog";
            this.Text = "SELECT_CERTIFICATE";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bttnCancel;
        private System.Windows.Forms.Label lblCertInvalidMsg;
        private System.Windows.Forms.Label lblContinueMsg;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button bttnHelp;
    }
}
