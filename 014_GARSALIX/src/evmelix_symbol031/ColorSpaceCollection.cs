/*
 * A read-only list of ColorSpace objects; ReadOnlyCollection wraps the given list rather than
 * copying it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using evmelix_symbol02;
using GARSALIX.Components.EvmeLix.Graphics;

namespace evmelix_symbol031
{
    internal class ColorSpaceCollection : ReadOnlyCollection<global::evmelix_symbol021.ColorSpace>
    {
        internal ColorSpaceCollection(IList<global::evmelix_symbol021.ColorSpace> colorspaces)
            : base(colorspaces)
        {
        }
    }
}
