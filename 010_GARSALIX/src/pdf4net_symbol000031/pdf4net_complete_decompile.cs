/*
 * Writes two kinds of PDF objects to an output stream: an optional-content configuration
 * dictionary that refers to group and usage-application objects held in lists, and an image
 * XObject with its sample data. The configuration class takes every child it refers to through the
 * same pass it is in (first-page assignment, object numbering, body writing, cross-reference
 * writing) before or around its own part. Children therefore have their numbers before this
 * dictionary prints "n 0 R" references to them. There are two body-writing paths:
 * pdf4net_symbol00003 writes through the object's own document, and SaveObject writes through a
 * supplied document and reports the byte count. The image class writes its soft mask first, one
 * object number below its own, then its dictionary, data and end markers.
 */
namespace pdf4net_symbol000031 {
  /// <summary>
  /// Holds the configuration parts as loose ArrayLists. OnGroups, OffGroups and each inner list of
  /// RadioButtonGroups are cast element by element to pdf4net_symbol00009.pdf4net_symbol00002, and
  /// UsageApplications to pdf4net_symbol00001.pdf4net_symbol000021. Order may mix such groups with
  /// nested ArrayLists.
  /// </summary>
  class ImportedOptionalContentConfig : GARSALIX.Components.PDF4NET.PDFFile.PDFImportedObject {
    public string Name {
      get { return name; }
      set { name = value; }
    }

    public string Creator {
      get { return creator; }
      set { creator = value; }
    }

    /// <summary>
    /// Written verbatim after /Name, without the epj and fbl calls applied to Name, so the value
    /// must already be in PDF syntax.
    /// </summary>
    public string RawName {
      get { return rawName; }
      set { rawName = value; }
    }

    public System.Collections.ArrayList OnGroups {
      get { return onGroups; }
      set { onGroups = value; }
    }

    public System.Collections.ArrayList OffGroups {
      get { return offGroups; }
      set { offGroups = value; }
    }

    public System.Collections.ArrayList UsageApplications {
      get { return usageApplications; }
      set { usageApplications = value; }
    }

    /// <summary>
    /// Entries are groups or nested ArrayLists to any depth; every Order helper below ignores an
    /// entry that is neither.
    /// </summary>
    public System.Collections.ArrayList Order {
      get { return order; }
      set { order = value; }
    }

    /// <summary>
    /// Written verbatim after /ListMode with no prefix or escaping added.
    /// </summary>
    public string ListMode {
      get { return listMode; }
      set { listMode = value; }
    }

    /// <summary>
    /// A list of ArrayLists, one per set; inner entries that are not ArrayLists, or are empty, are
    /// skipped in every pass.
    /// </summary>
    public System.Collections.ArrayList RadioButtonGroups {
      get { return radioButtonGroups; }
      set { radioButtonGroups = value; }
    }

