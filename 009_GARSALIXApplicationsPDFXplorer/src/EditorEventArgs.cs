/*
 * Each reader fills the caller's buffer with stream.Read and combines its bytes with shifts. The
 * narrower or signed variants reuse wider ones: RebuildToolbar casts ToggleDialog and DeployEditor
 * casts DeleteDomain. SearchFile and BuildFile turn the raw integers into fractional values by
 * dividing by a constant. The buffer is shared scratch space, so every call overwrites its
 * contents.
 */
using System.ComponentModel;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Provides a number of static methods that read big-endian values from a stream.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Never)]
	public class EditorEventArgs
	{

		/// <summary>
		/// Returns -1 at the end of the stream, as Stream.ReadByte does, instead of a byte value.
		/// </summary>
		public static int ExtractControl (System.IO.Stream stream)
		{
			return stream.ReadByte ();
		}

		/// <summary>
		/// The integer part is the 16-bit value shifted right, with extra bits ORed in when it
		/// passes a mask test, and it is negative after the short cast whenever bit 15 ends up set;
		/// the masked low bits divided by a constant are added as the fraction.
		/// </summary>
		public static double SearchFile (System.IO.Stream stream, byte[] buffer)
		{
			ushort firstLabeler =
				DeleteDomain (stream, buffer);

			ushort integerPart = (ushort)
				(firstLabeler >>
				QueueHelper.SearchFile (65105));
			if ((integerPart & 
				QueueHelper.SearchFile (65109)) ==
				QueueHelper.SearchFile (65113))
			{
				integerPart = (ushort)
					(integerPart |
					QueueHelper.SearchFile (65117));
			}
			short integerPartS = (short)integerPart;

			return integerPartS + (firstLabeler & 
				QueueHelper.SearchFile (65121)) /
				QueueHelper.ToggleDialog (65125);
		}

		public static uint RebuildToolbar (System.IO.Stream stream, byte[] buffer)
		{
			return (uint)ToggleDialog (stream, buffer);
		}

		/// <summary>
		/// Four shifted buffer bytes are added rather than ORed; a large first byte can make the
		/// int negative, and the uint cast in RebuildToolbar keeps the same bits.
		/// </summary>
		public static int ToggleDialog (System.IO.Stream stream, byte[] buffer)
		{
			int count = stream.Read (buffer,
				QueueHelper.SearchFile (65129),
				QueueHelper.SearchFile (65133));
			return (buffer[
				QueueHelper.SearchFile (65137)] <<
					QueueHelper.SearchFile (65141)) +
				(buffer [
					QueueHelper.SearchFile (65145)] <<
					QueueHelper.SearchFile (65149)) +
				(buffer [
					QueueHelper.SearchFile (65153)] <<
					QueueHelper.SearchFile (65157)) +
				buffer [
					QueueHelper.SearchFile (65161)];
		}

		/// <summary>
		/// Adds three shifted buffer bytes as uint, so the result cannot be negative.
		/// </summary>
		public static uint ToggleAssistant (System.IO.Stream stream, byte[] buffer)
		{
			int count = stream.Read (buffer,
				QueueHelper.SearchFile (65165),
				QueueHelper.SearchFile (65169));
			return ((uint)buffer [
				QueueHelper.SearchFile (65173)] <<
					QueueHelper.SearchFile (65177)) +
				((uint)buffer [
					QueueHelper.SearchFile (65181)] <<
					QueueHelper.SearchFile (65185)) +
				(uint)buffer [
					QueueHelper.SearchFile (65189)];
		}

		public static double BuildFile (System.IO.Stream stream, byte[] buffer)
		{
			// The unsigned value passes through float before it is divided by the constant.
			return (float)RebuildToolbar (stream, buffer) /
				QueueHelper.ToggleDialog (65193);
		}

		public static ushort DeleteDomain (System.IO.Stream stream, byte[] buffer)
		{
			stream.Read (buffer,
				QueueHelper.SearchFile (65197),
				QueueHelper.SearchFile (65201));
			// Combines two buffer bytes, the first shifted, and casts the sum to ushort.
			return (ushort)
				((buffer [
					QueueHelper.SearchFile (65205)] <<
					QueueHelper.SearchFile (65209)) +
				buffer [QueueHelper.SearchFile (65213)]);
		}

		public static short DeployEditor (System.IO.Stream stream, byte[] buffer)
		{
			return (short)DeleteDomain (stream, buffer);
		}
	}
}
