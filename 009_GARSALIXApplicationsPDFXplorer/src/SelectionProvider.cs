/*
 * Wraps a PdfDictionary with two properties. SearchFile converts an array of names to and from
 * OptionsQueue values, and RebuildToolbar converts an array of numeric arrays to and from a jagged
 * double array. The public constructor creates a ReferenceManager carrying two marker entries.
 */
namespace GARSALIX.Applications.PDFXplorer {
 using System;
 using System.Drawing.Drawing2D;
 using System.Drawing.Printing;
 public class SelectionProvider {
  private PdfDictionary keywordsID;
  public SelectionProvider() {
   this.keywordsID = new ReferenceManager();
   this.keywordsID[AspectSettings.dataCount] = AspectSettings.currentPropStore;
   this.keywordsID[AspectSettings.logDisposed] = AspectSettings.filterMap;
  }
  internal SelectionProvider(PdfDictionary keywordsID) {
   this.keywordsID = keywordsID;
  }
  internal PdfDictionary ExtractControl {
   get {
    return this.keywordsID;
   }
  }
  public OptionsQueue[] SearchFile {
   get {
    OptionsQueue[] result = null;
    PdfArray array = this.keywordsID[AspectSettings.nodeDisposed] as PdfArray;
    if (array != null) {
     // The result is sized to the whole array, so unmatched names leave the enum's default zero
     // value in their slot.
     result = new OptionsQueue[array.JoinTextFile];
     for (int low = QueueHelper.SearchFile(12520); low < result.Length; low += QueueHelper.SearchFile(12536)) {
      string identifier = array.SaveConfig(low);
      if (identifier == LineManager.ExtractControl(24440)) result[low] = (OptionsQueue) QueueHelper.SearchFile(12524); else if (identifier == LineManager.ExtractControl(24449)) result[low] = (OptionsQueue) QueueHelper.SearchFile(12528); else if (identifier == LineManager.ExtractControl(24458)) result[low] = (OptionsQueue) QueueHelper.SearchFile(12532);
     }
    }
    return result;
   }
   set {
    if (value == null) throw new System.ArgumentNullException(LineManager.ExtractControl(24467));
    PdfArray list = new PdfArray();
    for (int low = QueueHelper.SearchFile(12540); low < value.Length; low += QueueHelper.SearchFile(12556)) {
     // Unmatched values are skipped, so the stored array can be shorter than the input and
     // positions can shift.
     if ((int) value[low] == QueueHelper.SearchFile(12544)) list.CheckDeployment(AspectSettings.childId); else if ((int) value[low] == QueueHelper.SearchFile(12548)) list.CheckDeployment(AspectSettings.activeLock); else if ((int) value[low] == QueueHelper.SearchFile(12552)) list.CheckDeployment(AspectSettings.addressToken);
    }
    this.keywordsID[AspectSettings.nodeDisposed] = list;
   }
  }
  public double[][] RebuildToolbar {
   get {
    double[][] result = null;
    PdfArray set = this.keywordsID[AspectSettings.propStoreSet] as PdfArray;
    if (set != null) {
     result = new double[set.JoinTextFile][];
     for (int low = QueueHelper.SearchFile(12560); low < set.JoinTextFile; low += QueueHelper.SearchFile(12564)) {
      PdfArray values = set[low] as PdfArray;
      // Entries that are not arrays leave a null slot in the result.
      if (values != null) result[low] = values.IncreaseDomain();
     }
    }
    return result;
   }
   set {
    if (value == null) throw new System.ArgumentNullException(LineManager.ExtractControl(24488));
    PdfArray list = new PdfArray();
    // The new array is stored before it is filled. Null inner arrays are skipped, so input {a,
    // null, b} reads back as two arrays at indexes 0 and 1.
    this.keywordsID[AspectSettings.propStoreSet] = list;
    for (int low = QueueHelper.SearchFile(12568); low < value.Length; low += QueueHelper.SearchFile(12572)) {
     double[] array = value[low];
     if (array != null) list.CheckDeployment(new PdfArray(array));
    }
   }
  }
 }
}
