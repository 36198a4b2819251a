/*
 * A fixed-size dialog for choosing a page position from a list box, which this form never fills
 * itself. The outcome is reported through Tag, set to "OK" or "Cancel" just before Close, and the
 * chosen index stays on DialogListBox.SelectedIndex for the caller to read. The first/last buttons
 * select the end entry and close immediately. Picking an entry by hand disables those two buttons,
 * and the Un-select link clears the selection and enables them again. Closing the window any other
 * way leaves Tag unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace Scan
{
	public class FormPages : Form
	{

		/// <summary>
		/// The Load handler is hooked here, but control events are not. Each control property
		/// setter attaches its own handler when InitializeComponent assigns the control.
		/// </summary>
		public FormPages()
		{
			Load += FormPages_Load;
			__ENCAddToList(this);
			InitializeComponent();
		}

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			// Only an explicit Dispose frees the component container, which owns the ToolTip
			// created in InitializeComponent.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		//Required by the Windows Form Designer
		private IContainer components;
		
		 /// <summary>
		 /// Holds a weak reference to every constructed FormPages, so registering an instance does
		 /// not keep it alive.
		 /// </summary>
		 private static System.Collections.Generic.List<System.WeakReference> __ENCList = new System.Collections.Generic.List<System.WeakReference>();
        [System.Diagnostics.DebuggerNonUserCode()]  private static void __ENCAddToList(object value)
        {
            System.Collections.Generic.List<System.WeakReference> list = __ENCList;
            bool lockTaken = false;
            try
            {
                // The lockTaken flag lets the finally block release the monitor only if it was
                // actually acquired.
                System.Threading.Monitor.Enter(list, ref lockTaken);

                // Dead references are packed out only when an Add would have to grow the list. For
                // example, with Count = Capacity = 4 and two dead entries, the live ones move to
                // slots 0 and 1, j becomes 2, two entries are removed and Capacity drops to 2.
                if (__ENCList.Count == __ENCList.Capacity)
                {
                    //Clean up the list

                    //Pack
                    int i, j;
                    j = 0;
                    for (i = 0; i <= __ENCList.Count - 1; i++)
                    {
                        if (__ENCList[i].IsAlive)
                        {
                            if (i != j)
                                __ENCList[j] = __ENCList[i];
                            j += 1;
                        }
                    }
                    __ENCList.RemoveRange(j, __ENCList.Count - j);
                    __ENCList.Capacity = __ENCList.Count;
                }

                __ENCList.Add(new System.WeakReference(System.Runtime.CompilerServices.RuntimeHelpers.GetObjectValue(value)));
            }
            finally
            {
                if (lockTaken)System.Threading.Monitor.Exit(list);
            }
        }
        
		
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private Label _Label1;

		internal virtual Label Label1
		{
			[System.Diagnostics.DebuggerNonUserCode()]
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
		private ListBox _DialogListBox;

		internal virtual ListBox DialogListBox
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _DialogListBox;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// The handler is removed from the previous list box before the new one is stored.
				// A replaced control then stops raising events into this form. Null is accepted
				// and simply leaves nothing attached.
				EventHandler value_SelectedIndexChanged = this.DialogListBox_SelectedIndexChanged;
				if (_DialogListBox != null)
				{
					_DialogListBox.SelectedIndexChanged -= value_SelectedIndexChanged;
				}
				_DialogListBox = value;
				if (_DialogListBox != null)
				{
					_DialogListBox.SelectedIndexChanged += value_SelectedIndexChanged;
				}
			}
		}
		private Button _ButtonCancel;

		internal virtual Button ButtonCancel
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _ButtonCancel;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = this.ButtonCancel_Click;
				if (_ButtonCancel != null)
				{
					_ButtonCancel.Click -= value_Click;
				}
				_ButtonCancel = value;
				if (_ButtonCancel != null)
				{
					_ButtonCancel.Click += value_Click;
				}
			}
		}
		private Button _ButtonFirst;

		internal virtual Button ButtonFirst
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _ButtonFirst;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = this.ButtonFirst_Click;
				if (_ButtonFirst != null)
				{
					_ButtonFirst.Click -= value_Click;
				}
				_ButtonFirst = value;
				if (_ButtonFirst != null)
				{
					_ButtonFirst.Click += value_Click;
				}
			}
		}
		private ToolTip _ToolTip1;

		internal virtual ToolTip ToolTip1
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _ToolTip1;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_ToolTip1 = value;
			}
		}
		private Button _ButtonLast;

		internal virtual Button ButtonLast
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _ButtonLast;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = this.ButtonLast_Click;
				if (_ButtonLast != null)
				{
					_ButtonLast.Click -= value_Click;
				}
				_ButtonLast = value;
				if (_ButtonLast != null)
				{
					_ButtonLast.Click += value_Click;
				}
			}
		}
		private Label _Label2;

		internal virtual Label Label2
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _Label2;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				_Label2 = value;
			}
		}
		private LinkLabel _LinkLabel1;

		internal virtual LinkLabel LinkLabel1
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _LinkLabel1;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				// Uses the same detach-then-attach pattern as the other setters, with the
				// LinkClicked delegate type.
				LinkLabelLinkClickedEventHandler value_LinkClicked = this.LinkLabel1_LinkClicked;
				if (_LinkLabel1 != null)
				{
					_LinkLabel1.LinkClicked -= value_LinkClicked;
				}
				_LinkLabel1 = value;
				if (_LinkLabel1 != null)
				{
					_LinkLabel1.LinkClicked += value_LinkClicked;
				}
			}
		}
		private Button _ButtonOK;

		internal virtual Button ButtonOK
		{
			[System.Diagnostics.DebuggerNonUserCode()]
			get
			{
				return _ButtonOK;
			}
			[System.Diagnostics.DebuggerNonUserCode(), System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			set
			{
				EventHandler value_Click = this.ButtonOK_Click;
				if (_ButtonOK != null)
				{
					_ButtonOK.Click -= value_Click;
				}
				_ButtonOK = value;
				if (_ButtonOK != null)
				{
					_ButtonOK.Click += value_Click;
				}
			}
		}
		/// <summary>
		/// Assigning controls through the properties is what wires their handlers. The ToolTip is
		/// given the components container so Dispose releases it. AcceptButton makes Enter run the
		/// same selection check as clicking OK.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Label1 = new System.Windows.Forms.Label();
			this.DialogListBox = new System.Windows.Forms.ListBox();
			this.ButtonCancel = new System.Windows.Forms.Button();
			this.ButtonOK = new System.Windows.Forms.Button();
			this.ButtonFirst = new System.Windows.Forms.Button();
			this.ButtonLast = new System.Windows.Forms.Button();
			this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.Label2 = new System.Windows.Forms.Label();
			this.LinkLabel1 = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			//
			//Label1
			//
			this.Label1.Location = new System.Drawing.Point(9, 9);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(192, 28);
			this.Label1.TabIndex = 7;
			//
			//DialogListBox
			//
			this.DialogListBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.DialogListBox.ItemHeight = 20;
			this.DialogListBox.Location = new System.Drawing.Point(12, 74);
			this.DialogListBox.Name = "DialogListBox";
			this.DialogListBox.Size = new System.Drawing.Size(79, 244);
			this.DialogListBox.TabIndex = 6;
			this.DialogListBox.TabStop = false;
			//
			//ButtonCancel
			//
			this.ButtonCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.ButtonCancel.Location = new System.Drawing.Point(139, 346);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new System.Drawing.Size(72, 22);
			this.ButtonCancel.TabIndex = 5;
			this.ButtonCancel.TabStop = false;
			this.ButtonCancel.Text = "Cancel";
			//
			//ButtonOK
			//
			this.ButtonOK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.ButtonOK.Location = new System.Drawing.Point(59, 346);
			this.ButtonOK.Name = "ButtonOK";
			this.ButtonOK.Size = new System.Drawing.Size(72, 22);
			this.ButtonOK.TabIndex = 4;
			this.ButtonOK.TabStop = false;
			this.ButtonOK.Text = "OK";
			//
			//ButtonFirst
			//
			this.ButtonFirst.Location = new System.Drawing.Point(119, 74);
			this.ButtonFirst.Name = "ButtonFirst";
			this.ButtonFirst.Size = new System.Drawing.Size(93, 45);
			this.ButtonFirst.TabIndex = 9;
			this.ButtonFirst.TabStop = false;
			this.ButtonFirst.Text = "Move page(s) to first position";
			this.ToolTip1.SetToolTip(this.ButtonFirst, "Move to first position");
			//
			//ButtonLast
			//
			this.ButtonLast.Location = new System.Drawing.Point(119, 125);
			this.ButtonLast.Name = "ButtonLast";
			this.ButtonLast.Size = new System.Drawing.Size(93, 45);
			this.ButtonLast.TabIndex = 8;
			this.ButtonLast.TabStop = false;
			this.ButtonLast.Text = "Move page(s) to last position";
			this.ToolTip1.SetToolTip(this.ButtonLast, "Move to last position");
			//
			//Label2
			//
			this.Label2.AutoSize = true;
			this.Label2.Location = new System.Drawing.Point(12, 58);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(47, 13);
			this.Label2.TabIndex = 10;
			this.Label2.Text = "Position:";
			//
			//LinkLabel1
			//
			this.LinkLabel1.AutoSize = true;
			this.LinkLabel1.LinkColor = System.Drawing.Color.FromArgb(12, 95, 161);
			this.LinkLabel1.Location = new System.Drawing.Point(97, 305);
			this.LinkLabel1.Name = "LinkLabel1";
			this.LinkLabel1.Size = new System.Drawing.Size(52, 13);
			this.LinkLabel1.TabIndex = 11;
			this.LinkLabel1.TabStop = true;
			this.LinkLabel1.Text = "Un-select";
			//
			//FormPages
			//
			this.AcceptButton = this.ButtonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(221, 372);
			this.Controls.Add(this.LinkLabel1);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.ButtonFirst);
			this.Controls.Add(this.ButtonLast);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.DialogListBox);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPages";
			this.ShowInTaskbar = false;
			this.Text = "Move page(s)";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void ButtonCancel_Click(System.Object sender, System.EventArgs e)
		{
			// Tag is how the caller tells Cancel apart from OK after the dialog closes.
			this.Tag = "Cancel";
			Close();
		}

		private void ButtonOK_Click(System.Object sender, System.EventArgs e)
		{
			// An index of -1 means nothing is selected, so the dialog stays open after the
			// warning.
			if (DialogListBox.SelectedIndex == -1)
			{
				MessageBox.Show("You must select a page number.", "Select page", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				this.Tag = "OK";
				Close();
			}
		}

		private void ButtonFirst_Click(System.Object sender, System.EventArgs e)
		{
			// Setting the index raises SelectedIndexChanged, which disables both jump buttons
			// before the form closes. On an empty list, index 0 is out of range and the setter
			// throws.
			DialogListBox.SelectedIndex = 0;
			// Pending window messages are processed here, such as the list repainting the new
			// selection, before Close runs.
			Application.DoEvents();
			this.Tag = "OK";
			Close();
		}

		private void ButtonLast_Click(System.Object sender, System.EventArgs e)
		{
			// With 12 items this selects index 11. On an empty list it computes -1, which clears
			// the selection and still reports "OK".
			DialogListBox.SelectedIndex = DialogListBox.Items.Count - 1;
			Application.DoEvents();
			this.Tag = "OK";
			Close();
		}

		private void DialogListBox_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// This runs for every index change, including those made in code by the first/last
			// handlers and by the Un-select link.
			ButtonFirst.Enabled = false;
			ButtonLast.Enabled = false;
		}

		private void LinkLabel1_LinkClicked(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Clearing the selection raises SelectedIndexChanged, which disables both buttons. The
			// two lines after it must therefore come last to leave the buttons enabled.
			DialogListBox.SelectedIndex = -1;
			ButtonFirst.Enabled = true;
			ButtonLast.Enabled = true;
		}

			private void FormPages_Load(object sender, EventArgs e)
		{
			// Gives OK the initial focus when the form is first shown.
			ButtonOK.Focus();
		}

	}

}
