using System.Windows.Forms;

namespace PelviRio
{
    internal class SigningProgressDialog : Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label lblSigningDocuments;
        private System.Windows.Forms.PictureBox pictureBox1;

        // support for right to left locales
        public SigningProgressDialog()
        {
            // Set RTL if needed, assuming we don't need to support other RTL locales besides ar
            if (System.Threading.Thread.CurrentThread.CurrentCulture.IetfLanguageTag.ToLower().StartsWith("ar"))
            {
                this.RightToLeft = RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }

            this.InitializeComponent();

            this.LocalizeDialog();
            this.pictureBox1.Image = Resources.Loading;
        }

        private void LocalizeDialog()
        {
            this.Text = Strings.ResourceManager.GetString("SIGNING_DOCUMENT_EXPANDO");
            this.lblSigningDocuments.Text = Strings.ResourceManager.GetString("SIGNING_DOCUMENT_EXPANDO");
        }

        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSigningDocuments = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSigningDocuments
            // 
            this.lblSigningDocuments.Font = new System.Drawing.Font("Open Sans", 10.5F);
            this.lblSigningDocuments.Location = new System.Drawing.Point(54, 9);
            this.lblSigningDocuments.Name = "lblSigningDocuments";
            this.lblSigningDocuments.Size = new System.Drawing.Size(275, 34);
            this.lblSigningDocuments.TabIndex = 0;
            this.lblSigningDocuments.Text = "SIGNING_DOCUMENT_EXPANDO";
            this.lblSigningDocuments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 20);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // SigningProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(341, 58);
            this.ControlBox = false;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lblSigningDocuments);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SigningProgressDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SIGNING_DOCUMENT_EXPANDO";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
