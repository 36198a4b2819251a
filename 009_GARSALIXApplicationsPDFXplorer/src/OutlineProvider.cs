/*
 * Turns graphics and outline calls into recorded entries of type DeploymentDesigner and passes
 * each one to the OutlineStack held in pathCollection through ExitProject, together with the
 * AssistantResolver held in firstPropStore. Most methods work the same way. They tag the inherited
 * rootVariable with a ContextTree kind from DisconnectBitmap and set a uint in nextUrl. They copy
 * the current transform from a ConditionFactory through previousLock.GenerateRegistry and copy
 * whatever other state that call needs. DisconnectBitmap returns the same rootVariable object it
 * modifies, so fields one method leaves alone keep the values an earlier call gave them.
 * SortEmulator, PublishReference and SelectResource also change the ConditionFactory they receive.
 */
using System;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using GARSALIX.Components.PDF4NET.Graphics;


namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// The recording methods below override PartitionManager members. Each one is a variation on
	/// the same fill-then-hand-off sequence, differing in which ContextTree kind, which flag bits
	/// and which ConditionFactory properties it uses.
	/// </summary>
	internal class OutlineProvider : PartitionManager
	{
		/// <summary>
		/// Passed unchanged as the second argument of every ExitProject call; it is set once in the
		/// constructor and never reassigned.
		/// </summary>
		private AssistantResolver firstPropStore;
		/// <summary>
		/// Receives every recorded entry; it is exposed read-only through ReplaceFunction.
		/// </summary>
		private OutlineStack pathCollection;

		/// <summary>
		/// Besides storing both collaborators, the constructor gives rootVariable a
		/// LineStyleSnapshot. FormatTextFile and PublishReference clear and fill its arrays and
		/// fields, so it has to exist before either of them runs.
		/// </summary>
		internal OutlineProvider(OutlineStack keywordsID, AssistantResolver windowAvailable)
		{
			pathCollection = keywordsID;
			firstPropStore = windowAvailable;
			rootVariable.linePosition = new LineStyleSnapshot();
		}

		internal OutlineStack ReplaceFunction
		{
			get
			{
				return pathCollection;
			}
		}

		/// <summary>
		/// Does not allocate: it sets the kind on the existing rootVariable and returns that
		/// object. Every `rootVariable = DisconnectBitmap(...)` below therefore keeps the same
		/// instance. Because the method is virtual, a subclass could change this behaviour.
		/// </summary>
		internal virtual DeploymentDesigner
		 DisconnectBitmap(ContextTree keywordsID)
		{
			rootVariable.firstCategory = keywordsID;
			return rootVariable;
		}


		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void ResolvePane(ConditionFactory keywordsID)
		{
			// Sets the kind first, then nextUrl, and then copies the first of the two groups of
			// four ConditionFactory properties (OrderTreeNode, AllocateView, QuoteCondition,
			// EditMenu) into uriSet, urlCollection, urlLength and firstPropStore.
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(81813));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(81817);
			rootVariable.lastHandler = keywordsID.ExitTemplate;
			// The transform is copied into the existing previousLock rather than replacing the
			// reference, so the entry keeps its own AffineTransform object.
			rootVariable.previousLock.GenerateRegistry(keywordsID.FormatRegistry);
			rootVariable.uriSet = keywordsID.OrderTreeNode;
			rootVariable.urlCollection = keywordsID.AllocateView;
			rootVariable.urlLength = keywordsID.QuoteCondition;
			rootVariable.firstPropStore = keywordsID.EditMenu;
			rootVariable.managerCache = keywordsID.PublishSolution;
			rootVariable.activeWrapper = keywordsID.SaveSymbol;
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Same sequence as ResolvePane; only the kind and the initial nextUrl value differ.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void OpenOutline(ConditionFactory keywordsID)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(81821));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(81825);
			rootVariable.lastHandler = keywordsID.ExitTemplate;
			rootVariable.previousLock.GenerateRegistry(keywordsID.FormatRegistry);
			rootVariable.uriSet = keywordsID.OrderTreeNode;
			rootVariable.urlCollection = keywordsID.AllocateView;
			rootVariable.urlLength = keywordsID.QuoteCondition;
			rootVariable.firstPropStore = keywordsID.EditMenu;
			rootVariable.managerCache = keywordsID.PublishSolution;
			rootVariable.activeWrapper = keywordsID.SaveSymbol;
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// A reduced form of ResolvePane that records only the transform and PublishSolution. Any
		/// fields it skips still hold whatever an earlier call left in them.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void JoinStub(ConditionFactory keywordsID)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(81829));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(81833);
			rootVariable.previousLock.GenerateRegistry(keywordsID.FormatRegistry);
			rootVariable.managerCache = keywordsID.PublishSolution;
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Records a region taken from a PathBuilder. The region is widened, mapped to transformed
		/// coordinates and normalised before the line-style snapshot is filled in.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void FormatTextFile(PathBuilder keywordsID, ConditionFactory windowAvailable, bool firstCategory)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(81837));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(81841);
			// OpenStream fills four coordinates by reference. The first two are then treated as
			// the lower corner and the last two as the upper corner, as the subtractions and
			// additions below show.
			keywordsID.OpenStream(ref rootVariable.activePropStore, ref rootVariable.rootVariable, ref rootVariable.versionMap, ref rootVariable.pathCollection);
			// Each side is pushed outward by the same shiftDelta, which grows in proportion to
			// IncreaseDomain. For example, with corners (10,20) and (30,40) and a shiftDelta of 1,
			// the box becomes (9,19) to (31,41).
			double shiftDelta = windowAvailable.IncreaseDomain / QueueHelper.ToggleAssistant(81845);
			rootVariable.activePropStore -= shiftDelta;
			rootVariable.rootVariable -= shiftDelta;
			rootVariable.versionMap += shiftDelta;
			rootVariable.pathCollection += shiftDelta;
			double x1, y1, x2, y2;
			// Both corners go through the current FormatRegistry transform. A transform that flips
			// or rotates can swap which corner is smaller, which is why Min and Max are applied
			// below.
			windowAvailable.FormatRegistry.TransformPoint(rootVariable.activePropStore, rootVariable.rootVariable, out x1, out y1);
			windowAvailable.FormatRegistry.TransformPoint(rootVariable.versionMap, rootVariable.pathCollection, out x2, out y2);
			// Normalises the corners after the transform. Take y' = 100 − y applied to (9,19) and
			// (31,41): it yields (9,81) and (31,59). Min and Max turn these back into (9,59) and
			// (31,81).
			rootVariable.activePropStore = Math.Min(x1, x2);
			rootVariable.rootVariable = Math.Min(y1, y2);
			rootVariable.versionMap = Math.Max(x1, x2);
			rootVariable.pathCollection = Math.Max(y1, y2);
			rootVariable.lastHandler = keywordsID;
			rootVariable.previousLock.GenerateRegistry(windowAvailable.FormatRegistry);
			// This replaces nextUrl outright instead of adding to it, so the value set after
			// DisconnectBitmap is discarded when firstCategory is true.
			if (firstCategory)
			{
				rootVariable.nextUrl = (uint)QueueHelper.SearchFile(81853);
			}
			rootVariable.uriSet = windowAvailable.OrderTreeNode;
			rootVariable.urlCollection = windowAvailable.AllocateView;
			rootVariable.urlLength = windowAvailable.QuoteCondition;
			rootVariable.firstPropStore = windowAvailable.EditMenu;
			// Both snapshot arrays are cleared before the scalar style fields are refilled, so no
			// values from a previous snapshot remain in them.
			Array.Clear(rootVariable.linePosition.uriSet, QueueHelper.SearchFile(81857), rootVariable.linePosition.uriSet.Length);
			Array.Clear(rootVariable.linePosition.urlCollection, QueueHelper.SearchFile(81861), rootVariable.linePosition.urlCollection.Length);
			// The snapshot takes its style values from ConditionFactory properties, and its
			// remaining fields take QueueHelper values.
			rootVariable.linePosition.windowAvailable = windowAvailable.ClearDomain;
			rootVariable.linePosition.firstCategory = windowAvailable.SaveConnection;
			rootVariable.linePosition.lastHandler = windowAvailable.IncreaseDomain;
			rootVariable.linePosition.previousLock = windowAvailable.EditPage;
			rootVariable.linePosition.urlLength = QueueHelper.SearchFile(81865);
			rootVariable.linePosition.firstPropStore = QueueHelper.SearchFile(81869);
			rootVariable.linePosition.linePosition = QueueHelper.SearchFile(81873) != 0;
			rootVariable.linePosition.managerCache = windowAvailable.DeleteIcon;
			rootVariable.linePosition.activeWrapper = windowAvailable.HideNode;
			rootVariable.linePosition.nextUrl = QueueHelper.SearchFile(81877) != 0;
			rootVariable.linePosition.activePropStore = QueueHelper.SearchFile(81881);
			rootVariable.linePosition.rootVariable = QueueHelper.ToggleAssistant(81885);
			rootVariable.managerCache = windowAvailable.PublishSolution;
			rootVariable.activeWrapper = windowAvailable.SaveSymbol;
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Uses the second group of four properties (AttachToolbox, RegisterConfig, PublishImage,
		/// NavigateStub). Unlike FormatTextFile, it transforms and normalises the region without
		/// widening it.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void DisableOutline(PathBuilder keywordsID, ConditionFactory windowAvailable, TextFileInfo firstCategory, bool lastHandler)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(81893));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(81897);
			// The rectangle handling matches FormatTextFile from this point, but there is no
			// shiftDelta step.
			keywordsID.OpenStream(ref rootVariable.activePropStore, ref rootVariable.rootVariable, ref rootVariable.versionMap, ref rootVariable.pathCollection);
			double x1, y1, x2, y2;
			windowAvailable.FormatRegistry.TransformPoint(rootVariable.activePropStore, rootVariable.rootVariable, out x1, out y1);
			windowAvailable.FormatRegistry.TransformPoint(rootVariable.versionMap, rootVariable.pathCollection, out x2, out y2);
			rootVariable.activePropStore = Math.Min(x1, x2);
			rootVariable.rootVariable = Math.Min(y1, y2);
			rootVariable.versionMap = Math.Max(x1, x2);
			rootVariable.pathCollection = Math.Max(y1, y2);
			rootVariable.lastHandler = keywordsID;
			rootVariable.previousLock.GenerateRegistry(windowAvailable.FormatRegistry);
			rootVariable.uriSet = windowAvailable.AttachToolbox;
			rootVariable.urlCollection = windowAvailable.RegisterConfig;
			rootVariable.urlLength = windowAvailable.PublishImage;
			rootVariable.firstPropStore = windowAvailable.NavigateStub;
			rootVariable.managerCache = windowAvailable.PublishSolution;
			rootVariable.activeWrapper = windowAvailable.SaveSymbol;
			// nextUrl is reassigned here after the other fields are copied. The two conditional
			// additions below build its final value from this base.
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(81901);
			if (lastHandler)
			{
				rootVariable.nextUrl += (uint)QueueHelper.SearchFile(81905);
			}
			// The TextFileInfo enum is compared by its integer value; a match adds one more amount
			// to nextUrl.
			if ((int)firstCategory == QueueHelper.SearchFile(81909))
			{
				rootVariable.nextUrl += (uint)QueueHelper.SearchFile(81913);
			}
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Increments windowAvailable.RemoveFile before recording anything. This changes the
		/// caller's ConditionFactory even though the entry itself never stores RemoveFile.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void SortEmulator(PathBuilder keywordsID, ConditionFactory windowAvailable, TextFileInfo firstCategory, bool lastHandler)
		{
			windowAvailable.RemoveFile = windowAvailable.RemoveFile + QueueHelper.SearchFile(81917);
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(81921));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(81925);
			rootVariable.lastHandler = keywordsID;
			rootVariable.previousLock.GenerateRegistry(windowAvailable.FormatRegistry);
			rootVariable.uriSet = windowAvailable.AttachToolbox;
			rootVariable.urlCollection = windowAvailable.RegisterConfig;
			rootVariable.urlLength = windowAvailable.PublishImage;
			rootVariable.managerCache = windowAvailable.PublishSolution;
			rootVariable.activeWrapper = windowAvailable.SaveSymbol;
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(81929);
			if ((int)firstCategory == QueueHelper.SearchFile(81933))
			{
				rootVariable.nextUrl += (uint)QueueHelper.SearchFile(81937);
			}
			// When lastHandler is true, nextUrl gains a fixed amount plus a masked part of
			// FindDialog shifted left. Both additions are uint arithmetic, so the result depends
			// on the mask and shift values QueueHelper returns.
			if (lastHandler)
			{
				rootVariable.nextUrl += (uint)QueueHelper.SearchFile(81941);
				uint rolloverHighlight = (uint)(windowAvailable.FindDialog & QueueHelper.SearchFile(81945));
				rootVariable.nextUrl += rolloverHighlight << QueueHelper.SearchFile(81949);
			}
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Copies the first property group except EditMenu and refills the line-style snapshot the
		/// same way FormatTextFile does. Unlike FormatTextFile, it also increments RemoveFile on
		/// the caller's ConditionFactory, the same way SortEmulator does.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void PublishReference(PathBuilder keywordsID, ConditionFactory windowAvailable)
		{
			windowAvailable.RemoveFile = windowAvailable.RemoveFile + QueueHelper.SearchFile(81953);
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(81957));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(81961);
			rootVariable.lastHandler = keywordsID;
			rootVariable.previousLock.GenerateRegistry(windowAvailable.FormatRegistry);
			rootVariable.uriSet = windowAvailable.OrderTreeNode;
			rootVariable.urlCollection = windowAvailable.AllocateView;
			rootVariable.urlLength = windowAvailable.QuoteCondition;
			// The clearing and the snapshot refill repeat FormatTextFile exactly. A change to one
			// copy should normally be made in the other.
			Array.Clear(rootVariable.linePosition.uriSet, QueueHelper.SearchFile(81965), rootVariable.linePosition.uriSet.Length);
			Array.Clear(rootVariable.linePosition.urlCollection, QueueHelper.SearchFile(81969), rootVariable.linePosition.urlCollection.Length);
			rootVariable.linePosition.windowAvailable = windowAvailable.ClearDomain;
			rootVariable.linePosition.firstCategory = windowAvailable.SaveConnection;
			rootVariable.linePosition.lastHandler = windowAvailable.IncreaseDomain;
			rootVariable.linePosition.previousLock = windowAvailable.EditPage;
			rootVariable.linePosition.urlLength = QueueHelper.SearchFile(81973);
			rootVariable.linePosition.firstPropStore = QueueHelper.SearchFile(81977);
			rootVariable.linePosition.linePosition = QueueHelper.SearchFile(81981) != 0;
			rootVariable.linePosition.managerCache = windowAvailable.DeleteIcon;
			rootVariable.linePosition.activeWrapper = windowAvailable.HideNode;
			rootVariable.linePosition.nextUrl = QueueHelper.SearchFile(81985) != 0;
			rootVariable.linePosition.activePropStore = QueueHelper.SearchFile(81989);
			rootVariable.linePosition.rootVariable = QueueHelper.ToggleAssistant(81993);
			rootVariable.managerCache = windowAvailable.PublishSolution;
			rootVariable.activeWrapper = windowAvailable.SaveSymbol;
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Records a ServerType item with only urlLength, managerCache and activeWrapper taken from
		/// the ConditionFactory.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void BatchBuildToolbar(ServerType keywordsID, ConditionFactory windowAvailable, bool firstCategory, bool lastHandler)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(82001));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(82005);
			rootVariable.lastHandler = keywordsID;
			rootVariable.previousLock.GenerateRegistry(windowAvailable.FormatRegistry);
			// lastHandler picks which group the length value comes from: QuoteCondition from the
			// first group, or PublishImage from the second.
			rootVariable.urlLength = lastHandler ? windowAvailable.QuoteCondition : windowAvailable.PublishImage;
			rootVariable.managerCache = windowAvailable.PublishSolution;
			rootVariable.activeWrapper = windowAvailable.SaveSymbol;
			if (firstCategory)
			{
				rootVariable.nextUrl += (uint)QueueHelper.SearchFile(82009);
			}
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Records an XmlFileInfo item using only the second group's PublishImage.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void BuildDevice(XmlFileInfo keywordsID, ConditionFactory windowAvailable)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(82013));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(82017);
			rootVariable.lastHandler = keywordsID;
			rootVariable.previousLock.GenerateRegistry(windowAvailable.FormatRegistry);
			rootVariable.urlLength = windowAvailable.PublishImage;
			rootVariable.managerCache = windowAvailable.PublishSolution;
			rootVariable.activeWrapper = windowAvailable.SaveSymbol;
			// Bits are ORed in here rather than added, so applying the same value twice has no
			// further effect.
			rootVariable.nextUrl = rootVariable.nextUrl | (uint)QueueHelper.SearchFile(82021);
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Copies all four properties of the second group, like DisableOutline, but records no
		/// rectangle.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void IncreaseForm(XmlFileInfo keywordsID, ConditionFactory windowAvailable)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(82025));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(82029);
			rootVariable.lastHandler = keywordsID;
			rootVariable.previousLock.GenerateRegistry(windowAvailable.FormatRegistry);
			rootVariable.uriSet = windowAvailable.AttachToolbox;
			rootVariable.urlCollection = windowAvailable.RegisterConfig;
			rootVariable.urlLength = windowAvailable.PublishImage;
			rootVariable.firstPropStore = windowAvailable.NavigateStub;
			rootVariable.managerCache = windowAvailable.PublishSolution;
			rootVariable.activeWrapper = windowAvailable.SaveSymbol;
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// The smallest ConditionFactory-based entry: it records the GroupStack item, the transform
		/// and SaveSymbol.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void SaveComponent(GroupStack keywordsID, ConditionFactory windowAvailable)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(82033));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(82037);
			rootVariable.lastHandler = keywordsID;
			rootVariable.previousLock.GenerateRegistry(windowAvailable.FormatRegistry);
			rootVariable.activeWrapper = windowAvailable.SaveSymbol;
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Takes no ConditionFactory and sets no style fields, so apart from the kind, nextUrl,
		/// lastHandler and previousLock, the entry carries values left over from earlier calls.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void NavigateAssembly(GroupStack keywordsID)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(82041));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(82045);
			rootVariable.lastHandler = keywordsID;
			// A fresh empty AffineTransform is stored instead of copying the current registry, since
			// this entry has no ConditionFactory to read one from.
			rootVariable.previousLock = new AffineTransform();
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// The AffineTransform parameter is not read. The entry stores the PathBuilder and the
		/// chosen property together in an object array in lastHandler.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void UncheckTextFile(PathBuilder keywordsID, ConditionFactory windowAvailable, AffineTransform firstCategory, bool lastHandler)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(82049));
			// The array length and both slot indexes come from QueueHelper, so whatever reads
			// lastHandler must use the same indexes.
			object[] handlerArgs = new object[QueueHelper.SearchFile(82053)];
			handlerArgs[QueueHelper.SearchFile(82057)] = keywordsID;
			// lastHandler selects the first group (EditMenu) or the second group (NavigateStub).
			// The nextUrl and urlLength choices below follow the same switch.
			handlerArgs[QueueHelper.SearchFile(82061)] = lastHandler ? windowAvailable.EditMenu : windowAvailable.NavigateStub;
			rootVariable.lastHandler = handlerArgs;
			rootVariable.previousLock.GenerateRegistry(windowAvailable.FormatRegistry);
			rootVariable.nextUrl = (uint)(lastHandler ? QueueHelper.SearchFile(82069) : QueueHelper.SearchFile(82065));
			rootVariable.urlLength = lastHandler ? windowAvailable.QuoteCondition : windowAvailable.PublishImage;
			rootVariable.activeWrapper = windowAvailable.SaveSymbol;
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Records nothing when SaveSymbol is null, so a ConditionFactory without a SaveSymbol
		/// produces no entry and pathCollection is left untouched.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void AllocateNode(double[] keywordsID, ConditionFactory windowAvailable)
		{
			if (windowAvailable.SaveSymbol != null)
			{
				rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(82073));
				rootVariable.nextUrl = (uint)QueueHelper.SearchFile(82077);
				object[] handlerArgs = new object[QueueHelper.SearchFile(82081)];
				handlerArgs[QueueHelper.SearchFile(82085)] = windowAvailable.SaveSymbol;
				handlerArgs[QueueHelper.SearchFile(82089)] = keywordsID;
				rootVariable.lastHandler = handlerArgs;
				rootVariable.activeWrapper = windowAvailable.SaveSymbol;
				rootVariable.previousLock.GenerateRegistry(windowAvailable.FormatRegistry);
				pathCollection.ExitProject(rootVariable, firstPropStore);
			}
		}

		/// <summary>
		/// Has the same null guard as AllocateNode. SearchLine below performs identical assignments
		/// without the guard, so it records an entry even when SaveSymbol is null.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void EnableWindow(ConditionFactory keywordsID)
		{
			if (keywordsID.SaveSymbol != null)
			{
				rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(82093));
				rootVariable.nextUrl = (uint)QueueHelper.SearchFile(82097);
				rootVariable.lastHandler = keywordsID.SaveSymbol;
				rootVariable.activeWrapper = keywordsID.SaveSymbol;
				rootVariable.previousLock.GenerateRegistry(keywordsID.FormatRegistry);
				pathCollection.ExitProject(rootVariable, firstPropStore);
			}
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void SearchLine(ConditionFactory keywordsID)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(82101));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(82105);
			rootVariable.lastHandler = keywordsID.SaveSymbol;
			rootVariable.activeWrapper = keywordsID.SaveSymbol;
			rootVariable.previousLock.GenerateRegistry(keywordsID.FormatRegistry);
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Packs the bookmark type and both double arrays into lastHandler, records the current
		/// state, and then resets part of that state on the caller's ConditionFactory.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void SelectResource(double[] keywordsID, double[] windowAvailable, ConditionFactory firstCategory, BookmarkType lastHandler)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(82109));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(82113);
			object[] handlerArgs = new object[QueueHelper.SearchFile(82117)];
			handlerArgs[QueueHelper.SearchFile(82121)] = lastHandler;
			handlerArgs[QueueHelper.SearchFile(82125)] = windowAvailable;
			handlerArgs[QueueHelper.SearchFile(82129)] = keywordsID;
			rootVariable.lastHandler = handlerArgs;
			// The entry captures PublishImage, PublishSolution and SaveSymbol before the resets
			// below. Reversing the order would record the reset values instead of the prior ones.
			rootVariable.previousLock.GenerateRegistry(firstCategory.FormatRegistry);
			rootVariable.urlLength = firstCategory.PublishImage;
			rootVariable.managerCache = firstCategory.PublishSolution;
			rootVariable.activeWrapper = firstCategory.SaveSymbol;
			// These resets change the caller's ConditionFactory. Because SaveSymbol becomes null,
			// later AllocateNode and EnableWindow calls record nothing until something sets
			// SaveSymbol again.
			firstCategory.PublishImage = QueueHelper.ToggleAssistant(82133);
			firstCategory.QuoteCondition = QueueHelper.ToggleAssistant(82141);
			firstCategory.PublishSolution = (PDFBlendMode)QueueHelper.SearchFile(82149);
			firstCategory.SaveSymbol = null;
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// Records the bookmark type with PublishImage, PublishSolution and SaveSymbol, but stores
		/// an empty transform instead of the factory's.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void GenerateRegistry(ConditionFactory keywordsID, BookmarkType windowAvailable)
		{
			rootVariable = DisconnectBitmap((ContextTree)QueueHelper.SearchFile(82153));
			rootVariable.nextUrl = (uint)QueueHelper.SearchFile(82157);
			rootVariable.lastHandler = windowAvailable;
			// This entry keeps an empty AffineTransform rather than the current registry.
			rootVariable.previousLock = new AffineTransform();
			rootVariable.urlLength = keywordsID.PublishImage;
			rootVariable.managerCache = keywordsID.PublishSolution;
			rootVariable.activeWrapper = keywordsID.SaveSymbol;
			pathCollection.ExitProject(rootVariable, firstPropStore);
		}

		/// <summary>
		/// The only method that builds a new DeploymentDesigner instead of reusing rootVariable.
		/// That leaves rootVariable and its snapshot unchanged for later calls.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		internal override void DisableAddin()
		{
			DeploymentDesigner addinEntry = new DeploymentDesigner((ContextTree)QueueHelper.SearchFile(82161));
			pathCollection.ExitProject(addinEntry, firstPropStore);
		}
	}
}
