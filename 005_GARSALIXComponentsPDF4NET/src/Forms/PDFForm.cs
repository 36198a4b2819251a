/*
 * Wraps a document's AcroForm dictionary. The constructor finds or creates that dictionary in the
 * catalog. HideActivator fills the field collection from its Fields tree and ties each widget to
 * the page whose Annots hold it, and BuildTextFile and ConnectResource keep that tree in step as
 * fields are added or removed. Form data moves in and out in FDF, XFDF and a plain XML format,
 * always matched to fields by full dotted name, while exports read the COS Fields tree directly
 * rather than the field collection. Flattening either flattens one field's widgets or calls each
 * page's UncheckAddin and then swaps in an empty AcroForm.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;
using GARSALIX.Components.PDF4NET.LogicalStructure;

using PDFXmlDocument = GARSALIX.Components.PDF4NET.Core.Xml.XmlDocument;
using PDFXmlName = GARSALIX.Components.PDF4NET.Core.Xml.XmlName;
using PDFXmlNode = GARSALIX.Components.PDF4NET.Core.Xml.XmlNode;

#endregion

namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// This class represents the PDF4NET form class.
	/// </summary>
	public class PDFForm
	{       
        #region Variables

        #region instance Variables

        /// <summary>
        /// Backing flag for UncheckForm; starts as false.
        /// </summary>
        private bool formFlag;
        private Dictionary<string, object> properties;
        private PDFFormFillOptions formFillOptions;        
        /// <summary>
        /// The AcroForm dictionary. The constructor sets it, and ResolveContext replaces it with a
        /// new object rather than emptying it, so references taken earlier keep pointing at the old
        /// dictionary.
        /// </summary>
        private PDFCosDictionary cosDictionary;
        private PDFFixedDocument document;
        /// <summary>
        /// Both collections are built once against this form; HideActivator and ResolveContext
        /// clear formFields in place instead of replacing it.
        /// </summary>
        private PDFFieldCollection formFields;
        private PDFCalculatedFieldCollection calculatedFields;

        #endregion 
        #endregion

        #region Constructors

        /// <summary>
		/// Creates the PDF4NET form object using the information in the input parameters.
		/// </summary>
		/// <param name="document">Document where the form is.</param>
		/// <param name="catalog">Dictionary that holds the acro form dictionary.</param>
	    internal PDFForm(PDFFixedDocument document, PDFCosDictionary catalog)
        {
			this.document = document;
			// The as-cast gives null both when the catalog has no AcroForm entry and when that
			// entry is not a dictionary; in either case a new dictionary is created and overwrites
			// the entry.
			this.cosDictionary = catalog[PDFNames.AcroForm] as PDFCosDictionary;
			if (this.cosDictionary == null) 
			{
				// A new form gets an empty Fields array so later code can cast that entry to
				// PDFCosArray, and it is stored back into the catalog so it becomes part of the
				// document.
				this.cosDictionary = new PDFCosDictionaryContainer();
				this.cosDictionary[PDFNames.Fields] = new PDFCosArray();
				catalog[PDFNames.AcroForm] = this.cosDictionary;
			}
			this.formFields = new PDFFieldCollection(this);
			this.calculatedFields = new PDFCalculatedFieldCollection(this);
			this.properties = new Dictionary<string, object>() ;
			this.formFillOptions = new PDFFormFillOptions();
		}
        
        #endregion

        #region Package Properties

        internal bool UncheckForm
        {
            get { return this.formFlag; }
            set { this.formFlag = value; }
        }

        /// <summary>
        /// Exposes the string-keyed bag created empty in the constructor; the setter replaces the
        /// whole dictionary.
        /// </summary>
        internal Dictionary<string, object> AddProcess
        {
            get { return this.properties; }
            set { this.properties = value; }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the PDF4NET form fill options.
        /// </summary>
        public PDFFormFillOptions FormFillOptions
        {
            get { return this.formFillOptions; }
            set
            {
                // Rejecting null keeps the getter non-null, since the constructor always sets an
                // initial instance.
                if (value == null)
                {
                    throw new ArgumentNullException("FormFillOptions");
                }

                formFillOptions = value;
            }
        }

        /// <summary>
		/// Gets or sets the AcroForm dictionary.
		/// </summary>
		public PDFCosDictionary CosDictionary
		{
			get { return cosDictionary; }
			// Only code in this assembly can swap the dictionary, as ResolveContext does when the
			// form is discarded.
			internal set { cosDictionary = value; }
		}

        /// <summary>
        /// Returns the document given to the constructor.
        /// </summary>
        internal PDFFixedDocument ConnectQueue
        {
            get { return this.document; }
        }

        /// <summary>
		/// Gets a collection of this form fields.
		/// </summary>
	    public PDFFieldCollection Fields
	    {
		    get
		    {
			    return formFields;
		    }
	    }

        /// <summary>
		/// Gets a collection of this form calculated fields.
		/// </summary>
		public PDFCalculatedFieldCollection CalculatedFields
		{
			get
			{
                return calculatedFields;
			}
		}

        /// <summary>
		/// Gets or sets the value indicating whether a document contains any fields whose values have changed since the appearance streams were last constructed.
		/// </summary>
		public bool NeedAppearances
		{
		    get
		    {
                // A missing NeedAppearances entry reads as false.
                return cosDictionary.GetKeyValueAsBool(PDFNames.NeedAppearances, false);
            }
		    set
		    {
                // Always writes an explicit boolean entry, even when the value is false.
                cosDictionary[PDFNames.NeedAppearances] = new PDFCosBoolean(value);
            }
		}

        #endregion

        #region Internal Methods

		/// <summary>
        /// Add a field
        /// </summary>
        /// <param name="field">field</param>
        /// <param name="fieldName">full name of the field</param>
		internal void BuildTextFile(PDFField field, string fieldName)
		{
		    PDFField existingField;
			// A name already in the collection means the new field is merged into the existing
			// one: DisableLine is called on both, each new widget is detached from its own field
			// and appended to the existing field, and the COS hierarchy is left untouched.
			if ((existingField = formFields[fieldName]) != null)
			{
				existingField.DisableLine();
				field.DisableLine();

				for (int i = 0; i < field.Widgets.Count; ++i)
				{
					field.Widgets[i].Field = null;
					existingField.Widgets.Add(field.Widgets[i]);
				}

				return;
			}

            PDFCosDictionary parent = null;
			PDFCosArray kids = cosDictionary[PDFNames.Fields] as PDFCosArray;
			// The loop treats path[0] as the entry for the root Fields array and each following
			// entry as one level deeper.
			List<PDFCosDictionary> path = field.IncreaseDirectory;
			// When the top entry already sits in the root array, the hierarchy already holds the
			// chain and nothing is changed.
			if (kids.IndexOf(path[0]) == -1)
			{ 
				for (int index = 0; index < path.Count; index++)
				{  
					bool isParentExist = false;
					// Levels are matched by their T text, so an entry from another dictionary
					// object with the same name counts as the same node.
					string fieldTname = path[index].QuoteContext("/T", "");
					for (int i = 0; i < kids.Length; i++)
					{
					    var fileDict = kids[i] as PDFCosDictionary;
					    if (fileDict.QuoteContext("/T", "") == fieldTname)
					    {
					        isParentExist = true;
					        parent = fileDict;
					        // Descends into the matched node so the next level is searched among
					        // its kids.
					        kids = parent[PDFNames.Kids] as PDFCosArray;
					        break;
					    }
					}

					if (isParentExist)
					{
						// The last level already exists, so the new node's kids are moved under
						// the existing node and their Parent is re-pointed to it instead of adding
						// a second node with that name.
						if (index + 1 == path.Count)
						{
							PDFCosDictionary reservedParent = MethodSerializer.GenerateContext(parent);
							PDFCosDictionary parentPath = MethodSerializer.GenerateContext(path[index]);

                            PDFCosArray objKids = parent[PDFNames.Kids] as PDFCosArray;
							PDFCosArray fileKids = path[index][PDFNames.Kids] as PDFCosArray;
							for (int i = 0; i < fileKids.Length; ++i)
							{
							    var fileDict = fileKids[i] as PDFCosDictionary;
							    objKids.Add(fileDict);
								fileDict[PDFNames.Parent] = parent;
							}
						}
						else
						{
							// An existing intermediate node with no Kids array leaves nowhere to
							// descend, so the field is not linked into the hierarchy.
							if (kids == null)
							{
								return;
							}
						}
					}
					else
					{
						// The first missing level is hung under the last matched node, or at the
						// root with no Parent. Example: with "a" holding kid "b", adding "a.c"
						// matches "a" at index 0 and then adds "c" to a's kids with Parent set to
						// a.
						if (parent != null)
						{
							path[index][PDFNames.Parent] = parent;
						}
						else
						{
							path[index][PDFNames.Parent] = null;
						}

						kids.Add(path[index]);
                        // Stops after attaching, so the deeper entries of path are not walked.
                        break;
					}
				}
			}
		}

        /// <summary>
        /// Removes a field from the fields hierarchy
        /// </summary>
        /// <param name="field">field</param>
        internal void ConnectResource(PDFField field)
		{
			// Starts from the field's own dictionary and climbs Parent links, removing each node
			// from its parent's Kids until it reaches a parent that still has other kids.
			PDFCosDictionary fieldDict = field.CleanProject;
            var root = fieldDict[PDFNames.Parent] as PDFCosDictionary;
			while (root != null)
			{
				PDFCosArray kids = root[PDFNames.Kids] as PDFCosArray;
				// A parent with no Kids array ends the climb with fieldDict still set, and that
				// node is then removed from the root Fields array below. The AcroForm dictionary,
				// which HideActivator sets as Parent of top-level entries, ends the climb this way
				// when it has no Kids entry.
				if (kids == null)
				{
					break;
				}
				fieldDict[PDFNames.Parent] = null;
				kids.Remove(fieldDict);
				// The parent still has other children, so it stays and nothing needs removing from
				// the root array.
				if (kids.Length > 0)
				{
					fieldDict = null;
					break;
				}
				// The parent is now empty, so it becomes the node to remove on the next step.
				// Example: when "b" is the only kid of "a", removing "b" empties "a", and "a" is
				// then removed in turn.
				fieldDict = root;
				root = fieldDict[PDFNames.Parent] as PDFCosDictionary;
			}

			// Reached when the climb ran out of parents or hit a parent without Kids; fieldDict is
			// the topmost emptied node, or the field itself if it had no Parent.
			if (fieldDict != null)
			{
				(CosDictionary[PDFNames.Fields] as PDFCosArray).Remove(fieldDict);
			}
		}
		/// <summary>
		/// Rebuilds formFields from the AcroForm Fields tree and assigns each widget its page; it
		/// returns at once when no AcroForm dictionary is set.
		/// </summary>
		internal void HideActivator()
	    {
	        if (cosDictionary == null)
	        {
	            return;
	        }
			formFields.Clear();
			PDFCosArray fields = cosDictionary[PDFNames.Fields] as PDFCosArray;
			for (int index = 0; index < fields.Length; index++)
			{
				PDFCosDictionary dictionary = fields[index] as PDFCosDictionary;
				if (dictionary != null)
				{
					// Top-level entries without a Parent get the AcroForm dictionary as Parent,
					// and their UpdateTemplate is reset to false right after the change.
					if (dictionary[PDFNames.Parent] == null)
					{
						dictionary[PDFNames.Parent] = cosDictionary;
                        dictionary.UpdateTemplate = false;
                    }
                }
            }
            if (fields != null)
            {
                // ResolveDisk fills formFields from the Fields array; the loop below relies on it
                // having done so.
                MethodSerializer.ResolveDisk(fields, formFields);
			}
			for (int index = 0; index < formFields.Count; index++)
			{
			    var field = formFields[index];
                field.Form = this;
                for (int i = 0; i < field.Widgets.Count; i++)
				{
					int pageIndex = -1;
					// Each widget is searched across all pages, so the cost grows with widgets
					// times pages. A widget found on no page keeps its current Page.
					for (int pageIndex1 = 0; pageIndex1 < document.Pages.Count; pageIndex1++)
					{
						PDFCosDictionary pageDictionary = document.Pages[pageIndex1].ContentStreamContainer;
						PDFCosArray annots = pageDictionary[PDFNames.Annots] as PDFCosArray;
						if (annots == null)
						{
							// Annots may be stored as an indirect reference, in which case it is
							// resolved through the reader before searching.
							PDFCosIndirectReference reference = pageDictionary[PDFNames.Annots] as PDFCosIndirectReference;
							if (reference != null)
							{
								annots = document.BuildEmulator.Reader.RegisterWindow(reference, document.BuildEmulator.Reader.BuildEmulator, true, "") as PDFCosArray;
							}
						}
						if (annots != null)
						{
							// The widget dictionary is first matched as the same object in Annots;
							// failing that, an indirect reference whose object number equals the
							// container's ShowPath counts as a match.
							if (annots.IndexOf(field.Widgets[i].FindFunction) != -1)
							{
								pageIndex = pageIndex1;
							}
							else
							{
								var pageDictionaryContainer = field.Widgets[i].FindFunction as PDFCosDictionaryContainer;
								if (pageDictionaryContainer != null)
								{
									PDFCosIndirectReference annotReference = null;
									for (int annotIndex = 0; annotIndex < annots.Length; annotIndex++)
									{
										annotReference = annots[annotIndex] as PDFCosIndirectReference;
										if (annotReference != null)
										{
											if (annotReference.ObjectNumber == pageDictionaryContainer.ShowPath)
											{
												pageIndex = pageIndex1;
											}
										}
									}
								}
							}
							if (pageIndex != -1)
							{
								break;
							}
						}
					}
					if (pageIndex >= 0)
					{
						// The field is registered with the page's field list and the widget is
						// linked to that page.
						document.Pages[pageIndex].Fields.UncheckForm(field);
						field.Widgets[i].Page = document.Pages[pageIndex];
					}
				}
			}
            fields = cosDictionary[PDFNames.Fields] as PDFCosArray;
			var processed = new Dictionary<PDFCosDictionary, bool>();
			var random = new Random();
            // Clears UpdateTemplate across the whole tree after loading. The processed map is
            // shared by the whole walk, and one random key is used for every UnregisterPlugin call
            // in it.
            ChangeMemory(fields, false, processed, random.Next());
		}

		/// <summary>
		/// Discards the form: the field collection is emptied and a new AcroForm with an empty
		/// Fields array replaces the old one in the document root.
		/// </summary>
		internal void ResolveContext()
		{
			formFields.Clear();
			cosDictionary = new PDFCosDictionaryContainer();
			cosDictionary[PDFNames.Fields] = new PDFCosArray();
			document.BuildEmulator.RootDictionary[PDFNames.AcroForm] = cosDictionary;
		}

        /// <summary>
        /// Recursively sets UpdateTemplate on every dictionary in the array and its Kids, and
        /// passes the same flag and key to UnregisterPlugin on its AP dictionary and on the N entry
        /// of that AP.
        /// </summary>
        internal void ChangeMemory(PDFCosArray array, bool updateTemplate, Dictionary<PDFCosDictionary, bool> processed, int key)
		{
			for (int i = 0; i < array.Length; i++)
			{
				PDFCosDictionary d = array[i] as PDFCosDictionary;
				if (d != null)
				{
					// The processed map ensures each dictionary is handled once, so a dictionary
					// reachable by two paths, or a Kids chain that loops back, does not recurse
					// again.
					if (!processed.ContainsKey(d))
					{
                        d.UpdateTemplate = updateTemplate;
						processed[d] = true;
						PDFCosArray kids = d[PDFNames.Kids] as PDFCosArray;
						if (kids != null)
						{
							ChangeMemory(kids, updateTemplate, processed, key);
						}
						PDFCosDictionary ap = d[PDFNames.AP] as PDFCosDictionary;
						if (ap != null)
						{
							// The AP dictionary itself only gets UnregisterPlugin; its
							// UpdateTemplate is not set, unlike the N entry below.
							ap.UnregisterPlugin(updateTemplate, key);
							PDFCosDictionary n = ap[PDFNames.N] as PDFCosDictionary;
							if (n != null)
							{
                                n.UpdateTemplate = updateTemplate;
                                n.UnregisterPlugin(updateTemplate, key);
							}
						}
					}
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
        /// Imports data from an external file into the PDF4NET document.
        /// Supported types: XML, XFDF, FDF
        /// </summary>
        /// <param name="fileName">The path to the file containing the form data to import into the PDF4NET document.</param>
        /// <param name="dataFormat">A formatting description of the stream of bytes from which data is imported. </param>        
        public void ImportData(string fileName, PDFFormDataFormat dataFormat)
        {           
            // The file is opened read-only with read sharing and closed once the import returns or
            // throws.
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                ImportData(stream, dataFormat);
            }
        }

        /// <summary>
        /// Imports data from a file stream into the PDF4NET document.
        /// Supported types: XML, XFDF, FDF
        /// </summary>
        /// <param name="stream">The stream that contains the form data to import into the PDF4NET document.</param>
        /// <param name="dataFormat">A formatting description of the stream of bytes from which data is imported. </param>         
        public void ImportData(Stream stream, PDFFormDataFormat dataFormat)
        {         
			// Each format value is checked on its own; a value that matches none of the three
			// imports nothing. The stream is not closed here.
			if (dataFormat == PDFFormDataFormat.FDF)
			{
				FdfDocument formImportProcessor = FdfDocument.Open(stream);
				UnregisterDisk(formImportProcessor);
			}

			if (dataFormat == PDFFormDataFormat.XFDF)
			{
				FdfXmlData formImportProcessor = FdfXmlData.OpenFDF(stream);
				UnregisterDisk(formImportProcessor);
			}

			if (dataFormat == PDFFormDataFormat.XML)
			{
				ImportXmlData(stream);
			}
		}
        internal void UnregisterDisk(FdfDocument fdfData)
		{
			for (int i = 0; i < fdfData.OpenIcon.Count; i++)
			{
				FdfField fdfField = fdfData.OpenIcon[i];
				// Each FDF entry is looked up by its full name. Entries with no matching field are
				// skipped, and an exception thrown while applying one field is swallowed so the
				// rest are still imported.
				var field = formFields[fdfField.ConnectResource];
				if (field != null)
				{
					try
					{
						field.ResolveContext(fdfField);
					}
					catch
					{
					}
				}
			}
		}
        internal void UnregisterDisk(FdfXmlData xfdfData)
		{
			// A null field tree imports nothing.
			var xfdfFields = xfdfData.Tree;
			if (xfdfFields != null)
			{
				for (int i = 0; i < xfdfFields.Count; i++)
				{
				    // Lookup by full name, with the same skip and swallow behaviour as the FDF
				    // overload.
				    PDFField field = formFields[xfdfFields[i].Name];
				    if (field != null)
				    {
				        try
				        {
				            field.ChangeMemory(xfdfFields[i]);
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
            PDFXmlDocument xmlDoc = new PDFXmlDocument();
            xmlDoc.Load(stream);
			// The root element must be named "fields"; anything else throws ArgumentException
			// before any field is touched.
			if (xmlDoc.Root.Name.Value != "fields")
            {
                throw new ArgumentException("The XML form data stream is not valid");
			}
			ImportXmlNodes(xmlDoc.Root.ChildNodes);
		}
		private void ImportXmlNodes(List<PDFXmlNode> nodes)
		{
			// Attribute that carries a name which could not be used as an element name;
			// WriteXmlField writes it for such names.
			var originalName = new PDFXmlName("xfdf:original");
			for (int i = 0; i < nodes.Count; i++)
			{
				bool hasValueNode = false;
				string value = nodes[i].Content;
				string[] values = new string[] { value };
				// Child elements named "value" make the node a multi-value field whose values
				// replace the node's own content.
				if (nodes[i].ChildNodes.Count > 0)
				{
					List<String> childValues = new List<string>();
					for (int j = 0; j < nodes[i].ChildNodes.Count; j++)
					{
						if (nodes[i].ChildNodes[j].Name.LocalName == "value")
						{
							childValues.Add(nodes[i].ChildNodes[j].Content);
						}
					}
					if (childValues.Count > 0)
					{
						values = childValues.ToArray();
						hasValueNode = true;
					}
				}
				PDFXmlNode parent = nodes[i].ParentNode;
				// A group node (children but no value children) gets an empty name. Unless it is
				// nested under a named ancestor, the lookup finds no field. A text node also gets
				// an empty name and so takes the name of its element below.
				string name = "";
				if (hasValueNode || (nodes[i].ChildNodes.Count == 0 && nodes[i].Type != Core.Xml.XmlNodeType.Text))
				{
					name = nodes[i].Attributes.ContainsKey(originalName) ? nodes[i].Attributes[originalName] + "" : nodes[i].Name.LocalName;
				}
				// Climbs to the "fields" root, prefixing each ancestor's xfdf:original or element
				// name with a dot. Example: a text node under <b> under <a> starts empty, becomes
				// "b", then "a.b".
				while (parent.Name.Value != "fields")
				{
					if (name.Length > 0)
					{
						name = "." + name;
					}
					if (parent.Attributes.ContainsKey(originalName))
					{
						name = parent.Attributes[originalName] + name;
					}
					else
					{
						name = parent.Name.Value + name;
					}
					parent = parent.ParentNode;
				}

				var field = formFields[name];
				if (field != null)
				{
					try
					{
						// An exception from one field is swallowed so the remaining nodes are
						// still imported.
						field.UnregisterDisk(values);
					}
					catch
					{
					}
				}
				
				// Nodes without value children are walked recursively so nested elements become
				// dotted names; value elements themselves are not treated as fields.
				if (nodes[i].ChildNodes != null && !hasValueNode)
				{
					ImportXmlNodes(nodes[i].ChildNodes);
				}

			}
		}
        
        /// <summary>
        /// Exports data into an external file.
        /// Supported types: XML, XFDF, FDF
        /// </summary>
        /// <param name="fileName">The path to the file that will contain form data that a form exports.</param>
        /// <param name="format">A formatting description of the stream of bytes from which data is exported.</param>
        public void ExportData(string fileName, PDFFormDataFormat format, string pdfFileName)
        {
            // FileMode.Create overwrites an existing file; the file is closed when the export
            // returns or throws.
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                ExportData(stream, format, pdfFileName);
            }
        }

        /// <summary>
        /// Exports data into a file stream.
        /// Supported types: XML, XFDF, FDF 
        /// </summary>
        /// <param name="stream">The stream that will contain form data that a form exports.</param>
        /// <param name="format">A formatting description of the stream of bytes from which data is exported.</param>        
		public void ExportData(Stream stream, PDFFormDataFormat format, string pdfFileName)
		{
			// Each format is checked on its own and an unmatched value writes nothing. pdfFileName
			// is not used by the XML format.
			if (format == PDFFormDataFormat.FDF)
			{
				ExportFdfData(stream, pdfFileName);
			}

			if (format == PDFFormDataFormat.XFDF)
			{
				ExportXfdfData(stream, pdfFileName);
			}

			if (format == PDFFormDataFormat.XML)
			{
				ExportXmlData(stream);
			}
		}
        private void ExportFdfData(Stream stream, string pdfFileName)
		{
            QueueOptions writer = new QueueOptions(new Random().Next(1, int.MaxValue), stream, new NetworkConverter(), false);
			// The writer and its two-slot array are created here so the root dictionary can be
			// written as object 1 below.
			writer.ConnectResource = new long[2];

			AspectType.CloneServer(stream, "%FDF-1.2\n");

			PDFCosDictionaryContainer root = new PDFCosDictionaryContainer();
			long rootObjectNumber = root.BuildEmulator(writer, 1);

			PDFCosDictionary docDict = new PDFCosDictionary();
			docDict[PDFNames.F] = new PDFCosString(pdfFileName);

			PDFCosArray idArray = new PDFCosArray();
			// The document ID is stored twice in the ID array, as both entries.
			RawCosString fileId = new RawCosString(DomainFactory.AddAddin(document.ID));
			idArray.Add(fileId);
			idArray.Add(fileId);
			docDict[PDFNames.ID] = idArray;

			PDFCosArray fields = new PDFCosArray();
			docDict[PDFNames.Fields] = fields;

            // Copies the whole Fields tree from the COS dictionaries, not from formFields.
            PDFCosArray activeFields = cosDictionary[PDFNames.Fields] as PDFCosArray;
            if (activeFields != null)
            {
                for (int i = 0; i < activeFields.Length; i++)
                {
                    var fieldDict = activeFields[i] as PDFCosDictionary;
                    ExportFdfField(fields, fieldDict);
                }
            }
            root[PDFNames.FDF] = docDict;

			// The root dictionary is written as object 1, which the trailer written next points
			// to.
			root.InsertTreeNode(writer, 1);

			AspectType.CloneServer(stream, "trailer\n<</Root 1 0 R>>\n");

			stream.Flush();
		}
        private void ExportFdfField(PDFCosArray target, PDFCosDictionary source)
		{
            // Only dictionaries with a T entry are exported; one without it is skipped together
            // with all its kids.
            PDFCosObject t = source[PDFNames.T];

			if (t != null)
			{
                PDFCosDictionary fieldDict = new PDFCosDictionary();

				fieldDict[PDFNames.T] = t;

                PDFCosArray kidsArray = source[PDFNames.Kids] as PDFCosArray;
                if (kidsArray != null)
                {
                    PDFCosArray fieldKids = new PDFCosArray();

					fieldDict[PDFNames.Kids] = fieldKids;
					for (int i = 0; i < kidsArray.Length; i++)
					{
						var fieldDictKid = kidsArray[i] as PDFCosDictionary;
						ExportFdfField(fieldKids, fieldDictKid);
					}
				}
                // The V entry is copied when present, so nodes that hold only kids carry just T
                // and Kids.
                var v = source[PDFNames.V];
				if (v != null)
				{
					fieldDict[PDFNames.V] = v;
				}
				target.Add(fieldDict);
			}
		}
        private void ExportXfdfData(Stream stream, string pdfFileName)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = System.Text.Encoding.UTF8;
			// The writer is flushed, not disposed, so the caller's stream stays open.
			XmlWriter writer = XmlWriter.Create(stream, settings);

			writer.WriteStartDocument();

			writer.WriteStartElement("", "xfdf", "http://ns.adobe.com/xfdf/");
			writer.WriteAttributeString("xmlns", "http://ns.adobe.com/xfdf/");

			//file
			writer.WriteStartElement("f");
			writer.WriteAttributeString("href", pdfFileName);
			writer.WriteEndElement();

			//ID
			writer.WriteStartElement("ids");
			string id = DomainFactory.AddAddin(document.ID);
			// Drops the first and last character of the converted ID, so a 10-character string
			// yields the 8 characters between them.
			id = id.Substring(1, id.Length - 2);
			writer.WriteAttributeString("original", id);
			writer.WriteAttributeString("modified", id);
			writer.WriteEndElement();

			//fields
			writer.WriteStartElement("fields");
			// Top-level entries are written in the order they appear in the Fields array.
			PDFCosArray activeFields = CosDictionary[PDFNames.Fields] as PDFCosArray;
            if (activeFields != null)
            {
                for (int i = 0; i < activeFields.Length; i++)
                {
                    var fieldDict = activeFields[i] as PDFCosDictionary;
                    WriteXfdfField(writer, fieldDict);
                }
            }
            writer.WriteEndElement();

			writer.WriteEndElement();

			writer.Flush();
		}
        private void WriteXfdfField(XmlWriter writer, PDFCosDictionary fieldDict)
		{
            string fieldTname = fieldDict.QuoteContext("/T", "");
            string fieldVvalue = fieldDict.QuoteContext("/V", "");
            PDFCosArray fieldVkids = fieldDict[PDFNames.V] as PDFCosArray;
            PDFCosArray fieldKids = fieldDict[PDFNames.Kids] as PDFCosArray;
			// A field element is written when the dictionary has a non-empty T or has Kids, so an
			// unnamed group keeps its children and gets an empty name attribute.
			if (fieldTname != "" || fieldKids != null)
			{
				writer.WriteStartElement("field");
				writer.WriteAttributeString("name", fieldTname);
				
				if (fieldKids != null)
				{
					for (int i = 0; i < fieldKids.Length; i++)
					{
						var fileDictKid = fieldKids[i] as PDFCosDictionary;
						WriteXfdfField(writer, fileDictKid);
					}
				}

				// An array V gives one value element per entry; otherwise a non-empty scalar V
				// gives a single value element, and an empty or missing V gives none.
				if (fieldVkids != null)
				{
					for (int i = 0; i < fieldVkids.Length; i++)
					{
						writer.WriteStartElement("value");
						writer.WriteString(fieldVkids[i].ToString());
						writer.WriteEndElement();
					}
				}
				else if (fieldVvalue != "")
				{
					writer.WriteStartElement("value");
                    // A value whose text starts with a slash has it removed and is passed through
                    // DirectoryLoader.ClearEditor before writing.
                    if (fieldVvalue.StartsWith("/"))
                    {
                        fieldVvalue = fieldVvalue.Substring(1);
                        fieldVvalue = DirectoryLoader.ClearEditor(fieldVvalue);
                    }
					writer.WriteString(fieldVvalue);
					writer.WriteEndElement();
				}

				writer.WriteEndElement();
				
			}
		}
        /// <summary>
        /// Writes the same nested layout that ImportXmlData reads: a "fields" root with one element
        /// per named field.
        /// </summary>
        private void ExportXmlData(Stream stream)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Encoding = System.Text.Encoding.UTF8;
            XmlWriter writer = XmlWriter.Create(stream, settings);

			writer.WriteStartDocument();

			writer.WriteStartElement("fields");
			PDFCosArray activeFields = CosDictionary[PDFNames.Fields] as PDFCosArray;
            if (activeFields != null)
            {
                for (int i = 0; i < activeFields.Length; i++)
                {
                    var fieldDict = activeFields[i] as PDFCosDictionary;
                    WriteXmlField(writer, fieldDict);
                }
            }
            writer.WriteEndElement();

			writer.Flush();
		}
        private void WriteXmlField(XmlWriter writer, PDFCosDictionary fieldDict)
		{
            string fieldTname = fieldDict.QuoteContext("/T", "");
            string fieldVvalue = fieldDict.QuoteContext("/V", "");
            PDFCosArray fieldVkids = fieldDict[PDFNames.V] as PDFCosArray;
            PDFCosArray fieldKids = fieldDict[PDFNames.Kids] as PDFCosArray;

			// Dictionaries without a T are skipped together with their kids, unlike the XFDF
			// writer, which keeps unnamed groups.
			if (fieldTname != "")
			{
				// XML element names cannot start with a digit or contain certain characters. Such
				// names are written as a "field" element that carries the name in xfdf:original,
				// which is the attribute the import reads back.
				if (Char.IsDigit(fieldTname[0]) || XmlConvert.EncodeLocalName(fieldTname) != fieldTname)
				{
					writer.WriteStartElement("field");
					writer.WriteAttributeString("xfdf", "original", "http://ns.adobe.com/xfdf/", fieldTname);
				}
				else
				{
					writer.WriteStartElement(fieldTname);
				}

				// Kids are nested as child elements, so the import can rebuild dotted names from
				// the element path.
				if (fieldKids != null)
				{
					for (int i = 0; i < fieldKids.Length; i++)
					{
						var fileDictKid = fieldKids[i] as PDFCosDictionary;
						WriteXmlField(writer, fileDictKid);
					}
				}

				// Array values become value elements, which the import reads as multiple values; a
				// scalar value is written as plain text content, which the import reads back
				// through the text node.
				if (fieldVkids != null)
				{
					for (int i = 0; i < fieldVkids.Length; i++)
					{
						writer.WriteStartElement("value");
						writer.WriteString(fieldVkids[i].ToString());
						writer.WriteEndElement();
					}
				}
				else if (fieldVvalue != "")
				{
                    if (fieldVvalue.StartsWith("/"))
                    {
                        fieldVvalue = fieldVvalue.Substring(1);
                        fieldVvalue = DirectoryLoader.ClearEditor(fieldVvalue);
                    }
					writer.WriteString(fieldVvalue);
				}

				writer.WriteEndElement();
			}
		}
        /// <summary>
        /// Flattens all fields of the form and removes them from the Acroform
        /// </summary>
		public void FlattenFields()
		{
			// Passed unchanged to UncheckAddin on every page.
			bool occuringAfterSignature = false;

			for (int pageIndex = 0; pageIndex < document.Pages.Count; pageIndex++)
			{
				document.Pages[pageIndex].UncheckAddin(occuringAfterSignature);
			}
			// Runs after all pages are processed; it clears formFields and replaces the AcroForm
			// with an empty one, so the document ends up with no form fields.
			ResolveContext();
		}


        /// <summary>
        /// Flattens a PDF4NET form's field.
        /// </summary>
        /// <param name="field">The PDF4NET form's field to flatten.</param>
		public void FlattenField(PDFField field)
		{
			// Flattens without attaching the result to a structure element.
			FlattenField(field, null);
		}

        /// <summary>
        /// Flattens a PDF4NET form's field.
        /// </summary>
        /// <param name="field">The PDF4NET form's field to flatten.</param>
        /// <param name="structureElement">PDF tag reference.</param>
        public void FlattenField(PDFField field, PDFStructureElement structureElement)
        {
            // Walks from the last widget to the first, which keeps the remaining indices valid if
            // Flatten removes a widget from field.Widgets. Only the widgets are flattened here;
            // this method does not remove the field from formFields or the Fields array.
            for (int i = field.Widgets.Count - 1; i >= 0; i--)
            {
                field.Widgets[i].Flatten(structureElement);
            }           
        }
        #endregion
    }
}
