/*
 * A toolbar user control that shows the bytes held in windowAvailable in one of three views: the
 * SyntaxEditor versionMap as Unicode text, the RichTextView rootVariable, or the PictureEdit
 * nodeInitialized for a font rendered to a bitmap. Changing the format combo (firstPropStore) runs
 * UncheckTextFile, which shows one view and hides the others. "Save Changes" runs CheckDialog,
 * which writes the buffer back into lastHandler, but only while firstCategory is set. The other
 * save button exports either the shown bitmap or the raw buffer to a file. SelectResource and
 * GenerateRegistry turn a keyword into a resource key and return XSLT-transformed resource text.
 */
using ActiproSoftware.SyntaxEditor;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;

namespace GARSALIX.Applications.PDFXplorer {
  public partial class DomainService : XtraUserControl {
    /// <summary>Initializes a new instance of the <see cref="DomainService" /> class.</summary>
    public DomainService() {
      this.InitializeComponent();
      this.BuildDevice();
    }

    /// <summary>
    /// Wraps firstCategory, the flag CheckDialog needs to be true before it writes the buffer into
    /// lastHandler.
    /// </summary>
    internal bool SortEmulator {
      get { return this.firstCategory; }
      set { this.firstCategory = value; }
    }

    internal ViewEditor PublishReference {
      get { return this.lastHandler; }
    }

    private void BuildDevice() {
    }

    /// <summary>
    /// Returns null when extraction writes nothing, so callers can show a fallback message instead.
    /// </summary>
    private Bitmap IncreaseForm(ViewEditor keywordsID) {
      MemoryStream a;
      DriveLayout b;
      VectorList c;
      var e = default(Bitmap);
      a = new MemoryStream();
      // Rewinds the editor's stream so extraction reads it from the start.
      keywordsID.UnregisterActivator.Position = 0;
      b = WindowLoader.ExtractControl(keywordsID, true, true, true, null);
      c = b.BuildDevice;
      // The uint cast maps negative values to large numbers, so only 0 and 1 pass: -1 becomes
      // 4294967295 and skips writing.
      if ((uint)c <= 1) {
        b.DisableAddin(a, default(AspectResolver));
      }

      e = null;
      if (a.Length > 0) {
        // Writing leaves the position at the end, and Bitmap would read nothing from there.
        a.Position = 0;
        // The MemoryStream stays open, because a Bitmap built from a stream needs it for its whole
        // lifetime.
        e = new Bitmap(a);
      }

      return e;
    }

    private void NavigateAssembly(object keywordsID, EventArgs windowAvailable) { }

    /// <summary>
    /// The three branches are independent string tests; any other value leaves the view visibility
    /// unchanged.
    /// </summary>
    private void UncheckTextFile(object keywordsID, EventArgs windowAvailable) {
      string a;
      Stream b, e, m, x;
      a = (string)this.firstPropStore.EditValue;
      this.DisconnectBitmap();
      if (a == "RTF") {
        this.nodeInitialized.Visible = false;
        if (this.nodeInitialized.EditValue != null) {
          var y = this.nodeInitialized.EditValue as Bitmap;
          // EditValue is cleared before Dispose so the PictureEdit never paints a disposed image.
          this.nodeInitialized.EditValue = null;
          y.Dispose();
        }

        this.versionMap.Visible = false;
        this.versionMap.Text = "";
        this.rootVariable.Visible = true;
        this.rootVariable.PublishResource = new BookmarkInvoker(this.windowAvailable);
      }

      if (a == "Text") {
        this.nodeInitialized.Visible = false;
        if (this.nodeInitialized.EditValue != null) {
          var @as = this.nodeInitialized.EditValue as Bitmap;
          this.nodeInitialized.EditValue = null;
          @as.Dispose();
        }

        this.rootVariable.Visible = false;
        this.rootVariable.PublishResource = null;
        // A keyword matching no case, null included, keeps whichever language was loaded before.
        switch (this.keywordsID) {
          case "pdf":
            b = Assembly.GetExecutingAssembly().GetManifestResourceStream("GARSALIX.Application.PDFReader.pdf.synlang");
            this.versionMap.Document.LoadLanguageFromXml(b, 0);
            b.Close();
            break;
          case "csharp":
            e = Assembly.GetExecutingAssembly().GetManifestResourceStream("GARSALIX.Application.PDFReader.csharp.synlang");
            this.versionMap.Document.LoadLanguageFromXml(e, 0);
            e.Close();
            break;
          case "javascript":
            m = Assembly.GetExecutingAssembly().GetManifestResourceStream("GARSALIX.Application.PDFReader.Javascript.synlang");
            this.versionMap.Document.LoadLanguageFromXml(m, 0);
            m.Close();
            break;
          case "vb":
            x = Assembly.GetExecutingAssembly().GetManifestResourceStream("GARSALIX.Application.PDFReader.VB.synlang");
            this.versionMap.Document.LoadLanguageFromXml(x, 0);
            x.Close();
            break;
        }

        // The "unicode" encoding is UTF-16 little-endian, so the bytes 48 00 69 00 show as "Hi".
        // Modified is then reset so loaded text is not counted as a user edit.
        this.versionMap.Text = Encoding.GetEncoding("unicode").GetString(this.windowAvailable.DisconnectBitmap());
        this.versionMap.Document.Modified = false;
        this.versionMap.Visible = true;
      }

      // Font view: rendering goes through IncreaseForm, and a null result switches the placeholder
      // to an error text.
      if (a == "OpenType/PostScript") {
        this.versionMap.Visible = false;
        this.versionMap.Text = "";
        this.rootVariable.Visible = false;
        this.rootVariable.PublishResource = null;
        this.nodeInitialized.Properties.NullText = "The selected node does not have any display.";
        this.nodeInitialized.Visible = true;
        var bt = this.IncreaseForm(this.lastHandler);
        if (bt != null) {
          this.nodeInitialized.EditValue = bt;
        }
        else {
          this.nodeInitialized.EditValue = null;
          this.nodeInitialized.Properties.NullText = "Cannot display the font file.";
        }
      }
    }

