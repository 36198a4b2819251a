/*
 * Packs two positions into one value. The low three bits hold the vertical position (1 top, 2
 * middle, 4 bottom), and the bits from 3 upward hold the horizontal position (1 left, 2 center, 4
 * right, 9 justified). For example, MiddleRight = 34: 34 & 7 = 2 and 34 >> 3 = 4.
 */
#region Using directives

using System.Windows.Forms;
using System.Xml.Serialization;

#endregion
namespace evmelix_symbol08
{
	internal enum evmelix_symbol061
	{
        TopLeft			    = (1 << 3) + 1,
        TopCenter		    = (2 << 3) + 1,
        TopRight		    = (4 << 3) + 1,
        MiddleLeft		    = (1 << 3) + 2,
        MiddleCenter	    = (2 << 3) + 2,
        MiddleRight		    = (4 << 3) + 2,
        BottomLeft		    = (1 << 3) + 4,
        BottomCenter	    = (2 << 3) + 4,
        BottomRight		    = (4 << 3) + 4,
        /// <summary>
        /// Since 9 includes bit 1, testing (value &gt;&gt; 3) &amp; 1 matches both the Left and the
        /// Justified values.
        /// </summary>
        TopJustified        = (9 << 3) + 1,
        MiddleJustified     = (9 << 3) + 2,
        BottomJustified     = (9 << 3) + 4,
    }
}
