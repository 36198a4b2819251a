/*
 * Takes a snapshot of a tile's coding style, progression order and quality layer count from
 * TileInfo at construction, and exposes them through read-only properties typed with the Jpeg2k
 * enums.
 */
using BitMiracle.Jpeg2k;

internal class TileSettings
{
    private readonly J2kTileCodingStyle codingStyle;

    private readonly J2kProgressionOrder progressionOrder;

    private readonly int qualityLayerCount;

    public J2kTileCodingStyle CodingStyle
    {
        get
        {
            return codingStyle;
        }
    }

    public J2kProgressionOrder ProgressionOrder
    {
        get
        {
            return progressionOrder;
        }
    }

    public int QualityLayerCount
    {
        get
        {
            return qualityLayerCount;
        }
    }

    public TileSettings(TileInfo tileInfo)
    {
        // These are plain casts, so numeric values carry over unchanged, including values that no
        // enum member names.
        codingStyle = (J2kTileCodingStyle)tileInfo.CodingStyle;
        progressionOrder = (J2kProgressionOrder)tileInfo.ProgressionOrder;
        qualityLayerCount = (int)tileInfo.LayerCount;
    }
}
