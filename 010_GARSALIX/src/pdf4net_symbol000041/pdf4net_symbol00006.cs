/*
 * Wraps a single boolean as an object that writes itself to a stream as the PDF keyword true or
 * false.
 */
using GARSALIX.Components.PDF4NET.Security;
using System.IO;

namespace pdf4net_symbol000041
{
    internal class pdf4net_symbol00006 : global::pdf4net_symbol000061.pdf4net_symbol00001
    {
        private bool booleanValue;


        /// <summary>
        /// The parameterless constructor leaves the value at its default of false.
        /// </summary>
        public pdf4net_symbol00006()
        {
        }

        public pdf4net_symbol00006(bool _value)
        {
            booleanValue = _value;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool pdf4net_symbol00002()
        {
            return booleanValue;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void pdf4net_symbol00002(bool value)
        {
            booleanValue = value;
        }

       
        public override string ToString()
        {
            // Returns the lowercase keywords that PDF uses for boolean objects.
            if (booleanValue == false)
            {
                return "false";
            }
            else
            {
                return "true";
            }
        }

        /// <summary>
        /// Writes only the keyword text through pdf4net_symbol00004; the object number, security
        /// manager and position are not used, so the output is the same for any of them.
        /// </summary>
        public override void pdf4net_symbol00001(int objectNumber, PDFSecurityManager securityManager, Stream stream, long position)
        {
            pdf4net_symbol00004(stream, ToString());
        }
    }
}