    private void AllocateNode(object keywordsID, ItemClickEventArgs windowAvailable) { this.CheckDialog(); }

    /// <summary>
    /// Exports the displayed bitmap when the picture view has one, otherwise the raw buffer bytes.
    /// Only IOException is caught and shown; other exceptions propagate.
    /// </summary>
    private void EnableWindow(object keywordsID, ItemClickEventArgs windowAvailable) {
      if (this.nodeInitialized.Visible && this.nodeInitialized.EditValue != null) {
        var b = "ExtractedImage.png";
        var e = this.nodeInitialized.EditValue as Bitmap;
        // The default file name follows the bitmap's decoded format, jpg for JPEG and png
        // otherwise.
        if (e.RawFormat.Equals(ImageFormat.Jpeg)) {
          b = "ExtractedImage.jpg";
        }

        this.logCount.FileName = b;
        if (this.logCount.ShowDialog() == DialogResult.OK) {
          try {
            e.Save(this.logCount.FileName);
          }
          catch (IOException y) {
            var bz = DevExpress.XtraEditors.XtraMessageBox.Show(
              "The following exception happened:" + Environment.NewLine + y.Message,
              PackageContext.ExtractControl.Text);
          }
        }
      }
      else {
        if (this.logCount.ShowDialog() == DialogResult.OK) {
          this.DisconnectBitmap();
          try {
            var bm = System.IO.File.Create(this.logCount.FileName);
            // The buffer is rewound before WriteTo copies it into the new file.
            this.windowAvailable.Position = 0;
            this.windowAvailable.WriteTo(bm);
            bm.Flush();
            bm.Close();
          }
          catch (IOException bn) {
            DevExpress.XtraEditors.XtraMessageBox.Show(
              "The following exception happened:" + Environment.NewLine + bn.Message,
              PackageContext.ExtractControl.Text);
          }
        }
      }
    }

    /// <summary>
    /// Returns null when the mapped resource is missing or empty. Otherwise the resource XML is
    /// transformed by the stylesheet and the output is cut at its first CRLF followed by a space;
    /// if that sequence is absent, IndexOf gives -1 and Substring throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private string SelectResource(string keywordsID) {
      string a = this.GenerateRegistry(keywordsID),
        b = FileSite.ResourceManager.GetString(a);
      if (string.IsNullOrEmpty(b)) {
        return null;
      }

      string e = LineManager.ExtractControl(670755);
      StringBuilder m = new StringBuilder();
      XmlWriter x = XmlWriter.Create(m);
      var y = new XmlDocument();
      y.LoadXml(b);
      var @as = new XmlDocument();
      @as.LoadXml(e);
      var bm = new XslCompiledTransform();
      bm.Load(@as);
      bm.Transform(y, x);
      // Flush pushes buffered writer output into m before it is read.
      x.Flush();
      string bn = m.ToString();
      bn = bn.Substring(bn.IndexOf("\r\n "));
      return bn;
    }

