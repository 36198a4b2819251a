using System.Collections.ObjectModel;

namespace GARSALIX.Components.EvmeLix
{
	/// <summary>
	/// Base of the typed collections: a Collection whose insert/set/remove/clear hooks the derived
	/// collections override, with the owner kept in <c>parent</c>.
	/// </summary>
	public class PDFCollection<TItem, TOwner> : Collection<TItem>
	{
		internal TOwner parent;

		internal PDFCollection(TOwner parent)
		{
			this.parent = parent;
		}
	}
}
