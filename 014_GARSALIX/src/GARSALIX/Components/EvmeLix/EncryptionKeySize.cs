/*
 * Key size choices numbered 0 to 2; the numbers are not bit counts.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum EncryptionKeySize
    {
        Use40BitKey,
        Use128BitKey,
        Use256BitKey
    }
}
