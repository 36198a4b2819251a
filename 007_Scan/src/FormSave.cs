/*
 * Shows a small fixed-size Save dialog with Overwrite, Append and Cancel buttons and one label.
 * The choice is reported through the form's Tag. The Load event clears Tag to an empty string, and
 * each button's click writes its word into Tag and then closes the form, so the result can be read
 * from Tag once the form has closed. The control properties attach the click handlers whenever
 * InitializeComponent assigns a control to them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Scan
{
    [DesignerGenerated()]
    public class FormSave : Form
    {

        #region global

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private IContainer components;
        [AccessedThroughProperty("Button1")]
        private Button _Button1;
        [AccessedThroughProperty("Button2")]
        private Button _Button2;
        [AccessedThroughProperty("Button3")]
        private Button _Button3;
        [AccessedThroughProperty("Label1")]
        private Label _Label1;

        //Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Button1 = new Button();
            Button2 = new Button();
            Button3 = new Button();
            Label1 = new Label();
            this.SuspendLayout();
            // 
            // Button1
            // 
            Button1.Location = new Point(30, 93);
            Button1.Name = "Button1";
            Button1.Size = new Size(80, 22);
            Button1.TabIndex = 0;
            Button1.TabStop = false;
            Button1.Text = "Overwrite";
            Button1.UseVisualStyleBackColor = true;
            // 
            // Button2
            // 
            Button2.Location = new Point(137, 93);
            Button2.Name = "Button2";
            Button2.Size = new Size(80, 22);
            Button2.TabIndex = 1;
            Button2.TabStop = false;
            Button2.Text = "Append";
            Button2.UseVisualStyleBackColor = true;
            // 
            // Button3
            // 
            Button3.Location = new Point(246, 93);
            Button3.Name = "Button3";
            Button3.Size = new Size(80, 22);
            Button3.TabIndex = 2;
            Button3.TabStop = false;
            Button3.Text = "Cancel";
            Button3.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Location = new Point(27, 18);
            Label1.Name = "Label1";
            Label1.Size = new Size(39, 13);
            Label1.TabIndex = 3;
            Label1.Text = "Label1";
            // 
            // FormSave
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(338, 125);
            this.Controls.Add(Label1);
            this.Controls.Add(Button3);
            this.Controls.Add(Button2);
            this.Controls.Add(Button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSave";
            this.ShowInTaskbar = false;
            this.Text = "Save";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        internal virtual Button Button1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Button1;
            }
            // Synchronized locks on the form instance, so two threads cannot swap the button at
            // the same moment.
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                // A fresh delegate can still unsubscribe the old button, because delegates compare
                // equal by target and method. The handler moves from the previous button to the
                // new one and is never attached twice.
                EventHandler eventHandler = new EventHandler(Button1_Click);
                if (_Button1 != null)
                {
                    _Button1.Click -= eventHandler;
                }
                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += eventHandler;
                }
            }
        }
        internal virtual Button Button2
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Button2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                EventHandler eventHandler = new EventHandler(Button2_Click);
                if (_Button2 != null)
                {
                    _Button2.Click -= eventHandler;
                }
                _Button2 = value;
                if (_Button2 != null)
                {
                    _Button2.Click += eventHandler;
                }
            }
        }
        internal virtual Button Button3
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Button3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                EventHandler eventHandler = new EventHandler(Button3_Click);
                if (_Button3 != null)
                {
                    _Button3.Click -= eventHandler;
                }
                _Button3 = value;
                if (_Button3 != null)
                {
                    _Button3.Click += eventHandler;
                }
            }
        }
        internal virtual Label Label1
        {
            [DebuggerNonUserCode()]
            get
            {
                return _Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode()]
            set
            {
                // No events are wired for the label, so the setter only stores the value.
                _Label1 = value;
            }
        }

        #endregion
        #region local

        /// <summary>
        /// Holds a weak reference to every FormSave that has been constructed. Because the
        /// references are weak, a closed form can still be collected.
        /// </summary>
        private static List<WeakReference> __ENCList = new List<WeakReference>();

        [DebuggerNonUserCode()]
        public FormSave()
        {
            // Load is subscribed before InitializeComponent. Assigning the buttons there goes
            // through the property setters, which attach the click handlers.
            Load += new EventHandler(FormSave_Load);
            __ENCAddToList(this);
            InitializeComponent();
        }

        [DebuggerNonUserCode()]
        private static void __ENCAddToList(object value)
        {
            lock (__ENCList)
            {
                // Compaction runs only when the list is full. For example, with Count equal to
                // Capacity at 4 and the entries alive, dead, alive, dead, the two live ones move
                // to slots 0 and 1. RemoveRange(2, 2) then drops the rest, Capacity shrinks to 2,
                // and Add grows the list again.
                if (__ENCList.Count == __ENCList.Capacity)
                {
                    int _ENCPos = 0;
                    int loopTo = __ENCList.Count - 1;
                    for (int _ENCIndex = 0; _ENCIndex <= loopTo; _ENCIndex++)
                    {
                        if (__ENCList[_ENCIndex].IsAlive)
                        {
                            if (_ENCIndex != _ENCPos)
                            {
                                __ENCList[_ENCPos] = __ENCList[_ENCIndex];
                            }
                            _ENCPos += 1;
                        }
                    }
                    __ENCList.RemoveRange(_ENCPos, __ENCList.Count - _ENCPos);
                    __ENCList.Capacity = __ENCList.Count;
                }
                __ENCList.Add(new WeakReference(RuntimeHelpers.GetObjectValue(value)));
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // Tag is set before Close so the choice is already in place when the form closes.
            Tag = "Overwrite";
            Close();
        }
        private void Button2_Click(object sender, EventArgs e)
        {
            Tag = "Append";
            Close();
        }
        private void Button3_Click(object sender, EventArgs e)
        {
            Tag = "Cancel";
            Close();
        }
        private void FormSave_Load(object sender, EventArgs e)
        {
            // Clearing Tag on Load means that closing the dialog without pressing a button, for
            // example through the title bar, leaves it empty. It also drops the choice from an
            // earlier showing.
            Tag = "";
        }

        #endregion

    }
}
