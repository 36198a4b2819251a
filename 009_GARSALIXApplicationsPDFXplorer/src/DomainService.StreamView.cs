using System;
using System.Text;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using DevExpress.XtraTreeList.Nodes;

namespace GARSALIX.Applications.PDFXplorer {
  public partial class DomainService {
    private ToolTip hoverHelp;

    /// <summary>
    /// Shows a stream object: its decoded data, one character a byte, in the chosen view (the
    /// text view with PDF syntax first).
    /// </summary>
    internal void BatchBuildToolbar(ViewEditor stream, TreeListNode node) {
      this.lastHandler = stream;
      StreamBuffer data = stream.Enable;
      this.windowAvailable = data == null ? null : new BitmapEventArgs(Encoding.Unicode.GetBytes(TreeNodeAttribute.ToggleDialog(data.DisconnectBitmap(), 0, (int)data.Length)));
      this.firstCategory = false;
      this.keywordsID = "pdf";
      if (this.firstPropStore.EditValue == null) {
        this.firstPropStore.EditValue = "Text";
      }
      else {
        this.UncheckTextFile(this, EventArgs.Empty);
      }
    }

    /// <summary>Takes edited text back into the buffer and marks the stream as changed.</summary>
    private void DisconnectBitmap() {
      if (this.versionMap.Visible && this.versionMap.Document.Modified) {
        this.windowAvailable = new BitmapEventArgs(Encoding.Unicode.GetBytes(this.versionMap.Text));
        this.versionMap.Document.Modified = false;
        this.firstCategory = true;
      }
    }

    /// <summary>Shows the help text of the word under the mouse, when there is one.</summary>
    private void SearchLine(object sender, EditorViewMouseEventArgs e) {
      string text = this.versionMap.Text;
      int start = Math.Min(Math.Max(e.Offset, 0), text.Length), end = start;
      while (start > 0 && !char.IsWhiteSpace(text[start - 1])) start--;
      while (end < text.Length && !char.IsWhiteSpace(text[end])) end++;
      string help = end > start ? this.SelectResource(text.Substring(start, end - start)) : null;
      if (this.hoverHelp == null) this.hoverHelp = new ToolTip();
      this.hoverHelp.SetToolTip(this.versionMap, help);
    }
  }
}
