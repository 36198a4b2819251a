namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base with no-op hooks; subclasses override only the ones they need.
    /// </summary>
    public abstract class DriveTree
    {
        /// <summary>
        /// Initializes an instance of the <see cref="DriveTree"/> class.
        /// </summary>
        protected DriveTree()
        {
        }

        internal virtual void PublishPciture(IconInfo nextValues, bool keywordsToken)
        {
        }

        internal virtual void UnregisterPage(IconInfo nextValues)
        {
        }
    }
}
