/*
 * Keeps a list of EditorManager wrappers in step with a backing PdfArray. The overridden
 * Collection hooks copy each insert, replacement, removal and clear on the list onto that array.
 * The internal constructor loads the list from an existing array by wrapping its dictionary
 * entries. ExtractControl hands the same array back to the caller.
 */
namespace GARSALIX.Applications.PDFXplorer {
 using System.IO;
 public class Directory : System.Collections.ObjectModel.Collection<EditorManager> {
  private PdfArray keywordsID;
  public Directory() {
   this.keywordsID = new PdfArray();
  }
  internal Directory(PdfArray keywordsID) {
   this.keywordsID = keywordsID;
   // Non-dictionary entries are skipped and each wrapped entry is appended to the end of the
   // list.
   for (int memento = QueueHelper.SearchFile(12512); memento < keywordsID.JoinTextFile; memento += QueueHelper.SearchFile(12516)) {
    PdfDictionary array = keywordsID[memento] as PdfDictionary;
    if (array != null) {
     EditorManager port = new EditorManager(array);
     // This calls base.InsertItem rather than the override, so loading entries that already sit in
     // the array skips the array-writing step in InsertItem.
     base.InsertItem(this.Count, port);
    }
   }
  }
  internal PdfArray ExtractControl {
   get {
    return this.keywordsID;
   }
  }
  protected override void InsertItem(int index, EditorManager numberFormat) {
   base.InsertItem(index, numberFormat);
   // The array is written only when ConnectAction on the wrapped dictionary returns the tested
   // value. Otherwise only the list gains the item.
   if (this.keywordsID.ConnectAction(numberFormat.ExtractControl) == QueueHelper.SearchFile(12508)) this.keywordsID.TestCondition(index, numberFormat.ExtractControl);
  }
  protected override void SetItem(int index, EditorManager viewport) {
   // Replacement swaps the old dictionary for the new one in the array.
   EditorManager replaced = this[index];
   // The old dictionary is removed from the array before the new one is placed at the same index.
   base.SetItem(index, viewport);
   this.keywordsID.ExitIcon(replaced.ExtractControl);
   this.keywordsID.TestCondition(index, viewport.ExtractControl);
  }
  protected override void RemoveItem(int index) {
   // The item is captured first because after base.RemoveItem the index refers to the next item.
   EditorManager removed = this[index];
   base.RemoveItem(index);
   this.keywordsID.ExitIcon(removed.ExtractControl);
  }
  protected override void ClearItems() {
   base.ClearItems();
   // The list is cleared first, then SearchNode is called on the backing array.
   this.keywordsID.SearchNode();
  }
 }
}
