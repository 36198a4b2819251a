/*
 * Abstract base that owns a PdfDictionary stamped with a dataCount marker. OpenOutline is a
 * factory that returns a PaneFactory over a given dictionary when its logDisposed name matches,
 * and returns null otherwise.
 */
namespace GARSALIX.Applications.PDFXplorer {
 public abstract class TextFileOptions {
  protected PdfDictionary firstCategory;
  public TextFileOptions() {
   this.firstCategory = new ReferenceManager();
   this.firstCategory[AspectSettings.dataCount] = AspectSettings.activeOutput;
  }
  internal PdfDictionary ResolvePane {
   get {
    return this.firstCategory;
   }
   set {
    // Replacing the dictionary does not rebuild the MemoryService fields that a PaneFactory set up
    // in its constructor.
    this.firstCategory = value;
   }
  }
  internal static TextFileOptions OpenOutline(PdfDictionary keywordsID) {
   TextFileOptions result = null;
   GroupEditor identifier = keywordsID[AspectSettings.logDisposed] as GroupEditor;
   if (identifier != null) if (identifier.EditPage == LineManager.ExtractControl(24323)) result = new PaneFactory(keywordsID);
   return result;
  }
 }
}
