using System;

namespace GARSALIX.Components.PDFRender4NET
{
    /// <summary>
    /// Member names match PDF content-stream operators; a Star suffix stands for the trailing
    /// asterisk, since C# names cannot contain it.
    /// </summary>
    internal enum PdfGraphicOperator : int
    {
        /// <summary>
        /// InvalidOp is zero, so a default value never reads as a real operator.
        /// </summary>
        InvalidOp = 0,
        UnknownOp = 1,
        /// <summary>
        /// Names are case-sensitive like PDF operators, so q and Q, or s and S, are separate
        /// members.
        /// </summary>
        n = 2,
        q = 3,
        Q = 4,
        cm = 5,
        gs = 6,
        w = 7,
        M = 8,
        J = 9,
        j = 10,
        d = 11,
        CS = 12,
        cs = 13,
        RG = 14,
        rg = 15,
        K = 16,
        k = 17,
        G = 18,
        g = 19,
        SC = 20,
        SCN = 21,
        sc = 22,
        scn = 23,
        sh = 24,
        m = 25,
        l = 26,
        c = 27,
        v = 28,
        y = 29,
        h = 30,
        re = 31,
        Do = 32,
        BI = 33,
        ID = 34,
        EI = 35,
        S = 36,
        s = 37,
        f = 38,
        /// <summary>
        /// Holds the f* operator.
        /// </summary>
        fStar = 39,
        B = 40,
        b = 41,
        BStar = 42,
        bStar = 43,
        W = 44,
        WStar = 45,
        BT = 46,
        ET = 47,
        Tm = 48,
        Tc = 49,
        Tw = 50,
        Tz = 51,
        TL = 52,
        Tr = 53,
        Ts = 54,
        Tf = 55,
        Td = 56,
        TD = 57,
        /// <summary>
        /// Holds the T* operator.
        /// </summary>
        TStar = 58,
        Tj = 59,
        TJ = 60,
        Tnl = 61,
        Tnls = 62,
        BMC = 63,
        BDC = 64,
        EMC = 65
    }
}

namespace GARSALIX.Components.PDFRender4NET.Exceptions
{
    /// <summary>
    /// ContentStreamError sits at 999, apart from the numbered decoding failures, so new specific
    /// errors can be added below it.
    /// </summary>
    public enum PDFPageRenderingError
    {
        CmykJpeg = 1,
        Jpeg2000 = 2,
        JBig2 = 3,
        InvalidFontData = 4,
        TextClipPath = 5,
        ContentStreamError = 999
    }
}

namespace GARSALIX.Components.PDFRender4NET.Printing
{
    /// <summary>
    /// Flags combine, so Page | Annotations prints both.
    /// </summary>
    [Flags()]
    public enum PDFPrintContent
    {
        Page = 1,
        Annotations = 2,
        FormFields = 4
    }

    /// <summary>
    /// Members carry no explicit values, so inserting one renumbers every later member.
    /// </summary>
    public enum PageScaling : int
    {
        /// <summary>
        /// Default behavior
        /// </summary>
        None,

        /// <summary>
        /// Page is scaled (down or up) to fit printer's printable area
        /// </summary>
        FitToPrinterMargins,

        /// <summary>
        /// Page is scaled (down or up) to fit printer's printable area. Page proportions are preserved, not distorted
        /// </summary>
        FitToPrinterMarginsProportional,

        /// <summary>
        /// Page is reduced to fit printer's printable area
        /// </summary>
        ReduceToPrinterMargins,

        /// <summary>
        /// Page is reduced to fit printer's printable area. Page proportions are preserved, not distorted
        /// </summary>
        ReduceToPrinterMarginsProportional,

        /// <summary>
        /// Multiple pages per sheet
        /// </summary>
        MultiplePagesPerSheet,

        /// <summary>
        /// Multiple pages per sheet. Page proportions are preserved, not distorted
        /// </summary>
        MultiplePagesPerSheetProportional
    }

}
