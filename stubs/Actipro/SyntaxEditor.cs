// Stand-in for ActiproSoftware.SyntaxEditor (only what 009 uses): the editor is a RichTextBox showing its Document's text;
// languages loaded from XML are kept, but text is not coloured or outlined (no lexer here).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ActiproSoftware.SyntaxEditor
{
    public enum OutliningMode { None, Automatic, Manual, Box }
    public enum OutliningNodeAction { None, Start, End }

    public class OutliningSettings { public OutliningMode Mode { get; set; } }

    public interface IToken { string Key { get; } int StartOffset { get; } int Length { get; } }

    public class TokenCollection : List<IToken>
    {
        /// <summary>Index of the token that holds an offset, -1 if none.</summary>
        public int IndexOf(int offset) { return FindIndex(t => offset >= t.StartOffset && offset < t.StartOffset + t.Length); }
    }

    public class TextRange
    {
        public TextRange(int startOffset, int endOffset) { StartOffset = startOffset; EndOffset = endOffset; }
        public int StartOffset { get; }
        public int EndOffset { get; }
    }

    /// <summary>The text of an editor, with a modified flag.</summary>
    public class Document
    {
        string text = "";
        internal SyntaxEditor Owner;
        public OutliningSettings Outlining { get; } = new OutliningSettings();
        public TokenCollection Tokens { get; } = new TokenCollection();
        public SyntaxLanguage Language { get; set; }
        public bool Modified { get; set; }
        public bool ReadOnly { get; set; }
        public string Text
        {
            get { return Owner != null ? Owner.Text : text; }
            set { text = value ?? ""; if (Owner != null) Owner.Text = text; Modified = true; }
        }
        internal string StoredText { get { return text; } }
        public string GetTokenText(IToken token) { return Text.Substring(token.StartOffset, token.Length); }
        /// <summary>Reads a language definition; only its presence is kept.</summary>
        public void LoadLanguageFromXml(Stream stream, int encryptionKey)
        {
            if (stream != null) Language = new Addons.Dynamic.DynamicSyntaxLanguage();
        }
    }

    public class SyntaxLanguage
    {
        public SyntaxLanguage() { }
        public SyntaxLanguage(string key, bool secure) { Key = key; }
        public string Key { get; }
        public virtual bool FormattingSupported { get { return false; } }
        public virtual void FormatTextRange(Document document, TextRange textRange) { }
    }

    public class TokenStream
    {
        readonly IList<IToken> tokens;
        int position;
        public TokenStream(Document document, IList<IToken> tokens) { Document = document; this.tokens = tokens; }
        public Document Document { get; }
        public IToken Peek() { return position < tokens.Count ? tokens[position] : null; }
        public IToken Read() { return position < tokens.Count ? tokens[position++] : null; }
    }

    public class OutliningNode
    {
        public Document Document { get; set; }
        public int StartOffset { get; set; }
        public string CollapsedText { get; set; }
    }

    public class EditorViewMouseEventArgs : MouseEventArgs
    {
        public EditorViewMouseEventArgs(MouseEventArgs e, int offset) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { Offset = offset; }
        public int Offset { get; }
        public SyntaxEditor View { get; internal set; }
    }
    public delegate void EditorViewMouseEventHandler(object sender, EditorViewMouseEventArgs e);

    /// <summary>The editor control.</summary>
    public class SyntaxEditor : RichTextBox
    {
        Document document;
        public SyntaxEditor() { Font = new Font(FontFamily.GenericMonospace, 9f); WordWrap = false; Document = new Document(); }
        public Document Document
        {
            get { return document; }
            set { if (document != null) document.Owner = null; document = value ?? new Document(); string t = document.StoredText; document.Owner = this; base.Text = t; }
        }
        public bool LineNumberMarginVisible { get; set; }
        public event EditorViewMouseEventHandler ViewMouseHover;
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (document != null) document.Modified = true; }
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            Point p = PointToClient(Cursor.Position);
            ViewMouseHover?.Invoke(this, new EditorViewMouseEventArgs(new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0), GetCharIndexFromPosition(p)) { View = this });
        }
    }
}

namespace ActiproSoftware.SyntaxEditor.Addons.Dynamic
{
    public class DynamicSyntaxLanguage : SyntaxLanguage
    {
        public DynamicSyntaxLanguage() { }
        public DynamicSyntaxLanguage(string key, bool secure) : base(key, secure) { }
    }

    public class DynamicOutliningSyntaxLanguage : DynamicSyntaxLanguage
    {
        public DynamicOutliningSyntaxLanguage() { }
        public DynamicOutliningSyntaxLanguage(string key, bool secure) : base(key, secure) { }
        public virtual void GetTokenOutliningAction(TokenStream tokenStream, ref string outliningKey, ref OutliningNodeAction tokenAction) { }
        public virtual void SetOutliningNodeCollapsedText(OutliningNode node) { }
    }
}
