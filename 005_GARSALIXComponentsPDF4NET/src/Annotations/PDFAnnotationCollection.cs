using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// This class represents the collection of the PDF annotations of a <see cref="PDFPage"/>.
    /// </summary>
    public class PDFAnnotationCollection : Collection<PDFAnnotation>
    {
        #region Attributes

        private PDFPage activeManager;
        #endregion Attributes

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFAnnotationCollection"/> class.
        /// </summary>
        /// <param name="activeManager"> The  <see cref="PDFPage"/> where the annotations are added.</param>
        internal PDFAnnotationCollection(PDFPage activeManager)
        {
            this.activeManager = activeManager;
        }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Inserts a <see cref="PDFAnnotation"/> to the annotation collection when the <see cref="Collection&lt;T&gt;.Insert"/>
        /// or <see cref="Collection&lt;T&gt;.Add"/> is called in client's code.
        /// Adds the <see cref="PDFCosObject"/> representing new <see cref="PDFAnnotation"/> element to the array of annotation 
        /// objects attached at the relevant <see cref="PDFPage"/> object. If that property doesn't exists creates the array, 
        /// sets the reference to <see cref="PDFPage"/> in the new <see cref="PDFAnnotation"/> element and adds it in 
        /// the annotation collection.
        /// </summary>
        /// <param name="index">The index where the annotation object should be inserted.</param>
        /// <param name="newItem">An annotation object which represents the new item.</param>
        protected override void InsertItem(int index, PDFAnnotation newItem)
        {
            // Adding an annotation that is already in the collection does nothing, so the list and
            // the page's annotation array never hold the same annotation twice.
            if (IndexOf(newItem) == -1)
            {
                // The page may have no annotation array yet; it is created on first use so that
                // the insert below has somewhere to write.
                PDFCosArray annotationArray = this.activeManager.ContentStreamContainer[PDFNames.Annots] as PDFCosArray;
                if (annotationArray == null)
                {
                    annotationArray = new PDFCosArray();
                    this.activeManager.ContentStreamContainer[PDFNames.Annots] = annotationArray;
                }
                base.InsertItem(index, newItem);
                newItem.Page = this.activeManager;
                // The stored array is checked separately, because an annotation loaded from the
                // file can already be listed there; its position then stays unchanged.
                if (annotationArray.IndexOf(newItem.FindFunction) == -1)
                {
                    // The array is assumed to be parallel to this collection, so the same index is
                    // used in both.
                    annotationArray.Insert(index, newItem.FindFunction);
                    // The annotation's back-reference to its page is written only when it is newly
                    // placed in the array.
                    newItem.FindFunction[PDFNames.P] = this.activeManager.ContentStreamContainer;
                }
            }
        }

        /// <summary>
        /// Sets the specified item at the given index into the collection.
        /// </summary>
        /// <param name="index">Index in the collection where to set the item.</param>
        /// <param name="newItem">Item which has to be set in the collection.</param>
        protected override void SetItem(int index, PDFAnnotation newItem)
        {
            // The annotation being replaced is detached from the page before the slot is
            // overwritten.
            this[index].Page = null;
            base.SetItem(index, newItem);
            newItem.Page = this.activeManager;
            PDFCosArray annotationArray = this.activeManager.ContentStreamContainer[PDFNames.Annots] as PDFCosArray;
            if (annotationArray == null)
            {
                annotationArray = new PDFCosArray();
                this.activeManager.ContentStreamContainer[PDFNames.Annots] = annotationArray;
            }
            // The array entry at the same index is overwritten, which relies on the array being as
            // long as the collection.
            annotationArray[index] = newItem.FindFunction;
            newItem.FindFunction[PDFNames.P] = this.activeManager.ContentStreamContainer;
        }

        /// <summary>
        /// Removes item at the given index from the collection.
        /// </summary>
        /// <param name="index">Index of item to be removed from the collection.</param>
        protected override void RemoveItem(int index)
        {
            // The annotation is detached before removal; the matching array entry is then removed
            // at the same index, so both lists stay aligned.
            this[index].Page = null;
            base.RemoveItem(index);
            (this.activeManager.ContentStreamContainer[PDFNames.Annots] as PDFCosArray).RemoveAt(index);
        }
        
        /// <summary>
        /// Removes all items from the collection.
        /// </summary>
        protected override void ClearItems()
        {
            // Each annotation's page reference is cleared before the page's array is dropped, so
            // no annotation still points at this page.
            for (int i = this.Count - 1 ; i >= 0 ; i--)
            {
                this[i].FindFunction[PDFNames.P] = null;
            }
            // The array entry is removed from the page entirely rather than left empty.
            this.activeManager.ContentStreamContainer[PDFNames.Annots] = null;
            base.ClearItems();
        }

        /// <summary>
        /// Moves the annotation by specified steps in the collection. The Positions are relevant to the drawing order.
        /// </summary>
        /// <param name="annotation">The Annotation object which has to move.</param>
        /// <param name="step">Steps with which the specified annotation has to move.If it negetive 
        /// then it will move toward the beginning else towards the end. Zero value will return false.</param>
        /// <returns>Returns true if the annotation has been moved successfully else false.</returns>
        public bool MoveAnnotation(PDFAnnotation annotation , int step)
        {
            // The target index must land inside the list. With 5 items, an item at 1 can move by
            // -1 through +3; a step of -2 or +4 returns false, and so does a step of 0.
            int index = this.IndexOf(annotation);
            if (index == -1 || ((step == 0 || ((index + step) < 0 && step < 0)) || ((index + step) >= this.Count && step > 0)))
            {
                return false;
            }
            // The base methods are called directly because the overrides would detach the page,
            // check for duplicates and edit the array a second time.
            base.RemoveItem(index);
            base.InsertItem(index + step, annotation);
            PDFCosArray annotationArray = this.activeManager.ContentStreamContainer[PDFNames.Annots] as PDFCosArray;
            // The stored entry is moved by hand to the same new position, keeping the drawing
            // order of the array equal to the collection order.
            PDFCosObject findFunction = annotationArray[index];
            annotationArray.RemoveAt(index);
            annotationArray.Insert(index + step, findFunction);
            return true;
        }
        #endregion Methods
    }
}
