/*
 * Shows one document's content as an XML view, highlighted text or an image, and can save it or
 * write it back. The three views overlap each other. Changing the toolbar combo runs
 * CheckMenuItem, which hides the other two views, releases any bitmap being shown and fills the
 * chosen view. Text and XML are filled from contentStream; the image is rendered from
 * documentCache through EditDockingPane. The save button writes either the shown image or the
 * contentStream bytes to a file. The refresh button calls RegisterSymbol, which copies
 * contentStream into documentCache only while GenerateDialog is true.
 */
namespace GARSALIX.Applications.PDFXplorer;

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using ActiproSoftware.SyntaxEditor;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

public partial class OptionsSite : XtraUserControl
{
  /// <summary>
  /// Compared with four language names in the Text view to choose which embedded syntax definition
  /// to load; any other value leaves the editor's current language in place.
  /// </summary>
  private string currentLanguage;
  /// <summary>
  /// Shared bytes read by the XML and Text views, by the save fallback and by RegisterSymbol's
  /// copy.
  /// </summary>
  private DiskContext contentStream;
  /// <summary>
  /// Exposed as GenerateDialog; while false, RegisterSymbol writes nothing back.
  /// </summary>
  private bool validationFlag;
  private BookmarkStack documentCache;
  private BarManager barManager;
  private Bar toolBar;
  private BarStaticItem viewLabel;
  private BarEditItem typeName;
  private RepositoryItemComboBox typeComboBox;
  private BarDockControl barDockControlTop;
  private BarDockControl barDockControlBottom;
  private BarDockControl barDockControlLeft;
  private BarDockControl barDockControlRight;
  private ConditionSerializer counter;
  private ActiproSoftware.SyntaxEditor.SyntaxEditor optionsSite;
  private BarButtonItem saveButton;
  private ImageCollection imageCollection;
  private SaveFileDialog saveFileDialog;
  private PictureEdit bitmap;
  private BarButtonItem refreshButton;
  private System.ComponentModel.IContainer components = null;

  public OptionsSite()
  {
    this.InitializeComponent();
    this.NavigateOptions();
  }

  internal bool GenerateDialog { get => this.validationFlag; set => this.validationFlag = value; }

  internal BookmarkStack SaveClient => this.documentCache;

  private void NavigateOptions()
  {
  }

  /// <summary>
  /// Rewinds the cache's stream before rendering. Writes PNG output only on a Success status, and
  /// returns null if nothing was written. The memory stream stays open because a Bitmap built from
  /// a stream needs that stream for the image's lifetime.
  /// </summary>
  private Bitmap EditDockingPane(BookmarkStack cache)
  {
    MemoryStream destination = new MemoryStream();
    cache.DisposeProcess.Position = 0L;
    ContextSet image = IconScope.DisconnectBookmark(cache, false, false, false, (DriveResolver) null);
    Bitmap dockingPane = (Bitmap) null;
    if (image.NavigateOptions == XmlFileQueue.Success)
      image.UnregisterForm(destination, Assistant.Png);
    if (destination.Length > 0L)
    {
      destination.Position = 0L;
      dockingPane = new Bitmap((Stream) destination);
    }
    return dockingPane;
  }

  private void SortToolbar(object sender, EventArgs e)
  {
  }

