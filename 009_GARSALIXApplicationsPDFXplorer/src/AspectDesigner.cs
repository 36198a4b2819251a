/*
 * Keeps a ViewEditor with a few text and flag settings, and writes values from it and from an
 * ActivityAttribute into an XmlNode tree. The OpenOutline property turns the editor's stream bytes
 * into UTF-8 text and back. The private helpers work by find-or-create: look up a child by name,
 * add it when it is absent, then overwrite its Content or attributes, so running a writer twice
 * updates nodes rather than adding copies. List entries are matched by the content of a key child,
 * and a new entry is appended when none matches. Element names come from
 * LineManager.ExtractControl and become XmlName values through the XmlNameCache passed to each
 * helper.
 */
using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Core.Xml;

namespace GARSALIX.Applications.PDFXplorer {
    public partial class AspectDesigner {

        /// <summary>
        /// The wrapped editor. Many helpers below take a parameter also named keywordsID, and
        /// inside those methods the name means the XmlNode parameter, not this field.
        /// </summary>
        private ViewEditor keywordsID;
        private bool windowAvailable;
        /// <summary>
        /// Set by the default constructor and written as node content by BatchBuildToolbar. Where a
        /// helper has a parameter of the same name, the parameter hides this field.
        /// </summary>
        private string firstCategory;
        private string lastHandler;
        private bool previousLock;
        /// <summary>
        /// RDF description fragment declaring PDF/A extension schemas, followed by a pdfaid
        /// description. It is a composite format string: {0} takes the part number and {1} the
        /// conformance level, so a caller must supply both arguments to string.Format.
        /// </summary>
        const string uriSet = @"<rdf:Description rdf:about=""""
    xmlns:pdfaExtension=""http://www.aiim.org/pdfa/ns/extension/""    xmlns:pdfaSchema=""http://www.aiim.org/pdfa/ns/schema#""    xmlns:pdfaProperty=""http://www.aiim.org/pdfa/ns/property#"">
<pdfaExtension:schemas>
   <rdf:Bag>
      <rdf:li rdf:parseType=""Resource"">
         <pdfaSchema:namespaceURI>http://ns.adobe.com/pdf/1.3/</pdfaSchema:namespaceURI>
         <pdfaSchema:prefix>pdf</pdfaSchema:prefix>
         <pdfaSchema:schema>Adobe PDF Schema</pdfaSchema:schema>
         <pdfaSchema:property>
            <rdf:Seq>
               <rdf:li rdf:parseType=""Resource"">
                  <pdfaProperty:category>internal</pdfaProperty:category>
                  <pdfaProperty:description>A name object indicating whether the document has been modified to include trapping information</pdfaProperty:description>
                  <pdfaProperty:name>Trapped</pdfaProperty:name>
                  <pdfaProperty:valueType>Text</pdfaProperty:valueType>
               </rdf:li>
            </rdf:Seq>
         </pdfaSchema:property>
      </rdf:li>
      <rdf:li rdf:parseType=""Resource"">
         <pdfaSchema:namespaceURI>http://ns.adobe.com/xap/1.0/mm/</pdfaSchema:namespaceURI>
         <pdfaSchema:prefix>xmpMM</pdfaSchema:prefix>
         <pdfaSchema:schema>XMP Media Management Schema</pdfaSchema:schema>
         <pdfaSchema:property>
            <rdf:Seq>
               <rdf:li rdf:parseType=""Resource"">
                  <pdfaProperty:category>internal</pdfaProperty:category>
                  <pdfaProperty:description>UUID based identifier for specific incarnation of a document</pdfaProperty:description>
                  <pdfaProperty:name>InstanceID</pdfaProperty:name>
                  <pdfaProperty:valueType>URI</pdfaProperty:valueType>
               </rdf:li>
            </rdf:Seq>
         </pdfaSchema:property>
      </rdf:li>
      <rdf:li rdf:parseType=""Resource"">
         <pdfaSchema:namespaceURI>http://www.aiim.org/pdfa/ns/id/</pdfaSchema:namespaceURI>
         <pdfaSchema:prefix>pdfaid</pdfaSchema:prefix>
         <pdfaSchema:schema>PDF/A ID Schema</pdfaSchema:schema>
         <pdfaSchema:property>
            <rdf:Seq>
               <rdf:li rdf:parseType=""Resource"">
                  <pdfaProperty:category>internal</pdfaProperty:category>
                  <pdfaProperty:description>Part of PDF/A standard</pdfaProperty:description>
                  <pdfaProperty:name>part</pdfaProperty:name>
                  <pdfaProperty:valueType>Integer</pdfaProperty:valueType>
               </rdf:li>
               <rdf:li rdf:parseType=""Resource"">
                  <pdfaProperty:category>internal</pdfaProperty:category>
                  <pdfaProperty:description>Amendment of PDF/A standard</pdfaProperty:description>
                  <pdfaProperty:name>amd</pdfaProperty:name>
                  <pdfaProperty:valueType>Text</pdfaProperty:valueType>
               </rdf:li>
               <rdf:li rdf:parseType=""Resource"">
                  <pdfaProperty:category>internal</pdfaProperty:category>
                  <pdfaProperty:description>Conformance level of PDF/A standard</pdfaProperty:description>
                  <pdfaProperty:name>conformance</pdfaProperty:name>
                  <pdfaProperty:valueType>Text</pdfaProperty:valueType>
               </rdf:li>
            </rdf:Seq>
         </pdfaSchema:property>
      </rdf:li>
   </rdf:Bag>
</pdfaExtension:schemas>
</rdf:Description>
<rdf:Description rdf:about="""" xmlns:pdfaid=""http://www.aiim.org/pdfa/ns/id/"">
    <pdfaid:part>{0}</pdfaid:part>
    <pdfaid:conformance>{1}</pdfaid:conformance>
</rdf:Description>
";
        /// <summary>
        /// Backing field for ExitProject. PublishReference writes it as the content of a child
        /// node.
        /// </summary>
        private string urlCollection;
        private string urlLength;
        private string firstPropStore;
        /// <summary>
        /// Format string for a pdfuaid description whose only placeholder, {0}, takes the PDF/UA
        /// part number.
        /// </summary>
        const string linePosition = @"<rdf:Description rdf:about="""" xmlns:pdfuaid=""http://www.aiim.org/pdfua/ns/id/"">
    <pdfuaid:part>{0}</pdfuaid:part>
</rdf:Description>
";
        // methods
        public AspectDesigner() {

            // The default constructor builds a fresh editor, stores two preset entries and
            // attaches a new stream object. It then loads the two category strings that
            // BatchBuildToolbar writes out later.
            keywordsID = new ViewEditor();
            keywordsID[AspectSettings.dataCount] = AspectSettings.uriInstance;
            keywordsID[AspectSettings.logDisposed] = AspectSettings.activeVariable;
            // This fresh object is what the OpenOutline setter truncates and refills.
            keywordsID.UnregisterActivator = new BitmapEventArgs();
            firstCategory = LineManager.ExtractControl(13896);
            lastHandler = LineManager.ExtractControl(13899);

        }

        /// <summary>
        /// Wraps an existing editor as it is. firstCategory and lastHandler are not assigned here,
        /// so they stay null until set through OpenNetwork and ListActivity.
        /// </summary>
        internal AspectDesigner(ViewEditor keywordsID) {

            this.keywordsID = keywordsID;

        }

        // accessors
        internal ViewEditor ToggleBitmap {

            get { return keywordsID; }

        }

        internal bool IncreaseXmlFile {

            get { return windowAvailable; }
            set { windowAvailable = value; }

        }

        internal string OpenNetwork {

            get { return firstCategory; }
            set { firstCategory = value; }

        }

        internal string ListActivity {

            get { return lastHandler; }
            set { lastHandler = value; }

        }

        internal bool AttachView {

            get { return previousLock; }
            set { previousLock = value; }

        }

        internal string ExitProject { get { return urlCollection; } set { urlCollection = value; } }

        internal string CheckBookmark { get { return urlLength; } set { urlLength = value; } }

        internal string ResolvePane { get { return firstPropStore; } set { firstPropStore = value; } }

        /// <summary>
        /// Text view of the editor's stream, read and written as UTF-8. A value with non-ASCII
        /// characters takes more bytes than characters: "é" becomes two bytes.
        /// </summary>
        public string OpenOutline {

            get {

                // The getter decodes whatever bytes DisconnectBitmap returns on the Enable member,
                // using the buffer's full length.
                byte[] buffer = keywordsID.Enable.DisconnectBitmap();
                string value = System.Text.Encoding.UTF8.GetString(buffer, 0, buffer.Length);
                return value;
            }
            set {
                // A null value is stored as empty text, so the stream ends up with zero bytes
                // rather than the call failing during encoding.
                if (value == null)
                    value = "";

                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(value);
                // The entry under outputInitialized is set to null before the new bytes are
                // written.
                keywordsID[AspectSettings.outputInitialized] = null;
                // The stream is truncated first, so no bytes from a longer earlier value are left
                // after the new ones.
                keywordsID.UnregisterActivator.SetLength(0);
                keywordsID.UnregisterActivator.Write(buffer, 0, buffer.Length);

            }

        }

        /// <summary>
        /// Rebuilds four sections under the given node from the ActivityAttribute. Three of them
        /// are always found or created and have their children cleared, then refilled with a single
        /// item. The list section is written only when BuildFile passes a length check. Because of
        /// the clearing, calling the method again replaces the items instead of adding more.
        /// </summary>
        private void FormatTextFile(XmlNode keywordsID, XmlNameCache windowAvailable, ActivityAttribute firstCategory) {
            // Find-or-create: the section is looked up by name, and if it is missing it is added
            // as a child whose ParentNode points back, so the tree is linked both ways.
            XmlNode appSettings = keywordsID.SelectSingleNode(LineManager.ExtractControl(11972));
            if (appSettings == null) {
                appSettings = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(11972)));
                keywordsID.ChildNodes.Add(appSettings);
                appSettings.ParentNode = keywordsID;
            }
            // Old children are dropped so that only the group built next remains.
            appSettings.ChildNodes.Clear();

            XmlNode fileGroups = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(11989)));
            appSettings.ChildNodes.Add(fileGroups);
            fileGroups.ParentNode = appSettings;

            XmlNode fileGroup = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12004)));
            fileGroups.ChildNodes.Add(fileGroup);
            fileGroup.ParentNode = fileGroups;

            // The group item gets one fixed attribute. The second section below repeats the same
            // structure and attribute, with ToggleAssistant as the content.
            fileGroup.Attributes[windowAvailable.GetName(LineManager.ExtractControl(12017))] = LineManager.ExtractControl(12034);

            fileGroup.Content = firstCategory.RebuildToolbar;

            // The appSettings, fileGroups and fileGroup variables are reused for the second
            // section; nothing created above is touched again.
            appSettings = keywordsID.SelectSingleNode(LineManager.ExtractControl(12053));
            if (appSettings == null) {
                appSettings = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12053)));
                keywordsID.ChildNodes.Add(appSettings);
                appSettings.ParentNode = keywordsID;
            }
            appSettings.ChildNodes.Clear();

            fileGroups = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(11989)));
            appSettings.ChildNodes.Add(fileGroups);
            fileGroups.ParentNode = appSettings;

            fileGroup = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12004)));
            fileGroups.ChildNodes.Add(fileGroup);
            fileGroup.ParentNode = fileGroups;

            fileGroup.Attributes[windowAvailable.GetName(LineManager.ExtractControl(12017))] = LineManager.ExtractControl(12034);

            fileGroup.Content = firstCategory.ToggleAssistant;

            XmlNode filePaths;
            // When BuildFile is not longer than the threshold, this whole block is skipped, and
            // any existing node of this name keeps its earlier children unchanged.
            if (firstCategory.BuildFile.Length > QueueHelper.SearchFile(3916)) {
                filePaths = keywordsID.SelectSingleNode(LineManager.ExtractControl(12082));
                if (filePaths == null) {
                    filePaths = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12082)));
                    keywordsID.ChildNodes.Add(filePaths);
                    filePaths.ParentNode = keywordsID;
                }
                filePaths.ChildNodes.Clear();

                XmlNode fileRoots = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12103)));
                filePaths.ChildNodes.Add(fileRoots);
                fileRoots.ParentNode = filePaths;

                // BuildFile is split on two separator characters. Split keeps empty entries, so
                // two adjacent separators give an empty piece, which becomes an item with empty
                // content if the loop reaches it.
                string[] files = firstCategory.BuildFile.Split(new char[] { (char)QueueHelper.SearchFile(3936), (char)QueueHelper.SearchFile(3944) });
                // The start index and step both come from QueueHelper.SearchFile. Each piece the
                // loop visits becomes one item node, trimmed of surrounding whitespace.
                for (int loop = QueueHelper.SearchFile(3948); loop < files.Length; loop += QueueHelper.SearchFile(3952)) {
                    fileGroup = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12004)));
                    fileRoots.ChildNodes.Add(fileGroup);
                    fileGroup.ParentNode = fileRoots;

                    fileGroup.Content = files[loop].Trim();
                }
            }

            // The final section is always rebuilt, whatever the length check above decided: it is
            // cleared, then given one option group holding a single item with ToggleDialog as
            // content.
            filePaths = keywordsID.SelectSingleNode(LineManager.ExtractControl(12118));
            if (filePaths == null) {
                filePaths = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12118)));
                keywordsID.ChildNodes.Add(filePaths);
                filePaths.ParentNode = keywordsID;

            }
            filePaths.ChildNodes.Clear();

            fileGroups = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12139)));
            filePaths.ChildNodes.Add(fileGroups);
            fileGroups.ParentNode = filePaths;

            fileGroup = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12004)));
            fileGroups.ChildNodes.Add(fileGroup);
            fileGroup.ParentNode = fileGroups;

            fileGroup.Content = firstCategory.ToggleDialog;
        }

        /// <summary>
        /// Writes BuildFile and DeployEditor into two child nodes, creating them when absent.
        /// Unlike FormatTextFile, it only overwrites Content and leaves any existing children in
        /// place.
        /// </summary>
        private void DisableOutline(XmlNode keywordsID, XmlNameCache windowAvailable, ActivityAttribute firstCategory) {
            XmlNode appSettings = keywordsID.SelectSingleNode(LineManager.ExtractControl(12154));
            if (appSettings == null) {
                appSettings = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12154)));
                keywordsID.ChildNodes.Add(appSettings);
                appSettings.ParentNode = keywordsID;

            }
            appSettings.Content = firstCategory.BuildFile;

            appSettings = keywordsID.SelectSingleNode(LineManager.ExtractControl(12179));
            if (appSettings == null) {
                appSettings = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12179)));
                keywordsID.ChildNodes.Add(appSettings);
                appSettings.ParentNode = keywordsID;

            }
            appSettings.Content = firstCategory.DeployEditor;

        }

        /// <summary>
        /// The two values passed through TreeNodeAttribute.ToggleBitmap are converted to text there
        /// before being stored as node content.
        /// </summary>
        private void SortEmulator(XmlNode keywordsID, XmlNameCache windowAvailable, ActivityAttribute firstCategory) {
            // The same find-or-create pattern repeats for three children. Each one keeps its
            // children and has only its Content replaced.
            XmlNode appSettings = keywordsID.SelectSingleNode(LineManager.ExtractControl(12204));
            if (appSettings == null) {
                appSettings = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12204)));
                keywordsID.ChildNodes.Add(appSettings);
                appSettings.ParentNode = keywordsID;

            }
            appSettings.Content = firstCategory.DeleteDomain;

            appSettings = keywordsID.SelectSingleNode(LineManager.ExtractControl(12235));
            if (appSettings == null) {
                appSettings = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12235)));
                keywordsID.ChildNodes.Add(appSettings);
                appSettings.ParentNode = keywordsID;

            }
            appSettings.Content = TreeNodeAttribute.ToggleBitmap(firstCategory.LoadOutline);

            appSettings = keywordsID.SelectSingleNode(LineManager.ExtractControl(12264));
            if (appSettings == null) {
                appSettings = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12264)));
                keywordsID.ChildNodes.Add(appSettings);
                appSettings.ParentNode = keywordsID;

            }
            appSettings.Content = TreeNodeAttribute.ToggleBitmap(firstCategory.ToggleBitmap);


        }

        /// <summary>
        /// Sets one attribute on the node, then writes urlCollection, the value behind ExitProject,
        /// into a child node.
        /// </summary>
        private void PublishReference(XmlNode keywordsID, XmlNameCache windowAvailable) {
            BuildDevice(keywordsID, LineManager.ExtractControl(12293), LineManager.ExtractControl(4259), windowAvailable);

            SaveComponent(keywordsID, LineManager.ExtractControl(12308), urlCollection, windowAvailable);
        }

        /// <summary>
        /// Sets three attributes on the node and writes the two category strings into child nodes.
        /// Here firstCategory and lastHandler are not parameters, so they are the instance fields.
        /// </summary>
        private void BatchBuildToolbar(XmlNode keywordsID, XmlNameCache windowAvailable) {

            BuildDevice(keywordsID, LineManager.ExtractControl(12333), LineManager.ExtractControl(12346), windowAvailable);
            BuildDevice(keywordsID, LineManager.ExtractControl(12409), LineManager.ExtractControl(12430), windowAvailable);
            BuildDevice(keywordsID, LineManager.ExtractControl(12501), LineManager.ExtractControl(12526), windowAvailable);

            // The returned node is overwritten on the next line. Only the content written into the
            // tree matters.
            XmlNode metaDataNode = SaveComponent(keywordsID, LineManager.ExtractControl(12601), firstCategory, windowAvailable);

            metaDataNode = SaveComponent(keywordsID, LineManager.ExtractControl(12624), lastHandler, windowAvailable);

            // The call is kept for its effect of adding this child when it is missing. An existing
            // child is left unchanged.
            XmlNode propertyNode = IncreaseForm(keywordsID, LineManager.ExtractControl(12661), windowAvailable);

        }

        /// <summary>
        /// The attribute name is a fixed prefix joined to windowAvailable and resolved through the
        /// cache. Either way the attribute ends up equal to firstCategory: an existing "a" with a
        /// new "b" becomes "b", and an attribute already equal to the new value is left untouched.
        /// </summary>
        private void BuildDevice(XmlNode keywordsID, string windowAvailable, string firstCategory, XmlNameCache lastHandler) {
            XmlName XmlName = lastHandler.GetName(LineManager.ExtractControl(12704) + windowAvailable);
            if (keywordsID.Attributes.ContainsKey(XmlName)) {
                string value = keywordsID.Attributes[XmlName];
                if (!(value == firstCategory)) {
                    keywordsID.Attributes[XmlName] = firstCategory;
                }
            } else {
                keywordsID.Attributes[XmlName] = firstCategory;
            }
        }

        /// <summary>
        /// Returns the first child with the given name, or adds a new, empty child with that name
        /// and returns it. An existing child's content and children are not changed.
        /// </summary>
        private XmlNode IncreaseForm(XmlNode keywordsID, string windowAvailable, XmlNameCache firstCategory) {
            XmlNode entriesNode = keywordsID.SelectSingleNode(windowAvailable);
            if (entriesNode == null) {
                entriesNode = new XmlNode(firstCategory.GetName(windowAvailable));
                keywordsID.ChildNodes.Add(entriesNode);
                entriesNode.ParentNode = keywordsID;
            }
            return entriesNode;
        }

        /// <summary>
        /// Find-or-create followed by an unconditional Content overwrite. It returns the node so
        /// callers can keep writing below it.
        /// </summary>
        private XmlNode SaveComponent(XmlNode keywordsID, string windowAvailable, string firstCategory, XmlNameCache lastHandler) {
            XmlNode parent = IncreaseForm(keywordsID, windowAvailable, lastHandler);
            parent.Content = firstCategory;
            return parent;
        }


        /// <summary>
        /// Makes sure the root list node exists, then upserts three entries in its child list, in a
        /// fixed order. Each entry is matched by its key child, so calling this again updates those
        /// three entries instead of appending new ones.
        /// </summary>
        private void NavigateAssembly(XmlNode keywordsID, XmlNameCache windowAvailable) {
            XmlNode root = IncreaseForm(keywordsID, LineManager.ExtractControl(12103), windowAvailable);

            UncheckTextFile(root.ChildNodes, windowAvailable);

            AllocateNode(root.ChildNodes, windowAvailable);

            EnableWindow(root.ChildNodes, windowAvailable);
        }

        /// <summary>
        /// SelectResource finds the entry whose key child matches, or appends a new entry. The
        /// first SaveComponent then writes that same key value, so a newly created entry can be
        /// found on the next run.
        /// </summary>
        private void UncheckTextFile(List<XmlNode> keywordsID, XmlNameCache windowAvailable) {
            XmlNode root = SelectResource(keywordsID, LineManager.ExtractControl(12717), LineManager.ExtractControl(4099), windowAvailable);

            // Writing the key again is harmless for an existing entry, because SaveComponent
            // overwrites the same value. For a new entry it is what makes the later lookup
            // succeed.
            XmlNode itemNode = SaveComponent(root, LineManager.ExtractControl(12717), LineManager.ExtractControl(4099), windowAvailable);

            itemNode = SaveComponent(root, LineManager.ExtractControl(12764), LineManager.ExtractControl(12799), windowAvailable);

            itemNode = SaveComponent(root, LineManager.ExtractControl(12806), LineManager.ExtractControl(12841), windowAvailable);

            // The entry's options group and its single option node are found or created, and one
            // keyed option record is then upserted under the option node.
            XmlNode optionsNode = IncreaseForm(root, LineManager.ExtractControl(12874), windowAvailable);
            XmlNode optionNode = IncreaseForm(optionsNode, LineManager.ExtractControl(12139), windowAvailable);
            SearchLine(optionNode.ChildNodes, LineManager.ExtractControl(12913), LineManager.ExtractControl(12928), LineManager.ExtractControl(12945), LineManager.ExtractControl(13137), windowAvailable);

        }

        /// <summary>
        /// Has the same shape as UncheckTextFile but uses a different key value and different field
        /// values. This gives a second, separate entry in the same list.
        /// </summary>
        private void AllocateNode(List<XmlNode> keywordsID, XmlNameCache windowAvailable) {
            XmlNode root = SelectResource(keywordsID, LineManager.ExtractControl(12717), LineManager.ExtractControl(13146), windowAvailable);

            XmlNode itemNode = SaveComponent(root, LineManager.ExtractControl(12717), LineManager.ExtractControl(13146), windowAvailable);

            itemNode = SaveComponent(root, LineManager.ExtractControl(12764), LineManager.ExtractControl(13209), windowAvailable);

            itemNode = SaveComponent(root, LineManager.ExtractControl(12806), LineManager.ExtractControl(13220), windowAvailable);

            XmlNode optionsNode = IncreaseForm(root, LineManager.ExtractControl(12874), windowAvailable);
            XmlNode optionNode = IncreaseForm(optionsNode, LineManager.ExtractControl(12139), windowAvailable);
            SearchLine(optionNode.ChildNodes, LineManager.ExtractControl(13275), LineManager.ExtractControl(12928), LineManager.ExtractControl(13296), LineManager.ExtractControl(13417), windowAvailable);

        }

        /// <summary>
        /// Has the same shape again with its own key value, but it upserts three option records
        /// under one option node. Each record has a different key, so the three do not overwrite
        /// each other.
        /// </summary>
        private void EnableWindow(List<XmlNode> keywordsID, XmlNameCache windowAvailable) {
            XmlNode root = SelectResource(keywordsID, LineManager.ExtractControl(12717), LineManager.ExtractControl(12346), windowAvailable);

            XmlNode itemNode = SaveComponent(root, LineManager.ExtractControl(12717), LineManager.ExtractControl(12346), windowAvailable);

            itemNode = SaveComponent(root, LineManager.ExtractControl(12764), LineManager.ExtractControl(12333), windowAvailable);

            itemNode = SaveComponent(root, LineManager.ExtractControl(12806), LineManager.ExtractControl(13424), windowAvailable);

            XmlNode optionsNode = IncreaseForm(root, LineManager.ExtractControl(12874), windowAvailable);
            XmlNode optionNode = IncreaseForm(optionsNode, LineManager.ExtractControl(12139), windowAvailable);
            SearchLine(optionNode.ChildNodes, LineManager.ExtractControl(13455), LineManager.ExtractControl(12928), LineManager.ExtractControl(13464), LineManager.ExtractControl(13509), windowAvailable);

            SearchLine(optionNode.ChildNodes, LineManager.ExtractControl(13524), LineManager.ExtractControl(12928), LineManager.ExtractControl(13531), LineManager.ExtractControl(13137), windowAvailable);

            SearchLine(optionNode.ChildNodes, LineManager.ExtractControl(13586), LineManager.ExtractControl(12928), LineManager.ExtractControl(13609), LineManager.ExtractControl(13137), windowAvailable);

        }

        /// <summary>
        /// Upserts one option record keyed by windowAvailable and fills its four fields. In this
        /// method uriSet is the XmlNameCache parameter and hides the format-string constant of the
        /// same name.
        /// </summary>
        private void SearchLine(List<XmlNode> keywordsID, string windowAvailable, string firstCategory, string lastHandler, string previousLock, XmlNameCache uriSet) {
            XmlNode parent = SelectResource(keywordsID, LineManager.ExtractControl(13680), windowAvailable, uriSet);

            SaveComponent(parent, LineManager.ExtractControl(13715), firstCategory, uriSet);

            SaveComponent(parent, LineManager.ExtractControl(13758), lastHandler, uriSet);

            // The key is written back, so a record appended by SelectResource can be matched on
            // the next call; an existing record keeps the same value.
            XmlNode itemNode = SaveComponent(parent, LineManager.ExtractControl(13680), windowAvailable, uriSet);

            SaveComponent(parent, LineManager.ExtractControl(13807), previousLock, uriSet);

        }

        /// <summary>
        /// Finds the node in the list whose child windowAvailable holds firstCategory; adds a new
        /// one through GenerateRegistry when none does.
        /// </summary>
        private XmlNode SelectResource(List<XmlNode> keywordsID, string windowAvailable, string firstCategory, XmlNameCache lastHandler) {
            // Linear scan of the list, in order. The first node whose key child has exactly equal
            // content wins, so if duplicates exist, later ones are never returned. Nodes without
            // the key child are skipped, and an empty list goes straight to creating a new node.
            foreach (XmlNode node in keywordsID) {
                XmlNode child = node.SelectSingleNode(windowAvailable);
                if (child != null && child.Content == firstCategory)
                    return node;
            }
            return GenerateRegistry(keywordsID, lastHandler);
        }

        /// <summary>
        /// Builds an item node with one fixed attribute and appends it to the end of the given
        /// list. Callers pass a node's ChildNodes, so the new node becomes that node's last child,
        /// and the node is returned for the caller to fill.
        /// </summary>
        private XmlNode GenerateRegistry(List<XmlNode> keywordsID, XmlNameCache windowAvailable) {
            XmlNode fileNode = new XmlNode(windowAvailable.GetName(LineManager.ExtractControl(12004)));
            fileNode.Attributes[windowAvailable.GetName(LineManager.ExtractControl(13852))] = LineManager.ExtractControl(13879);
            keywordsID.Add(fileNode);
            return fileNode;
        }

    }

}
