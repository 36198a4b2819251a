namespace GARSALIX.Components.PDF4NET.Annotations
{
    /// <summary>
    /// Contains strings which determine the icon used for the sound annotation.
    /// </summary>
    public class PDFSoundAnnotationName
    {
        /// <summary>
        /// Speaker icon.
        /// </summary>
        public const string Speaker = "Speaker";

        /// <summary>
        /// Microphone icon.
        /// </summary>
        public const string Microphone = "Microphone";

        /// <summary>
        /// Matches names exactly and case sensitively: Speaker or Microphone gives true, anything
        /// else, including null, gives false.
        /// </summary>
        internal static bool GenerateContext(string name)
        {
            if (!(name == "Speaker"))
            {
                return name == "Microphone";
            }
            return true;
        }
    }
}