    /// <summary>
    /// ":global" is split off while the name is checked, and the suffix from 671589 is appended
    /// when the name is not in the list. ":global" is then re-added last and a prefix is prepended.
    /// Example: for "x:global" with "x" not listed, the key is prefix + "x" + suffix + ":global".
    /// </summary>
    private string GenerateRegistry(string keywordsID) {
      bool a = false;
      if (keywordsID.EndsWith(":global")) {
        a = true;
        // Removes only the literal suffix, so the letters of the base name are kept.
        keywordsID = keywordsID.Substring(0, keywordsID.Length - ":global".Length);
      }

      string b = LineManager.ExtractControl(671512);
      // The name is wrapped in the delimiter string on both sides, so a name that is only part of
      // a listed entry does not match.
      if (b.IndexOf(LineManager.ExtractControl(497516) + keywordsID + LineManager.ExtractControl(497516)) == -1) {
        keywordsID += LineManager.ExtractControl(671589);
      }

      if (a) {
        keywordsID += ":global";
      }

      // These replacements compare the whole key built so far, including any suffix and ":global".
      if (keywordsID == LineManager.ExtractControl(423750)) {
        keywordsID = LineManager.ExtractControl(671596);
      }

      if (keywordsID == LineManager.ExtractControl(32085)) {
        keywordsID = LineManager.ExtractControl(671607);
      }

      string m = LineManager.ExtractControl(671630) + keywordsID;
      return m;
    }

    /// <summary>
    /// Writes back only when firstCategory is true and a buffer exists. A fresh BitmapEventArgs is
    /// assigned to lastHandler before ToggleBitmap, so the call receives the object lastHandler now
    /// holds.
    /// </summary>
    internal void CheckDialog() {
      this.DisconnectBitmap();
      if (this.firstCategory && this.windowAvailable != null) {
        this.lastHandler.UnregisterActivator = new BitmapEventArgs();
        TemplateResolver.ToggleBitmap(this.windowAvailable, this.lastHandler.UnregisterActivator);
        this.lastHandler[AspectSettings.outputInitialized] = AspectSettings.fontMap;
      }
    }

