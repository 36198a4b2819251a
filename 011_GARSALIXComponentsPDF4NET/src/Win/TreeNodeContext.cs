/*
 * A name object that, when saved, writes its stored value as is, without the
 * ReferenceSettings.AddBuilder step that PDFCosName applies.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class TreeNodeContext : PDFCosName
	{
		public TreeNodeContext(string name) : base(name) { }

		internal override void SaveDirectory(MethodSite saveContext, long objectNumber)
		{
		   ToolboxService.SortEmulator(saveContext.UncheckAspect, value);
		}
	}
}
