/*
 * Wraps a PaneSite in the AspectService base. Setting ReplaceFunction stores the value in
 * PublishSymbol and then calls SearchNode with a QueueHelper.SearchFile value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using DevExpress.XtraTreeList.Nodes;

	public class SymbolService : AspectService
	{
		public SymbolService(PaneSite keywordID) : base(keywordID)
		{
		}

		public PaneSite NavigateTextFile
		{
			get	{ return previousLock as PaneSite; }
		}

		public ActivityEventArgs ReplaceFunction
		{
			get
			{
				return NavigateTextFile.PublishSymbol;
			}

			set
			{
				NavigateTextFile.PublishSymbol = value;
                SearchNode((PackageSite)QueueHelper.SearchFile(59845), null);
            }
		}
	}
}
