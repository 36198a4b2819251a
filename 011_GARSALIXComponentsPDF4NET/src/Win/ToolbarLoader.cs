/*
 * Base whose ShowPane returns null unless a subclass overrides it.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ToolbarLoader
    {
        public ToolbarLoader()
        {
        }

        internal virtual byte[] ShowPane(byte[] data)
        {
            return null;
        }
    }
}
