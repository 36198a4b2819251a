/*
 * Abstract wrapper around one PdfDictionary with an int and a string entry. ToggleDialog is a
 * factory that reads the dictionary's dataCount name and returns a PcitureStream or a
 * DiskDictionary built on that same dictionary.
 */
namespace GARSALIX.Applications.PDFXplorer {
 using System.Drawing.Printing;
 public abstract class MemoryService {
  protected PdfDictionary keywordsID;
  public MemoryService() {
   this.keywordsID = new PdfDictionary();
  }
  internal PdfDictionary ExtractControl {
   get {
    return this.keywordsID;
   }
  }
  public int SearchFile {
   get {
    return this.keywordsID.ToggleMemory(LineManager.ExtractControl(23935), QueueHelper.SearchFile(12088));
   }
   set {
    this.keywordsID[AspectSettings.versionLength] = new PdfNumber((double) value);
   }
  }
  public string RebuildToolbar {
   get {
    return this.keywordsID.BuildEmulator(LineManager.ExtractControl(23946), null);
   }
   set {
    if (value != null) this.keywordsID[AspectSettings.uri] = new SolutionService(value); else this.keywordsID[AspectSettings.uri] = null;
   }
  }
  internal static MemoryService ToggleDialog(PdfDictionary keywordsID) {
   MemoryService result = null;
   GroupEditor identifier = keywordsID[AspectSettings.dataCount] as GroupEditor;
   // The result is null when the entry is not a GroupEditor or its name matches neither
   // comparison. Callers such as PaneFactory then store that null.
   if (identifier != null) if (identifier.EditPage == LineManager.ExtractControl(23955)) result = new PcitureStream(keywordsID); else if (identifier.EditPage == LineManager.ExtractControl(23970)) result = new DiskDictionary(keywordsID);
   return result;
  }
 }
}
