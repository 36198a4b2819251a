/*
 * An exception type derived from ApplicationException that offers message-only and
 * message-with-inner-exception constructors.
 */
using System;
using System.Windows.Forms;

namespace evmelix_symbol071 {
    // Generic exception:
    class evmelix_symbol09 : ApplicationException {
        public evmelix_symbol09(string message)
            : base(message) {
        }

        public evmelix_symbol09(string message, Exception innerException)
            : base(message, innerException) {
        }
    }

}
