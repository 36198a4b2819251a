using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// About box: the product name and version of the program.
	/// </summary>
	public class StreamToken : XtraForm
	{
		public StreamToken()
		{
			Text = "About " + Application.ProductName;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ClientSize = new Size(300, 90);
			SimpleButton ok = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(213, 56), Size = new Size(75, 23) };
			Controls.Add(new LabelControl { Text = Application.ProductName + " " + Application.ProductVersion, Location = new Point(12, 16) });
			Controls.Add(ok);
			AcceptButton = ok;
			CancelButton = ok;
		}
	}
}
