/*
 * Five font faces, from Helvetica at 0 to ZapfDingbats at 4.
 */
namespace GARSALIX.Components.EvmeLix.Graphics.Fonts
{
    public enum PDFFontFace
    {
        Helvetica,
        TimesRoman,
        Courier,
        Symbol,
        ZapfDingbats
    }
}
