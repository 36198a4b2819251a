/*
 * A collection of SolutionStack items whose JoinConnection adds up each stack's ConnectDisk; an
 * empty collection gives 0.0.
 */
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class AspectConverter : Collection<SolutionStack>
	{
		internal double JoinConnection
		{
			get
			{
				double total = 0.0;
				int i = 0;
				while (i < base.Count)
				{
					total += base[i].ConnectDisk;
					int next = i + 1;
					i = next;
				}
				return total;
			}
		}

		internal AspectConverter()
		{
		}
	}
}
