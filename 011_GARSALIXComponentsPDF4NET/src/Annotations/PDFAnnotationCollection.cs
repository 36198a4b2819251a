using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// This class represents a collection of the <see cref="PDFAnnotation"/> objects.
    /// </summary>
    public class PDFAnnotationCollection : System.Collections.ObjectModel.Collection<PDFAnnotation>
    {
        #region Protected properties
        /// <summary>
        /// The page that owns the annotation collection.
        /// </summary>
        private PDFPage m_page;
        #endregion

        #region Constructors
        ///<summary>
        /// Initializes a new instance of the class with given owner page.
        ///</summary>
        internal PDFAnnotationCollection(PDFPage page)
        {
            m_page = page;
        }
        #endregion

        #region Overriden members
        ///<summary>
        /// Inserts an annotation object into the collection at the specified index.
        ///</summary>
        protected override void InsertItem(int index, PDFAnnotation newItem)
        {
            // Adding an annotation that is already in the collection does nothing, so neither the
            // list nor /Annots gets a duplicate.
            if (IndexOf(newItem) == -1) // do not duplicate item
            {
                PDFCosArray pdfAnnots = m_page.CosPageDictionary.GetValue(PDFNames.Annots) as PDFCosArray;

                // The page gets its /Annots array lazily, on the first insert.
                if (pdfAnnots == null)
                {
                    pdfAnnots = new PDFCosArray();
                    m_page.CosPageDictionary.SetValue(PDFNames.Annots, pdfAnnots);
                }

                base.InsertItem(index, newItem);
                newItem.Page = m_page;
            
                // If /Annots already holds this dictionary, it is left where it is, and the
                // /Annots positions may then differ from the collection indexes.
                if (pdfAnnots.IndexOf(newItem.AnnotationDictionary) == -1)
                {
                    pdfAnnots.Insert(index, newItem.AnnotationDictionary);
                    newItem.AnnotationDictionary[PDFNames.P] = m_page.CosPageDictionary;
                }
            
            }
        }

        ///<summary>
        /// Sets the element at a given index with given annotation object.
        ///</summary>
        protected override void SetItem(int index, PDFAnnotation newItem)
        {
            // The annotation being replaced is detached from the page before the new one takes its
            // slot.
            this.Items[index].Page = null;
            base.SetItem(index, newItem);
            newItem.Page = m_page;

            PDFCosArray pdfAnnots = m_page.CosPageDictionary.GetValue(PDFNames.Annots) as PDFCosArray;
            if (pdfAnnots == null)
            {
                pdfAnnots = new PDFCosArray();
                m_page.CosPageDictionary.SetValue(PDFNames.Annots, pdfAnnots);
            }
            
            // This assumes /Annots has an entry at the same index as the collection, which holds
            // while both stay in step.
            pdfAnnots[index] = newItem.AnnotationDictionary;
            newItem.AnnotationDictionary[PDFNames.P] = m_page.CosPageDictionary;
        }

        ///<summary>
        /// Removes the element at a given index with given annotation object.
        ///</summary>
        protected override void RemoveItem(int index)
        {
            // The annotation is detached before removal, while it can still be reached by index.
            this[index].Page = null;
            base.RemoveItem(index);
            (m_page.CosPageDictionary.GetValue(PDFNames.Annots) as PDFCosArray).RemoveAt(index);
        }

        ///<summary>
        /// Clears out annotation collection.
        ///</summary>
        protected override void ClearItems()
        {
            // Each annotation's /P back-reference to the page is cleared before the list is
            // emptied and /Annots is dropped.
            for (int i = this.Count - 1; i >= 0; i--)
                this[i].AnnotationDictionary[PDFNames.P] = null;
            m_page.CosPageDictionary.SetValue(PDFNames.Annots, null);
            base.ClearItems();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Moves given annotation for the given step.
        /// </summary>
        /// <returns><c>True</c>, if operation is successfull.</returns>
        public bool MoveAnnotation(PDFAnnotation annotation, int step)
        {
            int index = IndexOf(annotation);
            // Moves that would go past either end are refused, not clamped. With 5 items, moving
            // index 3 by +2 returns false.
            if (index == -1 || step == 0 || (index + step < 0 && step < 0) || (index + step >= Count && step > 0))
                return false;

            // The base methods are called directly so the overrides do not touch /Annots, which is
            // then reordered by hand in the same way.
            base.RemoveItem(index);
            base.InsertItem(index + step, annotation);

            PDFCosArray cosArray = m_page.CosPageDictionary.GetValue(PDFNames.Annots) as PDFCosArray;
            PDFCosObject cosObject = cosArray[index];
            cosArray.RemoveAt(index);
            cosArray.Insert(index + step, cosObject);

            return true;
        }
        #endregion
    }
}
