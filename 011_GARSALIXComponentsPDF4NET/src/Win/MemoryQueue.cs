/*
 * Integer codes for the five PNG chunk types named beside them, so chunk type fields can be
 * matched as numbers.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class MemoryQueue
	{
		internal const int PngIhdr = 1229472850; //IHDR
		internal const int PngPlte = 1347179589; //PLTE
		internal const int PngIdat = 1229209940; //IDAT
		internal const int PngIend = 1229278788; //IEND
		internal const int PngTrns = 1951551059; //tRNS
	}
}
