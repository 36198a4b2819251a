/*
 * Holds a rectangle of double samples in a flat row-major array and reports data type code 4. Both
 * sizing constructors set evmelix_symbol06 to 0 and the row stride evmelix_symbol07 to the width,
 * so the buffer they create has no padding between rows.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Xml.Serialization;

#endregion
namespace evmelix_symbol09
{
    internal class bf : global::evmelix_symbol011.be
    {
        internal override int DataType { get { return 4; } }
        /// <summary>
        /// Assigning anything that is not a double array throws InvalidCastException.
        /// </summary>
        internal override object Data { get { return ata; } set { ata = (double[])value; } }

        internal bf() { }
        internal bf(int ulx, int uly, int w, int h)
        {
            this.evmelix_symbol08 = ulx; this.evmelix_symbol09 = uly; this.evmelix_symbol05 = w; this.evmelix_symbol04 = h;
            this.evmelix_symbol06 = 0; this.evmelix_symbol07 = w;
            ata = new double[w * h];
        }
        /// <summary>
        /// Copies width samples from each source row into a compact buffer, starting each row at
        /// line times the source stride. For example, with width 2, height 3 and stride 5, it reads
        /// source indices 0–1, 5–6 and 10–11 into 0–5.
        /// </summary>
        internal bf(bf src)
        {
            this.evmelix_symbol08 = src.evmelix_symbol08; this.evmelix_symbol09 = src.evmelix_symbol09; this.evmelix_symbol05 = src.evmelix_symbol05; this.evmelix_symbol04 = src.evmelix_symbol04;
            this.evmelix_symbol06 = 0; this.evmelix_symbol07 = evmelix_symbol05;

            ata = new double[evmelix_symbol05 * evmelix_symbol04];
            for (int line = 0; line < evmelix_symbol04; line++)
                Array.Copy(src.ata, line * src.evmelix_symbol07, ata, line * evmelix_symbol07, evmelix_symbol05);
        }

        internal virtual double[] DataFloat { get { return ata; } set { ata = value; } }
    }
}
