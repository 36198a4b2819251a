/*
 * Turns a string of decimal digits into a string of symbol keys for an interleaved two-of-five
 * barcode, built on PDFCode25Barcode. Initialize fills categoryCollection with entries keyed by
 * the chars with codes 0 through 99, plus a start entry at 254 and a stop entry at 255, and points
 * startSymbol and stopSymbol at those two keys. GetBarcodeSymbols appends any checksum chars
 * returned by the inherited GetCheckSumSymbols to data. It passes the result through
 * GetDataToEncode, which packs each pair of digits into one char whose code is the pair's value,
 * and wraps the output in the start and stop chars when they are shown. The keys GetDataToEncode
 * produces must fall in the 0–99 range that Initialize fills.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Keys in categoryCollection are char values from 0 to 99, not the characters '0' to '9'.
    /// Input digits never index the table one by one; only the pair values built by GetDataToEncode
    /// and the two start/stop chars do.
    /// </summary>
    public class PDFCode25InterleavedBarcode : PDFCode25Barcode
    {
        #region CONSTRUCTORS

        public PDFCode25InterleavedBarcode()
        {
        }

        /// <summary>
        /// Hands data straight to the PDFCode25Barcode constructor; this class adds no check of its
        /// own on it.
        /// </summary>
        public PDFCode25InterleavedBarcode(string data) : base(data)
        {
        }

        #endregion CONSTRUCTORS

        #region PROTECTED METHODS

        /// <summary>
        /// Sets the symbol settings and fills the whole lookup table whose keys GetBarcodeSymbols
        /// and GetDataToEncode emit.
        /// </summary>
        protected override void Initialize()
        {
            // 'þ' is char code 254 and 'ÿ' is 255. These are the keys of the start and stop
            // entries added at the end of this method, so the chars GetBarcodeSymbols puts around
            // the data have matching entries in categoryCollection.
            startSymbol = 'þ';
            stopSymbol = 'ÿ';
            // Only digits are allowed because GetDataToEncode turns each two-character pair into a
            // number with Int32.Parse; a pair such as "1A" would make that parse throw
            // FormatException.
            allowedSymbols = "0123456789";
            intercharacterGapSize = 0.0;
            wideToNarrowRatio = 3.0;

            // Entry n is keyed by the char with code n and carries n as its value, for every n
            // from 0 to 99, and each pattern has ten elements. This single range covers every char
            // GetDataToEncode can emit, because two decimal digits give at most 99.
            categoryCollection[System.Convert.ToChar(0)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(0), 0, new byte[] { 1, 1, 1, 1, 2, 2, 2, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(1)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(1), 1, new byte[] { 1, 2, 1, 1, 2, 1, 2, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(2)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(2), 2, new byte[] { 1, 1, 1, 2, 2, 1, 2, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(3)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(3), 3, new byte[] { 1, 2, 1, 2, 2, 1, 2, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(4)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(4), 4, new byte[] { 1, 1, 1, 1, 2, 2, 2, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(5)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(5), 5, new byte[] { 1, 2, 1, 1, 2, 2, 2, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(6)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(6), 6, new byte[] { 1, 1, 1, 2, 2, 2, 2, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(7)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(7), 7, new byte[] { 1, 1, 1, 1, 2, 1, 2, 2, 1, 2 });
            categoryCollection[System.Convert.ToChar(8)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(8), 8, new byte[] { 1, 2, 1, 1, 2, 1, 2, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(9)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(9), 9, new byte[] { 1, 1, 1, 2, 2, 1, 2, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(10)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(10), 10, new byte[] { 2, 1, 1, 1, 1, 2, 1, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(11)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(11), 11, new byte[] { 2, 2, 1, 1, 1, 1, 1, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(12)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(12), 12, new byte[] { 2, 1, 1, 2, 1, 1, 1, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(13)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(13), 13, new byte[] { 2, 2, 1, 2, 1, 1, 1, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(14)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(14), 14, new byte[] { 2, 1, 1, 1, 1, 2, 1, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(15)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(15), 15, new byte[] { 2, 2, 1, 1, 1, 2, 1, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(16)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(16), 16, new byte[] { 2, 1, 1, 2, 1, 2, 1, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(17)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(17), 17, new byte[] { 2, 1, 1, 1, 1, 1, 1, 2, 2, 2 });
            categoryCollection[System.Convert.ToChar(18)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(18), 18, new byte[] { 2, 2, 1, 1, 1, 1, 1, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(19)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(19), 19, new byte[] { 2, 1, 1, 2, 1, 1, 1, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(20)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(20), 20, new byte[] { 1, 1, 2, 1, 1, 2, 1, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(21)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(21), 21, new byte[] { 1, 2, 2, 1, 1, 1, 1, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(22)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(22), 22, new byte[] { 1, 1, 2, 2, 1, 1, 1, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(23)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(23), 23, new byte[] { 1, 2, 2, 2, 1, 1, 1, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(24)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(24), 24, new byte[] { 1, 1, 2, 1, 1, 2, 1, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(25)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(25), 25, new byte[] { 1, 2, 2, 1, 1, 2, 1, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(26)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(26), 26, new byte[] { 1, 1, 2, 2, 1, 2, 1, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(27)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(27), 27, new byte[] { 1, 1, 2, 1, 1, 1, 1, 2, 2, 2 });
            categoryCollection[System.Convert.ToChar(28)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(28), 28, new byte[] { 1, 2, 2, 1, 1, 1, 1, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(29)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(29), 29, new byte[] { 1, 1, 2, 2, 1, 1, 1, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(30)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(30), 30, new byte[] { 2, 1, 2, 1, 1, 2, 1, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(31)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(31), 31, new byte[] { 2, 2, 2, 1, 1, 1, 1, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(32)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(32), 32, new byte[] { 2, 1, 2, 2, 1, 1, 1, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(33)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(33), 33, new byte[] { 2, 2, 2, 2, 1, 1, 1, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(34)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(34), 34, new byte[] { 2, 1, 2, 1, 1, 2, 1, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(35)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(35), 35, new byte[] { 2, 2, 2, 1, 1, 2, 1, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(36)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(36), 36, new byte[] { 2, 1, 2, 2, 1, 2, 1, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(37)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(37), 37, new byte[] { 2, 1, 2, 1, 1, 1, 1, 2, 1, 2 });
            categoryCollection[System.Convert.ToChar(38)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(38), 38, new byte[] { 2, 2, 2, 1, 1, 1, 1, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(39)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(39), 39, new byte[] { 2, 1, 2, 2, 1, 1, 1, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(40)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(40), 40, new byte[] { 1, 1, 1, 1, 2, 2, 1, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(41)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(41), 41, new byte[] { 1, 2, 1, 1, 2, 1, 1, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(42)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(42), 42, new byte[] { 1, 1, 1, 2, 2, 1, 1, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(43)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(43), 43, new byte[] { 1, 2, 1, 2, 2, 1, 1, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(44)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(44), 44, new byte[] { 1, 1, 1, 1, 2, 2, 1, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(45)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(45), 45, new byte[] { 1, 2, 1, 1, 2, 2, 1, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(46)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(46), 46, new byte[] { 1, 1, 1, 2, 2, 2, 1, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(47)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(47), 47, new byte[] { 1, 1, 1, 1, 2, 1, 1, 2, 2, 2 });
            categoryCollection[System.Convert.ToChar(48)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(48), 48, new byte[] { 1, 2, 1, 1, 2, 1, 1, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(49)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(49), 49, new byte[] { 1, 1, 1, 2, 2, 1, 1, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(50)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(50), 50, new byte[] { 2, 1, 1, 1, 2, 2, 1, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(51)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(51), 51, new byte[] { 2, 2, 1, 1, 2, 1, 1, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(52)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(52), 52, new byte[] { 2, 1, 1, 2, 2, 1, 1, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(53)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(53), 53, new byte[] { 2, 2, 1, 2, 2, 1, 1, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(54)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(54), 54, new byte[] { 2, 1, 1, 1, 2, 2, 1, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(55)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(55), 55, new byte[] { 2, 2, 1, 1, 2, 2, 1, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(56)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(56), 56, new byte[] { 2, 1, 1, 2, 2, 2, 1, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(57)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(57), 57, new byte[] { 2, 1, 1, 1, 2, 1, 1, 2, 1, 2 });
            categoryCollection[System.Convert.ToChar(58)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(58), 58, new byte[] { 2, 2, 1, 1, 2, 1, 1, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(59)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(59), 59, new byte[] { 2, 1, 1, 2, 2, 1, 1, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(60)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(60), 60, new byte[] { 1, 1, 2, 1, 2, 2, 1, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(61)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(61), 61, new byte[] { 1, 2, 2, 1, 2, 1, 1, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(62)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(62), 62, new byte[] { 1, 1, 2, 2, 2, 1, 1, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(63)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(63), 63, new byte[] { 1, 2, 2, 2, 2, 1, 1, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(64)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(64), 64, new byte[] { 1, 1, 2, 1, 2, 2, 1, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(65)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(65), 65, new byte[] { 1, 2, 2, 1, 2, 2, 1, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(66)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(66), 66, new byte[] { 1, 1, 2, 2, 2, 2, 1, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(67)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(67), 67, new byte[] { 1, 1, 2, 1, 2, 1, 1, 2, 1, 2 });
            categoryCollection[System.Convert.ToChar(68)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(68), 68, new byte[] { 1, 2, 2, 1, 2, 1, 1, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(69)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(69), 69, new byte[] { 1, 1, 2, 2, 2, 1, 1, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(70)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(70), 70, new byte[] { 1, 1, 1, 1, 1, 2, 2, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(71)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(71), 71, new byte[] { 1, 2, 1, 1, 1, 1, 2, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(72)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(72), 72, new byte[] { 1, 1, 1, 2, 1, 1, 2, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(73)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(73), 73, new byte[] { 1, 2, 1, 2, 1, 1, 2, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(74)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(74), 74, new byte[] { 1, 1, 1, 1, 1, 2, 2, 1, 2, 2 });
            categoryCollection[System.Convert.ToChar(75)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(75), 75, new byte[] { 1, 2, 1, 1, 1, 2, 2, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(76)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(76), 76, new byte[] { 1, 1, 1, 2, 1, 2, 2, 1, 2, 1 });
            categoryCollection[System.Convert.ToChar(77)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(77), 77, new byte[] { 1, 1, 1, 1, 1, 1, 2, 2, 2, 2 });
            categoryCollection[System.Convert.ToChar(78)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(78), 78, new byte[] { 1, 2, 1, 1, 1, 1, 2, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(79)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(79), 79, new byte[] { 1, 1, 1, 2, 1, 1, 2, 2, 2, 1 });
            categoryCollection[System.Convert.ToChar(80)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(80), 80, new byte[] { 2, 1, 1, 1, 1, 2, 2, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(81)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(81), 81, new byte[] { 2, 2, 1, 1, 1, 1, 2, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(82)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(82), 82, new byte[] { 2, 1, 1, 2, 1, 1, 2, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(83)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(83), 83, new byte[] { 2, 2, 1, 2, 1, 1, 2, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(84)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(84), 84, new byte[] { 2, 1, 1, 1, 1, 2, 2, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(85)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(85), 85, new byte[] { 2, 2, 1, 1, 1, 2, 2, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(86)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(86), 86, new byte[] { 2, 1, 1, 2, 1, 2, 2, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(87)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(87), 87, new byte[] { 2, 1, 1, 1, 1, 1, 2, 2, 1, 2 });
            categoryCollection[System.Convert.ToChar(88)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(88), 88, new byte[] { 2, 2, 1, 1, 1, 1, 2, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(89)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(89), 89, new byte[] { 2, 1, 1, 2, 1, 1, 2, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(90)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(90), 90, new byte[] { 1, 1, 2, 1, 1, 2, 2, 2, 1, 1 });
            categoryCollection[System.Convert.ToChar(91)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(91), 91, new byte[] { 1, 2, 2, 1, 1, 1, 2, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(92)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(92), 92, new byte[] { 1, 1, 2, 2, 1, 1, 2, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(93)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(93), 93, new byte[] { 1, 2, 2, 2, 1, 1, 2, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(94)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(94), 94, new byte[] { 1, 1, 2, 1, 1, 2, 2, 1, 1, 2 });
            categoryCollection[System.Convert.ToChar(95)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(95), 95, new byte[] { 1, 2, 2, 1, 1, 2, 2, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(96)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(96), 96, new byte[] { 1, 1, 2, 2, 1, 2, 2, 1, 1, 1 });
            categoryCollection[System.Convert.ToChar(97)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(97), 97, new byte[] { 1, 1, 2, 1, 1, 1, 2, 2, 1, 2 });
            categoryCollection[System.Convert.ToChar(98)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(98), 98, new byte[] { 1, 2, 2, 1, 1, 1, 2, 2, 1, 1 });
            // This is the last data entry. Keys 100 through 253 are never filled, and digit input
            // cannot produce them because no pair of digits exceeds 99.
            categoryCollection[System.Convert.ToChar(99)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(99), 99, new byte[] { 1, 1, 2, 2, 1, 1, 2, 2, 1, 1 });

            //start/stop symbol
            categoryCollection[System.Convert.ToChar(254)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(254), 0, new byte[] { 1, 1, 1, 1 });
            // The stop entry is keyed by 255 to match stopSymbol 'ÿ'. Like the start entry at 254
            // it has value 0 and a shorter pattern than the ten-element data entries: three
            // elements here and four for the start.
            categoryCollection[System.Convert.ToChar(255)] = new GARSALIX.Components.PDF4NET.NetStandard.BarcodeSymbol(System.Convert.ToChar(255), 0, new byte[] { 2, 1, 1 });
        }

        /// <summary>
        /// Builds the full key string: the optional start char, then data plus checksum packed into
        /// pairs, then the optional stop char. Example: data "1234", no checksum chars and
        /// start/stop shown gives "þ", the chars with codes 12 and 34, then "ÿ".
        /// </summary>
        protected override string GetBarcodeSymbols()
        {
            // The start and stop chars are dropped when showStartStopCharacters is false or the
            // symbol is '\0'. A '\0' emitted here could not be told apart from the key for the
            // digit pair "00".
            string startSymbolStr = (startSymbol == '\0' || !showStartStopCharacters) ? "" : (new string(startSymbol, 1));
            string stopSymbolStr = (stopSymbol == '\0' || !showStartStopCharacters) ? "" : (new string(stopSymbol, 1));

            char[] checkSumSymbols = null;
            string checkSumSymbolsStr = "";

            // Checksum chars join the data before pairing, so they also count toward the
            // odd-length padding done in GetDataToEncode.
            checkSumSymbols = GetCheckSumSymbols();
            // A null result means no checksum, and the string stays empty so only data is encoded.
            if (checkSumSymbols != null)
            {
                for (int i = 0; i < checkSumSymbols.Length; i++)
                {
                    checkSumSymbolsStr = checkSumSymbolsStr + checkSumSymbols[i];
                }
            }

            // The checksum has to go in before GetDataToEncode runs. Appended afterwards, a raw
            // digit such as '5' (code 53) would sit in the key string and match the entry for the
            // pair 53 rather than the digit 5. A null data concatenates as an empty string, which
            // encodes to nothing.
            return startSymbolStr + GetDataToEncode(data + checkSumSymbolsStr) + stopSymbolStr;
        }

        /// <summary>
        /// Packs decimal digits two at a time into one char whose code is the pair's value, padding
        /// an odd-length input with a leading zero. Example: "12345" becomes "012345" and then the
        /// chars with codes 1, 23 and 45. An empty input returns an empty string.
        /// </summary>
        protected override string GetDataToEncode(string originalData)
        {
            // The array is used only for its length. The loop below reads originalData, which may
            // have been padded in the meantime.
            char[] tempData = originalData.ToCharArray();
            StringBuilder encodedData = new StringBuilder();

            // Padding goes at the front so the number's value does not change: "123" becomes
            // "0123", giving pairs 01 and 23. Without it, the last Substring(i, 2) would run past
            // the end and throw ArgumentOutOfRangeException.
            if (tempData.Length % 2 == 1)
                originalData = "0" + originalData;

            // The step comes at the end of the body. After padding the length is even, so i lands
            // exactly on the length and the loop ends without a partial pair.
            for (int i = 0; i < originalData.Length; )
            {
                // Parsing "07" yields 7, so a leading zero inside a pair is harmless. The cast
                // gives a char with code 0–99, the same form of key that Initialize stores.
                char character = (char)Int32.Parse(originalData.Substring(i, 2));
                encodedData.Append(character);
                i = i + 2;
            }

            return encodedData.ToString();
        }

        #endregion PROTECTED METHODS
    }
}
