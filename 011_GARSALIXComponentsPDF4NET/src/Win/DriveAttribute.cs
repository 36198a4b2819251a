/*
 * A base type whose CloseProject returns null unless a subclass overrides the (input, inOff,
 * inLen) form; the one-argument form passes the whole array.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal abstract class DriveAttribute
	{
		protected DriveAttribute()
		{
		}
	
		internal byte[] CloseProject(byte[] input)
		{
			return CloseProject(input, 0, input.Length);
		}

		internal virtual byte[] CloseProject(byte[] input, int inOff, int inLen)
		{
			return null;
		}
	}
}
