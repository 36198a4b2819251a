/*
 * Wraps the AcroForm dictionary of a PDFFixedDocument's catalog, and creates one with an empty
 * Fields array when the catalog has none. It keeps a PDFFieldCollection and a
 * PDFCalculatedFieldCollection that point back to this form. TestPartition rebuilds the field
 * collection from the Fields array, links each widget to the page whose Annots holds it, then
 * walks the field tree through DetachQueue. CleanProcess and InsertDisk add a field to the tree or
 * unlink one from it. Form data is read from FDF, XFDF or XML into fields looked up by name, and
 * written out by walking the Fields array recursively. FlattenFields calls PublishEmulator on
 * every page, then swaps in an empty AcroForm through HideReference.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Xml;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET.Forms
{
    /// <summary>
    /// Represents the interactive form (PDF 1.2) in pages of the PDF document.
    /// </summary>
    public class PDFForm
    {
        /// <summary>
        /// Backing store for ReduceFunction; nothing else in this class reads or writes it.
        /// </summary>
        private bool internalFlag;
        /// <summary>
        /// Backing store for EditPath; starts as an empty dictionary and can be replaced wholesale
        /// through the setter.
        /// </summary>
        private Dictionary<string, object> dataMap;
        private PDFFormFillOptions formFillOptions;
        /// <summary>
        /// The AcroForm dictionary every member reads and writes; HideReference replaces it with a
        /// fresh one.
        /// </summary>
        private PDFCosDictionary acroForm;
        private PDFFixedDocument document;
        /// <summary>
        /// Root fields; filled by TestPartition and emptied by TestPartition and HideReference.
        /// </summary>
        private PDFFieldCollection fields;
        private PDFCalculatedFieldCollection calculatedFields;

        /// <summary>
        /// Initializes a new instance of the PDFForm class.
        /// </summary>
        /// <param name="doc">The PDFFixedDocument.</param>
        /// <param name="docCatalog">The document catalog dictionary.</param>
        internal PDFForm(PDFFixedDocument doc, PDFCosDictionary docCatalog)
        {
            document = doc;
            // The "as" cast yields null both when the key is absent and when the entry is not a
            // PDFCosDictionary; either case falls through to creating a new dictionary.
            acroForm = docCatalog[PDFNames.AcroForm] as PDFCosDictionary;
            if (acroForm == null)
            {
                acroForm = new PDFCosDictionaryContainer();
                acroForm[PDFNames.Fields] = new PDFCosArray();
                // Storing the new dictionary back into the catalog makes the catalog and this form
                // share one object, so later edits through acroForm show up in the catalog.
                docCatalog[PDFNames.AcroForm] = acroForm;
            }
            // Both collections receive this form and start empty; they hold nothing until
            // TestPartition runs.
            fields = new PDFFieldCollection(this);
            calculatedFields = new PDFCalculatedFieldCollection(this);
            dataMap = new Dictionary<string, object>();
            formFillOptions = new PDFFormFillOptions();
        }

        /// <summary>
        /// Plain pass-through to internalFlag with no checks or side effects.
        /// </summary>
        internal bool ReduceFunction
        {
            get { return internalFlag; }
            set { internalFlag = value; }
        }

        /// <summary>
        /// Plain pass-through to dataMap; the setter does not reject null.
        /// </summary>
        internal Dictionary<string, object> EditPath
        {
            get { return dataMap; }
            set { dataMap = value; }
        }

        /// <summary>
        /// <para>Gets or sets a value defining the behavior of the form fields.</para>
        /// </summary>
        public PDFFormFillOptions FormFillOptions
        {
            get { return formFillOptions; }
            set
            {
                // Rejecting null keeps formFillOptions non-null for the whole lifetime, because
                // the constructor also assigns a default instance.
                if (value == null)
                {
                    throw new ArgumentNullException(TreeNodeStack.SortEmulator(96481));
                }
                formFillOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the PDFCosDictionary that represents the AcroForm dictionary.
        /// </summary>
        public PDFCosDictionary CosDictionary
        {
            get { return acroForm; }
            internal set { acroForm = value; }
        }

        /// <summary>
        /// Gets the PDFFixedDocument associated with the form.
        /// </summary>
        internal PDFFixedDocument UncheckAspect
        {
            get { return document; }
        }


        /// <summary>
        /// Gets the collection of root fields in the document.
        /// </summary>
        public PDFFieldCollection Fields
        {
            get { return fields; }
        }

        /// <summary>
        /// Gets the collection of calculated fields in the document.
        /// </summary>
        public PDFCalculatedFieldCollection CalculatedFields
        {
            get { return calculatedFields; }
        }

        /// <summary>
        /// A flag specifying whether to generate field's appearance or not.
        /// </summary>
        public bool NeedAppearances
        {
            get
            {
                // A missing or unreadable key reads as false through the supplied default.
                return acroForm.GetKeyValueAsBool(PDFNames.NeedAppearances, false);
            }
            set
            {
                // The setter always writes an explicit boolean entry, so after any set the key
                // exists even when the value is false.
                acroForm[PDFNames.NeedAppearances] = new PDFCosBoolean(value);
            }
        }

        /// <summary>
        /// Merges a field into the form's tree. If a root field with the same name already exists,
        /// the incoming widgets move onto it. Otherwise field.SearchAssembly is walked as a chain
        /// of dictionaries from the top level downward, matching each link against the current
        /// siblings by the string UpdateDevice returns, until a link has no match and is attached
        /// there.
        /// </summary>
        internal void CleanProcess(PDFField field, string name)
        {
            // Name lookup on the root collection; a hit means the incoming field is folded into
            // the existing one instead of being added to the tree.
            if (fields[name] != null)
            {
                PDFField existingField = fields[name];
                existingField.SplitWindow();
                field.SplitWindow();
                int i = 0;
                while (i < field.Widgets.Count)
                {
                    // Each widget has its Field cleared before it is appended to the existing
                    // field's Widgets; the incoming field itself is never placed in the tree.
                    field.Widgets[i].Field = null;
                    existingField.Widgets.Add(field.Widgets[i]);
                    i++;
                }
                return;
            }
            PDFCosDictionary parent = null;
            PDFCosArray siblings = acroForm[PDFNames.Fields] as PDFCosArray;
            List<PDFCosDictionary> searchAssembly = field.SearchAssembly;
            // Only runs when the chain's top dictionary is not already in Fields; if it is already
            // there, the method does nothing.
            if (siblings.IndexOf(searchAssembly[0]) == -1)
            {
                for (int j = 0; j < searchAssembly.Count; j++)
                {
                    bool found = false;
                    // The key of the j-th link; the first sibling whose same entry equals it is
                    // taken as the match, and the search then goes down into that sibling's Kids.
                    string text = searchAssembly[j].UpdateDevice(TreeNodeStack.SortEmulator(22684), "");
                    for (int k = 0; k < siblings.Length; k++)
                    {
                        PDFCosDictionary candidate = siblings[k] as PDFCosDictionary;
                        if (candidate != null)
                        {
                            if (candidate.UpdateDevice(TreeNodeStack.SortEmulator(22684), "") == text)
                            {
                                found = true;
                                parent = candidate;
                                siblings = (parent[PDFNames.Kids] as PDFCosArray);
                                break;
                            }
                        }
                    }
                    // No sibling matched, so this link is attached here: Parent points at the last
                    // matched node, or is cleared at the root level, and the link is appended to
                    // the current siblings. Example: chain [a, b, c] with Fields holding a, whose
                    // kid is b, which has no c. j=0 matches a, j=1 matches b, j=2 finds nothing,
                    // so c gets Parent=b and joins b's Kids.
                    if (!found)
                    {
                        if (parent != null)
                        {
                            searchAssembly[j][PDFNames.Parent] = parent;
                        }
                        else
                        {
                            searchAssembly[j][PDFNames.Parent] = null;
                        }
                        siblings.Add(searchAssembly[j]);
                        return;
                    }
                    // The whole chain already exists, so the last link's Kids are moved under the
                    // matched node and each kid's Parent is repointed to it.
                    if (j + 1 == searchAssembly.Count)
                    {
                        PDFCosDictionary parentCopy = MemoryProvider.ShowPane(parent);
                        PDFCosDictionary fieldCopy = MemoryProvider.ShowPane(searchAssembly[j]);
                        PDFCosArray parentKids = parent[PDFNames.Kids] as PDFCosArray;
                        PDFCosArray fieldKids = searchAssembly[j][PDFNames.Kids] as PDFCosArray;
                        for (int l = 0; l < fieldKids.Length; l++)
                        {
                            PDFCosDictionary kid = fieldKids[l] as PDFCosDictionary;
                            parentKids.Add(kid);
                            kid[PDFNames.Parent] = parent;
                        }
                    }
                    else if (siblings == null)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Unlinks the field's dictionary from the tree and prunes ancestors left with no kids.
        /// Example: root R with Kids [F]. F is removed, R's Kids is now empty, so node becomes R.
        /// R's Parent is the AcroForm (set by TestPartition), which has no Kids, so the loop breaks
        /// and R is removed from Fields.
        /// </summary>
        internal void InsertDisk(PDFField field)
        {
            PDFCosDictionary node = field.DeleteToolbar;
            PDFCosDictionary parent = node[PDFNames.Parent] as PDFCosDictionary;
            while (parent != null)
            {
                PDFCosArray kids = parent[PDFNames.Kids] as PDFCosArray;
                if (kids == null)
                {
                    break;
                }
                // Parent is cleared before removal, so the detached node no longer points into the
                // tree.
                node[PDFNames.Parent] = null;
                kids.Remove(node);
                // Siblings remain, so the ancestor stays; node is nulled so the Fields array is
                // not touched afterwards.
                if (kids.Length > 0)
                {
                    node = null;
                    break;
                }
                node = parent;
                parent = (node[PDFNames.Parent] as PDFCosDictionary);
            }
            // A non-null node is the topmost dictionary reached, either one with no parent or one
            // whose parent has no Kids; it is the entry taken out of Fields.
            if (node != null)
            {
                (CosDictionary[PDFNames.Fields] as PDFCosArray).Remove(node);
            }
        }

        /// <summary>
        /// Rebuilds the field model from the AcroForm and must run before lookups by name. It
        /// normalises the Fields array, fills fields, binds every widget to a page, and then walks
        /// the whole tree with DetachQueue.
        /// </summary>
        internal void TestPartition()
        {
            if (acroForm == null)
            {
                return;
            }
            // Clearing first means a second call rebuilds from scratch instead of appending
            // duplicates.
            fields.Clear();
            PDFCosArray array = acroForm[PDFNames.Fields] as PDFCosArray;
            if (array == null)
            {
                return;
            }
            // Walking backward lets RemoveAt drop non-dictionary entries without shifting entries
            // that have not been visited yet.
            for (int i = array.Length - 1; i >= 0; i--)
            {
                PDFCosDictionary fieldDictionary = array[i] as PDFCosDictionary;
                if (fieldDictionary != null)
                {
                    // Top-level fields without a Parent get the AcroForm as parent and have
                    // EnableDockingPane turned off.
                    if (fieldDictionary[PDFNames.Parent] == null)
                    {
                        fieldDictionary[PDFNames.Parent] = acroForm;
                        fieldDictionary.EnableDockingPane = false;
                    }
                }
                else
                {
                    array.RemoveAt(i);
                }
            }
            if (array != null)
            {
                // MemoryProvider.AddBuilder fills fields from the cleaned array; the loop below
                // relies on the collection holding its results.
                MemoryProvider.AddBuilder(array, fields);
            }
            int j = 0;
            while (j < fields.Count)
            {
                PDFField pdfField = fields[j];
                pdfField.Form = this;
                int k = 0;
                while (k < pdfField.Widgets.Count)
                {
                    // Each widget starts with no page (-1), and every page is searched until one
                    // of them lists the widget among its annotations.
                    int pageIndex = -1;
                    for (int l = 0; l < document.Pages.Count; l++)
                    {
                        PDFCosDictionary contentStreamContainer = document.Pages[l].ContentStreamContainer;
                        PDFCosArray annots = contentStreamContainer[PDFNames.Annots] as PDFCosArray;
                        if (annots == null)
                        {
                            // Annots may be stored as an indirect reference instead of a direct
                            // array; it is then resolved through the document's parser before
                            // searching.
                            PDFCosIndirectReference annotsReference = contentStreamContainer[PDFNames.Annots] as PDFCosIndirectReference;
                            if (annotsReference != null)
                            {
                                annots = (document.FreeStream.SearchAssembly.ResolveServer(annotsReference, document.FreeStream.SearchAssembly.FreeStream, true, "") as PDFCosArray);
                            }
                        }
                        if (annots != null)
                        {
                            // An identity match on the widget's dictionary is tried first.
                            // Otherwise the object numbers of indirect references in Annots are
                            // compared with the widget container's ConnectDisk.
                            if (annots.IndexOf(pdfField.Widgets[k].QuoteComponent) != -1)
                            {
                                pageIndex = l;
                            }
                            else
                            {
                                PDFCosDictionaryContainer widgetContainer = pdfField.Widgets[k].QuoteComponent as PDFCosDictionaryContainer;
                                if (widgetContainer != null)
                                {
                                    PDFCosIndirectReference annotReference = null;
                                    for (int m = 0; m < annots.Length; m++)
                                    {
                                        annotReference = (annots[m] as PDFCosIndirectReference);
                                        if (annotReference != null)
                                        {
                                            if (annotReference.ObjectNumber == widgetContainer.ConnectDisk)
                                            {
                                                pageIndex = l;
                                            }
                                        }
                                    }
                                }
                            }
                            // Stops at the first page that holds the widget, so a widget listed on
                            // several pages binds to the lowest page index.
                            if (pageIndex != -1)
                            {
                                break;
                            }
                        }
                    }
                    // A widget found on no page keeps its current Page and is not registered with
                    // any page's field collection.
                    if (pageIndex >= 0)
                    {
                        document.Pages[pageIndex].Fields.ReduceFunction(pdfField);
                        pdfField.Widgets[k].Page = document.Pages[pageIndex];
                    }
                    k++;
                }
                j++;
            }
            // The Fields entry is read again after the clean-up above, and a fresh visited map and
            // one random seed are shared across the whole recursive walk.
            array = (acroForm[PDFNames.Fields] as PDFCosArray);
            Dictionary<PDFCosDictionary, bool> visited = new Dictionary<PDFCosDictionary, bool>();
            Random random = new Random();
            DetachQueue(array, false, visited, random.Next());
        }

        /// <summary>
        /// Empties the field collection and replaces the AcroForm with a new dictionary holding an
        /// empty Fields array. The new dictionary is stored in document.FreeStream.DetachQueue; the
        /// old field dictionaries are left as they were.
        /// </summary>
        internal void HideReference()
        {
            fields.Clear();
            acroForm = new PDFCosDictionaryContainer();
            acroForm[PDFNames.Fields] = new PDFCosArray();
            document.FreeStream.DetachQueue[PDFNames.AcroForm] = acroForm;
        }

        /// <summary>
        /// Depth-first walk over a Fields or Kids array. The same flag and seed are applied to
        /// every field dictionary, to its AP dictionary and to the AP's N entry. The visited map
        /// makes each dictionary processed once, even when it is reachable by more than one path or
        /// through a loop.
        /// </summary>
        internal void DetachQueue(PDFCosArray fieldArray, bool flag, Dictionary<PDFCosDictionary, bool> visited, int seed)
        {
            for (int i = 0; i < fieldArray.Length; i++)
            {
                PDFCosDictionary fieldDictionary = fieldArray[i] as PDFCosDictionary;
                if (fieldDictionary != null)
                {
                    if (!visited.ContainsKey(fieldDictionary))
                    {
                        // The dictionary is marked visited before its kids are walked, so a kid
                        // that points back to it ends the recursion there.
                        fieldDictionary.EnableDockingPane = flag;
                        visited[fieldDictionary] = true;
                        PDFCosArray kids = fieldDictionary[PDFNames.Kids] as PDFCosArray;
                        if (kids != null)
                        {
                            DetachQueue(kids, flag, visited, seed);
                        }
                        PDFCosDictionary appearance = fieldDictionary[PDFNames.AP] as PDFCosDictionary;
                        if (appearance != null)
                        {
                            // The AP dictionary only gets PublishDomain, while its N entry below
                            // also gets EnableDockingPane.
                            appearance.PublishDomain(flag, seed);
                            PDFCosDictionary normalAppearance = appearance[PDFNames.N] as PDFCosDictionary;
                            if (normalAppearance != null)
                            {
                                normalAppearance.EnableDockingPane = flag;
                                normalAppearance.PublishDomain(flag, seed);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Imports the interactive form data from the PDF file.
        /// </summary>
        /// <param name="fileName">The file name to import data from.</param>
        /// <param name="dataFormat">Specifies the format in which the interactive form data is imported.</param>
        public void ImportData(string fileName, PDFFormDataFormat dataFormat)
        {
            // Opened read-only with FileShare.Read; the finally block closes the file whether or
            // not the import throws, and the catch rethrows the original exception unchanged.
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                ImportData(fileStream, dataFormat);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Imports the interactive form data from the stream.
        /// </summary>
        /// <param name="stream">The stream to import interactive form data from.</param>
        /// <param name="dataFormat">Specifies the format in which the interactive form data is imported.</param>
        public void ImportData(Stream stream, PDFFormDataFormat dataFormat)
        {
            // The three formats are checked in separate if statements; any other enum value
            // imports nothing. The stream is not closed here and remains owned by the caller.
            if (dataFormat == PDFFormDataFormat.FDF)
            {
                BookmarkDictionary bookmarkDictionary = BookmarkDictionary.ReduceFunction(stream);
                DeleteToolbar(bookmarkDictionary);
            }
            if (dataFormat == PDFFormDataFormat.XFDF)
            {
                EmulatorStream xFDFDocument = EmulatorStream.EditPath(stream);
                DeleteToolbar(xFDFDocument);
            }
            if (dataFormat == PDFFormDataFormat.XML)
            {
                ImportXmlData(stream);
            }
        }

        /// <summary>
        /// Applies parsed FDF entries to fields matched by full name. Names with no matching field
        /// are skipped, and an exception from one field's TestPartition is swallowed so the
        /// remaining entries are still applied.
        /// </summary>
        internal void DeleteToolbar(BookmarkDictionary fdfDocument)
        {
            for (int i = 0; i < fdfDocument.SaveConfig.Count; i++)
            {
                CommandContext fdfField = fdfDocument.SaveConfig[i];
                PDFField pdfField = fields[fdfField.CleanProcess];
                if (pdfField != null)
                {
                    try
                    {
                        pdfField.TestPartition(fdfField);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// XFDF counterpart of the FDF overload: entries without a matching field are skipped, and
        /// per-field exceptions from HideReference are swallowed. A document with no field list
        /// (CleanMemory null) imports nothing.
        /// </summary>
        internal void DeleteToolbar(EmulatorStream xfdfDocument)
        {
            ServerSite xfdfFields = xfdfDocument.CleanMemory;
            if (xfdfFields != null)
            {
                for (int i = 0; i < xfdfFields.Count; i++)
                {
                    PDFField pdfField = fields[xfdfFields[i].SaveConfig];
                    if (pdfField != null)
                    {
                        try
                        {
                            pdfField.HideReference(xfdfFields[i]);
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        private void ImportXmlData(Stream stream)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(stream);
            // The root element must carry the same name that ExportXml writes as its root; any
            // other root raises ArgumentException before any field changes.
            if (xmlDocument.Root.Name.Value != TreeNodeStack.SortEmulator(96512))
            {
                throw new ArgumentException(TreeNodeStack.SortEmulator(96525));
            }
            ImportXmlNodes(xmlDocument.Root.ChildNodes);
        }

        /// <summary>
        /// Recursively turns XML elements into fully qualified field names and values. An element
        /// whose child elements include value elements supplies those values; otherwise its own
        /// text content is the single value and its children are walked in turn.
        /// </summary>
        private void ImportXmlNodes(List<XmlNode> nodes)
        {
            XmlName xmlName = new XmlName(TreeNodeStack.SortEmulator(96600));
            for (int i = 0; i < nodes.Count; i++)
            {
                bool hasValueNodes = false;
                string text = nodes[i].Content;
                string[] values = new string[]
				{
					text
				};
                // Only child elements with the value element's local name count; other children
                // are ignored here and are handled by the recursion below.
                if (nodes[i].ChildNodes.Count > 0)
                {
                    List<string> list = new List<string>();
                    for (int j = 0; j < nodes[i].ChildNodes.Count; j++)
                    {
                        if (nodes[i].ChildNodes[j].Name.LocalName == TreeNodeStack.SortEmulator(96627))
                        {
                            list.Add(nodes[i].ChildNodes[j].Content);
                        }
                    }
                    if (list.Count > 0)
                    {
                        values = list.ToArray();
                        hasValueNodes = true;
                    }
                }
                XmlNode xmlNode = nodes[i].ParentNode;
                // With value children, the name starts from the element's own local name. Without
                // them, the element's own name is left out and only its ancestors' names are used.
                string fieldName = hasValueNodes ? nodes[i].Name.LocalName : "";
                // Climbs to the root, prepending the separator string and then each ancestor's
                // name. An ancestor carrying the name attribute contributes that attribute instead
                // of its element name, which matches how WriteXmlField encodes names that begin
                // with a digit. Example: root > A > B with value children on B gives "B", then
                // separator + "B", then "A" + separator + "B".
                while (xmlNode.Name.Value != TreeNodeStack.SortEmulator(96512))
                {
                    if (fieldName.Length > 0)
                    {
                        fieldName = TreeNodeStack.SortEmulator(24328) + fieldName;
                    }
                    if (xmlNode.Attributes.ContainsKey(xmlName))
                    {
                        fieldName = xmlNode.Attributes[xmlName] + fieldName;
                    }
                    else
                    {
                        fieldName = xmlNode.Name.Value + fieldName;
                    }
                    xmlNode = xmlNode.ParentNode;
                }
                PDFField pdfField = fields[fieldName];
                if (pdfField != null)
                {
                    // A value the field rejects is swallowed so the remaining nodes are still
                    // processed.
                    try
                    {
                        pdfField.DetachQueue(values);
                    }
                    catch
                    {
                    }
                }
                // Elements with value children are not descended into, so their value elements are
                // never treated as fields themselves.
                if (nodes[i].ChildNodes != null && !hasValueNodes)
                {
                    ImportXmlNodes(nodes[i].ChildNodes);
                }
            }
        }

        /// <summary>
        /// Exports the interactive form data to the PDF file.
        /// </summary>
        /// <param name="fileName">The file name to export interactive form data to.</param>
        /// <param name="format">Specifies the format in which interactive form data is exported.</param>
        /// <param name="pdfFileName">Specifies the PDF file name from which interactive form data is exported.</param>
        public void ExportData(string fileName, PDFFormDataFormat format, string pdfFileName)
        {
            // FileMode.Create overwrites an existing file; the file is closed in finally even when
            // the export throws.
            FileStream fileStream = null;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                ExportData(fileStream, format, pdfFileName);
            }
            catch
            {
                throw;
            }
            finally
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Exports the interactive form data to the stream.
        /// </summary>
        /// <param name="stream">The stream to export form data to.</param>
        /// <param name="format">Specifies the format in which interactive form data is exported.</param>
        /// <param name="pdfFileName">Specifies the PDF file name from which interactive form data is exported.</param>
        public void ExportData(Stream stream, PDFFormDataFormat format, string pdfFileName)
        {
            // Each format is tested separately; an unlisted value writes nothing. The stream is
            // flushed but not closed.
            if (format == PDFFormDataFormat.FDF)
            {
                ExportFdf(stream, pdfFileName);
            }
            if (format == PDFFormDataFormat.XFDF)
            {
                ExportXfdf(stream, pdfFileName);
            }
            if (format == PDFFormDataFormat.XML)
            {
                ExportXml(stream);
            }
        }

        /// <summary>
        /// Writes an FDF file holding a single object numbered 1. A header string is written, then
        /// a container dictionary is written through RebuildSolution, filled with the FDF
        /// dictionary, saved through SaveDirectory, and followed by a closing string. The FDF
        /// dictionary holds the PDF file name, an ID array and the field tree copied from the
        /// AcroForm.
        /// </summary>
        private void ExportFdf(Stream stream, string pdfFileName)
        {
            MethodSite methodSite = new MethodSite(1, stream, new BookmarkQueue(), false);
            // Two position slots are allocated on the writer before any object is written.
            methodSite.InsertDisk = new long[2];
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(96638));
            PDFCosDictionaryContainer pDFCosDictionaryContainer = new PDFCosDictionaryContainer();
            long position = pDFCosDictionaryContainer.RebuildSolution(methodSite, 1L);
            PDFCosDictionary pDFCosDictionary = new PDFCosDictionary();
            pDFCosDictionary[PDFNames.F] = new PDFCosString(pdfFileName);
            PDFCosArray idArray = new PDFCosArray();
            // The document identifier from StubOptions.FindProject fills both entries of the ID
            // array, so its two elements are the same object.
            ViewStream fileIdentifier = new ViewStream(StubOptions.FindProject(document.ID));
            idArray.Add(fileIdentifier);
            idArray.Add(fileIdentifier);
            pDFCosDictionary[PDFNames.ID] = idArray;
            PDFCosArray fdfFields = new PDFCosArray();
            pDFCosDictionary[PDFNames.Fields] = fdfFields;
            PDFCosArray formFields = acroForm[PDFNames.Fields] as PDFCosArray;
            if (formFields != null)
            {
                for (int i = 0; i < formFields.Length; i++)
                {
                    PDFCosDictionary field = formFields[i] as PDFCosDictionary;
                    AddFdfField(fdfFields, field);
                }
            }
            pDFCosDictionaryContainer[PDFNames.FDF] = pDFCosDictionary;
            pDFCosDictionaryContainer.SaveDirectory(methodSite, 1L);
            ToolboxService.SortEmulator(stream, TreeNodeStack.SortEmulator(96657));
            stream.Flush();
        }

        /// <summary>
        /// Copies one field into the FDF tree, keeping only T, Kids (recursively) and V. A field
        /// without T is dropped together with its whole subtree, even if its descendants have
        /// names.
        /// </summary>
        private void AddFdfField(PDFCosArray target, PDFCosDictionary field)
        {
            PDFCosObject pDFCosObject = field[PDFNames.T];
            if (pDFCosObject != null)
            {
                PDFCosDictionary pDFCosDictionary = new PDFCosDictionary();
                pDFCosDictionary[PDFNames.T] = pDFCosObject;
                PDFCosArray kids = field[PDFNames.Kids] as PDFCosArray;
                if (kids != null)
                {
                    PDFCosArray fdfKids = new PDFCosArray();
                    pDFCosDictionary[PDFNames.Kids] = fdfKids;
                    for (int i = 0; i < kids.Length; i++)
                    {
                        PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                        AddFdfField(fdfKids, kid);
                    }
                }
                if (field[PDFNames.V] != null)
                {
                    // The V object itself is placed in the FDF dictionary, so the exported field
                    // and the form field refer to the same value object.
                    pDFCosDictionary[PDFNames.V] = field[PDFNames.V];
                }
                target.Add(pDFCosDictionary);
            }
        }
        /// <summary>
        /// Writes XFDF as UTF-8. The root element carries a namespace, followed by an element with
        /// the PDF file name, an ids element and the fields element built from the AcroForm's
        /// Fields. The writer is flushed but not disposed, so the caller's stream stays open.
        /// </summary>
        private void ExportXfdf(Stream stream, string pdfFileName)
        {
            System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
            xmlWriterSettings.Encoding = Encoding.UTF8;
            System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(stream, xmlWriterSettings);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement("", TreeNodeStack.SortEmulator(96706), TreeNodeStack.SortEmulator(96715));
            xmlWriter.WriteAttributeString(TreeNodeStack.SortEmulator(96766), TreeNodeStack.SortEmulator(96715));
            xmlWriter.WriteStartElement(TreeNodeStack.SortEmulator(86119));
            xmlWriter.WriteAttributeString(TreeNodeStack.SortEmulator(96777), pdfFileName);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement(TreeNodeStack.SortEmulator(96786));
            string text = StubOptions.FindProject(document.ID);
            // Drops the first and last character of the identifier string; a 6-character
            // identifier leaves its 4 inner characters. The result fills both id attributes.
            text = text.Substring(1, text.Length - 2);
            xmlWriter.WriteAttributeString(TreeNodeStack.SortEmulator(96793), text);
            xmlWriter.WriteAttributeString(TreeNodeStack.SortEmulator(96810), text);
            xmlWriter.WriteEndElement();
            xmlWriter.WriteStartElement(TreeNodeStack.SortEmulator(96512));
            PDFCosArray pDFCosArray = CosDictionary[PDFNames.Fields] as PDFCosArray;
            if (pDFCosArray != null)
            {
                for (int i = 0; i < pDFCosArray.Length; i++)
                {
                    PDFCosDictionary field = pDFCosArray[i] as PDFCosDictionary;
                    WriteXfdfField(xmlWriter, field);
                }
            }
            xmlWriter.WriteEndElement();
            // Two end-element calls close the fields element and then the root.
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
        }

        /// <summary>
        /// Writes one field element per node that has a name or has kids, with the name as an
        /// attribute, its kids nested first and then its values. An unnamed node without kids is
        /// skipped.
        /// </summary>
        private void WriteXfdfField(System.Xml.XmlWriter writer, PDFCosDictionary field)
        {
            string name = field.UpdateDevice(TreeNodeStack.SortEmulator(22684), "");
            string value = field.UpdateDevice(TreeNodeStack.SortEmulator(23946), "");
            PDFCosArray values = field[PDFNames.V] as PDFCosArray;
            PDFCosArray kids = field[PDFNames.Kids] as PDFCosArray;
            if (name != "" || kids != null)
            {
                writer.WriteStartElement(TreeNodeStack.SortEmulator(96827));
                writer.WriteAttributeString(TreeNodeStack.SortEmulator(25512), name);
                if (kids != null)
                {
                    for (int i = 0; i < kids.Length; i++)
                    {
                        PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                        WriteXfdfField(writer, kid);
                    }
                }
                // An array V becomes one value element per item using ToString. Otherwise a
                // non-empty string value becomes a single value element.
                if (values != null)
                {
                    for (int j = 0; j < values.Length; j++)
                    {
                        writer.WriteStartElement(TreeNodeStack.SortEmulator(96627));
                        writer.WriteString(values[j].ToString());
                        writer.WriteEndElement();
                    }
                }
                else if (value != "")
                {
                    writer.WriteStartElement(TreeNodeStack.SortEmulator(96627));
                    // A value starting with the prefix string loses its first character and is
                    // converted by ReferenceSettings.CleanMemory before it is written.
                    if (value.StartsWith(TreeNodeStack.SortEmulator(177)))
                    {
                        value = value.Substring(1);
                        value = ReferenceSettings.CleanMemory(value);
                    }
                    writer.WriteString(value);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes plain XML whose root name is the one ImportXmlData requires, so the output can be
        /// read back by ImportData with the XML format. Like ExportXfdf, it flushes without closing
        /// the stream.
        /// </summary>
        private void ExportXml(Stream stream)
        {
            System.Xml.XmlWriterSettings xmlWriterSettings = new System.Xml.XmlWriterSettings();
            xmlWriterSettings.Encoding = Encoding.UTF8;
            System.Xml.XmlWriter xmlWriter = System.Xml.XmlWriter.Create(stream, xmlWriterSettings);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement(TreeNodeStack.SortEmulator(96512));
            PDFCosArray pDFCosArray = CosDictionary[PDFNames.Fields] as PDFCosArray;
            if (pDFCosArray != null)
            {
                for (int i = 0; i < pDFCosArray.Length; i++)
                {
                    PDFCosDictionary field = pDFCosArray[i] as PDFCosDictionary;
                    WriteXmlField(xmlWriter, field);
                }
            }
            xmlWriter.WriteEndElement();
            xmlWriter.Flush();
        }

        private void WriteXmlField(System.Xml.XmlWriter writer, PDFCosDictionary field)
        {
            string name = field.UpdateDevice(TreeNodeStack.SortEmulator(22684), "");
            string value = field.UpdateDevice(TreeNodeStack.SortEmulator(23946), "");
            PDFCosArray values = field[PDFNames.V] as PDFCosArray;
            PDFCosArray kids = field[PDFNames.Kids] as PDFCosArray;
            // Fields with an empty name are skipped together with all their kids, unlike the XFDF
            // writer, which still walks kids of unnamed nodes.
            if (name != "")
            {
                // An XML element name cannot begin with a digit, so such names are written as a
                // generic element carrying the name in an attribute; ImportXmlNodes reads that
                // attribute back.
                if (char.IsDigit(name[0]))
                {
                    writer.WriteStartElement(TreeNodeStack.SortEmulator(96827));
                    writer.WriteAttributeString(TreeNodeStack.SortEmulator(96600), name);
                }
                else
                {
                    writer.WriteStartElement(name);
                }
                if (kids != null)
                {
                    for (int i = 0; i < kids.Length; i++)
                    {
                        PDFCosDictionary kid = kids[i] as PDFCosDictionary;
                        WriteXmlField(writer, kid);
                    }
                }
                if (values != null)
                {
                    for (int j = 0; j < values.Length; j++)
                    {
                        writer.WriteStartElement(TreeNodeStack.SortEmulator(96627));
                        writer.WriteString(values[j].ToString());
                        writer.WriteEndElement();
                    }
                }
                else if (value != "")
                {
                    if (value.StartsWith(TreeNodeStack.SortEmulator(177)))
                    {
                        value = value.Substring(1);
                        value = ReferenceSettings.CleanMemory(value);
                    }
                    writer.WriteString(value);
                }
                writer.WriteEndElement();
            }
        }
        /// <summary>
        /// Takes the current field values and generates new content streams for the pages to
        /// draw the representation of each widget annotation of the field.
        /// </summary>
        public void FlattenFields()
        {
            // Every page receives PublishEmulator(false); after that, HideReference drops the
            // field collection and installs an empty AcroForm, so no fields remain in the form.
            bool flag = false;
            for (int i = 0; i < document.Pages.Count; i++)
            {
                document.Pages[i].PublishEmulator(flag);
            }
            HideReference();
        }

        /// <summary>
        /// Takes the current fields values and generates new content streams for the pages to
        /// draw the representation of each widget annotation of the field.
        /// </summary>
        /// <param name="field">The field to flatten.</param>
        public void FlattenField(PDFField field)
        {
            // Passes a null structure element, so the widgets are flattened without one.
            FlattenField(field, null);
        }

        /// <summary>
        /// Takes the current fields values and generates new content streams for the pages to
        /// draw the representation of each widget annotation of the field.
        /// </summary>
        /// <param name="field">The field to flatten.</param>
        /// <param name="structureElement">
        /// The structure element.
        /// </param>
        public void FlattenField(PDFField field, LogicalStructure.PDFStructureElement structureElement)
        {
            // Iterating from the last widget keeps each remaining index valid if Flatten removes
            // the widget from field.Widgets.
            for (int i = field.Widgets.Count - 1; i >= 0; i--)
            {
                field.Widgets[i].Flatten(structureElement);
            }
        }
    }
}
