/*
 * Declares a plain struct that holds an integer, a float and a string side by side. Also declares
 * an enum of stock drawing objects whose values are mostly implicit.
 */
using System;

namespace pdf4net_symbol000011
{
	internal struct MixedValue
	{
		/// <summary>
		/// Integer value
		/// </summary>
		public int IntValue;

		/// <summary>
		/// Floating point value
		/// </summary>
		public float FloatValue;

		/// <summary>
		/// String value
		/// </summary>
		public string StringValue;
	}

    internal enum StockObject
    {
        WhiteBrush = 0,
        LtGrayBrush,
        GrayBrush,
        DkGrayBrush,
        BlackBrush,
        NullBrush,
        WhitePen,
        BlackPen,
        NullPen,
        /// <summary>
        /// Value 9 is skipped here. The following members count up by one to DcPen at 19.
        /// </summary>
        OemFixedFont = 10,
        AnsiFixedFont,
        AnsiVarFont,
        SystemFont,
        DeviceDefaultFont,
        DefaultPalette,
        SystemFixedFont,
        DefaultGuiFont,
        DcBrush = 18,
        DcPen
    }
}
