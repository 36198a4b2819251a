/*
 * Text rendering modes 0 to 7. Each clipping mode equals its non-clipping mode plus 4, so mode & 3
 * gives the paint part and mode >= 4 means clipping.
 */
#region Using directives

using System.Windows.Forms;
using System.Xml.Serialization;

#endregion
namespace evmelix_symbol091
{
    internal enum evmelix_symbol061
    {
        Fill             = 0,
        Stroke           = 1,
        FillAndStroke    = 2,
        NoRender         = 3,
        FillAndClip      = 4,
        StrokeAndClip    = 5,
        FillAndStrokeAndClip = 6,
        NoRenderAndClip  = 7
    }
    internal enum evmelix_symbol071 { 
        /// <summary>
        /// Aes is 0 and RC4 is 1.
        /// </summary>
        Aes,
        RC4
    }
}
