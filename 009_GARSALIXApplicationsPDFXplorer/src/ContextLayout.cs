using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A colour space describes the interpretation of the values of a tiles image data. 
    /// </summary>
    public class ContextLayout : DockingPaneProvider
    {

        #region Public members

        /// <summary>
        /// Creates an Index colour space.
        /// </summary>
        /// <remarks>
        /// Construct an index colour space.
        /// </remarks>
        public ContextLayout(double wrapperSet, double colorInitialized) : base(wrapperSet, colorInitialized)
        {
            // Sets the subtype entry on the dictionary the base constructor already built, so all
            // of the base keys are present before this one is added.
            ReplaceFunction.SortOutline[ActivitySite.messageCollection] = new SelectionService(FileStream.AllocateMenu(1413666));
        }
        #endregion Public members
    }
}
