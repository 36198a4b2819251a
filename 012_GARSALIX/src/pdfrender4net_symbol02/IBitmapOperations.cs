/*
 * Declares a contract of six read-only integer properties and twenty methods, most of which take
 * and return integers. It has no state or logic of its own, and nothing here fixes what the
 * members do or the order in which they are called. IExtendedBitmapOperations extends it.
 */
using pdfrender4net_symbol031;
using pdfrender4net_symbol09;
using pdfrender4net_symbol00;

namespace pdfrender4net_symbol02
{
    internal interface IBitmapOperations
    {
        #region Properties
        int pdfrender4net_symbol00 { get; }
        int pdfrender4net_symbol01 { get; }
        int pdfrender4net_symbol02 { get; }
        int pdfrender4net_symbol03 { get; }
        int pdfrender4net_symbol04 { get; }
        int pdfrender4net_symbol05 { get; }
        #endregion

        #region Methods
        int pdfrender4net_symbol06(int mplType);
        int pdfrender4net_symbol07(int mplType);
        int pdfrender4net_symbol08(int mplType);
        int pdfrender4net_symbol09(int mplType);
        int pdfrender4net_symbol001(int p0);
        int pdfrender4net_symbol011(int p0);
        int pdfrender4net_symbol021(int mplType, int p1, int p2);
        int pdfrender4net_symbol031(int mplType, int p1, int p2);
        int pdfrender4net_symbol041(int p0, int mplType);
        int pdfrender4net_symbol051(int p0, int mplType);
        /// <summary>
        /// This two-integer call and the parameterless one after it are the only methods that
        /// return nothing.
        /// </summary>
        void pdfrender4net_symbol061(int p0, int p1);
        void pdfrender4net_symbol071();
        /// <summary>
        /// This method and pdfrender4net_symbol032 both map a
        /// pdfrender4net_symbol09.pdfrender4net_symbol01 value to another value of the same type.
        /// </summary>
        global::pdfrender4net_symbol09.pdfrender4net_symbol01 pdfrender4net_symbol081(global::pdfrender4net_symbol09.pdfrender4net_symbol01 mplType);
        int pdfrender4net_symbol091(int p0, int mplType);
        int pdfrender4net_symbol002(int p0, int mplType);
        int pdfrender4net_symbol012(int mplType);
        int pdfrender4net_symbol022(int mplType);
        global::pdfrender4net_symbol09.pdfrender4net_symbol01 pdfrender4net_symbol032(global::pdfrender4net_symbol09.pdfrender4net_symbol01 mplType);
        int pdfrender4net_symbol042();
        /// <summary>
        /// Returns the same bo type that pdfrender4net_symbol082 of IExtendedBitmapOperations
        /// returns, from the same two integer parameters.
        /// </summary>
        global::pdfrender4net_symbol001.bo pdfrender4net_symbol052(int mplType, int p1);
        #endregion
    }
}
