using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.PDFFile;

namespace pdf4net_symbol00005
{
	/// <summary>
	/// Bevel is 0x1000 and Miter is 0x2000, clear of the end cap bits. Round is 0.
	/// </summary>
	internal enum PenJoin
	{
		/// <summary>
		/// Use rounded edges
		/// </summary>
		Round =		0,
		
		/// <summary>
		/// Use beveled edges (flat)
		/// </summary>
		Bevel =		4096,
		/// <summary>
		/// Use mitered edges (sharp)
		/// </summary>
		Miter =		8192
	}

	/// <summary>
	/// Brush types.
	/// </summary>
	internal enum BrushStyle
	{
		/// <summary>
		/// Solid.
		/// </summary>
		Solid = 0,

		/// <summary>
		/// Null through MonoPattern take implicit values 1 to 9, following Solid at 0.
		/// </summary>
		Null,

		Hatched,
		Pattern,
		Indexed,
		DibPattern,
		BibPatternPT,
		Pattern8x8,
		DibPattern8x8,
		MonoPattern
	}
}
