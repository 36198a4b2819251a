/*
 * Two subclasses of evmelix_symbol091.evmelix_symbol051 that differ in their Type code and in what
 * they pass to the base constructor. Type 1 takes three curves and three colorants in red, green
 * and blue order, while Type 0 takes a single curve. Each class has a static evmelix_symbol01
 * factory that returns the instance typed as the shared base.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Xml.Serialization;

#endregion
namespace evmelix_symbol041
{
    internal class evmelix_symbol001 : evmelix_symbol091.evmelix_symbol051
    {
        internal override int Type { get { return 1; } }

        /// <summary>
        /// Being protected internal, this constructor is open to subclasses as well as to the
        /// factory.
        /// </summary>
        protected internal evmelix_symbol001(global::evmelix_symbol04.evmelix_symbol081 rcurve, global::evmelix_symbol04.evmelix_symbol081 gcurve, global::evmelix_symbol04.evmelix_symbol081 bcurve,
            evmelix_symbol02.evmelix_symbol041 rcolorant, evmelix_symbol02.evmelix_symbol041 gcolorant, evmelix_symbol02.evmelix_symbol041 bcolorant)
            : base(rcurve, gcurve, bcurve, rcolorant, gcolorant, bcolorant)
        {
        }

        internal static evmelix_symbol091.evmelix_symbol051 evmelix_symbol01(global::evmelix_symbol04.evmelix_symbol081 rcurve, global::evmelix_symbol04.evmelix_symbol081 gcurve, global::evmelix_symbol04.evmelix_symbol081 bcurve,
            evmelix_symbol02.evmelix_symbol041 rcolorant, evmelix_symbol02.evmelix_symbol041 gcolorant, evmelix_symbol02.evmelix_symbol041 bcolorant)
        {
            return new evmelix_symbol001(rcurve, gcurve, bcurve, rcolorant, gcolorant, bcolorant);
        }
    }

    internal class evmelix_symbol051 : evmelix_symbol091.evmelix_symbol051
    {
        internal override int Type { get { return 0; } }

        /// <summary>
        /// Because the constructor is private, the factory below is the only way to create this
        /// class.
        /// </summary>
        private evmelix_symbol051(global::evmelix_symbol04.evmelix_symbol081 curve)
            : base(curve)
        {
        }

        internal static evmelix_symbol091.evmelix_symbol051 evmelix_symbol01(global::evmelix_symbol04.evmelix_symbol081 curve)
        {
            return new evmelix_symbol051(curve);
        }
    }
}
