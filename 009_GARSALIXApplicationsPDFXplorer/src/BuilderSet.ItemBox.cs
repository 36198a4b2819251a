using System.Drawing;

namespace GARSALIX.Applications.PDFXplorer
{
  internal partial class BuilderSet
  {
    /// <summary>
    /// Gives the item the screen box left..right, top..bottom (page offset included) and writes the
    /// matching page rectangle to the item, as the move in ResolvePackage does.
    /// </summary>
    private void DisableEmulator(SelectionType keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock)
    {
      keywordsID.BuildEmulator = windowAvailable - this.wrapperInitialized.BuildEmulator;
      keywordsID.SelectFile = firstCategory - this.wrapperInitialized.SelectFile;
      keywordsID.ClearDisk = lastHandler - windowAvailable;
      keywordsID.RemoveFile = previousLock - firstCategory;
      IconCollection clearDisk = keywordsID.CheckPlugin.ExitTemplate.ClearDisk;
      IconCollection area = this.wrapperInitialized.IncreaseDomain(new Rectangle(keywordsID.ReplaceFile, keywordsID.FreeBitmap, keywordsID.ClearDisk, keywordsID.RemoveFile));
      DomainDesigner box = keywordsID.CheckPlugin.ExitTemplate.ViewToolbox.SplitBookmark(area);
      keywordsID.CheckPlugin.ExitTemplate.CopyMenu[AspectSettings.versionInitialized] = (PdfObject) new PdfArray(new double[] { box.SearchFile, box.RebuildToolbar, box.ToggleAssistant, box.BuildFile });
      keywordsID.CheckPlugin.UncheckTextFile(clearDisk, area);
    }
  }
}
