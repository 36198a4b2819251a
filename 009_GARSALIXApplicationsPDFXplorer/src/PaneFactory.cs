/*
 * Exposes typed properties over the firstCategory dictionary inherited from TextFileOptions. The
 * internal constructor wraps an existing dictionary and builds MemoryService wrappers for two
 * nested dictionaries. Three array properties flatten PartitionCollection elements into one flat
 * numeric PdfArray. Three ResourceTable properties each read and write their own slot of one
 * shared PdfArray under lockCache. The two MemoryService properties keep a field and a dictionary
 * entry in step.
 */
namespace GARSALIX.Applications.PDFXplorer {
 using System;
 public class PaneFactory : TextFileOptions {
  private MemoryService keywordsID;
  private MemoryService windowAvailable;
  public PaneFactory() {
   // The base constructor has already created the dictionary, so this only adds the logDisposed
   // marker.
   this.firstCategory[AspectSettings.logDisposed] = AspectSettings.firstMessage;
  }
  internal PaneFactory(PdfDictionary keywordsID) {
   this.firstCategory = keywordsID;
   // A missing or non-dictionary entry leaves the field null, and ToggleDialog can also return
   // null for an unknown name.
   PdfDictionary memento = keywordsID[AspectSettings.fontEnabled] as PdfDictionary;
   if (memento != null) this.keywordsID = MemoryService.ToggleDialog(memento);
   memento = keywordsID[AspectSettings.firstCancel] as PdfDictionary;
   if (memento != null) this.windowAvailable = MemoryService.ToggleDialog(memento);
  }
  public PartitionCollection[] LoadOutline {
   get {
    PartitionCollection[] result = null;
    PdfArray array = this.firstCategory[AspectSettings.pathMap] as PdfArray;
    if (array != null) {
     double[] rectangle = array.IncreaseDomain();
     // Integer division drops any trailing values that do not fill a whole element.
     result = new PartitionCollection[rectangle.Length / QueueHelper.SearchFile(12092)];
     // Each element takes its first component from the base index and its second from the offset
     // slot, matching the order the setter writes them.
     for (int i = QueueHelper.SearchFile(12096); i < result.Length; i += QueueHelper.SearchFile(12112)) result[i] = new PartitionCollection(rectangle[QueueHelper.SearchFile(12100) * i], rectangle[QueueHelper.SearchFile(12104) * i + QueueHelper.SearchFile(12108)]);
    }
    return result;
   }
   set {
    // A null array removes the entry. Null elements in a non-null array leave their slots at the
    // default 0.0.
    if (value != null) {
     double[] array = new double[QueueHelper.SearchFile(12116) * value.Length];
     for (int i = QueueHelper.SearchFile(12120); i < value.Length; i += QueueHelper.SearchFile(12136)) if (value[i] != null) {
      array[QueueHelper.SearchFile(12124) * i] = value[i].SearchFile;
      array[QueueHelper.SearchFile(12128) * i + QueueHelper.SearchFile(12132)] = value[i].RebuildToolbar;
     }
     this.firstCategory[AspectSettings.pathMap] = new PdfArray(array);
    } else this.firstCategory[AspectSettings.pathMap] = null;
   }
  }
  public MemoryService ToggleBitmap {
   get {
    return this.keywordsID;
   }
   set {
    // A null value is rejected here, while IncreaseXmlFile accepts null and removes its entry.
    if (value == null) throw new System.ArgumentNullException(LineManager.ExtractControl(23985));
    this.keywordsID = value;
    // The field and the dictionary entry are updated together, so getter and stored data agree.
    this.firstCategory[AspectSettings.fontEnabled] = this.keywordsID.ExtractControl;
   }
  }
  public MemoryService IncreaseXmlFile {
   get {
    return this.windowAvailable;
   }
   set {
    this.windowAvailable = value;
    // Assigning null clears both the field and the entry.
    if (this.windowAvailable != null) this.firstCategory[AspectSettings.firstCancel] = this.windowAvailable.ExtractControl; else this.firstCategory[AspectSettings.firstCancel] = null;
   }
  }
  public ResourceTable OpenNetwork {
   get {
    // This default is returned when the array is missing, too short for the slot, or holds an
    // unmatched name.
    ResourceTable result = (ResourceTable) QueueHelper.SearchFile(12140);
    PdfArray listener = this.firstCategory[AspectSettings.lockCache] as PdfArray;
    // The length check keeps the SaveConfig index below in range.
    if (listener != null && listener.JoinTextFile > QueueHelper.SearchFile(12144)) {
     string ps = listener.SaveConfig(QueueHelper.SearchFile(12152));
     if (ps == LineManager.ExtractControl(24018)) result = (ResourceTable) QueueHelper.SearchFile(12156); else if (ps == LineManager.ExtractControl(24023)) result = (ResourceTable) QueueHelper.SearchFile(12160); else if (ps == LineManager.ExtractControl(24030)) result = (ResourceTable) QueueHelper.SearchFile(12164); else if (ps == LineManager.ExtractControl(24037)) result = (ResourceTable) QueueHelper.SearchFile(12168); else if (ps == LineManager.ExtractControl(24048)) result = (ResourceTable) QueueHelper.SearchFile(12172); else if (ps == LineManager.ExtractControl(24055)) result = (ResourceTable) QueueHelper.SearchFile(12176);
    }
    return result;
   }
   set {
    // Values outside the range throw before the dictionary is touched.
    if ((int) value < QueueHelper.SearchFile(12180) || (int) value > QueueHelper.SearchFile(12184)) throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(24062));
    PdfArray ps = this.firstCategory[AspectSettings.lockCache] as PdfArray;
    // A missing array is seeded with three names and stored. All three ResourceTable setters seed
    // it the same way, so whichever is set first creates the same layout.
    if (ps == null) {
     ps = new PdfArray();
     ps.CheckDeployment(AspectSettings.timerList);
     ps.CheckDeployment(AspectSettings.lastKeywords);
     ps.CheckDeployment(AspectSettings.logInitialized);
     this.firstCategory[AspectSettings.lockCache] = ps;
    }
    while (ps.JoinTextFile < QueueHelper.SearchFile(12192)) ps.CheckDeployment(PdfNull.CloseAssistant);
    // The loop above pads with null objects until the array is long enough for the indexed write.
    // An in-range value that matches no case writes null.
    PdfObject cf = PdfNull.CloseAssistant;
    if ((int) value == QueueHelper.SearchFile(12196)) cf = AspectSettings.timerList; else if ((int) value == QueueHelper.SearchFile(12200)) cf = AspectSettings.lastPath; else if ((int) value == QueueHelper.SearchFile(12204)) cf = AspectSettings.logEnabled; else if ((int) value == QueueHelper.SearchFile(12208)) cf = AspectSettings.nextVersion; else if ((int) value == QueueHelper.SearchFile(12212)) cf = AspectSettings.rootFilter; else if ((int) value == QueueHelper.SearchFile(12216)) cf = AspectSettings.firstGenerator;
    // Only this property's slot is written, which leaves the slots of the other two properties
    // intact.
    ps[QueueHelper.SearchFile(12220)] = cf;
   }
  }
  public ResourceTable ListActivity {
   get {
    ResourceTable result = (ResourceTable) QueueHelper.SearchFile(12224);
    PdfArray listener = this.firstCategory[AspectSettings.lockCache] as PdfArray;
    if (listener != null && listener.JoinTextFile > QueueHelper.SearchFile(12228)) {
     string currentClient = listener.SaveConfig(QueueHelper.SearchFile(12236));
     // Same lookup as OpenNetwork, but on a different slot with its own set of names.
     if (currentClient == LineManager.ExtractControl(24119)) result = (ResourceTable) QueueHelper.SearchFile(12240); else if (currentClient == LineManager.ExtractControl(24128)) result = (ResourceTable) QueueHelper.SearchFile(12244); else if (currentClient == LineManager.ExtractControl(24135)) result = (ResourceTable) QueueHelper.SearchFile(12248); else if (currentClient == LineManager.ExtractControl(24146)) result = (ResourceTable) QueueHelper.SearchFile(12252); else if (currentClient == LineManager.ExtractControl(14990)) result = (ResourceTable) QueueHelper.SearchFile(12256); else if (currentClient == LineManager.ExtractControl(24157)) result = (ResourceTable) QueueHelper.SearchFile(12260);
    }
    return result;
   }
   set {
    if ((int) value < QueueHelper.SearchFile(12264) || (int) value > QueueHelper.SearchFile(12268)) throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(24168));
    PdfArray currentClient = this.firstCategory[AspectSettings.lockCache] as PdfArray;
    if (currentClient == null) {
     currentClient = new PdfArray();
     currentClient.CheckDeployment(AspectSettings.timerList);
     currentClient.CheckDeployment(AspectSettings.lastKeywords);
     currentClient.CheckDeployment(AspectSettings.logInitialized);
     this.firstCategory[AspectSettings.lockCache] = currentClient;
    }
    while (currentClient.JoinTextFile < QueueHelper.SearchFile(12276)) currentClient.CheckDeployment(PdfNull.CloseAssistant);
    PdfObject cf = PdfNull.CloseAssistant;
    if ((int) value == QueueHelper.SearchFile(12280)) cf = AspectSettings.lastKeywords; else if ((int) value == QueueHelper.SearchFile(12284)) cf = AspectSettings.userDataHeader; else if ((int) value == QueueHelper.SearchFile(12288)) cf = AspectSettings.activeNode; else if ((int) value == QueueHelper.SearchFile(12292)) cf = AspectSettings.reasonID; else if ((int) value == QueueHelper.SearchFile(12296)) cf = AspectSettings.idHeader; else if ((int) value == QueueHelper.SearchFile(12300)) cf = AspectSettings.variableHandle;
    currentClient[QueueHelper.SearchFile(12304)] = cf;
   }
  }
  public ResourceTable AttachView {
   get {
    ResourceTable result = (ResourceTable) QueueHelper.SearchFile(12308);
    PdfArray listener = this.firstCategory[AspectSettings.lockCache] as PdfArray;
    if (listener != null && listener.JoinTextFile > QueueHelper.SearchFile(12312)) {
     string currentClient = listener.SaveConfig(QueueHelper.SearchFile(12320));
     // Only two names are recognized for this slot, and anything else keeps the default.
     if (currentClient == LineManager.ExtractControl(24217)) result = (ResourceTable) QueueHelper.SearchFile(12324); else if (currentClient == LineManager.ExtractControl(24226)) result = (ResourceTable) QueueHelper.SearchFile(12328);
    }
    return result;
   }
   set {
    if ((int) value < QueueHelper.SearchFile(12332) || (int) value > QueueHelper.SearchFile(12336)) throw new System.ArgumentOutOfRangeException(LineManager.ExtractControl(24235));
    PdfArray currentClient = this.firstCategory[AspectSettings.lockCache] as PdfArray;
    if (currentClient == null) {
     currentClient = new PdfArray();
     currentClient.CheckDeployment(AspectSettings.timerList);
     currentClient.CheckDeployment(AspectSettings.lastKeywords);
     currentClient.CheckDeployment(AspectSettings.logInitialized);
     this.firstCategory[AspectSettings.lockCache] = currentClient;
    }
    while (currentClient.JoinTextFile < QueueHelper.SearchFile(12344)) currentClient.CheckDeployment(PdfNull.CloseAssistant);
    PdfObject cf = PdfNull.CloseAssistant;
    // In-range values other than the two matched here store null in the slot.
    if ((int) value == QueueHelper.SearchFile(12348)) cf = AspectSettings.logInitialized; else if ((int) value == QueueHelper.SearchFile(12352)) cf = AspectSettings.currentOptions;
    currentClient[QueueHelper.SearchFile(12356)] = cf;
   }
  }
  public PartitionCollection[] ExitProject {
   get {
    PartitionCollection[] result = null;
    PdfArray array = this.firstCategory[AspectSettings.addressList] as PdfArray;
    if (array != null) {
     double[] rectangle = array.IncreaseDomain();
     result = new PartitionCollection[rectangle.Length / QueueHelper.SearchFile(12360)];
     // Unlike LoadOutline and CheckBookmark, the components are read in reverse order. The setter
     // below writes RebuildToolbar at the base index and SearchFile at the offset, so a round trip
     // still matches.
     for (int i = QueueHelper.SearchFile(12364); i < result.Length; i += QueueHelper.SearchFile(12380)) result[i] = new PartitionCollection(rectangle[QueueHelper.SearchFile(12368) * i + QueueHelper.SearchFile(12372)], rectangle[QueueHelper.SearchFile(12376) * i]);
    }
    return result;
   }
   set {
    // This setter throws on null instead of removing the entry like the other two array setters.
    if (value == null) throw new System.ArgumentNullException(LineManager.ExtractControl(24290));
    double[] array = new double[QueueHelper.SearchFile(12384) * value.Length];
    for (int i = QueueHelper.SearchFile(12388); i < value.Length; i += QueueHelper.SearchFile(12404)) if (value[i] != null) {
     array[QueueHelper.SearchFile(12392) * i] = value[i].RebuildToolbar;
     array[QueueHelper.SearchFile(12396) * i + QueueHelper.SearchFile(12400)] = value[i].SearchFile;
    }
    this.firstCategory[AspectSettings.addressList] = new PdfArray(array);
   }
  }
  public PartitionCollection[] CheckBookmark {
   get {
    PartitionCollection[] result = null;
    PdfArray array = this.firstCategory[AspectSettings.childUrl] as PdfArray;
    if (array != null) {
     double[] rectangle = array.IncreaseDomain();
     result = new PartitionCollection[rectangle.Length / QueueHelper.SearchFile(12408)];
     // This uses the same layout and order as LoadOutline, but under the childUrl key.
     for (int i = QueueHelper.SearchFile(12412); i < result.Length; i += QueueHelper.SearchFile(12428)) result[i] = new PartitionCollection(rectangle[QueueHelper.SearchFile(12416) * i], rectangle[QueueHelper.SearchFile(12420) * i + QueueHelper.SearchFile(12424)]);
    }
    return result;
   }
   set {
    if (value != null) {
     double[] array = new double[QueueHelper.SearchFile(12432) * value.Length];
     for (int i = QueueHelper.SearchFile(12436); i < value.Length; i += QueueHelper.SearchFile(12452)) if (value[i] != null) {
      array[QueueHelper.SearchFile(12440) * i] = value[i].SearchFile;
      array[QueueHelper.SearchFile(12444) * i + QueueHelper.SearchFile(12448)] = value[i].RebuildToolbar;
     }
     // Null elements leave zeros in their slots, and a null array removes the entry.
     this.firstCategory[AspectSettings.childUrl] = new PdfArray(array);
    } else this.firstCategory[AspectSettings.childUrl] = null;
   }
  }
 }
}
