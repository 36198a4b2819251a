namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Base of the gradient fill that ConditionType is (StoreHelper shows its two end colours and
	/// points): UpdateAction is the dictionary the fill is read from and written to, FormatConfig
	/// the colour space its colours are made in, and AllocateMenu writes pending changes back.
	/// Written from ConditionType, its one subclass.
	/// </summary>
	public class Options
	{
		private ConnectionList values;

		public Options() : this(new ConnectionList())
		{
		}

		internal Options(ConnectionList values)
		{
			this.values = values;
		}

		internal ConnectionList UpdateAction
		{
			get { return values; }
		}

		internal DatabaseEditor FormatConfig { get; set; }

		internal virtual void AllocateMenu()
		{
		}
	}
}
