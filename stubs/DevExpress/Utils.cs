// Stand-in for DevExpress.Utils, LookAndFeel, Skins, XtraSplashScreen and Data.Mask (only what 009 uses), on plain WinForms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ImageOptions { public Image Image { get; set; } }
    public enum DefaultBoolean { True, False, Default }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum HorzAlignment { Default, Near, Center, Far }

    public class AppearanceOptions { public bool UseFont { get; set; } public bool UseBackColor { get; set; } public bool UseForeColor { get; set; } public bool UseTextOptions { get; set; } }
    public class TextOptions { public WordWrap WordWrap { get; set; } public HorzAlignment HAlignment { get; set; } }

    /// <summary>Colours and font of a part of a control.</summary>
    public class AppearanceObject
    {
        public Font Font { get; set; }
        public Color BackColor { get; set; } = SystemColors.Window;
        public Color ForeColor { get; set; } = SystemColors.WindowText;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Brush GetBackBrush(Drawing.GraphicsCache cache) { return new SolidBrush(BackColor); }
        public Brush GetForeBrush(Drawing.GraphicsCache cache) { return new SolidBrush(ForeColor); }
        public StringFormat GetStringFormat() { return new StringFormat { Alignment = TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near, LineAlignment = StringAlignment.Center, FormatFlags = TextOptions.WordWrap == WordWrap.Wrap ? 0 : StringFormatFlags.NoWrap }; }
    }

    public class ImageCollectionStreamer { }

    /// <summary>A list of images with key names.</summary>
    public class ImageCollectionImages : List<Image>
    {
        readonly Dictionary<int, string> keys = new Dictionary<int, string>();
        public void SetKeyName(int index, string name) { keys[index] = name; }
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { if (container != null) container.Add(this); }
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();
        public ImageCollectionStreamer ImageStream { get; set; }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>The images as a WinForms image list.</summary>
        public ImageList ToImageList()
        {
            ImageList list = new ImageList { ImageSize = ImageSize, ColorDepth = ColorDepth.Depth32Bit };
            foreach (Image i in Images) if (i != null) list.Images.Add(i);
            return list;
        }
    }

    public class SharedImageCollection : Component, ISupportInitialize
    {
        public SharedImageCollection() { }
        public SharedImageCollection(IContainer container) { if (container != null) container.Add(this); }
        public ImageCollection ImageSource { get; } = new ImageCollection();
        public Control ParentControl { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SvgImageCollection : Component, ISupportInitialize
    {
        public SvgImageCollection() { }
        public SvgImageCollection(IContainer container) { if (container != null) container.Add(this); }
        public List<Svg.SvgImage> Images { get; } = new List<Svg.SvgImage>();
        public void Add(string name, Svg.SvgImage image) { Images.Add(image); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BaseToolTipItem { }
    public class ToolTipItem : BaseToolTipItem { public string Text { get; set; } public int LeftIndent { get; set; } }
    public class ToolTipTitleItem : ToolTipItem { }
    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();
        /// <summary>The texts of its items, one a line.</summary>
        public override string ToString()
        {
            List<string> lines = new List<string>();
            foreach (BaseToolTipItem i in Items) if (i is ToolTipItem t && t.Text != null) lines.Add(t.Text);
            return string.Join(Environment.NewLine, lines);
        }
    }

    /// <summary>Shows a hint near the mouse pointer.</summary>
    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { if (container != null) container.Add(this); }
        public void ShowHint(string text)
        {
            Form f = Form.ActiveForm;
            if (f != null) tip.Show(text, f, f.PointToClient(Cursor.Position + new Size(12, 16)));
        }
        public void HideHint() { Form f = Form.ActiveForm; if (f != null) tip.Hide(f); }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Drawing surface of a custom-draw event.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(System.Drawing.Graphics graphics) { Graphics = graphics; }
        public System.Drawing.Graphics Graphics { get; }
        public void FillRectangle(Brush brush, Rectangle r) { Graphics.FillRectangle(brush, r); }
        public void DrawImage(Image image, Rectangle r) { Graphics.DrawImage(image, r); }
        public void DrawImage(Image image, Point p) { Graphics.DrawImage(image, p); }
        public void DrawImage(Image image, int x, int y) { Graphics.DrawImage(image, x, y); }
        public void DrawString(string s, Font font, Brush brush, Rectangle r, StringFormat format) { Graphics.DrawString(s, font, brush, r, format); }
        public void DrawString(string s, Font font, Brush brush, RectangleF r, StringFormat format) { Graphics.DrawString(s, font, brush, r, format); }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>An SVG image; kept as its source stream, drawn by nobody here.</summary>
    public class SvgImage
    {
        public SvgImage() { }
        public SvgImage(System.IO.Stream stream) { }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>A context menu item; shown as a ToolStripMenuItem.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) { Caption = caption; Click += click; }
        public string Caption { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public Image Image { get { return ImageOptions.Image; } set { ImageOptions.Image = value; } }
        public DXMenuItemImageOptions ImageOptions { get; } = new DXMenuItemImageOptions();
        public event EventHandler Click;
        internal virtual ToolStripItem ToToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible };
            item.Click += (s, e) => Click?.Invoke(this, EventArgs.Empty);
            return item;
        }
    }

    public class DXMenuItemImageOptions { public Image Image { get; set; } public Svg.SvgImage SvgImage { get; set; } }

    public class DXMenuItemCollection : List<DXMenuItem> { }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
        internal override ToolStripItem ToToolStripItem()
        {
            ToolStripMenuItem item = new ToolStripMenuItem(Caption, Image) { Enabled = Enabled, Visible = Visible };
            DXPopupMenu.Fill(item.DropDownItems, Items);
            return item;
        }
    }

    public class DXPopupMenu : DXSubMenuItem
    {
        internal static void Fill(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem i in items)
            {
                if (i.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(i.ToToolStripItem());
            }
        }
        /// <summary>Shows the items as a context menu at a point of a control.</summary>
        public void ShowPopup(Control control, Point location)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            Fill(strip.Items, Items);
            if (strip.Items.Count > 0) strip.Show(control, location);
        }
    }
}

