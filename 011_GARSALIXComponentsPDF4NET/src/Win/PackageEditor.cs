/*
 * Base class whose one-argument Transform forwards the whole array to the range overload, which
 * returns null unless overridden.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal abstract class PackageEditor
    {
        protected PackageEditor()
        {
        }

        internal byte[] Transform(byte[] src) 
        {
            return Transform(src, 0, src.Length);
        }


		internal virtual byte[] Transform(byte[] src, int offset, int count) 
		{
			return null;
		}
    }
}
