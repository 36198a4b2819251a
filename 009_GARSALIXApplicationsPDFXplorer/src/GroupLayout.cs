/*
 * Public parameterless void delegate that is hidden from IntelliSense by EditorBrowsable Never.
 */
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public delegate void GroupLayout();
}
