/*
 * Draws one PDF page onto a PartitionManager output device. It can draw either the page's content
 * streams or a single annotation's appearance. It does this by starting EditorDictionary content
 * parsers and handling the events they raise. PublishReference is the entry point: it stores the
 * device, derives the page-to-device transform and copies the caller's options. It then draws,
 * calls DisableAddin on the device, and either rethrows parser failures or records them in the
 * shared ImageList error list. CheckDialog is the form-drawing routine that the page-content,
 * annotation, SaveSymbol and per-resource paths all share: it builds a child context, runs a
 * nested parser with this instance's handlers attached, and then detaches them. Most handlers
 * forward to the device held in managerCache, and parsers in flight are kept in activeWrapper so
 * that DisableOutline can stop them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using GARSALIX.Applications.PDFXplorer.Properties;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// One instance serves one page: the FileLayout and the page index are fixed at construction,
	/// while the device and the options are supplied again on each PublishReference call.
	/// </summary>
	class ClientEditor
	{
		#region Fields

		/// <summary>
		/// Path buffer shared by every run in UncheckDevice. It is cleared at the start of each
		/// run, and in one SelectFile case it is copied into the context's TestCondition for a
		/// later call.
		/// </summary>
		private PathBuilder menu;
		/// <summary>
		/// Passed to every EditorDictionary. PublishReference sets it either from the device's type
		/// or from a QueueHelper flag.
		/// </summary>
		private bool changed;
		/// <summary>
		/// Passed to every EditorDictionary. It is taken from the options' AllocateTemplate in
		/// PublishReference, with one particular value mapped to another.
		/// </summary>
		private int currentPage;
		/// <summary>
		/// Buffer sized by QueueHelper at construction; this same array is handed to every
		/// EditorDictionary created here.
		/// </summary>
		private byte[] _SignHandler;
				
		/// <summary>
		/// Starts from a QueueHelper flag, but each PublishReference call overwrites it with
		/// whether the tags dictionary contains a given key. CheckDialog and ExitDevice test it to
		/// decide whether boxes are pushed through the current matrix.
		/// </summary>
		private bool _OwnerPassword;

		/// <summary>
		/// Page being drawn. It supplies the page-to-view mapping, the content entry, the visible
		/// box and the resources.
		/// </summary>
		private FileLayout owner;
		private int activePageIndex;
		/// <summary>
		/// Caller's error list, kept by reference. Exceptions that are not rethrown are appended to
		/// it, and every parser receives it.
		/// </summary>
		private List<ImageList> _ExceptionList;
		/// <summary>
		/// Error mode copied from the options. The catch blocks compare it with QueueHelper values
		/// to decide whether to rethrow.
		/// </summary>
		private IconInvoker firstPropStore;

		/// <summary>
		/// Page-to-device transform built in PublishReference; LoadConnection and ExitDevice push
		/// boxes through it.
		/// </summary>
		private AffineTransform rotatedMap;
		/// <summary>
		/// Output device for the current PublishReference call; nearly every event handler forwards
		/// to it.
		/// </summary>
		private PartitionManager managerCache;

		/// <summary>
		/// Parsers currently running inside CheckDialog, including nested ones; DisableOutline
		/// walks this list to stop them.
		/// </summary>
		private List<EditorDictionary> activeWrapper;
		/// <summary>
		/// Flags rebuilt in PublishReference from which keys the tags contain; attached to each
		/// parser as BatchBuildEditor.
		/// </summary>
		private OutlineLayout ownerOutlineEditor;
		private ViewManager activePropStore;
		/// <summary>
		/// Shared by all parsers created for the page, as their first constructor argument.
		/// </summary>
		private System.Collections.Generic.Dictionary<long, object> sortHandler;
		private ActivityContext versionMap;
		private PdfDictionary pathCollection;

		/// <summary>
		/// Stop flag. DisableOutline sets it, and PublishReference checks it only after storing the
		/// device and options.
		/// </summary>
		private bool currentValue;
		#endregion

		#region Constructor

		/// <summary>
		/// The parameter names shadow fields of other types: menu is the page, changed is the page
		/// index and currentPage is the shared error list. The PathBuilder field gets a fresh
		/// buffer.
		/// </summary>
		internal ClientEditor(FileLayout menu, int changed, System.Collections.Generic.List<ImageList> currentPage)
		{
			owner = menu;
			activeWrapper = new List<EditorDictionary>();
			currentValue = QueueHelper.SearchFile(69473) != 0;
			_OwnerPassword = QueueHelper.SearchFile(69477) != 0;
			activePageIndex = changed;
			_ExceptionList = currentPage;
			_SignHandler = new byte[QueueHelper.SearchFile(69481)];

			this.menu = new PathBuilder();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Page index given at construction. PublishReference's own activePageIndex argument does
		/// not change it.
		/// </summary>
		internal int OpenOutline
		{
			get { return activePageIndex; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sets the stop flag, then walks activeWrapper with a start and step taken from
		/// QueueHelper, calling CloseDisk on each parser it visits. Parsers created in DisableAddin
		/// are never added to that list.
		/// </summary>
		internal void DisableOutline()
		{
			currentValue = QueueHelper.SearchFile(68445) != 0;
			for (int i = QueueHelper.SearchFile(68449); i < activeWrapper.Count; i += QueueHelper.SearchFile(68453))
			{
				activeWrapper[i].CloseDisk();
			}
		}
		/// <summary>
		/// Parameters shadow fields here: _OwnerPassword is the options object, owner is the tags
		/// dictionary, changed is the device, currentPage and _SignHandler are the x and y scale,
		/// and activePageIndex is used only to pick an annotation appearance. The fields are
		/// reached through this.
		/// </summary>
		internal void PublishReference(AssistantConverter menu,
			PartitionManager changed, double currentPage, double _SignHandler,
			AssistantResolver _OwnerPassword, System.Collections.Generic.Dictionary<string, string> owner,
			 int activePageIndex)
		{
			managerCache = changed;
			rotatedMap = OpenStream(currentPage, _SignHandler);
			// Option values are kept in fields because the event handlers receive only their event
			// arguments, yet they must pass these values on to nested parsers.
			versionMap = _OwnerPassword.GenerateView;
			pathCollection  =_OwnerPassword.NavigateAssembly;
			activePropStore=  _OwnerPassword.DeleteEditor;
			sortHandler =_OwnerPassword.SaveComponent;
			// Uses the same key as the LoadOutline flag below, and decides the field that
			// CheckDialog and ExitDevice test.
			this._OwnerPassword = owner.ContainsKey(LineManager.ExtractControl(349393));
			firstPropStore =  _OwnerPassword.OpenStream;
			// Each flag records only whether the tags contain its key; the values stored under
			// those keys are not read.
			ownerOutlineEditor = new OutlineLayout() ;

			ownerOutlineEditor.DeleteDomain=	owner.ContainsKey(LineManager.ExtractControl(349525));
		
		ownerOutlineEditor.LoadOutline =	owner.ContainsKey(LineManager.ExtractControl(349393));
			 
		ownerOutlineEditor.ToggleBitmap=	owner.ContainsKey(LineManager.ExtractControl(349558));
		ownerOutlineEditor.IncreaseXmlFile	=owner.ContainsKey(LineManager.ExtractControl(349595));
			 
		ownerOutlineEditor.OpenNetwork	=owner.ContainsKey(LineManager.ExtractControl(349620));
		ownerOutlineEditor.ListActivity =	owner.ContainsKey(LineManager.ExtractControl(349659));
		 
			// When DisableOutline has run, this returns with the device and options stored but
			// draws nothing and never calls DisableAddin on the device.
			if (currentValue)
                return;
            // If the options are not a viewer context and AllocateTemplate is at most a
            // QueueHelper bound, the flag is whether the device is a StoreType. Otherwise it is a
            // fixed QueueHelper flag.
            this.changed = (!_OwnerPassword.IsViewerContext && _OwnerPassword.AllocateTemplate <= QueueHelper.SearchFile(68561))
                ? changed is StoreType
                : QueueHelper.SearchFile(68565) != 0;
            this.currentPage = _OwnerPassword.AllocateTemplate;
            // One AllocateTemplate value is replaced by another before it reaches the parsers.
            if (this.currentPage == QueueHelper.SearchFile(68569))
            {
                this.currentPage = QueueHelper.SearchFile(68573);
            }
	
            // Drawing runs inside this try so that parser failures can be filtered by the error
            // mode held in OpenStream.
            try
            {
                EditorDictionary temp = new EditorDictionary(sortHandler
                    , this.activePageIndex
                    , _ExceptionList
                    , this._SignHandler
                    ,_OwnerPassword.GenerateView,
                    _OwnerPassword.NavigateAssembly, this.changed
                    , this.currentPage);
				// With an annotation, only its appearance is drawn, chosen by the activePageIndex
				// argument. Without one, the page's content streams are drawn.
				if (menu != null)
					FormatTextFile(menu, activePageIndex);
				else
					JoinStub();
                // Reached only when drawing returns normally; after a caught exception the device
                // does not get this call.
                changed.DisableAddin();
            }
            catch (SolutionStream)
            {
                // For a SolutionStream, an error mode of zero rethrows according to a QueueHelper
                // flag. Any other mode rethrows only when it equals a given QueueHelper value.
                if ((int)_OwnerPassword.OpenStream == 0
                    ? QueueHelper.SearchFile(68581) != 0
                    : (int)_OwnerPassword.OpenStream == QueueHelper.SearchFile(68577))
                {
                    throw;
                }
            }
            catch (ServerDictionary)
            {
                // A ServerDictionary is rethrown for exactly one error mode; otherwise it is
                // swallowed without being recorded.
                if ((int)_OwnerPassword.OpenStream == QueueHelper.SearchFile(68585))
                {
                    throw;
                }
            }
            catch (System.Exception ex)
            {
                // Other exceptions are rethrown in one error mode. Otherwise drawing stops here
                // and the message is recorded.
                if ((int)_OwnerPassword.OpenStream == QueueHelper.SearchFile(68589))
                {
                    throw;
                }

                // The entry carries the construction page index, a ProjectProvider value from
                // QueueHelper and the exception message. The list is the caller's, so the caller
                // sees the entry.
                ImageList temp = new ImageList(this.activePageIndex, (ProjectProvider)QueueHelper.SearchFile(68593), ex.Message);
                _ExceptionList.Add(temp);
            }
		}
		/// <summary>
		/// Draws the owner page (MessageShell's worker, DriveService's raster and record paths):
		/// PublishReference with no annotation. target is the provider's own stack and is not read.
		/// </summary>
		internal void JoinStub(OutlineStack target, PartitionManager provider, double sx, double sy,
			AssistantResolver options, Dictionary<string, string> tags)
		{
			// With a null annotation the index argument is never read, because PublishReference
			// uses it only for FormatTextFile.
			PublishReference(null, provider, sx, sy, options, tags, activePageIndex);
		}

		/// <summary>
		/// The page to device map: the page's own page-to-view mapping (FileLayout.CloseAssistant:
		/// effective box and orientation, y downwards, as the renderer's EmulatorEventArgs.OpenOutline
		/// builds it) scaled by sx and sy, read off at the origin and the two unit points.
		/// </summary>
		private AffineTransform OpenStream(double sx, double sy)
		{
			// Three points are enough to recover an affine map. The image of the origin gives the
			// translation, and the images of (1,0) and (0,1) minus it give the two columns. For
			// example, suppose the mapping sends (x, y) to (x, 792 - y), with SearchFile and
			// RebuildToolbar as the two coordinates, and sx = sy = 2. Then o = (0, 792), px = (1,
			// 792) and py = (0, 791), giving the six values 2, 0, 0, -2, 0, 1584.
			PartitionCollection o = owner.CloseAssistant(new PartitionCollection(0, 0));
			PartitionCollection px = owner.CloseAssistant(new PartitionCollection(1, 0));
			PartitionCollection py = owner.CloseAssistant(new PartitionCollection(0, 1));
			return new AffineTransform((px.SearchFile - o.SearchFile) * sx, (px.RebuildToolbar - o.RebuildToolbar) * sy,
				(py.SearchFile - o.SearchFile) * sx, (py.RebuildToolbar - o.RebuildToolbar) * sy, o.SearchFile * sx, o.RebuildToolbar * sy);
		}

		/// <summary>
		/// Draws the owner page's content the way ToggleMenu draws a resource: as a form built from
		/// the page's content streams (joined as FileLayout.CheckPlugin joins them), its visible box
		/// (EnableSelection) and its resources, through CheckDialog from a fresh state.
		/// </summary>
		private void JoinStub()
		{
			// Both lookups read the same key; a value can be an array of streams or a single
			// stream, not both.
			PdfArray parts = owner.HideNode[AspectSettings.timerToken] as PdfArray;
			// A single content stream is wrapped in an array, as DatabaseQueue.SortEmulator does.
			ViewEditor single = owner.HideNode[AspectSettings.timerToken] as ViewEditor;
			if (parts == null && single != null)
			{
				parts = new PdfArray();
				parts.CheckDeployment(single);
			}
			DomainDesigner box = owner.EnableSelection;
			// Nothing is drawn when the page has no content entry or no visible box.
			if (parts == null || box == null)
				return;
			BitmapEventArgs content = new BitmapEventArgs();
			// Parts that are not streams or that have no data are skipped. After each part a
			// single byte from QueueHelper is written, keeping the parts apart in the joined
			// buffer.
			for (int i = 0; i < parts.JoinTextFile; i++)
			{
				ViewEditor part = parts[i] as ViewEditor;
				StreamBuffer data = part != null ? part.Enable : null;
				if (data != null)
				{
					data.WriteTo(content);
					content.WriteByte((byte)QueueHelper.SearchFile(5576));
				}
			}
			// The generated form has only the joined data, the four box numbers from
			// EnableSelection and the page's resources; no matrix entry is set here.
			ViewEditor pageContext = new ViewEditor();
			pageContext.GenerateDatabase = content.ToArray();
			pageContext[AspectSettings.sessionHandle] = new PdfArray(new double[] { box.SearchFile, box.RebuildToolbar, box.ToggleAssistant, box.BuildFile });
			pageContext[AspectSettings.captionHeader] = owner.HideNode[AspectSettings.captionHeader];
			// CheckDialog does not read its flag.
			CheckDialog(pageContext, new ConditionFactory(), false);
		}

		/// <summary>
		/// Draws one annotation's appearance, fitted into the annotation's rectangle. The changed
		/// argument is the page index passed to PublishReference, not the field of that name.
		/// </summary>
		private void FormatTextFile(AssistantConverter menu, int changed)
		{
			ViewEditor publishXObject = null;
			TextFileProvider textFileProvider = menu as TextFileProvider;
			if (textFileProvider != null)
			{
				// The condition is itself a conditional. When the index equals one QueueHelper
				// value, the provider's CloseAssistant flag decides; otherwise the index is
				// compared with a second value. True selects SplitBookmark and false selects
				// DisableEmulator.
				LineEditor pdfPage = (changed == QueueHelper.SearchFile(68597)
                    ? textFileProvider.CloseAssistant
                    : changed == QueueHelper.SearchFile(68601))
                    ? textFileProvider.SplitBookmark
                    : textFileProvider.DisableEmulator;
				if (pdfPage != null)
				{
					publishXObject = pdfPage.HideNode as ViewEditor;
				}
			}
			else
			{
				if (menu.RemoveFile != null)
				{
					publishXObject = menu.RemoveFile.HideNode as ViewEditor;
				}
			}
			// When both lookups found nothing, regeneration needs ClearDisk data to exist; in
			// every other case a QueueHelper flag decides.
			if (!(publishXObject == null && textFileProvider == null)
                ? QueueHelper.SearchFile(68605) != 0
                : menu.ClearDisk != null)
			{
				IconCollection pdfFile = menu.ClearDisk;

				// When ClearDisk's BuildFile exceeds a QueueHelper threshold, DeleteDomain must
				// also exceed a second threshold; otherwise a QueueHelper flag decides. RemoveFile
				// is read again after SortBitmap so that a rebuilt appearance is the one used.
				if (!(pdfFile.BuildFile > QueueHelper.ToggleAssistant(68609))
                    ? QueueHelper.SearchFile(68625) != 0
                    : pdfFile.DeleteDomain > QueueHelper.ToggleAssistant(68617))
				{
                    menu.SortBitmap(QueueHelper.SearchFile(68629) != 0);
					if (menu.RemoveFile != null)
					{
						publishXObject = menu.RemoveFile.HideNode as ViewEditor;
					}
				}
			}
			if (publishXObject != null)
			{
				// The annotation's rectangle; its four numbers are read at positions given by
				// QueueHelper.
				PdfArray rm = menu.CopyMenu[AspectSettings.versionInitialized] as PdfArray;
				if (rm != null)
				{
					double x0 = rm.OrderTreeNode(QueueHelper.SearchFile(68633));
					double y0 = rm.OrderTreeNode(QueueHelper.SearchFile(68637));
					double x3 = rm.OrderTreeNode(QueueHelper.SearchFile(68641));
					double y3 = rm.OrderTreeNode(QueueHelper.SearchFile(68645));
					// exchange if x0 > x3
					if (x3 < x0)
					{
						double temp = x3;
						x3 = x0;
						x0 = temp;
					}
					// exchange if y0 > y3
					if (y3 < y0)
					{
						double temp = y3;
						y3 = y0;
						y0 = temp;
					}
					// Both sizes are non-negative after the swaps. For example, if x0 = 300 and x3
					// = 100 were read, the swap gives x0 = 100, x3 = 300 and a width of 200.
					double width = x3 - x0;
					double height = y3 - y0;
					PdfArray cropBox = publishXObject[AspectSettings.sessionHandle] as PdfArray;
					// When the box exists, both sizes differ from given QueueHelper values and the
					// width is below a limit, the test becomes whether the height is below another
					// limit. Otherwise a QueueHelper flag decides.
					if (!(cropBox != null
                        && width != QueueHelper.ToggleAssistant(68649)
                        && height != QueueHelper.ToggleAssistant(68657)
                        && width < QueueHelper.ToggleAssistant(68665))
                        ? QueueHelper.SearchFile(68681) != 0
                        : height < QueueHelper.ToggleAssistant(68673))
					{
						// The form's own box is copied into a fresh array and ordered per axis. It
						// is then handed, with the form's matrix, to SymbolManager.ToggleDialog
						// before the ratios are taken.
						double[] box = new double[QueueHelper.SearchFile(68685)];
						box[QueueHelper.SearchFile(68689)] = cropBox.OrderTreeNode(QueueHelper.SearchFile(68693));
						box[QueueHelper.SearchFile(68697)] = cropBox.OrderTreeNode(QueueHelper.SearchFile(68701));
						box[QueueHelper.SearchFile(68705)] = cropBox.OrderTreeNode(QueueHelper.SearchFile(68709));
						box[QueueHelper.SearchFile(68713)] = cropBox.OrderTreeNode(QueueHelper.SearchFile(68717));
						// test x coordinate
						if (box[QueueHelper.SearchFile(68721)] < box[QueueHelper.SearchFile(68725)])
						{
							double temp = box[QueueHelper.SearchFile(68729)];
							box[QueueHelper.SearchFile(68733)] = box[QueueHelper.SearchFile(68737)];
							box[QueueHelper.SearchFile(68741)] = temp;
						}
						// test y coordinate
						if (box[QueueHelper.SearchFile(68745)] < box[QueueHelper.SearchFile(68749)])
						{
							double temp = box[QueueHelper.SearchFile(68753)];
							box[QueueHelper.SearchFile(68757)] = box[QueueHelper.SearchFile(68761)];
							box[QueueHelper.SearchFile(68765)] = temp;
						}
						PdfArray cb = publishXObject[AspectSettings.lineList] as PdfArray;
						// When the object has no matrix of its own, an identity AffineTransform is
						// used, so the box still gets transformed.
						AffineTransform cbMatrix = (cb != null) ? SymbolManager.RebuildToolbar(cb) : new AffineTransform();
						SymbolManager.ToggleDialog(cbMatrix, box);
						// get the ratio width
						double ratioWidthX = (box[QueueHelper.SearchFile(68769)] == box[QueueHelper.SearchFile(68773)])
                            ? QueueHelper.ToggleAssistant(68785)
                            : (width / (box[QueueHelper.SearchFile(68777)] - box[QueueHelper.SearchFile(68781)]));
						// get the ratio height
						double ratioHeigtY = (box[QueueHelper.SearchFile(68793)] == box[QueueHelper.SearchFile(68797)])
                            ? QueueHelper.ToggleAssistant(68809)
                            : (height / (box[QueueHelper.SearchFile(68801)] - box[QueueHelper.SearchFile(68805)]));
						// get translateX
						double translateX = x0 - ( box[QueueHelper.SearchFile(68817)] * ratioWidthX );
						// get translateY
						double translateY = y0 - ( box[QueueHelper.SearchFile(68821)] * ratioHeigtY );
						// Worked example for one axis: a transformed box spanning 50 units, drawn
						// into a rectangle 200 units wide, gives a ratio of 4. If the box
						// coordinate used for the offset is 10 and x0 is 100, translateX = 100 -
						// 10 * 4 = 60, so that box edge lands on the rectangle's edge. A
						// zero-extent box uses a QueueHelper ratio instead of dividing by zero.
						ConditionFactory transformContext = new ConditionFactory();
						transformContext.FormatRegistry = new AffineTransform(ratioWidthX,
																						QueueHelper.ToggleAssistant(68825),
																						QueueHelper.ToggleAssistant(68833),
																						ratioHeigtY,
																						translateX,
																						translateY);
						// The appearance goes through the same CheckDialog path as the other
						// forms, with the fitting matrix as its starting context.
						CheckDialog(publishXObject, transformContext, QueueHelper.SearchFile(68841) != 0);
					}
				}
			}
		}

		/// <summary>
		/// Subscribes this instance's 14 handlers to one parser. Every call must be matched by
		/// BuildDevice on the same parser; until then, the parser's events hold references to this
		/// instance.
		/// </summary>
		private void BatchBuildToolbar(EditorDictionary wrapper)
		{
			// attach events.
			wrapper.captionPosition += new PageConverter(IncreaseForm);
			wrapper.propStoreInitialized += new FileSerializer(SaveComponent);
			wrapper.handlerEnabled += new EmulatorFactory(NavigateAssembly);
			wrapper.rootReason += new TemplateSite(UncheckTextFile);
			wrapper.wrapperInitialized += new ActionHelper(AllocateNode);
			wrapper.lineID += new DeviceToken(EnableWindow);
			wrapper.keywordsList +=new FormStack(SearchLine);
			wrapper.dataMap +=new PackageResolver(SelectResource);
			wrapper.activeLog +=new DirectoryService(ExitDevice);
			wrapper.address +=new AssistantToken(GenerateRegistry);
			wrapper.captionCache +=new AssistantToken(DisconnectBitmap);
			wrapper.nodeHeader +=new DiskInfo(CheckDialog);
			wrapper.lineCache +=new RegistryList(DisableAddin);
			wrapper.nextCancel +=new GroupScope(UncheckDevice);
		}

		/// <summary>
		/// Removes the same 14 handlers. A new delegate for the same method and target compares
		/// equal, so each -= removes the one added in BatchBuildToolbar.
		/// </summary>
		private void BuildDevice(EditorDictionary wrapper)
		{
			// detach events.
			wrapper.captionPosition -= new PageConverter(IncreaseForm);
			wrapper.propStoreInitialized -= new FileSerializer(SaveComponent);
			wrapper.handlerEnabled -= new EmulatorFactory(NavigateAssembly);
			wrapper.rootReason -= new TemplateSite(UncheckTextFile);
			wrapper.wrapperInitialized -= new ActionHelper(AllocateNode);
			wrapper.lineID -= new DeviceToken(EnableWindow);
			wrapper.keywordsList -= new FormStack(SearchLine);
			wrapper.dataMap -= new PackageResolver(SelectResource);
			wrapper.activeLog -= new DirectoryService(ExitDevice);
			wrapper.address -= new AssistantToken(GenerateRegistry);
			wrapper.captionCache -= new AssistantToken(DisconnectBitmap);
			wrapper.nodeHeader -= new DiskInfo(CheckDialog);
			wrapper.lineCache -= new RegistryList(DisableAddin);
			wrapper.nextCancel -= new GroupScope(UncheckDevice);
		}
		/// <summary>
		/// Forwards to the device's ResolvePane. CheckDialog calls it before a nested parse and
		/// SaveComponent after it, so the two calls bracket the child state.
		/// </summary>
		private void IncreaseForm(ConditionFactory processContext)
		{
			managerCache.ResolvePane(processContext);
		}
		/// <summary>
		/// Forwards to the device's OpenOutline, which UncheckTextFile and AllocateNode also call
		/// directly after their own ResolvePane bracket.
		/// </summary>
		private void SaveComponent(ConditionFactory processContext)
		{
			managerCache.OpenOutline(processContext);
		}
		/// <summary>
		/// Forwards the context to the device's JoinStub.
		/// </summary>
		private void NavigateAssembly(ConditionFactory processContext)
		{
			managerCache.JoinStub(processContext);
		}
		/// <summary>
		/// Draws the current path using the OrderTreeNode/EditMenu side of the context; when there
		/// is no OrderTreeNode, nothing happens. If EditMenu has a ListActivity, it goes to the
		/// device's BatchBuildToolbar; otherwise the device's UncheckTextFile gets the
		/// page-to-device transform.
		/// </summary>
		private void UncheckTextFile(PathBuilder menu, ConditionFactory processContext, bool useEmulator)
		{
			if (processContext.OrderTreeNode != null)
			{
				// Unless OrderTreeNode's ExitDevice equals a given QueueHelper value, a
				// QueueHelper flag decides; when it does equal that value, EditMenu must be
				// present. When the test fails, the device's FormatTextFile draws the path
				// directly.
				if ((int)processContext.OrderTreeNode.ExitDevice != QueueHelper.SearchFile(68845)
                    ? QueueHelper.SearchFile(68849) != 0
                    : processContext.EditMenu != null)
				{
					if (processContext.EditMenu.ListActivity != null)
					{
						managerCache.ResolvePane(processContext);
						managerCache.PublishReference(menu, processContext);
						managerCache.BatchBuildToolbar(processContext.EditMenu.ListActivity,processContext ,
                            QueueHelper.SearchFile(68853) != 0, QueueHelper.SearchFile(68857) != 0);
						// RemoveFile is lowered by a QueueHelper amount before the device's
						// OpenOutline closes the bracket. DisableAddin fills EditMenu on this side
						// when its useEmulator argument is true.
						processContext.RemoveFile -= QueueHelper.SearchFile(68861);
						managerCache.OpenOutline(processContext);
					}
					else
					{
						managerCache.ResolvePane(processContext);
						managerCache.PublishReference(menu,processContext);
						managerCache.UncheckTextFile(menu,processContext,
							rotatedMap, QueueHelper.SearchFile(68865) != 0);
						processContext.RemoveFile -= QueueHelper.SearchFile(68869);
						managerCache.OpenOutline(processContext);
					}
				}
				else
				{
					managerCache.FormatTextFile(menu, processContext, useEmulator);
				}
			}
		}
		
		/// <summary>
		/// Mirror of UncheckTextFile for the AttachToolbox/NavigateStub side, which DisableAddin
		/// fills when useEmulator is false. Here the path goes through the device's SortEmulator
		/// with the base page and first-page flag, and the fallback is the device's DisableOutline.
		/// </summary>
		private void AllocateNode(PathBuilder menu, ConditionFactory processContext, TextFileInfo realBasePage, bool isFirstPage)
		{
			if (processContext.AttachToolbox != null)
			{
				if ((int)processContext.AttachToolbox.ExitDevice != QueueHelper.SearchFile(68873)
                    ? QueueHelper.SearchFile(68877) != 0
                    : processContext.NavigateStub != null)
				{
					if (processContext.NavigateStub.ListActivity != null)
					{
						managerCache.ResolvePane(processContext);
						managerCache.SortEmulator(menu, processContext,
                            realBasePage, isFirstPage);
						managerCache.BatchBuildToolbar(processContext.NavigateStub.ListActivity,processContext, isFirstPage,
                            QueueHelper.SearchFile(68881) != 0);
						processContext.RemoveFile -= QueueHelper.SearchFile(68885);
						managerCache.OpenOutline(processContext);
					}
					else
					{
						managerCache.ResolvePane(processContext);
						managerCache.SortEmulator(menu,processContext,realBasePage,isFirstPage);
						managerCache.UncheckTextFile(menu,processContext, rotatedMap,isFirstPage);
						processContext.RemoveFile -= QueueHelper.SearchFile(68889);
						managerCache.OpenOutline(processContext);
					}
				}
				else
				{
					managerCache.DisableOutline(menu, processContext, realBasePage, isFirstPage);
				}
			}
		}

		/// <summary>
		/// Runs AllocateNode and then UncheckTextFile on the same path and context.
		/// </summary>
		private void EnableWindow(PathBuilder menu, ConditionFactory processContext, TextFileInfo realBasePage, bool isFirstPage)
		{
			AllocateNode( menu,  processContext,  realBasePage, isFirstPage);
			
			// EditPage is saved before the UncheckTextFile pass. When IncreaseDomain matches a
			// QueueHelper value, EditPage is replaced for that pass only, and it is put back when
			// the second check holds.
			double rotation = processContext.EditPage;
     
            if (processContext.IncreaseDomain == QueueHelper.ToggleAssistant(68893))
			{
				processContext.EditPage = QueueHelper.ToggleAssistant(68901);
			}
			UncheckTextFile( menu, processContext, isFirstPage);
     
            if (processContext.IncreaseDomain == QueueHelper.ToggleAssistant(68909))
			{
				// restore the previous value
				processContext.EditPage = rotation;
			}
		}
		/// <summary>
		/// Calls the path's OpenOutline before passing the path to the device's SortEmulator.
		/// CheckDialog uses this to send a box path, and UncheckDevice uses it for pending and
		/// accumulated paths.
		/// </summary>
		private void SearchLine(PathBuilder menu, ConditionFactory processContext, TextFileInfo realBasePage, bool isFirstPage)
		{
			menu.OpenOutline();
			managerCache.SortEmulator( menu,  processContext,  realBasePage,  isFirstPage);
		}
		/// <summary>
		/// Passes the resource straight to the device's BatchBuildToolbar with two QueueHelper
		/// flags.
		/// </summary>
		private void SelectResource(ServerType editorContext, ConditionFactory processContext)
		{
			managerCache.BatchBuildToolbar( editorContext, processContext, QueueHelper.SearchFile(68917) != 0, QueueHelper.SearchFile(68921) != 0);
		}
		/// <summary>
		/// Forwards to the device's BuildDevice; DisconnectBitmap below does the same with
		/// IncreaseForm, for the other event of the same AssistantToken type.
		/// </summary>
		private void GenerateRegistry(XmlFileInfo menu, ConditionFactory processContext)
		{
			managerCache.BuildDevice( menu, processContext);
		}
		private void DisconnectBitmap(XmlFileInfo menu, ConditionFactory processContext)
		{
			managerCache.IncreaseForm( menu, processContext);
		}
		/// <summary>
		/// Draws a form-like stream. The context matrix is copied and combined with the form's own
		/// matrix, a child context carries it, and a nested EditorDictionary parses the stream with
		/// this instance's handlers attached. Nothing is drawn when the form has no box, when the
		/// box counts as empty, or when the length check fails.
		/// </summary>
		private void CheckDialog(ViewEditor menu, ConditionFactory processContext, bool useEmulator)
		{
			// A new transform built from the context's matrix; the form matrix is multiplied into
			// this object rather than into processContext.FormatRegistry.
			AffineTransform realMatrix = new AffineTransform(processContext.FormatRegistry);
			RegistryType pageContext = new RegistryType(menu);
			AffineTransform cloned = pageContext.ConnectMethod;
			if (cloned != null)
			{
				realMatrix.Multiply(cloned, QueueHelper.SearchFile(68925) != 0);
			}
			ConditionFactory childContext = new ConditionFactory(processContext);
			childContext.JoinTextFile = QueueHelper.SearchFile(68929) != 0;
			childContext.FormatRegistry = realMatrix;
			childContext.ExitTemplate = LineManager.ExtractControl(349692);

			PdfArray cropBox = menu[AspectSettings.sessionHandle] as PdfArray;
			if (cropBox != null)
			{
				double[] box = cropBox.IncreaseDomain();
				// When three entries equal given QueueHelper values, the fourth entry decides
				// emptiness; otherwise a QueueHelper flag does.
				bool isEmpty = (box[QueueHelper.SearchFile(68933)] == QueueHelper.ToggleAssistant(68937)
                    && box[QueueHelper.SearchFile(68945)] == QueueHelper.ToggleAssistant(68949)
                    && box[QueueHelper.SearchFile(68957)] == QueueHelper.ToggleAssistant(68961))
                    ? box[QueueHelper.SearchFile(68969)] == QueueHelper.ToggleAssistant(68973)
                    : QueueHelper.SearchFile(68981) != 0;
				if (isEmpty) return;
				// Compares whether the box is shorter than a QueueHelper length against another
				// QueueHelper value; drawing proceeds only when they match.
				if ((box.Length < QueueHelper.SearchFile(68985) ? 1 : 0) == QueueHelper.SearchFile(68989))
				{
					// The box becomes a path that SearchLine later hands to the device, after the
					// child state has been opened.
					PathBuilder originalData = new ServerService(box);
					// Whether the box is moved into device space by the combined matrix depends on
					// PublishSolution, SaveSymbol and the tag-derived field set in
					// PublishReference.
					if (processContext.PublishSolution != 0
                        ? QueueHelper.SearchFile(68993) != 0
                        : processContext.SaveSymbol != null)
					{
						if ((this._OwnerPassword ? 1 : 0) == QueueHelper.SearchFile(68997))
                            SymbolManager.ToggleDialog(realMatrix, box);
					}
				// A form that carries a BookmarkType is bracketed by LoadConnection before the
				// parse and OpenStream(ConditionFactory, BookmarkType) after it.
				BookmarkType bookmark = pageContext.InsertPath as BookmarkType;
					if (bookmark != null)
					{
						if (processContext.PublishSolution != 0
                            ? QueueHelper.SearchFile(69005) != 0
                            : (this._OwnerPassword ? 1 : 0) == QueueHelper.SearchFile(69001))
						{
							SymbolManager.ToggleDialog(realMatrix, box);
						}
						LoadConnection(box, childContext, bookmark);
					}
					// Opens the child state on the device before the box path is sent and the
					// stream is parsed; SaveComponent below closes it.
					IncreaseForm(childContext);
					realMatrix = childContext.FormatRegistry;
					SearchLine(originalData, childContext, (TextFileInfo)QueueHelper.SearchFile(69009), QueueHelper.SearchFile(69013) != 0);
					// The parser gets the child context and the page-wide shared state. It is put
					// in activeWrapper before its events are attached, so DisableOutline can stop
					// it mid-parse.
					EditorDictionary preview = new EditorDictionary(childContext, sortHandler,
						activePageIndex, _ExceptionList, _SignHandler, versionMap, pathCollection, changed,
						currentPage);
					preview.CheckContext = firstPropStore;
					preview.windowMap = activePropStore;
					preview.AttachDirectory = new RegistryType(menu);
					
					preview.BatchBuildEditor = ownerOutlineEditor;
					activeWrapper.Add(preview);
					BatchBuildToolbar(preview);
					// Only SolutionStream is caught here. It is rethrown by a rule of the same
					// shape as in PublishReference, using the error mode stored there.
					try
					{
						preview.JoinAction(menu.Enable, QueueHelper.SearchFile(69017) != 0, QueueHelper.SearchFile(69021) != 0);
					}
					catch (SolutionStream)
					{
						if ((int)firstPropStore == 0
                            ? QueueHelper.SearchFile(69029) != 0
                            : (int)firstPropStore == QueueHelper.SearchFile(69025))
						{
							throw;
						}

					}
					// Runs after the parse whether or not a SolutionStream was swallowed; after
					// it, the handlers are detached and the parser leaves activeWrapper.
					preview.EnableSelection();

					BuildDevice(preview);
					activeWrapper.Remove(preview);
					
					// set the matrix
					SaveComponent(childContext);
					if (bookmark != null)
						OpenStream(processContext, bookmark);

				}
			}

		}
		/// <summary>
		/// Draws the form in the context's SaveSymbol entry. The form goes through CheckDialog in a
		/// child context with SaveSymbol cleared, bracketed by the device's AllocateNode and
		/// EnableWindow. The device's SearchLine runs whether or not a SaveSymbol is present.
		/// </summary>
		private void ExitDevice(ConditionFactory processContext)
		{
			if (processContext.SaveSymbol != null)
			{
				PdfArray cropBox = processContext.SaveSymbol.LoadOutline.HideNode[AspectSettings.sessionHandle] as PdfArray;
				double[] box = cropBox.IncreaseDomain();

				// realMatrix is a new transform that absorbs the form matrix. realMatrix2 keeps
				// the caller's matrix object so it can be put back after the device call.
				AffineTransform realMatrix = new AffineTransform(processContext.FormatRegistry);
				AffineTransform realMatrix2 = processContext.FormatRegistry;

				if (processContext.SaveSymbol.LoadOutline.ConnectMethod != null)
				{
					realMatrix.Multiply(processContext.SaveSymbol.LoadOutline.ConnectMethod, QueueHelper.SearchFile(69033) != 0);
				}
				// In one setting of the tag-derived field, the box is pushed through the combined
				// matrix and then the page-to-device transform, and the context matrix is left
				// alone. Otherwise the context matrix is replaced by the combined one for the
				// device call.
				if ((this._OwnerPassword ? 1 : 0) == QueueHelper.SearchFile(69037))
				{
					SymbolManager.ToggleDialog(realMatrix, box);
					SymbolManager.ToggleDialog(rotatedMap, box);
				}
				else
				{
					processContext.FormatRegistry = realMatrix;
				}

				managerCache.AllocateNode(box, processContext);

				// set the dc matrix
				processContext.FormatRegistry = realMatrix2;
				ConditionFactory childContext = new ConditionFactory(processContext);
				// SaveSymbol is cleared so the nested draw starts without this entry; the blend
				// mode and two numeric fields are set from QueueHelper.
				childContext.SaveSymbol = null;
				childContext.PublishSolution = (GARSALIX.Components.PDF4NET.Graphics.PDFBlendMode)QueueHelper.SearchFile(69041);
				childContext.PublishImage = QueueHelper.ToggleAssistant(69045);
				childContext.QuoteCondition = QueueHelper.ToggleAssistant(69053);
				// InsertPath is held aside for the duration of the nested draw and restored right
				// after CheckDialog returns.
				Activator wasDrawnBackup = processContext.SaveSymbol.LoadOutline.InsertPath;
				processContext.SaveSymbol.LoadOutline.InsertPath = null;
				CheckDialog((processContext.SaveSymbol.LoadOutline.HideNode as ViewEditor)
					, childContext, QueueHelper.SearchFile(69061) != 0);
				processContext.SaveSymbol.LoadOutline.InsertPath = wasDrawnBackup;
				// reset the matrix
				managerCache.EnableWindow(processContext);
			}
			managerCache.SearchLine(processContext);
		}
		/// <summary>
		/// Forwards a GroupStack to the device's SaveComponent. DisableAddin calls it before
		/// parsing the group, and CopyProcess after.
		/// </summary>
		private void DeleteEditor(GroupStack menu, ConditionFactory processContext)
		{
			managerCache.SaveComponent( menu,  processContext);
		}
		private void CopyProcess(GroupStack menu)
		{
			managerCache.NavigateAssembly( menu);
		}
		/// <summary>
		/// Acts only when the dictionary's nextFilter entry, read with a QueueHelper default,
		/// equals a given value; other dictionaries are ignored. It builds a GroupStack from the
		/// dictionary and parses the stream with its own EditorDictionary between DeleteEditor and
		/// CopyProcess. It then stores the GroupStack on the side of the context chosen by
		/// useEmulator, and may pack a value derived from that side's array into the GroupStack's
		/// ResolvePane.
		/// </summary>
		private void DisableAddin(PdfDictionary menu, ConditionFactory processContext, bool useEmulator)
		{
			int operator1 = (int)menu.LoadDeployment(AspectSettings.nextFilter, QueueHelper.ToggleAssistant(69065));
			if (operator1 == QueueHelper.SearchFile(69073))
			{
				MemorySite transitionAttributes = null;
				// renderingIntent selects which MemorySite type is made and, later, whether the
				// packed value is computed.
				int renderingIntent = (int)menu.LoadDeployment(AspectSettings.syncObjectAvailable, QueueHelper.ToggleAssistant(69077));
				if (renderingIntent == QueueHelper.SearchFile(69085))
				{
					transitionAttributes = new ActivatorScope(
						QueueHelper.ToggleAssistant(69089),
						QueueHelper.ToggleAssistant(69097));
				}
				else
				{
					transitionAttributes = new MenuLoader(
						QueueHelper.ToggleAssistant(69105),
						QueueHelper.ToggleAssistant(69113));
				}
				transitionAttributes.DeleteDomain =new RegistryType(menu as ViewEditor);
				GroupStack action = new GroupStack();
				action.AttachView =
					menu.LoadDeployment(AspectSettings.parentPath, QueueHelper.ToggleAssistant(69121));
				action.ExitProject =
					menu.LoadDeployment(AspectSettings.childMessage, QueueHelper.ToggleAssistant(69129));
				// Default matrix array: its length and its two set entries come from QueueHelper.
				// A matrix entry in the dictionary replaces the whole array.
				double[] transitionScale = new double[QueueHelper.SearchFile(69137)];
				transitionScale[QueueHelper.SearchFile(69141)] = QueueHelper.ToggleAssistant(69145);
				transitionScale[QueueHelper.SearchFile(69153)] = QueueHelper.ToggleAssistant(69157);
				PdfArray temp = menu[AspectSettings.lineList] as PdfArray;
				if (temp != null)
				{
					transitionScale = temp.IncreaseDomain();
				}
				// Six entries are read at QueueHelper indexes, so a matrix from the dictionary
				// must be long enough for those indexes.
				action.CheckBookmark = new AffineTransform(transitionScale[QueueHelper.SearchFile(69165)],
					transitionScale[QueueHelper.SearchFile(69169)],
					transitionScale[QueueHelper.SearchFile(69173)],
					transitionScale[QueueHelper.SearchFile(69177)],
					transitionScale[QueueHelper.SearchFile(69181)],
					transitionScale[QueueHelper.SearchFile(69185)]);
				ConditionFactory transitionContext = new ConditionFactory();
				transitionContext.FormatRegistry = new AffineTransform(action.CheckBookmark);
				PdfArray rect = menu[AspectSettings.sessionHandle] as PdfArray;
				if (rect != null)
				{
					double[] rectd = rect.IncreaseDomain();
					// The group is parsed only when the rect length check matches. This parser
					// takes an ActivityContext from QueueHelper and is not added to activeWrapper.
					if ((rectd.Length < QueueHelper.SearchFile(69189) ? 1 : 0) == QueueHelper.SearchFile(69193))
					{
						action.LoadOutline = rectd;
						DeleteEditor(action, transitionContext);
						EditorDictionary transitionWrapper = new EditorDictionary(transitionContext, sortHandler,
							 activePageIndex, _ExceptionList, _SignHandler, (ActivityContext)QueueHelper.SearchFile(69197), pathCollection, changed,currentPage);
						transitionWrapper.AttachDirectory = transitionAttributes.DeleteDomain;
						transitionWrapper.BatchBuildEditor = ownerOutlineEditor;
						transitionWrapper.CheckContext = firstPropStore;
						BatchBuildToolbar(transitionWrapper);
						transitionWrapper.JoinAction((menu as ViewEditor).Enable, QueueHelper.SearchFile(69201) != 0, QueueHelper.SearchFile(69205) != 0);
						BuildDevice(transitionWrapper);
						CopyProcess(action);
					}
				}
				double[] frame;
				DomainLoader overlay;
				// true uses the AllocateView/EditMenu/OrderTreeNode side that UncheckTextFile
				// reads; false uses the RegisterConfig/NavigateStub/AttachToolbox side that
				// AllocateNode reads. The GroupStack is stored even when the parse was skipped.
				if (useEmulator)
				{
					frame = processContext.AllocateView;
					processContext.EditMenu = action;
					overlay = processContext.OrderTreeNode as DomainLoader;
				}
				else
				{
					frame = processContext.RegisterConfig;
					processContext.NavigateStub = action;
					overlay = processContext.AttachToolbox as DomainLoader;
				}

				if (renderingIntent == QueueHelper.SearchFile(69209))
				{
					BitmapInvoker pdfPr = null;
					PdfArray rrect = (overlay != null) ? overlay.CheckDialog as PdfArray : null;
					// With an array of more than a QueueHelper count of entries, the indexed entry
					// must be a GroupEditor; otherwise a QueueHelper flag decides.
					bool hasName = (rrect != null && rrect.JoinTextFile > QueueHelper.SearchFile(69213))
                        ? rrect[QueueHelper.SearchFile(69217)] is GroupEditor
                        : QueueHelper.SearchFile(69221) != 0;
					if (hasName)
					{
						// The name picks one of three BitmapInvoker types by comparison with
						// strings from LineManager. An unmatched name leaves ResolvePane
						// untouched.
						string transitionName = (rrect[QueueHelper.SearchFile(69225)] as GroupEditor).EditPage;
						if (transitionName == LineManager.ExtractControl(15807))
						{
							pdfPr = new PaneContext();
						}
						else if (transitionName == LineManager.ExtractControl(15828))
						{
							pdfPr = new BookmarkFactory();
						}
						else if (transitionName == LineManager.ExtractControl(15784))
						{
							pdfPr = new GrayColorSpace();
						}
						if (pdfPr != null)
						{
							byte[] _RenderToolStripMenuItem = new byte[QueueHelper.SearchFile(69229)];
							// The chosen type converts frame into bytes in a buffer sized by
							// QueueHelper. Three of those bytes, each shifted by its own
							// QueueHelper amount, are added to a base value and stored on the
							// GroupStack.
							pdfPr.SortEmulator(frame, QueueHelper.SearchFile(69233), _RenderToolStripMenuItem, QueueHelper.SearchFile(69237));
							action.ResolvePane = QueueHelper.SearchFile(69241)
								+ (_RenderToolStripMenuItem[QueueHelper.SearchFile(69245)] << QueueHelper.SearchFile(69249))
								+ (_RenderToolStripMenuItem[QueueHelper.SearchFile(69253)] << QueueHelper.SearchFile(69257))
								+ _RenderToolStripMenuItem[QueueHelper.SearchFile(69261)];
						}
					}
				}
			}
		}
		/// <summary>
		/// Draws a run of resource entries. One ExitMenuItem value sends the whole run to
		/// ToggleMenu. Otherwise each entry's items go into the shared path at the entry's
		/// position, and SelectFile decides how that path is drawn.
		/// </summary>
		private void UncheckDevice(ConditionFactory processContext)
		{
			if ((int)processContext.CheckDeployment.IncreaseForm.DeployEditor.ExitMenuItem == QueueHelper.SearchFile(69265))
			{
				ToggleMenu(processContext);
			}
			else
			{

				AffineTransform _ExitToolStripMenuItem = null;
				// The shared PathBuilder is cleared before each run, so the resources are not
				// appended to the previous run.
				menu.DisableOutline();
				int _RenderingIntent = QueueHelper.SearchFile(69269);
				for (int i = QueueHelper.SearchFile(69273); i < processContext.ChangeResource.Count; i += QueueHelper.SearchFile(69285))
				{
					// Each entry gets a new matrix built from SearchNode, with E and F set to the
					// entry's position.
					_ExitToolStripMenuItem = new AffineTransform(processContext.SearchNode);
					_ExitToolStripMenuItem.E = processContext.ChangeResource[i].DeleteDomain;
					_ExitToolStripMenuItem.F = processContext.ChangeResource[i].DeployEditor;

					if (processContext.ChangeResource[i].ToggleAssistant != null)
					{
						for (int j = QueueHelper.SearchFile(69277); j < processContext.ChangeResource[i].ToggleAssistant.ExtractControl.Count; j += QueueHelper.SearchFile(69281))
						{
							// For each item, the path position is set, and the path's
							// LoadConnection value is taken before ResolvePane receives the item.
							// That value and the entry matrix then go to GenerateView, followed by
							// the path's OpenOutline.
							menu.SaveComponent(_ExitToolStripMenuItem.E,
								_ExitToolStripMenuItem.F);
							_RenderingIntent = menu.LoadConnection;
							menu.ResolvePane(processContext.ChangeResource[i].ToggleAssistant.ExtractControl[j]);
							menu.GenerateView(_ExitToolStripMenuItem, _RenderingIntent);
							menu.OpenOutline();
						}
					}

				}
				menu.BatchBuildToolbar();
				// A TestCondition saved by the firstPropStore case of an earlier call is drawn
				// first and then dropped. When SelectFile equals a given value, a QueueHelper flag
				// decides instead.
				if ((int)processContext.SelectFile == QueueHelper.SearchFile(69289)
                    ? QueueHelper.SearchFile(69293) != 0
                    : processContext.TestCondition != null)
				{
					SearchLine(processContext.TestCondition, processContext
						, (TextFileInfo)QueueHelper.SearchFile(69297), QueueHelper.SearchFile(69301) != 0);
					processContext.TestCondition = null;
				}

				// The cases combine AllocateNode, UncheckTextFile and SearchLine in fixed orders;
				// previousLock and unlisted values draw nothing.
				switch (processContext.SelectFile)
				{
					case QueueQueue.windowAvailable:
						AllocateNode(menu, processContext, (TextFileInfo)QueueHelper.SearchFile(69305), QueueHelper.SearchFile(69309) != 0);
						break;
					case QueueQueue.firstCategory:
						UncheckTextFile(menu, processContext, QueueHelper.SearchFile(69313) != 0);
						break;
					case QueueQueue.lastHandler:
						AllocateNode(menu, processContext, (TextFileInfo)QueueHelper.SearchFile(69317), QueueHelper.SearchFile(69321) != 0);
						UncheckTextFile(menu, processContext, QueueHelper.SearchFile(69325) != 0);
						break;
					case QueueQueue.previousLock:
						break;
					case QueueQueue.uriSet:
						AllocateNode(menu, processContext, (TextFileInfo)QueueHelper.SearchFile(69329), QueueHelper.SearchFile(69333) != 0);
						SearchLine(menu, processContext, (TextFileInfo)QueueHelper.SearchFile(69337), QueueHelper.SearchFile(69341) != 0);
						break;
					case QueueQueue.urlCollection:
						UncheckTextFile(menu, processContext, QueueHelper.SearchFile(69345) != 0);
						SearchLine(menu, processContext, (TextFileInfo)QueueHelper.SearchFile(69349), QueueHelper.SearchFile(69353) != 0);
						break;
					case QueueQueue.urlLength:
						AllocateNode(menu, processContext, (TextFileInfo)QueueHelper.SearchFile(69357), QueueHelper.SearchFile(69361) != 0);
						UncheckTextFile(menu, processContext, QueueHelper.SearchFile(69365) != 0);
						SearchLine(menu, processContext, (TextFileInfo)QueueHelper.SearchFile(69369), QueueHelper.SearchFile(69373) != 0);
						break;
					// Draws nothing now. The path is kept in TestCondition, either merged into an
					// existing one or copied into a new PathBuilder, for the check above on a
					// later call.
					case QueueQueue.firstPropStore:
						if (processContext.TestCondition != null)
						{
							processContext.TestCondition.ResolvePane(menu);
						}
						else
						{
							processContext.TestCondition = new PathBuilder(menu);
						}
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Draws each resource entry as a small generated form. The stream found by
		/// SelectConnection on the run's PluginDictionary is wrapped in a ViewEditor with a box
		/// from DeleteEditor and the dictionary's DeployComponent matrix. The result is drawn
		/// through CheckDialog at the entry's position.
		/// </summary>
		private void ToggleMenu(ConditionFactory processContext)
		{
			AffineTransform rect = null;
			PluginDictionary toggleScalingMatrix
				= processContext.CheckDeployment.IncreaseForm.DeployEditor as PluginDictionary;

			// Missing resources are filled from the page, so every generated form below is given
			// resources to draw with.
			if (processContext.CheckServer[AspectSettings.captionHeader] == null)
			{
				processContext.CheckServer[AspectSettings.captionHeader] = owner.HideNode[AspectSettings.captionHeader];
			}

			ConditionFactory childContext = new ConditionFactory(processContext);
			// AllocateView and OrderTreeNode are set from RegisterConfig and AttachToolbox, so the
			// UncheckTextFile side sees what the AllocateNode side holds.
			childContext.AllocateView = processContext.RegisterConfig;
			childContext.OrderTreeNode = processContext.AttachToolbox;

			// One box array, sized by QueueHelper, is reused for every entry and refilled by
			// DeleteEditor.
			double[] box = new double[QueueHelper.SearchFile(69377)];

			for (int i = QueueHelper.SearchFile(69381); i < childContext.ChangeResource.Count; i += QueueHelper.SearchFile(69469))
			{
				rect = new AffineTransform(childContext.SearchNode);
				rect.E = childContext.ChangeResource[i].DeleteDomain;
				rect.F = childContext.ChangeResource[i].DeployEditor;
				// The child matrix is first given the parent's matrix through GenerateRegistry,
				// then multiplied by the entry's placement.
				childContext.FormatRegistry.GenerateRegistry(processContext.FormatRegistry);
				childContext.FormatRegistry.Multiply(rect);
				AffineTransform scale = toggleScalingMatrix.DeployComponent;
				StreamBuffer temp
					= toggleScalingMatrix.SelectConnection(childContext.ChangeResource[i].LoadOutline);
				
				// Entries with no stream are skipped. A box entry equal to a QueueHelper value is
				// replaced before use.
				if (temp != null)
				{
					childContext.CheckDeployment.DeleteEditor(
						childContext.ChangeResource[i].LoadOutline, box);
					if (box[QueueHelper.SearchFile(69385)] == QueueHelper.ToggleAssistant(69389))
						box[QueueHelper.SearchFile(69397)] = QueueHelper.ToggleAssistant(69401);
					// The stream is rewound to a QueueHelper position and read into a buffer as
					// long as the whole stream.
					temp.Position = QueueHelper.SearchFile(69409);
					byte[] _RenderToolStripMenuItem = new byte[temp.Length];
                    temp.Read(_RenderToolStripMenuItem, QueueHelper.SearchFile(69413), _RenderToolStripMenuItem.Length);

					ViewEditor pageContext = new ViewEditor();
					pageContext.GenerateDatabase = _RenderToolStripMenuItem;
					PdfArray cropBox = new PdfArray();
                    // The box entries are scaled by QueueHelper factors, with the first two
                    // negated. The matrix entry holds DeployComponent's six components in A to F
                    // order.
                    cropBox.CheckDeployment(new PdfNumber(-box[QueueHelper.SearchFile(69417)] * QueueHelper.ToggleAssistant(69421)));
                    cropBox.CheckDeployment(new PdfNumber(-box[QueueHelper.SearchFile(69429)] * QueueHelper.ToggleAssistant(69433)));
                    cropBox.CheckDeployment(new PdfNumber(box[QueueHelper.SearchFile(69441)] * QueueHelper.ToggleAssistant(69445)));
                    cropBox.CheckDeployment(new PdfNumber(box[QueueHelper.SearchFile(69453)] * QueueHelper.ToggleAssistant(69457)));
					pageContext[AspectSettings.sessionHandle] = cropBox;
					PdfArray matrix = new PdfArray();
                    matrix.CheckDeployment(new PdfNumber(scale.A));
                    matrix.CheckDeployment(new PdfNumber(scale.B));
                    matrix.CheckDeployment(new PdfNumber(scale.C));
                    matrix.CheckDeployment(new PdfNumber(scale.D));
                    matrix.CheckDeployment(new PdfNumber(scale.E));
                    matrix.CheckDeployment(new PdfNumber(scale.F));
					pageContext[AspectSettings.lineList] = matrix;

					pageContext[AspectSettings.captionHeader] = childContext.CheckServer[AspectSettings.captionHeader];

					CheckDialog(pageContext, childContext, QueueHelper.SearchFile(69465) != 0);
				}
			}
		}
		/// <summary>
		/// The box is cloned before ToggleDialog. The device then receives both the form-space box
		/// and its page-to-device image, together with the BookmarkType.
		/// </summary>
		private void LoadConnection(double[] box, ConditionFactory conditionContext
			, BookmarkType bookmark)
		{
			// clone box
			double[] box2 = new double[box.Length];
			Array.Copy(box, box2, box.Length);

			SymbolManager.ToggleDialog(rotatedMap, box2);
			managerCache.SelectResource(box, box2, conditionContext, bookmark);
		}
		/// <summary>
		/// Counterpart of LoadConnection, run after the parse; forwards the context and
		/// BookmarkType to the device's GenerateRegistry.
		/// </summary>
		private void OpenStream(ConditionFactory processContext, BookmarkType myBookmark)
		{
			managerCache.GenerateRegistry(processContext, myBookmark);
		}		
		#endregion
	}
}
