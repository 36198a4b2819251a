/*
 * Wraps a DriveLayout as an image record, copying its size into urlLength and firstPropStore, a
 * value from its resolved BitmapInvoker into linePosition and its BatchBuildToolbar flag into
 * lastHandler. Writing to a stream is handed to the layout's GenerateRegistry.
 */
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents 32-bit quantel in format.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class MemoryDesigner : ActivatorFactory
    {
        private bool windowAvailable;
        private DriveLayout firstCategory;

        private bool lastHandler;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public MemoryDesigner(DriveLayout keywordsID, bool windowAvailable)
        {
            this.windowAvailable = windowAvailable;
            firstCategory = keywordsID;

            // When DeleteEditor is a ToolboxResolver, its ToggleMenu is used instead; a null
            // result makes linePosition fall back to 4.
            BitmapInvoker BitmapHelper = keywordsID.DeleteEditor is ToolboxResolver
                ? (keywordsID.DeleteEditor as ToolboxResolver).ToggleMenu : keywordsID.DeleteEditor;

            urlLength = keywordsID.IncreaseForm;
            firstPropStore = keywordsID.SaveComponent;
            linePosition = BitmapHelper != null ? BitmapHelper.FormatTextFile : 4;
            // Setting the flag adds one to linePosition, so 4 becomes 5.
            if (windowAvailable == true)
            {
                linePosition += 1;
            }
            // The origin is fixed at 0,0.
            managerCache = new ReferenceInfo(0, 0, urlLength, firstPropStore);
            lastHandler = keywordsID.BatchBuildToolbar;
        }

        #region Public properties

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool FindDialog
        {
            get { return windowAvailable; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public DriveLayout CheckDeployment
        {
            get { return firstCategory; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ChangeResource
        {
            get { return lastHandler; }
        }

        #endregion

        internal override void DisconnectBitmap(System.IO.Stream keywordsID)
        {
            firstCategory.GenerateRegistry.WriteTo(keywordsID);
        }

        #region Public methods

        [EditorBrowsable(EditorBrowsableState.Never)]
        public MemoryDesigner TestCondition()
        {
            // The copy is a new DriveLayout built from the current one and wrapped with the same
            // flag, so the constructor recomputes every field.
            DriveLayout bitmap = new DriveLayout(firstCategory);
            return new MemoryDesigner(bitmap, windowAvailable);
        }

        #endregion
    }
}
