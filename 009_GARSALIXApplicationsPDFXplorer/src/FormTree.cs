/*
 * Implements the ControlQueue callbacks as a recorder: some of them each append one new object to
 * a single list, and the rest return without touching it. The list is created with the instance,
 * grows in the order the callbacks arrive and is never cleared by FormTree itself. A caller drives
 * the callbacks and then reads the accumulated sequence through CheckServer. Parameterless and
 * AspectLayout callbacks append a ConfigTable built from an operator type looked up by a
 * per-method code. Numeric callbacks append specialised objects that receive their arguments in
 * the same order. Every appended object must be storable as a ConfigTable, the list's element
 * type.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
	internal class FormTree : ControlQueue
	{
		/// <summary>
		/// Shared accumulator for every recording callback; it is initialised at declaration, so it
		/// is never null and starts empty for each FormTree.
		/// </summary>
		private List<ConfigTable> lastHandler = new List<ConfigTable>();
		public FormTree()
		{
		}
		public override void PublishSolution()
		{
			FileLayout layout = PublishImage as FileLayout;
			if (layout != null)
				{
			}
		}
		public override void QuoteCondition()
		{
			FileLayout layout = PublishImage as FileLayout;
			if (layout != null)
				{
			}
		}
		/// <summary>
		/// Returns the live list itself, not a copy, so entries a caller adds or removes change
		/// what later readers see. Entries appended after the call also show up through the
		/// caller's reference.
		/// </summary>
		public List<ConfigTable> CheckServer
		{
			get
			{
				return lastHandler;
			}
		}
		/// <summary>
		/// Callbacks with empty bodies record nothing, so they leave no trace in CheckServer.
		/// </summary>
		public override void ToggleAssistant()
		{
		}
		public override void BuildFile()
		{
		}
		public override void DeleteDomain()
		{
		}
		public override void DeployEditor()
		{
		}
		public override void LoadOutline()
		{
		}
		/// <summary>
		/// Reads no state and appends a ConfigTable whose operator type comes from casting the
		/// value QueueHelper.SearchFile returns for this method's own code. The next two methods
		/// follow the same pattern, each with its own code.
		/// </summary>
		public override void ToggleBitmap()
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671439));
			lastHandler.Add(item);
		}
		public override void IncreaseXmlFile()
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671443));
			lastHandler.Add(item);
		}
		public override void OpenNetwork()
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671447));
			lastHandler.Add(item);
		}
		public override void ListActivity()
		{
		}
		/// <summary>
		/// The AspectLayout argument is not read: the appended entry depends only on which method
		/// was called. Calling AttachView twice with different layouts therefore records two
		/// entries built from the same code.
		/// </summary>
		public override void AttachView(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671451));
			lastHandler.Add(item);
		}
		public override void ExitProject(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671455));
			lastHandler.Add(item);
		}
		public override void CheckBookmark(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671459));
			lastHandler.Add(item);
		}
		public override void ResolvePane(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671463));
			lastHandler.Add(item);
		}
		public override void OpenOutline(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671467));
			lastHandler.Add(item);
		}
		public override void JoinStub(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671471));
			lastHandler.Add(item);
		}
		public override void FormatTextFile(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671475));
			lastHandler.Add(item);
		}
		public override void DisableOutline(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671479));
			lastHandler.Add(item);
		}
		public override void SortEmulator(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671483));
			lastHandler.Add(item);
		}
		public override void PublishReference(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671487));
			lastHandler.Add(item);
		}
		public override void BatchBuildToolbar(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671491));
			lastHandler.Add(item);
		}
		public override void BuildDevice(AspectLayout keywordsID)
		{
			ConfigTable item = new ConfigTable((PDFContentStreamOperatorType)QueueHelper.SearchFile(2671495));
			lastHandler.Add(item);
		}
		/// <summary>
		/// The parameter named lastHandler shadows the list field, so the field must be reached as
		/// this.lastHandler; without the prefix the Add call would target the double and fail to
		/// compile. The six numbers pass straight through in order, so IncreaseForm(1, 2, 3, 4, 5,
		/// 6) records a ToolbarDictionary built from (1, 2, 3, 4, 5, 6).
		/// </summary>
		public override void IncreaseForm(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet)
		{
			ToolbarDictionary item = new ToolbarDictionary(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet);
			this.lastHandler.Add(item);
		}
		/// <summary>
		/// Four-number variants work the same way and differ only in which type wraps the values;
		/// this.lastHandler is needed here too because a parameter shares the field's name.
		/// </summary>
		public override void SaveComponent(double keywordsID, double windowAvailable, double firstCategory, double lastHandler)
		{
			DialogSet item = new DialogSet(keywordsID, windowAvailable, firstCategory, lastHandler);
			this.lastHandler.Add(item);
		}
		public override void NavigateAssembly(double keywordsID, double windowAvailable, double firstCategory, double lastHandler)
		{
			AddinQueue item = new AddinQueue(keywordsID, windowAvailable, firstCategory, lastHandler);
			this.lastHandler.Add(item);
		}
		public override void UncheckTextFile(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet)
		{
			CommandTable item = new CommandTable(keywordsID, windowAvailable, firstCategory, lastHandler, previousLock, uriSet);
			this.lastHandler.Add(item);
		}
		/// <summary>
		/// Numeric callbacks from here on return immediately without recording anything, except for
		/// the ones below that have bodies.
		/// </summary>
		public override void AllocateNode(double keywordsID, double windowAvailable)
		{}
		public override void EnableWindow(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet)
		{}
		public override void SearchLine(double keywordsID)
		{}
		public override void SelectResource(double keywordsID)
		{}
		public override void GenerateRegistry(double keywordsID, double windowAvailable, double firstCategory)
		{}
		public override void DisconnectBitmap(double keywordsID, double windowAvailable, double firstCategory)
		{}
		public override void CheckDialog(double keywordsID, double windowAvailable, double firstCategory, double lastHandler)
		{}
		public override void ExitDevice(double keywordsID, double windowAvailable, double firstCategory, double lastHandler)
		{}
		public override void DeleteEditor(double keywordsID)
		{}
		public override void CopyProcess(int keywordsID)
		{}
		public override void DisableAddin(int keywordsID)
		{}
		public override void UncheckDevice(double keywordsID)
		{}
		public override void ToggleMenu(double keywordsID)
		{}
		public override void LoadConnection(double[] keywordsID, double windowAvailable)
		{}
		/// <summary>
		/// Two-argument callbacks have no shadowing parameter, so the bare field name reaches the
		/// list; OpenStream(a, b) appends a NetworkTable built from (a, b).
		/// </summary>
		public override void OpenStream(double keywordsID, double windowAvailable)
		{
			NetworkTable item = new NetworkTable(keywordsID, windowAvailable);
			lastHandler.Add(item);
		}
		public override void GenerateView(double keywordsID, double windowAvailable)
		{
			ConnectionCollection item = new ConnectionCollection(keywordsID, windowAvailable);
			lastHandler.Add(item);
		}
		/// <summary>
		/// Shadowing applies again here: the fourth argument is named lastHandler, hence
		/// this.lastHandler.
		/// </summary>
		public override void AllocateTemplate(double keywordsID, double windowAvailable, double firstCategory, double lastHandler)
		{
			Addin item = new Addin(keywordsID, windowAvailable, firstCategory, lastHandler);
			this.lastHandler.Add(item);
		}
		public override void ReplaceFunction(double keywordsID)
		{}
		public override void AttachProcess(double keywordsID)
		{}
		public override void JoinEmulator(double keywordsID)
		{}
		public override void NavigateTextFile(double keywordsID)
		{}
		public override void AllocateView(double keywordsID)
		{}
		public override void RegisterConfig(int keywordsID)
		{}
		public override void ExitTemplate(double keywordsID, double windowAvailable)
		{}
		public override void EditMenu(double keywordsID, double windowAvailable)
		{}
		public override void NavigateStub(double keywordsID, double windowAvailable, double firstCategory, double lastHandler, double previousLock, double uriSet)
		{}
		/// <summary>
		/// Callbacks that take editor, dictionary, array or token objects all have empty bodies, so
		/// none of them add to the recorded list.
		/// </summary>
		public override void SaveSymbol(GroupEditor keywordsID, double windowAvailable, PdfDictionary firstCategory)
		{}
		public override void JoinTextFile(SolutionService keywordsID, PageTextToken windowAvailable)
		{}
		public override void FindDialog(PdfArray keywordsID, PageTextToken windowAvailable)
		{}
		public override void CheckDeployment(SolutionService keywordsID, PageTextToken windowAvailable)
		{}
		public override void ChangeResource(SolutionService keywordsID, double windowAvailable, double firstCategory, PageTextToken lastHandler)
		{}
		public override void TestCondition(double[] keywordsID)
		{}
		public override void SearchNode(double[] keywordsID)
		{}
		public override void DisposeDockingPane(double[] keywordsID, GroupEditor windowAvailable)
		{}
		public override void ExitIcon(double[] keywordsID, GroupEditor windowAvailable)
		{}
		public override void ConnectAction(GroupEditor keywordsID, BitmapInvoker windowAvailable)
		{}
		public override void QuoteAssembly(GroupEditor keywordsID, BitmapInvoker windowAvailable)
		{}
		public override void OrderTreeNode(GroupEditor keywordsID, PdfDictionary windowAvailable)
		{}
		public override void SplitActivator(GroupEditor keywordsID, PdfDictionary windowAvailable)
		{}
		public override void SaveConfig(GroupEditor keywordsID)
		{}
		public override void AttachToolbox(GroupEditor keywordsID, PdfDictionary windowAvailable)
		{}
		public override void QuoteRegistry(GroupEditor keywordsID)
		{}
		public override void TestNetwork(GroupEditor keywordsID, PdfDictionary windowAvailable)
		{}
		public override void IncreaseDomain(GroupEditor keywordsID)
		{}
		public override void EditPage(GroupEditor keywordsID, ViewEditor windowAvailable, ActionSet firstCategory)
		{}
		public override void ClearDomain(PdfDictionary keywordsID, ActionSet windowAvailable)
		{}
		public override void SaveConnection(GroupEditor keywordsID, ViewEditor windowAvailable)
		{}
	}
}
