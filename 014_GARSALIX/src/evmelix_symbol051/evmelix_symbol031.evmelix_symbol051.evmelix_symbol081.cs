/*
 * Classifies an operator token given as raw bytes into an evmelix_symbol001 value.
 * evmelix_symbol00 branches first on the token length, then compares the bytes exactly against a
 * fixed set of one-, two- and three-byte patterns and returns at the first match. Null or empty
 * input gives InvalidOp, anything longer than three bytes gives UnknownOp, and a one- to
 * three-byte token with no match falls through to n.
 */
using evmelix_symbol021;

namespace evmelix_symbol051
{
	class evmelix_symbol061 
	{
#region (internal) Static Method(s)
/// <summary>
/// Each pattern is unique within its length and every match returns at once, so the order of the
/// checks does not change the result.
/// </summary>
internal static evmelix_symbol051.evmelix_symbol001 evmelix_symbol00(byte[] b)
{
	// The null test comes before any Length access, so a null token gets a result instead of
	// throwing.
	if (b == null || b.Length == 0)
	{
		return evmelix_symbol051.evmelix_symbol001.InvalidOp;
	}
	// A one-byte value not listed here skips the two- and three-byte blocks, whose length tests
	// fail, and ends at the final return of n.
	if (b.Length == 1)
	{
		if (b[0] == 113)
		{
			return evmelix_symbol051.evmelix_symbol001.q;
		}
		if (b[0] == 81)
		{
			return evmelix_symbol051.evmelix_symbol001.Q;
		}
		if (b[0] == 119)
		{
			return evmelix_symbol051.evmelix_symbol001.w;
		}
		if (b[0] == 77)
		{
			return evmelix_symbol051.evmelix_symbol001.M;
		}
		if (b[0] == 74)
		{
			return evmelix_symbol051.evmelix_symbol001.J;
		}
		if (b[0] == 106)
		{
			return evmelix_symbol051.evmelix_symbol001.j;
		}
		if (b[0] == 100)
		{
			return evmelix_symbol051.evmelix_symbol001.d;
		}
		if (b[0] == 75)
		{
			return evmelix_symbol051.evmelix_symbol001.K;
		}
		if (b[0] == 107)
		{
			return evmelix_symbol051.evmelix_symbol001.k;
		}
		if (b[0] == 71)
		{
			return evmelix_symbol051.evmelix_symbol001.G;
		}
		if (b[0] == 103)
		{
			return evmelix_symbol051.evmelix_symbol001.g;
		}
		if (b[0] == 83)
		{
			return evmelix_symbol051.evmelix_symbol001.S;
		}
		if (b[0] == 115)
		{
			return evmelix_symbol051.evmelix_symbol001.s;
		}
		// This is the only one-byte case where two different values give the same result; both
		// return f.
		if (b[0] == 102 || b[0] == 70)
		{
			return evmelix_symbol051.evmelix_symbol001.f;
		}
		if (b[0] == 66)
		{
			return evmelix_symbol051.evmelix_symbol001.B;
		}
		if (b[0] == 98)
		{
			return evmelix_symbol051.evmelix_symbol001.b;
		}
		if (b[0] == 87)
		{
			return evmelix_symbol051.evmelix_symbol001.W;
		}
		if (b[0] == 110)
		{
			return evmelix_symbol051.evmelix_symbol001.n;
		}
		if (b[0] == 109)
		{
			return evmelix_symbol051.evmelix_symbol001.m;
		}
		if (b[0] == 108)
		{
			return evmelix_symbol051.evmelix_symbol001.l;
		}
		if (b[0] == 99)
		{
			return evmelix_symbol051.evmelix_symbol001.c;
		}
		if (b[0] == 118)
		{
			return evmelix_symbol051.evmelix_symbol001.v;
		}
		if (b[0] == 121)
		{
			return evmelix_symbol051.evmelix_symbol001.y;
		}
		if (b[0] == 104)
		{
			return evmelix_symbol051.evmelix_symbol001.h;
		}
		if (b[0] == 39)
		{
			return evmelix_symbol051.evmelix_symbol001.Tnl;
		}
		if (b[0] == 34)
		{
			return evmelix_symbol051.evmelix_symbol001.Tnls;
		}
	}
	// Two-byte tokens are matched on both bytes. A pair whose first byte is a valid one-byte
	// operator is not retried as one, so an unmatched pair also ends at n.
	if (b.Length == 2)
	{
		if (b[0] == 103 && b[1] == 115)
		{
			return evmelix_symbol051.evmelix_symbol001.gs;
		}
		if (b[0] == 102 && b[1] == 42)
		{
			return evmelix_symbol051.evmelix_symbol001.fStar;
		}
		if (b[0] == 66 && b[1] == 42)
		{
			return evmelix_symbol051.evmelix_symbol001.BStar;
		}
		if (b[0] == 98 && b[1] == 42)
		{
			return evmelix_symbol051.evmelix_symbol001.bStar;
		}
		if (b[0] == 87 && b[1] == 42)
		{
			return evmelix_symbol051.evmelix_symbol001.WStar;
		}
		if (b[0] == 99 && b[1] == 109)
		{
			return evmelix_symbol051.evmelix_symbol001.cm;
		}
		if (b[0] == 83 && b[1] == 67)
		{
			return evmelix_symbol051.evmelix_symbol001.SC;
		}
		if (b[0] == 115 && b[1] == 99)
		{
			return evmelix_symbol051.evmelix_symbol001.sc;
		}
		if (b[0] == 115 && b[1] == 104)
		{
			return evmelix_symbol051.evmelix_symbol001.sh;
		}
		if (b[0] == 67 && b[1] == 83)
		{
			return evmelix_symbol051.evmelix_symbol001.CS;
		}
		if (b[0] == 99 && b[1] == 115)
		{
			return evmelix_symbol051.evmelix_symbol001.cs;
		}
		if (b[0] == 82 && b[1] == 71)
		{
			return evmelix_symbol051.evmelix_symbol001.RG;
		}
		if (b[0] == 114 && b[1] == 103)
		{
			return evmelix_symbol051.evmelix_symbol001.rg;
		}
		if (b[0] == 114 && b[1] == 101)
		{
			return evmelix_symbol051.evmelix_symbol001.re;
		}
		if (b[0] == 68 && b[1] == 111)
		{
			return evmelix_symbol051.evmelix_symbol001.Do;
		}
		if (b[0] == 66 && b[1] == 73)
		{
			return evmelix_symbol051.evmelix_symbol001.BI;
		}
		if (b[0] == 73 && b[1] == 68)
		{
			return evmelix_symbol051.evmelix_symbol001.ID;
		}
		if (b[0] == 69 && b[1] == 73)
		{
			return evmelix_symbol051.evmelix_symbol001.EI;
		}
		if (b[0] == 66 && b[1] == 84)
		{
			return evmelix_symbol051.evmelix_symbol001.BT;
		}
		if (b[0] == 69 && b[1] == 84)
		{
			return evmelix_symbol051.evmelix_symbol001.ET;
		}
		if (b[0] == 84 && b[1] == 109)
		{
			return evmelix_symbol051.evmelix_symbol001.Tm;
		}
		if (b[0] == 84 && b[1] == 99)
		{
			return evmelix_symbol051.evmelix_symbol001.Tc;
		}
		if (b[0] == 84 && b[1] == 119)
		{
			return evmelix_symbol051.evmelix_symbol001.Tw;
		}
		if (b[0] == 84 && b[1] == 122)
		{
			return evmelix_symbol051.evmelix_symbol001.Tz;
		}
		if (b[0] == 84 && b[1] == 76)
		{
			return evmelix_symbol051.evmelix_symbol001.TL;
		}
		if (b[0] == 84 && b[1] == 114)
		{
			return evmelix_symbol051.evmelix_symbol001.Tr;
		}
		if (b[0] == 84 && b[1] == 115)
		{
			return evmelix_symbol051.evmelix_symbol001.Ts;
		}
		if (b[0] == 84 && b[1] == 102)
		{
			return evmelix_symbol051.evmelix_symbol001.Tf;
		}
		if (b[0] == 84 && b[1] == 100)
		{
			return evmelix_symbol051.evmelix_symbol001.Td;
		}
		if (b[0] == 84 && b[1] == 68)
		{
			return evmelix_symbol051.evmelix_symbol001.TD;
		}
		if (b[0] == 84 && b[1] == 42)
		{
			return evmelix_symbol051.evmelix_symbol001.TStar;
		}
		if (b[0] == 84 && b[1] == 106)
		{
			return evmelix_symbol051.evmelix_symbol001.Tj;
		}
		if (b[0] == 84 && b[1] == 74)
		{
			return evmelix_symbol051.evmelix_symbol001.TJ;
		}
		// This pair is listed explicitly and returns UnknownOp, unlike other unmatched pairs,
		// which return n.
		if (b[0] == 98 && b[1] == 121)
		{
			return evmelix_symbol051.evmelix_symbol001.UnknownOp;
		}
	}
	// Only two three-byte patterns exist; any other three-byte token also returns n.
	if (b.Length == 3)
	{
		if (b[0] == 115 && b[1] == 99 && b[2] == 110)
		{
			return evmelix_symbol051.evmelix_symbol001.scn;
		}
		if (b[0] == 83 && b[1] == 67 && b[2] == 78)
		{
			return evmelix_symbol051.evmelix_symbol001.SCN;
		}
	}
	// Every token of four or more bytes is UnknownOp without its content being inspected; for
	// example, a five-byte token returns here.
	if (b.Length > 3)
	{
		return evmelix_symbol051.evmelix_symbol001.UnknownOp;
	}
	// Reached only by tokens of one to three bytes that matched nothing. Unlisted short tokens
	// therefore get n while long tokens get UnknownOp.
	return global::evmelix_symbol051.evmelix_symbol001.n;
}
#endregion
	}
}
