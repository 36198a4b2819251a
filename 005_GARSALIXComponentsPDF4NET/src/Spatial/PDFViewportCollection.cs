/*
 * Keeps a list of PDFViewport objects in step with an array that holds their dictionaries. The
 * overridden insert, set, remove and clear methods change both sides together, and the internal
 * constructor fills the list from the array's dictionary elements. CloneServer returns that same
 * array object.
 */
namespace GARSALIX.Components.PDF4NET.Spatial {
    using System.Collections.ObjectModel;
    using GARSALIX.Components.PDF4NET.Core.Cos;
    
    /// <summary>
    /// Represents a viewport collection.
    /// </summary>
    public class PDFViewportCollection : Collection<PDFViewport> {
        /// <summary>
        /// Holds the associated array.
        /// </summary>
        PDFCosArray currentContainer;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Spatial.PDFViewportCollection" />.
        /// </summary>
        public PDFViewportCollection() {
            this.currentContainer = new PDFCosArray();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Spatial.PDFViewportCollection" />.
        /// </summary>
        /// <param name="baseViewportCollection">The associated array.</param>
        internal PDFViewportCollection(PDFCosArray baseViewportCollection) {
            this.currentContainer = baseViewportCollection;
            // Non-dictionary elements are skipped, so a list index can differ from the matching
            // array position. base.InsertItem is used because these dictionaries are already in
            // the array.
            for (int i = 0; i < baseViewportCollection.Length; i++) {
                PDFCosDictionary pDFCosDictionary = baseViewportCollection[i] as PDFCosDictionary;
                if (pDFCosDictionary != null) {
                    PDFViewport pDFViewport = new PDFViewport(pDFCosDictionary);
                    base.InsertItem(this.Count, pDFViewport);
                }
            }
        }
        
        internal PDFCosArray CloneServer {
            get {
                return this.currentContainer;
            }
        }
        
        protected override void InsertItem(int index, PDFViewport newViewport) {
            base.InsertItem(index, newViewport);
            // The dictionary is inserted at the list index only when it is not already present,
            // which avoids duplicate entries. For example, with array [d0, 5, d1] and list [v0,
            // v1], inserting at 1 places the new dictionary before the number 5.
            if (this.currentContainer.IndexOf(newViewport.OpenIcon) == -1) {
                this.currentContainer.Insert(index, newViewport.OpenIcon);
            }
        }
        
        protected override void SetItem(int index, PDFViewport viewport) {
            // The old viewport's dictionary is replaced in the array at the same position.
            PDFViewport oldViewport = this[index];
            // The old dictionary's array position is found before the list changes. If it is not
            // in the array, only the list is updated.
            int arrayIndex = this.currentContainer.IndexOf(oldViewport.OpenIcon);
            base.SetItem(index, viewport);
            if (arrayIndex != -1) {
                this.currentContainer.Remove(oldViewport.OpenIcon);
                // Removing and then inserting at the saved position keeps the new dictionary where
                // the old one was.
                this.currentContainer.Insert(arrayIndex, viewport.OpenIcon);
            }
        }
        
        protected override void RemoveItem(int index) {
            PDFViewport removedViewport = this[index];
            base.RemoveItem(index);
            // The dictionary is removed by identity, not by list index, because positions in the
            // array may differ from positions in the list.
            this.currentContainer.Remove(removedViewport.OpenIcon);
        }
        
        protected override void ClearItems() {
            base.ClearItems();
            // This empties the whole array, including elements that never had a viewport in the
            // list.
            this.currentContainer.Clear();
        }
    }
}
