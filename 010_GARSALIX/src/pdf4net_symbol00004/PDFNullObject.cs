/*
 * Represents the PDF null value, whose text form is "null".
 */
using System.IO;

namespace pdf4net_symbol00004
{
    internal class PDFNullObject : global::pdf4net_symbol000061.pdf4net_symbol00001
    {
        public PDFNullObject()
        {
        }

        public override string ToString()
        {
            return "null";
        }

        /// <summary>
        /// The object number, security manager and offset are ignored, so the same "null" token is
        /// written each time.
        /// </summary>
        public override void pdf4net_symbol00001(int objectNumber, GARSALIX.Components.PDF4NET.Security.PDFSecurityManager securityManager, Stream stream, long offset)
        {
            this.pdf4net_symbol00004(stream, this.ToString());
        }
    }
}
