/*
 * Marks a fill as a pattern and carries its raw pattern bytes; Clone hands the same array to the
 * new instance rather than copying it.
 */
namespace PathOperations
{
	internal class PatternPaint : ColorCore.ColorSpace
	{
		#region Fields

		private byte[] patternData;

		#endregion

		#region Instance Constructors

		public PatternPaint(byte[] bData)
		{
			patternData= bData;
		}

		#endregion

		#region Instance Properties

		public byte[] PatternData
		{
			get{ return patternData;}
		}

		#endregion

		#region Instance Methods

		public override string ToString()
		{
			return "Pattern color";
		}
		internal override ColorCore.ColorSpace Clone()
		{
			return new PatternPaint(patternData);
		}

		#endregion
	}
}