namespace DevExpress.LookAndFeel
{
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { if (container != null) container.Add(this); }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
    public class UserLookAndFeel { public string SkinName { get; set; } public bool UseDefaultLookAndFeel { get; set; } = true; public static UserLookAndFeel Default { get; } = new UserLookAndFeel(); public void SetSkinStyle(string skin) { SkinName = skin; } }
}

namespace DevExpress.Skins
{
    /// <summary>Skins are not drawn here: the forms keep the system look.</summary>
    public static class SkinManager
    {
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    using DevExpress.XtraWaitForm;

    /// <summary>Shows a wait form (a small top-most window with a text) over its parent form.</summary>
    public class SplashScreenManager : Component
    {
        readonly Form parent;
        readonly Type waitFormType;
        Form shown;
        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut) { parent = parentForm; this.waitFormType = waitFormType; }
        public int ClosingDelay { get; set; }
        public void ShowWaitForm()
        {
            if (shown != null) return;
            shown = (waitFormType != null && typeof(Form).IsAssignableFrom(waitFormType) ? (Form)Activator.CreateInstance(waitFormType) : new WaitForm());
            shown.StartPosition = FormStartPosition.CenterParent;
            shown.TopMost = true;
            shown.Show(parent);
            shown.Update();
        }
        public void SetWaitFormDescription(string text)
        {
            if (shown is WaitForm w) w.SetDescription(text); else if (shown != null) shown.Text = text;
            shown?.Update();
        }
        public void CloseWaitForm() { shown?.Close(); shown = null; }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A small window with a caption and a description.</summary>
    public class WaitForm : Form
    {
        readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        public WaitForm() { FormBorderStyle = FormBorderStyle.FixedToolWindow; Size = new Size(260, 80); ShowInTaskbar = false; Controls.Add(label); }
        public virtual void SetCaption(string caption) { Text = caption; }
        public virtual void SetDescription(string description) { label.Text = description; }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}

namespace DevExpress.Data.Mask
{
    public enum MaskType { None, Numeric, RegEx, Simple }
    public class NumericMaskManager { }
}
