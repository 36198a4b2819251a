/*
 * Declares an output stream contract with a long Length and four void write-style methods that
 * take nothing, an int, a byte array, or a byte array plus two integers. Alongside it, a struct
 * groups Int16 and int constants. The struct has no fields, so it holds no state and only names
 * values for other code to use.
 */
using System;
using pdfrender4net_symbol02;
using pdfrender4net_symbol09;

namespace pdfrender4net_symbol051
{
    internal interface IOutputStream 
    {
        #region Properties
        long Length { get; }
        #endregion
        #region Methods
        void pdfrender4net_symbol01();
        void pdfrender4net_symbol02(int mplType);
        void pdfrender4net_symbol03(byte[] p0);
        void pdfrender4net_symbol04(byte[] p0, int mplType, int p2);
        #endregion
    }

    /// <summary>
    /// 0xffff is 65535, which is above the Int16 maximum of 32767, so the 0xffff constants could
    /// not be declared Int16; the negative values fit and are declared Int16.
    /// </summary>
    internal struct Constants
    {
        internal const Int16 pdfrender4net_symbol00 = -173;
        internal const Int16 pdfrender4net_symbol01 = -174;
        internal const Int16 pdfrender4net_symbol02 = -156;
        internal const Int16 pdfrender4net_symbol03 = -157;
        internal const Int16 pdfrender4net_symbol04 = -39;
        internal const Int16 pdfrender4net_symbol05 = -110;
        internal const Int16 pdfrender4net_symbol06 = 0x0002;
        internal const int ayl = 0x0002;
        internal const int aym = 0x0001;
        internal const int ayn = 0x0026;
        /// <summary>
        /// ayo, ayp and ayq are equal, as are several of the 0x00, 0x01 and 0x02 constants below,
        /// so comparing by value cannot tell them apart.
        /// </summary>
        internal const int ayo = 0xffff;
        internal const int ayp = 0xffff;
        internal const Int16 pdfrender4net_symbol07 = -169;
        internal const Int16 pdfrender4net_symbol08 = -168;
        internal const Int16 pdfrender4net_symbol09 = -161;
        internal const Int16 pdfrender4net_symbol001 = -160;
        internal const Int16 pdfrender4net_symbol011 = -159;
        internal const int ayq = 0xffff;
        internal const Int16 ayr = -163;
        internal const Int16 pdfrender4net_symbol031 = -164;
        internal const Int16 pdfrender4net_symbol041 = 0x0001;
        internal const Int16 pdfrender4net_symbol051 = -162;
        /// <summary>
        /// The eight constants from ays to ayz hold 0, 1, 2, 8, 1, 4, 2 and 16; because values
        /// repeat, they do not form one set of distinct bits.
        /// </summary>
        internal const int ays = 0x00;
        internal const int ayt = 0x01;
        internal const int ayu = 0x02;
        internal const int ayv = 0x08;
        internal const int ayw = 0x01;
        internal const int ayx = 0x04;
        internal const int ayy = 0x02;
        internal const int ayz = 0x10;
        internal const Int16 pdfrender4net_symbol061 = -175;
        internal const Int16 pdfrender4net_symbol071 = -177;
        internal const Int16 pdfrender4net_symbol081 = -109;
        internal const Int16 pdfrender4net_symbol091 = -111;
        internal const Int16 pdfrender4net_symbol002 = 0x06;
        internal const Int16 pdfrender4net_symbol012 = -112;
        /// <summary>
        /// 0x1f is 31, with all five low bits set.
        /// </summary>
        internal const int aza = 0x1f;
        internal const int azb = 3;
        internal const int azc = 7;
        internal const int azd = 5;
        internal const int aze = 0x00;
        internal const int azf = 0x01;
        internal const int azg = 0x02;
        internal const int azh = 0x00;
        internal const int pdfrender4net_symbol022 = 0x07;
        internal const Int16 azi = -171;
    }
}
