using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// A typed list with no extra behaviour.
    /// </summary>
    internal class Package : List<VectorSet>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Package"/> class.
        /// </summary>
        internal Package() : base() { }
    }
}
