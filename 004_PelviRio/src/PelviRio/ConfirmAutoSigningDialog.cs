/*
 * A small modal Yes/No form that shows a URL and asks the user to allow an operation. bttnOK and
 * bttnCancel return DialogResult.Yes and DialogResult.No through their designer settings, with no
 * click handlers. The control box is turned off, so the buttons or Enter and Escape are the only
 * ways to close it.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace PelviRio
{
    class ConfirmAutoSigningDialog : Form
    {
        System.ComponentModel.IContainer components;
        private Button bttnOK;
        private Button bttnCancel;
        private Label lblConfirmMsg;
        private Label lblURL;
        private Label lblConfirmQuestion;

        public ConfirmAutoSigningDialog(string repository, string url)
        {
            // Cultures whose language tag starts with "ar" get a mirrored right-to-left layout
            // before the controls are built.
            if ((System.Threading.Thread.CurrentThread.CurrentCulture.IetfLanguageTag.ToLower().StartsWith("ar")))
            {
                this.RightToLeft = RightToLeft.Yes;
                this.RightToLeftLayout = true;
            }
            InitializeComponent();
            LocalizeDialog();
            // Set after LocalizeDialog, which does not touch this label.
            this.lblURL.Text = url;
        }

        private void LocalizeDialog()
        {
            this.Text = Strings.ResourceManager.GetString("CONFIRM_AUTOSIGNING_CAPTION");
            this.lblConfirmMsg.Text = Strings.ResourceManager.GetString("CONFIRM_AUTOSIGNING_MESSAGE");
            this.lblConfirmQuestion.Text = Strings.ResourceManager.GetString("CONFIRM_AUTOSIGNING_QUESTION");
            this.bttnOK.Text = Strings.ResourceManager.GetString("YES");
            this.bttnCancel.Text = Strings.ResourceManager.GetString("NO");
        }
        /// <summary>
        /// Lets the caller replace the shown URL after construction.
        /// </summary>
        public void SetURL(string url)
        {
            this.lblURL.Text = url;
        }

        private void lblConfirmQuestion_Click(object sender, EventArgs e)
        {

        }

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

        private void InitializeComponent()
        {
            this.bttnOK = new System.Windows.Forms.Button();
            this.bttnCancel = new System.Windows.Forms.Button();
            this.lblConfirmMsg = new System.Windows.Forms.Label();
            this.lblURL = new System.Windows.Forms.Label();
            this.lblConfirmQuestion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bttnOK
            // 
            this.bttnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(168)))), ((int)(((byte)(139)))));
            this.bttnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.bttnOK.FlatAppearance.BorderSize = 0;
            this.bttnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(163)))), ((int)(((byte)(130)))));
            this.bttnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(169)))), ((int)(((byte)(135)))));
            this.bttnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bttnOK.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
            this.bttnOK.ForeColor = System.Drawing.Color.White;
            this.bttnOK.Location = new System.Drawing.Point(225, 162);
            this.bttnOK.Name = "bttnOK";
            this.bttnOK.Size = new System.Drawing.Size(75, 32);
            this.bttnOK.TabIndex = 0;
            this.bttnOK.Text = "YES";
            this.bttnOK.UseVisualStyleBackColor = false;
            // 
            // bttnCancel
            // 
            this.bttnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(221)))), ((int)(((byte)(221)))));
            this.bttnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bttnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
            this.bttnCancel.FlatAppearance.BorderSize = 0;
            this.bttnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bttnCancel.Font = new System.Drawing.Font("Open Sans", 10.5F, System.Drawing.FontStyle.Bold);
            this.bttnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this.bttnCancel.Location = new System.Drawing.Point(306, 162);
            this.bttnCancel.Name = "bttnCancel";
            this.bttnCancel.Size = new System.Drawing.Size(75, 32);
            this.bttnCancel.TabIndex = 1;
            this.bttnCancel.Text = "NO";
            this.bttnCancel.UseVisualStyleBackColor = false;
            // 
            // lblConfirmMsg
            // 
            this.lblConfirmMsg.Font = new System.Drawing.Font("Open Sans", 10.5F);
            this.lblConfirmMsg.Location = new System.Drawing.Point(12, 9);
            this.lblConfirmMsg.Name = "lblConfirmMsg";
            this.lblConfirmMsg.Size = new System.Drawing.Size(369, 39);
            this.lblConfirmMsg.TabIndex = 2;
            this.lblConfirmMsg.Text = "THE OBNEVIO WEB ACCESS SIGNING TOOL IS ATTEMPTING";
            this.lblConfirmMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblURL
            // 
            this.lblURL.Font = new System.Drawing.Font("Open Sans", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblURL.Location = new System.Drawing.Point(14, 49);
            this.lblURL.Name = "lblURL";
            this.lblURL.Size = new System.Drawing.Size(367, 50);
            this.lblURL.TabIndex = 3;
            this.lblURL.Text = "label2";
            this.lblURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblConfirmQuestion
            // 
            this.lblConfirmQuestion.Font = new System.Drawing.Font("Open Sans", 10.5F);
            this.lblConfirmQuestion.Location = new System.Drawing.Point(12, 103);
            this.lblConfirmQuestion.Name = "lblConfirmQuestion";
            this.lblConfirmQuestion.Size = new System.Drawing.Size(369, 39);
            this.lblConfirmQuestion.TabIndex = 4;
            this.lblConfirmQuestion.Text = "DO YOU WANT TO ALLOW THIS OPERATION TO PROCEED?";
            this.lblConfirmQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConfirmQuestion.Click += new System.EventHandler(this.lblConfirmQuestion_Click);
            // 
            // ConfirmAutoSigningDialog
            // 
            this.AcceptButton = this.bttnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.bttnCancel;
            this.ClientSize = new System.Drawing.Size(394, 210);
            this.ControlBox = false;
            this.Controls.Add(this.lblConfirmQuestion);
            this.Controls.Add(this.lblURL);
            this.Controls.Add(this.lblConfirmMsg);
            this.Controls.Add(this.bttnCancel);
            this.Controls.Add(this.bttnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmAutoSigningDialog";
            this.Text = "OBNEVIO WEB ACCESS 9 SIGNING TOOL [CONFIRM URL]";
            this.ResumeLayout(false);

        }

    }
}
