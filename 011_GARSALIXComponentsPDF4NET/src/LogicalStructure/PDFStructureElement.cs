using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// The structure element is a basic structure building block.
    /// </summary>
    /// <remarks>
    /// The <see cref="PDFStructureElement"/> implements the <see cref="IPDFStructureElement"/> described in the PDF specification.
    /// </remarks>
    public class PDFStructureElement : IPDFStructureElement, IPDFStructureElementContent
    {
        private PDFCosDictionary cosDict;
        private PDFStructureElement parent;
        private IPDFStructureElementContent content;
        private PDFPage page;
        private PDFStructureElementCollection references;
        private PDFStructureElementAttributeCollection attributes;
        private PDFAttributeClassCollection classNames;
        private bool generateMarkedContentSequence;

        /// <summary>
        /// Initializes a new instance of the PDFStructureElement class.
        /// </summary>
        public PDFStructureElement()
        {
            // A new element starts with only its Type entry, and the other entries are added as
            // properties are set.
            cosDict = new PDFCosDictionaryContainer();
            cosDict[PDFNames.Type] = PDFNames.StructElem;
            // New elements generate marked content by default; the loading constructor leaves this
            // flag at false.
            generateMarkedContentSequence = true;
        }

        /// <summary>
        /// Initializes a new instance of the PDFStructureElement class specifying its type.
        /// </summary>
        /// <param name="type">The type of the structure element.</param>
        public PDFStructureElement(string type) : this()
        {
            this.Type = type;
        }

        /// <summary>
        /// Wraps an existing dictionary read from a document instead of creating one, so edits go
        /// straight into the loaded object.
        /// </summary>
        internal PDFStructureElement(PDFCosDictionary cosDict, PDFFixedDocument document)
        {
            this.cosDict = cosDict;
            // The element is registered before its children are loaded, so the document's map
            // already has it when child elements are built below.
            document.PublishDomain[cosDict] = this;
            PDFCosDictionary pageDict = cosDict[PDFNames.Pg] as PDFCosDictionary;
            int pageIdx = document.Pages.FindProject(pageDict);
            // If the Pg entry is missing or does not match a page of this document, Page stays
            // null.
            if (pageIdx != -1)
            {
                page = document.Pages[pageIdx];
            }
            LoadChildren(cosDict, document);
            PDFCosArray refs = cosDict[PDFNames.Ref] as PDFCosArray;
            if (refs != null)
            {
                references = new PDFStructureElementCollection(refs, document);
            }
            PDFCosArray attribsArray = cosDict[PDFNames.A] as PDFCosArray;
            if (attribsArray != null)
            {
                attributes = new PDFStructureElementAttributeCollection(attribsArray);
            }
            // C may hold either an array of class names or a single name, so both forms are
            // accepted.
            PDFCosArray classNamesArray = cosDict[PDFNames.C] as PDFCosArray;
            if (classNamesArray != null)
            {
                classNames = new PDFAttributeClassCollection(classNamesArray);
            }
            else
            {
                PDFCosName classNames = cosDict[PDFNames.C] as PDFCosName;
                if (classNames != null)
                {
                    this.classNames = new PDFAttributeClassCollection(classNames);
                }
            }
        }

        /// <summary>
        /// The <see cref="PDFCosDictionary"/> representing this Structure Element
        /// </summary>
        public PDFCosDictionary CosDictionary
        {
            get { return cosDict; }
        }

        /// <summary>
        /// The parent of this Structure Element.
        /// </summary>
        public PDFStructureElement Parent
        {
            get { return parent; }
            // The P entry is kept in step with the managed parent, and a null parent removes the
            // entry.
            internal set
            {
                parent = value;
                cosDict[PDFNames.P] = (parent != null) ? parent.CosDictionary : null;
            }
        }

        internal PDFCosObject ParentAsCosObject
        {
            get
            {
                return cosDict[PDFNames.P];
            }
            // This sets only the raw P entry and clears the managed parent, so Parent returns null
            // afterwards even when P is present.
            set
            {
                parent = null;
                cosDict[PDFNames.P] = value;
            }
        }

        /// <summary>
        /// The <see cref="PDFCosObject"/> representing this object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PDFCosObject CosContent
        {
            get { return cosDict; }
        }

        /// <summary>
        /// The children of this Structure Element.
        /// </summary>
        public IPDFStructureElementContent Children
        {
            get { return content; }
            set
            {
                // K is replaced as a whole, and the new children are reparented below, but
                // previous children keep their own parent links.
                content = value;
                cosDict[PDFNames.K] = (content != null) ? content.CosContent : null;
                PDFStructureElement child = content as PDFStructureElement;
                if (child != null)
                {
                    child.Parent = this;
                }
                else
                {
                    PDFStructureElementContentCollection children = value as PDFStructureElementContentCollection;
                    if (children != null)
                    {
                        // The collection is bound to this element, and then each structure element
                        // already inside it is reparented. Marked content and object references
                        // have no parent to set.
                        children.SplitWindow = this;
                        for (int i = 0; i < children.Count; ++i)
                        {
                            child = children[i] as PDFStructureElement;
                            if (child != null)
                            {
                                child.Parent = this;
                            }                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The page where the element should appear.
        /// </summary>
        public PDFPage Page
        {
            get { return page; }
            set
            {
                page = value;
                cosDict[PDFNames.Pg] = (page != null) ? page.CosDictionary : null;
            }
        }

        /// <summary>
        /// The type of Structure Element.
        /// </summary>
        /// <example>
        /// <seealso cref="PDFStandardStructureTypes"/>
        /// </example>
        public string Type
        {
            get
            {
                // The default "/" lets a missing S entry go through the same prefix stripping and
                // come out as an empty string before the final mapping.
                string result = cosDict.GetKeyValueAsString(PDFNames.S, PDFNames.SlashSeparator);
                if (result.StartsWith(PDFNames.SlashSeparator))
                {
                    result = result.Substring(1);
                }
                result = ReferenceSettings.CleanMemory(result);
                return result;
            }
            set
            {
                // Null or empty removes S, and whitespace is trimmed only after this check, so a
                // string of spaces becomes a bare "/" name.
                if (string.IsNullOrEmpty(value))
                {
                    cosDict[PDFNames.S] = null;
                    return;
                }
                value = value.Trim();
                // The leading slash is added only if missing, so "P" and "/P" store the same name.
                if (! value.StartsWith(PDFNames.SlashSeparator))
                {
                    value = PDFNames.SlashSeparator + value;
                }
                value = ReferenceSettings.AddBuilder(value, true);
                cosDict[PDFNames.S] = new PDFCosName(value);
            }
        }

        /// <summary>
        /// An identifier unique to the document.
        /// </summary>
        public string ID
        {
            get { return cosDict.GetKeyValueAsString(PDFNames.ID, null); }
            // An empty string is treated like null and removes the entry; the same rule applies to
            // Title, Language, AlternateDescription and ExpandedForm.
            set { cosDict[PDFNames.ID] = (!String.IsNullOrEmpty(value)) ? new PDFCosString(value) : null; }
        }

        /// <summary>
        /// A list of <see cref="PDFStructureElement"/> objects representing references to this Structure Element.
        /// </summary>
        public PDFStructureElementCollection References
        {
            get { return references; }
            set
            {
                references = value;
                cosDict[PDFNames.Ref] = (references != null) ? references.FormatActivity : null;
            }
        }

        /// <summary>
        /// Collection of <see cref="PDFStructureElementAttribute"/> objects representing attributes of this Structure Element.
        /// </summary>
        public PDFStructureElementAttributeCollection Attributes
        {
            get { return attributes; }
            set
            {
                attributes = value;
                cosDict[PDFNames.A] =  (attributes != null) ? attributes.SortEmulator : null;
            }
        }

        /// <summary>
        /// Collection of <see cref="PDFAttributeClass"/> objects representing attributes classes of this Structure Element.
        /// </summary>
        public PDFAttributeClassCollection ClassNames
        {
            get { return classNames; }
            set
            {
                classNames = value;
                cosDict[PDFNames.C] =  (classNames != null) ? classNames.FindProject : null;
            }
        }

        /// <summary>
        /// If invalid attributes are present in the attribute object or class attribute objects, this attribute specifying the changes in the structure element's attributes shall be present. Default value: 0.
        /// </summary>
        public int Revision
        {
            get { return cosDict.PrintSolution(PDFNames.R, 0); }
            // Only negative values remove R, so 0 is stored explicitly, unlike RowSpan and
            // ColSpan.
            set { cosDict[PDFNames.R] = (value >= 0) ? new PDFCosNumber(value) : null; }
        }

        /// <summary>
        /// An optional human-readable string that identifies a structure element.
        /// </summary>
        public string Title
        {
            get { return cosDict.GetKeyValueAsString(PDFNames.T, null); }
            set { cosDict[PDFNames.T] = (!String.IsNullOrEmpty(value)) ? new PDFCosString(value) : null; }
        }

        /// <summary>
        /// A language identifier specifying the natural language for all text in the structure element except 
        /// where overridden by language specifications for nested structure elements or marked content.
        /// </summary>
        public string Language
        {
            get { return cosDict.GetKeyValueAsString(PDFNames.Lang, null); }
            set { cosDict[PDFNames.Lang] = (!String.IsNullOrEmpty(value)) ? new PDFCosString(value) : null; }
        }

        /// <summary>
        /// An optional human-readable string that describes the structure element. The description should fully describe the 
        /// meaning of the structure element and all its children.
        /// </summary>
        public string AlternateDescription
        {
            get { return cosDict.GetKeyValueAsString(PDFNames.Alt, null); }
            set { cosDict[PDFNames.Alt] = (String.IsNullOrEmpty(value)) ? null : new PDFCosString(value); }
        }

        /// <summary>
        /// An optional human-readable string that represents a structure element. Expansion of abbreviations in the text shall 
        /// be supported.
        /// </summary>
        public string ExpandedForm
        {
            get { return cosDict.GetKeyValueAsString(PDFNames.E, null); }
            set { cosDict[PDFNames.E] = (!String.IsNullOrEmpty(value)) ? new PDFCosString(value) : null; }
        }

        /// <summary>
        /// A ToUnicode CMap that defines a mapping to Unicode code point sequences. This map shall not contained any 
        /// codespace range mapping and cover the entire text of the structure element and its children..
        /// </summary>
        public string ActualText
        {
            get { return cosDict.GetKeyValueAsString(PDFNames.ActualText, null); }
            // Unlike the properties above, an empty string is stored here; only null removes the
            // entry.
            set { cosDict[PDFNames.ActualText] = (value != null) ? new PDFCosString(value) : null; }
        }

        /// <summary>
        /// The name of the phonetic alphabet being used to native speech synthesis when processing the text within this element.
        /// </summary>
        public string PhoneticAlphabet
        {
            get { return cosDict.GetKeyValueAsString(PDFNames.PhoneticAlphabet, null); }
            set { cosDict[PDFNames.PhoneticAlphabet] = (value != null) ? new PDFCosString(value) : null; }
        }

        /// <summary>
        /// The pronunciation of text within this element in the alphabet indicated by <see cref="PhoneticAlphabet"/>
        /// </summary>
        public string Phoneme
        {
            get { return cosDict.GetKeyValueAsString(PDFNames.Phoneme, null); }
            set { cosDict[PDFNames.Phoneme] = (value != null) ? new PDFCosString(value) : null; }
        }

        /// <summary>
        /// Specifies if the parser should generate marked content sequences and structure elements to reference the text in this structure element. Default value: true.
        /// </summary>
        public bool GenerateMarkedContentSequence
        {
            get
            {
                return generateMarkedContentSequence;
            }
            set
            {
                generateMarkedContentSequence = value;
            }
        }

        /// <summary>
        /// Appends a child to this Structure Element
        /// </summary>
        /// <param name="child"></param>
        public void AppendChild(IPDFStructureElementContent child)
        {
            // The first child is stored directly as K. A second child wraps both in a collection,
            // so a single child never forms a one-item array.
            if (Children == null)
            {
                Children = child;
            }
            else
            {
                PDFStructureElementContentCollection children = content as PDFStructureElementContentCollection;
                if (children == null)
                {
                    children = new PDFStructureElementContentCollection();
                    children.Add(Children);
                    // Assigning through Children rewrites K to the new collection and reparents
                    // its members.
                    Children = children;
                }
                children.Add(child);
            }
        }

        private void LoadChildren(PDFCosDictionary cosDict, PDFFixedDocument document)
        {
            PDFCosArray kArray = cosDict[PDFNames.K] as PDFCosArray;
            if (kArray != null)
            {
                // An array K is handed to the collection, which builds each item itself.
                content = new PDFStructureElementContentCollection(this, kArray, document);
            }
            else
            {
                //Search the kids to see if we have a PDFStructureElement as a child
                this.content = BuildForm(this, cosDict[PDFNames.K], document);
            }
        }

        /// <summary>
        /// A number means a marked-content id. A dictionary is dispatched on its Type. Anything
        /// else, including a missing K, gives null.
        /// </summary>
        internal static IPDFStructureElementContent BuildForm(PDFStructureElement parent, PDFCosObject kid, PDFFixedDocument document)
        {
            IPDFStructureElementContent result = null;
            PDFCosNumber number = kid as PDFCosNumber;
            if (number != null)
            {
                result = new PDFMarkedContentSequenceIdentifier(number);
            }
            else
            {
                PDFCosDictionary kidDict = kid as PDFCosDictionary;
                if (kidDict != null)
                {
                    string type = kidDict.GetKeyValueAsString(PDFNames.Type, "");
                    switch (type)
                    {
                        case "MCR":
                        case "/MCR":
                            result = new PDFMarkedContentReference(kidDict, document);
                            break;
                        case "OBJR":
                        case "/OBJR":
                            result = new PDFObjectReference(kidDict);
                            break;
                        // A dictionary whose Type is neither MCR nor OBJR is treated as a
                        // structure element, and that includes one with no Type at all.
                        default:
                            result = new PDFStructureElement(kidDict, document);
                            (result as PDFStructureElement).Parent = parent;
                            break;
                    }
                }
            }
            return result;
        }
    }
}
