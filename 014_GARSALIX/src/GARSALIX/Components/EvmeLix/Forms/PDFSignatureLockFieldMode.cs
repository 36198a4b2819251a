/*
 * Signature field lock modes: All 0, Include 1 and Exclude 2.
 */
namespace GARSALIX.Components.EvmeLix.Forms
{
    public enum PDFSignatureLockFieldMode
    {
        All,
        Include,
        Exclude
    }
}
