using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Collection of toolbox contexts.
    /// </summary>
    internal class ServerFactory : System.Collections.Generic.List<ToolboxContext>
    {
        /// <summary>
        /// Holds one ToolboxContext per leaf item that Collect finds.
        /// </summary>
        internal ServerFactory()
        {
        }
    }
}
