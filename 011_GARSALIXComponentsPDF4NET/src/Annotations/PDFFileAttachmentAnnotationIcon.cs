using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Defines the icon for attach files.
    /// </summary>
    public class PDFFileAttachmentAnnotationIcon
    {
        /// <summary>
        /// Get the value of an icon which has a chart graphic.
        /// </summary>
        public const string Graph = "Graph";
        /// <summary>
        /// Get the value of an icon which has a paperclip graphic.
        /// </summary>
        public const string Paperclip = "Paperclip";
        /// <summary>
        /// Get the value of an icon which has a pushpin graphic.
        /// </summary>
        public const string PushPin = "PushPin";
        /// <summary>
        /// Get the value of an icon which has a tag graphic.
        /// </summary>
        public const string Tag = "Tag";

        #region Constructors
        /// <summary>
        /// Holds only name constants and cannot be created.
        /// </summary>
        private PDFFileAttachmentAnnotationIcon()
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// True only for the four stock icon names, case-sensitive; null and any other name return
        /// false, and the annotation then skips redrawing its appearance.
        /// </summary>
        internal static bool ShowPane(string icon)
        {
            switch (icon)
            {
                case PDFFileAttachmentAnnotationIcon.Graph:
                case PDFFileAttachmentAnnotationIcon.PushPin:
                case PDFFileAttachmentAnnotationIcon.Paperclip:
                case PDFFileAttachmentAnnotationIcon.Tag:
                    return true;
            }
            return false;
        } /* function ShowPane() */
        #endregion
    }
}
