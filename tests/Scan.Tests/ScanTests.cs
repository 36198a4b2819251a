using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using PdfSharp.Pdf.IO;
using Scan;
using Xunit;

public class ScanTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "scan" + Guid.NewGuid().ToString("N").Substring(0, 6));
    private readonly List<string> boxes = new List<string>();

    public ScanTests()
    {
        ModuleGlobal.setup2 = Path.Combine(dir, "setup2.resx");
        ModuleGlobal.setup5 = Path.Combine(dir, "setup5.resx");
        ModuleGlobal.setup6 = Path.Combine(dir, "setup6.resx");
        ModuleGlobal.showprogressbar = true;
        ModuleGlobal.autofilenaming = false;
    }

    public void Dispose() => Directory.Delete(dir, true);

    // Runs the body on a UI thread with the main form shown, as Main starts the program.
    private static Exception failure;

    private static void WithMain(Action<FormMain> body)
    {
        Exception error = failure = null;
        var thread = new Thread(() =>
        {
            try
            {
                ModuleGlobal.frmmain = new FormMain();
                ModuleGlobal.frmmain.Show();
                body(ModuleGlobal.frmmain);
            }
            catch (Exception ex) { error = ex; }
            finally { ModuleGlobal.frmmain.Dispose(); }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        if ((error ?? failure) != null)
            throw new Exception("UI thread failed", error ?? failure);
    }

    // Acts once on the next visible form that matches, from inside the modal loop that shows it.
    private static void When<T>(Action<T> act, Func<T, bool> match = null) where T : Form
    {
        var timer = new System.Windows.Forms.Timer { Interval = 20 };
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
            if (form == null)
                return;
            timer.Stop();
            try { act(form); }
            catch (Exception ex) { failure = failure ?? ex; form.Close(); }
        };
        timer.Start();
    }

    // Answers the next message box with OK, noting its caption.
    private void Ok() => When<Form>(f => { boxes.Add(f.Text); f.Close(); }, f => f.GetType().Name == "MessageBoxForm");

    private static FormSetup OpenSetup(FormMain main)
    {
        main.ShowSetup();
        return Application.OpenForms.OfType<FormSetup>().Single(f => f.Owner == main);
    }

    private string[] Pages(params string[] names) => names.Select(n =>
    {
        string path = Path.Combine(dir, n + ".png");
        using (var bitmap = new Bitmap(30, 20))
            bitmap.Save(path, ImageFormat.Png);
        return path;
    }).ToArray();

    [Fact]
    public void PresetsAndFoldersAreSavedAndReadBack()
    {
        WithMain(main =>
        {
            var setup = OpenSetup(main);
            setup.TabControl1.SelectedIndex = 0;
            setup.ComboBox1.SelectedIndex = 1;
            setup.TextBoxDescription.Text = "Memo";
            setup.TextBoxResolution.Text = "300";
            setup.ComboBoxBPP.SelectedIndex = 1;
            setup.ComboBoxScanSize.SelectedIndex = 1;
            Ok();
            setup.ButtonSaveSetup.PerformClick();
            Assert.True(setup.IsDisposed);

            setup = OpenSetup(main);
            setup.TabControl1.SelectedIndex = 1;
            setup.ComboBox2.SelectedIndex = 1;
            setup.TextBoxBucket.Text = "Inbox";
            setup.TextBoxFolder.Text = dir;
            Ok();
            setup.ButtonSaveSetup.PerformClick();

            setup = OpenSetup(main);
            setup.TabControl1.SelectedIndex = 0;
            Assert.Equal("Memo", setup.ComboBox1.Items[1]);
            setup.ComboBox1.SelectedIndex = 1;
            Assert.Equal("300", setup.TextBoxResolution.Text);
            Assert.Equal(1, setup.ComboBoxBPP.SelectedIndex);
            Assert.Equal("A4", setup.ComboBoxScanSize.Text);
            Assert.False(setup.GroupBoxScanSize.Enabled);
            setup.TabControl1.SelectedIndex = 1;
            Assert.Equal("Inbox", setup.ComboBox2.Items[1]);
            setup.ComboBox2.SelectedIndex = 1;
            Assert.Equal(dir, setup.TextBoxFolder.Text);

            // A name with a comma would add a field to the record: refused, nothing written.
            setup.TabControl1.SelectedIndex = 0;
            setup.ComboBox1.SelectedIndex = 1;
            setup.TextBoxDescription.Text = "A,B";
            Ok();
            setup.ButtonSaveSetup.PerformClick();
            Assert.False(setup.IsDisposed);
            setup.ButtonClose.PerformClick();
        });
        Assert.Equal(new[] { "Setup", "Default folders", "Error" }, boxes);
    }

    [Fact]
    public void NoFolderIsSavedWhileThePlaceholderIsChosen()
    {
        WithMain(main =>
        {
            var setup = OpenSetup(main);
            setup.TabControl1.SelectedIndex = 1;
            setup.TextBoxBucket.Text = "Inbox";
            setup.TextBoxFolder.Text = dir;
            Assert.False(setup.ButtonSaveSetup.Enabled);
            setup.ButtonClose.PerformClick();
        });
    }

    [Fact]
    public void PresetsKeepTheirSlotsAfterADelete()
    {
        WithMain(main =>
        {
            FormSetup setup = null;
            Action<int> pick = n =>
            {
                if (setup == null || setup.IsDisposed)
                {
                    setup = OpenSetup(main);
                    setup.TabControl1.SelectedIndex = 0;
                }
                setup.ComboBox1.SelectedIndex = n;
            };
            Action<int, string> save = (n, name) =>
            {
                pick(n);
                setup.TextBoxDescription.Text = name;
                setup.TextBoxResolution.Text = "300";
                Ok();
                setup.ButtonSaveSetup.PerformClick();
            };
            Action<int> delete = n =>
            {
                pick(n);
                When<Form>(f => f.DialogResult = DialogResult.Yes, f => f.Text == "Delete Template Item");
                When<Form>(f => f.Close(), f => f.GetType().Name == "MessageBoxForm" && f.Text == "Setup");
                setup.ButtonDelete.PerformClick();
            };
            Func<object[]> labels = () => setup.ComboBox1.Items.Cast<object>().Skip(1).Take(3).ToArray();
            save(1, "A");
            save(2, "B");
            save(3, "C");
            delete(2);
            save(1, "A2");
            pick(0);
            Assert.Equal(new object[] { "A2", "Scanning preset # 2", "C" }, labels());

            delete(1);
            setup.Close();
            pick(3);
            Assert.Equal(new object[] { "Scanning preset # 1", "Scanning preset # 2", "C" }, labels());
            Assert.Equal("C", setup.TextBoxDescription.Text);
            setup.ButtonClose.PerformClick();
        });
    }

    [Fact]
    public void OtherSettingsRoundTripThroughTheMainForm()
    {
        WithMain(main =>
        {
            var setup = OpenSetup(main);
            Assert.Equal(2, setup.TabControl1.SelectedIndex);
            setup.TextBoxSerialFormat.Text = "_12ab";
            Ok();
            setup.ButtonSaveSetup.PerformClick();
            Assert.False(File.Exists(ModuleGlobal.setup2));

            setup.TextBoxSerialFormat.Text = "X0001";
            setup.TextBoxIncrement.Text = "3";
            setup.CheckBoxScannerProgressbar.Checked = false;
            setup.CheckBoxDeskew.Checked = true;
            setup.CheckBoxAutoFile.Checked = true;
            setup.TextBoxCustomSeparator.Text = "S;4;1;0;0.5;8.5;3";
            Ok();
            setup.ButtonSaveSetup.PerformClick();
            Assert.Equal("X0001", ModuleGlobal.SerialFormat);
            Assert.Equal(3, ModuleGlobal.incr);
            Assert.False(ModuleGlobal.showprogressbar);
            Assert.True(ModuleGlobal.autofilenaming);
            Assert.True(main.clearfilename);
            Assert.Equal(true, main.settings["Deskew"]);

            setup = OpenSetup(main);
            Assert.Equal("X0001", setup.TextBoxSerialFormat.Text);
            Assert.Equal("3", setup.TextBoxIncrement.Text);
            Assert.False(setup.CheckBoxScannerProgressbar.Checked);
            Assert.True(setup.CheckBoxDeskew.Checked);
            Assert.Equal("S;4;1;0;0.5;8.5;3", setup.TextBoxCustomSeparator.Text);
            setup.ButtonClose.PerformClick();
        });
        Assert.Equal(new[] { "Setup", "Setup" }, boxes);
    }

    [Fact]
    public void ExistingFileAsksOverwriteOrAppend()
    {
        string pdf = Path.Combine(dir, "out.pdf");
        WithMain(main =>
        {
            main.AddPages(Pages("a", "b"));
            Assert.True(main.SavePages(pdf));
            When<FormSave>(f => f.Button2.PerformClick());
            Assert.True(main.SavePages(pdf));
            Assert.Equal(4, PdfReader.Open(pdf, PdfDocumentOpenMode.Import).PageCount);
            When<FormSave>(f => f.Button1.PerformClick());
            Assert.True(main.SavePages(pdf));
            Assert.Equal(2, PdfReader.Open(pdf, PdfDocumentOpenMode.Import).PageCount);
            When<FormSave>(f => f.Button3.PerformClick());
            Assert.False(main.SavePages(pdf));
            When<FormSave>(f => f.Close());
            Assert.False(main.SavePages(pdf));
            Assert.Equal(2, PdfReader.Open(pdf, PdfDocumentOpenMode.Import).PageCount);
        });
    }

    [Fact]
    public void SelectedPagesMove()
    {
        WithMain(main =>
        {
            var files = Pages("a", "b", "c", "d");
            main.AddPages(files);
            main.ListBoxPages.SetSelected(2, true);
            main.ListBoxPages.SetSelected(3, true);
            When<FormPages>(f => f.ButtonFirst.PerformClick());
            main.MovePages();
            Assert.Equal(new[] { files[2], files[3], files[0], files[1] }, main.pages);

            main.ListBoxPages.ClearSelected();
            main.ListBoxPages.SetSelected(0, true);
            When<FormPages>(f =>
            {
                // OK without a position keeps the dialog open.
                Ok();
                f.ButtonOK.PerformClick();
                Assert.True(f.Visible);
                f.DialogListBox.SelectedIndex = 2;
                f.ButtonOK.PerformClick();
            });
            main.MovePages();
            Assert.Equal(new[] { files[3], files[0], files[2], files[1] }, main.pages);

            When<FormPages>(f => f.ButtonLast.PerformClick());
            main.MovePages();
            Assert.Equal(new[] { files[3], files[0], files[1], files[2] }, main.pages);
        });
    }

    [Fact]
    public void HiddenPasswordMustBeEnteredTwiceAlike()
    {
        string pdf = Path.Combine(dir, "secret.pdf");
        using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Daldanor Inc\Daldanor Scan"))
            key.SetValue("PasswordHide", true);
        WithMain(main =>
        {
            When<FormPassword>(f =>
            {
                Assert.True(f.CheckBoxHidePassword.Checked);
                f.TextBox1.Text = "abc";
                f.ButtonOK.PerformClick();
                Assert.Equal("Enter Password Again", f.Label1.Text);
                f.TextBox1.Text = "abd";
                f.ButtonOK.PerformClick();
                Assert.Equal("Incorrect Password", f.ErrorProvider1.GetError(f.Button1));
                Assert.Equal("Enter Password", f.Label1.Text);
                Assert.True(f.Visible);
                f.TextBox1.Text = "abc";
                f.ButtonOK.PerformClick();
                f.TextBox1.Text = "abc";
                f.ButtonOK.PerformClick();
            });
            main.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "Password...").PerformClick();
            Assert.True(main.Enabled);
            Assert.Equal("abc", main.password);
            main.AddPages(Pages("a"));
            Assert.True(main.SavePages(pdf));
        });
        Assert.Equal(1, PdfReader.Open(pdf, "abc", PdfDocumentOpenMode.Import).PageCount);
        Assert.ThrowsAny<Exception>(() => PdfReader.Open(pdf, "abd", PdfDocumentOpenMode.Import));
    }

    [Fact]
    public void CancelInProgressStopsTheSave()
    {
        string pdf = Path.Combine(dir, "out.pdf");
        WithMain(main =>
        {
            main.AddPages(Pages("a", "b"));
            // Runs at the first message pump of the save, with the progress dialog up.
            main.BeginInvoke(() =>
            {
                try { Application.OpenForms.OfType<FormProgressbar>().Single(f => f.Visible).ButtonClose.PerformClick(); }
                catch (Exception ex) { failure = ex; }
            });
            Assert.False(main.SavePages(pdf));
            Assert.True(ModuleGlobal.abort);
            Assert.Equal(Cursors.Default, main.PictureBox2.Cursor);
        });
        Assert.False(File.Exists(pdf));
    }
}
