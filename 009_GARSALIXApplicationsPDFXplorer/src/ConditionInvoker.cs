using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Asks for the password of an encrypted document; BuildFile holds what was typed.
	/// </summary>
	public class ConditionInvoker : XtraForm
	{
		private readonly TextEdit passwordEdit = new TextEdit { Location = new Point(12, 32), Size = new Size(300, 20), UseSystemPasswordChar = true };

		public ConditionInvoker()
		{
			Text = "Password";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(324, 96);
			SimpleButton ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(156, 62), Size = new Size(75, 23) };
			SimpleButton cancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(237, 62), Size = new Size(75, 23) };
			Controls.Add(new LabelControl { Text = "The document is protected. Enter its password:", Location = new Point(12, 12) });
			Controls.Add(passwordEdit);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
		}

		/// <summary>The password typed.</summary>
		public string BuildFile
		{
			get { return passwordEdit.Text; }
		}
	}
}
