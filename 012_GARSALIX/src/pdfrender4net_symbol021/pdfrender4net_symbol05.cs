/*
 * Holds four 32-bit values, and unpacks the first as a four-character tag.
 */
namespace pdfrender4net_symbol021
{
	internal class pdfrender4net_symbol05
	{
		public uint si;

		public uint pdfrender4net_symbol01;

		public uint pdfrender4net_symbol02;

		public uint pdfrender4net_symbol03;

		[global::System.Runtime.CompilerServices.SpecialName]
		public string pdfrender4net_symbol00()
		{
			// Unpacks si high byte first, so 0x41424344 gives "ABCD". This reverses the tag
			// packing used by the big-endian reader.
			return string.Format("{0}{1}{2}{3}", new object[]
			{
				(char)(this.si >> 24 & 255u),
				(char)(this.si >> 16 & 255u),
				(char)(this.si >> 8 & 255u),
				(char)(this.si & 255u)
			});
		}
	}
}
