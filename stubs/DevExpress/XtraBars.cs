// Stand-in for DevExpress.XtraBars (+ .Docking, .Docking2010): bars become a MenuStrip / ToolStrips / a StatusStrip,
// dock panels are docked Panels, the tabbed document view is a TabControl.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone, Standard }
    public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarButtonStyle { Default, DropDown, Check, CheckDropDown }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2, Width = 4, KeyTip = 8 }
    public enum BarItemBorderStyle { Default, None, Single, Lowered, Raised }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class BarManagerCategory
    {
        public BarManagerCategory(string name, Guid guid) { Name = name; Guid = guid; }
        public string Name { get; }
        public Guid Guid { get; }
    }

    public class BarItemImageOptions { public int ImageIndex { get; set; } = -1; public Utils.Svg.SvgImage SvgImage { get; set; } public Image Image { get; set; } }
    public class BarItemAppearances { public AppearanceObject Normal { get; } = new AppearanceObject(); }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemLink { public BarItem Item { get; internal set; } }

    /// <summary>A command; each link of it is shown as a ToolStripItem.</summary>
    public class BarItem : Component
    {
        internal readonly List<ToolStripItem> Shown = new List<ToolStripItem>();
        string caption;
        bool enabled = true;
        BarItemVisibility visibility;
        public string Name { get; set; }
        public int Id { get; set; }
        public Guid CategoryGuid { get; set; }
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public BarItemAppearances ItemInMenuAppearance { get; } = new BarItemAppearances();
        public BarManager Manager { get; set; }
        public object Tag { get; set; }
        public string Caption { get { return caption; } set { caption = value; foreach (ToolStripItem i in Shown) i.Text = value; } }
        public bool Enabled { get { return enabled; } set { enabled = value; foreach (ToolStripItem i in Shown) i.Enabled = value; } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; foreach (ToolStripItem i in Shown) i.Visible = value != BarItemVisibility.Never; } }
        public event ItemClickEventHandler ItemClick;
        public void PerformClick() { OnClick(); }
        protected virtual void OnClick() { ItemClick?.Invoke(this, new ItemClickEventArgs(this, new BarItemLink { Item = this })); }
        internal virtual ToolStripItem Create(bool inMenu)
        {
            ToolStripItem t = inMenu ? new ToolStripMenuItem(caption) : new ToolStripButton(caption);
            ImageCollection images = (Manager?.Images as SharedImageCollection)?.ImageSource ?? Manager?.Images as ImageCollection;
            Image img = ImageOptions.Image ?? (images != null && ImageOptions.ImageIndex >= 0 && ImageOptions.ImageIndex < images.Images.Count ? images.Images[ImageOptions.ImageIndex] : null);
            t.Image = img;
            if (!inMenu && img != null && PaintStyle != BarItemPaintStyle.CaptionGlyph) t.DisplayStyle = ToolStripItemDisplayStyle.Image;
            t.ToolTipText = Hint ?? SuperTip?.ToString();
            t.Enabled = enabled;
            t.Visible = visibility != BarItemVisibility.Never;
            if (t is ToolStripMenuItem m && ItemShortcut != null) m.ShortcutKeys = ItemShortcut.Key;
            t.Click += (s, e) => OnClick();
            Shown.Add(t);
            return t;
        }
    }

    public class BarButtonItem : BarItem
    {
        bool down;
        public BarButtonStyle ButtonStyle { get; set; }
        public bool ActAsDropDown { get; set; }
        public PopupMenu DropDownControl { get; set; }
        public event ItemClickEventHandler DownChanged;
        public bool Down
        {
            get { return down; }
            set { if (down == value) return; down = value; foreach (ToolStripItem i in Shown) { if (i is ToolStripButton b) b.Checked = value; if (i is ToolStripMenuItem m) m.Checked = value; } DownChanged?.Invoke(this, new ItemClickEventArgs(this, null)); }
        }
        protected override void OnClick()
        {
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !Down;
            if (ActAsDropDown && DropDownControl != null) { DropDownControl.ShowPopup(Cursor.Position); return; }
            base.OnClick();
        }
    }

    public class BarCheckItem : BarItem
    {
        bool check;
        public event ItemClickEventHandler CheckedChanged;
        public bool Checked
        {
            get { return check; }
            set { if (check == value) return; check = value; foreach (ToolStripItem i in Shown) { if (i is ToolStripButton b) b.Checked = value; if (i is ToolStripMenuItem m) m.Checked = value; } CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); }
        }
        protected override void OnClick() { Checked = !Checked; base.OnClick(); }
    }

    public class BarStaticItem : BarItem
    {
        public XtraEditors.Controls.BorderStyles Border { get; set; }
        internal override ToolStripItem Create(bool inMenu) { ToolStripItem t = new ToolStripLabel(Caption); Shown.Add(t); return t; }
    }

    /// <summary>An editor in a bar: shown as a text box, or a drop-down list for a combo box.</summary>
    public class BarEditItem : BarItem
    {
        object value;
        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = 100;
        public event EventHandler EditValueChanged;
        public object EditValue
        {
            get { return value; }
            set { this.value = value; foreach (ToolStripItem i in Shown) if (i.Text != Convert.ToString(value)) i.Text = Convert.ToString(value); EditValueChanged?.Invoke(this, EventArgs.Empty); }
        }
        internal override ToolStripItem Create(bool inMenu)
        {
            ToolStripItem t;
            if (Edit is RepositoryItemComboBox combo)
            {
                ToolStripComboBox c = new ToolStripComboBox { DropDownStyle = combo.TextEditStyle == XtraEditors.Controls.TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList };
                foreach (object o in combo.Items) c.Items.Add(o);
                c.SelectedIndexChanged += (s, e) => { EditValue = c.SelectedItem; combo.RaiseSelectedIndexChanged(this); };
                t = c;
            }
            else
            {
                ToolStripTextBox b = new ToolStripTextBox { ReadOnly = Edit != null && Edit.ReadOnly };
                b.TextChanged += (s, e) => { if (Convert.ToString(value) != b.Text) EditValue = b.Text; };
                t = b;
            }
            t.Width = EditWidth;
            t.Text = Convert.ToString(value);
            Shown.Add(t);
            return t;
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool showCaption, int width) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
        internal void Fill(ToolStripItemCollection target, bool inMenu)
        {
            foreach (LinkPersistInfo l in this)
            {
                if (l.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(l.Item.Create(inMenu));
            }
        }
    }

    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public event EventHandler Popup;
        internal override ToolStripItem Create(bool inMenu)
        {
            ToolStripDropDownItem t = inMenu ? new ToolStripMenuItem(Caption) : new ToolStripDropDownButton(Caption);
            LinksPersistInfo.Fill(t.DropDownItems, true);
            t.DropDownOpening += (s, e) => Popup?.Invoke(this, EventArgs.Empty);
            Shown.Add(t);
            return t;
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; } public bool DisableClose { get; set; } public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } public bool MultiLine { get; set; } public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public Bar() { }
        public Bar(BarManager manager, string name) { BarName = name; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public bool Visible { get; set; } = true;
    }

    public class BarDockControl : Control
    {
        public BarManager Manager { get; set; }
        public BarDockControl() { Size = Size.Empty; }
    }
    public class StandaloneBarDockControl : BarDockControl { }

    public class BarAndDockingControllerBarProperties { public bool AllowLinkLighting { get; set; } }
    public class BarAndDockingController : Component
    {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { if (container != null) container.Add(this); }
        public string PaintStyleName { get; set; }
        public BarAndDockingControllerBarProperties PropertiesBar { get; } = new BarAndDockingControllerBarProperties();
    }

    /// <summary>Holds the bars of a form; on EndInit it puts them on the form (main menu, tool bars, status bar).</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { }
        public BarManager(IContainer container) { if (container != null) container.Add(this); }
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarManagerCategory> Categories { get; } = new List<BarManagerCategory>();
        public List<BarItem> Items { get; } = new List<BarItem>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public object Controller { get; set; }
        public Docking.DockManager DockManager { get; set; }
        public Font DockWindowTabFont { get; set; }
        public int MaxItemId { get; set; }
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool AllowShowToolbarsPopup { get; set; }
        public void BeginInit() { }
        public void EndInit()
        {
            if (Form == null) return;
            foreach (BarItem i in Items) i.Manager = this;
            foreach (Bar bar in Bars)
            {
                if (!bar.Visible) continue;
                ToolStrip strip = bar == MainMenu ? new MenuStrip() : bar == StatusBar ? new StatusStrip() : new ToolStrip();
                bar.LinksPersistInfo.Fill(strip.Items, bar == MainMenu);
                strip.Dock = bar == StatusBar || bar.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top;
                Form.Controls.Add(strip);
                if (bar == MainMenu && Form is Form f) f.MainMenuStrip = (MenuStrip)strip;
            }
        }
    }

    /// <summary>A context menu of bar items.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu() { }
        public PopupMenu(IContainer container) { if (container != null) container.Add(this); }
        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public void BeginInit() { }
        public void EndInit() { }
        public void ShowPopup(Point screenPoint)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            LinksPersistInfo.Fill(strip.Items, true);
            strip.Show(screenPoint);
        }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }
    public enum DockVisibility { Visible, Hidden, AutoHide }

    public class DockPanelEventArgs : EventArgs
    {
        public DockPanelEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }
    public delegate void DockPanelEventHandler(object sender, DockPanelEventArgs e);

    public class ControlContainer : Panel { }
    public class DockPanelOptions { public bool ShowMaximizeButton { get; set; } public bool ShowCloseButton { get; set; } = true; }
    public class DockPanelImageOptions { public int ImageIndex { get; set; } = -1; }

    /// <summary>A panel docked to a side of its form, with a caption and a close button.</summary>
    public class DockPanel : Panel
    {
        readonly Label caption = new Label { Dock = System.Windows.Forms.DockStyle.Top, Height = 20, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText, TextAlign = ContentAlignment.MiddleLeft };
        DockingStyle dock;
        public DockPanel()
        {
            Button close = new Button { Text = "x", Dock = System.Windows.Forms.DockStyle.Right, Width = 20, FlatStyle = FlatStyle.Flat };
            close.Click += (s, e) => Visibility = DockVisibility.Hidden;
            caption.Controls.Add(close);
            Controls.Add(caption);
        }
        public new DockingStyle Dock
        {
            get { return dock; }
            set { dock = value; base.Dock = value == DockingStyle.Left ? System.Windows.Forms.DockStyle.Left : value == DockingStyle.Right ? System.Windows.Forms.DockStyle.Right : value == DockingStyle.Top ? System.Windows.Forms.DockStyle.Top : value == DockingStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : value == DockingStyle.Fill ? System.Windows.Forms.DockStyle.Fill : System.Windows.Forms.DockStyle.None; }
        }
        public override string Text { get { return caption.Text; } set { caption.Text = value; } }
        public Guid ID { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public DockPanelImageOptions ImageOptions { get; } = new DockPanelImageOptions();
        public Size OriginalSize { get; set; }
        public DockingStyle SavedDock { get; set; }
        public int SavedIndex { get; set; }
        public bool FloatVertical { get; set; }
        public bool Tabbed { get; set; }
        public DockPanel ActiveChild { get; set; }
        public event DockPanelEventHandler ClosedPanel;
        public DockVisibility Visibility
        {
            get { return Visible ? DockVisibility.Visible : DockVisibility.Hidden; }
            set { bool was = Visible; Visible = value != DockVisibility.Hidden; if (was && !Visible) ClosedPanel?.Invoke(this, new DockPanelEventArgs(this)); }
        }
        public new void Show() { Visibility = DockVisibility.Visible; }
        public new void Hide() { Visibility = DockVisibility.Hidden; }
        protected override void OnControlAdded(ControlEventArgs e) { base.OnControlAdded(e); if (e.Control != caption) e.Control.BringToFront(); }
    }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager() { }
        public DockManager(IContainer container) { if (container != null) container.Add(this); }
        public ContainerControl Form { get; set; }
        public object Controller { get; set; }
        public object Images { get; set; }
        public object MenuManager { get; set; }
        public List<DockPanel> RootPanels { get; } = new List<DockPanel>();
        public List<DockPanel> HiddenPanels { get; } = new List<DockPanel>();
        public List<string> TopZIndexControls { get; } = new List<string>();
        public void BeginInit() { }
        public void EndInit() { foreach (DockPanel p in HiddenPanels) p.Visible = false; }
    }
}

