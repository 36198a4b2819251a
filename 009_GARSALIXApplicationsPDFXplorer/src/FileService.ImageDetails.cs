/*
 * Fills the rootVariable tree list with a fixed hierarchy of labeled text rows that describe the
 * ActionSet passed in, and returns the IconCollection resolved from it. The single method,
 * AllocateNode, builds everything in one unbound-load pass. It first resolves an IconCollection
 * and a DomainDesigner from the ActionSet. It then formats their values, and those of the
 * ActionSet's sub-objects, into parent rows that combine several values and child rows that show
 * one value each, appending them group by group. Every row is an object array whose size, slot
 * positions and label text come from QueueHelper.SearchFile and LineManager.ExtractControl, so the
 * layout depends on those lookups as much as on this code.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace GARSALIX.Applications.PDFXplorer {
	public partial class FileService : DevExpress.XtraEditors.XtraUserControl {

		/// <summary>
		/// Expects keywordsID and its DisableAddin, CheckDeployment and ChangeResource members to
		/// be non-null, and DisableAddin.SelectResource to be long enough for every index looked up
		/// below. A null or short input throws partway through, after some rows are already
		/// appended. Nodes are only added here, never cleared, so calling this twice appends a
		/// second copy of every group.
		/// </summary>
		private IconCollection AllocateNode(ActionSet keywordsID) {

			// Opens an unbound-load batch so the tree list does not refresh for each appended
			// node. It is closed by EndUnboundLoad just before the return, and the two calls must
			// stay paired around every AppendNode below.
			rootVariable.BeginUnboundLoad();
			// addinDemo is resolved from the DisableAddin partitions. It supplies the second
			// group's values and is also the method's return value. domainDicom is derived from
			// it, so these two lines must stay in this order.
			IconCollection addinDemo = SelectResource(keywordsID.DisableAddin.SelectResource);
			DomainDesigner domainDicom = NavigateAssembly(addinDemo);

			// Every row follows one pattern: an object array sized by one lookup, filled at
			// looked-up slots with a label from ExtractControl and a value, then passed to
			// AppendNode with a parent and a tag. A null parent makes a top-level row. This first
			// top-level row takes a looked-up text as its value rather than data.
			object[] rootData = new object[QueueHelper.SearchFile(2666039)];
			rootData[QueueHelper.SearchFile(2666043)] = LineManager.ExtractControl(24573);
			rootData[QueueHelper.SearchFile(2666047)] = LineManager.ExtractControl(513227);
			TreeListNode root = rootVariable.AppendNode(rootData, null, null);

			// The four DomainDesigner values fill one format template to make the parent row's
			// combined text. The same four values then appear again, one per child row below, each
			// through a shared single-value template.
			object[] searchArgs = new object[QueueHelper.SearchFile(2666051)];
			searchArgs[QueueHelper.SearchFile(2666055)] = domainDicom.SearchFile;
			searchArgs[QueueHelper.SearchFile(2666059)] = domainDicom.RebuildToolbar;
			searchArgs[QueueHelper.SearchFile(2666063)] = domainDicom.ToggleAssistant;
			searchArgs[QueueHelper.SearchFile(2666067)] = domainDicom.BuildFile;
			// Passing the object array makes it the whole argument list. The template must use no
			// more placeholders than the array holds, or string.Format throws a FormatException.
			string searchFile = string.Format(LineManager.ExtractControl(666890), searchArgs);

			object[] codeData = new object[QueueHelper.SearchFile(2666071)];
			codeData[QueueHelper.SearchFile(2666075)] = LineManager.ExtractControl(417901);
			codeData[QueueHelper.SearchFile(2666079)] = searchFile;
			// AppendNode returns the node it creates, and code0 keeps it so the next four rows can
			// nest under it.
			TreeListNode code0 = rootVariable.AppendNode(codeData, root, null);

			object[] codeItem1 = new object[QueueHelper.SearchFile(2666083)];
			codeItem1[QueueHelper.SearchFile(2666087)] = LineManager.ExtractControl(666997);
			codeItem1[QueueHelper.SearchFile(2666091)] = string.Format(LineManager.ExtractControl(349836), domainDicom.SearchFile);
			rootVariable.AppendNode(codeItem1, code0, null);

			object[] codeItem2 = new object[QueueHelper.SearchFile(2666095)];
			codeItem2[QueueHelper.SearchFile(2666099)] = LineManager.ExtractControl(667004);
			codeItem2[QueueHelper.SearchFile(2666103)] = string.Format(LineManager.ExtractControl(349836), domainDicom.RebuildToolbar);
			rootVariable.AppendNode(codeItem2, code0, null);

			object[] codeItem3 = new object[QueueHelper.SearchFile(2666107)];
			codeItem3[QueueHelper.SearchFile(2666111)] = LineManager.ExtractControl(667011);
			codeItem3[QueueHelper.SearchFile(2666115)] = string.Format(LineManager.ExtractControl(349836), domainDicom.ToggleAssistant);
			rootVariable.AppendNode(codeItem3, code0, null);

			object[] codeItem4 = new object[QueueHelper.SearchFile(2666119)];
			codeItem4[QueueHelper.SearchFile(2666123)] = LineManager.ExtractControl(667018);
			codeItem4[QueueHelper.SearchFile(2666127)] = string.Format(LineManager.ExtractControl(349836), domainDicom.BuildFile);
			rootVariable.AppendNode(codeItem4, code0, null);

			// The second row under root repeats the same pattern with four IconCollection values
			// from addinDemo, reusing the combined template from the first group.
			object[] markupArgs = new object[QueueHelper.SearchFile(2666131)];
			markupArgs[QueueHelper.SearchFile(2666135)] = addinDemo.ToggleDialog;
			markupArgs[QueueHelper.SearchFile(2666139)] = addinDemo.ToggleAssistant;
			markupArgs[QueueHelper.SearchFile(2666143)] = addinDemo.BuildFile;
			markupArgs[QueueHelper.SearchFile(2666147)] = addinDemo.DeleteDomain;
			string domainPanelOutput = string.Format(LineManager.ExtractControl(666890), markupArgs);

			object[] markupData = new object[QueueHelper.SearchFile(2666151)];
			markupData[QueueHelper.SearchFile(2666155)] = LineManager.ExtractControl(667025);
			markupData[QueueHelper.SearchFile(2666159)] = domainPanelOutput;
			TreeListNode updateEditor = rootVariable.AppendNode(markupData, root, null);

			object[] markupItem1 = new object[QueueHelper.SearchFile(2666163)];
			markupItem1[QueueHelper.SearchFile(2666167)] = LineManager.ExtractControl(637090);
			markupItem1[QueueHelper.SearchFile(2666171)] = string.Format(LineManager.ExtractControl(349836), addinDemo.ToggleDialog);
			rootVariable.AppendNode(markupItem1, updateEditor, null);

			object[] markupItem2 = new object[QueueHelper.SearchFile(2666175)];
			markupItem2[QueueHelper.SearchFile(2666179)] = LineManager.ExtractControl(637099);
			markupItem2[QueueHelper.SearchFile(2666183)] = string.Format(LineManager.ExtractControl(349836), addinDemo.ToggleAssistant);
			rootVariable.AppendNode(markupItem2, updateEditor, null);

			object[] markupItem3 = new object[QueueHelper.SearchFile(2666187)];
			markupItem3[QueueHelper.SearchFile(2666191)] = LineManager.ExtractControl(14927);
			markupItem3[QueueHelper.SearchFile(2666195)] = string.Format(LineManager.ExtractControl(349836), addinDemo.BuildFile);
			rootVariable.AppendNode(markupItem3, updateEditor, null);

			object[] markupItem4 = new object[QueueHelper.SearchFile(2666199)];
			markupItem4[QueueHelper.SearchFile(2666203)] = LineManager.ExtractControl(14938);
			markupItem4[QueueHelper.SearchFile(2666207)] = string.Format(LineManager.ExtractControl(349836), addinDemo.DeleteDomain);
			rootVariable.AppendNode(markupItem4, updateEditor, null);

			// Expansion is set only after the children exist. The state is a lookup compared with
			// zero, so any non-zero result opens the group.
			root.Expanded = QueueHelper.SearchFile(2666211) != 0;

			// demos is the same array that was passed to SelectResource above. Each entry picked
			// by a lookup must exist, or indexing throws an IndexOutOfRangeException before the
			// tools group is added.
			PartitionCollection[] demos = keywordsID.DisableAddin.SelectResource;

			// These four results come from FormatControl called on the class's keywordsID field
			// and feed the first tools subgroup. The second subgroup below reads the demos entries
			// directly, without FormatControl.
			PartitionCollection one = this.keywordsID.FormatControl(demos[QueueHelper.SearchFile(2666215)]);
			PartitionCollection two = this.keywordsID.FormatControl(demos[QueueHelper.SearchFile(2666219)]);
			PartitionCollection three = this.keywordsID.FormatControl(demos[QueueHelper.SearchFile(2666223)]);
			PartitionCollection four = this.keywordsID.FormatControl(demos[QueueHelper.SearchFile(2666227)]);

			object[] toolsData = new object[QueueHelper.SearchFile(2666231)];
			toolsData[QueueHelper.SearchFile(2666235)] = LineManager.ExtractControl(667395);
			toolsData[QueueHelper.SearchFile(2666239)] = LineManager.ExtractControl(513227);
			// The tools group holds two subgroups, each with a summary row and four children.
			TreeListNode toolsdemo = rootVariable.AppendNode(toolsData, null, null);

			// Eight values fill a second summary template: a SearchFile and RebuildToolbar pair
			// for each of the four formatted partitions. Each child row below shows one pair
			// through a two-value template.
			object[] toolsArgs = new object[QueueHelper.SearchFile(2666243)];
			toolsArgs[QueueHelper.SearchFile(2666247)] = one.SearchFile;
			toolsArgs[QueueHelper.SearchFile(2666251)] = one.RebuildToolbar;
			toolsArgs[QueueHelper.SearchFile(2666255)] = two.SearchFile;
			toolsArgs[QueueHelper.SearchFile(2666259)] = two.RebuildToolbar;
			toolsArgs[QueueHelper.SearchFile(2666263)] = three.SearchFile;
			toolsArgs[QueueHelper.SearchFile(2666267)] = three.RebuildToolbar;
			toolsArgs[QueueHelper.SearchFile(2666271)] = four.SearchFile;
			toolsArgs[QueueHelper.SearchFile(2666275)] = four.RebuildToolbar;
			string toolsText = string.Format(LineManager.ExtractControl(667410), toolsArgs);

			object[] toolsCodeData = new object[QueueHelper.SearchFile(2666279)];
			toolsCodeData[QueueHelper.SearchFile(2666283)] = LineManager.ExtractControl(417901);
			toolsCodeData[QueueHelper.SearchFile(2666287)] = toolsText;
			// The subgroup row is tagged with a DockingPaneLayout over the whole demos array. Each
			// child is tagged with one over the single entry it describes.
			TreeListNode toolsdemo1 = rootVariable.AppendNode(toolsCodeData, toolsdemo, new DockingPaneLayout(demos));

			object[] toolsItem1 = new object[QueueHelper.SearchFile(2666291)];
			toolsItem1[QueueHelper.SearchFile(2666295)] = LineManager.ExtractControl(658107);
			toolsItem1[QueueHelper.SearchFile(2666299)] = string.Format(LineManager.ExtractControl(667638), one.SearchFile, one.RebuildToolbar);
			// The child's tag wraps the demos entry at its own looked-up index, separate from the
			// index used to pick the formatted partition near the top. Both lookups must agree for
			// the text and the tag to describe the same partition.
			rootVariable.AppendNode(toolsItem1, toolsdemo1, new DockingPaneLayout(demos[QueueHelper.SearchFile(2666303)]));

			object[] toolsItem2 = new object[QueueHelper.SearchFile(2666307)];
			toolsItem2[QueueHelper.SearchFile(2666311)] = LineManager.ExtractControl(667693);
			toolsItem2[QueueHelper.SearchFile(2666315)] = string.Format(LineManager.ExtractControl(667638), two.SearchFile, two.RebuildToolbar);
			rootVariable.AppendNode(toolsItem2, toolsdemo1, new DockingPaneLayout(demos[QueueHelper.SearchFile(2666319)]));

			object[] toolsItem3 = new object[QueueHelper.SearchFile(2666323)];
			toolsItem3[QueueHelper.SearchFile(2666327)] = LineManager.ExtractControl(667700);
			toolsItem3[QueueHelper.SearchFile(2666331)] = string.Format(LineManager.ExtractControl(667638), three.SearchFile, three.RebuildToolbar);
			rootVariable.AppendNode(toolsItem3, toolsdemo1, new DockingPaneLayout(demos[QueueHelper.SearchFile(2666335)]));

			object[] toolsItem4 = new object[QueueHelper.SearchFile(2666339)];
			toolsItem4[QueueHelper.SearchFile(2666343)] = LineManager.ExtractControl(667707);
			toolsItem4[QueueHelper.SearchFile(2666347)] = string.Format(LineManager.ExtractControl(667638), four.SearchFile, four.RebuildToolbar);
			rootVariable.AppendNode(toolsItem4, toolsdemo1, new DockingPaneLayout(demos[QueueHelper.SearchFile(2666351)]));

			// Same eight-value layout as the first subgroup, but read straight from demos. Every
			// field has its own index lookup, so each pair relies on two lookups pointing at one
			// entry.
			object[] codeArgs = new object[QueueHelper.SearchFile(2666355)];
			codeArgs[QueueHelper.SearchFile(2666359)] = demos[QueueHelper.SearchFile(2666363)].SearchFile;
			codeArgs[QueueHelper.SearchFile(2666367)] = demos[QueueHelper.SearchFile(2666371)].RebuildToolbar;
			codeArgs[QueueHelper.SearchFile(2666375)] = demos[QueueHelper.SearchFile(2666379)].SearchFile;
			codeArgs[QueueHelper.SearchFile(2666383)] = demos[QueueHelper.SearchFile(2666387)].RebuildToolbar;
			codeArgs[QueueHelper.SearchFile(2666391)] = demos[QueueHelper.SearchFile(2666395)].SearchFile;
			codeArgs[QueueHelper.SearchFile(2666399)] = demos[QueueHelper.SearchFile(2666403)].RebuildToolbar;
			codeArgs[QueueHelper.SearchFile(2666407)] = demos[QueueHelper.SearchFile(2666411)].SearchFile;
			codeArgs[QueueHelper.SearchFile(2666415)] = demos[QueueHelper.SearchFile(2666419)].RebuildToolbar;
			string codeText = string.Format(LineManager.ExtractControl(667410), codeArgs);

			object[] codeNodeData = new object[QueueHelper.SearchFile(2666423)];
			codeNodeData[QueueHelper.SearchFile(2666427)] = LineManager.ExtractControl(667025);
			codeNodeData[QueueHelper.SearchFile(2666431)] = codeText;
			// code sits under toolsdemo beside toolsdemo1 and is likewise tagged with the full
			// demos array.
			TreeListNode code = rootVariable.AppendNode(codeNodeData, toolsdemo, new DockingPaneLayout(demos));

			object[] exe = new object[QueueHelper.SearchFile(2666435)];
			exe[QueueHelper.SearchFile(2666439)] = LineManager.ExtractControl(658107);
			// The text and the tag of this row use three separate index lookups into demos. They
			// need to agree for the row to refer to one partition.
			exe[QueueHelper.SearchFile(2666443)] = string.Format(LineManager.ExtractControl(667638), demos[QueueHelper.SearchFile(2666447)].SearchFile, demos[QueueHelper.SearchFile(2666451)].RebuildToolbar);
			rootVariable.AppendNode(exe, code, new DockingPaneLayout(demos[QueueHelper.SearchFile(2666455)]));

			object[] dll = new object[QueueHelper.SearchFile(2666459)];
			dll[QueueHelper.SearchFile(2666463)] = LineManager.ExtractControl(667693);
			dll[QueueHelper.SearchFile(2666467)] = string.Format(LineManager.ExtractControl(667638), demos[QueueHelper.SearchFile(2666471)].SearchFile, demos[QueueHelper.SearchFile(2666475)].RebuildToolbar);
			rootVariable.AppendNode(dll, code, new DockingPaneLayout(demos[QueueHelper.SearchFile(2666479)]));

			object[] aggr = new object[QueueHelper.SearchFile(2666483)];
			aggr[QueueHelper.SearchFile(2666487)] = LineManager.ExtractControl(667700);
			aggr[QueueHelper.SearchFile(2666491)] = string.Format(LineManager.ExtractControl(667638), demos[QueueHelper.SearchFile(2666495)].SearchFile, demos[QueueHelper.SearchFile(2666499)].RebuildToolbar);
			rootVariable.AppendNode(aggr, code, new DockingPaneLayout(demos[QueueHelper.SearchFile(2666503)]));

			object[] dll1 = new object[QueueHelper.SearchFile(2666507)];
			dll1[QueueHelper.SearchFile(2666511)] = LineManager.ExtractControl(667707);
			dll1[QueueHelper.SearchFile(2666515)] = string.Format(LineManager.ExtractControl(667638), demos[QueueHelper.SearchFile(2666519)].SearchFile, demos[QueueHelper.SearchFile(2666523)].RebuildToolbar);
			rootVariable.AppendNode(dll1, code, new DockingPaneLayout(demos[QueueHelper.SearchFile(2666527)]));

			// The tools group's expansion is set only after both subgroups are complete, using the
			// same lookup-against-zero test as root.
			toolsdemo.Expanded = QueueHelper.SearchFile(2666531) != 0;

			// The six CheckDeployment values, A through F, fill a six-slot summary. Each then gets
			// its own child row through the single-value template, with dialog0 carrying F.
			object[] explorerArgs = new object[QueueHelper.SearchFile(2666535)];
			explorerArgs[QueueHelper.SearchFile(2666539)] = keywordsID.CheckDeployment.A;
			explorerArgs[QueueHelper.SearchFile(2666543)] = keywordsID.CheckDeployment.B;
			explorerArgs[QueueHelper.SearchFile(2666547)] = keywordsID.CheckDeployment.C;
			explorerArgs[QueueHelper.SearchFile(2666551)] = keywordsID.CheckDeployment.D;
			explorerArgs[QueueHelper.SearchFile(2666555)] = keywordsID.CheckDeployment.E;
			explorerArgs[QueueHelper.SearchFile(2666559)] = keywordsID.CheckDeployment.F;
			string explorer = string.Format(LineManager.ExtractControl(667040), explorerArgs);

			object[] dialogData = new object[QueueHelper.SearchFile(2666563)];
			dialogData[QueueHelper.SearchFile(2666567)] = LineManager.ExtractControl(667200);
			dialogData[QueueHelper.SearchFile(2666571)] = explorer;
			TreeListNode dialog = rootVariable.AppendNode(dialogData, null, null);

			object[] dialog1 = new object[QueueHelper.SearchFile(2666575)];
			dialog1[QueueHelper.SearchFile(2666579)] = LineManager.ExtractControl(351658);
			dialog1[QueueHelper.SearchFile(2666583)] = string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.A);
			rootVariable.AppendNode(dialog1, dialog, null);

			object[] dialog2 = new object[QueueHelper.SearchFile(2666587)];
			dialog2[QueueHelper.SearchFile(2666591)] = LineManager.ExtractControl(351661);
			dialog2[QueueHelper.SearchFile(2666595)] = string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.B);
			rootVariable.AppendNode(dialog2, dialog, null);

			object[] dialog3 = new object[QueueHelper.SearchFile(2666599)];
			dialog3[QueueHelper.SearchFile(2666603)] = LineManager.ExtractControl(351664);
			dialog3[QueueHelper.SearchFile(2666607)] = string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.C);
			rootVariable.AppendNode(dialog3, dialog, null);

			object[] dialog4 = new object[QueueHelper.SearchFile(2666611)];
			dialog4[QueueHelper.SearchFile(2666615)] = LineManager.ExtractControl(349728);
			dialog4[QueueHelper.SearchFile(2666619)] = string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.D);
			rootVariable.AppendNode(dialog4, dialog, null);

			object[] dialog5 = new object[QueueHelper.SearchFile(2666623)];
			dialog5[QueueHelper.SearchFile(2666627)] = LineManager.ExtractControl(351667);
			dialog5[QueueHelper.SearchFile(2666631)] = string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.E);
			rootVariable.AppendNode(dialog5, dialog, null);

			object[] dialog0 = new object[QueueHelper.SearchFile(2666635)];
			dialog0[QueueHelper.SearchFile(2666639)] = LineManager.ExtractControl(31272);
			dialog0[QueueHelper.SearchFile(2666643)] = string.Format(LineManager.ExtractControl(349836), keywordsID.CheckDeployment.F);
			rootVariable.AppendNode(dialog0, dialog, null);

			// These three nodes are assigned below as their groups are created. The optional row
			// between them keeps no reference to its node.
			TreeListNode navigateDomain;
			TreeListNode stackRemote;
			TreeListNode nodeComponent;
			// The extra top-level row appears only when ListActivity differs from the empty
			// string. A null ListActivity also passes this test and gives a row with a null value.
			// The row's tag is a looked-up string rather than a layout.
			if (keywordsID.ChangeResource.ListActivity != "") {
				object[] serverAll = new object[QueueHelper.SearchFile(2666647)];
				serverAll[QueueHelper.SearchFile(2666651)] = LineManager.ExtractControl(667207);
				serverAll[QueueHelper.SearchFile(2666655)] = keywordsID.ChangeResource.ListActivity;
				rootVariable.AppendNode(serverAll, null, LineManager.ExtractControl(667254));
			}

			object[] navigateData = new object[QueueHelper.SearchFile(2666659)];
			navigateData[QueueHelper.SearchFile(2666663)] = LineManager.ExtractControl(350945);
			navigateData[QueueHelper.SearchFile(2666667)] = LineManager.ExtractControl(513227);
			navigateDomain = rootVariable.AppendNode(navigateData, null, null);

			object[] dialog6 = new object[QueueHelper.SearchFile(2666671)];
			dialog6[QueueHelper.SearchFile(2666675)] = LineManager.ExtractControl(667714);
			dialog6[QueueHelper.SearchFile(2666679)] = keywordsID.DisableAddin.SearchLine;
			// This child shows SearchLine unformatted and carries a looked-up string tag, unlike
			// its siblings, whose tags are null.
			rootVariable.AppendNode(dialog6, navigateDomain, LineManager.ExtractControl(348018));

			object[] dialog7 = new object[QueueHelper.SearchFile(2666683)];
			dialog7[QueueHelper.SearchFile(2666687)] = LineManager.ExtractControl(14927);
			// IncreaseForm and SaveComponent share a single-value template of their own, distinct
			// from the one used for ExitDevice just after.
			dialog7[QueueHelper.SearchFile(2666691)] = string.Format(LineManager.ExtractControl(667836), keywordsID.DisableAddin.IncreaseForm);
			rootVariable.AppendNode(dialog7, navigateDomain, null);

			object[] dialog8 = new object[QueueHelper.SearchFile(2666695)];
			dialog8[QueueHelper.SearchFile(2666699)] = LineManager.ExtractControl(14938);
			dialog8[QueueHelper.SearchFile(2666703)] = string.Format(LineManager.ExtractControl(667836), keywordsID.DisableAddin.SaveComponent);
			rootVariable.AppendNode(dialog8, navigateDomain, null);

			object[] dialog9 = new object[QueueHelper.SearchFile(2666707)];
			dialog9[QueueHelper.SearchFile(2666711)] = LineManager.ExtractControl(667867);
			dialog9[QueueHelper.SearchFile(2666715)] = string.Format(LineManager.ExtractControl(349836), keywordsID.DisableAddin.ExitDevice);
			rootVariable.AppendNode(dialog9, navigateDomain, null);

			// The DeleteEditor row is optional and added only when DeleteEditor is non-null. By
			// default its value is the string form of ExitDevice and its tag is null.
			if (keywordsID.DisableAddin.DeleteEditor != null) {
				string serverFrame = keywordsID.DisableAddin.DeleteEditor.ExitDevice.ToString();
				string aggregateFrame = null;
				int exitDevice = (int)keywordsID.DisableAddin.DeleteEditor.ExitDevice;
				bool showBuildDevice;
				// The flag is decided in two ways. If exitDevice equals any of three looked-up
				// values, the flag is a further lookup compared with zero. Otherwise it is true
				// only when the 1-or-0 result of comparing exitDevice with a fourth value equals
				// yet another lookup.
				if (exitDevice != QueueHelper.SearchFile(2666719) && exitDevice != QueueHelper.SearchFile(2666723) && exitDevice != QueueHelper.SearchFile(2666727))
					showBuildDevice = (exitDevice == QueueHelper.SearchFile(2666731) ? 1 : 0) == QueueHelper.SearchFile(2666735);
				else
					showBuildDevice = QueueHelper.SearchFile(2666739) != 0;
				// When the flag is set, the row shows BuildDevice instead of the ExitDevice text
				// and gets a looked-up tag; otherwise the tag stays null.
				if (showBuildDevice) {
					aggregateFrame = LineManager.ExtractControl(3031);
					serverFrame = keywordsID.DisableAddin.DeleteEditor.BuildDevice;
				}
				object[] dialogs = new object[QueueHelper.SearchFile(2666743)];
				dialogs[QueueHelper.SearchFile(2666747)] = LineManager.ExtractControl(416644);
				dialogs[QueueHelper.SearchFile(2666751)] = serverFrame;
				rootVariable.AppendNode(dialogs, navigateDomain, aggregateFrame);
			}

			object[] dialog10 = new object[QueueHelper.SearchFile(2666755)];
			dialog10[QueueHelper.SearchFile(2666759)] = LineManager.ExtractControl(667904);
			// PublishReference selects one of two looked-up strings, so this row shows one of two
			// fixed texts rather than the raw bool.
			dialog10[QueueHelper.SearchFile(2666763)] = keywordsID.DisableAddin.PublishReference ? LineManager.ExtractControl(26511) : LineManager.ExtractControl(26349);
			rootVariable.AppendNode(dialog10, navigateDomain, null);
			// Expansion is applied only after every child, including the optional DeleteEditor
			// row, is in place.
			navigateDomain.Expanded = QueueHelper.SearchFile(2666767) != 0;

			object[] stackData = new object[QueueHelper.SearchFile(2666771)];
			stackData[QueueHelper.SearchFile(2666775)] = LineManager.ExtractControl(667919);
			// stackRemote's summary combines NavigateAssembly and UncheckTextFile in one template.
			// Its two children each show one of these values through another shared template.
			stackData[QueueHelper.SearchFile(2666779)] = string.Format(LineManager.ExtractControl(667944), keywordsID.DisableAddin.NavigateAssembly, keywordsID.DisableAddin.UncheckTextFile);
			stackRemote = rootVariable.AppendNode(stackData, null, null);

			object[] facade0 = new object[QueueHelper.SearchFile(2666783)];
			facade0[QueueHelper.SearchFile(2666787)] = LineManager.ExtractControl(668005);
			facade0[QueueHelper.SearchFile(2666791)] = string.Format(LineManager.ExtractControl(668032), keywordsID.DisableAddin.NavigateAssembly);
			rootVariable.AppendNode(facade0, stackRemote, null);

			object[] arrangement0 = new object[QueueHelper.SearchFile(2666795)];
			arrangement0[QueueHelper.SearchFile(2666799)] = LineManager.ExtractControl(668063);
			arrangement0[QueueHelper.SearchFile(2666803)] = string.Format(LineManager.ExtractControl(668032), keywordsID.DisableAddin.UncheckTextFile);
			rootVariable.AppendNode(arrangement0, stackRemote, null);

			object[] componentData = new object[QueueHelper.SearchFile(2666807)];
			componentData[QueueHelper.SearchFile(2666811)] = LineManager.ExtractControl(662386);
			// nodeComponent follows the same pattern with AllocateNode and EnableWindow, but its
			// children use the common single-value template.
			componentData[QueueHelper.SearchFile(2666815)] = string.Format(LineManager.ExtractControl(668092), keywordsID.DisableAddin.AllocateNode, keywordsID.DisableAddin.EnableWindow);
			nodeComponent = rootVariable.AppendNode(componentData, null, null);

			object[] facade1 = new object[QueueHelper.SearchFile(2666819)];
			facade1[QueueHelper.SearchFile(2666823)] = LineManager.ExtractControl(1311);
			facade1[QueueHelper.SearchFile(2666827)] = string.Format(LineManager.ExtractControl(349836), keywordsID.DisableAddin.AllocateNode);
			rootVariable.AppendNode(facade1, nodeComponent, null);

			object[] markupComponent0 = new object[QueueHelper.SearchFile(2666831)];
			markupComponent0[QueueHelper.SearchFile(2666835)] = LineManager.ExtractControl(351525);
			markupComponent0[QueueHelper.SearchFile(2666839)] = string.Format(LineManager.ExtractControl(349836), keywordsID.DisableAddin.EnableWindow);
			rootVariable.AppendNode(markupComponent0, nodeComponent, null);

			// Closes the batch opened at the top, so the tree list shows all appended rows
			// together.
			rootVariable.EndUnboundLoad();
			// The caller gets the IconCollection resolved at the start, the same object whose four
			// values filled the second group under root.
			return addinDemo;
		}
	}
}
