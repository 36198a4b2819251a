namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Width lookup that derives its result from the length of the byte table rather than from an
	/// entry for the character code.
	/// </summary>
	internal class LineDictionary : ProcessQueue
	{

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="LineDictionary"/> class
		/// </summary>
		internal LineDictionary()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LineDictionary"/> class
		/// </summary>
		/// <param name="charCode">Character code of the character that we are extracting width</param>
		/// <param name="firstChar">First character in the font widths table</param>
		/// <param name="widths">Font widths table</param>
		internal LineDictionary(char charCode, int firstChar, byte[] widths)
			: base(charCode, firstChar, widths){
		}
		#endregion
		internal override double RegisterPath(double value)
		{
			double result = 0.0;
			if (containerSet != null)
			{
				// Result is twice the table length minus one, so a 10-byte table gives 19; a
				// missing table yields 0.
				result = 2 * containerSet.Length - 1;
			}
			return result;
		}
	}
}
