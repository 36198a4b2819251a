using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

[assembly: InternalsVisibleTo("Scan.Tests")]

namespace Scan
{
    /// <summary>
    /// The program's main form (ModuleGlobal.frmmain) as the dialogs reach it: PictureBox2 shows the
    /// selected page, readresxfile() reads back what FormSetup saves, and each dialog opens from here.
    /// There is no scanner code: pages are added from image files and saved as one PDF.
    /// </summary>
    public class FormMain : Form
    {
        internal PictureBox PictureBox2 = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        internal ListBox ListBoxPages = new ListBox { Dock = DockStyle.Left, SelectionMode = SelectionMode.MultiExtended };
        internal List<string> pages = new List<string>();
        // The other values of the settings file, kept for the scanning code.
        internal Hashtable settings = new Hashtable();
        internal string password = "";
        internal string filename = "";
        public bool clearfilename;
        private FormSetup formsetup;
        private FormPassword formpassword;

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            ModuleGlobal.frmmain = new FormMain();
            Application.Run(ModuleGlobal.frmmain);
        }

        public FormMain()
        {
            Text = "Scan";
            Size = new System.Drawing.Size(640, 480);
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            AddButton(bar, "Add pages...", (s, e) => { using (var d = new OpenFileDialog { Multiselect = true, Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp" }) if (d.ShowDialog(this) == DialogResult.OK) AddPages(d.FileNames); });
            AddButton(bar, "Move pages...", (s, e) => MovePages());
            AddButton(bar, "Password...", (s, e) => AskPassword());
            AddButton(bar, "Save...", (s, e) => SaveAs());
            AddButton(bar, "Setup...", (s, e) => ShowSetup());
            ListBoxPages.SelectedIndexChanged += (s, e) => { if (ListBoxPages.SelectedIndex >= 0) PictureBox2.Load(pages[ListBoxPages.SelectedIndex]); };
            Controls.Add(PictureBox2);
            Controls.Add(ListBoxPages);
            Controls.Add(bar);
            // The settings folder, and the key FormPassword opens without a check, are made here.
            Directory.CreateDirectory(Path.GetDirectoryName(ModuleGlobal.setup2));
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Daldanor Inc\Daldanor Scan").Close();
            ModuleGlobal.isMetric = RegionInfo.CurrentRegion.IsMetric;
            readresxfile();
        }

        private static void AddButton(FlowLayoutPanel bar, string text, EventHandler click)
        {
            var b = new Button { Text = text, AutoSize = true };
            b.Click += click;
            bar.Controls.Add(b);
        }

        /// <summary>Reads the settings that FormSetup.savesetup2 writes.</summary>
        public void readresxfile()
        {
            if (!File.Exists(ModuleGlobal.setup2))
                return;
            using (var reader = new ResXResourceReader(ModuleGlobal.setup2))
                foreach (DictionaryEntry entry in reader)
                    switch (entry.Key.ToString())
                    {
                        case "SerialFormat": ModuleGlobal.SerialFormat = entry.Value.ToString(); break;
                        case "Increment": ModuleGlobal.incr = Conversions.ToInteger(entry.Value); break;
                        case "ScannerProgressbar": ModuleGlobal.showprogressbar = Conversions.ToBoolean(entry.Value); break;
                        case "OCRExtension": ModuleGlobal.OCRextension = Conversions.ToBoolean(entry.Value); break;
                        case "AutoFile": ModuleGlobal.autofilenaming = Conversions.ToBoolean(entry.Value); break;
                        case "NoiseLevel": ModuleGlobal.noiselevel = Conversions.ToSingle(entry.Value); break;
                        default: settings[entry.Key] = entry.Value; break;
                    }
        }

        internal void AddPages(string[] files)
        {
            pages.AddRange(files);
            ShowPages();
        }

        private void ShowPages()
        {
            ListBoxPages.Items.Clear();
            for (int i = 1; i <= pages.Count; i++)
                ListBoxPages.Items.Add("Page " + i);
        }

        internal void ShowSetup()
        {
            // FormSetup hides on Close and keeps its lists for the next Show; saving closes it.
            if (formsetup == null || formsetup.IsDisposed)
                formsetup = new FormSetup();
            formsetup.Show(this);
            formsetup.Activate();
        }

        /// <summary>Moves the selected pages to the position picked in FormPages.</summary>
        internal void MovePages()
        {
            var selected = ListBoxPages.SelectedIndices.Cast<int>().ToList();
            if (selected.Count == 0)
                return;
            using (var f = new FormPages())
            {
                f.Label1.Text = "Move page(s) " + string.Join(", ", selected.Select(i => i + 1)) + " to position:";
                for (int i = 1; i <= pages.Count; i++)
                    f.DialogListBox.Items.Add(i);
                f.ShowDialog(this);
                if (f.Tag + "" != "OK" || f.DialogListBox.SelectedIndex == -1)
                    return;
                var moved = selected.Select(i => pages[i]).ToList();
                foreach (int i in selected.OrderByDescending(i => i))
                    pages.RemoveAt(i);
                int to = Math.Min(f.DialogListBox.SelectedIndex, pages.Count);
                pages.InsertRange(to, moved);
                ShowPages();
                for (int i = to; i < to + moved.Count; i++)
                    ListBoxPages.SetSelected(i, true);
            }
        }

        /// <summary>FormPassword hides itself; its Tag and TextBox1 hold the answer.</summary>
        internal void AskPassword()
        {
            if (formpassword == null)
                formpassword = new FormPassword();
            formpassword.ShowDialog(this);
            // Under Mono the owner of a dialog that hides itself stays disabled.
            Enabled = true;
            if (formpassword.Tag + "" == "OK")
                password = formpassword.TextBox1.Text;
        }

        private void SaveAs()
        {
            if (clearfilename)
                filename = "";
            clearfilename = false;
            using (var d = new SaveFileDialog { Filter = "PDF|*.pdf", OverwritePrompt = false, FileName = filename })
                if (d.ShowDialog(this) == DialogResult.OK)
                    try
                    {
                        filename = d.FileName;
                        SavePages(filename);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Save", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
        }

        /// <summary>
        /// Writes the pages to a PDF, asking Overwrite/Append when it exists and encrypting with the
        /// password when one is set. Cancel in FormProgressbar stops it and leaves the file as it was.
        /// </summary>
        internal bool SavePages(string path)
        {
            string mode = "Overwrite";
            if (File.Exists(path))
                using (var f = new FormSave())
                {
                    f.Label1.Text = Path.GetFileName(path) + " already exists.";
                    f.ShowDialog(this);
                    mode = f.Tag + "";
                }
            if (mode != "Overwrite" && mode != "Append")
                return false;
            var doc = mode == "Append" ? PdfReader.Open(path, password, PdfDocumentOpenMode.Modify) : new PdfDocument();
            if (password != "")
                doc.SecuritySettings.UserPassword = doc.SecuritySettings.OwnerPassword = password;
            ModuleGlobal.abort = false;
            PictureBox2.Cursor = Cursors.WaitCursor;
            FormProgressbar progress = null;
            if (ModuleGlobal.showprogressbar)
            {
                progress = new FormProgressbar();
                progress.ProgressBar1.Maximum = pages.Count;
                progress.Show(this);
            }
            for (int i = 0; i < pages.Count; i++)
            {
                Application.DoEvents();
                if (ModuleGlobal.abort)
                    break;
                using (var image = XImage.FromFile(pages[i]))
                {
                    var page = doc.AddPage();
                    page.Width = XUnit.FromPoint(image.PointWidth);
                    page.Height = XUnit.FromPoint(image.PointHeight);
                    using (var g = XGraphics.FromPdfPage(page))
                        g.DrawImage(image, 0, 0);
                }
                if (progress != null)
                    progress.ProgressBar1.Value = i + 1;
            }
            progress?.Close();
            PictureBox2.Cursor = Cursors.Default;
            if (ModuleGlobal.abort)
                return false;
            doc.Save(path);
            return true;
        }
    }
}
