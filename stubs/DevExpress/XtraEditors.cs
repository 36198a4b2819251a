// Stand-in for DevExpress.XtraEditors (+ .Controls, .Repository, .Mask): editors as thin subclasses of the WinForms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public FormIconOptions IconOptions { get; }
        public XtraForm() { IconOptions = new FormIconOptions(this); }
    }

    public class FormIconOptions : ImageOptions
    {
        readonly Form form;
        internal FormIconOptions(Form form) { this.form = form; }
        public Icon Icon { get { return form.Icon; } set { if (value != null) form.Icon = value; } }
    }
    public class XtraUserControl : UserControl
    {
        /// <summary>Skin settings; kept, not drawn.</summary>
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
    }

    public class StyleController : Component, ISupportInitialize
    {
        public StyleController() { }
        public StyleController(IContainer container) { if (container != null) container.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LabelControl : Label { public LabelControl() { AutoSize = true; } }
    public class BaseButton : Button { }
    public class SimpleButton : BaseButton { }
    /// <summary>A button with a drop-down part: a click on its right edge shows DropDownControl, elsewhere it clicks.</summary>
    public class DropDownButton : SimpleButton
    {
        const int ArrowWidth = 16;
        int lastX;
        public DevExpress.XtraBars.PopupMenu DropDownControl { get; set; }
        protected override void OnMouseDown(MouseEventArgs e) { lastX = e.X; base.OnMouseDown(e); }
        protected override void OnClick(EventArgs e)
        {
            if (DropDownControl != null && lastX >= Width - ArrowWidth) { lastX = 0; DropDownControl.ShowPopup(PointToScreen(new Point(0, Height))); return; }
            base.OnClick(e);
        }
    }
    public class PanelControl : Panel { }
    public class HScrollBar : System.Windows.Forms.HScrollBar { }
    public class VScrollBar : System.Windows.Forms.VScrollBar { }

    /// <summary>A one-line text editor; EditValue is its text.</summary>
    public class TextEdit : TextBox
    {
        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();
        public object MenuManager { get; set; }
        public virtual object EditValue { get { return Text; } set { Text = value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture); } }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Multiline = true; }
        public new RepositoryItemMemoEdit Properties { get; } = new RepositoryItemMemoEdit();
        protected override void OnCreateControl() { ScrollBars = Properties.ScrollBars; if (Properties.Appearance.Font != null) Font = Properties.Appearance.Font; base.OnCreateControl(); }
    }

    public class CheckEdit : CheckBox
    {
        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();
        public object MenuManager { get; set; }
        public bool ReadOnly { get { return !AutoCheck; } set { AutoCheck = !value; } }
        public object EditValue { get { return Checked; } set { Checked = value is bool b ? b : Convert.ToBoolean(value); } }
        protected override void OnCreateControl() { if (Properties.Caption != null) Text = Properties.Caption; base.OnCreateControl(); }
    }

    /// <summary>A drop-down list of ImageComboBoxItems.</summary>
    public class ImageComboBoxEdit : ComboBox
    {
        public ImageComboBoxEdit() { DropDownStyle = ComboBoxStyle.DropDownList; Properties.Items.Owner = this; }
        public RepositoryItemImageComboBox Properties { get; } = new RepositoryItemImageComboBox();
        public object EditValue { get { return (SelectedItem as ImageComboBoxItem)?.Value; } set { foreach (ImageComboBoxItem i in Items) if (Equals(i.Value, value)) SelectedItem = i; } }
    }

    /// <summary>A picture box whose EditValue is the image.</summary>
    public class PictureEdit : PictureBox
    {
        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();
        public object MenuManager { get; set; }
        public object EditValue { get { return Image; } set { Image = value as Image; } }
        protected override void OnCreateControl() { SizeMode = Properties.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : Properties.SizeMode == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.Normal; base.OnCreateControl(); }
    }

    /// <summary>A group of radio buttons, one per item; EditValue is the chosen item's value.</summary>
    public class RadioGroup : FlowLayoutPanel
    {
        public RadioGroup() { FlowDirection = FlowDirection.TopDown; }
        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();
        public event EventHandler SelectedIndexChanged;
        public event EventHandler EditValueChanged;
        public int SelectedIndex
        {
            get { for (int i = 0; i < Controls.Count; i++) if (((RadioButton)Controls[i]).Checked) return i; return -1; }
            set { Build(); if (value >= 0 && value < Controls.Count) ((RadioButton)Controls[value]).Checked = true; }
        }
        public object EditValue
        {
            get { int i = SelectedIndex; return i < 0 ? null : Properties.Items[i].Value; }
            set { for (int i = 0; i < Properties.Items.Count; i++) if (Equals(Properties.Items[i].Value, value)) SelectedIndex = i; }
        }
        void Build()
        {
            if (Controls.Count == Properties.Items.Count) return;
            Controls.Clear();
            if (Properties.Appearance.Options.UseBackColor) BackColor = Properties.Appearance.BackColor;
            foreach (RadioGroupItem item in Properties.Items)
            {
                RadioButton b = new RadioButton { Text = item.Description, AutoSize = true };
                b.CheckedChanged += (s, e) => { if (b.Checked) { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); EditValueChanged?.Invoke(this, EventArgs.Empty); } };
                Controls.Add(b);
            }
        }
        protected override void OnCreateControl() { Build(); base.OnCreateControl(); }
    }

    public enum SplitFixedPanel { None, Panel1, Panel2 }
    /// <summary>One side of a SplitContainerControl: the WinForms panel, initialisable as a designer component.</summary>
    public class SplitGroupPanel : System.ComponentModel.ISupportInitialize
    {
        readonly SplitterPanel panel;
        internal SplitGroupPanel(SplitterPanel panel) { this.panel = panel; }
        public Control.ControlCollection Controls { get { return panel.Controls; } }
        public string Text { get { return panel.Text; } set { panel.Text = value; } }
        public void SuspendLayout() { panel.SuspendLayout(); }
        public void ResumeLayout() { panel.ResumeLayout(); }
        public void ResumeLayout(bool performLayout) { panel.ResumeLayout(performLayout); }
        public void PerformLayout() { panel.PerformLayout(); }
        public void BeginInit() { }
        public void EndInit() { }
    }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    /// <summary>Two panels side by side (Horizontal) or one above the other.</summary>
    public class SplitContainerControl : SplitContainer
    {
        public SplitContainerControl() { Panel1 = new SplitGroupPanel(base.Panel1); Panel2 = new SplitGroupPanel(base.Panel2); }
        public new SplitGroupPanel Panel1 { get; }
        public new SplitGroupPanel Panel2 { get; }
        public bool Horizontal { get { return Orientation == Orientation.Vertical; } set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; } }
        public int SplitterPosition { get { return SplitterDistance; } set { if (value > 0) SplitterDistance = value; } }
        public new SplitFixedPanel FixedPanel { get { return (SplitFixedPanel)base.FixedPanel; } set { base.FixedPanel = (System.Windows.Forms.FixedPanel)value; } }
        public SplitPanelVisibility PanelVisibility
        {
            get { return Panel1Collapsed ? SplitPanelVisibility.Panel2 : Panel2Collapsed ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Both; }
            set { Panel1Collapsed = value == SplitPanelVisibility.Panel2; Panel2Collapsed = value == SplitPanelVisibility.Panel1; }
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx, Simple }
    /// <summary>Mask settings by name; kept, not enforced.</summary>
    public class MaskSettings
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public void Set(string name, object value) { values[name] = value; }
        public object Get(string name) { object v; return values.TryGetValue(name, out v) ? v : null; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo, Ellipsis, Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Delete, Search, Clear, DropDown }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum PictureSizeMode { Clip, Stretch, Zoom, Squeeze, StretchHorizontal, StretchVertical }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }
    public class EditorButtonCollection : List<EditorButton> { }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
        public override string ToString() { return Description; }
    }
    public class RadioGroupItemCollection : List<RadioGroupItem> { }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description; }
    }

    /// <summary>Items of an ImageComboBoxEdit, shown in its list.</summary>
    public class ImageComboBoxItemCollection : List<ImageComboBoxItem>
    {
        internal ComboBox Owner;
        public new int Add(ImageComboBoxItem item) { base.Add(item); Owner?.Items.Add(item); return Count - 1; }
        public int Add(string description, object value, int imageIndex) { return Add(new ImageComboBoxItem(description, value, imageIndex)); }
        public new void AddRange(IEnumerable<ImageComboBoxItem> items) { foreach (ImageComboBoxItem i in items) Add(i); }
    }

    public class ComboBoxItemCollection : List<object> { }

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; also the in-place editor of a tree cell.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get; set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public string NullText { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
        public event EventHandler EditValueChanged;
        public event EventHandler SelectedIndexChanged;
        protected internal void RaiseSelectedIndexChanged(object sender) { SelectedIndexChanged?.Invoke(sender, EventArgs.Empty); EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        /// <summary>Turns the text typed in a cell into this editor's value.</summary>
        public virtual object ParseEditValue(string text) { return text; }
    }
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public Mask.MaskSettings MaskSettings { get; } = new Mask.MaskSettings();
        public bool UseMaskAsDisplayFormat { get; set; }
    }
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { public ScrollBars ScrollBars { get; set; } }
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
    }
    public class RepositoryItemComboBox : RepositoryItemButtonEdit { public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection(); }
    public class RepositoryItemImageComboBox : RepositoryItemButtonEdit
    {
        public ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
    }
    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit { }
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit { public event OpenLinkEventHandler OpenLink; }
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public override object ParseEditValue(string text) { return decimal.Parse(text, System.Globalization.CultureInfo.InvariantCulture); }
    }
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public override object ParseEditValue(string text) { return Equals(text, Convert.ToString(ValueChecked)) || text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase) ? ValueChecked : ValueUnchecked; }
    }
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public bool ShowMenu { get; set; }
        public bool ShowScrollBars { get; set; }
        public PictureSizeMode SizeMode { get; set; }
    }
    public class RepositoryItemRadioGroup : RepositoryItem { public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection(); }
    public class RepositoryItemCollection : List<RepositoryItem> { }
}
