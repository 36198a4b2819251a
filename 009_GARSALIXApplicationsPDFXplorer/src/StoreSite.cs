/*
 * Wraps a SymbolTree in the AspectService base and exposes it as JoinEmulator. JoinEmulator gives
 * null if previousLock holds another type.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	using DevExpress.XtraTreeList.Nodes;

	public class StoreSite : AspectService
	{
		public StoreSite(SymbolTree keywordID) : base(keywordID)
		{
		}

		public SymbolTree JoinEmulator
		{
			get	{ return previousLock as SymbolTree; }
		}
	}
}