  private void CheckMenuItem(object sender, EventArgs e)
  {
    string editValue = (string) this.typeName.EditValue;
    this.IncreaseStub();
    if (editValue == "XML")
    {
      this.bitmap.Visible = false;
      if (this.bitmap.EditValue != null)
      {
        Bitmap image = this.bitmap.EditValue as Bitmap;
        // EditValue is cleared before Dispose so that the picture control never holds a disposed
        // image.
        this.bitmap.EditValue = (object) null;
        image.Dispose();
      }
      this.optionsSite.Visible = false;
      this.optionsSite.Text = "";
      this.counter.Visible = true;
      this.counter.UnregisterNetwork = new EditorManager((Stream) this.contentStream);
    }
    if (editValue == "Text")
    {
      this.bitmap.Visible = false;
      if (this.bitmap.EditValue != null)
      {
        Bitmap image = this.bitmap.EditValue as Bitmap;
        this.bitmap.EditValue = (object) null;
        image.Dispose();
      }
      this.counter.Visible = false;
      this.counter.UnregisterNetwork = null;
      if (this.currentLanguage == DeploymentProvider.FindCondition(593106))
      {
        using (Stream manifestResourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(DeploymentProvider.FindCondition(593175)))
          this.optionsSite.Document.LoadLanguageFromXml(manifestResourceStream, 0);
      }
      else if (this.currentLanguage == DeploymentProvider.FindCondition(593078))
      {
        using (Stream manifestResourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(DeploymentProvider.FindCondition(593323)))
          this.optionsSite.Document.LoadLanguageFromXml(manifestResourceStream, 0);
      }
      else if (this.currentLanguage == DeploymentProvider.FindCondition(593099))
      {
        using (Stream manifestResourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(DeploymentProvider.FindCondition(593479)))
          this.optionsSite.Document.LoadLanguageFromXml(manifestResourceStream, 0);
      }
      else if (this.currentLanguage == DeploymentProvider.FindCondition(593146))
      {
        using (Stream manifestResourceStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(DeploymentProvider.FindCondition(593627)))
          this.optionsSite.Document.LoadLanguageFromXml(manifestResourceStream, 0);
      }
      // Decodes the whole stream with the code page from ProcessOutline, then clears Modified so
      // the loaded text does not count as a user edit.
      this.optionsSite.Text = Encoding.GetEncoding(FileStream.ProcessOutline(2438340)).GetString(this.contentStream.InsertGroup());
      this.optionsSite.Document.Modified = false;
      this.optionsSite.Visible = true;
    }
    if (editValue == "Image")
    {
      this.optionsSite.Visible = false;
      this.optionsSite.Text = "";
      this.counter.Visible = false;
      this.counter.UnregisterNetwork = null;
      this.bitmap.Properties.NullText = "";
      this.bitmap.Visible = true;
      Bitmap dockingPane = this.EditDockingPane(this.documentCache);
      if (dockingPane != null)
      {
        this.bitmap.EditValue = (object) dockingPane;
      }
      else
      {
        this.bitmap.EditValue = (object) null;
        this.bitmap.Properties.NullText = "";
      }
    }
  }

  private void QuoteServer(object sender, ItemClickEventArgs e) => this.RegisterSymbol();

  /// <summary>
  /// If an image is shown, the suggested name follows its RawFormat: JPEG gets Document.jpg,
  /// anything else Document.xml. The method then ends whether or not the user saves. Otherwise the
  /// raw stream is copied from position 0 into the chosen file. Only IOException is reported; other
  /// exceptions propagate.
  /// </summary>
  private void ListDatabase(object sender, ItemClickEventArgs e)
  {
    bool flag;
    if (!this.bitmap.Visible || this.bitmap.EditValue == null)
    {
      flag = false;
    }
    else
    {
      string str = "Document.xml";
      Bitmap image = this.bitmap.EditValue as Bitmap;
      if (image.RawFormat.Equals(ImageFormat.Jpeg))
        str = "Document.jpg";
      this.saveFileDialog.FileName = str;
      if (DialogResult.OK == this.saveFileDialog.ShowDialog())
      {
        try
        {
          image.Save(this.saveFileDialog.FileName);
        }
        catch (IOException ex)
        {
          XtraMessageBox.Show("Document Save Error:\n" + ex.Message, MethodConverter.FindCondition.Text);
        }
      }
      flag = true;
    }
    if (flag)
      return;
    if (DialogResult.OK == this.saveFileDialog.ShowDialog())
    {
      this.IncreaseStub();
      try
      {
        using (System.IO.FileStream destination = System.IO.File.Create(this.saveFileDialog.FileName))
        {
          this.contentStream.Position = 0L;
          this.contentStream.WriteTo((Stream) destination);
          destination.Flush();
        }
      }
      catch (IOException ex)
      {
        XtraMessageBox.Show("Document Save Error:\n" + ex.Message, MethodConverter.FindCondition.Text);
      }
    }
  }

