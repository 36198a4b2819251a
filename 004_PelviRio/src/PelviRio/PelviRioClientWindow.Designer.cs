using System.Windows.Forms;

namespace PelviRio
{
    public class PelviRioClientWindow : Form
    {
        private System.ComponentModel.IContainer components = null;

        public PelviRioClientWindow()
        {
            InitializeComponent();
            this.Visible = false;
        }

        private void PelviRioClientWindow_Load(object sender, System.EventArgs e)
        {
            this.Visible = false;
        }


        private void PelviRioClientWindow_Paint(object sender, PaintEventArgs e)
        {
        }

        private void PelviRioClientWindow_Activated(object sender, System.EventArgs e)
        {
            this.Visible = false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PelviRioClientWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "PelviRioClientWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "{D7473CDF-245D-43D7-88DD-7EEECAC01852}";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.PelviRioClientWindow_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.PelviRioClientWindow_Paint);
            this.Activated += new System.EventHandler(this.PelviRioClientWindow_Activated);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