    /// <summary>
    /// Writes every child first and then this object's own dictionary, returning at once if this
    /// object was already written to the same stream. counter is passed by reference through each
    /// child call, so all of them advance the same value.
    /// </summary>
    internal override void pdf4net_symbol00003(System.IO.Stream stream, ref int counter) {
      if (true == isObjectSaved && stream == lastSaveObjectStream) {
        return ;
      }
      if (null != onGroups) {
        for (int i = 0; i < onGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = onGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          // The child holds this object's document only while it writes itself, and is cleared
          // straight afterwards.
          group.pdf4net_symbol00006(document);
          group.pdf4net_symbol00003(stream, ref counter);
          group.pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument) null);
        }
      }
      if (null != offGroups) {
        for (int i = 0; i < offGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = offGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          group.pdf4net_symbol00006(document);
          group.pdf4net_symbol00003(stream, ref counter);
          group.pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument) null);
        }
      }
      if (null != usageApplications) {
        for (int i = 0; i < usageApplications.Count; ++i) {
          global::pdf4net_symbol00001.pdf4net_symbol000021 application = usageApplications[i] as global::pdf4net_symbol00001.pdf4net_symbol000021;
          application.pdf4net_symbol00006(document);
          application.pdf4net_symbol00003(stream, ref counter);
          application.pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument) null);
        }
      }
      // With saveDirectly false, groups anywhere in the Order tree go through the same
      // set-document, write, clear sequence as the loops here.
      this.SaveOrderEntries(document, stream, ref counter, order, false);
      if (null != radioButtonGroups) {
        for (int i = 0; i < radioButtonGroups.Count; ++i) {
          System.Collections.ArrayList groupList = radioButtonGroups[i] as System.Collections.ArrayList;
          if (null != groupList && groupList.Count > 0) {
            for (int j = 0; j < groupList.Count; ++j) {
              global::pdf4net_symbol00009.pdf4net_symbol00002 group = groupList[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
              group.pdf4net_symbol00006(document);
              group.pdf4net_symbol00003(stream, ref counter);
              group.pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument) null);
            }
          }
        }
      }
      base.pdf4net_symbol00003(stream, ref counter);
      System.Text.StringBuilder dict = new System.Text.StringBuilder();
      // The dictionary opens with this object's number and generation 0. Each child reference
      // below uses the same "n 0 R" form, taking n from the child's pdf4net_symbol00001().
      dict.AppendFormat("{0} 0 obj\n<<\n", this.objectID);
      if (name != "") {
        // The name goes through epj and then fbl with the security manager, this object's number
        // and generation 0. The output therefore depends on this object's number already being
        // assigned.
        string encryptedName = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(this.document.SecurityManager, (int) this.objectID,
                                                                 0, global::pdf4net_symbol00001.pdf4net_symbol00004.epj(name));
        dict.AppendFormat("/Name {0}\n", encryptedName);
      }
      if ("" != creator) {
        string encryptedCreator = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(this.document.SecurityManager, (int) this.objectID,
                                                                 0, global::pdf4net_symbol00001.pdf4net_symbol00004.epj(creator));
        dict.AppendFormat("/Creator {0}\n", encryptedCreator);
      }
      if ("" != rawName) {
        dict.AppendFormat("/Name {0}\n", rawName);
      }
      // Here, and for OFF, AS, Order and RBGroups, a null or empty list adds no key at all rather
      // than an empty array.
      if (null != onGroups && onGroups.Count > 0) {
        dict.Append("/ON [");
        for (int i = 0; i < onGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = onGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          // Each reference is followed by a space, so groups numbered 4 and 5 give "/ON [4 0 R 5 0
          // R ]".
          dict.AppendFormat("{0} 0 R ", group.pdf4net_symbol00001());
        }
        dict.Append("]\n");
      }
      if (null != offGroups && offGroups.Count > 0) {
        dict.Append("/OFF [");
        for (int i = 0; i < offGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = offGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          dict.AppendFormat("{0} 0 R ", group.pdf4net_symbol00001());
        }
        dict.Append("]\n");
      }
      if (null != usageApplications && usageApplications.Count > 0) {
        dict.Append("/AS [");
        for (int i = 0; i < usageApplications.Count; ++i) {
          global::pdf4net_symbol00001.pdf4net_symbol000021 application = usageApplications[i] as global::pdf4net_symbol00001.pdf4net_symbol000021;
          dict.AppendFormat("{0} 0 R ", application.pdf4net_symbol00001());
        }
        dict.Append("]\n");
      }
      if (null != order && order.Count > 0) {
        dict.Append("/Order ");
        this.AppendOrderArray(order, dict);
        dict.Append("\n");
      }
      if ("" != listMode) {
        dict.AppendFormat("/ListMode {0}\n", listMode);
      }
      // Only non-empty inner lists are bracketed. For [[g1, g2], [], [g3]] numbered 4, 5 and 9,
      // the output is "/RBGroups [[4 0 R 5 0 R ][9 0 R ]]".
      if (null != radioButtonGroups && radioButtonGroups.Count > 0) {
        dict.Append("/RBGroups [");
        for (int i = 0; i < radioButtonGroups.Count; ++i) {
          System.Collections.ArrayList groupList = radioButtonGroups[i] as System.Collections.ArrayList;
          if (null != groupList && groupList.Count > 0) {
            dict.Append("[");
            for (int j = 0; j < groupList.Count; ++j) {
              global::pdf4net_symbol00009.pdf4net_symbol00002 group = groupList[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
              dict.AppendFormat("{0} 0 R ", group.pdf4net_symbol00001());
            }
            dict.Append("]");
          }
        }
        dict.Append("]\n");
      }
      dict.Append(">>\nendobj\n");
      // The finished dictionary goes out in one write, after all children have already been
      // written.
      base.writeStringToStream(stream, dict.ToString());
    }
    /// <summary>
    /// Cross-reference pass, using the same child order as the write: ON, OFF, usage applications,
    /// the Order tree, radio-button sets, then base. It returns early when isXrefSaved is set and
    /// the same stream was used last.
    /// </summary>
    internal override  void pdf4net_symbol00004(System.IO.Stream stream) {
      if (true == isXrefSaved && stream == lastSaveXrefStream) {
        return ;
      }
      if (null != onGroups) {
        for (int i = 0; i < onGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = onGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          group.pdf4net_symbol00004(stream);
        }
      }
      if (null != offGroups) {
        for (int i = 0; i < offGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = offGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          group.pdf4net_symbol00004(stream);
        }
      }
      if (null != usageApplications) {
        for (int i = 0; i < usageApplications.Count; ++i) {
          global::pdf4net_symbol00001.pdf4net_symbol000021 application = usageApplications[i] as global::pdf4net_symbol00001.pdf4net_symbol000021;
          application.pdf4net_symbol00004(stream);
        }
      }
      this.WriteOrderXref(stream, order);
      if (null != radioButtonGroups) {
        for (int i = 0; i < radioButtonGroups.Count; ++i) {
          System.Collections.ArrayList groupList = radioButtonGroups[i] as System.Collections.ArrayList;
          if (null != groupList && groupList.Count > 0) {
            for (int j = 0; j < groupList.Count; ++j) {
              global::pdf4net_symbol00009.pdf4net_symbol00002 group = groupList[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
              group.pdf4net_symbol00004(stream);
            }
          }
        }
      }
      base.pdf4net_symbol00004(stream);
    }
    /// <summary>
    /// Unlike the other passes, base runs before the children here. The same firstPageID reaches
    /// every child, including groups nested at any depth in Order.
    /// </summary>
    protected internal override void AssignObjectToFirstPage(int firstPageID) {
      base.AssignObjectToFirstPage(firstPageID);
      if (null != onGroups) {
        for (int i = 0; i < onGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = onGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          group.AssignObjectToFirstPage(firstPageID);
        }
      }
      if (null != offGroups) {
        for (int i = 0; i < offGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = offGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          group.AssignObjectToFirstPage(firstPageID);
        }
      }
      if (null != usageApplications) {
        for (int i = 0; i < usageApplications.Count; ++i) {
          global::pdf4net_symbol00001.pdf4net_symbol000021 application = usageApplications[i] as global::pdf4net_symbol00001.pdf4net_symbol000021;
          application.AssignObjectToFirstPage(firstPageID);
        }
      }
      this.AssignOrderToFirstPage(order, firstPageID);
      if (null != radioButtonGroups) {
        for (int i = 0; i < radioButtonGroups.Count; ++i) {
          System.Collections.ArrayList groupList = radioButtonGroups[i] as System.Collections.ArrayList;
          if (null != groupList && groupList.Count > 0) {
            for (int j = 0; j < groupList.Count; ++j) {
              global::pdf4net_symbol00009.pdf4net_symbol00002 group = groupList[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
              group.AssignObjectToFirstPage(firstPageID);
            }
          }
        }
      }
    }
    /// <summary>
    /// Children are numbered first, all drawing on the single pdfObjectID passed by reference.
    /// Whatever numbers they take are used up before this object's own base call sees the counter.
    /// </summary>
    protected internal override void AssignObjectID(int saveSessionID, ref long pdfObjectID, int assignMode) {
      if (null != onGroups) {
        for (int i = 0; i < onGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = onGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          group.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }
      }
      if (null != offGroups) {
        for (int i = 0; i < offGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = offGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          group.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }
      }
      if (null != usageApplications) {
        for (int i = 0; i < usageApplications.Count; ++i) {
          global::pdf4net_symbol00001.pdf4net_symbol000021 application = usageApplications[i] as global::pdf4net_symbol00001.pdf4net_symbol000021;
          application.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
        }
      }
      this.AssignOrderObjectIDs(order, saveSessionID, ref pdfObjectID, assignMode);
      if (null != radioButtonGroups) {
        for (int i = 0; i < radioButtonGroups.Count; ++i) {
          System.Collections.ArrayList groupList = radioButtonGroups[i] as System.Collections.ArrayList;
          if (null != groupList && groupList.Count > 0) {
            for (int j = 0; j < groupList.Count; ++j) {
              global::pdf4net_symbol00009.pdf4net_symbol00002 group = groupList[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
              group.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
            }
          }
        }
      }
      base.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
    }
    /// <summary>
    /// Writes through doc rather than the stored document, so children are saved with SaveObject
    /// directly and need no set or clear of their document. Everything is skipped if base reports
    /// this object as saved for the value from doc.pdf4net_symbol00001().
    /// </summary>
    protected internal override void SaveObject(GARSALIX.Components.PDF4NET.PDFDocument doc, System.IO.Stream pdfStream) {
      if (true == base.IsSaved(doc.pdf4net_symbol00001())) {
        return ;
      }
      if (null != onGroups) {
        for (int i = 0; i < onGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = onGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          group.SaveObject(doc, pdfStream);
        }
      }
      if (null != offGroups) {
        for (int i = 0; i < offGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = offGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          group.SaveObject(doc, pdfStream);
        }
      }
      if (null != usageApplications) {
        for (int i = 0; i < usageApplications.Count; ++i) {
          global::pdf4net_symbol00001.pdf4net_symbol000021 application = usageApplications[i] as global::pdf4net_symbol00001.pdf4net_symbol000021;
          application.SaveObject(doc, pdfStream);
        }
      }
      // counter exists only to fill SaveOrderEntries' ref parameter; with saveDirectly true that
      // helper never reads or changes it.
      int counter = 0;
      this.SaveOrderEntries(doc, pdfStream, ref counter, order, true);
      if (null != radioButtonGroups) {
        for (int i = 0; i < radioButtonGroups.Count; ++i) {
          System.Collections.ArrayList groupList = radioButtonGroups[i] as System.Collections.ArrayList;
          if (null != groupList && groupList.Count > 0) {
            for (int j = 0; j < groupList.Count; ++j) {
              global::pdf4net_symbol00009.pdf4net_symbol00002 group = groupList[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
              group.SaveObject(doc, pdfStream);
            }
          }
        }
      }
      base.SaveObject(doc, pdfStream);
      System.Text.StringBuilder dict = new System.Text.StringBuilder();
      dict.AppendFormat("{0} 0 obj\n<<\n", this.objectID);
      if (name != "") {
        // Same epj and fbl sequence as the other path, but using doc.SecurityManager.
        string encryptedName = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int) this.objectID,
                                                                 0, global::pdf4net_symbol00001.pdf4net_symbol00004.epj(name));
        dict.AppendFormat("/Name {0}\n", encryptedName);
      }
      if ("" != creator) {
        string encryptedCreator = global::pdf4net_symbol00003.pdf4net_symbol00004.fbl(doc.SecurityManager, (int) this.objectID,
                                                                 0, global::pdf4net_symbol00001.pdf4net_symbol00004.epj(creator));
        dict.AppendFormat("/Creator {0}\n", encryptedCreator);
      }
      if ("" != rawName) {
        dict.AppendFormat("/Name {0}\n", rawName);
      }
      if (null != onGroups && onGroups.Count > 0) {
        dict.Append("/ON [");
        for (int i = 0; i < onGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = onGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          dict.AppendFormat("{0} 0 R ", group.pdf4net_symbol00001());
        }
        dict.Append("]\n");
      }
      if (null != offGroups && offGroups.Count > 0) {
        dict.Append("/OFF [");
        for (int i = 0; i < offGroups.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = offGroups[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          dict.AppendFormat("{0} 0 R ", group.pdf4net_symbol00001());
        }
        dict.Append("]\n");
      }
      if (null != usageApplications && usageApplications.Count > 0) {
        dict.Append("/AS [");
        for (int i = 0; i < usageApplications.Count; ++i) {
          global::pdf4net_symbol00001.pdf4net_symbol000021 application = usageApplications[i] as global::pdf4net_symbol00001.pdf4net_symbol000021;
          dict.AppendFormat("{0} 0 R ", application.pdf4net_symbol00001());
        }
        dict.Append("]\n");
      }
      if (null != order && order.Count > 0) {
        dict.Append("/Order ");
        this.AppendOrderArray(order, dict);
        dict.Append("\n");
      }
      if ("" != listMode) {
        dict.AppendFormat("/ListMode {0}\n", listMode);
      }
      if (null != radioButtonGroups && radioButtonGroups.Count > 0) {
        dict.Append("/RBGroups [");
        for (int i = 0; i < radioButtonGroups.Count; ++i) {
          System.Collections.ArrayList groupList = radioButtonGroups[i] as System.Collections.ArrayList;
          if (null != groupList && groupList.Count > 0) {
            dict.Append("[");
            for (int j = 0; j < groupList.Count; ++j) {
              global::pdf4net_symbol00009.pdf4net_symbol00002 group = groupList[j] as global::pdf4net_symbol00009.pdf4net_symbol00002;
              dict.AppendFormat("{0} 0 R ", group.pdf4net_symbol00001());
            }
            dict.Append("]");
          }
        }
        dict.Append("]\n");
      }
      dict.Append(">>\nendobj\n");
      // The stream positions taken around the write give the byte count, which is passed with this
      // object's number to doc.pdf4net_symbol00001.
      long start = pdfStream.Position;
      WriteObjectToStream(pdfStream, dict);
      long end = pdfStream.Position;
      doc.pdf4net_symbol00001(this.objectID, end - start);
    }
    /// <summary>
    /// Walks the Order tree depth-first and writes each group it finds. saveDirectly picks
    /// SaveObject (used from SaveObject) or the set-document, pdf4net_symbol00003, clear sequence
    /// (used from pdf4net_symbol00003).
    /// </summary>
    private void SaveOrderEntries(GARSALIX.Components.PDF4NET.PDFDocument doc, System.IO.Stream stream, ref int counter,
                                                  System.Collections.ArrayList entries, bool saveDirectly) {
      if (null != entries && entries.Count > 0) {
        for (int i = 0; i < entries.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = entries[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          if (null != group) {
            if (true == saveDirectly) {
              group.SaveObject(doc, stream);
            } else {
              group.pdf4net_symbol00006(doc);
              group.pdf4net_symbol00003(stream, ref counter);
              group.pdf4net_symbol00006((GARSALIX.Components.PDF4NET.PDFDocument) null);
            }
          }
          // Each entry is tested against both types, and a nested list recurses with the same
          // counter and flag.
          System.Collections.ArrayList subEntries = entries[i] as System.Collections.ArrayList;
          if (null != subEntries) {
            this.SaveOrderEntries(doc, stream, ref counter, subEntries, saveDirectly);
          }
        }
      }
    }
    /// <summary>
    /// Depth-first cross-reference pass over the Order tree, with the same traversal as
    /// SaveOrderEntries.
    /// </summary>
    private void WriteOrderXref(System.IO.Stream stream, System.Collections.ArrayList entries) {
      if (null != entries && entries.Count > 0) {
        for (int i = 0; i < entries.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = entries[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          if (null != group) {
            group.pdf4net_symbol00004(stream);
          }
          System.Collections.ArrayList subEntries = entries[i] as System.Collections.ArrayList;
          if (null != subEntries) {
            this.WriteOrderXref(stream, subEntries);
          }
        }
      }
    }
    /// <summary>
    /// Writes the Order tree as nested PDF arrays, each nested ArrayList becoming a bracketed array
    /// at its position. For [g1, [g2, g3]] numbered 5, 6 and 7, the output is "[5 0 R [6 0 R 7 0 R
    /// ]]". A null or empty list still writes "[]".
    /// </summary>
    private void AppendOrderArray(System.Collections.ArrayList entries, System.Text.StringBuilder dict) {
      dict.Append("[");
      if (null != entries && entries.Count > 0) {
        for (int i = 0; i < entries.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = entries[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          if (null != group) {
            dict.AppendFormat("{0} 0 R ", group.pdf4net_symbol00001());
          }
          System.Collections.ArrayList subEntries = entries[i] as System.Collections.ArrayList;
          if (null != subEntries) {
            this.AppendOrderArray(subEntries, dict);
          }
        }
      }
      dict.Append("]");
    }
    /// <summary>
    /// Same depth-first traversal, passing firstPageID to every group at any depth.
    /// </summary>
    private void AssignOrderToFirstPage(System.Collections.ArrayList entries, int firstPageID) {
      if (null != entries && entries.Count > 0) {
        for (int i = 0; i < entries.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = entries[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          if (null != group) {
            group.AssignObjectToFirstPage(firstPageID);
          }
          System.Collections.ArrayList subEntries = entries[i] as System.Collections.ArrayList;
          if (null != subEntries) {
            this.AssignOrderToFirstPage(subEntries, firstPageID);
          }
        }
      }
    }
    /// <summary>
    /// Same traversal, so groups draw numbers from the shared pdfObjectID in depth-first order,
    /// which is also the order AppendOrderArray prints them.
    /// </summary>
    private void AssignOrderObjectIDs(System.Collections.ArrayList entries, int saveSessionID, ref long pdfObjectID,
                                                   int assignMode) {
      if (null != entries && entries.Count > 0) {
        for (int i = 0; i < entries.Count; ++i) {
          global::pdf4net_symbol00009.pdf4net_symbol00002 group = entries[i] as global::pdf4net_symbol00009.pdf4net_symbol00002;
          if (null != group) {
            group.AssignObjectID(saveSessionID, ref pdfObjectID, assignMode);
          }
          System.Collections.ArrayList subEntries = entries[i] as System.Collections.ArrayList;
          if (null != subEntries) {
            this.AssignOrderObjectIDs(subEntries, saveSessionID, ref pdfObjectID, assignMode);
          }
        }
      }
    }
    public ImportedOptionalContentConfig() {
    }
    /// <summary>
    /// Strings default to empty and lists to null; either state leaves the matching key out of the
    /// dictionary.
    /// </summary>
    private string name = "";
    private string creator = "";
    private string rawName = "";
    private System.Collections.ArrayList onGroups = null;
    private System.Collections.ArrayList offGroups = null;
    private System.Collections.ArrayList usageApplications = null;
    private System.Collections.ArrayList order = null;
    private string listMode = "";
    private System.Collections.ArrayList radioButtonGroups = null;
  }
}
namespace pdf4net_symbol00001 {
  /// <summary>
  /// Image XObject whose dictionary values are held as preformatted strings and inserted as given
  /// when non-empty. Data holds the sample bytes before the pdf4net_symbol00001 call applied at
  /// write time.
  /// </summary>
  class ImageXObject : GARSALIX.Components.PDF4NET.PDFBaseObject {
    public int Width {
      get { return width; }
      set { width = value; }
    }

    public int Height {
      get { return height; }
      set { height = value; }
    }

    public int BitsPerComponent {
      get { return bitsPerComponent; }
      set { bitsPerComponent = value; }
    }

    public string Filter {
      get { return filter; }
      set { filter = value; }
    }

    public string Decode {
      get { return decode; }
      set { decode = value; }
    }

    public string Mask {
      get { return mask; }
      set { mask = value; }
    }

    public string ColorSpace {
      get { return colorSpace; }
      set { colorSpace = value; }
    }

    public string DecodeParms {
      get { return decodeParms; }
      set { decodeParms = value; }
    }

    public bool Interpolate {
      get { return interpolate; }
      set { interpolate = value; }
    }

    public bool ImageMask {
      get { return imageMask; }
      set { imageMask = value; }
    }

    /// <summary>
    /// When set, the soft mask is written as its own image object one number below the owner's and
    /// referenced from /SMask.
    /// </summary>
    public ImageXObject SoftMask {
      get { return softMask; }
      set { softMask = value; }
    }

    public byte[] Data {
      get { return data; }
      set { data = value; }
    }

    /// <summary>
    /// Writes the soft mask if there is one, then this image as objectNumber with generation 0. A
    /// positive maskID or softMaskID adds an indirect /Mask or /SMask reference; zero or negative
    /// leaves it out. The caller must keep objectNumber - 1 free when SoftMask is set.
    /// </summary>
    internal  void WriteImage(int objectNumber, int maskID, int softMaskID, GARSALIX.Components.PDF4NET.PDFDocument doc, System.IO.Stream stream) {
      if (null != softMask) {
        // The soft mask is written as objectNumber - 1 with no mask references of its own. If it
        // has a soft mask too, that one lands at objectNumber - 2, and so on down the chain.
        softMask.WriteImage(objectNumber - 1, 0, 0,
                          doc, stream);
      }
      // Data passes through this call with the security manager, object number and generation 0.
      // /Length uses the length of the result, so it matches the bytes actually written.
      byte[] encodedData = global::pdf4net_symbol00003.pdf4net_symbol00004.pdf4net_symbol00001(doc.SecurityManager, objectNumber, 0,
                                                                               data);
      System.Text.StringBuilder dict = new System.Text.StringBuilder(64);
      dict.AppendFormat("{0} 0 obj\n<</Type /XObject\n/Subtype /Image\n/Width {1}\n/Height {2}\n/BitsPerComponent {3}\n/Length {4}\n",
                   objectNumber,
                   width,
                   height,
                   bitsPerComponent, encodedData.Length);
      // Filter, Decode, DecodeParms, ColorSpace and Mask are all read through .Length, so none of
      // them may be null when this runs.
      if (filter.Length > 0) {
        dict.AppendFormat("/Filter {0}\n", filter);
      }
      if (decode.Length > 0) {
        dict.AppendFormat("/Decode {0}\n", decode);
      }
      if (true == interpolate) {
        dict.Append("/Interpolate true\n");
      }
      if (true == imageMask) {
        dict.Append("/ImageMask true\n");
      }
      if (decodeParms.Length > 0) {
        dict.AppendFormat("/DecodeParms {0}\n", decodeParms);
      }
      if (colorSpace.Length > 0) {
        dict.AppendFormat("/ColorSpace {0}\n", colorSpace);
      }
      if (mask.Length > 0) {
        dict.AppendFormat("/Mask {0}\n", mask);
      }
      if (maskID > 0) {
        dict.AppendFormat("/Mask {0} 0 R\n", maskID);
      }
      if (softMaskID > 0) {
        dict.AppendFormat("/SMask {0} 0 R\n", softMaskID);
      }
      // For objectNumber 12 with a soft mask, this adds "/SMask 11 0 R".
      if (softMask != null) {
        dict.AppendFormat("/SMask {0} 0 R\n", objectNumber - 1);
      }
      dict.Append(">>\nstream\n");
      // start is taken before the dictionary, so the recorded byte count covers the header, the
      // data and the endstream/endobj markers together.
      long start = stream.Position;
      WriteObjectToStream(stream, dict);
      stream.Write(encodedData, 0, encodedData.Length);
      WriteObjectToStream(stream, "\nendstream\nendobj\n");
      long end = stream.Position;
      doc.pdf4net_symbol00001(objectNumber, end - start);
    }

    public ImageXObject() {
    }
    /// <summary>
    /// Defaults are zero sizes, empty strings (keys omitted), flags false, no soft mask and null
    /// data.
    /// </summary>
    private int width;
    private int height;
    private int bitsPerComponent;
    private string filter = "";
    private string decode = "";
    private string mask = "";
    private string colorSpace = "";
    private string decodeParms = "";
    private bool interpolate;
    private bool imageMask;
    private ImageXObject softMask;
    private byte[] data;
  }
}
