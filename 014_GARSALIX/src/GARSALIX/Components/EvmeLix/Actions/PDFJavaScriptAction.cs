namespace GARSALIX.Components.EvmeLix.Actions
{
	using GARSALIX.Components.PDFEngine.PDFObjects;

	/// <summary>
	/// A JavaScript action (/S /JavaScript, script in /JS). The library keeps and writes the
	/// script; it has no script engine, so executing the action does nothing.
	/// </summary>
	public class PDFJavaScriptAction : PDFAction
	{
		public PDFJavaScriptAction()
		{
			this.GetDictionary()["/S"] = new PDFName("/JavaScript");
		}

		public PDFJavaScriptAction(string script)
			: this()
		{
			this.Script = script;
		}

		internal PDFJavaScriptAction(PDFDictionary actionDictionary)
			: base(actionDictionary)
		{
		}

		public string Script
		{
			get { return this.GetDictionary().GetText("/JS", ""); }
			set { this.GetDictionary().SetString("/JS", value); }
		}
	}
}
