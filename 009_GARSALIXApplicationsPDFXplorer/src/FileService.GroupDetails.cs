namespace GARSALIX.Applications.PDFXplorer
{
    public partial class FileService
    {
        /// <summary>
        /// Details of a group item (kind lastHandler, BatchBuildToolbar's fourth case): the value
        /// returned is the box of its corner points, found as the other builders find theirs. No
        /// row labels for a group stand in any file, so the details tree stays empty.
        /// </summary>
        private IconCollection EnableWindow(AddinFactory keywordsID)
        {
            return SelectResource(keywordsID.DeleteEditor);
        }
    }
}
