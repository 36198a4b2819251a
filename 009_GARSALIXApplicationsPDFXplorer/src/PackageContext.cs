/*
 * Starts the Windows Forms application: it runs two setup calls, turns on visual styles and
 * DevExpress form skins, then builds the single ViewLayout window from the first command-line
 * argument, if there is one, and runs it as the main form.
 */
using DevExpress.Skins;
using System;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
  internal static class PackageContext
  {
    /// <summary>
    /// Stays null until SearchFile creates the window that ExtractControl exposes.
    /// </summary>
    private static ViewLayout keywordsID;

    public static ViewLayout ExtractControl => keywordsID;

    [STAThread]
    static void Main(string[] args) => SearchFile(args);

    /// <summary>The main entry point for the application.</summary>
    [STAThread]
    static void SearchFile(string[] keywordsID)
    {
      PathStream.EnableWindow();
      PartitionContext.OpenOutline();
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(QueueHelper.SearchFile(2662283) != 0);
      SkinManager.EnableFormSkins();
      // With no arguments, ViewLayout receives null instead of a file name.
      string fileName = keywordsID.Length != 0 ? keywordsID[QueueHelper.SearchFile(2662287)] : null;
      PackageContext.keywordsID = new ViewLayout(fileName);
      Application.Run((Form) PackageContext.keywordsID);
    }
  }
}
