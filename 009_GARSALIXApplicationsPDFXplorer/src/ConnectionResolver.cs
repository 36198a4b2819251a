/*
 * A plain list of ConfigConverter entries. The constructor does not use its argument, and
 * MethodEditor passes null.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    internal sealed class ConnectionResolver : List<ConfigConverter>
    {
        internal ConnectionResolver(DockingPaneInfo helpergenerator)
        {

        }
    }
}
