/*
 * Backs the setup dialog, which reads and writes three ResX settings files named by
 * ModuleGlobal.setup2, setup5 and setup6. General options from setup2 are loaded when the form
 * loads. Scanning presets (setup5) and default folders (setup6) are read only when their tab is
 * selected, into the 13-slot arrays templatearray2 and folderarray2, whose index 0 lines up with
 * the "[SELECT]" entry at the top of each combo box. Each preset or folder is one comma-separated
 * string, so the selected combo index is both the slot the edit fields load from and the slot the
 * save and delete routines write back. The single Save button dispatches on the current tab to
 * savesetup5, savesetup6 or savesetup2, and some saves also update ModuleGlobal values directly.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace Scan
{
    public partial class FormSetup : Form
    {
        /// <summary>
        /// Unit index taken from ModuleGlobal.isMetric at load: 0 for inches, 1 for centimeters,
        /// matching the order of the ComboBoxUnits items. It is also the default unit for a new
        /// preset in an empty slot.
        /// </summary>
        private int munits = 0;
        /// <summary>
        /// Copies of the three launch-application paths, taken at load before the settings file
        /// fills the boxes, so they hold the text the boxes had when the form was built, not the
        /// saved paths.
        /// </summary>
        private string appA;
        private string appB;
        private string appC;

        /// <summary>
        /// Preset records for slots 1 to 12; index 0 stays unused so it lines up with "[SELECT]" at
        /// ComboBox1 index 0. Slots start null, and the VB string comparisons below treat null like
        /// an empty string, so an unread slot counts as empty. Record layout:
        /// name,left,top,width,height,resolution,bpp index,brightness,contrast,threshold,units
        /// index,paper size index.
        /// </summary>
        private string[] templatearray2 = new string[13];
        /// <summary>
        /// Folder records of the form "alias,directory" for slots 1 to 12, indexed like ComboBox2
        /// with index 0 unused.
        /// </summary>
        private string[] folderarray2 = new string[13];

        public FormSetup()
        {
            // Load is hooked before InitializeComponent; the handler runs later, before the form
            // is first shown, when all controls exist.
            this.Load += this.FormSetup_Load;
            InitializeComponent();
        }

        /// <summary>
        /// Fills the fixed combo lists, sets the default unit, then loads the "Other settings" tab
        /// from the general-settings file; the other two tabs are loaded later by
        /// TabControl1_SelectedIndexChanged.
        /// </summary>
        private void FormSetup_Load(object sender, EventArgs e)
        {
            // Fallback if the enumerator yields null as Current; a default DictionaryEntry has a
            // null Key, so ToString on it throws and the per-entry catch below skips that entry.
            DictionaryEntry entry = default(DictionaryEntry);
            appA = LabelLaunchApp.Text;
            appB = LabelLaunchAppB.Text;
            appC = LabelLaunchAppC.Text;

            // The position of each item is what a preset stores as its paper size index, so index
            // 0 "Specify any size" is the one that enables the custom size boxes, and reordering
            // these items would change the meaning of saved presets.
            ComboBoxScanSize.Items.Clear();
            ComboBoxScanSize.Items.Add("Specify any size");
            ComboBoxScanSize.Items.Add("A4");
            ComboBoxScanSize.Items.Add("USLETTER");
            ComboBoxScanSize.Items.Add("USLEGAL");
            ComboBoxScanSize.Items.Add("A5");
            ComboBoxScanSize.Items.Add("A6");
            ComboBoxScanSize.Items.Add("A3");
            ComboBoxScanSize.Items.Add("A2");
            ComboBoxScanSize.Items.Add("A1");
            ComboBoxScanSize.Items.Add("A0");
            ComboBoxScanSize.Items.Add("C5");
            ComboBoxScanSize.Items.Add("C6");
            ComboBoxScanSize.Items.Add("B5");
            ComboBoxScanSize.Items.Add("ISOB6");
            ComboBoxScanSize.Items.Add("USEXECUTIVE");
            ComboBoxScanSize.Items.Add("USLEDGER");
            ComboBoxScanSize.Items.Add("USSTATEMENT");
            ComboBoxScanSize.Items.Add("BUSINESSCARD");
            ComboBoxScanSize.Items.Add("None");

            // Indices 0, 1 and 2 of this list are what presets store in their bits-per-pixel
            // field.
            ComboBoxBPP.Items.Clear();
            ComboBoxBPP.Items.Add("Black and white");
            ComboBoxBPP.Items.Add("8-bit Gray");
            ComboBoxBPP.Items.Add("24-bit full color");
            ComboBoxBPP.SelectedIndex = 0;

            // Both combo boxes get only the "[SELECT]" placeholder here; the twelve slot entries
            // are added on the first visit to their tab, which tests for Count == 1.
            ComboBox1.Items.Clear();
            ComboBox2.Items.Clear();
            ComboBox1.Items.Add("[SELECT]");
            ComboBox2.Items.Add("[SELECT]");

            ComboBoxUnits.Items.Clear();
            ComboBoxUnits.Items.Add("Inches");
            ComboBoxUnits.Items.Add("Centimeters");
            //
            //  Handle metric unit option
            //
            if (ModuleGlobal.isMetric)
            {
                munits = 1;
            }
            else
            {
                munits = 0;
            }
            // Setting the index can raise ComboBoxUnits_SelectedIndexChanged, which writes the
            // same caption as the lines below.
            ComboBoxUnits.SelectedIndex = munits;
            if (munits == 0)
            {
                GroupBoxScanSize.Text = "Optional size spec (" + "Inches" + ")";
            }
            else
            {
                GroupBoxScanSize.Text = "Optional size spec (cm)";
            }
            //
            //  Handle custom serial format and increment
            //
            TextBoxIncrement.Text = Conversions.ToString(1);
            // Defaults that stand when the settings file is missing or lacks the key: serial
            // suffix "_00001" and increment 1.
            TextBoxSerialFormat.Text = "_00001";
            string setuparchieve_localFilename = ModuleGlobal.setup2;
            if (File.Exists(setuparchieve_localFilename))
            {
                DictionaryEntry objectValue;
                // Reads the general-settings file entry by entry; keys not matched below, such as
                // the OCRExtension key that savesetup2 writes, are read and ignored.
                ResXResourceReader resXResourceReader = new ResXResourceReader(setuparchieve_localFilename);
                IDictionaryEnumerator enumerator = resXResourceReader.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    {
                        var withBlock = enumerator;
                        objectValue = (DictionaryEntry)(withBlock.Current == null ? entry : withBlock.Current);
                    }
                    // Each entry is parsed in its own try, so a value that fails conversion, such
                    // as "abc" for a boolean, drops only that one setting and the loop goes on to
                    // the next entry.
                    try
                    {
                        // CompareString with false is a binary, case-sensitive comparison, so a
                        // key stored as "duplex" would not match "Duplex".
                        var key = objectValue.Key.ToString();
                        if (Operators.CompareString(key, "SerialFormat", false) == 0)
                        {
                            TextBoxSerialFormat.Text = objectValue.Value.ToString();
                            // An empty stored format falls back to the default suffix.
                            if (Operators.CompareString(TextBoxSerialFormat.Text, "", false) == 0)
                                TextBoxSerialFormat.Text = "_00001";
                        }
                        else if (Operators.CompareString(key, "LaunchApp", false) == 0)
                        {
                            LabelLaunchApp.Text = objectValue.Value.ToString();
                        }
                        else if (Operators.CompareString(key, "LaunchAppB", false) == 0)
                        {
                            LabelLaunchAppB.Text = objectValue.Value.ToString();
                        }
                        else if (Operators.CompareString(key, "LaunchAppC", false) == 0)
                        {
                            LabelLaunchAppC.Text = objectValue.Value.ToString();
                        }
                        else if (Operators.CompareString(key, "ScannerProgressbar", false) == 0)
                        {
                            // The progress-bar flag goes into ModuleGlobal as well as the check
                            // box, so it is in effect even if the user never saves.
                            ModuleGlobal.showprogressbar = Conversions.ToBoolean(objectValue.Value.ToString());
                            CheckBoxScannerProgressbar.Checked = ModuleGlobal.showprogressbar;
                        }
                        else if (Operators.CompareString(key, "ExcludeBlanks", false) == 0)
                        {
                            CheckBoxExcludeBlanks.Checked = Conversions.ToBoolean(objectValue.Value.ToString());
                        }
                        else if (Operators.CompareString(key, "AutoInvert", false) == 0)
                        {
                            CheckBoxInvert.Checked = Conversions.ToBoolean(objectValue.Value.ToString());
                        }
                        else if (Operators.CompareString(key, "Duplex", false) == 0)
                        {
                            CheckBoxDuplex.Checked = Conversions.ToBoolean(objectValue.Value.ToString());
                        }
                        else if (Operators.CompareString(key, "SeparatorPage", false) == 0)
                        {
                            CheckBoxSeparatorpage.Checked = Conversions.ToBoolean(objectValue.Value.ToString());
                        }
                        else if (Operators.CompareString(key, "Deskew", false) == 0)
                        {
                            CheckBoxDeskew.Checked = Conversions.ToBoolean(objectValue.Value.ToString());
                        }
                        else if (Operators.CompareString(key, "Despeckle", false) == 0)
                        {
                            CheckBoxDespeckle.Checked = Conversions.ToBoolean(objectValue.Value.ToString());
                        }
                        else if (Operators.CompareString(key, "NoiseLevel", false) == 0)
                        {
                            // The noise level is kept only in ModuleGlobal; no control on this
                            // form shows it.
                            ModuleGlobal.noiselevel = Conversions.ToSingle(objectValue.Value.ToString());
                        }
                        else if (Operators.CompareString(key, "AutoFile", false) == 0)
                        {
                            // Stored in ModuleGlobal here and copied to CheckBoxAutoFile after the
                            // loop.
                            ModuleGlobal.autofilenaming = Conversions.ToBoolean(objectValue.Value.ToString());
                        }
                        else if (Operators.CompareString(key, "Increment", false) == 0)
                        {
                            TextBoxIncrement.Text = objectValue.Value.ToString();
                            if (Conversions.ToDouble(TextBoxIncrement.Text) < 1)
                                TextBoxIncrement.Text = Conversions.ToString(1);
                        }
                        else if (Operators.CompareString(key, "CustomSeparator", false) == 0)
                        {
                            // Kept as typed; the syntax is described by LinkLabel1_LinkClicked and
                            // is not checked anywhere in this form.
                            TextBoxCustomSeparator.Text = objectValue.Value.ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        ProjectData.SetProjectError(ex);
                        ProjectData.ClearProjectError();
                    }
                }
                resXResourceReader.Close();
            }

            // Both boxes are set from ModuleGlobal rather than the file; for AutoFile the global
            // was just updated from the file above. A change of CheckBoxAutoFile.Checked here
            // raises CheckBoxAutoFile_CheckedChanged.
            CheckBoxOCRextension.Checked = ModuleGlobal.OCRextension;
            CheckBoxAutoFile.Checked = ModuleGlobal.autofilenaming;

            // Opens on the third tab, "Other settings", whose values were filled in above; the
            // presets and folders tabs read their files only when selected.
            TabControl1.SelectedIndex = 2;
            FolderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;
        }

        /// <summary>
        /// Loads the preset in the selected slot into the edit fields, or fills defaults for an
        /// empty slot; the "[SELECT]" entry locks every field instead.
        /// </summary>
        private void ComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] stringArray;
            string resxString;
            int yres_units = 0;
            // Index 0 is "[SELECT]": every preset field is blanked and disabled, and Save and
            // Delete stay disabled until a numbered slot is chosen.
            if (ComboBox1.SelectedIndex == 0)
            {
                TextBoxDescription.Text = "";
                TextBoxLeft.Text = "";
                TextBoxTop.Text = "";
                TextBoxWidth.Text = "";
                TextBoxHeight.Text = "";
                TextBoxResolution.Text = "";
                ComboBoxBPP.SelectedIndex = -1;
                TextBoxBrightness.Text = "";
                TextBoxContrast.Text = "";
                TextBoxThreshold.Text = "";
                TextBoxDescription.Enabled = false;
                TextBoxLeft.Enabled = false;
                TextBoxTop.Enabled = false;
                TextBoxWidth.Enabled = false;
                TextBoxHeight.Enabled = false;
                TextBoxResolution.Enabled = false;
                ComboBoxBPP.Enabled = false;
                ComboBoxScanSize.Enabled = false;
                TextBoxBrightness.Enabled = false;
                TextBoxContrast.Enabled = false;
                TextBoxThreshold.Enabled = false;
                ButtonDelete.Enabled = false;
                ButtonSaveSetup.Enabled = false;
            }
            else
            {
                TextBoxDescription.Enabled = true;
                TextBoxLeft.Enabled = true;
                TextBoxTop.Enabled = true;
                TextBoxWidth.Enabled = true;
                TextBoxHeight.Enabled = true;
                TextBoxResolution.Enabled = true;
                ComboBoxBPP.Enabled = true;
                ComboBoxScanSize.Enabled = true;
                TextBoxBrightness.Enabled = true;
                TextBoxContrast.Enabled = true;
                TextBoxThreshold.Enabled = true;
                ButtonDelete.Enabled = true;
                ButtonSaveSetup.Enabled = true;
                // Resetting to "Specify any size" first runs
                // ComboBoxScanSize_SelectedIndexChanged, which enables the size boxes; a stored
                // paper index set further down may disable them again.
                ComboBoxScanSize.SelectedIndex = 0;
                resxString = templatearray2[ComboBox1.SelectedIndex];
                if (Operators.CompareString(resxString, "", false) != 0)
                {
                    // Eleven commas are appended so the split always yields twelve fields, even
                    // from a shorter record; with a limit of 12, the surplus lands in the last
                    // field. For "Receipts,0,0,8.5,11,300,0,0,0,50,0,2" the last field becomes "2"
                    // plus eleven commas, and Conversion.Val stops at the first comma, giving
                    // paper size 2 (USLETTER), which disables the size boxes.
                    resxString = resxString + ",,,,,,,,,,,";
                    stringArray = resxString.Split(Conversions.ToCharArrayRankOne(","), 12, System.StringSplitOptions.None);
                    TextBoxDescription.Text = stringArray[0];
                    // Conversion.Val turns blank or non-numeric text into 0, so fields missing
                    // from a short record load as 0 instead of throwing.
                    TextBoxLeft.Text = Conversions.ToString(Conversion.Val(stringArray[1]));
                    TextBoxTop.Text = Conversions.ToString(Conversion.Val(stringArray[2]));
                    TextBoxWidth.Text = Conversions.ToString(Conversion.Val(stringArray[3]));
                    TextBoxHeight.Text = Conversions.ToString(Conversion.Val(stringArray[4]));
                    TextBoxResolution.Text = Conversions.ToString(Conversion.Val(stringArray[5]));
                    // Bits per pixel, paper size and units are indices into their combo boxes; a
                    // stored index outside the item range makes the SelectedIndex setter throw.
                    ComboBoxBPP.SelectedIndex = Convert.ToInt32(Math.Round(Conversion.Val(stringArray[6])));
                    TextBoxBrightness.Text = Conversions.ToString(Conversion.Val(stringArray[7]));
                    TextBoxContrast.Text = Conversions.ToString(Conversion.Val(stringArray[8]));
                    TextBoxThreshold.Text = Conversions.ToString(Conversion.Val(stringArray[9]));
                    yres_units = Convert.ToInt32(Math.Round(Conversion.Val(stringArray[10])));
                    ComboBoxScanSize.SelectedIndex = Convert.ToInt32(Math.Round(Conversion.Val(stringArray[11])));
                    // Units are applied after the paper size; the change raises
                    // ComboBoxUnits_SelectedIndexChanged, whose caption is then replaced by the
                    // lines below.
                    ComboBoxUnits.SelectedIndex = yres_units;
                }
                else
                {
                    // An empty slot starts a new preset: brightness and contrast 0, threshold 50,
                    // bits per pixel "Black and white", and paper USLETTER when the units box
                    // shows inches, A4 otherwise.
                    TextBoxDescription.Text = "";
                    TextBoxLeft.Text = "";
                    TextBoxTop.Text = "";
                    TextBoxWidth.Text = "";
                    TextBoxHeight.Text = "";
                    TextBoxResolution.Text = "";
                    ComboBoxBPP.SelectedIndex = -1;
                    TextBoxBrightness.Text = Conversions.ToString(0);
                    TextBoxContrast.Text = Conversions.ToString(0);
                    TextBoxThreshold.Text = Conversions.ToString(50);
                    // For a new slot the caption follows the form's default unit, not necessarily
                    // what the units box shows.
                    yres_units = munits;
                    if (ComboBoxUnits.SelectedIndex == 0)
                        ComboBoxScanSize.SelectedIndex = 2;
                    else
                    {
                        ComboBoxScanSize.SelectedIndex = 1;
                    }
                    ComboBoxBPP.SelectedIndex = 0;
                }
                if (yres_units == 0)
                {
                    GroupBoxScanSize.Text = "Optional size spec (" + "Inch" + ")";
                }
                else
                {
                    GroupBoxScanSize.Text = "Optional size spec (cm)";
                }
                TextBoxDescription.Focus();
            }
        }

        /// <summary>
        /// Saves the edited preset into the slot selected in ComboBox1 once every check passes; a
        /// failed check shows a warning, focuses the field and returns without touching the file.
        /// On success all twelve slots are written as Template1 to Template12 in slot order, the
        /// form closes, and the message tells the user that a restart is needed.
        /// </summary>
        public void savesetup5()
        {
            string msg;
            string msg1;
            string setup5_localFilename;
            ResXResourceWriter resSetupFile;
            string resxString;
            int i;
            System.Exception excep;
            int lastSlot;

            // A comma in the name would shift every later field, since the record is
            // comma-separated and read back by position.
            if (TextBoxDescription.Text.IndexOf(",") != -1)
            {
                System.Windows.Forms.MessageBox.Show("Friendly name must not include a comma.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxDescription.Focus();
            }
            else
            {
                if (Operators.CompareString(TextBoxDescription.Text.Trim(), "", false) == 0)
                {
                    System.Windows.Forms.MessageBox.Show("A Friendly Name must be specified.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    TextBoxDescription.Focus();
                }
                else
                {
                    //  Validate input fields
                    msg = "Invalid entry. A valid numeric value must be entered. All fields must be completed.";
                    msg1 = "Invalid entry. Select a paper format from the download list, or sepcify the dimensions.";
                    // The size boxes are checked only while GroupBoxScanSize is enabled, which
                    // ComboBoxScanSize_SelectedIndexChanged allows just for "Specify any size";
                    // with a named paper format the size text is saved as it stands. Width and
                    // height must be at least 0.1, while left and top need only be numeric, so 0
                    // or a negative value passes.
                    if (GroupBoxScanSize.Enabled)         //  only validate if enabled
                    {
                        if (!Versioned.IsNumeric(TextBoxLeft.Text))
                        {
                            System.Windows.Forms.MessageBox.Show(msg1, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            TextBoxLeft.Focus();
                            return;
                        }
                        else if (!Versioned.IsNumeric(TextBoxTop.Text))
                        {
                            System.Windows.Forms.MessageBox.Show(msg1, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            TextBoxTop.Focus();
                            return;
                        }
                        else if (!Versioned.IsNumeric(TextBoxWidth.Text) | Conversion.Val(TextBoxWidth.Text) < 0.1)
                        {
                            System.Windows.Forms.MessageBox.Show(msg1, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            TextBoxWidth.Focus();
                            return;
                        }
                        else if (!Versioned.IsNumeric(TextBoxHeight.Text) | Conversion.Val(TextBoxHeight.Text) < 0.1)
                        {
                            System.Windows.Forms.MessageBox.Show(msg1, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            TextBoxHeight.Focus();
                            return;
                        }
                    }
                    // Resolution must be numeric and at least 1; brightness, contrast and
                    // threshold get no range check, only conversion by Val, so "abc" is stored as
                    // 0.
                    if (!Versioned.IsNumeric(TextBoxResolution.Text) | Conversion.Val(TextBoxResolution.Text) < 1)
                    {
                        System.Windows.Forms.MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        TextBoxResolution.Focus();
                    }
                    else if (ComboBoxBPP.SelectedIndex == -1)
                        System.Windows.Forms.MessageBox.Show("Invalid entry. A Bits-per-pixel must be selected.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                    {
                        // Writing the Val results back into the boxes shows the user the number
                        // that will be stored, for example "12abc" becomes "12".
                        TextBoxBrightness.Text = Conversions.ToString(Conversion.Val(TextBoxBrightness.Text));
                        TextBoxContrast.Text = Conversions.ToString(Conversion.Val(TextBoxContrast.Text));
                        try
                        {
                            setup5_localFilename = ModuleGlobal.setup5;
                            // Every slot is written: the slots before the selected one, then the
                            // edited record, then the slots after it up to 12. Empty slots are
                            // written as empty strings so that the positional read in
                            // TabControl1_SelectedIndexChanged keeps each preset at its number.
                            resSetupFile = new ResXResourceWriter(setup5_localFilename);
                            // For slot 1 this upper bound is 0, so no earlier slot is written.
                            int previousSlot = checked(ComboBox1.SelectedIndex - 1);
                            for (i = 1; i <= previousSlot; i++)
                            {
                                resxString = templatearray2[i];
                                if (Operators.CompareString(resxString, "", false) != 0)
                                    resSetupFile.AddResource("Template" + Conversions.ToString(i), resxString);
                                else
                                    resSetupFile.AddResource("Template" + Conversions.ToString(i), "");
                            }
                            // Builds the twelve fields in the order ComboBox1_SelectedIndexChanged
                            // reads them, e.g. "Receipts,0,0,8.5,11,300,0,0,0,50,0,2"; the last
                            // field has no trailing comma.
                            resxString = TextBoxDescription.Text.Trim() + ",";                         // Name
                            resxString = resxString + TextBoxLeft.Text.Trim() + ",";                    // Left
                            resxString = resxString + TextBoxTop.Text.Trim() + ",";                     // Top
                            resxString = resxString + TextBoxWidth.Text.Trim() + ",";                   // Width
                            resxString = resxString + TextBoxHeight.Text.Trim() + ",";                  // Height
                            resxString = resxString + TextBoxResolution.Text.Trim() + ",";              // Resolution
                            resxString = resxString + ComboBoxBPP.SelectedIndex.ToString() + ",";       // BPP
                            resxString = resxString + Conversions.ToString(Conversion.Val(TextBoxBrightness.Text.Trim())) + ",";    // Brightness
                            resxString = resxString + Conversions.ToString(Conversion.Val(TextBoxContrast.Text.Trim())) + ",";      // Contrast
                            resxString = resxString + Conversions.ToString(Conversion.Val(TextBoxThreshold.Text.Trim())) + ",";     // Threshold
                            resxString = resxString + Conversions.ToString(ComboBoxUnits.SelectedIndex) + ",";                      // Units
                            resxString = resxString + Conversions.ToString(ComboBoxScanSize.SelectedIndex);                         // size spec
                            resSetupFile.AddResource("Template" + Conversions.ToString(ComboBox1.SelectedIndex), resxString);
                            // The in-memory slot and, below, the combo label are updated to match
                            // what was written.
                            templatearray2[ComboBox1.SelectedIndex] = resxString;
                            int nextSlot = checked(ComboBox1.SelectedIndex + 1);
                            // 12 is the last slot, the upper bound of templatearray2.
                            lastSlot = 12;
                            for (i = nextSlot; i <= lastSlot; i++)
                            {
                                resxString = templatearray2[i];
                                if (Operators.CompareString(resxString, "", false) != 0)
                                    resSetupFile.AddResource("Template" + Conversions.ToString(i), resxString);
                                else
                                    resSetupFile.AddResource("Template" + Conversions.ToString(i), "");
                            }
                            resSetupFile.Close();
                            ComboBox1.Items[ComboBox1.SelectedIndex] = TextBoxDescription.Text;
                            System.Windows.Forms.MessageBox.Show("Settings saved\r\n\r\nFor the specifications to take effect, you must restart the program.", "Setup", MessageBoxButtons.OK);
                            Close();
                        }
                        catch (System.Exception exception1)
                        {
                            // A failure while creating or writing the file is shown as a message,
                            // and the form stays open.
                            ProjectData.SetProjectError(exception1);
                            excep = exception1;
                            System.Windows.Forms.MessageBox.Show(excep.Message, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            ProjectData.ClearProjectError();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the directory from the folder picker; cancel leaves the box unchanged. The
        /// resulting TextChanged can enable Save.
        /// </summary>
        private void ButtonBrowse_Click(object sender, EventArgs e)
        {
            if (FolderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                TextBoxFolder.Text = FolderBrowserDialog1.SelectedPath;
        }

        /// <summary>
        /// Validates the alias and directory for the slot chosen in ComboBox2, then rewrites the
        /// folder file from all slots, packing the non-empty entries to the front. An alias
        /// starting with "folder #" is refused with only a beep, because that is the placeholder
        /// label given to empty slots.
        /// </summary>
        public void savesetup6()
        {
            string[] newFolderarray;
            int folder_Count;
            string setup_localfilename;
            ResXResourceWriter resSetupFile;
            int i;
            int upperlimit;
            string resxString;
            System.Exception excep;

            if (TextBoxBucket.Text.Trim().ToLower().StartsWith("folder #"))
                // Do not allow duplicates of "Folder #x" format
                Interaction.Beep();
            else if (TextBoxBucket.Text.IndexOf(",") != -1)
            {
                System.Windows.Forms.MessageBox.Show("Friendly name must not include a comma.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxBucket.Focus();
            }
            else if (!(Operators.CompareString(TextBoxBucket.Text.Trim(), "", false) == 0) & Operators.CompareString(TextBoxFolder.Text.Trim(), "", false) == 0)
                System.Windows.Forms.MessageBox.Show("Both Friendly Name and Directory must be specified.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (Operators.CompareString(TextBoxBucket.Text.Trim(), "", false) == 0 & !(Operators.CompareString(TextBoxFolder.Text.Trim(), "", false) == 0))
            {
                System.Windows.Forms.MessageBox.Show("Both Friendly Name and Directory must be specified.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                TextBoxBucket.Focus();
            }
            else
            {
                // Reached when alias and directory are both filled or both empty; with both empty
                // the save goes ahead and the selected slot is dropped from the file.
                try
                {
                    folder_Count = 0;
                    setup_localfilename = ModuleGlobal.setup6;
                    // newFolderarray refers to the same array as folderarray2, not a copy, so the
                    // packing overwrites folderarray2 itself. This works because the write index
                    // folder_Count never exceeds the read index i, so no entry is overwritten
                    // before it has been read.
                    newFolderarray = folderarray2;
                    resSetupFile = new ResXResourceWriter(setup_localfilename);
                    // GetUpperBound gives 12, so slots 1 to 12 are visited.
                    upperlimit = folderarray2.GetUpperBound(0);
                    // Example: slots 1 "Inbox,path1", 2 empty, 3 "Tax,path3", with slot 2 selected
                    // and filled as "Bills" and "path2", give Folder1 Inbox, Folder2 Bills,
                    // Folder3 Tax. If slot 1 were selected and cleared instead, only "Tax,path3"
                    // would be written, as Folder1, so remaining folders are renumbered from 1.
                    for (i = 1; i <= upperlimit; i++)
                    {
                        if (ComboBox2.SelectedIndex == i)
                        {
                            if (!(Operators.CompareString(TextBoxBucket.Text.Trim(), "", false) == 0) & !(Operators.CompareString(TextBoxFolder.Text.Trim(), "", false) == 0))
                            {
                                folder_Count = folder_Count + 1;
                                newFolderarray[folder_Count] = TextBoxBucket.Text.Trim() + "," + TextBoxFolder.Text.Trim();
                            }
                        }
                        else if (!(Operators.CompareString(folderarray2[i], "", false) == 0))
                        {
                            folder_Count = folder_Count + 1;
                            newFolderarray[folder_Count] = folderarray2[i];
                        }
                    }
                    // Only the first folder_Count entries are written; anything past that index
                    // stays in folderarray2 but is not in the file.
                    for (i = 1; i <= folder_Count; i++)
                    {
                        resxString = newFolderarray[i];
                        if (!(Operators.CompareString(resxString, "", false) == 0))
                            resSetupFile.AddResource("Folder" + Conversions.ToString(i), resxString);
                    }
                    resSetupFile.Close();
                    System.Windows.Forms.MessageBox.Show("Settings saved.\r\n\r\nYou need to restart the program for the new settings to take effect.", "Default folders", MessageBoxButtons.OK);
                    Close();
                }

                catch (System.Exception exception1)
                {
                    ProjectData.SetProjectError(exception1);
                    excep = exception1;
                    System.Windows.Forms.MessageBox.Show(excep.Message, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ProjectData.ClearProjectError();
                }
            }
        }

        private void ComboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            string[] stringArray;
            string resxString;
            // The clear-and-return branch applies while the folders tab (the second) is selected.
            // On any other tab, a selection of index 0 falls through to folderarray2[0], which is
            // never filled, so the fields are cleared.
            if (TabControl1.SelectedIndex == 1)
            {
                if (ComboBox2.SelectedIndex == 0)
                {
                    TextBoxBucket.Text = "";
                    TextBoxFolder.Text = "";
                    ButtonSaveSetup.Enabled = false;
                    return;
                }
            }
            else
            {
                ButtonSaveSetup.Enabled = true;
            }
            // The record is padded with ",,," and split into at most three parts, so part 1, the
            // directory, always exists.
            resxString = folderarray2[ComboBox2.SelectedIndex];
            if (Operators.CompareString(resxString, "", false) != 0)
            {
                resxString = resxString + ",,,";
                stringArray = resxString.Split(Conversions.ToCharArrayRankOne(","), 3, System.StringSplitOptions.None);
                TextBoxBucket.Text = stringArray[0];
                TextBoxFolder.Text = stringArray[1];
            }
            else
            {
                TextBoxBucket.Text = "";
                TextBoxFolder.Text = "";
            }
            // Filling the two boxes raises their TextChanged handlers; ending with Save disabled
            // means a slot that was just loaded and not yet edited cannot be saved.
            ButtonSaveSetup.Enabled = false;
        }

        /// <summary>
        /// After a Yes answer, blanks the preset fields and rewrites the preset file with an empty
        /// record for the selected slot and all other slots unchanged. The in-memory slot and its
        /// combo label are reset only after the file is closed, inside the try, so if writing fails
        /// the exception is swallowed with no message and the slot keeps its old record and label.
        /// </summary>
        private void ButtonDelete_Click(object sender, EventArgs e)
        {
            string msg;
            string setup5_localFilename;
            ResXResourceWriter resSetupFile;
            int i;
            string resxString;
            int nextSlot;
            System.Exception excep;

            // ConcatenateObject joins the selected item, such as "Receipts", into "OK to delete
            // Receipts?".
            msg = Conversions.ToString(Operators.ConcatenateObject(Operators.ConcatenateObject("OK to delete ", ComboBox1.SelectedItem), "?"));
            if (System.Windows.Forms.MessageBox.Show(msg, "Delete Template Item", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                return;
            TextBoxDescription.Text = "";
            TextBoxLeft.Text = "";
            TextBoxTop.Text = "";
            TextBoxWidth.Text = "";
            TextBoxHeight.Text = "";
            TextBoxResolution.Text = "";
            ComboBoxBPP.SelectedIndex = -1;
            TextBoxBrightness.Text = "";
            TextBoxContrast.Text = "";
            TextBoxThreshold.Text = "";
            try
            {
                setup5_localFilename = ModuleGlobal.setup5;
                resSetupFile = new ResXResourceWriter(setup5_localFilename);
                int previousSlot = checked(ComboBox1.SelectedIndex - 1);
                for (i = 1; i <= previousSlot; i++)
                {
                    resxString = templatearray2[i];
                    if (Operators.CompareString(resxString, "", false) != 0)
                        resSetupFile.AddResource("Template" + Conversions.ToString(i), resxString);
                    else
                        resSetupFile.AddResource("Template" + Conversions.ToString(i), "");
                }
                // An empty entry is written for the deleted slot. This keeps the later presets at
                // their positions on the next read.
                resSetupFile.AddResource("Template" + Conversions.ToString(ComboBox1.SelectedIndex), "");
                nextSlot = checked(ComboBox1.SelectedIndex + 1);
                int lastSlot = 12;
                for (i = nextSlot; i <= lastSlot; i++)
                {
                    resxString = templatearray2[i];
                    if (Operators.CompareString(resxString, "", false) != 0)
                        resSetupFile.AddResource("Template" + Conversions.ToString(i), resxString);
                    else
                        resSetupFile.AddResource("Template" + Conversions.ToString(i), "");
                }
                resSetupFile.Close();
                templatearray2[ComboBox1.SelectedIndex] = "";
                // The label returns to the placeholder form used for empty slots, for example
                // "Scanning preset # 3".
                ComboBox1.Items[ComboBox1.SelectedIndex] = "Scanning preset # " + Conversions.ToString(ComboBox1.SelectedIndex);
                System.Windows.Forms.MessageBox.Show("Settings saved\r\n\r\nFor the specifications to take effect, you must restart the program.", "Setup", MessageBoxButtons.OK);
            }
            catch (System.Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                excep = exception1;
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Hide keeps the form instance and its loaded arrays; the save routines call Close
        /// instead.
        /// </summary>
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Writes the "Other settings" tab to the general-settings file that FormSetup_Load reads,
        /// and copies the serial format, automatic-naming flag, increment and progress-bar flag
        /// into ModuleGlobal at once. The serial format is checked first; on failure a message is
        /// shown and the method returns without closing the form.
        /// </summary>
        public void savesetup2()
        {
            string setup2_localFilename;
            ResXResourceWriter resSetupFile;
            string resxString;
            try
            {
                setup2_localFilename = ModuleGlobal.setup2;
                resSetupFile = new ResXResourceWriter(setup2_localFilename);
                resxString = TextBoxSerialFormat.Text.Trim();
                if (Operators.CompareString(resxString, "", false) == 0)
                    resxString = "_00001";
                // The first character is taken as a prefix and the rest must be numeric: "_00001"
                // passes with 5 digits, "_1234567890" fails the 9-digit limit with 10, and a lone
                // "_" fails because Substring(1) is empty and IsNumeric of an empty string is
                // false.
                if (!Versioned.IsNumeric(resxString.Substring(1)))
                {
                    System.Windows.Forms.MessageBox.Show("Incorrect Serialization string", "Setup", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    TextBoxSerialFormat.Focus();
                    return;
                }
                if (resxString.Substring(1).Length > 9)
                {
                    System.Windows.Forms.MessageBox.Show("Incorrect Serialization string; the number of digits must not exceed 9. ", "Setup", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    TextBoxSerialFormat.Focus();
                    return;
                }
                ModuleGlobal.SerialFormat = resxString;
                ModuleGlobal.autofilenaming = CheckBoxAutoFile.Checked;
                resSetupFile.AddResource("SerialFormat", resxString);
                // Val and rounding turn "2.6" into 3 and "abc" into 0; 0 becomes 1, but a negative
                // increment is stored as is and reset to 1 only when FormSetup_Load reads it back.
                ModuleGlobal.incr = Convert.ToInt32(Math.Round(Conversion.Val(TextBoxIncrement.Text)));
                if (ModuleGlobal.incr == 0)
                    ModuleGlobal.incr = 1;
                resSetupFile.AddResource("Increment", ModuleGlobal.incr);
                ModuleGlobal.showprogressbar = CheckBoxScannerProgressbar.Checked;
                resSetupFile.AddResource("ScannerProgressbar", ModuleGlobal.showprogressbar);
                // The launch paths come from the read-only boxes, so an application cleared with
                // its "canc" button is saved as an empty path.
                resSetupFile.AddResource("LaunchApp", LabelLaunchApp.Text);
                resSetupFile.AddResource("LaunchAppB", LabelLaunchAppB.Text);
                resSetupFile.AddResource("LaunchAppC", LabelLaunchAppC.Text);
                resSetupFile.AddResource("CustomSeparator", TextBoxCustomSeparator.Text.Trim());
                resSetupFile.AddResource("ExcludeBlanks", CheckBoxExcludeBlanks.Checked);
                resSetupFile.AddResource("AutoInvert", CheckBoxInvert.Checked);
                resSetupFile.AddResource("SeparatorPage", CheckBoxSeparatorpage.Checked);
                resSetupFile.AddResource("Deskew", CheckBoxDeskew.Checked);
                resSetupFile.AddResource("Despeckle", CheckBoxDespeckle.Checked);
                resSetupFile.AddResource("Duplex", CheckBoxDuplex.Checked);
                resSetupFile.AddResource("OCRExtension", CheckBoxOCRextension.Checked);
                resSetupFile.AddResource("AutoFile", CheckBoxAutoFile.Checked);
                resSetupFile.Close();
                System.Windows.Forms.MessageBox.Show("Settings saved", "Setup", MessageBoxButtons.OK);
                Close();
            }
            catch (System.Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                var excep = exception1;
                System.Windows.Forms.MessageBox.Show(excep.Message, "Setup", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Clicking the directory box opens the folder picker; on cancel the box keeps its text and
        /// receives focus.
        /// </summary>
        private void TextBoxFolder_Click(object sender, EventArgs e)
        {
            if (FolderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                TextBoxFolder.Text = FolderBrowserDialog1.SelectedPath;
            else
            {
                TextBoxFolder.Focus();
            }
        }
        /// <summary>
        /// Picks the executable for launch application A; Button3_Click and Button4_Click do the
        /// same for B and C. The filter offers .exe files first and all files second, and any
        /// exception from the dialog is swallowed.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog1.Filter = "All Files (*.exe)|*.exe|All Files (*.*)|*.*";
                if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    LabelLaunchApp.Text = OpenFileDialog1.FileName;
            }
            catch (System.Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                ProjectData.ClearProjectError();
            }
        }
        private void Button3_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog1.Filter = "All Files (*.exe)|*.exe|All Files (*.*)|*.*";
                if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    LabelLaunchAppB.Text = OpenFileDialog1.FileName;
            }
            catch (System.Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                ProjectData.ClearProjectError();
            }
        }

        private void Button4_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog1.Filter = "All Files (*.exe)|*.exe|All Files (*.*)|*.*";
                if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    LabelLaunchAppC.Text = OpenFileDialog1.FileName;
            }
            catch (System.Exception exception1)
            {
                ProjectData.SetProjectError(exception1);
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// Clears application A's path only in the box; the file changes when savesetup2 runs.
        /// </summary>
        private void Button5_Click(object sender, EventArgs e)
        {
            LabelLaunchApp.Text = "";
        }

        private void Button6_Click(object sender, EventArgs e)
        {
            LabelLaunchAppB.Text = "";
        }
        private void Button7_Click(object sender, EventArgs e)
        {
            LabelLaunchAppC.Text = "";
        }
        /// <summary>
        /// Shows the syntax of the custom separator entry typed in TextBoxCustomSeparator; nothing
        /// here checks what the user entered.
        /// </summary>
        private void LinkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {

            string bcinfo;
            bcinfo = "If you need a custom method for barcode-based page separation, enter your specification here (accurate syntax is essential).";
            bcinfo = bcinfo + "\r\nThe entry consists of seven (7) values, each separated by a semi-column: ";
            bcinfo = bcinfo + "\r\n\r\n1. Separator String (letter or word\"";
            bcinfo = bcinfo + "\r\n2. Barcode Type (number), see user guide";
            bcinfo = bcinfo + "\r\n3. Save barcoded page:  1=Yes, 0=No";
            bcinfo = bcinfo + "\r\n4. Area of interest: Left (in Inches)";
            bcinfo = bcinfo + "\r\n5. Area of interest: Top (in Inches)";
            bcinfo = bcinfo + "\r\n6. Area of interest: Width (in Inches)";
            bcinfo = bcinfo + "\r\n7. Area of interest: Height (in Inches)";
            bcinfo = bcinfo + "\r\n\r\nExample: S;4;1;0;0.5;8.5;3";
            System.Windows.Forms.MessageBox.Show(bcinfo, "Custom Page Separation", MessageBoxButtons.OK);

        }

        /// <summary>
        /// Only the caption changes; numbers already in the size boxes are not converted between
        /// inches and centimeters.
        /// </summary>
        private void ComboBoxUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ComboBoxUnits.SelectedIndex == 0)
            {
                GroupBoxScanSize.Text = "Optional size spec (Inches)";
            }
            else
            {
                GroupBoxScanSize.Text = "Optional size spec (cm)";
            }
            if (munits == 0)
                return;
        }

        /// <summary>
        /// Index 0 "Specify any size", or -1 with no selection, enables the custom size boxes; any
        /// named format disables them, which also makes savesetup5 skip their validation.
        /// </summary>
        private void ComboBoxScanSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ComboBoxScanSize.SelectedIndex > 0)
                GroupBoxScanSize.Enabled = false;
            else
            {
                GroupBoxScanSize.Enabled = true;
                TextBoxLeft.Focus();
            }
        }

        /// <summary>
        /// Save acts on the visible tab: 0 presets, 1 folders, 2 other settings.
        /// </summary>
        private void ButtonSaveSetup_Click(object sender, EventArgs e)
        {
            switch (TabControl1.SelectedIndex)
            {
                case 0:
                    {
                        savesetup5();
                        break;
                    }
                case 1:
                    {
                        savesetup6();
                        break;
                    }
                case 2:
                    {
                        savesetup2();
                        // These two lines run even when savesetup2 returned early on a bad serial
                        // format, so the main form rereads its settings whether or not the save
                        // succeeded.
                        System.Windows.Forms.Application.DoEvents();       // update controls
                        ModuleGlobal.frmmain.readresxfile();       // reload new set of values
                        break;
                    }
            }
        }

        /// <summary>
        /// Reads a tab's file each time that tab is selected, into templatearray2 or folderarray2,
        /// and on the first visit adds the twelve slot labels to its combo box. Save starts
        /// disabled on the first two tabs, where a slot must be picked first, and enabled on the
        /// third.
        /// </summary>
        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            DictionaryEntry objectValue;
            ResXResourceReader resXResourceReader;
            int i;
            DictionaryEntry entry = default(DictionaryEntry);
            System.Exception excep;
            int j;
            string[] stringArray;
            string resxString;
            IDictionaryEnumerator enumerator, enumerator2;
            if (TabControl1.SelectedIndex == 0)
            {
                ButtonSaveSetup.Enabled = false;
                // A missing file leaves the slots as they are, null on a first visit, so every
                // slot gets its placeholder label.
                if (File.Exists(ModuleGlobal.setup5))
                {
                    resXResourceReader = new ResXResourceReader(ModuleGlobal.setup5);
                    try
                    {
                        i = 1;
                        enumerator = resXResourceReader.GetEnumerator();
                        while (enumerator.MoveNext())
                        {
                            {
                                var withBlock = enumerator;
                                objectValue = (DictionaryEntry)(withBlock.Current == null ? entry : withBlock.Current);
                            }
                            // Slots are filled by position in the file, not by the number in the
                            // "TemplateN" key, so slot i gets the i-th entry read. savesetup5 writes
                            // empty slots as empty entries, so presets keep their numbers after a
                            // reload. Any exception, including one from a thirteenth
                            // entry indexing past the array, ends the read and keeps the slots
                            // filled so far.
                            templatearray2[i] = objectValue.Value.ToString();
                            i = checked(i + 1);
                        }
                    }
                    catch (System.Exception exception1)
                    {
                        ProjectData.SetProjectError(exception1);
                        excep = exception1;
                        ProjectData.ClearProjectError();
                    }
                    resXResourceReader.Close();
                }
                // Count 1 means only "[SELECT]" is present, so the labels are added once; later
                // visits keep them, and save and delete update single labels directly.
                if (ComboBox1.Items.Count == 1)
                {
                    j = 1;
                    int lastSlot = 12;
                    do
                    {
                        resxString = templatearray2[j];
                        if (Operators.CompareString(resxString, "", false) != 0)
                        {
                            // The label is the name field, the text before the first comma; the
                            // appended comma ensures even a record without a comma splits cleanly.
                            resxString = resxString + ",";
                            stringArray = resxString.Split(Conversions.ToCharArrayRankOne(","), 2, System.StringSplitOptions.None);
                            ComboBox1.Items.Add(stringArray[0]);
                        }
                        else
                        {
                            ComboBox1.Items.Add("Scanning preset # " + Conversions.ToString(j));
                        }
                        j = checked(j + 1);
                    }
                    while (j <= lastSlot);
                }
                // When this changes the selection, ComboBox1_SelectedIndexChanged clears and
                // disables the preset fields; the default brightness, contrast and threshold
                // values are then put back in the disabled boxes.
                ComboBox1.SelectedIndex = 0;
                TextBoxBrightness.Text = Conversions.ToString(0);
                TextBoxContrast.Text = Conversions.ToString(0);
                TextBoxThreshold.Text = Conversions.ToString(50);
            }
            else if (TabControl1.SelectedIndex == 1)
            {
                ButtonSaveSetup.Enabled = false;
                if (File.Exists(ModuleGlobal.setup6))
                {
                    resXResourceReader = new ResXResourceReader(ModuleGlobal.setup6);
                    try
                    {
                        i = 1;
                        enumerator2 = resXResourceReader.GetEnumerator();
                        while (enumerator2.MoveNext())
                        {
                            {
                                var withBlock = enumerator2;
                                objectValue = (DictionaryEntry)(withBlock.Current == null ? entry : withBlock.Current);
                            }
                            // Folder slots are filled by position, as presets are; savesetup6
                            // writes only non-empty folders numbered from 1, so they load into
                            // slots 1 onward. A thirteenth entry would index past the array, and
                            // the catch then ends the read with the first twelve kept.
                            folderarray2[i] = objectValue.Value.ToString();
                            i = checked(i + 1);
                        }

                        resXResourceReader.Close();
                    }

                    catch (System.Exception exception1)
                    {
                        ProjectData.SetProjectError(exception1);
                        excep = exception1;
                        ProjectData.ClearProjectError();
                    }
                }

                if (ComboBox2.Items.Count == 1)
                {
                    j = 1;
                    int lastSlot = 12;
                    do
                    {
                        resxString = folderarray2[j];
                        if (Operators.CompareString(resxString, "", false) != 0)
                        {
                            resxString = resxString + ",";
                            stringArray = resxString.Split(Conversions.ToCharArrayRankOne(","), 2, System.StringSplitOptions.None);
                            ComboBox2.Items.Add(stringArray[0]);
                        }
                        else
                        {
                            // "Folder # n" is the placeholder that savesetup6 refuses as an alias.
                            ComboBox2.Items.Add("Folder # " + Conversions.ToString(j));
                        }
                        j = checked(j + 1);
                    }
                    while (j <= lastSlot);
                }


                // When this changes the selection, ComboBox2_SelectedIndexChanged clears the alias
                // and directory boxes.
                ComboBox2.SelectedIndex = 0;
            }
            else
            {
                // The "Other settings" tab has no slot to pick, so Save is enabled at once.
                ButtonSaveSetup.Enabled = true;
            }
        }

        private void TextBoxFolder_TextChanged(object sender, EventArgs e)
        {
            string[] stringArray;
            string resxString = folderarray2[ComboBox2.SelectedIndex];
            resxString = resxString + ",,,";
            stringArray = resxString.Split(Conversions.ToCharArrayRankOne(","), 3, System.StringSplitOptions.None);
            // Enables Save only when a folder slot, not "[SELECT]", is chosen and the text differs
            // from the stored directory; it never disables it. The padding covers a null or short
            // slot.
            if (ComboBox2.SelectedIndex != 0 & Operators.CompareString(TextBoxFolder.Text, stringArray[1], false) != 0)
                ButtonSaveSetup.Enabled = true;
        }

        /// <summary>
        /// Same test as TextBoxFolder_TextChanged, but against the alias, part 0 of the stored
        /// record, so editing the alias of a chosen slot enables Save.
        /// </summary>
        private void TextBoxBucket_TextChanged(object sender, EventArgs e)
        {
            string[] stringArray;
            string resxString = folderarray2[ComboBox2.SelectedIndex];
            resxString = resxString + ",,,";
            stringArray = resxString.Split(Conversions.ToCharArrayRankOne(","), 3, System.StringSplitOptions.None);
            if (ComboBox2.SelectedIndex != 0 & Operators.CompareString(TextBoxBucket.Text, stringArray[0], false) != 0)
                ButtonSaveSetup.Enabled = true;
        }
        /// <summary>
        /// Any change of the check box, including the one FormSetup_Load makes when copying
        /// ModuleGlobal.autofilenaming, sets the main form's clearfilename flag; the checked state
        /// itself reaches ModuleGlobal only through savesetup2.
        /// </summary>
        private void CheckBoxAutoFile_CheckedChanged(object sender, EventArgs e)
        {
            ModuleGlobal.frmmain.clearfilename = true;
        }
        private void TabPage2_Click(object sender, EventArgs e)
        {

        }
    }
}
