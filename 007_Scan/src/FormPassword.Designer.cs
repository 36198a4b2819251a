namespace Scan
{
    public partial class FormPassword : System.Windows.Forms.Form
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPassword));
            this._TextBox1 = new System.Windows.Forms.TextBox();
            _TextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(TextBox1_KeyDown);
            _TextBox1.TextChanged += new System.EventHandler(TextBox1_TextChanged);
            this._ButtonOK = new System.Windows.Forms.Button();
            _ButtonOK.Click += new System.EventHandler(ButtonOK_Click);
            this._ButtonCancel = new System.Windows.Forms.Button();
            _ButtonCancel.Click += new System.EventHandler(ButtonCancel_Click);
            this._Label1 = new System.Windows.Forms.Label();
            this._CheckBoxHidePassword = new System.Windows.Forms.CheckBox();
            _CheckBoxHidePassword.CheckedChanged += new System.EventHandler(CheckBoxDirectMethod_CheckedChanged);
            this._PictureBox1 = new System.Windows.Forms.PictureBox();
            _PictureBox1.Click += new System.EventHandler(PictureBox1_Click);
            this._TextBox2 = new System.Windows.Forms.TextBox();
            this._ErrorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this._Button1 = new System.Windows.Forms.Button();
            _Button1.Click += new System.EventHandler(Button1_Click);
            ((System.ComponentModel.ISupportInitialize)this._PictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this._ErrorProvider1).BeginInit();
            this.SuspendLayout();
            // 
            // TextBox1
            // 
            this._TextBox1.Location = new System.Drawing.Point(12, 33);
            this._TextBox1.Name = "TextBox1";
            this._TextBox1.PasswordChar = '*';
            this._TextBox1.Size = new System.Drawing.Size(180, 20);
            this._TextBox1.TabIndex = 0;
            this._TextBox1.TabStop = false;
            // 
            // ButtonOK
            // 
            this._ButtonOK.Location = new System.Drawing.Point(174, 108);
            this._ButtonOK.Name = "ButtonOK";
            this._ButtonOK.Size = new System.Drawing.Size(80, 22);
            this._ButtonOK.TabIndex = 0;
            this._ButtonOK.TabStop = false;
            this._ButtonOK.Text = "OK";
            // 
            // ButtonCancel
            // 
            this._ButtonCancel.Location = new System.Drawing.Point(84, 108);
            this._ButtonCancel.Name = "ButtonCancel";
            this._ButtonCancel.Size = new System.Drawing.Size(80, 22);
            this._ButtonCancel.TabIndex = 3;
            this._ButtonCancel.TabStop = false;
            this._ButtonCancel.Text = "Cancel";
            // 
            // Label1
            // 
            this._Label1.Location = new System.Drawing.Point(12, 14);
            this._Label1.Name = "Label1";
            this._Label1.Size = new System.Drawing.Size(152, 16);
            this._Label1.TabIndex = 4;
            this._Label1.Text = "Enter password";
            // 
            // CheckBoxHidePassword
            // 
            this._CheckBoxHidePassword.Location = new System.Drawing.Point(12, 64);
            this._CheckBoxHidePassword.Name = "CheckBoxHidePassword";
            this._CheckBoxHidePassword.Size = new System.Drawing.Size(120, 16);
            this._CheckBoxHidePassword.TabIndex = 5;
            this._CheckBoxHidePassword.TabStop = false;
            this._CheckBoxHidePassword.Text = "Hide password";
            // 
            // PictureBox1
            // 
            this._PictureBox1.Image = (System.Drawing.Image)(resources.GetObject("PictureBox1.Image"));
            this._PictureBox1.Location = new System.Drawing.Point(120, 64);
            this._PictureBox1.Name = "PictureBox1";
            this._PictureBox1.Size = new System.Drawing.Size(24, 24);
            this._PictureBox1.TabIndex = 6;
            this._PictureBox1.TabStop = false;
            // 
            // TextBox2
            // 
            this._TextBox2.Location = new System.Drawing.Point(104, 80);
            this._TextBox2.Name = "TextBox2";
            this._TextBox2.Size = new System.Drawing.Size(88, 20);
            this._TextBox2.TabIndex = 7;
            this._TextBox2.TabStop = false;
            this._TextBox2.Visible = false;
            // 
            // ErrorProvider1
            // 
            this._ErrorProvider1.ContainerControl = this;
            // 
            // Button1
            // 
            this._Button1.Location = new System.Drawing.Point(201, 33);
            this._Button1.Name = "Button1";
            this._Button1.Size = new System.Drawing.Size(53, 20);
            this._Button1.TabIndex = 8;
            this._Button1.TabStop = false;
            this._Button1.Text = "Clear";
            // 
            // FormPassword
            // 
            this.AcceptButton = this._ButtonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(268, 140);
            this.Controls.Add(this._Button1);
            this.Controls.Add(this._TextBox2);
            this.Controls.Add(this._TextBox1);
            this.Controls.Add(this._PictureBox1);
            this.Controls.Add(this._CheckBoxHidePassword);
            this.Controls.Add(this._Label1);
            this.Controls.Add(this._ButtonCancel);
            this.Controls.Add(this._ButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPassword";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Password for PDF encryption";
            ((System.ComponentModel.ISupportInitialize)this._PictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this._ErrorProvider1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal virtual System.Windows.Forms.TextBox TextBox1
        {
            get
            {
                return _TextBox1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.Windows.Forms.KeyEventHandler KeyDownEventHandler = new System.Windows.Forms.KeyEventHandler(this.TextBox1_KeyDown);
                System.EventHandler TextChangedEventHandler = new System.EventHandler(this.TextBox1_TextChanged);
                if (_TextBox1 != null)
                {
                    _TextBox1.KeyDown -= KeyDownEventHandler;
                    _TextBox1.TextChanged -= TextChangedEventHandler;
                }

                _TextBox1 = value;
                if (_TextBox1 != null)
                {
                    _TextBox1.KeyDown += KeyDownEventHandler;
                    _TextBox1.TextChanged += TextChangedEventHandler;
                }
            }
        }

        internal virtual System.Windows.Forms.Button ButtonOK
        {
            get
            {
                return _ButtonOK;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler ClickEventHandler = new System.EventHandler(this.ButtonOK_Click);
                if (_ButtonOK != null)
                {
                    _ButtonOK.Click -= ClickEventHandler;
                }

                _ButtonOK = value;
                if (_ButtonOK != null)
                {
                    _ButtonOK.Click += ClickEventHandler;
                }
            }
        }

        internal virtual System.Windows.Forms.Button ButtonCancel
        {
            get
            {
                return _ButtonCancel;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler ClickEventHandler = new System.EventHandler(this.ButtonCancel_Click);
                if (_ButtonCancel != null)
                {
                    _ButtonCancel.Click -= ClickEventHandler;
                }

                _ButtonCancel = value;
                if (_ButtonCancel != null)
                {
                    _ButtonCancel.Click += ClickEventHandler;
                }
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

        internal virtual System.Windows.Forms.PictureBox PictureBox1
        {
            get
            {
                return _PictureBox1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler ClickEventHandler = new System.EventHandler(this.PictureBox1_Click);
                if (_PictureBox1 != null)
                {
                    _PictureBox1.Click -= ClickEventHandler;
                }

                _PictureBox1 = value;
                if (_PictureBox1 != null)
                {
                    _PictureBox1.Click += ClickEventHandler;
                }
            }
        }

        internal virtual System.Windows.Forms.TextBox TextBox2
        {
            get
            {
                return _TextBox2;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _TextBox2 = value;
            }
        }

        internal virtual System.Windows.Forms.ErrorProvider ErrorProvider1
        {
            get
            {
                return _ErrorProvider1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                _ErrorProvider1 = value;
            }
        }

        internal virtual System.Windows.Forms.Button Button1
        {
            get
            {
                return _Button1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler ClickEventHandler = new System.EventHandler(this.Button1_Click);
                if (_Button1 != null)
                {
                    _Button1.Click -= ClickEventHandler;
                }

                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += ClickEventHandler;
                }
            }
        }

        internal virtual System.Windows.Forms.CheckBox CheckBoxHidePassword
        {
            get
            {
                return _CheckBoxHidePassword;
            }
            [System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                System.EventHandler CheckedChangedEventHandler = new System.EventHandler(this.CheckBoxDirectMethod_CheckedChanged);
                if (_CheckBoxHidePassword != null)
                {
                    _CheckBoxHidePassword.CheckedChanged -= CheckedChangedEventHandler;
                }

                _CheckBoxHidePassword = value;
                if (_CheckBoxHidePassword != null)
                {
                    _CheckBoxHidePassword.CheckedChanged += CheckedChangedEventHandler;
                }
            }
        }
        private System.Windows.Forms.TextBox _TextBox1;
        private System.Windows.Forms.Button _ButtonOK;
        private System.Windows.Forms.Button _ButtonCancel;
        private System.Windows.Forms.Label _Label1;
        private System.Windows.Forms.PictureBox _PictureBox1;
        private System.Windows.Forms.TextBox _TextBox2;
        private System.Windows.Forms.ErrorProvider _ErrorProvider1;
        private System.Windows.Forms.Button _Button1;
        private System.Windows.Forms.CheckBox _CheckBoxHidePassword;
    }
}
