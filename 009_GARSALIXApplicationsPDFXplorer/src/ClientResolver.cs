namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Boolean object. SaveConnection and ClearDomain are shared true and false instances.
	/// </summary>
	public class ClientResolver : PdfObject
	{
		private static ClientResolver trueValue;

		private static ClientResolver falseValue;

		private bool value;

		public ClientResolver()
		{
			dataMap = SymbolEditor.Boolean;
		}

		public ClientResolver(bool value) : this()
		{
			this.value = value;
		}

		internal static ClientResolver SaveConnection
		{
			get { return trueValue ?? (trueValue = new ClientResolver(true)); }
		}

		internal static ClientResolver ClearDomain
		{
			get { return falseValue ?? (falseValue = new ClientResolver(false)); }
		}

		public bool EditPage
		{
			get { return value; }
			set
			{
				this.value = value;
				LoadGroup();
			}
		}

		public override string ToString()
		{
			return value ? "true" : "false";
		}

		internal override void NavigateTextFile(MethodStream src, long nextPropStore)
		{
			ConnectionList.WriteText(src, ToString());
		}

		protected internal override bool ExitTemplate(PdfObject src)
		{
			ClientResolver other = src as ClientResolver;
			return other != null && other.value == value;
		}

		internal override PdfObject RegisterConfig()
		{
			return new ClientResolver(value);
		}
	}
}
