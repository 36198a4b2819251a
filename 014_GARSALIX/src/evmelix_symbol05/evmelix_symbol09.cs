/*
 * Derives from evmelix_symbol021 with Type fixed at 1, passing three curves and three colorants
 * straight to the base constructor in the order given; the static evmelix_symbol01 wraps that
 * constructor and returns the new object typed as the base class.
 */
using System;

namespace evmelix_symbol05
{
	internal class evmelix_symbol09 : global::evmelix_symbol001.evmelix_symbol021
	{
		internal override int Type
		{
			get
			{
				return 1;
			}
		}

		protected internal evmelix_symbol09(global::evmelix_symbol02.evmelix_symbol001 rcurve, global::evmelix_symbol02.evmelix_symbol001 gcurve, global::evmelix_symbol02.evmelix_symbol001 bcurve, global::evmelix_symbol08.ay rcolorant, global::evmelix_symbol08.ay gcolorant, global::evmelix_symbol08.ay bcolorant)
			: base(rcurve, gcurve, bcurve, rcolorant, gcolorant, bcolorant)
		{
		}

		internal static global::evmelix_symbol001.evmelix_symbol021 evmelix_symbol01(global::evmelix_symbol02.evmelix_symbol001 rcurve, global::evmelix_symbol02.evmelix_symbol001 gcurve, global::evmelix_symbol02.evmelix_symbol001 bcurve, global::evmelix_symbol08.ay rcolorant, global::evmelix_symbol08.ay gcolorant, global::evmelix_symbol08.ay bcolorant)
		{
			return new evmelix_symbol09(rcurve, gcurve, bcurve, rcolorant, gcolorant, bcolorant);
		}
	}
}
