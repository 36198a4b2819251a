/*
 * Holds decoding settings as plain fields with no logic: per-component sampling factors,
 * quantization table index and DC predictor, plus per-scan counts, spectral and successive bounds,
 * and table indexes.
 */
using System;

namespace PDFRender4NET.Decoding.Components {
    internal class ComponentInfo {
        internal int Id = 0;
        internal int HorizontalSampling = 0;
        internal int VerticalSampling = 0;
        internal int QuantTableIndex = 0;
        internal int DcPredictor = 0;
    }

    internal class ScanInfo {

        internal int ComponentCount = 0, SpectralStart = 0, SpectralEnd = 0, SuccessiveHigh = 0;
        internal int SuccessiveLow = 0;

        /// <summary>
        /// These three arrays run in parallel, each with four slots.
        /// </summary>
        internal bool[] IsInScan = new bool[4];
        internal int[] DcTableIndexes = new int[4];
        internal int[] AcTableIndexes = new int[4];
    }
}
