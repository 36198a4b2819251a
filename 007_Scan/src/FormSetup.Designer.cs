namespace Scan
{
    partial class FormSetup
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FolderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.ButtonClose = new System.Windows.Forms.Button();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.TextBoxSerialFormat = new System.Windows.Forms.TextBox();
            this.CheckBoxInvert = new System.Windows.Forms.CheckBox();
            this.CheckBoxDespeckle = new System.Windows.Forms.CheckBox();
            this.CheckBoxDeskew = new System.Windows.Forms.CheckBox();
            this.CheckBoxExcludeBlanks = new System.Windows.Forms.CheckBox();
            this.CheckBoxSeparatorpage = new System.Windows.Forms.CheckBox();
            this.CheckBoxDuplex = new System.Windows.Forms.CheckBox();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.TabControl1 = new System.Windows.Forms.TabControl();
            this.TabPage1 = new System.Windows.Forms.TabPage();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.GroupBoxScanSize = new System.Windows.Forms.GroupBox();
            this.TextBoxLeft = new System.Windows.Forms.TextBox();
            this.LabelLeft = new System.Windows.Forms.Label();
            this.LabelTop = new System.Windows.Forms.Label();
            this.TextBoxTop = new System.Windows.Forms.TextBox();
            this.LabelWidth = new System.Windows.Forms.Label();
            this.TextBoxWidth = new System.Windows.Forms.TextBox();
            this.LabelHeight = new System.Windows.Forms.Label();
            this.TextBoxHeight = new System.Windows.Forms.TextBox();
            this.Label21 = new System.Windows.Forms.Label();
            this.ComboBoxScanSize = new System.Windows.Forms.ComboBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.ComboBoxUnits = new System.Windows.Forms.ComboBox();
            this.Label15 = new System.Windows.Forms.Label();
            this.TextBoxThreshold = new System.Windows.Forms.TextBox();
            this.Label14 = new System.Windows.Forms.Label();
            this.Label12 = new System.Windows.Forms.Label();
            this.ButtonDelete = new System.Windows.Forms.Button();
            this.ComboBoxBPP = new System.Windows.Forms.ComboBox();
            this.ComboBox1 = new System.Windows.Forms.ComboBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.Label8 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.TextBoxContrast = new System.Windows.Forms.TextBox();
            this.TextBoxBrightness = new System.Windows.Forms.TextBox();
            this.TextBoxResolution = new System.Windows.Forms.TextBox();
            this.TextBoxDescription = new System.Windows.Forms.TextBox();
            this.TabPage2 = new System.Windows.Forms.TabPage();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.ButtonBrowse = new System.Windows.Forms.Button();
            this.TextBoxFolder = new System.Windows.Forms.TextBox();
            this.TextBoxBucket = new System.Windows.Forms.TextBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label10 = new System.Windows.Forms.Label();
            this.ComboBox2 = new System.Windows.Forms.ComboBox();
            this.TabPage3 = new System.Windows.Forms.TabPage();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.CheckBoxAutoFile = new System.Windows.Forms.CheckBox();
            this.CheckBoxOCRextension = new System.Windows.Forms.CheckBox();
            this.GroupBox7 = new System.Windows.Forms.GroupBox();
            this.Button7 = new System.Windows.Forms.Button();
            this.Button6 = new System.Windows.Forms.Button();
            this.Button5 = new System.Windows.Forms.Button();
            this.LabelLaunchAppC = new System.Windows.Forms.TextBox();
            this.Button4 = new System.Windows.Forms.Button();
            this.Label20 = new System.Windows.Forms.Label();
            this.GroupBox6 = new System.Windows.Forms.GroupBox();
            this.LinkLabel1 = new System.Windows.Forms.LinkLabel();
            this.TextBoxCustomSeparator = new System.Windows.Forms.TextBox();
            this.LabelLaunchAppB = new System.Windows.Forms.TextBox();
            this.LabelLaunchApp = new System.Windows.Forms.TextBox();
            this.Button3 = new System.Windows.Forms.Button();
            this.Label19 = new System.Windows.Forms.Label();
            this.Button2 = new System.Windows.Forms.Button();
            this.Label18 = new System.Windows.Forms.Label();
            this.CheckBoxScannerProgressbar = new System.Windows.Forms.CheckBox();
            this.GroupBox4 = new System.Windows.Forms.GroupBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.Label13 = new System.Windows.Forms.Label();
            this.TextBoxIncrement = new System.Windows.Forms.TextBox();
            this.ButtonSaveSetup = new System.Windows.Forms.Button();
            this.TabControl1.SuspendLayout();
            this.TabPage1.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.GroupBoxScanSize.SuspendLayout();
            this.TabPage2.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.TabPage3.SuspendLayout();
            this.GroupBox3.SuspendLayout();
            this.GroupBox7.SuspendLayout();
            this.GroupBox6.SuspendLayout();
            this.GroupBox4.SuspendLayout();
            this.SuspendLayout();
            //
            // FolderBrowserDialog1
            //
            this.FolderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
            //
            // ButtonClose
            //
            this.ButtonClose.Location = new System.Drawing.Point(312, 465);
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Size = new System.Drawing.Size(88, 24);
            this.ButtonClose.TabIndex = 23;
            this.ButtonClose.TabStop = false;
            this.ButtonClose.Text = "Close";
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            //
            // TextBoxSerialFormat
            //
            this.TextBoxSerialFormat.Location = new System.Drawing.Point(64, 24);
            this.TextBoxSerialFormat.Name = "TextBoxSerialFormat";
            this.TextBoxSerialFormat.Size = new System.Drawing.Size(56, 20);
            this.TextBoxSerialFormat.TabIndex = 103;
            this.TextBoxSerialFormat.TabStop = false;
            this.ToolTip1.SetToolTip(this.TextBoxSerialFormat, "Add serial suffix if none is specified.");
            //
            // CheckBoxInvert
            //
            this.CheckBoxInvert.Location = new System.Drawing.Point(96, 19);
            this.CheckBoxInvert.Name = "CheckBoxInvert";
            this.CheckBoxInvert.Size = new System.Drawing.Size(64, 18);
            this.CheckBoxInvert.TabIndex = 126;
            this.CheckBoxInvert.TabStop = false;
            this.CheckBoxInvert.Text = "Invert";
            this.ToolTip1.SetToolTip(this.CheckBoxInvert, "Scan in Duplex mode");
            //
            // CheckBoxDespeckle
            //
            this.CheckBoxDespeckle.Location = new System.Drawing.Point(10, 40);
            this.CheckBoxDespeckle.Name = "CheckBoxDespeckle";
            this.CheckBoxDespeckle.Size = new System.Drawing.Size(80, 18);
            this.CheckBoxDespeckle.TabIndex = 125;
            this.CheckBoxDespeckle.TabStop = false;
            this.CheckBoxDespeckle.Text = "Despeckle";
            this.ToolTip1.SetToolTip(this.CheckBoxDespeckle, "Automatic despeckling of scanned images.");
            //
            // CheckBoxDeskew
            //
            this.CheckBoxDeskew.Location = new System.Drawing.Point(10, 19);
            this.CheckBoxDeskew.Name = "CheckBoxDeskew";
            this.CheckBoxDeskew.Size = new System.Drawing.Size(67, 18);
            this.CheckBoxDeskew.TabIndex = 124;
            this.CheckBoxDeskew.TabStop = false;
            this.CheckBoxDeskew.Text = "Deskew";
            this.ToolTip1.SetToolTip(this.CheckBoxDeskew, "Automatic deskewing of scanned images.");
            //
            // CheckBoxExcludeBlanks
            //
            this.CheckBoxExcludeBlanks.Location = new System.Drawing.Point(10, 84);
            this.CheckBoxExcludeBlanks.Name = "CheckBoxExcludeBlanks";
            this.CheckBoxExcludeBlanks.Size = new System.Drawing.Size(134, 18);
            this.CheckBoxExcludeBlanks.TabIndex = 129;
            this.CheckBoxExcludeBlanks.TabStop = false;
            this.CheckBoxExcludeBlanks.Text = "Exclude blank pages";
            this.ToolTip1.SetToolTip(this.CheckBoxExcludeBlanks, "Exclude scanned pages if blank.");
            //
            // CheckBoxSeparatorpage
            //
            this.CheckBoxSeparatorpage.Location = new System.Drawing.Point(10, 62);
            this.CheckBoxSeparatorpage.Name = "CheckBoxSeparatorpage";
            this.CheckBoxSeparatorpage.Size = new System.Drawing.Size(112, 18);
            this.CheckBoxSeparatorpage.TabIndex = 127;
            this.CheckBoxSeparatorpage.TabStop = false;
            this.CheckBoxSeparatorpage.Text = "Separator pages";
            this.ToolTip1.SetToolTip(this.CheckBoxSeparatorpage, "Use separator pages");
            //
            // CheckBoxDuplex
            //
            this.CheckBoxDuplex.Location = new System.Drawing.Point(96, 40);
            this.CheckBoxDuplex.Name = "CheckBoxDuplex";
            this.CheckBoxDuplex.Size = new System.Drawing.Size(64, 18);
            this.CheckBoxDuplex.TabIndex = 130;
            this.CheckBoxDuplex.TabStop = false;
            this.CheckBoxDuplex.Text = "Duplex";
            this.ToolTip1.SetToolTip(this.CheckBoxDuplex, "Scan in Duplex mode");
            //
            // TabControl1
            //
            this.TabControl1.Controls.Add(this.TabPage1);
            this.TabControl1.Controls.Add(this.TabPage2);
            this.TabControl1.Controls.Add(this.TabPage3);
            this.TabControl1.Location = new System.Drawing.Point(16, 8);
            this.TabControl1.Name = "TabControl1";
            this.TabControl1.SelectedIndex = 0;
            this.TabControl1.Size = new System.Drawing.Size(384, 432);
            this.TabControl1.TabIndex = 25;
            this.TabControl1.SelectedIndexChanged += new System.EventHandler(this.TabControl1_SelectedIndexChanged);
            //
            // TabPage1
            //
            this.TabPage1.Controls.Add(this.GroupBox1);
            this.TabPage1.Location = new System.Drawing.Point(4, 22);
            this.TabPage1.Name = "TabPage1";
            this.TabPage1.Size = new System.Drawing.Size(376, 406);
            this.TabPage1.TabIndex = 0;
            this.TabPage1.Text = "Scanning presets";
            //
            // GroupBox1
            //
            this.GroupBox1.Controls.Add(this.GroupBoxScanSize);
            this.GroupBox1.Controls.Add(this.Label21);
            this.GroupBox1.Controls.Add(this.ComboBoxScanSize);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Controls.Add(this.Label16);
            this.GroupBox1.Controls.Add(this.ComboBoxUnits);
            this.GroupBox1.Controls.Add(this.Label15);
            this.GroupBox1.Controls.Add(this.TextBoxThreshold);
            this.GroupBox1.Controls.Add(this.Label14);
            this.GroupBox1.Controls.Add(this.Label12);
            this.GroupBox1.Controls.Add(this.ButtonDelete);
            this.GroupBox1.Controls.Add(this.ComboBoxBPP);
            this.GroupBox1.Controls.Add(this.ComboBox1);
            this.GroupBox1.Controls.Add(this.Label9);
            this.GroupBox1.Controls.Add(this.Label8);
            this.GroupBox1.Controls.Add(this.Label7);
            this.GroupBox1.Controls.Add(this.Label6);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.TextBoxContrast);
            this.GroupBox1.Controls.Add(this.TextBoxBrightness);
            this.GroupBox1.Controls.Add(this.TextBoxResolution);
            this.GroupBox1.Controls.Add(this.TextBoxDescription);
            this.GroupBox1.Location = new System.Drawing.Point(18, 12);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(340, 391);
            this.GroupBox1.TabIndex = 22;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Scanning presets";
            //
            // GroupBoxScanSize
            //
            this.GroupBoxScanSize.Controls.Add(this.TextBoxLeft);
            this.GroupBoxScanSize.Controls.Add(this.LabelLeft);
            this.GroupBoxScanSize.Controls.Add(this.LabelTop);
            this.GroupBoxScanSize.Controls.Add(this.TextBoxTop);
            this.GroupBoxScanSize.Controls.Add(this.LabelWidth);
            this.GroupBoxScanSize.Controls.Add(this.TextBoxWidth);
            this.GroupBoxScanSize.Controls.Add(this.LabelHeight);
            this.GroupBoxScanSize.Controls.Add(this.TextBoxHeight);
            this.GroupBoxScanSize.Location = new System.Drawing.Point(94, 144);
            this.GroupBoxScanSize.Name = "GroupBoxScanSize";
            this.GroupBoxScanSize.Size = new System.Drawing.Size(230, 62);
            this.GroupBoxScanSize.TabIndex = 50;
            this.GroupBoxScanSize.TabStop = false;
            this.GroupBoxScanSize.Text = "Size specification";
            //
            // TextBoxLeft
            //
            this.TextBoxLeft.Location = new System.Drawing.Point(14, 35);
            this.TextBoxLeft.Name = "TextBoxLeft";
            this.TextBoxLeft.Size = new System.Drawing.Size(48, 20);
            this.TextBoxLeft.TabIndex = 1;
            this.TextBoxLeft.TabStop = false;
            //
            // LabelLeft
            //
            this.LabelLeft.Location = new System.Drawing.Point(11, 19);
            this.LabelLeft.Name = "LabelLeft";
            this.LabelLeft.Size = new System.Drawing.Size(35, 16);
            this.LabelLeft.TabIndex = 29;
            this.LabelLeft.Text = "Left";
            //
            // LabelTop
            //
            this.LabelTop.Location = new System.Drawing.Point(123, 19);
            this.LabelTop.Name = "LabelTop";
            this.LabelTop.Size = new System.Drawing.Size(37, 16);
            this.LabelTop.TabIndex = 30;
            this.LabelTop.Text = "Top";
            //
            // TextBoxTop
            //
            this.TextBoxTop.Location = new System.Drawing.Point(122, 35);
            this.TextBoxTop.Name = "TextBoxTop";
            this.TextBoxTop.Size = new System.Drawing.Size(48, 20);
            this.TextBoxTop.TabIndex = 2;
            this.TextBoxTop.TabStop = false;
            //
            // LabelWidth
            //
            this.LabelWidth.Location = new System.Drawing.Point(65, 19);
            this.LabelWidth.Name = "LabelWidth";
            this.LabelWidth.Size = new System.Drawing.Size(42, 16);
            this.LabelWidth.TabIndex = 31;
            this.LabelWidth.Text = "Width";
            //
            // TextBoxWidth
            //
            this.TextBoxWidth.Location = new System.Drawing.Point(68, 35);
            this.TextBoxWidth.Name = "TextBoxWidth";
            this.TextBoxWidth.Size = new System.Drawing.Size(48, 20);
            this.TextBoxWidth.TabIndex = 3;
            this.TextBoxWidth.TabStop = false;
            //
            // LabelHeight
            //
            this.LabelHeight.Location = new System.Drawing.Point(174, 19);
            this.LabelHeight.Name = "LabelHeight";
            this.LabelHeight.Size = new System.Drawing.Size(42, 16);
            this.LabelHeight.TabIndex = 32;
            this.LabelHeight.Text = "Height";
            //
            // TextBoxHeight
            //
            this.TextBoxHeight.Location = new System.Drawing.Point(174, 35);
            this.TextBoxHeight.Name = "TextBoxHeight";
            this.TextBoxHeight.Size = new System.Drawing.Size(48, 20);
            this.TextBoxHeight.TabIndex = 4;
            this.TextBoxHeight.TabStop = false;
            //
            // Label21
            //
            this.Label21.Location = new System.Drawing.Point(6, 122);
            this.Label21.Name = "Label21";
            this.Label21.Size = new System.Drawing.Size(88, 16);
            this.Label21.TabIndex = 49;
            this.Label21.Text = "Paper format";
            //
            // ComboBoxScanSize
            //
            this.ComboBoxScanSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxScanSize.FormattingEnabled = true;
            this.ComboBoxScanSize.Location = new System.Drawing.Point(95, 117);
            this.ComboBoxScanSize.Name = "ComboBoxScanSize";
            this.ComboBoxScanSize.Size = new System.Drawing.Size(146, 21);
            this.ComboBoxScanSize.TabIndex = 48;
            this.ComboBoxScanSize.TabStop = false;
            this.ComboBoxScanSize.SelectedIndexChanged += new System.EventHandler(this.ComboBoxScanSize_SelectedIndexChanged);
            //
            // Label4
            //
            this.Label4.AutoSize = true;
            this.Label4.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.Label4.Location = new System.Drawing.Point(10, 337);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(264, 13);
            this.Label4.TabIndex = 47;
            this.Label4.Text = "Need more than 12 scanning presets? See user guide.";
            //
            // Label3
            //
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(5, 24);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(127, 13);
            this.Label3.TabIndex = 46;
            this.Label3.Text = "Select a scanning preset:";
            //
            // Label2
            //
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(249, 24);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(64, 13);
            this.Label2.TabIndex = 25;
            this.Label2.Text = "Metric units:";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // Label16
            //
            this.Label16.Location = new System.Drawing.Point(10, 316);
            this.Label16.Name = "Label16";
            this.Label16.Size = new System.Drawing.Size(72, 16);
            this.Label16.TabIndex = 45;
            this.Label16.Text = "Threshold";
            //
            // ComboBoxUnits
            //
            this.ComboBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxUnits.FormattingEnabled = true;
            this.ComboBoxUnits.Location = new System.Drawing.Point(247, 40);
            this.ComboBoxUnits.Name = "ComboBoxUnits";
            this.ComboBoxUnits.Size = new System.Drawing.Size(87, 21);
            this.ComboBoxUnits.TabIndex = 24;
            this.ComboBoxUnits.TabStop = false;
            this.ComboBoxUnits.SelectedIndexChanged += new System.EventHandler(this.ComboBoxUnits_SelectedIndexChanged);
            //
            // Label15
            //
            this.Label15.Location = new System.Drawing.Point(237, 319);
            this.Label15.Name = "Label15";
            this.Label15.Size = new System.Drawing.Size(48, 16);
            this.Label15.TabIndex = 44;
            this.Label15.Text = "1 to 99";
            //
            // TextBoxThreshold
            //
            this.TextBoxThreshold.Location = new System.Drawing.Point(171, 314);
            this.TextBoxThreshold.Name = "TextBoxThreshold";
            this.TextBoxThreshold.Size = new System.Drawing.Size(60, 20);
            this.TextBoxThreshold.TabIndex = 9;
            this.TextBoxThreshold.TabStop = false;
            //
            // Label14
            //
            this.Label14.Location = new System.Drawing.Point(237, 292);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(64, 16);
            this.Label14.TabIndex = 42;
            this.Label14.Text = "-100 to 100";
            //
            // Label12
            //
            this.Label12.Location = new System.Drawing.Point(237, 265);
            this.Label12.Name = "Label12";
            this.Label12.Size = new System.Drawing.Size(64, 16);
            this.Label12.TabIndex = 41;
            this.Label12.Text = "-100 to 100";
            //
            // ButtonDelete
            //
            this.ButtonDelete.Location = new System.Drawing.Point(6, 361);
            this.ButtonDelete.Name = "ButtonDelete";
            this.ButtonDelete.Size = new System.Drawing.Size(88, 22);
            this.ButtonDelete.TabIndex = 40;
            this.ButtonDelete.TabStop = false;
            this.ButtonDelete.Text = "Delete item";
            this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
            //
            // ComboBoxBPP
            //
            this.ComboBoxBPP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxBPP.Location = new System.Drawing.Point(171, 237);
            this.ComboBoxBPP.Name = "ComboBoxBPP";
            this.ComboBoxBPP.Size = new System.Drawing.Size(122, 21);
            this.ComboBoxBPP.TabIndex = 6;
            this.ComboBoxBPP.TabStop = false;
            //
            // ComboBox1
            //
            this.ComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox1.Location = new System.Drawing.Point(6, 40);
            this.ComboBox1.Name = "ComboBox1";
            this.ComboBox1.Size = new System.Drawing.Size(235, 21);
            this.ComboBox1.TabIndex = 37;
            this.ComboBox1.TabStop = false;
            this.ComboBox1.SelectedIndexChanged += new System.EventHandler(this.ComboBox1_SelectedIndexChanged);
            //
            // Label9
            //
            this.Label9.Location = new System.Drawing.Point(10, 291);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(64, 16);
            this.Label9.TabIndex = 36;
            this.Label9.Text = "Contrast";
            //
            // Label8
            //
            this.Label8.Location = new System.Drawing.Point(10, 266);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(72, 16);
            this.Label8.TabIndex = 35;
            this.Label8.Text = "Brightness ";
            //
            // Label7
            //
            this.Label7.Location = new System.Drawing.Point(10, 241);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(80, 16);
            this.Label7.TabIndex = 34;
            this.Label7.Text = "Bits per pixel";
            //
            // Label6
            //
            this.Label6.Location = new System.Drawing.Point(10, 216);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(88, 16);
            this.Label6.TabIndex = 33;
            this.Label6.Text = "Resolution (dpi)";
            //
            // Label1
            //
            this.Label1.Location = new System.Drawing.Point(5, 68);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(156, 14);
            this.Label1.TabIndex = 28;
            this.Label1.Text = "Alias (user-friendly name)";
            //
            // TextBoxContrast
            //
            this.TextBoxContrast.Location = new System.Drawing.Point(171, 287);
            this.TextBoxContrast.Name = "TextBoxContrast";
            this.TextBoxContrast.Size = new System.Drawing.Size(60, 20);
            this.TextBoxContrast.TabIndex = 8;
            this.TextBoxContrast.TabStop = false;
            this.TextBoxContrast.Text = "0";
            //
            // TextBoxBrightness
            //
            this.TextBoxBrightness.Location = new System.Drawing.Point(171, 262);
            this.TextBoxBrightness.Name = "TextBoxBrightness";
            this.TextBoxBrightness.Size = new System.Drawing.Size(60, 20);
            this.TextBoxBrightness.TabIndex = 7;
            this.TextBoxBrightness.TabStop = false;
            this.TextBoxBrightness.Text = "0";
            //
            // TextBoxResolution
            //
            this.TextBoxResolution.Location = new System.Drawing.Point(171, 212);
            this.TextBoxResolution.Name = "TextBoxResolution";
            this.TextBoxResolution.Size = new System.Drawing.Size(60, 20);
            this.TextBoxResolution.TabIndex = 5;
            this.TextBoxResolution.TabStop = false;
            this.TextBoxResolution.Text = "300";
            //
            // TextBoxDescription
            //
            this.TextBoxDescription.Location = new System.Drawing.Point(6, 84);
            this.TextBoxDescription.Name = "TextBoxDescription";
            this.TextBoxDescription.Size = new System.Drawing.Size(235, 20);
            this.TextBoxDescription.TabIndex = 0;
            this.TextBoxDescription.TabStop = false;
            //
            // TabPage2
            //
            this.TabPage2.Controls.Add(this.GroupBox2);
            this.TabPage2.Location = new System.Drawing.Point(4, 22);
            this.TabPage2.Name = "TabPage2";
            this.TabPage2.Size = new System.Drawing.Size(376, 406);
            this.TabPage2.TabIndex = 1;
            this.TabPage2.Text = "Default folders";
            this.TabPage2.Click += new System.EventHandler(this.TabPage2_Click);
            //
            // GroupBox2
            //
            this.GroupBox2.Controls.Add(this.Label5);
            this.GroupBox2.Controls.Add(this.ButtonBrowse);
            this.GroupBox2.Controls.Add(this.TextBoxFolder);
            this.GroupBox2.Controls.Add(this.TextBoxBucket);
            this.GroupBox2.Controls.Add(this.Label11);
            this.GroupBox2.Controls.Add(this.Label10);
            this.GroupBox2.Controls.Add(this.ComboBox2);
            this.GroupBox2.Location = new System.Drawing.Point(24, 16);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(336, 232);
            this.GroupBox2.TabIndex = 23;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Default folders ('Buckets')";
            //
            // Label5
            //
            this.Label5.AutoSize = true;
            this.Label5.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.Label5.Location = new System.Drawing.Point(6, 169);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(222, 13);
            this.Label5.TabIndex = 24;
            this.Label5.Text = "Need more than 12 buckets? See user guide.";
            //
            // ButtonBrowse
            //
            this.ButtonBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonBrowse.Location = new System.Drawing.Point(285, 146);
            this.ButtonBrowse.Name = "ButtonBrowse";
            this.ButtonBrowse.Size = new System.Drawing.Size(32, 20);
            this.ButtonBrowse.TabIndex = 5;
            this.ButtonBrowse.TabStop = false;
            this.ButtonBrowse.Text = "...";
            this.ButtonBrowse.Click += new System.EventHandler(this.ButtonBrowse_Click);
            //
            // TextBoxFolder
            //
            this.TextBoxFolder.BackColor = System.Drawing.Color.White;
            this.TextBoxFolder.Location = new System.Drawing.Point(9, 146);
            this.TextBoxFolder.Name = "TextBoxFolder";
            this.TextBoxFolder.Size = new System.Drawing.Size(270, 20);
            this.TextBoxFolder.TabIndex = 4;
            this.TextBoxFolder.TabStop = false;
            this.TextBoxFolder.TextChanged += new System.EventHandler(this.TextBoxFolder_TextChanged);
            this.TextBoxFolder.Click += new System.EventHandler(this.TextBoxFolder_Click);
            //
            // TextBoxBucket
            //
            this.TextBoxBucket.Location = new System.Drawing.Point(9, 84);
            this.TextBoxBucket.Name = "TextBoxBucket";
            this.TextBoxBucket.Size = new System.Drawing.Size(116, 20);
            this.TextBoxBucket.TabIndex = 3;
            this.TextBoxBucket.TabStop = false;
            this.TextBoxBucket.TextChanged += new System.EventHandler(this.TextBoxBucket_TextChanged);
            //
            // Label11
            //
            this.Label11.Location = new System.Drawing.Point(8, 126);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(97, 16);
            this.Label11.TabIndex = 2;
            this.Label11.Text = "Directory name";
            //
            // Label10
            //
            this.Label10.Location = new System.Drawing.Point(6, 65);
            this.Label10.Name = "Label10";
            this.Label10.Size = new System.Drawing.Size(150, 16);
            this.Label10.TabIndex = 1;
            this.Label10.Text = "Alias (user-friendly name)";
            //
            // ComboBox2
            //
            this.ComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBox2.Location = new System.Drawing.Point(8, 32);
            this.ComboBox2.Name = "ComboBox2";
            this.ComboBox2.Size = new System.Drawing.Size(117, 21);
            this.ComboBox2.TabIndex = 0;
            this.ComboBox2.TabStop = false;
            this.ComboBox2.SelectedIndexChanged += new System.EventHandler(this.ComboBox2_SelectedIndexChanged);
            //
            // TabPage3
            //
            this.TabPage3.Controls.Add(this.GroupBox3);
            this.TabPage3.Location = new System.Drawing.Point(4, 22);
            this.TabPage3.Name = "TabPage3";
            this.TabPage3.Size = new System.Drawing.Size(376, 406);
            this.TabPage3.TabIndex = 2;
            this.TabPage3.Text = "Other settings";
            //
            // GroupBox3
            //
            this.GroupBox3.Controls.Add(this.CheckBoxAutoFile);
            this.GroupBox3.Controls.Add(this.CheckBoxOCRextension);
            this.GroupBox3.Controls.Add(this.GroupBox7);
            this.GroupBox3.Controls.Add(this.Button7);
            this.GroupBox3.Controls.Add(this.Button6);
            this.GroupBox3.Controls.Add(this.Button5);
            this.GroupBox3.Controls.Add(this.LabelLaunchAppC);
            this.GroupBox3.Controls.Add(this.Button4);
            this.GroupBox3.Controls.Add(this.Label20);
            this.GroupBox3.Controls.Add(this.GroupBox6);
            this.GroupBox3.Controls.Add(this.LabelLaunchAppB);
            this.GroupBox3.Controls.Add(this.LabelLaunchApp);
            this.GroupBox3.Controls.Add(this.Button3);
            this.GroupBox3.Controls.Add(this.Label19);
            this.GroupBox3.Controls.Add(this.Button2);
            this.GroupBox3.Controls.Add(this.Label18);
            this.GroupBox3.Controls.Add(this.CheckBoxScannerProgressbar);
            this.GroupBox3.Controls.Add(this.GroupBox4);
            this.GroupBox3.Location = new System.Drawing.Point(24, 16);
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.Size = new System.Drawing.Size(336, 376);
            this.GroupBox3.TabIndex = 25;
            this.GroupBox3.TabStop = false;
            this.GroupBox3.Text = "Other settings";
            //
            // CheckBoxAutoFile
            //
            this.CheckBoxAutoFile.AutoSize = true;
            this.CheckBoxAutoFile.Location = new System.Drawing.Point(200, 313);
            this.CheckBoxAutoFile.Name = "CheckBoxAutoFile";
            this.CheckBoxAutoFile.Size = new System.Drawing.Size(126, 17);
            this.CheckBoxAutoFile.TabIndex = 133;
            this.CheckBoxAutoFile.Text = "Automatic file naming";
            this.CheckBoxAutoFile.UseVisualStyleBackColor = true;
            this.CheckBoxAutoFile.CheckedChanged += new System.EventHandler(this.CheckBoxAutoFile_CheckedChanged);
            //
            // CheckBoxOCRextension
            //
            this.CheckBoxOCRextension.Location = new System.Drawing.Point(6, 336);
            this.CheckBoxOCRextension.Name = "CheckBoxOCRextension";
            this.CheckBoxOCRextension.Size = new System.Drawing.Size(168, 18);
            this.CheckBoxOCRextension.TabIndex = 132;
            this.CheckBoxOCRextension.TabStop = false;
            this.CheckBoxOCRextension.Text = "OCR: use .ozz as extension";
            //
            // GroupBox7
            //
            this.GroupBox7.Controls.Add(this.CheckBoxDuplex);
            this.GroupBox7.Controls.Add(this.CheckBoxDeskew);
            this.GroupBox7.Controls.Add(this.CheckBoxExcludeBlanks);
            this.GroupBox7.Controls.Add(this.CheckBoxDespeckle);
            this.GroupBox7.Controls.Add(this.CheckBoxSeparatorpage);
            this.GroupBox7.Controls.Add(this.CheckBoxInvert);
            this.GroupBox7.Location = new System.Drawing.Point(6, 19);
            this.GroupBox7.Name = "GroupBox7";
            this.GroupBox7.Size = new System.Drawing.Size(169, 108);
            this.GroupBox7.TabIndex = 130;
            this.GroupBox7.TabStop = false;
            this.GroupBox7.Text = "Defaults";
            //
            // Button7
            //
            this.Button7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button7.Location = new System.Drawing.Point(296, 232);
            this.Button7.Name = "Button7";
            this.Button7.Size = new System.Drawing.Size(32, 22);
            this.Button7.TabIndex = 123;
            this.Button7.TabStop = false;
            this.Button7.Text = "canc";
            this.Button7.UseVisualStyleBackColor = true;
            this.Button7.Click += new System.EventHandler(this.Button7_Click);
            //
            // Button6
            //
            this.Button6.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button6.Location = new System.Drawing.Point(296, 192);
            this.Button6.Name = "Button6";
            this.Button6.Size = new System.Drawing.Size(32, 22);
            this.Button6.TabIndex = 122;
            this.Button6.TabStop = false;
            this.Button6.Text = "canc";
            this.Button6.UseVisualStyleBackColor = true;
            this.Button6.Click += new System.EventHandler(this.Button6_Click);
            //
            // Button5
            //
            this.Button5.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button5.Location = new System.Drawing.Point(296, 152);
            this.Button5.Name = "Button5";
            this.Button5.Size = new System.Drawing.Size(32, 22);
            this.Button5.TabIndex = 121;
            this.Button5.TabStop = false;
            this.Button5.Text = "canc";
            this.Button5.UseVisualStyleBackColor = true;
            this.Button5.Click += new System.EventHandler(this.Button5_Click);
            //
            // LabelLaunchAppC
            //
            this.LabelLaunchAppC.BackColor = System.Drawing.Color.White;
            this.LabelLaunchAppC.Location = new System.Drawing.Point(6, 233);
            this.LabelLaunchAppC.Name = "LabelLaunchAppC";
            this.LabelLaunchAppC.ReadOnly = true;
            this.LabelLaunchAppC.Size = new System.Drawing.Size(260, 20);
            this.LabelLaunchAppC.TabIndex = 107;
            this.LabelLaunchAppC.TabStop = false;
            //
            // Button4
            //
            this.Button4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Button4.Location = new System.Drawing.Point(268, 232);
            this.Button4.Name = "Button4";
            this.Button4.Size = new System.Drawing.Size(28, 22);
            this.Button4.TabIndex = 119;
            this.Button4.TabStop = false;
            this.Button4.Text = "...";
            this.Button4.Click += new System.EventHandler(this.Button4_Click);
            //
            // Label20
            //
            this.Label20.Location = new System.Drawing.Point(3, 216);
            this.Label20.Name = "Label20";
            this.Label20.Size = new System.Drawing.Size(128, 16);
            this.Label20.TabIndex = 118;
            this.Label20.Text = "Launch Application C";
            //
            // GroupBox6
            //
            this.GroupBox6.Controls.Add(this.LinkLabel1);
            this.GroupBox6.Controls.Add(this.TextBoxCustomSeparator);
            this.GroupBox6.Location = new System.Drawing.Point(6, 258);
            this.GroupBox6.Name = "GroupBox6";
            this.GroupBox6.Size = new System.Drawing.Size(192, 46);
            this.GroupBox6.TabIndex = 116;
            this.GroupBox6.TabStop = false;
            this.GroupBox6.Text = "Custom separator pages";
            //
            // LinkLabel1
            //
            this.LinkLabel1.AutoSize = true;
            this.LinkLabel1.LinkColor = System.Drawing.Color.FromArgb(12, 95, 161);
            this.LinkLabel1.Location = new System.Drawing.Point(146, 21);
            this.LinkLabel1.Name = "LinkLabel1";
            this.LinkLabel1.Size = new System.Drawing.Size(35, 13);
            this.LinkLabel1.TabIndex = 6;
            this.LinkLabel1.TabStop = true;
            this.LinkLabel1.Text = "Help?";
            this.LinkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkLabel1_LinkClicked);
            //
            // TextBoxCustomSeparator
            //
            this.TextBoxCustomSeparator.Location = new System.Drawing.Point(7, 21);
            this.TextBoxCustomSeparator.Name = "TextBoxCustomSeparator";
            this.TextBoxCustomSeparator.Size = new System.Drawing.Size(133, 20);
            this.TextBoxCustomSeparator.TabIndex = 108;
            this.TextBoxCustomSeparator.TabStop = false;
            //
            // LabelLaunchAppB
            //
            this.LabelLaunchAppB.BackColor = System.Drawing.Color.White;
            this.LabelLaunchAppB.Location = new System.Drawing.Point(6, 193);
            this.LabelLaunchAppB.Name = "LabelLaunchAppB";
            this.LabelLaunchAppB.ReadOnly = true;
            this.LabelLaunchAppB.Size = new System.Drawing.Size(260, 20);
            this.LabelLaunchAppB.TabIndex = 106;
            this.LabelLaunchAppB.TabStop = false;
            //
            // LabelLaunchApp
            //
            this.LabelLaunchApp.BackColor = System.Drawing.Color.White;
            this.LabelLaunchApp.Location = new System.Drawing.Point(6, 153);
            this.LabelLaunchApp.Name = "LabelLaunchApp";
            this.LabelLaunchApp.ReadOnly = true;
            this.LabelLaunchApp.Size = new System.Drawing.Size(260, 20);
            this.LabelLaunchApp.TabIndex = 105;
            this.LabelLaunchApp.TabStop = false;
            //
            // Button3
            //
            this.Button3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Button3.Location = new System.Drawing.Point(268, 192);
            this.Button3.Name = "Button3";
            this.Button3.Size = new System.Drawing.Size(28, 22);
            this.Button3.TabIndex = 112;
            this.Button3.TabStop = false;
            this.Button3.Text = "...";
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            //
            // Label19
            //
            this.Label19.Location = new System.Drawing.Point(3, 176);
            this.Label19.Name = "Label19";
            this.Label19.Size = new System.Drawing.Size(128, 16);
            this.Label19.TabIndex = 111;
            this.Label19.Text = "Launch Application B";
            //
            // Button2
            //
            this.Button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.Button2.Location = new System.Drawing.Point(268, 152);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(28, 22);
            this.Button2.TabIndex = 109;
            this.Button2.TabStop = false;
            this.Button2.Text = "...";
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            //
            // Label18
            //
            this.Label18.Location = new System.Drawing.Point(3, 137);
            this.Label18.Name = "Label18";
            this.Label18.Size = new System.Drawing.Size(128, 16);
            this.Label18.TabIndex = 108;
            this.Label18.Text = "Launch Application A";
            //
            // CheckBoxScannerProgressbar
            //
            this.CheckBoxScannerProgressbar.Checked = true;
            this.CheckBoxScannerProgressbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxScannerProgressbar.Location = new System.Drawing.Point(6, 312);
            this.CheckBoxScannerProgressbar.Name = "CheckBoxScannerProgressbar";
            this.CheckBoxScannerProgressbar.Size = new System.Drawing.Size(168, 18);
            this.CheckBoxScannerProgressbar.TabIndex = 106;
            this.CheckBoxScannerProgressbar.TabStop = false;
            this.CheckBoxScannerProgressbar.Text = "Show scanner progress bar";
            //
            // GroupBox4
            //
            this.GroupBox4.Controls.Add(this.Label17);
            this.GroupBox4.Controls.Add(this.Label13);
            this.GroupBox4.Controls.Add(this.TextBoxIncrement);
            this.GroupBox4.Controls.Add(this.TextBoxSerialFormat);
            this.GroupBox4.Location = new System.Drawing.Point(190, 19);
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.Size = new System.Drawing.Size(136, 108);
            this.GroupBox4.TabIndex = 104;
            this.GroupBox4.TabStop = false;
            this.GroupBox4.Text = "Serialization";
            //
            // Label17
            //
            this.Label17.Location = new System.Drawing.Point(8, 58);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(56, 16);
            this.Label17.TabIndex = 106;
            this.Label17.Text = "Increment";
            //
            // Label13
            //
            this.Label13.Location = new System.Drawing.Point(8, 28);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(40, 16);
            this.Label13.TabIndex = 105;
            this.Label13.Text = "Format";
            //
            // TextBoxIncrement
            //
            this.TextBoxIncrement.BackColor = System.Drawing.Color.White;
            this.TextBoxIncrement.Location = new System.Drawing.Point(64, 56);
            this.TextBoxIncrement.Name = "TextBoxIncrement";
            this.TextBoxIncrement.Size = new System.Drawing.Size(56, 20);
            this.TextBoxIncrement.TabIndex = 104;
            this.TextBoxIncrement.TabStop = false;
            this.TextBoxIncrement.Text = "1";
            this.TextBoxIncrement.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            //
            // ButtonSaveSetup
            //
            this.ButtonSaveSetup.Location = new System.Drawing.Point(210, 465);
            this.ButtonSaveSetup.Name = "ButtonSaveSetup";
            this.ButtonSaveSetup.Size = new System.Drawing.Size(88, 24);
            this.ButtonSaveSetup.TabIndex = 26;
            this.ButtonSaveSetup.Text = "Save";
            this.ButtonSaveSetup.UseVisualStyleBackColor = true;
            this.ButtonSaveSetup.Click += new System.EventHandler(this.ButtonSaveSetup_Click);
            //
            // FormSetup
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(418, 497);
            this.Controls.Add(this.ButtonSaveSetup);
            this.Controls.Add(this.TabControl1);
            this.Controls.Add(this.ButtonClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSetup";
            this.ShowInTaskbar = false;
            this.Text = "Setup";
            this.TabControl1.ResumeLayout(false);
            this.TabPage1.ResumeLayout(false);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.GroupBoxScanSize.ResumeLayout(false);
            this.GroupBoxScanSize.PerformLayout();
            this.TabPage2.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.TabPage3.ResumeLayout(false);
            this.GroupBox3.ResumeLayout(false);
            this.GroupBox3.PerformLayout();
            this.GroupBox7.ResumeLayout(false);
            this.GroupBox6.ResumeLayout(false);
            this.GroupBox6.PerformLayout();
            this.GroupBox4.ResumeLayout(false);
            this.GroupBox4.PerformLayout();
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.FolderBrowserDialog FolderBrowserDialog1;
        internal System.Windows.Forms.Button ButtonClose;
        internal System.Windows.Forms.ToolTip ToolTip1;
        internal System.Windows.Forms.OpenFileDialog OpenFileDialog1;
        internal System.Windows.Forms.TabControl TabControl1;
        internal System.Windows.Forms.TabPage TabPage1;
        internal System.Windows.Forms.TabPage TabPage2;
        internal System.Windows.Forms.TabPage TabPage3;
        internal System.Windows.Forms.GroupBox GroupBox3;
        internal System.Windows.Forms.TextBox LabelLaunchAppB;
        internal System.Windows.Forms.TextBox LabelLaunchApp;
        internal System.Windows.Forms.Button Button3;
        internal System.Windows.Forms.Label Label19;
        internal System.Windows.Forms.Button Button2;
        internal System.Windows.Forms.Label Label18;
        internal System.Windows.Forms.CheckBox CheckBoxScannerProgressbar;
        internal System.Windows.Forms.GroupBox GroupBox4;
        internal System.Windows.Forms.Label Label17;
        internal System.Windows.Forms.Label Label13;
        internal System.Windows.Forms.TextBox TextBoxIncrement;
        internal System.Windows.Forms.TextBox TextBoxSerialFormat;
        internal System.Windows.Forms.GroupBox GroupBox2;
        internal System.Windows.Forms.Button ButtonBrowse;
        internal System.Windows.Forms.TextBox TextBoxFolder;
        internal System.Windows.Forms.TextBox TextBoxBucket;
        internal System.Windows.Forms.Label Label11;
        internal System.Windows.Forms.Label Label10;
        internal System.Windows.Forms.ComboBox ComboBox2;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.Label Label16;
        internal System.Windows.Forms.Label Label15;
        internal System.Windows.Forms.TextBox TextBoxThreshold;
        internal System.Windows.Forms.Label Label14;
        internal System.Windows.Forms.Label Label12;
        internal System.Windows.Forms.Button ButtonDelete;
        internal System.Windows.Forms.ComboBox ComboBoxBPP;
        internal System.Windows.Forms.ComboBox ComboBox1;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.Label LabelHeight;
        internal System.Windows.Forms.Label LabelWidth;
        internal System.Windows.Forms.Label LabelTop;
        internal System.Windows.Forms.Label LabelLeft;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox TextBoxContrast;
        internal System.Windows.Forms.TextBox TextBoxBrightness;
        internal System.Windows.Forms.TextBox TextBoxResolution;
        internal System.Windows.Forms.TextBox TextBoxHeight;
        internal System.Windows.Forms.TextBox TextBoxWidth;
        internal System.Windows.Forms.TextBox TextBoxTop;
        internal System.Windows.Forms.TextBox TextBoxLeft;
        internal System.Windows.Forms.TextBox TextBoxDescription;
        internal System.Windows.Forms.GroupBox GroupBox6;
        internal System.Windows.Forms.TextBox LabelLaunchAppC;
        internal System.Windows.Forms.Button Button4;
        internal System.Windows.Forms.Button Button6;
        internal System.Windows.Forms.Button Button5;
        internal System.Windows.Forms.Button Button7;
        internal System.Windows.Forms.TextBox TextBoxCustomSeparator;
        internal System.Windows.Forms.LinkLabel LinkLabel1;
        internal System.Windows.Forms.CheckBox CheckBoxInvert;
        internal System.Windows.Forms.CheckBox CheckBoxDespeckle;
        internal System.Windows.Forms.CheckBox CheckBoxDeskew;
        internal System.Windows.Forms.GroupBox GroupBox7;
        internal System.Windows.Forms.CheckBox CheckBoxExcludeBlanks;
        internal System.Windows.Forms.CheckBox CheckBoxSeparatorpage;
        internal System.Windows.Forms.CheckBox CheckBoxDuplex;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.ComboBox ComboBoxUnits;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.CheckBox CheckBoxOCRextension;
        internal System.Windows.Forms.ComboBox ComboBoxScanSize;
        internal System.Windows.Forms.GroupBox GroupBoxScanSize;
        internal System.Windows.Forms.Label Label21;
        internal System.Windows.Forms.Button ButtonSaveSetup;
        internal System.Windows.Forms.CheckBox CheckBoxAutoFile;
        internal System.Windows.Forms.Label Label20;
    }
}
