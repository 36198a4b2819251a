/*
 * Mutable record that pairs a key with a descendant font name and a width list, each exposed
 * through a get/set property.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ConnectionType
	{
		private string key;
		private string descendantFontName;
		private string[] widths;
		/// <summary>
		/// The constructor does not set this, so it stays null until ReduceWindow is assigned.
		/// </summary>
		private EmulatorService list;

		internal ConnectionType(string key, string descendantFontName, string[] widths)
		{
			this.key = key;
			this.descendantFontName = descendantFontName;
			this.widths = widths;
		}
		internal string PrintDatabase
		{
			get { return key; }
			set { key = value; }
		}
		internal string SortIcon
		{
			get { return descendantFontName; }
			set { descendantFontName = value; }
		}
		internal string[] RebuildControl
		{
			get { return widths; }
			set { widths = value; }
		}
		
		internal EmulatorService ReduceWindow
		{
			get { return list; }
			set { list = value; }
		}
	}
}