  /// <summary>
  /// Returns null when the mapped key has no non-empty resource. The resource XML is run through
  /// the stylesheet, and output before the first occurrence of the marker string is dropped.
  /// </summary>
  private string ReplaceWindow(string name)
  {
    string key = this.InsertGroup(name);
    string content = BuilderConverter.ResourceManager.GetString(key);
    if (string.IsNullOrEmpty(content))
      return null;
    string stylesheetText = DeploymentProvider.FindCondition(594174);
    StringBuilder output = new StringBuilder();
    XmlWriter writer = XmlWriter.Create(output);
    XmlDocument source = new XmlDocument();
    source.LoadXml(content);
    XmlDocument stylesheet = new XmlDocument();
    stylesheet.LoadXml(stylesheetText);
    XslCompiledTransform transform = new XslCompiledTransform();
    transform.Load(stylesheet);
    transform.Transform(source, writer);
    writer.Flush();
    string result = output.ToString();
    result = result.Substring(result.IndexOf(DeploymentProvider.FindCondition(594918)));
    return result;
  }

  /// <summary>
  /// Name must be non-null. All trailing dots are removed, and a reserved name gets "0" appended. A
  /// single dot is then restored, "_" and "__" become "_00" and "_01", and "e" is prefixed. For
  /// unlisted names, "a..." gives "ea." and "_" gives "e_00".
  /// </summary>
  private string InsertGroup(string name)
  {
    bool flag = false;
    if (name.EndsWith("."))
    {
      flag = true;
      name = name.TrimEnd('.');
    }
    string reservedNames = DeploymentProvider.FindCondition(594931);
    string separator = DeploymentProvider.FindCondition(419758);
    // Separators on both sides stop a name from matching part of a longer reserved entry.
    if (reservedNames.IndexOf(separator + name + separator) != -1)
      name += "0";
    if (flag)
      name += ".";
    if (name == "_")
      name = "_00";
    if (name == "__")
      name = "_01";
    return $"e{name}";
  }

