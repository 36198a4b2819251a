/*
 * Returns a raw string value for the given key.
 */
namespace GARSALIX.Components.EvmeLix
{
    public interface IRawPDFData
    {
        string GetRawValue(string key);
    }
}