namespace DevExpress.XtraBars.Docking2010
{
    using DevExpress.XtraBars.Docking2010.Views;

    /// <summary>Puts its view (the document tabs) into the MDI parent form.</summary>
    public class DocumentManager : Component, ISupportInitialize
    {
        public DocumentManager() { }
        public DocumentManager(IContainer container) { if (container != null) container.Add(this); }
        public Form MdiParent { get; set; }
        public BaseView View { get; set; }
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public object MenuManager { get; set; }
        public object Images { get; set; }
        public object BarAndDockingController { get; set; }
        public void BeginInit() { }
        public void EndInit()
        {
            if (MdiParent != null && View != null) { MdiParent.Controls.Add(View.Host); View.Host.BringToFront(); }
        }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseDocument
    {
        internal TabPage Page;
        public Control Control { get; internal set; }
        public string Caption { get { return Page.Text; } set { Page.Text = value; } }
        public int ImageIndex { get { return Page.ImageIndex; } set { Page.ImageIndex = value; } }
        public void Dispose() { Control?.Dispose(); }
    }

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(BaseDocument document) { Document = document; }
        public BaseDocument Document { get; }
    }
    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public class BaseView : Component, ISupportInitialize
    {
        internal readonly TabControl Host = new TabControl { Dock = DockStyle.Fill };
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    using DevExpress.XtraBars.Docking2010.Views;

    /// <summary>Documents as tabs of a TabControl; a middle click or double click on a tab closes it.</summary>
    public class TabbedView : BaseView
    {
        public TabbedView() { Host.MouseUp += OnMouse; Host.MouseDoubleClick += OnMouse; }
        public TabbedView(IContainer container) : this() { if (container != null) container.Add(this); }
        public List<BaseDocument> Documents { get; } = new List<BaseDocument>();
        public event DocumentEventHandler DocumentClosed;
        public BaseDocument ActiveDocument { get { return Documents.Find(d => d.Page == Host.SelectedTab); } }
        public BaseDocument AddDocument(Control control, string caption)
        {
            TabPage page = new TabPage(caption ?? control.Text);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            Host.TabPages.Add(page);
            BaseDocument d = new BaseDocument { Page = page, Control = control };
            Documents.Add(d);
            return d;
        }
        public void ActivateDocument(Control control) { BaseDocument d = Documents.Find(x => x.Control == control); if (d != null) Host.SelectedTab = d.Page; }
        public void RemoveDocument(Control control)
        {
            BaseDocument d = Documents.Find(x => x.Control == control);
            if (d == null) return;
            Documents.Remove(d);
            Host.TabPages.Remove(d.Page);
            DocumentClosed?.Invoke(this, new DocumentEventArgs(d));
        }
        void OnMouse(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Middle && e.Clicks < 2) return;
            for (int i = 0; i < Host.TabCount; i++)
                if (Host.GetTabRect(i).Contains(e.Location)) { BaseDocument d = Documents.Find(x => x.Page == Host.TabPages[i]); if (d != null) RemoveDocument(d.Control); return; }
        }
    }
}
