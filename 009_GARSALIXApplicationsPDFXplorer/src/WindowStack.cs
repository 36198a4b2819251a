/*
 * Adds nothing to NetworkInvoker; its internal constructor passes the MethodStack straight to the
 * base.
 */
namespace GARSALIX.Applications.PDFXplorer {
    public class WindowStack : NetworkInvoker {
        internal WindowStack(MethodStack wrapperSet)
            : base(wrapperSet) {
        }
    }
}
