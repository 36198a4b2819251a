/*
 * Declares a contract of twelve read-only integer properties and methods that mostly take and
 * return integers, plus two pairs of methods that work on pdfrender4net_symbol01 and
 * pdfrender4net_symbol03.pdfrender4net_symbol08 values. It has no implementation, so results and
 * any required call order come only from the implementing classes.
 */
using pdfrender4net_symbol001;
using pdfrender4net_symbol02;

namespace pdfrender4net_symbol09
{
    internal interface IGlyphProvider
    {
        #region Properties
        int pdfrender4net_symbol00 { get; }
        int pdfrender4net_symbol01 { get; }
        int pdfrender4net_symbol02 { get; }
        int pdfrender4net_symbol03 { get; }
        int pdfrender4net_symbol04 { get; }
        int pdfrender4net_symbol05 { get; }
        int pdfrender4net_symbol06 { get; }
        int pdfrender4net_symbol07 { get; }
        int pdfrender4net_symbol08 { get; }
        int pdfrender4net_symbol09 { get; }
        int pdfrender4net_symbol001 { get; }
        int pdfrender4net_symbol011 { get; }
        #endregion

        #region Operations
        int pdfrender4net_symbol021(int p0);
        int pdfrender4net_symbol031(int p0);
        int pdfrender4net_symbol041(int mplType, int p1);
        int pdfrender4net_symbol051(int mplType, int p1);

        int pdfrender4net_symbol061(int p0);

        int pdfrender4net_symbol071(int p0);

        int pdfrender4net_symbol081(int p0);

        /// <summary>
        /// Like the parameterless method after it, this returns nothing and takes its integers by
        /// value, so its only effect can be on the implementer's own state.
        /// </summary>
        void pdfrender4net_symbol091(int p0, int p1);
        void pdfrender4net_symbol002();

        pdfrender4net_symbol01 pdfrender4net_symbol012(pdfrender4net_symbol01 mplType);
        int pdfrender4net_symbol022(int p0);

        int pdfrender4net_symbol032(int p0);

        pdfrender4net_symbol01 pdfrender4net_symbol042(pdfrender4net_symbol01 mplType);

        int pdfrender4net_symbol052();
        int pdfrender4net_symbol062(int p0);
        /// <summary>
        /// This method and the next one share one signature: each takes a
        /// pdfrender4net_symbol03.pdfrender4net_symbol08 and an int and returns the same type.
        /// </summary>
        pdfrender4net_symbol03.pdfrender4net_symbol08 pdfrender4net_symbol072(pdfrender4net_symbol03.pdfrender4net_symbol08 mplType, int p1);
        pdfrender4net_symbol03.pdfrender4net_symbol08 pdfrender4net_symbol082(pdfrender4net_symbol03.pdfrender4net_symbol08 mplType, int p1);
        #endregion
    }
}
