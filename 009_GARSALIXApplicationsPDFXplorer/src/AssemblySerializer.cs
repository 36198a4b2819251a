namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Base class of the subtables.
    /// </summary>
    internal abstract class AssemblySerializer : ViewFactory
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public AssemblySerializer()
        {
        }

        /// <summary>
        /// Asserts whether the glyph is covered.
        /// </summary>
        /// <param name="glyph">Glyph id.</param>
        /// <returns>true if covered.</returns>
        internal abstract bool AttachMenuItem(int glyph);
    }
}
