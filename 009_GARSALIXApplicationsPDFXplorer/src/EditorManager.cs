/*
 * Gives typed access to the entries of one PdfDictionary. Each getter reads a key with a fallback
 * default through BuildEmulator, EnableSelection, ToggleMemory or SelectFile. Each setter writes a
 * PDF object under an AspectSettings key. The public constructor starts a new ReferenceManager
 * dictionary. The internal one wraps a dictionary that already exists, as Directory does for each
 * array entry.
 */
namespace GARSALIX.Applications.PDFXplorer {
 using System;
 public class EditorManager {
  private PdfDictionary keywordsID;
  public EditorManager() {
   this.keywordsID = new ReferenceManager();
   // The new dictionary gets the nextFont value under the dataCount key.
   this.keywordsID[AspectSettings.dataCount] = AspectSettings.nextFont;
  }
  internal EditorManager(PdfDictionary keywordsID) {
   this.keywordsID = keywordsID;
  }
  internal PdfDictionary ExtractControl {
   get {
    return this.keywordsID;
   }
  }
  public string SearchFile {
   get {
    // The getter gives null when the entry is absent.
    return this.keywordsID.BuildEmulator(LineManager.ExtractControl(24332), null);
   }
   set {
    // Unlike the other string setters, this one throws on null instead of removing the entry.
    if (value == null) throw new System.ArgumentNullException(LineManager.ExtractControl(24337));
    this.keywordsID[AspectSettings.fontInitialized] = new SolutionService(value);
   }
  }
  public double RebuildToolbar {
   get {
    return this.keywordsID.EnableSelection(LineManager.ExtractControl(14658), QueueHelper.ToggleAssistant(12456));
   }
   set {
    this.keywordsID[AspectSettings.namesCache] = new PdfNumber(value);
   }
  }
  public ReferenceList ToggleDialog {
   get {
    // This default is kept when the entry is absent or its name matches none of the three
    // comparisons below.
    ReferenceList result = (ReferenceList) QueueHelper.SearchFile(12464);
    string identifier = this.keywordsID.BuildEmulator(LineManager.ExtractControl(2346), LineManager.ExtractControl(24360));
    if (identifier == LineManager.ExtractControl(2346)) result = (ReferenceList) QueueHelper.SearchFile(12468); else if (identifier == LineManager.ExtractControl(14985)) result = (ReferenceList) QueueHelper.SearchFile(12472); else if (identifier == LineManager.ExtractControl(24365)) result = (ReferenceList) QueueHelper.SearchFile(12476);
    return result;
   }
   set {
    // Values that match none of the four cases leave the stored entry unchanged.
    switch (value) {
     case ReferenceList.keywordsID: this.keywordsID[AspectSettings.previousVersion] = AspectSettings.generatorHeader; break;
     case ReferenceList.windowAvailable: this.keywordsID[AspectSettings.previousVersion] = AspectSettings.previousVersion; break;
     case ReferenceList.firstCategory: this.keywordsID[AspectSettings.previousVersion] = AspectSettings.querySet; break;
     case ReferenceList.lastHandler: this.keywordsID[AspectSettings.previousVersion] = AspectSettings.currentFilter; break;
    }
   }
  }
  public int ToggleAssistant {
   get {
    // ToggleAssistant and BuildFile read the same key and both write generatorHeader, so setting
    // one changes what the other returns. The two getters differ only in their fallback default.
    return this.keywordsID.ToggleMemory(LineManager.ExtractControl(24360), QueueHelper.SearchFile(12480));
   }
   set {
    // The remainder is cast to uint, so a negative remainder becomes a huge number and is rejected
    // along with remainders above the limit.
    if ((uint) (value % QueueHelper.SearchFile(12484)) > (uint) QueueHelper.SearchFile(12488)) throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(24370));
    this.keywordsID[AspectSettings.generatorHeader] = new PdfNumber((double) value);
   }
  }
  public int BuildFile {
   get {
    return this.keywordsID.ToggleMemory(LineManager.ExtractControl(24360), QueueHelper.SearchFile(12492));
   }
   set {
    // A single value is rejected, and every other int is stored.
    if (value == QueueHelper.SearchFile(12496)) throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(24389));
    this.keywordsID[AspectSettings.generatorHeader] = new PdfNumber((double) value);
   }
  }
  public bool DeleteDomain {
   get {
    return this.keywordsID.SelectFile(LineManager.ExtractControl(24412), QueueHelper.SearchFile(12500) != 0);
   }
   set {
    // The shared PdfBoolean instances are stored rather than new objects.
    this.keywordsID[AspectSettings.lastAddress] = value ? PdfBoolean.SaveConnection : PdfBoolean.ClearDomain;
   }
  }
  public string DeployEditor {
   get {
    return this.keywordsID.BuildEmulator(LineManager.ExtractControl(24419), null);
   }
   set {
    // Assigning null removes the entry rather than storing an empty string.
    if (value != null) this.keywordsID[AspectSettings.lastPropStore] = new SolutionService(value); else this.keywordsID[AspectSettings.lastPropStore] = null;
   }
  }
  public string LoadOutline {
   get {
    return this.keywordsID.BuildEmulator(LineManager.ExtractControl(24426), null);
   }
   set {
    if (value != null) this.keywordsID[AspectSettings.filterCollection] = new SolutionService(value); else this.keywordsID[AspectSettings.filterCollection] = null;
   }
  }
  public string ToggleBitmap {
   get {
    return this.keywordsID.BuildEmulator(LineManager.ExtractControl(19071), null);
   }
   set {
    if (value != null) this.keywordsID[AspectSettings.windowLength] = new SolutionService(value); else this.keywordsID[AspectSettings.windowLength] = null;
   }
  }
  public string IncreaseXmlFile {
   get {
    return this.keywordsID.BuildEmulator(LineManager.ExtractControl(24433), null);
   }
   set {
    if (value != null) this.keywordsID[AspectSettings.childLine] = new SolutionService(value); else this.keywordsID[AspectSettings.childLine] = null;
   }
  }
  public bool OpenNetwork {
   get {
    return this.keywordsID.SelectFile(LineManager.ExtractControl(14653), QueueHelper.SearchFile(12504) != 0);
   }
   set {
    // Unlike DeleteDomain, this setter stores AspectSettings name values rather than PdfBoolean
    // objects.
    this.keywordsID[AspectSettings.userDataList] = value ? AspectSettings.lockCollection : AspectSettings.managerHeader;
   }
  }
 }
}
