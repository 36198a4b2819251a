/*
 * Holds five integer fields with no behavior; each starts at zero.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ViewEditor
	{
		internal int lastHandler;
		internal int managerMap;
		internal int messageCount;
		internal int managerPosition;
		internal int activeWindow;
		public ViewEditor()
		{			
		}
	}
}
