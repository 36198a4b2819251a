/*
 * Turns an operator token, given as raw bytes, into a PdfGraphicOperator value by exact byte
 * comparison. The token's length picks a branch for one, two or three bytes, and within that
 * branch a chain of checks returns on the first exact match; nothing is trimmed, so surrounding
 * whitespace or extra bytes change the outcome. Empty input gives InvalidOp, tokens longer than
 * three bytes give UnknownOp, and a short token that matches nothing falls through to n.
 */
using GARSALIX.Components.PDFRender4NET;

namespace Compression.Modes
{
    /// <summary>
    /// Has no fields; ParseOperator is static and its result depends only on the token bytes.
    /// </summary>
    internal class OperatorParser
    {
        /// <summary>
        /// Comparison is case-exact, so the pair {83, 67} yields SC while {115, 99} yields sc;
        /// length is checked before content, so {115, 99, 110} yields scn rather than matching sc
        /// as a prefix.
        /// </summary>
        internal static PdfGraphicOperator ParseOperator(byte[] token)
        {
            // Null and zero-length tokens are rejected first, which keeps the later reads of
            // token[0] from throwing.
            if (token == null || token.Length == 0)
            {
                return PdfGraphicOperator.InvalidOp;
            }
            // Single-byte operators; each test is an exact equality on one value, so the order of
            // the checks does not change the result.
            if (token.Length == 1)
            {
                if (token[0] == 113)
                {
                    return PdfGraphicOperator.q;
                }
                if (token[0] == 81)
                {
                    return PdfGraphicOperator.Q;
                }
                if (token[0] == 119)
                {
                    return PdfGraphicOperator.w;
                }
                if (token[0] == 77)
                {
                    return PdfGraphicOperator.M;
                }
                if (token[0] == 74)
                {
                    return PdfGraphicOperator.J;
                }
                if (token[0] == 106)
                {
                    return PdfGraphicOperator.j;
                }
                if (token[0] == 100)
                {
                    return PdfGraphicOperator.d;
                }
                if (token[0] == 75)
                {
                    return PdfGraphicOperator.K;
                }
                if (token[0] == 107)
                {
                    return PdfGraphicOperator.k;
                }
                if (token[0] == 71)
                {
                    return PdfGraphicOperator.G;
                }
                if (token[0] == 103)
                {
                    return PdfGraphicOperator.g;
                }
                if (token[0] == 83)
                {
                    return PdfGraphicOperator.S;
                }
                if (token[0] == 115)
                {
                    return PdfGraphicOperator.s;
                }
                // Two different byte values, 102 and 70, both return f, so callers cannot tell
                // them apart from the result.
                if (token[0] == 102)
                {
                    return PdfGraphicOperator.f;
                }
                if (token[0] == 70)
                {
                    return PdfGraphicOperator.f;
                }
                if (token[0] == 66)
                {
                    return PdfGraphicOperator.B;
                }
                if (token[0] == 98)
                {
                    return PdfGraphicOperator.b;
                }
                if (token[0] == 87)
                {
                    return PdfGraphicOperator.W;
                }
                // A one-byte token 110 returns n, the same value the final fallthrough gives for
                // unrecognized short tokens.
                if (token[0] == 110)
                {
                    return PdfGraphicOperator.n;
                }
                if (token[0] == 109)
                {
                    return PdfGraphicOperator.m;
                }
                if (token[0] == 108)
                {
                    return PdfGraphicOperator.l;
                }
                if (token[0] == 99)
                {
                    return PdfGraphicOperator.c;
                }
                if (token[0] == 118)
                {
                    return PdfGraphicOperator.v;
                }
                if (token[0] == 121)
                {
                    return PdfGraphicOperator.y;
                }
                if (token[0] == 104)
                {
                    return PdfGraphicOperator.h;
                }
                // Bytes 39 and 34 map to Tnl and Tnls; no other length branch returns these
                // values.
                if (token[0] == 39)
                {
                    return PdfGraphicOperator.Tnl;
                }
                if (token[0] == 34)
                {
                    return PdfGraphicOperator.Tnls;
                }
            }
            // Two-byte operators; the first byte alone does not decide the result, so each test
            // checks both positions, as with the many pairs starting with 84 that map to Tm, Tc,
            // Tw and the other T-named values.
            if (token.Length == 2)
            {
                if (token[0] == 103 && token[1] == 115)
                {
                    return PdfGraphicOperator.gs;
                }
                if (token[0] == 102 && token[1] == 42)
                {
                    return PdfGraphicOperator.fStar;
                }
                if (token[0] == 66 && token[1] == 42)
                {
                    return PdfGraphicOperator.BStar;
                }
                if (token[0] == 98 && token[1] == 42)
                {
                    return PdfGraphicOperator.bStar;
                }
                if (token[0] == 87 && token[1] == 42)
                {
                    return PdfGraphicOperator.WStar;
                }
                if (token[0] == 99 && token[1] == 109)
                {
                    return PdfGraphicOperator.cm;
                }
                if (token[0] == 83 && token[1] == 67)
                {
                    return PdfGraphicOperator.SC;
                }
                if (token[0] == 115 && token[1] == 99)
                {
                    return PdfGraphicOperator.sc;
                }
                if (token[0] == 115 && token[1] == 104)
                {
                    return PdfGraphicOperator.sh;
                }
                // {67, 83} and {99, 115} return CS and cs, distinct from SC and sc because byte
                // order matters as well as content.
                if (token[0] == 67 && token[1] == 83)
                {
                    return PdfGraphicOperator.CS;
                }
                if (token[0] == 99 && token[1] == 115)
                {
                    return PdfGraphicOperator.cs;
                }
                if (token[0] == 82 && token[1] == 71)
                {
                    return PdfGraphicOperator.RG;
                }
                if (token[0] == 114 && token[1] == 103)
                {
                    return PdfGraphicOperator.rg;
                }
                if (token[0] == 114 && token[1] == 101)
                {
                    return PdfGraphicOperator.re;
                }
                if (token[0] == 68 && token[1] == 111)
                {
                    return PdfGraphicOperator.Do;
                }
                // BI, ID and EI are each recognized as a plain two-byte token; this method maps
                // one token at a time and reads nothing between them.
                if (token[0] == 66 && token[1] == 73)
                {
                    return PdfGraphicOperator.BI;
                }
                if (token[0] == 73 && token[1] == 68)
                {
                    return PdfGraphicOperator.ID;
                }
                if (token[0] == 69 && token[1] == 73)
                {
                    return PdfGraphicOperator.EI;
                }
                if (token[0] == 66 && token[1] == 84)
                {
                    return PdfGraphicOperator.BT;
                }
                if (token[0] == 69 && token[1] == 84)
                {
                    return PdfGraphicOperator.ET;
                }
                if (token[0] == 84 && token[1] == 109)
                {
                    return PdfGraphicOperator.Tm;
                }
                if (token[0] == 84 && token[1] == 99)
                {
                    return PdfGraphicOperator.Tc;
                }
                if (token[0] == 84 && token[1] == 119)
                {
                    return PdfGraphicOperator.Tw;
                }
                if (token[0] == 84 && token[1] == 122)
                {
                    return PdfGraphicOperator.Tz;
                }
                if (token[0] == 84 && token[1] == 76)
                {
                    return PdfGraphicOperator.TL;
                }
                if (token[0] == 84 && token[1] == 114)
                {
                    return PdfGraphicOperator.Tr;
                }
                if (token[0] == 84 && token[1] == 115)
                {
                    return PdfGraphicOperator.Ts;
                }
                if (token[0] == 84 && token[1] == 102)
                {
                    return PdfGraphicOperator.Tf;
                }
                if (token[0] == 84 && token[1] == 100)
                {
                    return PdfGraphicOperator.Td;
                }
                if (token[0] == 84 && token[1] == 68)
                {
                    return PdfGraphicOperator.TD;
                }
                // {84, 42} returns TStar; the second byte 42 also appears in the pairs for fStar,
                // BStar, bStar and WStar.
                if (token[0] == 84 && token[1] == 42)
                {
                    return PdfGraphicOperator.TStar;
                }
                if (token[0] == 84 && token[1] == 106)
                {
                    return PdfGraphicOperator.Tj;
                }
                if (token[0] == 84 && token[1] == 74)
                {
                    return PdfGraphicOperator.TJ;
                }
                // The pair {98, 121} is matched explicitly yet returns UnknownOp, the same value
                // as an over-long token, not n.
                if (token[0] == 98 && token[1] == 121)
                {
                    return PdfGraphicOperator.UnknownOp;
                }
            }
            // Three-byte operators; only five sequences are recognized here, and any other
            // three-byte token falls through to n.
            if (token.Length == 3)
            {
                if (token[0] == 115 && token[1] == 99 && token[2] == 110)
                {
                    return PdfGraphicOperator.scn;
                }
                if (token[0] == 83 && token[1] == 67 && token[2] == 78)
                {
                    return PdfGraphicOperator.SCN;
                }
                if (token[0] == 66 && token[1] == 68 && token[2] == 67)
                {
                    return PdfGraphicOperator.BDC;
                }
                if (token[0] == 66 && token[1] == 77 && token[2] == 67)
                {
                    return PdfGraphicOperator.BMC;
                }
                if (token[0] == 69 && token[1] == 77 && token[2] == 67)
                {
                    return PdfGraphicOperator.EMC;
                }
            }
            // Any token longer than three bytes is reported as UnknownOp without inspecting its
            // content.
            if (token.Length > 3)
            {
                return PdfGraphicOperator.UnknownOp;
            }
            // Reached only by one-, two- or three-byte tokens that matched no check, so an
            // unrecognized short token and a genuine n look identical to the caller.
            return PdfGraphicOperator.n;
        }
    }
}
