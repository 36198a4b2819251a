/*
 * Holds a rectangle of integer samples in a flat row-major int array and reports data type code 3.
 * Sample (x, y) sits at evmelix_symbol06 + y * evmelix_symbol07 + x, and both sizing constructors
 * set evmelix_symbol06 to 0 and evmelix_symbol07 to the width.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Xml.Serialization;

#endregion
namespace evmelix_symbol02
{
    /// <summary>
    /// 	This class represents a band of data holding integer data.
    /// </summary>
    internal class evmelix_symbol08 : global::evmelix_symbol011.be
    {
        internal override int DataType { get { return 3; } }
        /// <summary>
        /// Assigning anything that is not an int array throws InvalidCastException.
        /// </summary>
        internal override object Data { get { return atb; } set { atb = (int[])value; } }

        internal virtual int[] DataInt { get { return atb; } set { atb = value; } }

        internal evmelix_symbol08() { }
        internal evmelix_symbol08(int ulx, int uly, int w, int h)
        {
            this.evmelix_symbol08 = ulx; this.evmelix_symbol09 = uly; this.evmelix_symbol05 = w; this.evmelix_symbol04 = h;
            this.evmelix_symbol06 = 0; this.evmelix_symbol07 = w;
            atb = new int[w * h];
        }

        /// <summary>
        /// Copies only the width-by-height region, row by row, into a compact buffer. For example,
        /// with width 3, height 2, source offset 5 and stride 10, it reads source indices 5–7 and
        /// 15–17 into 0–5.
        /// </summary>
        internal evmelix_symbol08(evmelix_symbol08 src)
        {
            this.evmelix_symbol08 = src.evmelix_symbol08; this.evmelix_symbol09 = src.evmelix_symbol09; this.evmelix_symbol05 = src.evmelix_symbol05; this.evmelix_symbol04 = src.evmelix_symbol04;
            this.evmelix_symbol06 = 0; this.evmelix_symbol07 = evmelix_symbol05;
            atb = new int[evmelix_symbol05 * evmelix_symbol04];

            for (int line = 0; line < evmelix_symbol04; line++)
                Array.Copy(src.atb, src.evmelix_symbol06 + line * src.evmelix_symbol07, atb, line * evmelix_symbol07, evmelix_symbol05);
        }
    }
}
