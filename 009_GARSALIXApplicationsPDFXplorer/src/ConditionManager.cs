using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Applications.PDFXplorer
{
    public abstract class ConditionManager
    {
        #region member variables

        protected PdfDictionary _drawingElements;
        #endregion

        #region constructor, destructor functions

        internal ConditionManager()
        {
            // The elements start out as an empty ReferenceManager, and DetachSolution returns that same
            // instance.
            _drawingElements = new ReferenceManager();
        }
        #endregion
        #region internal functions and properties

        internal PdfDictionary DetachSolution => _drawingElements;

        #endregion
    }
}
