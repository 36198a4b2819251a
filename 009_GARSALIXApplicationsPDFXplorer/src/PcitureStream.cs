/*
 * MemoryService variant whose public constructor marks its dictionary with keywordsHandle. Its
 * internal constructor, used by ToggleDialog, replaces the base dictionary with an existing one.
 */
namespace GARSALIX.Applications.PDFXplorer {
 using System.Drawing.Printing;
 public class PcitureStream : MemoryService {
  public PcitureStream() {
   keywordsID[AspectSettings.dataCount] = AspectSettings.keywordsHandle;
  }
  internal PcitureStream(PdfDictionary keywordsID) {
   this.keywordsID = keywordsID;
  }
 }
}
