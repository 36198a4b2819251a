/*
 * Holds one int, one ushort and two bytes, each behind a property.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class SolutionType
	{
		private int intValue;
		private ushort shortValue;
		private byte firstByteValue;
		private byte secondByteValue;

		internal SolutionType()
		{
		}

		/// <summary>
		/// Each property reads or writes its own backing field directly with no checks, so any
		/// value set is returned unchanged.
		/// </summary>
		internal int CheckPlugin
		{
			get { return this.intValue; }
			set { this.intValue = value; }
		}

		internal ushort SortWindow
		{
			get { return this.shortValue; }
			set { this.shortValue = value; }
		}

		internal byte ExtractLine
		{
			get { return this.firstByteValue; }
			set { this.firstByteValue = value; }
		}

		internal byte DisposeRegistry
		{
			get { return this.secondByteValue; }
			set { this.secondByteValue = value; }
		}
	}
}
