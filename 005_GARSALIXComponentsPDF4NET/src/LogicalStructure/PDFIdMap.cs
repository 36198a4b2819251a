using System;
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Defines an <see cref="PDFIdMap">PDF id map</see> object.
    /// Id maps are used to map element ids to actual element objects.
    /// </summary>
    public class PDFIdMap
    {
        /// <summary>
        /// In-memory lookup of elements by id; both constructors create it.
        /// </summary>
        private Dictionary<string, PDFStructureElement>? activeManager;
        /// <summary>
        /// Holds the stored form of the id map, kept in step with the in-memory lookup by the
        /// indexer.
        /// </summary>
        private StoreResolver parentSyncObject;
        /// <summary>
        /// The loaded document whose elements answer ids found only in the stored tree; null for a new map.
        /// </summary>
        private PDFFixedDocument document;

        public PDFIdMap()
        {
            parentSyncObject = new StoreResolver();
            activeManager = new Dictionary<string, PDFStructureElement>();
        }

        internal PDFIdMap(PDFCosDictionary activeManager, PDFFixedDocument document)
        {
            this.parentSyncObject = new StoreResolver(activeManager);
            this.activeManager = new Dictionary<string, PDFStructureElement>();
            this.document = document;
        }

        internal PDFCosObject AddAddin
        {
            get
            {
                return parentSyncObject.CloneServer;
            }
        }

        /// <summary>
        /// Gets or sets the structure element with the specified identifier.
        /// </summary>
        public PDFStructureElement? this[string identifier]
        {
            get
            {
                if (identifier == null)
                {
                    throw new ArgumentNullException("identifier cannot be null.");
                }

                PDFStructureElement? value = null;

                // An unknown id returns null instead of throwing.
                if (activeManager!.ContainsKey(identifier))
                {
                    value = activeManager[identifier];
                }
                else if (document != null)
                {
                    // An id found only in the stored tree gets the element loaded for its dictionary.
                    PDFCosDictionary elementDictionary = parentSyncObject.OpenIcon(identifier) as PDFCosDictionary;
                    if (elementDictionary != null && !document.UpdateTemplate.TryGetValue(elementDictionary, out value))
                    {
                        value = new PDFStructureElement(elementDictionary, document);
                    }
                }

                return value;
            }
            set
            {
                if (identifier == null)
                {
                    throw new ArgumentNullException("identifier cannot be null.");
                }

                // Setting a value writes both the lookup and the stored entry; setting null
                // removes the id from both.
                if (value != null)
                {
                    activeManager![identifier] = value;
                    parentSyncObject.AddAddin(identifier, value.CosDictionary);
                }
                else
                {
                    // Removing an id that is absent is not an error.
                    bool _ = activeManager!.Remove(identifier);
                    parentSyncObject.ResolvePartition(identifier);
                }
            }
        }
    }
}
