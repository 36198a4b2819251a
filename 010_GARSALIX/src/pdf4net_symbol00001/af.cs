/*
 * Wraps a double and writes it into a PDF stream as a plain number, using the same text for
 * ToString and for output.
 */
#region Using Directives
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics.Paths;
using GARSALIX.Components.PDF4NET.Graphics.Shadings;
using GARSALIX.Components.PDF4NET.Graphics.Patterns;
using GARSALIX.Components.PDF4NET.Graphics.XObjects;
using GARSALIX.Components.PDF4NET.Graphics.ColorSpaces;
using GARSALIX.Components.PDF4NET.Graphics.RenderingIntents;
using GARSALIX.Components.PDF4NET.Graphics.Text.FontsGlyphs;
using GARSALIX.Components.PDF4NET.Graphics.SupplementalInformation;
#endregion

namespace pdf4net_symbol00001
{
    #region af
    /// <summary>
    /// A numeric PDF object.
    /// </summary>
    internal class af : pdf4net_symbol000061.pdf4net_symbol00001
    {
        //-----------------------------private members-----------------------------
        private double numberValue = 0.0;

        //----------------------------public methods-------------------------------
        public af()
        { }

        /// <summary>
        /// Sets the number directly; the parameterless constructor keeps the field at 0.0, which is
        /// written as "0".
        /// </summary>
        public af(double _value)
        {
            numberValue = _value;
        }

        //----------------------------public properties----------------------------
        public double Value
        {
            get { return numberValue; }
            set { numberValue = value; }
        }

        //------------------------------------------------------------------------
        public override string ToString()
        {
            // The format keeps at most six fractional digits, rounds the rest and drops trailing
            // zeros, and the invariant culture forces a dot separator whatever the thread culture
            // is; for example 2.50 gives "2.5", 3.0 gives "3" and 0.1234567 gives "0.123457".
            return numberValue.ToString("0.######", System.Globalization.CultureInfo.InvariantCulture);
        }//ToString

        //-------------------------------------------------------
        public override void WriteSelf(int saveSessionID, GARSALIX.Components.PDF4NET.Security.PDFSecurityManager security, System.IO.Stream pdfStream, long streamPos)
        {
            // Session ID, security manager and stream position are ignored, so a number is written
            // the same way in every save and is never encrypted here.
            WriteData(pdfStream, ToString());
        }//WriteSelf

        //------------------------------------------------------------------------
    }//af

    #endregion af
}//namespace pdf4net_symbol00001
