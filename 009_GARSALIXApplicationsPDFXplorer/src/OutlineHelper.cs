/*
 * Runs a modal dialog that takes a dictionary written as text, plus stream data that is either
 * typed into a memo (as UTF-8 text or as hex pairs) or read from a file, and builds a stream
 * object from them. LoadConnection must run before the dialog is shown. OK parses the dictionary
 * text and passes it to CreateStreamFromText or CreateStreamFromFile, depending on which source
 * checkbox is on. Both fill the shared streamObject field, which BrowseFile may already have set
 * from an object file, and ToggleMenu hands it back afterwards. Two guard flags keep the source
 * checkboxes from undoing each other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GARSALIX.Applications.PDFXplorer.Properties;

namespace GARSALIX.Applications.PDFXplorer
{
	public class OutlineHelper : XtraForm, EmulatorContext
	{
		/// <summary>
		/// Set by LoadConnection: 'E' makes the key read-only, 'R' pre-fills the key, and 'I' makes
		/// ToggleMenu emit a key object.
		/// </summary>
		private char entryMode;
		/// <summary>
		/// The result stream. BrowseFile sets it for an object file, the Create methods set it
		/// otherwise, and ToggleMenu reads it.
		/// </summary>
		private ViewEditor streamObject;
		/// <summary>
		/// Each flag is raised while one checkbox handler unchecks the other checkbox, so the other
		/// handler returns at once instead of reacting in turn.
		/// </summary>
		private bool updatingFromFile;
		private bool updatingFromText;
		private LabelControl promptLabel;
		private LabelControl typeLabel;
		private LabelControl keyLabel;
		private TextEdit keyTextEdit;
		private SimpleButton okButton;
		private SimpleButton cancelButton;
		private ImageComboBoxEdit typeImageComboBox;
		private MemoEdit dictionaryMemoEdit;
		private MemoEdit dataMemoEdit;
		private CheckEdit compressCheckEdit;
		private CheckEdit hexCheckEdit;
		private PopupMenu browsePopupMenu;
		private BarButtonItem objectFileBarButtonItem;
		private BarButtonItem dataFileBarButtonItem;
		private BarManager barManager;
		private BarDockControl barDockControl1;
		private BarDockControl barDockControl2;
		private BarDockControl barDockControl3;
		private BarDockControl barDockControl4;
		private DropDownButton browseDropDownButton;
		private TextEdit fileNameTextEdit;
		private CheckEdit fileDataCheckEdit;
		private CheckEdit textDataCheckEdit;
		private OpenFileDialog openFileDialog;
		private IContainer components = null;

		public OutlineHelper()
		{
			this.InitializeComponent();
		}

		internal void LoadConnection(string caption, string prompt, char mode, DevExpress.Utils.SharedImageCollection images)
		{
			this.Text = caption;
			this.entryMode = mode;
			this.promptLabel.Text = prompt;
			this.keyTextEdit.ReadOnly = (mode == 'E');
			if (mode == 'R')
			{
				this.keyTextEdit.Text = Resources.App_Page_50;
			}
			this.typeImageComboBox.Properties.SmallImages = images;
			// Adds a single item that uses image 22 from the supplied collection. The combo is
			// read-only, so this item stays selected.
			this.typeImageComboBox.Properties.Items.Add(Resources.App_Page_0, Resources.App_Page_51, 22);
			this.typeImageComboBox.SelectedIndex = 0;
		}

		private void OnOkClick(object sender, EventArgs e)
		{
			// A key of only whitespace is rejected and the dialog stays open.
			if (this.keyTextEdit.Text.Trim() == string.Empty)
			{
				XtraMessageBox.Show(Resources.App_Page_1, Resources.App_Page_2, MessageBoxButtons.OK);
				return;
			}
			string value = this.dictionaryMemoEdit.Text.Trim();
			// When the text starts with that resource prefix, its first five characters are cut
			// off before parsing.
			if (value.StartsWith(Resources.App_Page_3))
			{
				value = value.Substring(5);
			}
			ReferenceService parser = new ReferenceService(new FixedCapacityStream(Encoding.UTF8.GetBytes(value)));
			PdfDictionary dictionary = parser.DeleteDomain(new byte[16], 0, 0);
			// A null result means the dictionary text did not parse.
			if (dictionary == null)
			{
				XtraMessageBox.Show(Resources.App_Page_4, Resources.App_Page_2, MessageBoxButtons.OK);
				return;
			}
			// True means a builder hit an error and already showed a message, so DialogResult
			// stays unset and the dialog remains open. If neither checkbox is checked, no builder
			// runs and streamObject keeps its current value.
			bool flag = false;
			if (this.textDataCheckEdit.Checked)
			{
				flag = this.CreateStreamFromText(dictionary);
			}
			else if (this.fileDataCheckEdit.Checked)
			{
				flag = this.CreateStreamFromFile(dictionary);
			}
			if (flag)
			{
				return;
			}
			base.DialogResult = DialogResult.OK;
		}

		private void OnTextDataCheckedChanged(object sender, EventArgs e)
		{
			if (this.updatingFromFile)
			{
				return;
			}
			// Only checking is handled. Unchecking this box directly leaves both sources
			// unchecked.
			if (this.textDataCheckEdit.Checked)
			{
				this.dataMemoEdit.Enabled = true;
				this.hexCheckEdit.Enabled = true;
				this.updatingFromText = true;
				this.fileDataCheckEdit.Checked = false;
				this.fileNameTextEdit.Enabled = false;
				this.browseDropDownButton.Enabled = false;
				this.updatingFromText = false;
			}
		}

		private void OnFileDataCheckedChanged(object sender, EventArgs e)
		{
			if (this.updatingFromText)
			{
				return;
			}
			if (this.fileDataCheckEdit.Checked)
			{
				this.fileNameTextEdit.Enabled = true;
				this.browseDropDownButton.Enabled = true;
				this.updatingFromFile = true;
				this.textDataCheckEdit.Checked = false;
				this.dataMemoEdit.Enabled = false;
				this.hexCheckEdit.Enabled = false;
				this.updatingFromFile = false;
			}
		}

		private void OnBrowseClick(object sender, EventArgs e)
		{
			this.BrowseFile(false);
		}

		private void OnObjectFileItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.BrowseFile(true);
		}

		private void OnDataFileItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.BrowseFile(false);
		}

		private void BrowseFile(bool objectFile)
		{
			if (objectFile)
			{
				this.openFileDialog.Filter = Resources.App_Page_5;
			}
			else
			{
				this.openFileDialog.Filter = Resources.App_Page_6;
			}
			// If the dialog is cancelled, nothing changes.
			if (this.openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			this.fileNameTextEdit.Text = this.openFileDialog.FileName;
			// Cleared so that picking a data file leaves it null, which makes CreateStreamFromFile
			// read the raw bytes later.
			this.streamObject = null;
			if (objectFile)
			{
				try
				{
					QueueService source = QueueService.SelectResource(this.fileNameTextEdit.Text);
					this.streamObject = source.BatchBuildToolbar as ViewEditor;
					this.dictionaryMemoEdit.Text = this.FormatDictionary(this.streamObject);
					// The object file's data is kept as loaded, so compression is forced off and
					// locked.
					this.compressCheckEdit.ReadOnly = true;
					this.compressCheckEdit.Checked = false;
					return;
				}
				catch (Exception ex)
				{
					// On failure the path is cleared, leaving no file selected.
					this.fileNameTextEdit.Text = string.Empty;
					XtraMessageBox.Show(Resources.App_Page_7 + ex.Message);
					return;
				}
			}
			this.compressCheckEdit.ReadOnly = false;
		}

		/// <summary>
		/// Returns true after showing an error and false once streamObject is built.
		/// </summary>
		private bool CreateStreamFromText(PdfDictionary dictionary)
		{
			byte[] array;
			string text = this.dataMemoEdit.Text;
			if (this.hexCheckEdit.Checked)
			{
				// Separators, spaces and "0x" are stripped first, so "0x4A 0x4B" becomes "4A4B".
				// An odd count such as "ABC" is rejected.
				text = text.Replace(Resources.App_Page_13, "");
				text = text.Replace(" ", "");
				text = text.Replace("0x", "");
				if (text.Length % 2 != 0)
				{
					XtraMessageBox.Show(Resources.App_Page_8, Resources.App_Page_2, MessageBoxButtons.OK);
					return true;
				}
				array = new byte[text.Length / 2];
				for (int i = 0; i < text.Length; i += 2)
				{
					// Pair start i maps to byte i/2, so i=2 fills array[1].
					if (!byte.TryParse(text.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out array[i / 2]))
					{
						XtraMessageBox.Show(Resources.App_Page_9, Resources.App_Page_2, MessageBoxButtons.OK);
						return true;
					}
				}
			}
			else
			{
				array = Encoding.UTF8.GetBytes(text);
			}
			this.streamObject = new ViewEditor(dictionary.QuoteCondition);
			this.streamObject.UnregisterActivator = new BitmapEventArgs();
			this.streamObject.UnregisterActivator.Write(array, 0, array.Length);
			// Rewound so the optional compression reads the buffer from its start.
			this.streamObject.UnregisterActivator.Position = 0;
			if (this.compressCheckEdit.Checked)
			{
				this.streamObject.UnregisterActivator = TemplateResolver.ToggleBitmap(this.streamObject.UnregisterActivator);
				this.streamObject[AspectSettings.outputInitialized] = AspectSettings.fontMap;
			}
			// Recorded after any compression, so it counts the bytes actually stored. For example,
			// 10 bytes that shrink to 8 give 8.
			this.streamObject[AspectSettings.timer] = new PdfNumber((double)this.streamObject.UnregisterActivator.Length);
			return false;
		}

		private bool CreateStreamFromFile(PdfDictionary dictionary)
		{
			// An object file loaded by BrowseFile keeps its data. Only its dictionary entries are
			// replaced with the ones parsed from the memo.
			if (this.streamObject != null)
			{
				this.streamObject.QuoteCondition.Clear();
				foreach (KeyValuePair<GroupEditor, PdfObject> keyValuePair in dictionary.QuoteCondition)
				{
					this.streamObject.QuoteCondition[keyValuePair.Key] = keyValuePair.Value;
				}
				return false;
			}
			try
			{
				using (System.IO.FileStream fileStream = System.IO.File.OpenRead(this.fileNameTextEdit.Text))
				{
					this.streamObject = new ViewEditor(dictionary.QuoteCondition);
					this.streamObject.UnregisterActivator = new BitmapEventArgs();
					// The file is copied in chunks of up to 4096 bytes until Read returns 0.
					byte[] array = new byte[4096];
					int num;
					while ((num = fileStream.Read(array, 0, array.Length)) > 0)
					{
						this.streamObject.UnregisterActivator.Write(array, 0, num);
					}
					this.streamObject.UnregisterActivator.Position = 0;
					if (this.compressCheckEdit.Checked)
					{
						this.streamObject.UnregisterActivator = TemplateResolver.ToggleBitmap(this.streamObject.UnregisterActivator);
						this.streamObject[AspectSettings.outputInitialized] = AspectSettings.fontMap;
					}
					this.streamObject[AspectSettings.timer] = new PdfNumber((double)this.streamObject.UnregisterActivator.Length);
				}
			}
			catch (Exception ex)
			{
				// Any failure leaves no stream and returns true, so the dialog stays open.
				this.streamObject = null;
				XtraMessageBox.Show(Resources.App_Page_10 + ex.Message, Resources.App_Page_2, MessageBoxButtons.OK);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Writes an opening resource string, then one line per entry (key, separator, value), then
		/// a closing string. OnOkClick later parses this text back.
		/// </summary>
		private string FormatDictionary(PdfDictionary dictionary)
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append(Resources.App_Page_11);
			foreach (KeyValuePair<GroupEditor, PdfObject> keyValuePair in dictionary.QuoteCondition)
			{
				stringBuilder.Append(Resources.App_Page_12 + keyValuePair.Key.ToString() + Resources.App_Page_13 + keyValuePair.Value.ToString() + Resources.App_Page_14);
			}
			stringBuilder.Append(Resources.App_Page_15);
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Index 0 holds a key object built from a resource prefix and the key text, but only in
		/// mode 'I'; otherwise it is null. Index 1 is streamObject, which can be null.
		/// </summary>
		public PdfObject[] ToggleMenu()
		{
			PdfObject[] array = new PdfObject[2];
			if (this.entryMode == 'I')
			{
				array[0] = new GroupEditor(Resources.App_Page_16 + this.keyTextEdit.Text);
			}
			array[1] = this.streamObject;
			return array;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The text source starts checked while the file name and browse button start disabled,
		/// which matches the state OnTextDataCheckedChanged sets. Clicking the browse button itself
		/// picks a data file, and its menu offers object or data.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.promptLabel = new LabelControl();
			this.typeLabel = new LabelControl();
			this.keyLabel = new LabelControl();
			this.keyTextEdit = new TextEdit();
			this.okButton = new SimpleButton();
			this.cancelButton = new SimpleButton();
			this.typeImageComboBox = new ImageComboBoxEdit();
			this.dictionaryMemoEdit = new MemoEdit();
			this.dataMemoEdit = new MemoEdit();
			this.compressCheckEdit = new CheckEdit();
			this.hexCheckEdit = new CheckEdit();
			this.browsePopupMenu = new PopupMenu(this.components);
			this.objectFileBarButtonItem = new BarButtonItem();
			this.dataFileBarButtonItem = new BarButtonItem();
			this.barManager = new BarManager(this.components);
			this.barDockControl1 = new BarDockControl();
			this.barDockControl2 = new BarDockControl();
			this.barDockControl3 = new BarDockControl();
			this.barDockControl4 = new BarDockControl();
			this.browseDropDownButton = new DropDownButton();
			this.fileNameTextEdit = new TextEdit();
			this.textDataCheckEdit = new CheckEdit();
			this.fileDataCheckEdit = new CheckEdit();
			this.openFileDialog = new OpenFileDialog();
			this.keyTextEdit.Properties.BeginInit();
			this.typeImageComboBox.Properties.BeginInit();
			this.dictionaryMemoEdit.Properties.BeginInit();
			this.dataMemoEdit.Properties.BeginInit();
			this.compressCheckEdit.Properties.BeginInit();
			this.hexCheckEdit.Properties.BeginInit();
			this.browsePopupMenu.BeginInit();
			this.barManager.BeginInit();
			this.fileNameTextEdit.Properties.BeginInit();
			this.textDataCheckEdit.Properties.BeginInit();
			this.fileDataCheckEdit.Properties.BeginInit();
			base.SuspendLayout();
			this.promptLabel.Location = new Point(16, 20);
			this.promptLabel.Name = Resources.App_Page_17;
			this.promptLabel.Size = new Size(172, 15);
			this.promptLabel.TabIndex = 0;
			this.promptLabel.Text = Resources.App_Page_18;
			this.typeLabel.Location = new Point(16, 60);
			this.typeLabel.Name = Resources.App_Page_19;
			this.typeLabel.Size = new Size(134, 15);
			this.typeLabel.TabIndex = 2;
			this.typeLabel.Text = Resources.App_Page_20;
			this.keyLabel.Location = new Point(16, 110);
			this.keyLabel.Name = Resources.App_Page_21;
			this.keyLabel.Size = new Size(590, 15);
			this.keyLabel.TabIndex = 3;
			this.keyLabel.Text = Resources.App_Page_22;
			this.keyTextEdit.Location = new Point(16, 130);
			this.keyTextEdit.Name = Resources.App_Page_23;
			this.keyTextEdit.Size = new Size(590, 22);
			this.keyTextEdit.TabIndex = 1;
			this.okButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.okButton.Location = new Point(630, 130);
			this.okButton.Name = Resources.App_Page_24;
			this.okButton.Size = new Size(50, 22);
			this.okButton.TabIndex = 4;
			this.okButton.Text = Resources.App_Page_25;
			this.okButton.Click += new EventHandler(this.OnOkClick);
			this.cancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(600, 535);
			this.cancelButton.Name = Resources.App_Page_26;
			this.cancelButton.Size = new Size(80, 22);
			this.cancelButton.TabIndex = 19;
			this.cancelButton.Text = Resources.App_Page_27;
			this.typeImageComboBox.Location = new Point(16, 81);
			this.typeImageComboBox.Name = Resources.App_Page_28;
			this.typeImageComboBox.Properties.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.typeImageComboBox.Properties.ReadOnly = true;
			this.typeImageComboBox.Size = new Size(553, 22);
			this.typeImageComboBox.TabIndex = 2;
			this.dictionaryMemoEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left);
			this.dictionaryMemoEdit.EditValue = Resources.App_Page_29;
			this.dictionaryMemoEdit.Location = new Point(16, 51);
			this.dictionaryMemoEdit.Margin = new Padding(5);
			this.dictionaryMemoEdit.Name = Resources.App_Page_30;
			this.dictionaryMemoEdit.Properties.Appearance.Font = new Font(Resources.App_Page_31, 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dictionaryMemoEdit.Properties.Appearance.Options.UseFont = true;
			this.dictionaryMemoEdit.Properties.ScrollBars = ScrollBars.Vertical;
			this.dictionaryMemoEdit.Size = new Size(664, 80);
			this.dictionaryMemoEdit.TabIndex = 6;
			this.dataMemoEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.dataMemoEdit.EditValue = string.Empty;
			this.dataMemoEdit.Location = new Point(16, 196);
			this.dataMemoEdit.Margin = new Padding(5);
			this.dataMemoEdit.Name = Resources.App_Page_32;
			this.dataMemoEdit.Properties.Appearance.Font = new Font(Resources.App_Page_31, 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.dataMemoEdit.Properties.Appearance.Options.UseFont = true;
			this.dataMemoEdit.Properties.ScrollBars = ScrollBars.Vertical;
			this.dataMemoEdit.Size = new Size(664, 233);
			this.dataMemoEdit.TabIndex = 9;
			this.compressCheckEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			this.compressCheckEdit.Location = new Point(607, 168);
			this.compressCheckEdit.Margin = new Padding(5);
			this.compressCheckEdit.Name = Resources.App_Page_33;
			this.compressCheckEdit.Properties.Caption = Resources.App_7;
			this.compressCheckEdit.Size = new Size(64, 19);
			this.compressCheckEdit.TabIndex = 5;
			this.hexCheckEdit.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
			this.hexCheckEdit.Location = new Point(16, 166);
			this.hexCheckEdit.Margin = new Padding(5);
			this.hexCheckEdit.Name = Resources.App_Page_34;
			this.hexCheckEdit.Properties.Caption = Resources.App_Page_35;
			this.hexCheckEdit.Size = new Size(162, 19);
			this.hexCheckEdit.TabIndex = 8;
			this.browsePopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.objectFileBarButtonItem),
				new LinkPersistInfo(this.dataFileBarButtonItem)
			});
			this.browsePopupMenu.Manager = this.barManager;
			this.browsePopupMenu.Name = Resources.App_Page_36;
			this.objectFileBarButtonItem.Caption = Resources.App_Page_37;
			this.objectFileBarButtonItem.Id = 0;
			this.objectFileBarButtonItem.Name = Resources.App_Page_38;
			this.objectFileBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnObjectFileItemClick);
			this.dataFileBarButtonItem.Caption = Resources.App_Page_39;
			this.dataFileBarButtonItem.Id = 1;
			this.dataFileBarButtonItem.Name = Resources.App_Page_40;
			this.dataFileBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDataFileItemClick);
			this.barManager.DockControls.Add(this.barDockControl1);
			this.barManager.DockControls.Add(this.barDockControl2);
			this.barManager.DockControls.Add(this.barDockControl3);
			this.barManager.DockControls.Add(this.barDockControl4);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new BarItem[]
			{
				this.objectFileBarButtonItem,
				this.dataFileBarButtonItem
			});
			this.barManager.MaxItemId = 2;
			this.barDockControl1.CausesValidation = false;
			this.barDockControl1.Dock = DockStyle.Top;
			this.barDockControl1.Location = new Point(0, 0);
			this.barDockControl1.Manager = this.barManager;
			this.barDockControl1.Margin = new Padding(5);
			this.barDockControl1.Size = new Size(691, 0);
			this.barDockControl2.CausesValidation = false;
			this.barDockControl2.Dock = DockStyle.Top;
			this.barDockControl2.Location = new Point(0, 0);
			this.barDockControl2.Manager = this.barManager;
			this.barDockControl2.Margin = new Padding(5);
			this.barDockControl2.Size = new Size(691, 0);
			this.barDockControl3.CausesValidation = false;
			this.barDockControl3.Dock = DockStyle.Top;
			this.barDockControl3.Location = new Point(0, 0);
			this.barDockControl3.Manager = this.barManager;
			this.barDockControl3.Margin = new Padding(5);
			this.barDockControl3.Size = new Size(691, 0);
			this.barDockControl4.CausesValidation = false;
			this.barDockControl4.Dock = DockStyle.Top;
			this.barDockControl4.Location = new Point(0, 0);
			this.barDockControl4.Manager = this.barManager;
			this.barDockControl4.Margin = new Padding(5);
			this.barDockControl4.Size = new Size(691, 0);
			this.browseDropDownButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.browseDropDownButton.DropDownControl = this.browsePopupMenu;
			this.browseDropDownButton.Enabled = false;
			this.browseDropDownButton.Location = new Point(499, 535);
			this.browseDropDownButton.Margin = new Padding(5);
			this.browseDropDownButton.Name = Resources.App_Page_41;
			this.browseDropDownButton.Size = new Size(90, 22);
			this.browseDropDownButton.TabIndex = 16;
			this.browseDropDownButton.Text = Resources.App_Page_42;
			this.browseDropDownButton.Click += new EventHandler(this.OnBrowseClick);
			this.fileNameTextEdit.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			this.fileNameTextEdit.Enabled = false;
			this.fileNameTextEdit.Location = new Point(16, 535);
			this.fileNameTextEdit.Name = Resources.App_Page_43;
			this.fileNameTextEdit.Size = new Size(471, 22);
			this.fileNameTextEdit.TabIndex = 15;
			this.textDataCheckEdit.EditValue = true;
			this.textDataCheckEdit.Location = new Point(16, 504);
			this.textDataCheckEdit.Margin = new Padding(5);
			this.textDataCheckEdit.MenuManager = this.barManager;
			this.textDataCheckEdit.Name = Resources.App_Page_44;
			this.textDataCheckEdit.Properties.Caption = Resources.App_Page_45;
			this.textDataCheckEdit.Size = new Size(296, 19);
			this.textDataCheckEdit.TabIndex = 14;
			this.textDataCheckEdit.CheckedChanged += new EventHandler(this.OnTextDataCheckedChanged);
			this.fileDataCheckEdit.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.fileDataCheckEdit.Location = new Point(16, 473);
			this.fileDataCheckEdit.Margin = new Padding(5);
			this.fileDataCheckEdit.MenuManager = this.barManager;
			this.fileDataCheckEdit.Name = Resources.App_Page_46;
			this.fileDataCheckEdit.Properties.Caption = Resources.App_Page_47;
			this.fileDataCheckEdit.Size = new Size(296, 19);
			this.fileDataCheckEdit.TabIndex = 13;
			this.fileDataCheckEdit.CheckedChanged += new EventHandler(this.OnFileDataCheckedChanged);
			this.openFileDialog.Filter = Resources.App_Page_6;
			base.AutoScaleDimensions = new SizeF(7f, 15f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(691, 567);
			base.Controls.Add(this.fileDataCheckEdit);
			base.Controls.Add(this.textDataCheckEdit);
			base.Controls.Add(this.browseDropDownButton);
			base.Controls.Add(this.fileNameTextEdit);
			base.Controls.Add(this.hexCheckEdit);
			base.Controls.Add(this.compressCheckEdit);
			base.Controls.Add(this.dataMemoEdit);
			base.Controls.Add(this.dictionaryMemoEdit);
			base.Controls.Add(this.typeImageComboBox);
			base.Controls.Add(this.cancelButton);
			base.Controls.Add(this.okButton);
			base.Controls.Add(this.keyTextEdit);
			base.Controls.Add(this.keyLabel);
			base.Controls.Add(this.typeLabel);
			base.Controls.Add(this.promptLabel);
			base.Controls.Add(this.barDockControl3);
			base.Controls.Add(this.barDockControl4);
			base.Controls.Add(this.barDockControl2);
			base.Controls.Add(this.barDockControl1);
			base.IconOptions.Image = Resources.GARSALIX_Applications_PDFXplorer_64;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = Resources.App_Page_48;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = Resources.App_Page_49;
			this.keyTextEdit.Properties.EndInit();
			this.typeImageComboBox.Properties.EndInit();
			this.dictionaryMemoEdit.Properties.EndInit();
			this.dataMemoEdit.Properties.EndInit();
			this.compressCheckEdit.Properties.EndInit();
			this.hexCheckEdit.Properties.EndInit();
			this.browsePopupMenu.EndInit();
			this.barManager.EndInit();
			this.fileNameTextEdit.Properties.EndInit();
			this.textDataCheckEdit.Properties.EndInit();
			this.fileDataCheckEdit.Properties.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
