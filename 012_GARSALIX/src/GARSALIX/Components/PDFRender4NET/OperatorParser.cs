/*
 * Maps the raw bytes of a content-stream operator token to a pdfrender4net_symbol08 value. It
 * compares the token length first and then each byte against ASCII codes, so 113 is 'q' and the
 * two bytes 84, 106 are 'Tj'. Checks run in order, the first match returns, and nothing is kept
 * between calls. One-byte tokens cover graphics state, colour, path and quote text operators.
 * Two-byte tokens cover text, colour-space, matrix and image operators, and three-byte tokens
 * cover only scn and SCN.
 */
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace GARSALIX.Components.PDFRender4NET
{
    internal class OperatorParser
    {
		/// <summary>
		/// A null or empty token yields InvalidOp, which is distinct from the UnknownOp returned
		/// for overlong tokens.
		/// </summary>
		internal static pdfrender4net_symbol08 ParseOperator(byte[] operatorBytes)
		{
			if (operatorBytes == null || operatorBytes.Length == 0)
			{
				return pdfrender4net_symbol08.InvalidOp;
			}
			// Single-byte operators are case sensitive, so 'K' and 'k', 'G' and 'g', and 'S' and
			// 's' each map to different members.
			if (operatorBytes.Length == 1)
			{
				if (operatorBytes[0] == 113)
				{
					return pdfrender4net_symbol08.q;
				}
				if (operatorBytes[0] == 81)
				{
					return pdfrender4net_symbol08.Q;
				}
				if (operatorBytes[0] == 119)
				{
					return pdfrender4net_symbol08.w;
				}
				if (operatorBytes[0] == 77)
				{
					return pdfrender4net_symbol08.M;
				}
				if (operatorBytes[0] == 74)
				{
					return pdfrender4net_symbol08.J;
				}
				if (operatorBytes[0] == 106)
				{
					return pdfrender4net_symbol08.j;
				}
				if (operatorBytes[0] == 100)
				{
					return pdfrender4net_symbol08.d;
				}
				if (operatorBytes[0] == 75)
				{
					return pdfrender4net_symbol08.K;
				}
				if (operatorBytes[0] == 107)
				{
					return pdfrender4net_symbol08.k;
				}
				if (operatorBytes[0] == 71)
				{
					return pdfrender4net_symbol08.G;
				}
				if (operatorBytes[0] == 103)
				{
					return pdfrender4net_symbol08.g;
				}
				if (operatorBytes[0] == 83)
				{
					return pdfrender4net_symbol08.S;
				}
				if (operatorBytes[0] == 115)
				{
					return pdfrender4net_symbol08.s;
				}
				// Both 'f' and 'F' map to f, since the PDF format keeps 'F' as an older spelling
				// of the fill operator.
				if (operatorBytes[0] == 102 || operatorBytes[0] == 70)
				{
					return pdfrender4net_symbol08.f;
				}
				if (operatorBytes[0] == 66)
				{
					return pdfrender4net_symbol08.B;
				}
				if (operatorBytes[0] == 98)
				{
					return pdfrender4net_symbol08.b;
				}
				if (operatorBytes[0] == 87)
				{
					return pdfrender4net_symbol08.W;
				}
				if (operatorBytes[0] == 110)
				{
					return pdfrender4net_symbol08.n;
				}
				if (operatorBytes[0] == 109)
				{
					return pdfrender4net_symbol08.m;
				}
				if (operatorBytes[0] == 108)
				{
					return pdfrender4net_symbol08.l;
				}
				if (operatorBytes[0] == 99)
				{
					return pdfrender4net_symbol08.c;
				}
				if (operatorBytes[0] == 118)
				{
					return pdfrender4net_symbol08.v;
				}
				if (operatorBytes[0] == 121)
				{
					return pdfrender4net_symbol08.y;
				}
				if (operatorBytes[0] == 104)
				{
					return pdfrender4net_symbol08.h;
				}
				// Byte 39 is the apostrophe and 34 the double quote: the two text operators
				// written as punctuation.
				if (operatorBytes[0] == 39)
				{
					return pdfrender4net_symbol08.Tnl;
				}
				if (operatorBytes[0] == 34)
				{
					return pdfrender4net_symbol08.Tnls;
				}
			}
			// In two-byte operators a second byte of 42 ('*') marks the starred forms f*, B*, b*,
			// W* and T*, and each maps to its own member rather than the unstarred one.
			if (operatorBytes.Length == 2)
			{
				if (operatorBytes[0] == 103 && operatorBytes[1] == 115)
				{
					return pdfrender4net_symbol08.gs;
				}
				if (operatorBytes[0] == 102 && operatorBytes[1] == 42)
				{
					return pdfrender4net_symbol08.fStar;
				}
				if (operatorBytes[0] == 66 && operatorBytes[1] == 42)
				{
					return pdfrender4net_symbol08.BStar;
				}
				if (operatorBytes[0] == 98 && operatorBytes[1] == 42)
				{
					return pdfrender4net_symbol08.bStar;
				}
				if (operatorBytes[0] == 87 && operatorBytes[1] == 42)
				{
					return pdfrender4net_symbol08.WStar;
				}
				if (operatorBytes[0] == 99 && operatorBytes[1] == 109)
				{
					return pdfrender4net_symbol08.cm;
				}
				if (operatorBytes[0] == 83 && operatorBytes[1] == 67)
				{
					return pdfrender4net_symbol08.SC;
				}
				if (operatorBytes[0] == 115 && operatorBytes[1] == 99)
				{
					return pdfrender4net_symbol08.sc;
				}
				if (operatorBytes[0] == 115 && operatorBytes[1] == 104)
				{
					return pdfrender4net_symbol08.sh;
				}
				if (operatorBytes[0] == 67 && operatorBytes[1] == 83)
				{
					return pdfrender4net_symbol08.CS;
				}
				if (operatorBytes[0] == 99 && operatorBytes[1] == 115)
				{
					return pdfrender4net_symbol08.cs;
				}
				if (operatorBytes[0] == 82 && operatorBytes[1] == 71)
				{
					return pdfrender4net_symbol08.RG;
				}
				if (operatorBytes[0] == 114 && operatorBytes[1] == 103)
				{
					return pdfrender4net_symbol08.rg;
				}
				if (operatorBytes[0] == 114 && operatorBytes[1] == 101)
				{
					return pdfrender4net_symbol08.re;
				}
				if (operatorBytes[0] == 68 && operatorBytes[1] == 111)
				{
					return pdfrender4net_symbol08.Do;
				}
				// BI, ID and EI map like any other operator; nothing here reads the inline image
				// data that lies between ID and EI.
				if (operatorBytes[0] == 66 && operatorBytes[1] == 73)
				{
					return pdfrender4net_symbol08.BI;
				}
				if (operatorBytes[0] == 73 && operatorBytes[1] == 68)
				{
					return pdfrender4net_symbol08.ID;
				}
				if (operatorBytes[0] == 69 && operatorBytes[1] == 73)
				{
					return pdfrender4net_symbol08.EI;
				}
				if (operatorBytes[0] == 66 && operatorBytes[1] == 84)
				{
					return pdfrender4net_symbol08.BT;
				}
				if (operatorBytes[0] == 69 && operatorBytes[1] == 84)
				{
					return pdfrender4net_symbol08.ET;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 109)
				{
					return pdfrender4net_symbol08.Tm;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 99)
				{
					return pdfrender4net_symbol08.Tc;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 119)
				{
					return pdfrender4net_symbol08.Tw;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 122)
				{
					return pdfrender4net_symbol08.Tz;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 76)
				{
					return pdfrender4net_symbol08.TL;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 114)
				{
					return pdfrender4net_symbol08.Tr;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 115)
				{
					return pdfrender4net_symbol08.Ts;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 102)
				{
					return pdfrender4net_symbol08.Tf;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 100)
				{
					return pdfrender4net_symbol08.Td;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 68)
				{
					return pdfrender4net_symbol08.TD;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 42)
				{
					return pdfrender4net_symbol08.TStar;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 106)
				{
					return pdfrender4net_symbol08.Tj;
				}
				if (operatorBytes[0] == 84 && operatorBytes[1] == 74)
				{
					return pdfrender4net_symbol08.TJ;
				}
				// The pair 'by' is matched only to report UnknownOp, the same result as an
				// overlong token.
				if (operatorBytes[0] == 98 && operatorBytes[1] == 121)
				{
					return pdfrender4net_symbol08.UnknownOp;
				}
			}
			// Only scn and SCN are three bytes long; as with sc and SC, lower case is the
			// non-stroking form and upper case the stroking form.
			if (operatorBytes.Length == 3)
			{
				if (operatorBytes[0] == 115 && operatorBytes[1] == 99 && operatorBytes[2] == 110)
				{
					return pdfrender4net_symbol08.scn;
				}
				if (operatorBytes[0] == 83 && operatorBytes[1] == 67 && operatorBytes[2] == 78)
				{
					return pdfrender4net_symbol08.SCN;
				}
			}
			// Any token longer than three bytes is UnknownOp, whatever its content.
			if (operatorBytes.Length > 3)
			{
				return pdfrender4net_symbol08.UnknownOp;
			}
			// A one-, two- or three-byte token that matched nothing above falls through to n
			// rather than UnknownOp, so 'x' or 'zz' return n.
			return pdfrender4net_symbol08.n;
		}
	}
}
