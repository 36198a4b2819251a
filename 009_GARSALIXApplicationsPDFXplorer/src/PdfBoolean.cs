namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Boolean object. SaveConnection and ClearDomain are shared true and false instances.
	/// </summary>
	public class PdfBoolean : PdfObject
	{
		private static PdfBoolean trueValue;

		private static PdfBoolean falseValue;

		private bool value;

		public PdfBoolean()
		{
			dataMap = SymbolEditor.Boolean;
		}

		public PdfBoolean(bool value) : this()
		{
			this.value = value;
		}

		internal static PdfBoolean SaveConnection
		{
			get { return trueValue ?? (trueValue = new PdfBoolean(true)); }
		}

		internal static PdfBoolean ClearDomain
		{
			get { return falseValue ?? (falseValue = new PdfBoolean(false)); }
		}

		public bool EditPage
		{
			get { return value; }
			set
			{
				this.value = value;
				RaiseChanged();
			}
		}

		public override string ToString()
		{
			return value ? "true" : "false";
		}

		internal override void WriteTo(MethodStream src, long nextPropStore)
		{
			PdfDictionary.WriteText(src, ToString());
		}

		protected internal override bool IsEqualTo(PdfObject src)
		{
			PdfBoolean other = src as PdfBoolean;
			return other != null && other.value == value;
		}

		internal override PdfObject DeepCopy()
		{
			return new PdfBoolean(value);
		}
	}
}
