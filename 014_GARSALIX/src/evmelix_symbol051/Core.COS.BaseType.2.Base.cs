/*
 * A COSBase subclass with no members of its own, which COSBoolean derives from.
 */
namespace evmelix_symbol051
{
	internal class COSPrimitive : evmelix_symbol002.COSBase
	{
		public COSPrimitive()
		{
		}
	}
}
