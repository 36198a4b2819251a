/*
 * Holds as constants the full embedded-resource names of five cursor files: hand, zoom in, zoom
 * out, dynamic zoom and marquee zoom. The class has no fields or behavior beyond an empty
 * constructor, so the names are read through the class name.
 */
using System.Windows.Forms;

namespace evmelix_symbol071
{
    internal class evmelix_symbol08
    {
        public const string evmelix_symbol00 = "GARSALIX.Components.EvmeLix.GARSALIX.EvmeLix.Resources.Hand.cur";
        public const string evmelix_symbol01 = "GARSALIX.Components.EvmeLix.GARSALIX.EvmeLix.Resources.ZoomIn.cur";
        public const string evmelix_symbol02 = "GARSALIX.Components.EvmeLix.GARSALIX.EvmeLix.Resources.ZoomOut.cur";
        public const string evmelix_symbol03 = "GARSALIX.Components.EvmeLix.GARSALIX.EvmeLix.Resources.ZoomDynamic.cur";
        public const string evmelix_symbol04 = "GARSALIX.Components.EvmeLix.GARSALIX.EvmeLix.Resources.ZoomMarquee.cur";

        public evmelix_symbol08 ()
        {
        }
    }
}
