/*
 * Plain mutable record of eleven integer metrics: bounding box, advance, bearings, ascent,
 * descent, line gap and cap height.
 */
using System.CodeDom.Compiler;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

namespace FontParsing
{
	internal class FontBoundsInfo
	{
		public int XMin;

		public int YMin;

		public int XMax;

		public int YMax;

		public int AdvanceWidth;

		public int LeftSideBearing;

		public int RightSideBearing;

		public int Ascent;

		public int Descent;

		public int LineGap;

		public int CapHeight;
	}
}
