/*
 * Represents one node of a document's logical structure tree as a typed view over a structure
 * element dictionary. New elements start from an empty dictionary typed StructElem. The internal
 * constructor instead wraps a loaded dictionary, registers it with the document, resolves its page
 * and builds its children recursively through LoadChildren and IncreaseDirectory. Most setters
 * write their value into the dictionary at once, and the Children and Parent setters keep the K
 * and P entries in step with the children's parent links.
 */
namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	public class PDFStructureElement : global::GARSALIX.Components.PDF4NET.LogicalStructure.IPDFStructureElement, global::GARSALIX.Components.PDF4NET.LogicalStructure.IPDFStructureElementContent
	{
		/// <summary>
		/// Backing dictionary for every property; CosDictionary and CosContent both return this
		/// same object.
		/// </summary>
		private global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary cosDictionary;

		public PDFStructureElement()
		{
			this.cosDictionary = new global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer();
            cosDictionary[global::GARSALIX.Components.PDF4NET.Core.PDFNames.Type] = global::GARSALIX.Components.PDF4NET.Core.PDFNames.StructElem;
            // Only this constructor turns the flag on; elements built by the loading constructor
            // keep the default false.
            generateMarkedContentSequence = true;
		}

		public PDFStructureElement(global::System.String type)
			: this()
		{
			// Goes through the Type setter, so the name is trimmed and given a leading slash
			// before it is stored.
			this.Type = type;
		}

		private global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement parent;
	

        /// <summary>
        /// Holds either a single content item or a PDFStructureElementContentCollection;
        /// AppendChild switches from the first form to the second.
        /// </summary>
        private global::GARSALIX.Components.PDF4NET.LogicalStructure.IPDFStructureElementContent children;
		
		private PDFPage page;
		
		private GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementCollection references;

		private GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementAttributeCollection attributes;

		private GARSALIX.Components.PDF4NET.LogicalStructure.PDFAttributeClassCollection classNames;

		private bool generateMarkedContentSequence;

		internal PDFStructureElement(global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary cosDictionary, global::GARSALIX.Components.PDF4NET.PDFFixedDocument document)
		{
			this.cosDictionary = cosDictionary;
			// The wrapper is registered under its dictionary before its children are loaded, so
			// the mapping already exists while descendants are built.
			document.UpdateTemplate[cosDictionary] = this;
			global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary pageDictionary = cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Pg] as global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
			// A result of -1 leaves page null; any other value indexes document.Pages.
			int pageIndex = document.Pages.AddAddin(pageDictionary);
			if (pageIndex != -1)
			{
				this.page = document.Pages[pageIndex];
			}
			// Children are loaded straight into the field, so the K entry is left as it was read
			// rather than rewritten by the Children setter.
			this.LoadChildren(cosDictionary, document);
			global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray referencesArray = cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Ref] as global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (referencesArray != null)
			{
				this.references = new global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementCollection(referencesArray, document);
			}
			global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray attributesArray = cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.A] as global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (attributesArray != null)
			{
				this.attributes = new global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementAttributeCollection(attributesArray);
			}
			global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray classNamesArray = cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.C] as global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (classNamesArray != null)
			{
				this.classNames = new global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFAttributeClassCollection(classNamesArray);
				// An array of class names takes precedence; returning here skips the single-name
				// check, and when C is neither form, classNames stays null.
				return;
			}
			global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName className = cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.C] as global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName;
			if (className != null)
			{
				this.classNames = new global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFAttributeClassCollection(className);
			}
		}

		public GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary CosDictionary
		{
			get { return this.cosDictionary; }
		}

		public GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement Parent
		{
			get
			{
				return this.parent;
			}
			internal set
			{
				this.parent = value;
				// Writes the parent's dictionary under P, or null when the parent is cleared.
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.P] = (parent == null ? null : parent.CosDictionary);
			}
		}

		/// <summary>
		/// Gives raw access to P; setting it drops the typed parent, so Parent reads null
		/// afterwards even when P holds a dictionary.
		/// </summary>
		internal GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject CleanProject
		{
			get { return this.cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.P]; }
			set
			{ 
				this.parent = null;
                this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.P] = value;
			}
		}

		[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
		public GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject CosContent
		{
			get { return this.cosDictionary; }
		}

		public global::GARSALIX.Components.PDF4NET.LogicalStructure.IPDFStructureElementContent Children
		{
			get
			{
				return this.children;
			}
			set
			{
				this.children = value;
				// K receives the content's CosContent object before any parent links are set.
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.K] = (children == null ? null : children.CosContent);
				global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement childElement = this.children as global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement;
				if (childElement != null)
				{
					// A single child element gets this element as its Parent, which also writes
					// this dictionary under the child's P.
					childElement.Parent = this;
					return;
				}
				global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementContentCollection childCollection = value as global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementContentCollection;
				if (childCollection != null)
				{
					// For a collection, SaveEditor is set to this element, and only the items that
					// are structure elements get their Parent updated; other content items are
					// left as they are.
					childCollection.SaveEditor = this;
					for (int i = 0; i < childCollection.Count; i++)
					{
						childElement = (childCollection[i] as global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement);
						if (childElement != null)
						{
							childElement.Parent = this;
						}
					}
				}
			}
		}

		public PDFPage Page
		{
			get
			{
				return this.page;
			}
			set
			{
				this.page = value;
				// Stores the page's dictionary under Pg, or null when the page is cleared.
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Pg] = (page == null ? null : page.CosDictionary);
			}
		}

		public global::System.String Type
		{
			get
			{
				// A missing S entry reads as a slash alone, which the strip below turns into an
				// empty string before ClearEditor; a stored /H1 becomes H1 before that call.
				global::System.String text = this.cosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.S, "/");
				if (text.StartsWith("/"))
				{
					text = text.Substring(1);
				}
				text = global::GARSALIX.Components.PDF4NET.NetStandard.DirectoryLoader.ClearEditor(text);
				return text;
			}
			set
			{
				// Null or empty values store null under S instead of a name.
				if (string.IsNullOrEmpty(value))
				{
					this.cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.S] = null;
				}
				else
				{
					// For example, " H1 " is trimmed to H1, prefixed to /H1 and then passed
					// through ResolveDisk before it is stored as a name.
					value = value.Trim();
					if (!value.StartsWith("/"))
					{
						value = "/" + value;
					}
					value = global::GARSALIX.Components.PDF4NET.NetStandard.DirectoryLoader.ResolveDisk(value, true);
					this.cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.S] = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosName(value);
				}
			}
		}

		public global::System.String ID
		{
			get
			{
				return this.
					cosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.ID, null);
			}
			set
			{
				// ID, Title, Language, AlternateDescription and ExpandedForm treat an empty string
				// like null and store null.
				this.cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.ID] = (string.IsNullOrEmpty(value) ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value));
			}
		}


		public GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementCollection References
		{
			get
			{
				return this.references;
			}
			set
			{
				this.references = value;
				// The Ref entry receives the collection's InsertQueue object, or null when the
				// collection is cleared.
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Ref] = (references == null ? null : references.InsertQueue);
			}
		}

		public GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementAttributeCollection Attributes
		{
			get
			{
				return this.attributes;
			}
			set
			{
				this.attributes = value;
				// The A entry receives the collection's CloneServer array, which the collection's
				// InsertItem, SetItem, RemoveItem and ClearItems overrides keep in step with its
				// items.
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.A] = (this.attributes == null ? null : this.attributes.CloneServer);
			}
		}

		public GARSALIX.Components.PDF4NET.LogicalStructure.PDFAttributeClassCollection ClassNames
		{
			get
			{
				return this.classNames;
			}
			set
			{
				this.classNames = value;
				// Stores the collection's AddAddin object under C, or null.
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.C] = (this.classNames == null ? null : this.classNames.AddAddin);
			}
		}

		public global::System.Int32 Revision
		{
			get
			{
				return this.CosDictionary.RegisterWindow(GARSALIX.Components.PDF4NET.Core.PDFNames.R, 0);
			}
			set
			{
				// Only negative values store null; 0 is written as a number, and an absent R reads
				// as 0.
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.R] = (value < 0 ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber(value));
			}
		}

		public global::System.String Title
		{
			get
			{
				return this.CosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.T, null);
			}
			set
			{
				this.cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.T] = (string.IsNullOrEmpty(value) ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value));
			}
		}

		public global::System.String Language
		{
			get
			{
				return this.CosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Lang, null);
			}
			set
			{
				this.cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Lang] = (string.IsNullOrEmpty(value) ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value));
			}
		}

		public global::System.String AlternateDescription
		{
			get
			{
				return this.cosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Alt, null);
			}
			set
			{
				this.cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Alt] = (string.IsNullOrEmpty(value) ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value));
			}
		}

		public global::System.String ExpandedForm
		{
			get
			{
				return this.CosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.E, null);
			}
			set
			{
				this.cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.E] = (string.IsNullOrEmpty(value) ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value));
			}
		}

		public global::System.String ActualText
		{
			get
			{
				return this.cosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.ActualText, null);
			}
			set
			{
				// ActualText, PhoneticAlphabet and Phoneme store null only for null, so an empty
				// string is written as an empty PDF string.
				this.CosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.ActualText] = (value == null ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value));
			}
		}


		public global::System.String PhoneticAlphabet
		{
			get
			{
				return this.cosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.PhoneticAlphabet, null);
			}
			set
			{
				this.cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.PhoneticAlphabet] = (value == null ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value));
			}
		}


		public global::System.String Phoneme
		{
			get
			{
				return this.cosDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Phoneme, null);
			}
			set
			{
				this.cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.Phoneme] = (value == null ? null : new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosString(value));
			}
		}


		public bool GenerateMarkedContentSequence
		{
			get
			{
				return this.generateMarkedContentSequence;
			}
			set
			{
				// This flag lives only in the field and is not written into the dictionary.
				this.generateMarkedContentSequence = value;
			}
		}

		public void AppendChild(global::GARSALIX.Components.PDF4NET.LogicalStructure.IPDFStructureElementContent child)
		{
			// The first child is stored as it is, so K holds that one child's content object.
			if (Children == null)
			{
				Children = child;
				return;
			}
			global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementContentCollection childCollection =
				this.children as global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementContentCollection;
			// On the second call the existing single child is wrapped in a new collection, which
			// is assigned through Children so that K and the parent links are rewritten; appending
			// A and then B gives a collection holding A and B in that order.
			if (childCollection == null)
			{
				childCollection = new GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementContentCollection();
				childCollection.Add(this.Children);
				this.Children = childCollection;
			}
			childCollection.Add(child);
		}

		private void LoadChildren(global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary cosDictionary, global::GARSALIX.Components.PDF4NET.PDFFixedDocument document)
		{
			global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray childrenArray =
				cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.K] as global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosArray;
			if (childrenArray != null)
			{
				// An array under K becomes a content collection built with this element as its
				// owner.
				this.children = new global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElementContentCollection(this, childrenArray, document);
				return;
			}
			// Any other K value, including none, is handed to IncreaseDirectory, whose null result
			// leaves the element without children.
			this.children = PDFStructureElement.IncreaseDirectory(this, cosDictionary[GARSALIX.Components.PDF4NET.Core.PDFNames.K], document);
		}

		internal static global::GARSALIX.Components.PDF4NET.LogicalStructure.IPDFStructureElementContent IncreaseDirectory(global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement parent, global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosObject cosObject, global::GARSALIX.Components.PDF4NET.PDFFixedDocument document)
		{
			global::GARSALIX.Components.PDF4NET.LogicalStructure.IPDFStructureElementContent result = null;
			// Numbers are checked first; anything that is neither a number nor a dictionary, null
			// included, returns null.
			global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber cosNumber = cosObject as global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosNumber;
			if (cosNumber != null)
			{
				result = new GARSALIX.Components.PDF4NET.LogicalStructure.PDFMarkedContentSequenceIdentifier(cosNumber);
			}
			else
			{
				global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary contentDictionary = cosObject as global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary;
				if (contentDictionary != null)
				{
					// The Type entry chooses the wrapper: /MCR and /OBJR give reference objects,
					// and any other or missing type is loaded as a nested structure element.
					global::System.String text = contentDictionary.GetKeyValueAsString(GARSALIX.Components.PDF4NET.Core.PDFNames.Type, "");
					if (text == "/MCR")
					{
						result = new GARSALIX.Components.PDF4NET.LogicalStructure.PDFMarkedContentReference(contentDictionary);
					}
					else
					{
						if (text == "/OBJR")
						{
							result = new GARSALIX.Components.PDF4NET.LogicalStructure.PDFObjectReference(contentDictionary);
						}
						else
						{
							// The nested element is built by the loading constructor, so its own
							// descendants load recursively, and Parent is then set, which writes P
							// into its dictionary.
							result = new GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement(contentDictionary, document);
							(result as global::GARSALIX.Components.PDF4NET.LogicalStructure.PDFStructureElement).Parent = parent;
						}
					}
				}
			}
			return result;
		}	
	}
}
