/*
 * Declares a binary stream contract with two integer properties, parameterless methods that return
 * byte, Int16, int, Int64 or double values, and void methods that take int, Int64, double or byte
 * arguments. It contains no logic, so byte order and position handling are left to the
 * implementing classes.
 */
using System;

using pdfrender4net_symbol021;

namespace pdfrender4net_symbol04
{
    internal interface IBinaryStream
    {
        #region properties
        int pdfrender4net_symbol00 { get; }
        int pdfrender4net_symbol01 { get; }
        #endregion

        #region IO Operations
        byte pdfrender4net_symbol02();
        byte pdfrender4net_symbol03();
        Int16 pdfrender4net_symbol04();

        int pdfrender4net_symbol05();
        int pdfrender4net_symbol06();

        Int64 pdfrender4net_symbol07();
        Int64 pdfrender4net_symbol08();

        double pdfrender4net_symbol09();
        double pdfrender4net_symbol001();

        int pdfrender4net_symbol011(int p0);
        void pdfrender4net_symbol021(int p0);

        void pdfrender4net_symbol031(int p0);

        void pdfrender4net_symbol041(int p0);

        void pdfrender4net_symbol051(Int64 p0);

        void pdfrender4net_symbol061(double p0);

        void pdfrender4net_symbol071(double p0);

        void pdfrender4net_symbol081();

        void pdfrender4net_symbol091();

        int pdfrender4net_symbol002();
        void pdfrender4net_symbol012(int mplType);

        byte pdfrender4net_symbol022();
        /// <summary>
        /// The only member that takes an array: a byte buffer plus two integers.
        /// </summary>
        void pdfrender4net_symbol032(byte[] p0, int mplType, int p2);
        void pdfrender4net_symbol042(byte p0);
        #endregion
    }
}
