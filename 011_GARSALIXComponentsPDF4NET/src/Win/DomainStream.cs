/*
 * Collection of TreeNodeStack items; IncreaseForm sums each item's AllocateBuilder value and gives
 * 0 when the collection is empty.
 */
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class DomainStream : Collection<TreeNodeStack>
	{
		internal DomainStream()
			: base()
		{
		}

		internal double IncreaseForm
		{
			get
			{
				double result = 0;
				for (int i = 0; i < Count; i++)
				{
					result += this[i].AllocateBuilder;
				}

				return result;
			}
		}
	}


}