    /// <summary>Clean up any resources being used.</summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      // previousLock owns the BarManager and ImageCollection created with it, so disposing it
      // disposes them too.
      if (disposing && this.previousLock != null) {
        this.previousLock.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    ///     Required method for Designer support - do not modify the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.previousLock = new Container();
      ComponentResourceManager a = new ComponentResourceManager(typeof(DomainService));
      Document b = new Document();

      this.uriSet = new BarManager(this.previousLock);
      this.urlCollection = new Bar();
      this.urlLength = new BarStaticItem();
      this.firstPropStore = new BarEditItem();
      this.linePosition = new RepositoryItemComboBox();
      this.firstValues = new BarButtonItem();
      this.pathCollection = new BarButtonItem();
      this.managerCache = new BarDockControl();
      this.activeWrapper = new BarDockControl();
      this.nextUrl = new BarDockControl();
      this.activePropStore = new BarDockControl();
      this.reasonList = new DevExpress.Utils.ImageCollection(this.previousLock);
      this.rootVariable = new RichTextView();
      this.versionMap = new SyntaxEditor();
      this.logCount = new SaveFileDialog();
      this.nodeInitialized = new PictureEdit();
      ((ISupportInitialize)(this.uriSet)).BeginInit();
      ((ISupportInitialize)(this.linePosition)).BeginInit();
      ((ISupportInitialize)(this.reasonList)).BeginInit();
      ((ISupportInitialize)(this.nodeInitialized.Properties)).BeginInit();
      this.SuspendLayout();

      this.uriSet.AllowCustomization = false;
      this.uriSet.AllowMoveBarOnToolbar = false;
      this.uriSet.AllowQuickCustomization = false;
      this.uriSet.AllowShowToolbarsPopup = false;
      this.uriSet.Bars.AddRange(new Bar[] {
        this.urlCollection
      });
      this.uriSet.DockControls.Add(this.managerCache);
      this.uriSet.DockControls.Add(this.activeWrapper);
      this.uriSet.DockControls.Add(this.nextUrl);
      this.uriSet.DockControls.Add(this.activePropStore);
      this.uriSet.Form = this;
      this.uriSet.Images = this.reasonList;
      this.uriSet.Items.AddRange(new BarItem[] {
        this.urlLength,
        this.firstPropStore,
        this.pathCollection,
        this.firstValues
      });
      this.uriSet.MaxItemId = 7;
      this.uriSet.RepositoryItems.AddRange(new RepositoryItem[] {
        this.linePosition
      });


      this.urlCollection.BarName = LineManager.ExtractControl(658968);
      this.urlCollection.DockCol = 0;
      this.urlCollection.DockRow = 0;
      this.urlCollection.DockStyle = BarDockStyle.Standard;
      this.urlCollection.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
        new LinkPersistInfo((BarLinkUserDefines)QueueHelper.SearchFile(2669987), this.urlLength, "",
          QueueHelper.SearchFile(2669991) != 0, QueueHelper.SearchFile(2669995) != 0,
          QueueHelper.SearchFile(2669999) != 0, QueueHelper.SearchFile(2670003)),
        new LinkPersistInfo(this.firstPropStore),
        new LinkPersistInfo(this.firstValues, true),
        new LinkPersistInfo(this.pathCollection)
      });
      this.urlCollection.Text = LineManager.ExtractControl(658968);


      this.urlLength.Border = BorderStyles.Office2003;
      this.urlLength.Caption = "Width:";
      this.urlLength.Id = 0;
      this.urlLength.Name = LineManager.ExtractControl(671666);


      this.firstPropStore.Edit = this.linePosition;
      this.firstPropStore.EditWidth = 100;
      this.firstPropStore.Id = 1;
      this.firstPropStore.Name = LineManager.ExtractControl(671685);
      this.firstPropStore.EditValueChanged += this.UncheckTextFile;

      this.linePosition.AutoHeight = false;
      this.linePosition.Buttons.AddRange(new EditorButton[] {
        new EditorButton(ButtonPredefines.Combo)
      });
      this.linePosition.Items.AddRange(new object[] {
        "Text",
        "RTF"
      });
      this.linePosition.Name = LineManager.ExtractControl(671720);
      this.linePosition.TextEditStyle = TextEditStyles.DisableTextEditor;
      this.linePosition.SelectedIndexChanged += this.NavigateAssembly;

      this.firstValues.Caption = "Save Changes";
      this.firstValues.Hint = "Save Changes";
      this.firstValues.Id = 2;
      this.firstValues.ImageOptions.ImageIndex = 2;
      this.firstValues.ImageOptions.SvgImage = FileSite.SaveChangesToContentStream;
      this.firstValues.Name = LineManager.ExtractControl(671875);
      this.firstValues.ItemClick += this.AllocateNode;

      this.pathCollection.Caption = LineManager.ExtractControl(657218);
      this.pathCollection.Hint = LineManager.ExtractControl(671908);
      this.pathCollection.Id = 3;
      this.pathCollection.ImageOptions.ImageIndex = 3;
      this.pathCollection.ImageOptions.SvgImage = FileSite.Save;
      this.pathCollection.Name = LineManager.ExtractControl(671973);
      this.pathCollection.ItemClick += this.EnableWindow;

      this.managerCache.CausesValidation = false;
      this.managerCache.Dock = DockStyle.Top;
      this.managerCache.Location = new Point(0, 0);
      this.managerCache.Manager = this.uriSet;
      this.managerCache.Size = new Size(566, 31);

      this.activeWrapper.CausesValidation = false;
      this.activeWrapper.Dock = DockStyle.Bottom;
      this.activeWrapper.Location = new Point(0, 217);
      this.activeWrapper.Manager = this.uriSet;
      this.activeWrapper.Size = new Size(566, 0);

      this.nextUrl.CausesValidation = false;
      this.nextUrl.Dock = DockStyle.Left;
      this.nextUrl.Location = new Point(0, 31);
      this.nextUrl.Manager = this.uriSet;
      this.nextUrl.Size = new Size(0, 186);

      this.activePropStore.CausesValidation = false;
      this.activePropStore.Dock = DockStyle.Right;
      this.activePropStore.Location = new Point(566, 31);
      this.activePropStore.Manager = this.uriSet;
      this.activePropStore.Size = new Size(0, 186);

      this.reasonList.ImageStream =
        (ImageCollectionStreamer)a.GetObject(LineManager.ExtractControl(672000));
      this.reasonList.Images.SetKeyName(0, LineManager.ExtractControl(669297));

      this.rootVariable.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
        | AnchorStyles.Left)
        | AnchorStyles.Right)));
      this.rootVariable.Font = new Font(LineManager.ExtractControl(1341), 8.25F,
        FontStyle.Regular, GraphicsUnit.Point, 0);
      this.rootVariable.ListPage = false;
      this.rootVariable.CopyCommand = Color.Empty;
      this.rootVariable.UnregisterSymbol = false;
      this.rootVariable.Location = new Point(24, 63);
      this.rootVariable.Name = LineManager.ExtractControl(672051);
      this.rootVariable.RemovePage = Color.FromArgb(255, 255, 255, 225);
      this.rootVariable.Size = new Size(416, 78);
      this.rootVariable.SortBitmap = false;
      this.rootVariable.TabIndex = 0;
      this.rootVariable.ReplaceGroup = true;
      this.rootVariable.RemoveToolbar = true;

      this.versionMap.Dock = DockStyle.Fill;
      b.Outlining.Mode = OutliningMode.Box;
      this.versionMap.Document = b;
      this.versionMap.LineNumberMarginVisible = true;
      this.versionMap.Location = new Point(200, 118);
      this.versionMap.Name = LineManager.ExtractControl(672070);
      this.versionMap.Size = new Size(80, 72);
      this.versionMap.TabIndex = 2;
      this.versionMap.ViewMouseHover +=
        new EditorViewMouseEventHandler(this.SearchLine);

      this.logCount.Filter = LineManager.ExtractControl(657791);

      this.nodeInitialized.Dock = DockStyle.Fill;
      this.nodeInitialized.Location = new Point(112, 160);
      this.nodeInitialized.MenuManager = this.uriSet;
      this.nodeInitialized.Name = LineManager.ExtractControl(672091);
      this.nodeInitialized.Properties.NullText = "The selected node does not have any display.";
      this.nodeInitialized.Properties.ReadOnly = true;
      this.nodeInitialized.Properties.ShowMenu = false;
      this.nodeInitialized.Properties.ShowScrollBars = true;
      this.nodeInitialized.Properties.SizeMode = PictureSizeMode.Clip;
      this.nodeInitialized.Size = new Size(248, 248);
      this.nodeInitialized.TabIndex = 0;
      // 
      // DomainService
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.nodeInitialized);
      this.Controls.Add(this.versionMap);
      this.Controls.Add(this.rootVariable);
      this.Controls.Add(this.nextUrl);
      this.Controls.Add(this.activePropStore);
      this.Controls.Add(this.activeWrapper);
      this.Controls.Add(this.managerCache);
      this.LookAndFeel.SkinName = LineManager.ExtractControl(672114);
      this.LookAndFeel.UseDefaultLookAndFeel = false;
      this.Name = LineManager.ExtractControl(672127);
      this.Size = new Size(566, 217);
      ((ISupportInitialize)(this.uriSet)).EndInit();
      ((ISupportInitialize)(this.linePosition)).EndInit();
      ((ISupportInitialize)(this.reasonList)).EndInit();
      ((ISupportInitialize)(this.nodeInitialized.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    #region Fields

    private System.ComponentModel.IContainer previousLock = null;
    /// <summary>
    /// Chooses the syntax language loaded for the Text view.
    /// </summary>
    private string keywordsID;
    private DevExpress.XtraBars.BarManager uriSet;
    private DevExpress.XtraBars.Bar urlCollection;
    private DevExpress.XtraBars.BarStaticItem urlLength;
    private DevExpress.XtraBars.BarEditItem firstPropStore;
    private DevExpress.XtraEditors.Repository.RepositoryItemComboBox linePosition;
    private DevExpress.XtraBars.BarDockControl managerCache;
    private DevExpress.XtraBars.BarDockControl activeWrapper;
    private DevExpress.XtraBars.BarDockControl nextUrl;
    private DevExpress.XtraBars.BarDockControl activePropStore;
    /// <summary>
    /// The byte buffer that is displayed, exported and written back.
    /// </summary>
    private StreamBuffer windowAvailable;
    private bool firstCategory;
    private RichTextView rootVariable;
    private ViewEditor lastHandler;
    private ActiproSoftware.SyntaxEditor.SyntaxEditor versionMap;
    private DevExpress.XtraBars.BarButtonItem pathCollection;
    private DevExpress.Utils.ImageCollection reasonList;
    private System.Windows.Forms.SaveFileDialog logCount;
    /// <summary>
    /// Shows bitmaps that are disposed when another view is chosen.
    /// </summary>
    private DevExpress.XtraEditors.PictureEdit nodeInitialized;
    private DevExpress.XtraBars.BarButtonItem firstValues;
    #endregion
  }
}
