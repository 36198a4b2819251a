using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// This class maps IDs to 
    /// <see cref="PDFStructureElement">structure elements</see>. 
    /// </summary>
    public class PDFIdMap
    {
        /// <summary>
        /// This cache is filled only by the setter; elements that exist only in a tree loaded from
        /// a document are looked up in the tree through the document.
        /// </summary>
        private Dictionary<string, PDFStructureElement> structureElements;
        private PDFNumberTree idTree = null;
        private PDFFixedDocument document = null;

		/// <summary>
		/// Creates a new id to SE map.
		/// </summary>
		public PDFIdMap() : base()
        {		
            idTree = new PDFNumberTree();

            structureElements = new Dictionary<string, PDFStructureElement>();            
		}

        internal PDFIdMap(PDFCosDictionary treeDictionary, PDFFixedDocument document)
            : base()
        {
            // The tree wraps the given dictionary, so changes made through the indexer are written
            // into the document's structure.
            idTree = new PDFNumberTree(treeDictionary);
            this.document = document;

            structureElements = new Dictionary<string, PDFStructureElement>();
        }

        internal PDFCosObject CosObject
        {
            get
            {
                return idTree.CosObject;
            }
        }


        /// <summary>
        /// Gets or sets a value that maps the given ID to 
        /// a <see cref="PDFStructureElement">structure element</see>.
        /// </summary>
        public PDFStructureElement this[string identifier]
        {
            get
            {
                if (identifier == null)
                    throw new ArgumentNullException("identifier");

                PDFStructureElement structureElement = null;
                // An identifier that was never set, or was set to null, returns null rather than
                // throwing.
                if (structureElements.ContainsKey(identifier))
                    structureElement = structureElements[identifier];
                else if (document != null)
                {
                    // An id found only in the loaded tree gets the element loaded for its dictionary.
                    PDFCosDictionary elementDictionary = idTree.GetValue(identifier) as PDFCosDictionary;
                    if (elementDictionary != null && !document.PublishDomain.TryGetValue(elementDictionary, out structureElement))
                        structureElement = new PDFStructureElement(elementDictionary, document);
                }
                
                return structureElement;
            }
            set
            {
                if (identifier == null)
                    throw new ArgumentNullException("identifier");
                
                // Setting null removes the mapping from both the cache and the tree, so the two
                // stay in step.
                if (value != null)
                {
                    structureElements[identifier] = value;//create new mapping or modify existed

                    // The cache and the tree must both be updated; the tree is what gets written
                    // to the file.
                    idTree.SetValue(identifier, value.CosDictionary);
                }
                else//remove
                {
                    bool removed = structureElements.Remove(identifier);

                    idTree.RemoveKey(identifier);                    
                }
            }
        }
    }
}
