using System;
using System.Text;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using DevExpress.XtraTreeList.Nodes;

namespace GARSALIX.Applications.PDFXplorer
{
  /// <summary>
  /// The members of the content view that its callers (StreamEventArgs, the view switch, the save
  /// and refresh buttons, the text view's mouse hover) use and the file does not hold. Written
  /// from those callers, in the form of DomainService's.
  /// </summary>
  public partial class OptionsSite
  {
    private ToolTip hoverHelp;

    /// <summary>
    /// Shows a stream object: its decoded data in the chosen view (the text view first).
    /// </summary>
    internal void EnableCommand(ViewEditor stream, TreeListNode node)
    {
      this.documentCache = stream;
      BitmapResolver data = stream.Enable;
      this.contentStream = new DiskContext();
      this.contentStream.ToggleMenu(data);
      this.contentStream.Position = 0L;
      this.validationFlag = false;
      if (this.typeName.EditValue == null)
        this.typeName.EditValue = "Text";
      else
        this.CheckMenuItem(this, EventArgs.Empty);
    }

    /// <summary>
    /// Takes edited text back into the content buffer, with the code page it was read with, and
    /// marks the content as changed.
    /// </summary>
    private void IncreaseStub()
    {
      if (!this.optionsSite.Visible || !this.optionsSite.Document.Modified)
        return;
      byte[] bytes = Encoding.GetEncoding(FileStream.ProcessOutline(2438340)).GetBytes(this.optionsSite.Text);
      this.contentStream = new DiskContext();
      this.contentStream.Write(bytes, 0, bytes.Length);
      this.contentStream.Position = 0L;
      this.optionsSite.Document.Modified = false;
      this.validationFlag = true;
    }

    /// <summary>Shows the help text of the word under the mouse, when there is one.</summary>
    private void AttachWindow(object sender, EditorViewMouseEventArgs e)
    {
      string text = this.optionsSite.Text;
      int start = Math.Min(Math.Max(e.Offset, 0), text.Length), end = start;
      while (start > 0 && !char.IsWhiteSpace(text[start - 1])) start--;
      while (end < text.Length && !char.IsWhiteSpace(text[end])) end++;
      string help = end > start ? this.ReplaceWindow(text.Substring(start, end - start)) : null;
      if (this.hoverHelp == null) this.hoverHelp = new ToolTip();
      this.hoverHelp.SetToolTip(this.optionsSite, help);
    }
  }
}
