/*
 * Holds a string and writes it into a PDF stream exactly as stored, so the same text serves for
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

namespace pdf4net_symbol000051
{
    #region pdf4net_symbol00008
    /// <summary>
    /// A PDF object written as raw text.
    /// </summary>
    internal class pdf4net_symbol00008 : pdf4net_symbol000061.pdf4net_symbol00001
    {
        //-----------------------------private members-----------------------------
        private string textValue;

        //----------------------------public methods-------------------------------
        public pdf4net_symbol00008()
        { }

        public pdf4net_symbol00008(string _value)
        {
            textValue = _value;
        }

        //----------------------------public properties----------------------------
        public string Value
        {
            get { return textValue; }
            set { textValue = value; }
        }

        //------------------------------------------------------------------------
        public override string ToString()
        {
            // No escaping or delimiters are added, so the value must already be valid PDF syntax;
            // after the parameterless constructor it stays null until Value is set.
            return textValue;
        }//ToString

        //-------------------------------------------------------
        public override void WriteSelf(int saveSessionID, GARSALIX.Components.PDF4NET.Security.PDFSecurityManager security, System.IO.Stream pdfStream, long streamPos)
        {
            // Session ID, security manager and stream position are not used, so this text is
            // written unchanged and never encrypted here.
            WriteData(pdfStream, ToString());
        }//WriteSelf

        //------------------------------------------------------------------------
    }//pdf4net_symbol00008

    #endregion pdf4net_symbol00008
}//namespace pdf4net_symbol000051
