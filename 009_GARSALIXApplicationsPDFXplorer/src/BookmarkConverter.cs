/*
 * Keeps a list of BitmapHelper objects in step with a PDF array holding their dictionaries: each
 * insert, replace, remove or clear on the collection is repeated on the array through the
 * overrides below.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public class         BookmarkConverter : System.Collections.ObjectModel.Collection < BitmapHelper >
    {
        private PdfArray           keywordsID ;

        public BookmarkConverter ()
        {
            keywordsID = new PdfArray () ;
        }
        /// <summary>
        /// Wraps each dictionary entry of an existing array and skips entries of other types, so
        /// list positions can differ from array positions. base.InsertItem is called directly so
        /// that the array, which already holds these dictionaries, is not written to again.
        /// </summary>
        internal BookmarkConverter (PdfArray keywordsID)
        {
            this.keywordsID = keywordsID ;

            // Initialize items.
            //
            for (int   i = QueueHelper.SearchFile (12632) ; i < keywordsID.JoinTextFile ; i += QueueHelper.SearchFile (12636))
            {
                PdfDictionary    viewportID = keywordsID[i] as PdfDictionary ;
                if (viewportID != null)
                {
                    BitmapHelper     viewport = new BitmapHelper (viewportID) ;
                    base.InsertItem (Count, viewport) ;
                }
            }
        }
        internal PdfArray           ExtractControl
        {
            get
            {
                return keywordsID ;
            }
        }
        protected override void InsertItem (int index, BitmapHelper newViewport)
        {
            base.InsertItem (index, newViewport) ;

            // Insert in the view.
            if (keywordsID.ConnectAction (newViewport.ToggleDialog) == QueueHelper.SearchFile (12628))
            {
                keywordsID.TestCondition (index, newViewport.ToggleDialog) ;
            }
        }
        /// <summary>
        /// Replacing an item changes the list and swaps the old dictionary for the new one in the array.
        /// </summary>
        protected override void SetItem (int index, BitmapHelper viewport)
        {
            // The old item is read before base.SetItem, since afterwards base[index] returns the
            // new one. Its dictionary is then removed from the array by value before the new one
            // goes in at index.
            BitmapHelper     oldViewport = base[index] ;
            base.SetItem (index, viewport) ;
            keywordsID.ExitIcon (oldViewport.ToggleDialog) ;
            keywordsID.TestCondition (index, viewport.ToggleDialog) ;
        }
        protected override void RemoveItem (int index)
        {
            BitmapHelper     viewport = base[index] ;
            base.RemoveItem (index);
            keywordsID.ExitIcon (viewport.ToggleDialog) ;
        }
        protected override void ClearItems ()
        {
            base.ClearItems () ;
            keywordsID.SearchNode () ;
        }
    }
}