  /// <summary>
  /// IncreaseStub runs even when the method then returns early. The cache gets a new stream instead
  /// of overwriting the old one, and its ActivitySite.lineID entry is then set.
  /// </summary>
  internal void RegisterSymbol()
  {
    this.IncreaseStub();
    if (!this.validationFlag || this.contentStream == null)
      return;
    this.documentCache.DisposeProcess = new DiskContext();
    long copied = PathEditor.AddPage((Stream) this.contentStream, (Stream) this.documentCache.DisposeProcess);
    this.documentCache[ActivitySite.lineID] = ActivitySite.activeUri;
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// The XML view, text editor and picture all sit below the 31-pixel toolbar, and CheckMenuItem
  /// decides which one is visible. The combo offers only Text and XML and blocks typing. Its value
  /// change drives CheckMenuItem, while refresh and save go to QuoteServer and ListDatabase.
  /// </summary>
  private void InitializeComponent()
  {
    this.components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsSite));
    ActiproSoftware.SyntaxEditor.Document document = new ActiproSoftware.SyntaxEditor.Document();
    this.barManager = new BarManager(this.components);
    this.toolBar = new Bar();
    this.viewLabel = new BarStaticItem();
    this.typeName = new BarEditItem();
    this.typeComboBox = new RepositoryItemComboBox();
    this.refreshButton = new BarButtonItem();
    this.saveButton = new BarButtonItem();
    this.barDockControlTop = new BarDockControl();
    this.barDockControlBottom = new BarDockControl();
    this.barDockControlLeft = new BarDockControl();
    this.barDockControlRight = new BarDockControl();
    this.imageCollection = new ImageCollection(this.components);
    this.counter = new ConditionSerializer();
    this.optionsSite = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
    this.saveFileDialog = new SaveFileDialog();
    this.bitmap = new PictureEdit();
    ((System.ComponentModel.ISupportInitialize) this.barManager).BeginInit();
    ((System.ComponentModel.ISupportInitialize) this.typeComboBox).BeginInit();
    ((System.ComponentModel.ISupportInitialize) this.imageCollection).BeginInit();
    ((System.ComponentModel.ISupportInitialize) this.bitmap.Properties).BeginInit();
    this.SuspendLayout();
    this.barManager.AllowCustomization = false;
    this.barManager.AllowMoveBarOnToolbar = false;
    this.barManager.AllowQuickCustomization = false;
    this.barManager.AllowShowToolbarsPopup = false;
    this.barManager.Bars.AddRange(new Bar[] { this.toolBar });
    this.barManager.DockControls.Add(this.barDockControlTop);
    this.barManager.DockControls.Add(this.barDockControlBottom);
    this.barManager.DockControls.Add(this.barDockControlLeft);
    this.barManager.DockControls.Add(this.barDockControlRight);
    this.barManager.Form = this;
    this.barManager.Images = this.imageCollection;
    this.barManager.Items.AddRange(new BarItem[] { this.viewLabel, this.typeName, this.saveButton, this.refreshButton });
    this.barManager.MaxItemId = 4;
    this.barManager.RepositoryItems.AddRange(new RepositoryItem[] { this.typeComboBox });
    this.toolBar.BarName = DeploymentProvider.FindCondition(582685);
    this.toolBar.DockCol = 0;
    this.toolBar.DockRow = 0;
    this.toolBar.DockStyle = BarDockStyle.Top;
    this.toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
    {
      new LinkPersistInfo(BarLinkUserDefines.Width, this.viewLabel, "", false, true, true, 62),
      new LinkPersistInfo(this.typeName),
      new LinkPersistInfo(this.refreshButton, true),
      new LinkPersistInfo(this.saveButton)
    });
    this.toolBar.Text = DeploymentProvider.FindCondition(582685);
    this.viewLabel.Border = BorderStyles.NoBorder;
    this.viewLabel.Caption = DeploymentProvider.FindCondition(595068);
    this.viewLabel.Id = 0;
    this.viewLabel.Name = "viewLabel";
    this.typeName.Edit = this.typeComboBox;
    this.typeName.EditWidth = 100;
    this.typeName.Id = 1;
    this.typeName.Name = "typeName";
    this.typeName.EditValueChanged += new EventHandler(this.CheckMenuItem);
    this.typeComboBox.AutoHeight = false;
    this.typeComboBox.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
    this.typeComboBox.Items.AddRange(new object[] { "Text", "XML" });
    this.typeComboBox.Name = "typeComboBox";
    this.typeComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
    this.typeComboBox.SelectedIndexChanged += new EventHandler(this.SortToolbar);
    this.refreshButton.Caption = DeploymentProvider.FindCondition(595176);
    this.refreshButton.Hint = DeploymentProvider.FindCondition(595231);
    this.refreshButton.Id = 3;
    this.refreshButton.ImageOptions.ImageIndex = 0;
    this.refreshButton.ImageOptions.SvgImage = BuilderConverter.SaveChangesToContentStream;
    this.refreshButton.Name = "refreshButton";
    this.refreshButton.ItemClick += new ItemClickEventHandler(this.QuoteServer);
    this.saveButton.Caption = DeploymentProvider.FindCondition(581380);
    this.saveButton.Hint = DeploymentProvider.FindCondition(595327);
    this.saveButton.Id = 2;
    this.saveButton.ImageOptions.ImageIndex = 0;
    this.saveButton.ImageOptions.SvgImage = BuilderConverter.Save;
    this.saveButton.Name = "saveButton";
    this.saveButton.ItemClick += new ItemClickEventHandler(this.ListDatabase);
    this.barDockControlTop.CausesValidation = false;
    this.barDockControlTop.Dock = DockStyle.Top;
    this.barDockControlTop.Location = new Point(0, 0);
    this.barDockControlTop.Manager = this.barManager;
    this.barDockControlTop.Size = new Size(600, 31);
    this.barDockControlBottom.CausesValidation = false;
    this.barDockControlBottom.Dock = DockStyle.Bottom;
    this.barDockControlBottom.Location = new Point(0, 400);
    this.barDockControlBottom.Manager = this.barManager;
    this.barDockControlBottom.Size = new Size(600, 0);
    this.barDockControlLeft.CausesValidation = false;
    this.barDockControlLeft.Dock = DockStyle.Left;
    this.barDockControlLeft.Location = new Point(0, 31);
    this.barDockControlLeft.Manager = this.barManager;
    this.barDockControlLeft.Size = new Size(0, 369);
    this.barDockControlRight.CausesValidation = false;
    this.barDockControlRight.Dock = DockStyle.Right;
    this.barDockControlRight.Location = new Point(600, 31);
    this.barDockControlRight.Manager = this.barManager;
    this.barDockControlRight.Size = new Size(0, 369);
    this.imageCollection.ImageStream = (ImageCollectionStreamer) resources.GetObject(DeploymentProvider.FindCondition(595419));
    this.imageCollection.Images.SetKeyName(0, DeploymentProvider.FindCondition(583436));
    this.counter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
    this.counter.Font = new Font(DeploymentProvider.FindCondition(1341), 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte) 0);
    this.counter.RebuildXmlFile = false;
    this.counter.QuotePage = Color.Empty;
    this.counter.FormatTemplate = true;
    this.counter.Location = new Point(0, 31);
    this.counter.Name = "counter";
    this.counter.OrderPackage = Color.FromArgb(255, 255, 255, 255);
    this.counter.Size = new Size(600, 369);
    this.counter.DisableWindow = false;
    this.counter.TabIndex = 4;
    this.counter.ExtractCondition = false;
    this.counter.AddQueue = false;
    this.optionsSite.Dock = DockStyle.Fill;
    document.Outlining.Mode = OutliningMode.Automatic;
    this.optionsSite.Document = document;
    this.optionsSite.LineNumberMarginVisible = true;
    this.optionsSite.Location = new Point(0, 31);
    this.optionsSite.Name = "optionsSite";
    this.optionsSite.Size = new Size(600, 369);
    this.optionsSite.TabIndex = 5;
    this.optionsSite.ViewMouseHover += new EditorViewMouseEventHandler(this.AttachWindow);
    this.saveFileDialog.Filter = DeploymentProvider.FindCondition(581495);
    this.bitmap.Dock = DockStyle.Fill;
    this.bitmap.Location = new Point(0, 31);
    this.bitmap.MenuManager = this.barManager;
    this.bitmap.Name = "bitmap";
    this.bitmap.Properties.NullText = "";
    this.bitmap.Properties.ReadOnly = true;
    this.bitmap.Properties.ShowMenu = false;
    this.bitmap.Properties.ShowScrollBars = true;
    this.bitmap.Properties.SizeMode = PictureSizeMode.Clip;
    this.bitmap.Size = new Size(600, 369);
    this.bitmap.TabIndex = 6;
    this.AutoScaleDimensions = new SizeF(6F, 13F);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.Controls.Add(this.bitmap);
    this.Controls.Add(this.optionsSite);
    this.Controls.Add(this.counter);
    this.Controls.Add(this.barDockControlLeft);
    this.Controls.Add(this.barDockControlRight);
    this.Controls.Add(this.barDockControlBottom);
    this.Controls.Add(this.barDockControlTop);
    this.LookAndFeel.SkinName = DeploymentProvider.FindCondition(595533);
    this.LookAndFeel.UseDefaultLookAndFeel = false;
    this.Name = "OptionsSite";
    this.Size = new Size(600, 400);
    ((System.ComponentModel.ISupportInitialize) this.barManager).EndInit();
    ((System.ComponentModel.ISupportInitialize) this.typeComboBox).EndInit();
    ((System.ComponentModel.ISupportInitialize) this.imageCollection).EndInit();
    ((System.ComponentModel.ISupportInitialize) this.bitmap.Properties).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
  }
}
