/*
 * Declares a tiled, multi-component image source. It exposes the nominal tile size, the component
 * count, the current tile index and the upper-left corner of the current tile part. It also has
 * per-component queries, per-pixel queries by x, y and component, tile selection by tile x and y,
 * and two members that take a data block and return one of the same type.
 */
using System.Windows.Forms;
using GARSALIX.Components.EvmeLix;

namespace evmelix_symbol041
{
    internal interface evmelix_symbol01
    {
        int NomTileWidth { get; }

        int NomTileHeight { get; }

        int NumComps { get; }

        int TileIdx { get; }

        int TilePartULX { get; }

        int TilePartULY { get; }

        int evmelix_symbol06 (int component);

        int evmelix_symbol07 (int component);

        int evmelix_symbol08 (int component);

        int evmelix_symbol09 (int component);

        int evmelix_symbol001 (int component);

        int evmelix_symbol011 (int component);

        int evmelix_symbol021 (int x, int y, int component);

        int evmelix_symbol031 (int x, int y, int component);

        /// <summary>
        /// This takes the component first and y second, while the member after it takes them in the
        /// opposite order.
        /// </summary>
        int evmelix_symbol041 (int component, int y);

        int evmelix_symbol051 (int y, int component);

        void evmelix_symbol061 (int tileX, int tileY);

        void evmelix_symbol071 ();

        global::evmelix_symbol08.evmelix_symbol051 evmelix_symbol081 (global::evmelix_symbol08.evmelix_symbol051 block);

        int evmelix_symbol091 (int tileX, int tileY);

        int evmelix_symbol002 (int tileX, int tileY);

        int evmelix_symbol012 (int value);

        int evmelix_symbol022 (int value);

        global::evmelix_symbol08.evmelix_symbol051 evmelix_symbol032 (global::evmelix_symbol08.evmelix_symbol051 block);

        int evmelix_symbol042 ();

        global::evmelix_symbol081.evmelix_symbol001 evmelix_symbol052 (int x, int y);
    }
}
