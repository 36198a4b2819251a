/*
 * Holds five shared PDF name objects. Each is created once, when the class is first used, from a
 * string looked up by number through ConditionType.CloneToolbox. Instances carry no state.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Security.Cryptography;

namespace GARSALIX.Components.PDF4NET.Win 
{
	internal class DirectoryEditor 
	{
		public DirectoryEditor() {}
		internal static PDFCosName userDataAvailable = new PDFCosName(ConditionType.CloneToolbox(99438));

		internal static PDFCosName uriDisposed= new PDFCosName(ConditionType.CloneToolbox(99491));

		internal static PDFCosName currentNode = new PDFCosName(ConditionType.CloneToolbox(99518));
		internal static PDFCosName dataHandle = new PDFCosName(ConditionType.CloneToolbox(99565));
		internal static PDFCosName categoryEnabled = new PDFCosName(ConditionType.CloneToolbox(99600));
	}
}
