/*
 * Fills the tree list rootVariable with a property breakdown of one PageTextToken and returns the
 * IconCollection derived from its top-level SortEmulator array. Every node is appended between
 * BeginUnboundLoad and EndUnboundLoad on the same tree, so the whole layout is built in one batch.
 * Each section is a root node whose children show values formatted through
 * LineManager.ExtractControl strings. Some nodes carry a third AppendNode argument as their tag: a
 * DockingPaneLayout, a string or a collection entry. The two four-value groups and the two
 * partition groups are built once for the token itself and again for each IncreaseForm entry,
 * nested under that entry's node.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Net.Sockets;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using AssemblyControl = GARSALIX.Applications.PDFXplorer.StoreStream;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class FileService : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Reads AttachProcess, CheckDeployment, ChangeResource, JoinTextFile and SaveSymbol from
		/// the parameter. Partition conversion goes through the field this.keywordsID, not the
		/// parameter. Nodes appear in the order they are appended, so moving a block of appends
		/// moves that section in the tree.
		/// </summary>
		private IconCollection UncheckTextFile(PageTextToken keywordsID)
		{
			// Opens the batch that EndUnboundLoad closes just before the return, so any new append
			// must sit between the two calls.
			rootVariable.BeginUnboundLoad();

			// bitmapFunc is shown under the first group and is also the return value. returnFunc
			// is derived from it by NavigateAssembly, so both describe the same SortEmulator data.
			IconCollection bitmapFunc = this.SelectResource(keywordsID.AttachProcess.SortEmulator);
			DomainDesigner returnFunc = this.NavigateAssembly(bitmapFunc);

			// A null parent makes this a root node. It has no tag and shows CheckBookmark.
			TreeListNode supportNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(13137), keywordsID.AttachProcess.CheckBookmark }, null, null);
			// Group header whose value column is a fixed string. Its children are the two
			// four-value summaries built below.
			TreeListNode navigateNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(24573), LineManager.ExtractControl(513227) }, null);

			// The summary node is formatted with all four returnFunc values at once. Each value
			// then gets its own child, using the single-value format string in the same order.
			TreeListNode copyNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(417901), string.Format(LineManager.ExtractControl(666890), returnFunc.SearchFile, returnFunc.RebuildToolbar, returnFunc.ToggleAssistant, returnFunc.BuildFile) }, navigateNode);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(666997), string.Format(LineManager.ExtractControl(349836), returnFunc.SearchFile) }, copyNode, null);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667004), string.Format(LineManager.ExtractControl(349836), returnFunc.RebuildToolbar) }, copyNode, null);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667011), string.Format(LineManager.ExtractControl(349836), returnFunc.ToggleAssistant) }, copyNode, null);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667018), string.Format(LineManager.ExtractControl(349836), returnFunc.BuildFile) }, copyNode, null);

			// Same pattern as the returnFunc summary, here over the four values of bitmapFunc
			// itself.
			TreeListNode binaryNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667025), string.Format(LineManager.ExtractControl(666890), bitmapFunc.ToggleDialog, bitmapFunc.ToggleAssistant, bitmapFunc.BuildFile, bitmapFunc.DeleteDomain) }, navigateNode);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(637090), string.Format(LineManager.ExtractControl(349836), bitmapFunc.ToggleDialog) }, binaryNode);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(637099), string.Format(LineManager.ExtractControl(349836), bitmapFunc.ToggleAssistant) }, binaryNode);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(14927), string.Format(LineManager.ExtractControl(349836), bitmapFunc.BuildFile) }, binaryNode);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(14938), string.Format(LineManager.ExtractControl(349836), bitmapFunc.DeleteDomain) }, binaryNode);
			// Collapsed only after its children exist, so the group starts folded when shown.
			navigateNode.Expanded = false;

			// Indices 0 to 3 are read below with no length check. SortEmulator therefore needs at
			// least four entries, or an IndexOutOfRangeException is thrown.
			PartitionCollection[] builtStr = keywordsID.AttachProcess.SortEmulator;

			// Each partition is converted through the field's FormatControl. The converted copies
			// feed the first summary, while the raw entries feed the second.
			PartitionCollection viewStatus = this.keywordsID.FormatControl(builtStr[0]);
			PartitionCollection secondStatus = this.keywordsID.FormatControl(builtStr[1]);
			PartitionCollection formAction = this.keywordsID.FormatControl(builtStr[2]);
			PartitionCollection safeAction = this.keywordsID.FormatControl(builtStr[3]);

			TreeListNode displayNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667395), LineManager.ExtractControl(513227) }, null);
			// The summary is tagged with a DockingPaneLayout over the whole array, and each child
			// with one over a single entry. Children therefore map to indices 0, 1, 2 and 3 in
			// order.
			TreeListNode computeNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(417901), string.Format(LineManager.ExtractControl(667410), viewStatus.SearchFile, viewStatus.RebuildToolbar, secondStatus.SearchFile, secondStatus.RebuildToolbar, formAction.SearchFile, formAction.RebuildToolbar, safeAction.SearchFile, safeAction.RebuildToolbar) }, displayNode, new DockingPaneLayout(builtStr));
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(658107), string.Format(LineManager.ExtractControl(667638), viewStatus.SearchFile, viewStatus.RebuildToolbar) }, computeNode, new DockingPaneLayout(builtStr[0]));
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667693), string.Format(LineManager.ExtractControl(667638), secondStatus.SearchFile, secondStatus.RebuildToolbar) }, computeNode, new DockingPaneLayout(builtStr[1]));
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667700), string.Format(LineManager.ExtractControl(667638), formAction.SearchFile, formAction.RebuildToolbar) }, computeNode, new DockingPaneLayout(builtStr[2]));
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667707), string.Format(LineManager.ExtractControl(667638), safeAction.SearchFile, safeAction.RebuildToolbar) }, computeNode, new DockingPaneLayout(builtStr[3]));
			// Same shape as computeNode and the same label resources, but built from the
			// unconverted array entries.
			TreeListNode runtimeNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667025), string.Format(LineManager.ExtractControl(667410), builtStr[0].SearchFile, builtStr[0].RebuildToolbar, builtStr[1].SearchFile, builtStr[1].RebuildToolbar, builtStr[2].SearchFile, builtStr[2].RebuildToolbar, builtStr[3].SearchFile, builtStr[3].RebuildToolbar) }, displayNode, new DockingPaneLayout(builtStr));
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(658107), string.Format(LineManager.ExtractControl(667638), builtStr[0].SearchFile, builtStr[0].RebuildToolbar) }, runtimeNode, new DockingPaneLayout(builtStr[0]));
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667693), string.Format(LineManager.ExtractControl(667638), builtStr[1].SearchFile, builtStr[1].RebuildToolbar) }, runtimeNode, new DockingPaneLayout(builtStr[1]));
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667700), string.Format(LineManager.ExtractControl(667638), builtStr[2].SearchFile, builtStr[2].RebuildToolbar) }, runtimeNode, new DockingPaneLayout(builtStr[2]));
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667707), string.Format(LineManager.ExtractControl(667638), builtStr[3].SearchFile, builtStr[3].RebuildToolbar) }, runtimeNode, new DockingPaneLayout(builtStr[3]));
			
			displayNode.Expanded = false;

            // Shows the six CheckDeployment fields A to F together, then one per child in the same
            // order.
            TreeListNode modifyNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667200), string.Format(LineManager.ExtractControl(667040), keywordsID.CheckDeployment.A, keywordsID.CheckDeployment.B, keywordsID.CheckDeployment.C, keywordsID.CheckDeployment.D, keywordsID.CheckDeployment.E, keywordsID.CheckDeployment.F) }, null);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(351658), string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.A) }, modifyNode);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(351661), string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.B) }, modifyNode);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(351664), string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.C) }, modifyNode);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(349728), string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.D) }, modifyNode);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(351667), string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.E) }, modifyNode);
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(31272), string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.F) }, modifyNode);

			
            // This is a value comparison with the empty string, so a null ListActivity also passes
            // and adds a node whose value is null.
            if (keywordsID.ChangeResource.ListActivity != "")
			{
				// Unlike most nodes, this root node is given a string tag.
				TreeListNode setOptionNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667207), keywordsID.ChangeResource.ListActivity }, null, LineManager.ExtractControl(667254));
			}

			// Root of the settings section. Its children follow in append order, and it is left
			// expanded.
			TreeListNode configNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(424541), LineManager.ExtractControl(513227) },null);

			// Shows SaveSymbol and gets a string tag.
			TreeListNode buildNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667714), keywordsID.SaveSymbol }, configNode, LineManager.ExtractControl(348007));

			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(26559), string.Format(LineManager.ExtractControl(349836), keywordsID.AttachProcess.JoinStub) }, configNode);

			TreeListNode formatNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(2379), keywordsID.AttachProcess.OpenOutline }, configNode);


			// Substring(6) drops the first six characters of the BuildEmulator result, and a
			// shorter result throws ArgumentOutOfRangeException. The trailing ToString returns the
			// same string.
			TreeListNode replaceNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(2519), keywordsID.JoinTextFile.BuildEmulator(AspectSettings.logDisposed, LineManager.ExtractControl(2002)).Substring(6).ToString() }, configNode);

			// This is the default shown when the entry at currentNode is neither a PdfDictionary
			// nor a GroupEditor.
			string executePath = LineManager.ExtractControl(2778);

			// The PdfDictionary test comes first. A value matching both type tests would take
			// this branch.
			if (keywordsID.JoinTextFile[AspectSettings.currentNode] is PdfDictionary)
			{
				// The is test above already passed, so this as cast cannot yield null.
				PdfDictionary modelCollection = (object)keywordsID.JoinTextFile[AspectSettings.currentNode] as PdfDictionary;
				// Substring(18) keeps what follows the first eighteen characters. For example, a
				// 25-character result leaves 7 characters, and a result under 18 characters
				// throws.
				executePath = modelCollection.BuildEmulator(AspectSettings.fontLength, LineManager.ExtractControl(357479)).Substring(18).ToString();

				// When firstData is present in the dictionary, a fixed suffix is added to the
				// shown text.
				if (modelCollection[AspectSettings.firstData] != null)
				{
					executePath = executePath + LineManager.ExtractControl(667737);
				}
			}
			else
			{
				if (keywordsID.JoinTextFile[AspectSettings.currentNode] is GroupEditor)
				{
					GroupEditor editorSymbol = (object)keywordsID.JoinTextFile[AspectSettings.currentNode] as GroupEditor;
					// Substring(16) drops the first sixteen characters of EditPage, so a shorter
					// EditPage throws.
					executePath = editorSymbol.EditPage.Substring(16).ToString();
				}
			}
	
			// Shows whichever of the three values executePath ended up with.
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667776), executePath }, configNode);

			// BuildEmulator is called here with an empty fallback. IndexOf returns -1 when the
			// looked-up substring is absent, which selects the second label string.
			string prefixStr = keywordsID.JoinTextFile.BuildEmulator(AspectSettings.rootOptions, "");
			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667793), prefixStr.IndexOf(LineManager.ExtractControl(348004)) != -1 ? LineManager.ExtractControl(26511) : LineManager.ExtractControl(26349) }, configNode);

			// Default result, replaced only when the name lookup below finds one of three keys.
			string codeChecked = LineManager.ExtractControl(26349);

			// By default the lookup runs on JoinTextFile itself. A PdfArray at queryAvailable
			// redirects it to the element at index 4 of that reference.
			PdfDictionary referenceList = keywordsID.JoinTextFile;
			PdfArray referenceType = keywordsID.JoinTextFile[AspectSettings.queryAvailable] as PdfArray;

			if (referenceType != null)
			{
				// If index 4 is not a PdfDictionary, the "as" cast yields null and the check
				// below is skipped, leaving codeChecked at its default.
				referenceList = referenceType[4] as PdfDictionary;
			}

			if (referenceList != null)
			{
				// The entry at nextName must be a PdfDictionary; any other type gives null and
				// keeps the default.
				PdfDictionary nameList = referenceList[AspectSettings.nextName] as PdfDictionary;

				// Any one of the three keys being non-null is enough to switch codeChecked to the
				// alternative string.
				if (nameList != null && (nameList[AspectSettings.firstNames] != null || nameList[AspectSettings.lastCaption] != null || nameList[AspectSettings.timerHeader] != null))
				{
					codeChecked = LineManager.ExtractControl(26511);
				}
			}

			rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667806), codeChecked }, configNode);


			// This section exists only when SaveComponent is set. menuInfo and the long chains
			// through SaveComponent read the same object.
			if (keywordsID.AttachProcess.SaveComponent != null)
			{
				TreeListNode advanceNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667294), LineManager.ExtractControl(513227) }, null);

				MenuItemInfo menuInfo = keywordsID.AttachProcess.SaveComponent;

				// Default text is ExitDevice's string form, kept when ExitDevice matches none of
				// the four constants below.
				string bestStr = menuInfo.DeleteDomain.NavigateAssembly.ExitDevice.ToString();
				string imageVariable = null;

				// For GroupIndex the node shows BuildDevice and gets an image tag. For
				// DistributedIndex, FindProperty or GroupState it shows a fixed string and gets no
				// tag.
				if (keywordsID.AttachProcess.SaveComponent.DeleteDomain.NavigateAssembly.ExitDevice == AssemblyControl.GroupIndex || keywordsID.AttachProcess.SaveComponent.DeleteDomain.NavigateAssembly.ExitDevice == AssemblyControl.DistributedIndex || keywordsID.AttachProcess.SaveComponent.DeleteDomain.NavigateAssembly.ExitDevice == AssemblyControl.FindProperty || keywordsID.AttachProcess.SaveComponent.DeleteDomain.NavigateAssembly.ExitDevice == AssemblyControl.GroupState)
				{
					if (keywordsID.AttachProcess.SaveComponent.DeleteDomain.NavigateAssembly.ExitDevice == AssemblyControl.GroupIndex)
					{
						imageVariable = LineManager.ExtractControl(3031);
						bestStr = keywordsID.AttachProcess.SaveComponent.DeleteDomain.NavigateAssembly.BuildDevice;
					}
					else
					{
						bestStr = LineManager.ExtractControl(15851);
					}
				}

				TreeListNode dataNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(416644), bestStr }, advanceNode, imageVariable);
				// Reset so that the next node's tag is set only by the else branch below.
				imageVariable = null;

				double[] secondArray = keywordsID.AttachProcess.SaveComponent.DeleteDomain.UncheckTextFile;
				System.Text.StringBuilder firstBasis = new System.Text.StringBuilder();

				// For GroupIndex the node lists every other array value, at indices 0, 2, 4 and so
				// on, formatted with invariant culture. For example, [1, 2, 3, 4] yields entries
				// for 1 and 3. Any other ExitDevice shows BuildDevice with a string tag instead.
				if (keywordsID.AttachProcess.SaveComponent.DeleteDomain.NavigateAssembly.ExitDevice == AssemblyControl.GroupIndex)
				{					
					// A null array leaves the text empty, so the node still appears with an empty
					// value.
					if (secondArray != null)
					{	
						for (int col = 0; col < secondArray.Length; col += 2)
						{
							firstBasis.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(350851), secondArray[col]);
						}
					}
				}	
				else
				{
					firstBasis.Append(keywordsID.AttachProcess.SaveComponent.DeleteDomain.NavigateAssembly.BuildDevice);
					imageVariable = LineManager.ExtractControl(15851);
				}

				TreeListNode forwardNode2 = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(414382), firstBasis.ToString() }, advanceNode, imageVariable);
				// Three more leaves: LoadOutline, then ToggleBitmap and IncreaseXmlFile through a
				// different format string.
				TreeListNode parseNode2 = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667307), string.Format(LineManager.ExtractControl(349836), keywordsID.AttachProcess.SaveComponent.LoadOutline) }, advanceNode);
				TreeListNode initNode2 = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667328), string.Format(LineManager.ExtractControl(32340), keywordsID.AttachProcess.SaveComponent.ToggleBitmap) }, advanceNode);
				TreeListNode findNode2 = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667347), string.Format(LineManager.ExtractControl(32340), keywordsID.AttachProcess.SaveComponent.IncreaseXmlFile) }, advanceNode);
				advanceNode.Expanded = false;
			}

			// Mirrors the SaveComponent section for NavigateAssembly.SearchFile. It uses four
			// other constants, with ForwardIndex in the role GroupIndex played there.
			if (keywordsID.AttachProcess.NavigateAssembly != null)
			{
				TreeListNode encodeNode2 = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667364), LineManager.ExtractControl(513227) }, null);
				DiskDesigner dataDoc = keywordsID.AttachProcess;

				string nodeVariable = dataDoc.NavigateAssembly.SearchFile.NavigateAssembly.ExitDevice.ToString();
				string resultImage = null;

				if (keywordsID.AttachProcess.NavigateAssembly.SearchFile.NavigateAssembly.ExitDevice == AssemblyControl.ForwardIndex || keywordsID.AttachProcess.NavigateAssembly.SearchFile.NavigateAssembly.ExitDevice == AssemblyControl.BackwardSeek || keywordsID.AttachProcess.NavigateAssembly.SearchFile.NavigateAssembly.ExitDevice == AssemblyControl.CurrentGraphic || keywordsID.AttachProcess.NavigateAssembly.SearchFile.NavigateAssembly.ExitDevice == AssemblyControl.PlayBibp)
				{
					if (keywordsID.AttachProcess.NavigateAssembly.SearchFile.NavigateAssembly.ExitDevice == AssemblyControl.ForwardIndex)
					{
						resultImage = LineManager.ExtractControl(3031);
						nodeVariable = keywordsID.AttachProcess.NavigateAssembly.SearchFile.NavigateAssembly.BuildDevice;
					}
					else
					{
						nodeVariable = LineManager.ExtractControl(15851);
					}
				}

				TreeListNode splitNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(416644), nodeVariable }, encodeNode2, resultImage);
				// Reset so that only the else branch below tags the second node.
				resultImage = null;

				double[] viewsArray = keywordsID.AttachProcess.NavigateAssembly.SearchFile.UncheckTextFile;
				System.Text.StringBuilder secoundAction = new System.Text.StringBuilder();

				if (keywordsID.AttachProcess.NavigateAssembly.SearchFile.NavigateAssembly.ExitDevice == AssemblyControl.ForwardIndex)
				{
					if (viewsArray != null)
					{
						// The step is three, not two. For six values [a, b, c, d, e, f], only
						// indices 0 and 3 are formatted.
						for (int order = 0; order < viewsArray.Length; order += 3)
						{
							secoundAction.AppendFormat(CultureInfo.InvariantCulture, LineManager.ExtractControl(350851), viewsArray[order]);
						}
					}
				}
				else
				{
					secoundAction.Append(keywordsID.AttachProcess.NavigateAssembly.SearchFile.NavigateAssembly.BuildDevice);
					resultImage = LineManager.ExtractControl(15851);
				}

				TreeListNode encodeNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(414382), secoundAction.ToString() }, encodeNode2, resultImage);
				encodeNode2.Expanded = false;
			}

			// Root node that holds one child per IncreaseForm entry.
			TreeListNode symbolNode = rootVariable.AppendNode(new System.Object[] { LineManager.ExtractControl(667823), keywordsID.AttachProcess.CheckBookmark }, null);

			for (int q = 0; q < keywordsID.AttachProcess.IncreaseForm.Count; q++)
			{
				// The label joins a prefix, the index q and a suffix; for example, q = 2 puts the
				// digit 2 between them. The value joins LoadOutline and BuildFile, and the entry
				// itself becomes the node's tag.
				TreeListNode parentNode = rootVariable.AppendNode(new System.Object[] { LineManager.ExtractControl(347636) + q.ToString() + LineManager.ExtractControl(366668), keywordsID.AttachProcess.IncreaseForm[q].LoadOutline + LineManager.ExtractControl(656718) + keywordsID.AttachProcess.IncreaseForm[q].BuildFile.ToString() + LineManager.ExtractControl(350156) }, symbolNode, keywordsID.AttachProcess.IncreaseForm[q]);

				// Repeats the top-level group construction for this entry's ToggleBitmap, nested
				// under parentNode. None of these groups is collapsed.
				IconCollection outputFile = this.SelectResource(keywordsID.AttachProcess.IncreaseForm[q].ToggleBitmap);
				DomainDesigner returnController = this.NavigateAssembly(outputFile);

				TreeListNode createNode2 = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(24573), LineManager.ExtractControl(513227) }, parentNode);

				TreeListNode createNode = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(417901), string.Format(LineManager.ExtractControl(666890), returnController.SearchFile, returnController.RebuildToolbar, returnController.ToggleAssistant, returnController.BuildFile) }, createNode2);
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(666997), string.Format(LineManager.ExtractControl(349836), returnController.SearchFile) }, createNode);
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667004), string.Format(LineManager.ExtractControl(349836), returnController.RebuildToolbar) }, createNode);
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667011), string.Format(LineManager.ExtractControl(349836), returnController.ToggleAssistant) }, createNode);
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667018), string.Format(LineManager.ExtractControl(349836), returnController.BuildFile) }, createNode);

				TreeListNode createNode3 = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667025), string.Format(LineManager.ExtractControl(666890), outputFile.ToggleDialog, outputFile.ToggleAssistant, outputFile.BuildFile, outputFile.DeleteDomain) }, createNode2);
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(637090), string.Format(LineManager.ExtractControl(349836), outputFile.ToggleDialog) }, createNode3);
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(637099), string.Format(LineManager.ExtractControl(349836), outputFile.ToggleAssistant) }, createNode3);
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(14927), string.Format(LineManager.ExtractControl(349836), outputFile.BuildFile) }, createNode3);
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(14938), string.Format(LineManager.ExtractControl(349836), outputFile.DeleteDomain) }, createNode3);

				// Each ToggleBitmap also needs at least four entries, or indexing below throws.
				PartitionCollection[] viewType = keywordsID.AttachProcess.IncreaseForm[q].ToggleBitmap;

				PartitionCollection viewAction = this.keywordsID.FormatControl(viewType[0]);
				PartitionCollection safeStatus = this.keywordsID.FormatControl(viewType[1]);
				PartitionCollection safeVariable = this.keywordsID.FormatControl(viewType[2]);
				PartitionCollection viewController = this.keywordsID.FormatControl(viewType[3]);

				TreeListNode createNode4 = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667395), LineManager.ExtractControl(513227) }, parentNode);

				TreeListNode createNode5 = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(417901), string.Format(LineManager.ExtractControl(667410), viewAction.SearchFile, viewAction.RebuildToolbar, safeStatus.SearchFile, safeStatus.RebuildToolbar, safeVariable.SearchFile, safeVariable.RebuildToolbar, viewController.SearchFile, viewController.RebuildToolbar) }, createNode4, new DockingPaneLayout(viewType));
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(658107), string.Format(LineManager.ExtractControl(667638), viewAction.SearchFile, viewAction.RebuildToolbar) }, createNode5, new DockingPaneLayout(viewType[0]));
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667693), string.Format(LineManager.ExtractControl(667638), safeStatus.SearchFile, safeStatus.RebuildToolbar) }, createNode5, new DockingPaneLayout(viewType[1]));
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667700), string.Format(LineManager.ExtractControl(667638), safeVariable.SearchFile, safeVariable.RebuildToolbar) }, createNode5, new DockingPaneLayout(viewType[2]));
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667707), string.Format(LineManager.ExtractControl(667638), viewController.SearchFile, viewController.RebuildToolbar) }, createNode5, new DockingPaneLayout(viewType[3]));

				TreeListNode tempNode5 = rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667025), string.Format(LineManager.ExtractControl(667410), viewType[0].SearchFile, viewType[0].RebuildToolbar, viewType[1].SearchFile, viewType[1].RebuildToolbar, viewType[2].SearchFile, viewType[2].RebuildToolbar, viewType[3].SearchFile, viewType[3].RebuildToolbar) }, createNode4, new DockingPaneLayout(viewType));
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(658107), string.Format(LineManager.ExtractControl(667638), viewType[0].SearchFile, viewType[0].RebuildToolbar) }, tempNode5, new DockingPaneLayout(viewType[0]));
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667693), string.Format(LineManager.ExtractControl(667638), viewType[1].SearchFile, viewType[1].RebuildToolbar) }, tempNode5, new DockingPaneLayout(viewType[1]));
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667700), string.Format(LineManager.ExtractControl(667638), viewType[2].SearchFile, viewType[2].RebuildToolbar) }, tempNode5, new DockingPaneLayout(viewType[2]));
				rootVariable.AppendNode(new object[] { LineManager.ExtractControl(667707), string.Format(LineManager.ExtractControl(667638), viewType[3].SearchFile, viewType[3].RebuildToolbar) }, tempNode5, new DockingPaneLayout(viewType[3]));

			}
			// Closes the batch opened at the start of the method.
			rootVariable.EndUnboundLoad();

			// Only the top-level IconCollection is returned; the per-entry collections are used
			// for display alone.
			return bitmapFunc;

		}

	}
}
