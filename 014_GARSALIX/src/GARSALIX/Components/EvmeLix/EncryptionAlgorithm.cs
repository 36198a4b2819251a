/*
 * Two algorithm choices; Aes is 0, so a zero value means Aes.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum EncryptionAlgorithm
    {
        Aes,
        RC4
    }
}
