/*
 * Declares a two-way choice of encryption algorithm and an interface that extends
 * IBitmapOperations with two integer properties and three methods, so an implementer must supply
 * both sets of members.
 */
using pdfrender4net_symbol09;
using pdfrender4net_symbol02;
using pdfrender4net_symbol03;
using pdfrender4net_symbol00;

namespace pdfrender4net_symbol01
{
    internal enum EncryptionAlgorithm
    {
        Aes,
        RC4
    }

    internal interface IExtendedBitmapOperations : global::pdfrender4net_symbol02.IBitmapOperations
    {
        #region properties
        int pdfrender4net_symbol062 { get; }
        int pdfrender4net_symbol072 { get; }
        #endregion
        global::pdfrender4net_symbol001.bo pdfrender4net_symbol082(int mplType, int p1);
        /// <summary>
        /// This method and the next one have the same signature, so callers can tell them apart
        /// only by name.
        /// </summary>
        global::pdfrender4net_symbol03.pdfrender4net_symbol08 pdfrender4net_symbol092(int p0, int p1, int p2, global::pdfrender4net_symbol001.bo mplType, global::pdfrender4net_symbol03.pdfrender4net_symbol08 p4);
        global::pdfrender4net_symbol03.pdfrender4net_symbol08 pdfrender4net_symbol003(int p0, int p1, int p2, global::pdfrender4net_symbol001.bo mplType, global::pdfrender4net_symbol03.pdfrender4net_symbol08 p4);
    }
}
