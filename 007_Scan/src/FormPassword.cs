/*
 * Collects a password and reports the outcome through Tag, which holds "OK" for an accepted entry
 * and "" otherwise, while the form hides itself instead of closing. With the hide checkbox
 * checked, the password must be typed twice: the hidden TextBox2 keeps the first entry and okay()
 * compares the second against it. Unchecked, one non-empty entry is enough. The checkbox state is
 * read from the current user's registry on Load and written back on Closing only if it changed.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Scan
{
    public partial class FormPassword : System.Windows.Forms.Form
    {
        /// <summary>
        /// Checkbox state as read from the registry at Load, kept so Closing can tell whether the
        /// setting changed.
        /// </summary>
        private bool hidepassword;

        private void ButtonOK_Click(object sender, System.EventArgs e)
        {
            okay();
        }

        public void okay()
        {
            try
            {
                // Trimming can fire TextChanged, which revokes a state that was already accepted
                // at Load before any comparison below.
                TextBox1.Text = TextBox1.Text.Trim();

                if ((CheckBoxHidePassword.Checked))
                {
                    // Appending "" turns a null Text into "", so null and empty are treated alike
                    // here and in the other comparisons.
                    if ((TextBox1.Text + "" == ""))
                    {
                        Microsoft.VisualBasic.Interaction.Beep();
                        ErrorProvider1.SetError(TextBox1, "Incorrect Password");
                        return;
                    }

                    // An empty TextBox2 means this is the first of two entries. For example, "abc"
                    // is moved into TextBox2 and the user is asked again; a second "abc" then
                    // reaches the accepting branch.
                    if (TextBox2.Text + "" == "")
                    {
                        TextBox2.Text = TextBox1.Text;
                        TextBox1.Text = "";
                        TextBox1.Focus();
                        Label1.Text = "Enter Password Again";
                        Tag = "";
                    }
                    else if (TextBox1.Text + "" != TextBox2.Text + "")
                    {
                        Microsoft.VisualBasic.Interaction.Beep();
                        TextBox1.Text = "";
                        TextBox2.Text = "";
                        Label1.Text = "Enter Password";
                        Tag = "";
                        ErrorProvider1.SetError(Button1, "Incorrect Password");
                        TextBox1.Focus();
                    }
                    else
                    {
                        Tag = "OK";
                        this.Hide();
                    }
                }
                else if (TextBox1.Text + "" != "")
                {
                    Tag = "OK";
                    ErrorProvider1.SetError(Button1, "");
                    this.Hide();
                }
            }
            catch (Exception ex)
            {
                // The exception is recorded and cleared straight away, so it is swallowed and
                // okay() simply returns.
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void CheckBoxDirectMethod_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the TextBox1 assignment depends on the if; TextBox2 is emptied on every toggle.
            if ((CheckBoxHidePassword.Checked == false))
                TextBox1.Text = "";
            TextBox2.Text = "";
            if ((CheckBoxHidePassword.Checked))
                TextBox1.PasswordChar = '*';
            else
            { 
                // A PasswordChar of (char)0 shows the typed text as plain characters.
                TextBox1.PasswordChar = (char)0; 
            }
            TextBox1.Focus();
        }


        private void FormPassword_Load(object sender, System.EventArgs e)
        {
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Daldanor Inc\Daldanor Scan", true);
            // The value defaults to true when it is missing. ToBoolean converts the stored value
            // back to a bool.
            hidepassword = Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(key.GetValue("PasswordHide", true));
            // This fires CheckedChanged only when the value differs from the current state, which
            // starts unchecked. That handler empties TextBox2 and, when unchecked, TextBox1.
            CheckBoxHidePassword.Checked = hidepassword;
            key.Close();

            // Hiding keeps the instance and its controls, so an error icon left from an earlier
            // showing is removed here.
            ErrorProvider1.SetError(Button1, "");

            if ((CheckBoxHidePassword.Checked))
                TextBox1.PasswordChar = '*';
            else
            { 
                TextBox1.PasswordChar = (char)0; 
            }

            // When both boxes hold the same non-empty text, the dialog starts as accepted; any edit of
            // TextBox1 revokes that.
            if (TextBox1.Text + "" != "" && Microsoft.VisualBasic.Strings.StrComp(TextBox1.Text, TextBox2.Text, Microsoft.VisualBasic.CompareMethod.Binary) == 0)
            {
                Label1.Text = "Password";
                Tag = "OK";
            }
        }

        private void PictureBox1_Click(object sender, System.EventArgs e)
        {
            string TEXT = "By default, the entered password is hidden and you will be asked to enter the password twice, to ensure that the password is correct. ";
            TEXT = TEXT + "If you prefer to see the password as you enter it, and enter the password only once, un-check this checkbox.";
            System.Windows.Forms.MessageBox.Show(TEXT, "Password", MessageBoxButtons.OK);
        }

        private void ButtonCancel_Click(object sender, System.EventArgs e)
        {
            Tag = "";
            this.Hide();
        }

        private void FormPassword_Activated(object sender, System.EventArgs e)
        {
            TextBox1.Focus();
        }

        private void TextBox1_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Only an accepted state is revoked. Editing during normal entry leaves the stored
                // first entry alone.
                if ((Tag + "" == "OK"))
                {
                    Tag = "";
                    TextBox2.Text = "";
                    ErrorProvider1.SetError(Button1, "");
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            try
            {
                TextBox1.Text = "";
                TextBox2.Text = "";
                Tag = "";
                Label1.Text = "Enter Password";
                ErrorProvider1.SetError(Button1, "");
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void FormPassword_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Closing is not raised by Hide, so the setting is saved only when the form is
                // actually closed.
                if ((hidepassword != CheckBoxHidePassword.Checked))
                {
                    Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Daldanor Inc\Daldanor Scan", true);
                    key.SetValue("PasswordHide", CheckBoxHidePassword.Checked);
                    key.Close();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        private void TextBox1_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Key value 27 is Escape, which cancels like the Cancel button.
            if (e.KeyValue == 27)
            {
                Tag = "";
                this.Hide();
                // Handled stops the text box from processing the Escape key any further.
                e.Handled = true;
            }
        }

        public FormPassword()
        {
            Load += new System.EventHandler(FormPassword_Load);
            Activated += new System.EventHandler(FormPassword_Activated);
            Closing += new System.ComponentModel.CancelEventHandler(FormPassword_Closing);
            InitializeComponent();
        }
    }
}
