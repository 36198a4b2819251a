/*
 * Shows a flat list of PDF content-stream commands as a tree. AllocateNode walks the list once and
 * nests every command that follows a save-state command under it, until the matching restore-state
 * command. GetNodeToolTip supplies the text shown on each row, and each row keeps its command
 * object as its tag. A PdfDictionary is also held through a get/set property, which the shown code
 * only stores and returns.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GARSALIX.Components.PDF4NET.Graphics.Operators;
using DevExpress.XtraTreeList.Nodes;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class PcitureSet : DevExpress.XtraEditors.XtraUserControl
	{
		PdfDictionary tipsDebounce;
		public PcitureSet()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Plain accessor over tipsDebounce, with no check on set.
		/// </summary>
		public PdfDictionary UncheckTextFile
		{
			get { return tipsDebounce; }
			set { tipsDebounce = value; }
		}
		public void AllocateNode(System.Collections.Generic.List<ConfigTable> chosenFile)
		{
			// The stack holds the save-state nodes that are still open. The null pushed first
			// stands for the tree root and is never popped, because a pop needs more than one
			// entry, so Peek always succeeds and top-level rows get a null parent.
			System.Collections.Generic.Stack<TreeListNode> nodeIndex = new System.Collections.Generic.Stack<TreeListNode>();
			nodeIndex.Push(null);
			// Appends are batched between BeginUnboundLoad and EndUnboundLoad, and new nodes go
			// after any the tree already holds.
			treeList1.BeginUnboundLoad();
			TreeListNode parentNode = null;
			for (int i = 0; i < chosenFile.Count; i++)
			{
				// A restore-state command closes the innermost open save node, which is popped and
				// expanded; the restore row is then added beside that save node, not inside it. An
				// unmatched restore with only the root left pops nothing. For example, q, cm, Q,
				// re gives q at the root with cm under it, then Q and re at the root.
				if (chosenFile[i].CheckPlugin != PDFContentStreamOperatorType.RestoreGraphicsState)
				{
                }
                else if (nodeIndex.Count > 1)
				{
					parentNode = nodeIndex.Pop();
					parentNode.Expanded = true;
				}
                parentNode = nodeIndex.Count > 0 ? nodeIndex.Peek() : null;
                TreeListNode node = treeList1.AppendNode(new object[] { GetNodeToolTip(chosenFile[i]) }, parentNode, chosenFile[i]);
                // Only save-state rows can take children, and each one becomes the parent of the
                // rows that follow until a restore pops it. Save nodes still open when the list
                // ends stay on the stack and are not expanded.
                if (chosenFile[i].CheckPlugin == PDFContentStreamOperatorType.SaveGraphicsState)
				{
					node.HasChildren = true;
					nodeIndex.Push(node);
					continue;
				}
				node.HasChildren = false;
			}
			treeList1.EndUnboundLoad();
		}
		/// <summary>
		/// Builds the row text. The listed state and painting operators show ResolvePackage, while
		/// matrix and path operators are cast to their own subtype and show their operand values
		/// joined by " - ". Any operator not listed returns an empty string.
		/// </summary>
		string GetNodeToolTip(ConfigTable contnt)
		{
			string retVal = "";
			switch (contnt.CheckPlugin)
			{
				case PDFContentStreamOperatorType.SetFillColorSpace:
				case PDFContentStreamOperatorType.SetStrokeColor:
				case PDFContentStreamOperatorType.SetFillColorN:
				case PDFContentStreamOperatorType.SetStrokeColorN:
					retVal = contnt.ResolvePackage;
					break;
				case PDFContentStreamOperatorType.RestoreGraphicsState:
					retVal = contnt.ResolvePackage;
					break;
				case PDFContentStreamOperatorType.SaveGraphicsState:
				case PDFContentStreamOperatorType.CloseFillNonZeroStroke:
				case PDFContentStreamOperatorType.FillNonZeroStroke:
				case PDFContentStreamOperatorType.CloseFillEvenOddStroke:
				case PDFContentStreamOperatorType.FillEvenOddStroke:
				case PDFContentStreamOperatorType.EndPath:
				case PDFContentStreamOperatorType.EndImage:
				case PDFContentStreamOperatorType.BeginImage:
				case PDFContentStreamOperatorType.BeginImageData:
				case PDFContentStreamOperatorType.CloseStroke:
				case PDFContentStreamOperatorType.Stroke:
				case PDFContentStreamOperatorType.Unknown:
					retVal = contnt.ResolvePackage;
					break;
				case PDFContentStreamOperatorType.ConcatenateMatrix:
                    {
						// The cast relies on every cm command being built as this subtype; any
						// other type would throw here.
						CommandTable rectScnPrtr = (CommandTable)contnt;
						retVal = string.Format("X:{0} - Y:{1} - W:{2} - H:{3}", rectScnPrtr.ClearDisk, rectScnPrtr.RemoveFile,
                        rectScnPrtr.BatchBuildEditor, rectScnPrtr.CheckContext, rectScnPrtr.BatchBuildPciture,
                        rectScnPrtr.ProcessActivity);
						break;
					}
				case PDFContentStreamOperatorType.MoveTo:                
                    {
						// Like the cm case, each cast from here on throws InvalidCastException if
						// the command is not of the expected subtype. MoveTo and LineTo show two
						// operands, Rectangle four, CCurveTo six, and YCurveTo and VCurveTo four
						// each.
						NetworkTable graphicsParams = (NetworkTable)contnt;
						retVal = string.Format("{0} - {1}", graphicsParams.ToggleXmlFile, graphicsParams.LoadGroup);
						break;
					}
				case PDFContentStreamOperatorType.LineTo:
                    {
						ConnectionCollection txtPstnPrtr = (ConnectionCollection)contnt;
						retVal = string.Format("{0} - {1}", txtPstnPrtr.ToggleXmlFile, txtPstnPrtr.LoadGroup);
						break;
					}
				case PDFContentStreamOperatorType.Rectangle:
                    {
						Addin txtOprtinPrtr = (Addin)contnt;
						retVal = string.Format("{0} - {1} - {2} - {3}", txtOprtinPrtr.ToggleXmlFile, txtOprtinPrtr.LoadGroup,
                        txtOprtinPrtr.DeleteProject, txtOprtinPrtr.OpenVector);
						break;
					}
                case PDFContentStreamOperatorType.CCurveTo:
                    {
                        ToolbarDictionary txtShowPrtr = (ToolbarDictionary)contnt;
                        retVal = string.Format("{0} - {1} - {2} - {3} - {4} - {5}", txtShowPrtr.EnableSelection, txtShowPrtr.LoadDeployment,
                        txtShowPrtr.ToggleMemory, txtShowPrtr.Detach, txtShowPrtr.BuildEmulator,
                        txtShowPrtr.SelectFile);
                        break;
                    }
                case PDFContentStreamOperatorType.YCurveTo:
                    {
						AddinQueue txtShowPrtr = (AddinQueue)contnt;
						retVal = string.Format("{0} - {1} - {2} - {3}", txtShowPrtr.EnableSelection, txtShowPrtr.LoadDeployment,
                        txtShowPrtr.BuildEmulator, txtShowPrtr.SelectFile);
						break;
					}
                case PDFContentStreamOperatorType.VCurveTo:
                    {
                        DialogSet txtShowPrtr = (DialogSet)contnt;
                        retVal = string.Format("{0} - {1} - {2} - {3}", txtShowPrtr.ToggleMemory, txtShowPrtr.Detach,
                      txtShowPrtr.BuildEmulator, txtShowPrtr.SelectFile);
                        break;
                    }
            }
			return retVal;
		}

    }
}
