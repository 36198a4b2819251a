/*
 * Lists the operators of a page content stream, with their names following the operator spellings.
 */
#region Using directives

using System.Windows.Forms;
using System.Xml.Serialization;

#endregion
namespace evmelix_symbol051
{
    internal enum evmelix_symbol011 : int
    {
        /// <summary>
        /// No values are given explicitly, so inserting or reordering members renumbers everything
        /// that follows. InvalidOp is 0, the default, and UnknownOp is 1.
        /// </summary>
        InvalidOp,
        UnknownOp,
        n,
        q,
        Q,
        cm,
        gs,
        w,
        M,
        J,
        j,
        d,
        CS,
        cs,
        RG,
        rg,
        K,
        k,
        G,
        g,
        SC,
        SCN,
        sc,
        scn,
        sh,
        m,
        l,
        c,
        v,
        y,
        h,
        re,
        Do,
        BI,
        ID,
        EI,
        S,
        s,
        f,
        fStar,
        B,
        b,
        BStar,
        bStar,
        W,
        WStar,
        BT,
        ET,
        Tm,
        Tc,
        Tw,
        Tz,
        TL,
        Tr,
        Ts,
        Tf,
        Td,
        TD,
        TStar,
        Tj,
        TJ,
        Tnl,
        Tnls,
    }
}
