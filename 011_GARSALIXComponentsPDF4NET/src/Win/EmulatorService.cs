/*
 * List of ConnectionType entries; this is the type DatabaseDictionary exposes as its parsed
 * entries.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal sealed class EmulatorService : List<ConnectionType>
	{
		internal EmulatorService(DatabaseDictionary dict)
		{

		}
	}
}
