namespace Scan
{
    public partial class FormProgressbar : System.Windows.Forms.Form
    {
        //Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this._ProgressBar1 = new System.Windows.Forms.ProgressBar();
            this._Label1 = new System.Windows.Forms.Label();
            this._ButtonClose = new System.Windows.Forms.Button();
            _ButtonClose.Click += new System.EventHandler(ButtonClose_Click);
            this.SuspendLayout();
            // 
            // ProgressBar1
            // 
            this._ProgressBar1.Location = new System.Drawing.Point(16, 48);
            this._ProgressBar1.Name = "ProgressBar1";
            this._ProgressBar1.Size = new System.Drawing.Size(256, 20);
            this._ProgressBar1.TabIndex = 0;
            // 
            // Label1
            // 
            this._Label1.Location = new System.Drawing.Point(16, 16);
            this._Label1.Name = "Label1";
            this._Label1.Size = new System.Drawing.Size(336, 32);
            this._Label1.TabIndex = 1;
            this._Label1.Text = "Please wait.....";
            // 
            // ButtonClose
            // 
            this._ButtonClose.Location = new System.Drawing.Point(280, 48);
            this._ButtonClose.Name = "ButtonClose";
            this._ButtonClose.Size = new System.Drawing.Size(64, 20);
            this._ButtonClose.TabIndex = 2;
            this._ButtonClose.Text = "Cancel";
            // 
            // FormProgressbar
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(354, 96);
            this.Controls.Add(this._ButtonClose);
            this.Controls.Add(this._Label1);
            this.Controls.Add(this._ProgressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgressbar";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Please wait.....";
            this.ResumeLayout(false);
        }

        internal virtual System.Windows.Forms.ProgressBar ProgressBar1
        {
            get
            {
                return _ProgressBar1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ProgressBar1 = value;
            }
        }

        internal virtual System.Windows.Forms.Label Label1
        {
            get
            {
                return _Label1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _Label1 = value;
            }
        }

        internal virtual System.Windows.Forms.Button ButtonClose
        {
            get
            {
                return _ButtonClose;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler ClickEventHandler = new System.EventHandler(this.ButtonClose_Click);
                if (_ButtonClose != null)
                {
                    _ButtonClose.Click -= ClickEventHandler;
                }

                _ButtonClose = value;
                if (_ButtonClose != null)
                {
                    _ButtonClose.Click += ClickEventHandler;
                }
            }
        }
        private System.Windows.Forms.ProgressBar _ProgressBar1;
        private System.Windows.Forms.Label _Label1;
        private System.Windows.Forms.Button _ButtonClose;
    }
}
