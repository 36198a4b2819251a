/*
 * Assembly-internal callback that takes a DialogInvoker, a TreeNodeManager, a ProjectEditor fill
 * mode and a text-path flag, and returns nothing.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	internal delegate void SelectionTree(DialogInvoker path, TreeNodeManager gs, ProjectEditor fillMode, bool isTextPath);
}
