using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Applications.PDFXplorer
{
    public abstract class ConditionManager
    {
        #region member variables

        protected MethodStack _drawingElements;
        #endregion

        #region constructor, destructor functions

        internal ConditionManager()
        {
            // The elements start out as an empty StoreInfo, and DetachSolution returns that same
            // instance.
            _drawingElements = new StoreInfo();
        }
        #endregion
        #region internal functions and properties

        internal MethodStack DetachSolution => _drawingElements;

        #endregion
    }
}
