/*
 * Records a sequence of operations as a linked list of DeploymentDesigner nodes. StoreType
 * overrides PartitionManager callbacks, and each one that gets past its guard builds a node. It
 * reads what it needs from the ConditionFactory state passed in, such as a new AffineTransform
 * from FormatRegistry, the blend mode, one of two style sets and a payload object, and takes
 * category and flag values from QueueHelper. It then links the node after the tail held in
 * versionMap and makes it the new tail, while rootVariable keeps the head. AllocateNode and
 * EnableWindow append nothing when SaveSymbol is null, and SortEmulator, PublishReference and
 * SelectResource also change the ConditionFactory they receive.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using DevExpress.XtraTreeList;
using ActiproSoftware.SyntaxEditor;
using System.Windows.Forms;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Holds two floats and an int; both constructors are private, so instances can only be created
	/// from inside this class.
	/// </summary>
	class NodeStack
	{
		internal float keywordsID;
		internal float windowAvailable;
		internal int firstCategory;

		private NodeStack()
		{
		}

		/// <summary>
		/// firstCategory defaults to 0 when only the two floats are given.
		/// </summary>
		private NodeStack(float keywordsID, float windowAvailable, int firstCategory = 0)
		{
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
			this.firstCategory = firstCategory;
		}
	}

	class StoreType : PartitionManager
	{
		/// <summary>
		/// A null keywordsID gets a fresh head node. Otherwise appends continue after the given
		/// node, and the first append replaces whatever reasonList that node already had.
		/// </summary>
		internal StoreType(DeploymentDesigner keywordsID)
		{
			this.rootVariable = keywordsID ?? new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(91025));
			// versionMap starts equal to the head, so the first append sets the head's reasonList.
			// rootVariable is not reassigned anywhere in this class and keeps pointing at the
			// head.
			this.versionMap = this.rootVariable;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void ResolvePane(ConditionFactory keywordsID)
		{
			// Fills the node from the first style set (OrderTreeNode, AllocateView,
			// QuoteCondition, EditMenu). OpenOutline is identical apart from its category
			// constant.
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90757));
			a.lastHandler = keywordsID.ExitTemplate;
			a.previousLock = new AffineTransform(keywordsID.FormatRegistry);
			a.uriSet = keywordsID.OrderTreeNode;
			a.urlCollection = keywordsID.AllocateView;
			a.urlLength = keywordsID.QuoteCondition;
			a.firstPropStore = keywordsID.EditMenu;
			a.managerCache = keywordsID.PublishSolution;
			a.activeWrapper = keywordsID.SaveSymbol;
			// Links the node after the current tail before moving the tail. Swapping these two
			// lines would set the new node's reasonList to itself and leave it unlinked from the
			// old tail.
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void OpenOutline(ConditionFactory keywordsID)
		{
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90761));
			a.lastHandler = keywordsID.ExitTemplate;
			a.previousLock = new AffineTransform(keywordsID.FormatRegistry);
			a.uriSet = keywordsID.OrderTreeNode;
			a.urlCollection = keywordsID.AllocateView;
			a.urlLength = keywordsID.QuoteCondition;
			a.firstPropStore = keywordsID.EditMenu;
			a.managerCache = keywordsID.PublishSolution;
			a.activeWrapper = keywordsID.SaveSymbol;
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void JoinStub(ConditionFactory keywordsID)
		{
			// Keeps only the transform and blend mode; the other fields stay at the constructor's
			// values.
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90765));
			a.previousLock = new AffineTransform(keywordsID.FormatRegistry);
			a.managerCache = keywordsID.PublishSolution;
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void FormatTextFile(PathBuilder keywordsID, ConditionFactory windowAvailable, bool firstCategory)
		{
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90769));
			// The four doubles are passed by ref to OpenStream and afterwards treated as two
			// corners, (activePropStore, rootVariable) and (versionMap, pathCollection).
			keywordsID.OpenStream(ref a.activePropStore, ref a.rootVariable, ref a.versionMap,
				ref a.pathCollection);
			// Pads the box by b on every side before transforming. For example, corners (0,0) and
			// (10,5) with b = 1 become (-1,-1) and (11,6).
			var b = windowAvailable.IncreaseDomain/QueueHelper.ToggleAssistant(90773);
			a.activePropStore -= b;
			a.rootVariable -= b;
			a.versionMap += b;
			a.pathCollection += b;
			double e, m;
			windowAvailable.FormatRegistry.TransformPoint(a.activePropStore, a.rootVariable, out e, out m);
			double x, y;
			windowAvailable.FormatRegistry.TransformPoint(a.versionMap, a.pathCollection, out x, out y);
			// The two transformed points can come back in either order, so per-axis Min and Max
			// put the smaller corner in activePropStore/rootVariable and the larger in
			// versionMap/pathCollection. For example, results (11,-6) and (-1,1) give (-1,-6) and
			// (11,1).
			a.activePropStore = Math.Min(e, x);
			a.rootVariable = Math.Min(m, y);
			a.versionMap = Math.Max(e, x);
			a.pathCollection = Math.Max(m, y);
			a.lastHandler = keywordsID.ExitDevice();
			a.previousLock = new AffineTransform(windowAvailable.FormatRegistry);
			// The flag word is replaced only when firstCategory is set; otherwise it keeps the
			// constructor's nextUrl.
			if (firstCategory)
			{
				a.nextUrl = (uint) QueueHelper.SearchFile(90781);
			}

			a.uriSet = windowAvailable.OrderTreeNode;
			a.urlCollection = windowAvailable.AllocateView;
			a.urlLength = windowAvailable.QuoteCondition;
			a.firstPropStore = windowAvailable.EditMenu;
			// Each call builds its own LineStyleSnapshot, mixing values read from windowAvailable
			// with constants from QueueHelper. The nonzero tests turn integer values into bools.
			a.linePosition = new LineStyleSnapshot();
			a.linePosition.windowAvailable = windowAvailable.ClearDomain;
			a.linePosition.firstCategory = windowAvailable.SaveConnection;
			a.linePosition.lastHandler = windowAvailable.IncreaseDomain;
			a.linePosition.previousLock = windowAvailable.EditPage;
			a.linePosition.urlLength = QueueHelper.SearchFile(90785);
			a.linePosition.firstPropStore = QueueHelper.SearchFile(90789);
			a.linePosition.linePosition = QueueHelper.SearchFile(90793) != 0;
			a.linePosition.managerCache = windowAvailable.DeleteIcon;
			a.linePosition.activeWrapper = windowAvailable.HideNode;
			a.linePosition.nextUrl = QueueHelper.SearchFile(90797) != 0;
			a.linePosition.activePropStore = QueueHelper.SearchFile(90801);
			a.linePosition.rootVariable = QueueHelper.ToggleAssistant(90805);
			a.managerCache = windowAvailable.PublishSolution;
			a.activeWrapper = windowAvailable.SaveSymbol;
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void DisableOutline(PathBuilder keywordsID, ConditionFactory windowAvailable,
			TextFileInfo firstCategory, bool lastHandler)
		{
			// Handles the corners like FormatTextFile but without the padding step. Its payload
			// fields come from the second style set (AttachToolbox, RegisterConfig, PublishImage,
			// NavigateStub).
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90813));
			keywordsID.OpenStream(ref a.activePropStore, ref a.rootVariable, ref a.versionMap,
				ref a.pathCollection);
			double b, e;
			windowAvailable.FormatRegistry.TransformPoint(a.activePropStore, a.rootVariable, out b, out e);
			double m, x;
			windowAvailable.FormatRegistry.TransformPoint(a.versionMap, a.pathCollection, out m, out x);
			a.activePropStore = Math.Min(b, m);
			a.rootVariable = Math.Min(e, x);
			a.versionMap = Math.Max(b, m);
			a.pathCollection = Math.Max(e, x);
			a.lastHandler = keywordsID.ExitDevice();
			a.previousLock = new AffineTransform(windowAvailable.FormatRegistry);
			a.uriSet = windowAvailable.AttachToolbox;
			a.urlCollection = windowAvailable.RegisterConfig;
			a.urlLength = windowAvailable.PublishImage;
			a.firstPropStore = windowAvailable.NavigateStub;
			a.managerCache = windowAvailable.PublishSolution;
			a.activeWrapper = windowAvailable.SaveSymbol;
			// The flag word is assigned here, dropping the constructor's value. The two
			// conditional terms below are then added to it, so their order does not change the
			// result.
			a.nextUrl = (uint) QueueHelper.SearchFile(90817);
			if (lastHandler)
			{
				a.nextUrl += (uint) QueueHelper.SearchFile(90821);
			}

			// Compares firstCategory, cast to int, with a QueueHelper value.
			if ((int) firstCategory == QueueHelper.SearchFile(90825))
			{
				a.nextUrl += (uint) QueueHelper.SearchFile(90829);
			}

			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void SortEmulator(PathBuilder keywordsID, ConditionFactory windowAvailable,
			TextFileInfo firstCategory, bool lastHandler)
		{
			// Changes the caller's RemoveFile on every call, before the node is built.
			// PublishReference does the same with its own constant.
			windowAvailable.RemoveFile = windowAvailable.RemoveFile + QueueHelper.SearchFile(90833);
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90837));
			a.lastHandler = keywordsID.ExitDevice();
			a.previousLock = new AffineTransform(windowAvailable.FormatRegistry);
			a.uriSet = windowAvailable.AttachToolbox;
			a.urlCollection = windowAvailable.RegisterConfig;
			a.urlLength = windowAvailable.PublishImage;
			a.managerCache = windowAvailable.PublishSolution;
			a.activeWrapper = windowAvailable.SaveSymbol;
			a.nextUrl = (uint) QueueHelper.SearchFile(90841);
			if ((int) firstCategory == QueueHelper.SearchFile(90845))
			{
				a.nextUrl += (uint) QueueHelper.SearchFile(90849);
			}

			if (lastHandler)
			{
				a.nextUrl += (uint) QueueHelper.SearchFile(90853);
				// Only when lastHandler is set, FindDialog is masked with one QueueHelper value,
				// shifted left by another and added to nextUrl on top of the fixed term above.
				var m = (uint) (windowAvailable.FindDialog & QueueHelper.SearchFile(90857));
				a.nextUrl += m << QueueHelper.SearchFile(90861);
			}

			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void PublishReference(PathBuilder keywordsID, ConditionFactory windowAvailable)
		{
			windowAvailable.RemoveFile = windowAvailable.RemoveFile + QueueHelper.SearchFile(90865);
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90869));
			a.lastHandler = keywordsID.ExitDevice();
			a.previousLock = new AffineTransform(windowAvailable.FormatRegistry);
			a.uriSet = windowAvailable.OrderTreeNode;
			a.urlCollection = windowAvailable.AllocateView;
			a.urlLength = windowAvailable.QuoteCondition;
			// Builds the same kind of style snapshot as FormatTextFile, with its own constants,
			// but records no box.
			a.linePosition = new LineStyleSnapshot();
			a.linePosition.windowAvailable = windowAvailable.ClearDomain;
			a.linePosition.firstCategory = windowAvailable.SaveConnection;
			a.linePosition.lastHandler = windowAvailable.IncreaseDomain;
			a.linePosition.previousLock = windowAvailable.EditPage;
			a.linePosition.urlLength = QueueHelper.SearchFile(90873);
			a.linePosition.firstPropStore = QueueHelper.SearchFile(90877);
			a.linePosition.linePosition = QueueHelper.SearchFile(90881) != 0;
			a.linePosition.managerCache = windowAvailable.DeleteIcon;
			a.linePosition.activeWrapper = windowAvailable.HideNode;
			a.linePosition.nextUrl = QueueHelper.SearchFile(90885) != 0;
			a.linePosition.activePropStore = QueueHelper.SearchFile(90889);
			a.linePosition.rootVariable = QueueHelper.ToggleAssistant(90893);
			a.managerCache = windowAvailable.PublishSolution;
			a.activeWrapper = windowAvailable.SaveSymbol;
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void BatchBuildToolbar(ServerType keywordsID, ConditionFactory windowAvailable,
			bool firstCategory, bool lastHandler)
		{
			// The ServerType argument itself becomes the payload.
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90901));
			a.lastHandler = keywordsID;
			a.previousLock = new AffineTransform(windowAvailable.FormatRegistry);
			// When lastHandler is set, urlLength comes from QuoteCondition in the first style set;
			// otherwise it comes from PublishImage in the second.
			a.urlLength = !lastHandler ? windowAvailable.PublishImage : windowAvailable.QuoteCondition;
			a.managerCache = windowAvailable.PublishSolution;
			a.activeWrapper = windowAvailable.SaveSymbol;
			if (firstCategory)
			{
				// nextUrl is added to rather than assigned, so the constructor's starting value
				// stays in the sum.
				a.nextUrl += (uint) QueueHelper.SearchFile(90905);
			}

			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void BuildDevice(XmlFileInfo keywordsID, ConditionFactory windowAvailable)
		{
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90909));
			a.lastHandler = keywordsID;
			a.previousLock = new AffineTransform(windowAvailable.FormatRegistry);
			a.urlLength = windowAvailable.PublishImage;
			a.managerCache = windowAvailable.PublishSolution;
			a.activeWrapper = windowAvailable.SaveSymbol;
			// ORs a bit pattern into the constructor's starting nextUrl instead of replacing it.
			a.nextUrl = a.nextUrl | (uint) QueueHelper.SearchFile(90913);
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void IncreaseForm(XmlFileInfo keywordsID, ConditionFactory windowAvailable)
		{
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90917));
			a.lastHandler = keywordsID;
			a.previousLock = new AffineTransform(windowAvailable.FormatRegistry);
			// Uses the same payload fields as DisableOutline but records no box and leaves the
			// flag word unchanged.
			a.uriSet = windowAvailable.AttachToolbox;
			a.urlCollection = windowAvailable.RegisterConfig;
			a.urlLength = windowAvailable.PublishImage;
			a.firstPropStore = windowAvailable.NavigateStub;
			a.managerCache = windowAvailable.PublishSolution;
			a.activeWrapper = windowAvailable.SaveSymbol;
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void SaveComponent(GroupStack keywordsID, ConditionFactory windowAvailable)
		{
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90921));
			// Only the payload, the transform and SaveSymbol are recorded.
			a.lastHandler = keywordsID;
			a.previousLock = new AffineTransform(windowAvailable.FormatRegistry);
			a.activeWrapper = windowAvailable.SaveSymbol;
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void NavigateAssembly(GroupStack keywordsID)
		{
			// Keeps only the GroupStack payload; blend mode and SaveSymbol stay unset.
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90925));
			a.lastHandler = keywordsID;
			// A AffineTransform built without arguments is stored here instead of a snapshot of the
			// current state.
			a.previousLock = new AffineTransform();
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void UncheckTextFile(PathBuilder keywordsID, ConditionFactory windowAvailable,
			AffineTransform firstCategory, bool lastHandler)
		{
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90929));
			// The payload is an object array whose size and slot indices come from QueueHelper.
			// One slot holds ExitDevice's result, and the other holds EditMenu or NavigateStub
			// depending on lastHandler.
			var e = new object[QueueHelper.SearchFile(90933)];
			e[QueueHelper.SearchFile(90937)] = keywordsID.ExitDevice();
			e[QueueHelper.SearchFile(90941)] = lastHandler ? windowAvailable.EditMenu : windowAvailable.NavigateStub;
			a.lastHandler = e;
			a.previousLock = new AffineTransform(windowAvailable.FormatRegistry);
			// lastHandler chooses both the flag word and the urlLength source below:
			// QuoteCondition when set, PublishImage otherwise.
			a.nextUrl = (uint) (!lastHandler ? QueueHelper.SearchFile(90945) : QueueHelper.SearchFile(90949));
			// Only two snapshot fields are filled; the rest keep their defaults.
			a.linePosition = new LineStyleSnapshot();
			a.linePosition.lastHandler = windowAvailable.IncreaseDomain;
			a.linePosition.previousLock = windowAvailable.EditPage;
			a.urlLength = lastHandler ? windowAvailable.QuoteCondition : windowAvailable.PublishImage;
			a.activeWrapper = windowAvailable.SaveSymbol;
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void AllocateNode(double[] keywordsID, ConditionFactory windowAvailable)
		{
			// With no SaveSymbol, nothing is appended and the tail stays where it was.
			if (windowAvailable.SaveSymbol == null)
			{
				return;
			}

			var b = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90953));
			// The array holds the keywordsID reference itself, so later changes to that double[]
			// show through this node.
			var x = new object[QueueHelper.SearchFile(90957)];
			x[QueueHelper.SearchFile(90961)] = windowAvailable.SaveSymbol;
			x[QueueHelper.SearchFile(90965)] = keywordsID;
			b.lastHandler = x;
			b.activeWrapper = windowAvailable.SaveSymbol;
			b.previousLock = new AffineTransform(windowAvailable.FormatRegistry);
			this.versionMap.reasonList = b;
			this.versionMap = b;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void EnableWindow(ConditionFactory keywordsID)
		{
			// Same null guard as AllocateNode: without a SaveSymbol the list is left unchanged.
			if (keywordsID.SaveSymbol == null)
			{
				return;
			}

			var b = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90969));
			b.lastHandler = keywordsID.SaveSymbol;
			b.activeWrapper = keywordsID.SaveSymbol;
			b.previousLock = new AffineTransform(keywordsID.FormatRegistry);
			this.versionMap.reasonList = b;
			this.versionMap = b;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void SearchLine(ConditionFactory keywordsID)
		{
			// Otherwise matches EnableWindow, but this method appends even when SaveSymbol is
			// null, storing null as both payload and activeWrapper.
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90973));
			a.lastHandler = keywordsID.SaveSymbol;
			a.activeWrapper = keywordsID.SaveSymbol;
			a.previousLock = new AffineTransform(keywordsID.FormatRegistry);
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void SelectResource(double[] keywordsID, double[] windowAvailable,
			ConditionFactory firstCategory, BookmarkType lastHandler)
		{
			// Packs the bookmark value and both arrays into an object array at slots given by
			// QueueHelper; the arrays are stored by reference.
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(90977));
			var e = new object[QueueHelper.SearchFile(90981)];
			e[QueueHelper.SearchFile(90985)] = lastHandler;
			e[QueueHelper.SearchFile(90989)] = windowAvailable;
			e[QueueHelper.SearchFile(90993)] = keywordsID;
			a.lastHandler = e;
			a.previousLock = new AffineTransform(firstCategory.FormatRegistry);
			a.urlLength = firstCategory.PublishImage;
			a.managerCache = firstCategory.PublishSolution;
			a.activeWrapper = firstCategory.SaveSymbol;
			this.versionMap.reasonList = a;
			this.versionMap = a;
			// The reset runs only after the node has captured PublishImage, PublishSolution and
			// SaveSymbol; moving it earlier would record the reset values instead. SaveSymbol is
			// null afterwards, so a following AllocateNode or EnableWindow on the same state
			// appends nothing.
			firstCategory.PublishImage = QueueHelper.ToggleAssistant(90997);
			firstCategory.QuoteCondition = QueueHelper.ToggleAssistant(91005);
			firstCategory.PublishSolution = (PDFBlendMode) QueueHelper.SearchFile(91013);
			firstCategory.SaveSymbol = null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void GenerateRegistry(ConditionFactory keywordsID, BookmarkType windowAvailable)
		{
			// Stores the bookmark value as the payload, alongside urlLength from PublishImage, the
			// blend mode and SaveSymbol.
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(91017));
			a.lastHandler = windowAvailable;
			// A AffineTransform built without arguments is stored here; the current graphics state is
			// not captured.
			a.previousLock = new AffineTransform();
			a.urlLength = keywordsID.PublishImage;
			a.managerCache = keywordsID.PublishSolution;
			a.activeWrapper = keywordsID.SaveSymbol;
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal override void DisableAddin()
		{
			// Takes no arguments, so the appended node carries only a category constant and the
			// constructor's starting values, with no payload or transform.
			var a = new DeploymentDesigner((ContextTree) QueueHelper.SearchFile(91021));
			this.versionMap.reasonList = a;
			this.versionMap = a;
		}
	}
}
