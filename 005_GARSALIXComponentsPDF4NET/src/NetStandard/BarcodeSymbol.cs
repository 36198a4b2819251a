using GARSALIX.Components.PDF4NET.Graphics;


namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// A barcode symbol: its character, its value and the widths of its bars and spaces.
	/// </summary>
	internal class BarcodeSymbol
	{
		// The same members under the names the barcode classes use.
		internal int ResolveDisk { get { return this.value; } }
		internal byte[] ClearEditor { get { return this.bars; } }
		internal byte[] data { get { return this.bars; } }
		internal double ResolvePartition(double wideRatio) { return GetWidth(wideRatio); }
		/// <summary>
		/// The character of this symbol.
		/// </summary>
		protected char symbol;

		/// <summary>
		/// The value of this symbol.
		/// </summary>
		protected int value;

		/// <summary>
		/// The widths of the bars and spaces of this symbol.
		/// </summary>
		protected byte[] bars;

		/// <summary>
		/// Creates a new barcode symbol.
		/// </summary>
		internal BarcodeSymbol()
		{
		}

		internal BarcodeSymbol(char symbol, int value, byte[] bars)
		{
			this.symbol = symbol;
			this.value = value;
			this.bars = bars;
		}

		/// <summary>
		/// Gets the character.
		/// </summary>
		/// <value>The character.</value>
		internal char Symbol
		{
			get
			{
				return this.symbol;
			}
			set
			{
				this.symbol = value;
			}
		}

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <value>The value.</value>
		internal int Value
		{
			get
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		/// <summary>
		/// Gets the widths of the bars and spaces.
		/// </summary>
		/// <value>The bars.</value>
		internal byte[] Bars
		{
			get
			{
				return this.bars;
			}
			set
			{
				this.bars = value;
			}
		}

		/// <summary>
		/// With wideRatio 1 the element widths are summed. Otherwise every element wider than 1
		/// counts as wideRatio modules and every other element as 1. For example, {1,2,1} with
		/// ratio 3 gives 5.
		/// </summary>
		internal virtual double GetWidth(double wideRatio)
		{
			double result = 0;
			double moduleWidth = 1;
			// A symbol without bars has width 0.
			if (bars != null)
			{
				if (wideRatio == 1)
				{
					for (int i = 0; i < bars.Length; i++)
					{
						result += bars[i];
					}
				}
				else
				{
					for (int j = 0; j < bars.Length; j++)
					{
						if (bars[j] > 1)
						{
							result += wideRatio * moduleWidth;
						}
						else
						{
							result += moduleWidth;
						}
					}
				}
			}
			return result;
		}
	}

	/// <summary>
	/// A barcode symbol whose width is twice its bar count less one.
	/// </summary>
	internal class ModuleBarcodeSymbol : BarcodeSymbol
	{
		internal ModuleBarcodeSymbol()
		{
		}

		internal ModuleBarcodeSymbol(char symbol, int value, byte[] bars) : base(symbol, value, bars)
		{
		}

		/// <summary>
		/// Gets the width of this symbol.
		/// </summary>
		/// <value>The width.</value>
		internal override double GetWidth(double wideRatio)
		{
			double result = 0;
			if (bars != null)
			{
				// Element values and wideRatio are ignored here. Four elements give 2*4-1 = 7
				// modules.
				result = 2 * bars.Length - 1;
			}
			return result;
		}
	}
}
