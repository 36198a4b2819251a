/*
 * Two graphic engine choices; GdiPlus is zero, so it is the default.
 */
namespace GARSALIX.Components.PDFRender4NET
{
    public enum PDFGraphicEngine
    {
        GdiPlus = 0,
        Quadrifoglio = 1,
    }
}
