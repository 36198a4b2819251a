/*
 * Implements the annotation and form-field side of a WinForms control that displays PDF pages. For
 * each page, it keeps a list of annotation editor views in step with that page's annotation
 * collection, so the same index finds an annotation and its view. It opens and closes popup note
 * windows and shows hover tooltips for annotations. It also creates new annotations and form
 * fields from the user's clicks and drags. Each creation method first attaches the new object to
 * the current page and then hands it to a shared add step, which raises a cancelable before event,
 * adds the object or detaches it again, and raises an after event only on success.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.EvmeLix.Text;
using GARSALIX.Components.EvmeLix.Forms;
using GARSALIX.Components.EvmeLix.Annotations;
using GARSALIX.Components.PDFEngine;
using GARSALIX.Components.PDFEngine.PDFObjects;
using InPlaceEditing;
using AnnotationTools;
using Annotations.Handles;
using AnnotationEditing;

namespace GARSALIX.Components.EvmeLix
{
	using Point = System.Drawing.Point; // the renderer declares a global Point
	[ToolboxBitmap(typeof(PDFPageView), "PDFPageView.bmp")]
	public partial class PDFPageView : UserControl
	{
		/// <summary>
		/// Passes straight through to the Win32 GetSystemMetrics wrapper; nIndex is a system metric
		/// index as defined by Windows.
		/// </summary>
		private static int GetSystemMetrics(int nIndex) => GARSALIX.Components.WinForms.User32.GetSystemMetrics(nIndex);

		/// <summary>
		/// Passes straight through to the Win32 GetKeyState wrapper; in the returned short, the
		/// high bit means the virtual key is down and the low bit means it is toggled.
		/// </summary>
		public static short GetKeyState(short nVirtKey) => GARSALIX.Components.WinForms.User32.GetKeyState(nVirtKey);

		/// <summary>
		/// Holds the popup note windows that are open, each bound to one markup annotation; every
		/// window here is also a child control, and both the close paths remove it from this list
		/// and from Controls.
		/// </summary>
		private List<AnnotationPopupWindow> popupWindows;

		/// <summary>
		/// Holds the editor view of the selected annotation; it is written through the
		/// SelectedAnnotation property so that the outgoing Measure annotation is made visible
		/// again.
		/// </summary>
		private AnnotationEditor selectedAnnotationWrapper;

		private ToolTip popupToolTip;

		/// <summary>
		/// Is true while popupToolTip is shown for the annotation stored in its Tag;
		/// ShowAnnotationToolTip uses it to skip re-showing the same tooltip on every mouse move.
		/// </summary>
		private bool isPopupToolTipShown;

		/// <summary>
		/// Each public event below stores its subscribers in one of these private delegate fields
		/// and invokes that field directly, checking for null first.
		/// </summary>
		private EventHandler<BeforeAnnotationAddEventArgs> beforeAnnotationAddHandler;

		private EventHandler<AfterAnnotationAddEventArgs> afterAnnotationAddHandler;

		private EventHandler<AfterAnnotationMoveEventArgs> afterAnnotationMoveHandler;

		private EventHandler<AfterAnnotationResizeEventArgs> afterAnnotationResizeHandler;

		private EventHandler<BeforeLinkExecuteEventArgs> beforeLinkExecuteHandler;

		private EventHandler<AfterLinkExecuteEventArgs> afterLinkExecuteHandler;

		private EventHandler<AnnotationClickEventArgs> annotationClickHandler;

		private EventHandler<AnnotationClickEventArgs> annotationDoubleClickHandler;

		private EventHandler<AnnotationContextMenuEventArgs> annotationContextMenuHandler;

		private EventHandler<AnnotationToolTipPopupEventArgs> annotationToolTipPopupHandler;

		private EventHandler<AnnotationToolTipDrawEventArgs> annotationToolTipDrawHandler;

		private bool showAnnotationsValue;

		private bool highlightSelectedAnnotationValue;

		/// <summary>
		/// Holds the tooltip settings object; its colors and owner-draw flag are copied into
		/// popupToolTip both when it is assigned and whenever it raises PropertyChanged.
		/// </summary>
		private PDFAnnotationToolTip annotationToolTipSettings;

		private Timer popupDelayTimer;

		private Timer popupHideTimer;

		/// <summary>
		/// Holds one renderer per page, at the page's index in document.Pages; its
		/// GetAnnotationViews list must keep the same order as that page's Annotations collection,
		/// because lookups reuse the index from one in the other.
		/// </summary>
		private List<PageRenderer> pageAnnotationLists;

		private AnnotationTool pageState;

		private IFieldWidgetHolder fieldWidgetHolder;

		private PDFFieldWidget focusedFieldWidget;

		private bool isSelectionEnabled;

		private double[] pageOffsets;

		private PDFTextSelection textSelection;

		private Dictionary<PDFSearchTextResult, Color> searchResultColors;

		private PDFSearchTextResultCollection[] searchResultCollections;

		private int lastPageIndex;

		private int pendingPageIndex;

		private EventHandler<EventArgs> pageLoadedHandler;

		private EventHandler<EventArgs> documentLoadedHandler;

		private EventHandler<EventArgs> layoutChangedHandler;

		private EventHandler<EventArgs> zoomChangedHandler;

		private EventHandler<PageClickEventArgs> pageClickHandler;

		private EventHandler<PageClickEventArgs> pageDoubleClickHandler;

		private EventHandler<AfterTextSelectEventArgs> afterTextSelectHandler;

		private EventHandler<EventArgs> pageRenderedHandler;

		private EventHandler<PageRenderingErrorEventArgs> pageRenderingErrorHandler;

		private Cursor previousCursor;

		private PDFDocument document;

		private UserInteractiveWorkMode interactionMode;

		private Dictionary<string, string> formValues;

		private Color lineColor;

		private Color interiorColor;

		private double lineBorderWidth;

		private Color ellipseBorderColor;

		private Color ellipseInteriorColor;

		private double ellipseBorderWidth;

		private Color rectangleBorderColor;

		private double rectangleBorderWidth;

		private Color rectangleInteriorColor;

		private string lastStatusText;

		private Color selectionColor;

		private Color hoverColor;

		private bool isMouseDown;

		private bool isDragging;

		private bool isResizing;

		private bool isRotating;

		private bool isPanning;

		private Color fieldBorderColor;

		private Color fieldBackgroundColor;

		private Dictionary<string, Color> namedColors;

		private bool isFieldEditing;

		private bool isFieldResizing;

		private bool isFieldMoving;

		private Color fieldHighlightColor;

		private Color fieldFocusColor;

		private EventHandler<BeforeFieldAddEventArgs> beforeFieldAddHandler;

		private EventHandler<AfterFieldAddEventArgs> afterFieldAddHandler;

		private EventHandler<FieldClickEventArgs> fieldClickHandler;

		private EventHandler<FieldContextMenuEventArgs> fieldContextMenuHandler;

		private EventHandler<FieldEditEventArgs> fieldEditHandler;

		private EventHandler<FieldEditEventArgs> fieldEditCompletedHandler;

		private EventHandler<FieldValidateEventArgs> fieldValidateHandler;

		private bool isMouseInside;

		private Point mouseDownLocation;

		private Point lastMouseLocation;

		private AnnotationEditOperation editOperation;

		private int scrollOffset;

		/// <summary>
		/// When true, OnAnnotationCollectionChanged still updates the view lists but skips its
		/// Refresh calls, so a batch of changes can be followed by a single repaint.
		/// </summary>
		private bool suppressRefresh;

		private PDFRenderingProgressDisplayMode progressDisplayMode;

		private Color progressColor;

		private int horizontalPageSpacing;

		private int verticalPageSpacing;

		private double minimumZoom;

		private double maximumZoom;

		private Size pageSize;

		private EventHandler<EventArgs> scrollChangedHandler;

		private int viewportX;

		private int viewportY;

		private PDFPageDisplayLayout pageLayout;

		private int cachedPageCount;

		private int firstVisiblePage;

		private int lastVisiblePage;

		private double zoomValue;

		private PDFZoomMode zoomMode;

		/// <summary>
		/// Wraps the selected editor view; callers use it instead of the field so that a change of
		/// selection runs the Measure visibility rule.
		/// </summary>
		internal AnnotationEditor SelectedAnnotation
		{
			get
			{
				return selectedAnnotationWrapper;
			}
			set
			{
				// Assigning the same view again does nothing, so the outgoing annotation is only
				// touched on a real change.
				if (selectedAnnotationWrapper != value)
				{
					// A Measure annotation that loses the selection has SetVisible(true) called on
					// it before the new view is stored.
					if (selectedAnnotationWrapper != null && selectedAnnotationWrapper.Annotation.Type == PDFAnnotationType.Measure)
					{
						selectedAnnotationWrapper.SetVisible(true);
					}
					selectedAnnotationWrapper = value;
				}
			}
		}

		/// <summary>
		/// Each event accessor is marked Synchronized, so the add and remove of handlers lock on
		/// the instance; the raising code reads the field without that lock.
		/// </summary>
		public event EventHandler<BeforeAnnotationAddEventArgs> BeforeAnnotationAdd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				beforeAnnotationAddHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				beforeAnnotationAddHandler -= value;
			}
		}

		public event EventHandler<AfterAnnotationAddEventArgs> AfterAnnotationAdd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				afterAnnotationAddHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				afterAnnotationAddHandler -= value;
			}
		}

		public event EventHandler<BeforeFieldAddEventArgs> BeforeFieldAdd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				beforeFieldAddHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				beforeFieldAddHandler -= value;
			}
		}

		public event EventHandler<AfterFieldAddEventArgs> AfterFieldAdd
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				afterFieldAddHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				afterFieldAddHandler -= value;
			}
		}

		public event EventHandler<AfterAnnotationMoveEventArgs> AfterAnnotationMove

		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				afterAnnotationMoveHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				afterAnnotationMoveHandler -= value;
			}
		}

		public event EventHandler<AfterAnnotationResizeEventArgs> AfterAnnotationResize

		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				afterAnnotationResizeHandler += value;
			}
				[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				afterAnnotationResizeHandler -= value;
			}
		}

		public event EventHandler<BeforeLinkExecuteEventArgs> BeforeLinkExecute

		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				beforeLinkExecuteHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				beforeLinkExecuteHandler -= value;
			}
		}

		public event EventHandler<AfterLinkExecuteEventArgs> AfterLinkExecute

		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				afterLinkExecuteHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				afterLinkExecuteHandler -= value;
			}
		}

		public event EventHandler<AnnotationClickEventArgs> AnnotationClick

		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				annotationClickHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				annotationClickHandler -= value;
			}
		}

		public event EventHandler<AnnotationClickEventArgs> AnnotationDoubleClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				annotationDoubleClickHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				annotationDoubleClickHandler -= value;
			}
		}

		public event EventHandler<AnnotationContextMenuEventArgs> AnnotationContextMenu
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				annotationContextMenuHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				annotationContextMenuHandler -= value;
			}
		}

		public event EventHandler<AnnotationToolTipPopupEventArgs> AnnotationToolTipPopup
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				annotationToolTipPopupHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				annotationToolTipPopupHandler -= value;
			}
		}

		public event EventHandler<AnnotationToolTipDrawEventArgs> AnnotationToolTipDraw
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				annotationToolTipDrawHandler += value;
			}
				[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				annotationToolTipDrawHandler -= value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to show the annotations.
		/// </summary>
		/// <value>If true the annotations will be displayed otherwise the annotations will not be visible.</value>
		[DefaultValue(true)]
		[Category("PDF Annotations")]
		[Description("Displays the annotations")]
		public bool ShowAnnotations
		{
			get
			{
				return showAnnotationsValue;
			}
			set
			{
				// Repaints only on a real change, so setting the same value again does not cause a
				// redraw.
				if (showAnnotationsValue != value)
				{
					showAnnotationsValue = value;
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to highlight the selected annotation.
		/// </summary>
		/// <value>If true the selected annotation will be highlighted otherwise the selected annotation will not be highlighted.</value>
		/// <remarks>The property is used to control if the selected annotation is highlighted.</remarks>
		[Description("Highlights the selected annotation")]
		[DefaultValue(true)]
		[Category("PDF Annotations")]
		public bool HighlightSelectedAnnotation
		{
			get
			{
				return highlightSelectedAnnotationValue;
			}
			set
			{
				// Repaints only when the value changes, in the same way as ShowAnnotations.
				if (highlightSelectedAnnotationValue != value)
				{
					highlightSelectedAnnotationValue = value;
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value controlling the way the tooltips are displayed for annotations.
		/// </summary>
		/// <value>The data in this property controls the way the tooltips are displayed for annotations.</value>
		[DefaultValue(null)]
		[Browsable(false)]
		[Category("PDF Annotations")]
		[Description("Controls the way the tooltips are displayed for annotations")]
		public PDFAnnotationToolTip AnnotationToolTips
		{
			get
			{
				return annotationToolTipSettings;
			}
			set
			{
				// Unsubscribes from the old settings object before the new one is stored, so a
				// replaced object can no longer push its colors into the tooltip.
				if (annotationToolTipSettings != value)
				{
					if (annotationToolTipSettings != null)
					{
						annotationToolTipSettings.PropertyChanged -= new PropertyChangedEventHandler(annotationToolTipSettings_PropertyChanged);
					}
					annotationToolTipSettings = value;
					// Assigning null keeps the tooltip's current colors and owner-draw mode, and
					// only stops the syncing.
					if (annotationToolTipSettings != null)
					{
						popupToolTip.BackColor = annotationToolTipSettings.BackColor;
						popupToolTip.ForeColor = annotationToolTipSettings.ForeColor;
						popupToolTip.OwnerDraw = annotationToolTipSettings.OwnerDraw;
						annotationToolTipSettings.PropertyChanged += new PropertyChangedEventHandler(annotationToolTipSettings_PropertyChanged);
					}
				}
			}
		}



		/// <summary>
		/// This function selects the specified annotation.
		/// </summary>
		/// <param name="annotation">The annotation to select, or null to clear the selection.</param>
		/// <returns>If true the specified annotation is selected otherwise the specified annotation can not be selected.</returns>
		/// <remarks>The specified annotation can not be selected if no document is loaded or if the page of the specified annotation is null.</remarks>
		public bool SelectAnnotation(PDFAnnotation annotation)
		{
			// Fails and returns false when no document or engine document is loaded, or when a
			// non-null annotation has no page; a null annotation is always accepted and clears the
			// selection.
			if (document != null && document.GetEngineDocument() != null && (annotation == null || annotation.Page != null))
			{
				if (annotation == null)
				{
					// Clearing loops over every page, because each page keeps its own
					// SelectedAnnotation.
					for (int i = 0; i < document.PageCount; i++)
					{
						document.Pages[i].SelectedAnnotation = null;
					}
					SelectedAnnotation = null;
				}
				else
				{
					annotation.Page.SelectedAnnotation = annotation;
					// Finds the editor view by using the page's index into pageAnnotationLists and
					// the annotation's index within the page as the index into that renderer's
					// view list; this works because the two lists are kept parallel.
					int index = document.Pages.IndexOf(annotation.Page);
					int index2 = annotation.Page.Annotations.IndexOf(annotation);
					SelectedAnnotation = pageAnnotationLists[index].GetAnnotationViews()[index2];
				}
				Refresh();
				return true;
			}
			return false;
		}

		/// <summary>
		/// Mirrors every change to a page's annotation collection into the matching renderer view
		/// list, then repaints unless suppressRefresh is set. Add and Insert create a view at the
		/// same index, Remove drops the view at e.Position, Clear empties the list, and Move
		/// relocates the existing view. An update of the Popup property opens or closes the popup
		/// window instead.
		/// </summary>
		internal void OnAnnotationCollectionChanged(object sender, PDFCollectionChangedEventArgs<PDFAnnotation> e)
		{
			PDFAnnotation pDFAnnotation = null;
			// A changed Popup entry means its open state may have flipped, so the window is shown
			// or closed to match the /Open flag.
			if (e.ChangeType == ChangeType.ItemUpdate && e.ChangedProperty == "Popup")
			{
				ToggleAnnotationPopup(e.OldItem as PDFMarkupAnnotation);
			}
			// Updated annotations that need a redraw are remembered and passed to
			// RefreshAnnotation further down.
			if (e.ChangeType == ChangeType.ItemUpdate && e.OldItem.RequiresRefresh())
			{
				pDFAnnotation = e.OldItem;
			}
			if (e.ChangeType == ChangeType.Add || e.ChangeType == ChangeType.Insert)
			{
				// A new view is inserted at the annotation's own index in the page collection; for
				// example, an annotation inserted at index 2 gets its view at index 2, and later
				// views shift along with it.
				pDFAnnotation = e.NewItem;
				int index = document.Pages.IndexOf(pDFAnnotation.Page);
				int num = pDFAnnotation.Page.Annotations.IndexOf(pDFAnnotation);
				AnnotationEditor value = new AnnotationEditor(pDFAnnotation, pageAnnotationLists[index]);
				pageAnnotationLists[index].GetAnnotationViews().Insert(num, value);
			}
			if (e.ChangeType == ChangeType.Remove)
			{
				// Any popup window still open for the removed annotation is closed first, through
				// the same handler the window's own Closed event uses.
				for (int num2 = 0; num2 < popupWindows.Count; num2++)
				{
					if (popupWindows[num2].Annotation == e.OldItem)
					{
						OnPopupWindowClosed(popupWindows[num2], null);
						break;
					}
				}
				int index2 = document.Pages.IndexOf(e.OldItem.Page);
				// e.Position is the removed item's former index; because the lists are parallel,
				// it is also the index of its view.
				pageAnnotationLists[index2].GetAnnotationViews().RemoveAt(e.Position);
				// If the removed annotation had a /Popup entry, the view whose annotation has that
				// same COS object is removed as well, so the popup annotation's view does not
				// outlive its parent.
				PDFCosObject pDFCosObject = e.OldItem.GetAnnotationDictionary().GetCosObject("/Popup", null);
				if (pDFCosObject != null)
				{
					for (int num3 = 0; num3 < pageAnnotationLists[index2].GetAnnotationViews().Count; num3++)
					{
						if (pageAnnotationLists[index2].GetAnnotationViews()[num3].Annotation.GetAnnotationCosObject() == pDFCosObject)
						{
							pageAnnotationLists[index2].GetAnnotationViews().RemoveAt(num3);
							break;
						}
					}
				}
			}
			if (e.ChangeType == ChangeType.Clear)
			{
				// For Clear, e.Position is used as the page index in pageAnnotationLists rather
				// than as a position in a list.
				pageAnnotationLists[e.Position].GetAnnotationViews().Clear();
			}
			// Remove and Clear always repaint; an Add, Insert or refreshable update first
			// refreshes that one annotation's rendering on its page.
			if (pDFAnnotation != null || e.ChangeType == ChangeType.Remove || e.ChangeType == ChangeType.Clear)
			{
				if (pDFAnnotation != null)
				{
					int index3 = document.Pages.IndexOf(pDFAnnotation.Page);
					pageAnnotationLists[index3].RefreshAnnotation(pDFAnnotation);
				}
				if (!suppressRefresh)
				{
					this.Refresh();
				}
			}
			if (e.ChangeType != ChangeType.Move)
			{
				return;
			}
			// For Move, the view is found by annotation reference and not by index, because the
			// old index is not used here; it is taken out and put back in at the new e.Position.
			AnnotationEditor movedEditor = null;
			int index4 = document.Pages.IndexOf(e.OldItem.Page);
			for (int num4 = 0; num4 < pageAnnotationLists[index4].GetAnnotationViews().Count; num4++)
			{
				if (pageAnnotationLists[index4].GetAnnotationViews()[num4].Annotation == e.OldItem)
				{
					movedEditor = pageAnnotationLists[index4].GetAnnotationViews()[num4];
					pageAnnotationLists[index4].GetAnnotationViews().RemoveAt(num4);
					break;
				}
			}
			if (movedEditor != null)
			{
				pageAnnotationLists[index4].GetAnnotationViews().Insert(e.Position, movedEditor);
			}
			if (!suppressRefresh)
			{
				this.Refresh();
			}
		}

		/// <summary>
		/// Keeps popupToolTip in step with any later edit of the settings object's colors or
		/// owner-draw flag.
		/// </summary>
		private void annotationToolTipSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			popupToolTip.BackColor = annotationToolTipSettings.BackColor;
			popupToolTip.ForeColor = annotationToolTipSettings.ForeColor;
			popupToolTip.OwnerDraw = annotationToolTipSettings.OwnerDraw;
		}

		private void popupToolTip_Draw(object sender, DrawToolTipEventArgs e)
		{
			// Owner drawing is handed to the subscribers; with no subscriber, nothing is drawn in
			// this handler.
			if (annotationToolTipDrawHandler != null)
			{
				PDFAnnotation tag = popupToolTip.Tag as PDFAnnotation;
				// The annotation comes from the tooltip's Tag, which ShowAnnotationToolTip sets
				// before showing and HideAnnotationToolTip clears.
				string annotationToolTip = annotationToolTipSettings.GetAnnotationToolTip(tag);
				AnnotationToolTipDrawEventArgs e2 = new AnnotationToolTipDrawEventArgs(tag, e.Bounds, e.Graphics, e.Font, annotationToolTip);
				annotationToolTipDrawHandler(this, e2);
			}
		}

		private void popupToolTip_Popup(object sender, PopupEventArgs e)
		{
			if (annotationToolTipPopupHandler != null)
			{
				PDFAnnotation tag = popupToolTip.Tag as PDFAnnotation;
				AnnotationToolTipPopupEventArgs annotationToolTipPopupEventArgs = new AnnotationToolTipPopupEventArgs(tag, false, e.ToolTipSize);
				annotationToolTipPopupHandler(this, annotationToolTipPopupEventArgs);
				// Subscribers can cancel the popup or change its size; both are copied back into
				// the WinForms event arguments.
				e.Cancel = annotationToolTipPopupEventArgs.Cancel;
				e.ToolTipSize = annotationToolTipPopupEventArgs.ToolTipSize;
			}
		}

		private void ShowAnnotationToolTip(PDFAnnotation annotation, Point location)
		{
			// Returns early when the tooltip is already up for this same annotation, so repeated
			// hover calls do not make it flicker or restart.
			if (isPopupToolTipShown && popupToolTip.Tag == annotation)
			{
				return;
			}
			popupToolTip.Tag = annotation;
			popupToolTip.ToolTipTitle = annotationToolTipSettings.GetAnnotationTitle(annotation);
			string text = annotationToolTipSettings.GetAnnotationToolTip(annotation);
			// An empty tooltip text falls back to the title, so a tooltip with only a title still
			// has a body to show.
			if (text == "")
			{
				text = popupToolTip.ToolTipTitle;
			}
			PDFFieldWidget pDFFieldWidget = annotation as PDFFieldWidget;
			// For form field widgets the title is cleared and the field's own Tooltip text is used
			// instead.
			if (pDFFieldWidget != null)
			{
				popupToolTip.ToolTipTitle = "";
				text = pDFFieldWidget.Field.Tooltip;
			}
			int index = document.Pages.IndexOf(annotation.Page);
			PointF pointF = new PointF((float)annotation.PDFRectangle.LLX, (float)annotation.PDFRectangle.LLY);
			switch (annotation.Page.Rotation)
			{
			case PDFPageRotation.Rotate270Degrees:
				pointF = new PointF((float)annotation.PDFRectangle.LLX, (float)annotation.PDFRectangle.URY);
				break;
			case PDFPageRotation.Rotate180Degrees:
				pointF = new PointF((float)annotation.PDFRectangle.URX, (float)annotation.PDFRectangle.URY);
				break;
			case PDFPageRotation.Rotate90Degrees:
				pointF = new PointF((float)annotation.PDFRectangle.URX, (float)annotation.PDFRectangle.LLY);
				break;
			case PDFPageRotation.Rotate0Degrees:
				pointF = new PointF((float)annotation.PDFRectangle.LLX, (float)annotation.PDFRectangle.LLY);
				break;
			}
			PDFPoint pDFPoint = new PDFPoint(pointF);
			ConvertPDFPointToScreenPoint(index, pDFPoint);
			// The tooltip is placed at the location the caller passes in, relative to this
			// control.
			popupToolTip.Show(text, this, location);
			isPopupToolTipShown = true;
		}

		/// <summary>
		/// Clearing Tag together with the flag lets the next ShowAnnotationToolTip call for any
		/// annotation go through.
		/// </summary>
		private void HideAnnotationToolTip()
		{
			popupToolTip.Tag = null;
			popupToolTip.Hide(this);
			isPopupToolTipShown = false;
		}

		/// <summary>
		/// Opens or closes the popup note window to match the /Popup dictionary's /Open flag, which
		/// is read as false when it is missing.
		/// </summary>
		private void ToggleAnnotationPopup(PDFMarkupAnnotation annotation)
		{
			PDFDictionary pDFDictionary = annotation.GetAnnotationDictionary().GetDictionary("/Popup", null);
			if (pDFDictionary.GetBool("/Open", false))
			{
				int value = document.Pages.IndexOf(annotation.Page);
				// In single-page layout, the popup is only shown when PageNumber equals the
				// annotation's page index; every other layout always shows it.
				if ((GetPageDisplayLayout() == PDFPageDisplayLayout.SinglePage && PageNumber == value) || GetPageDisplayLayout() != PDFPageDisplayLayout.SinglePage)
				{
					ShowAnnotationPopup(annotation);
				}
			}
			else
			{
				// Closing stops at the first window found for this annotation, searching from the
				// end of the list.
				for (int num2 = popupWindows.Count - 1; num2 >= 0; num2--)
				{
					if (popupWindows[num2].Annotation == annotation)
					{
						ClosePopupWindow(popupWindows[num2]);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Turns the /Popup dictionary's /Rect, given in PDF points, into a child window that is
		/// placed in screen coordinates and kept inside the client area.
		/// </summary>
		private void ShowAnnotationPopup(PDFMarkupAnnotation annotation)
		{
			int value = document.Pages.IndexOf(annotation.Page);
			PDFDictionary pDFDictionary = annotation.GetAnnotationDictionary().GetDictionary("/Popup", null);
			PDFArray pDFArray = pDFDictionary["/Rect"] as PDFArray;
			PdfCore.PdfRectangle popupRect = new PdfCore.PdfRectangle(pDFArray.GetRectangle().ToArray());
			RectangleF rectangleF = new RectangleF((float)popupRect.LLX, (float)popupRect.LLY, (float)popupRect.Width, (float)popupRect.Height);
			// Converts points to pixels at 96 per 72 and rounds; for example, a 180 x 72 point
			// rectangle becomes 240 x 96 pixels.
			Size size = new Size((int)(rectangleF.Width * 96f / 72f + 0.5f), (int)(rectangleF.Height * 96f / 72f + 0.5f));
			// For 90 and 270 degree pages the rectangle is turned, and the pixel size takes height
			// as width and width as height, so the window matches the rotated page.
			switch (annotation.Page.Rotation)
			{
			case PDFPageRotation.Rotate270Degrees:
				rectangleF = new RectangleF((float)((double)popupRect.LLX - popupRect.Height), (float)((double)popupRect.URY - popupRect.Width), (float)popupRect.Height, (float)popupRect.Width);
				size = new Size((int)(rectangleF.Height * 96f / 72f + 0.5f), (int)(rectangleF.Width * 96f / 72f + 0.5f));
				break;
			case PDFPageRotation.Rotate180Degrees:
				rectangleF = new RectangleF((float)((double)popupRect.LLX - popupRect.Width), (float)popupRect.URY, (float)popupRect.Width, (float)popupRect.Height);
				size = new Size((int)(rectangleF.Width * 96f / 72f + 0.5f), (int)(rectangleF.Height * 96f / 72f + 0.5f));
				break;
			case PDFPageRotation.Rotate90Degrees:
				rectangleF = new RectangleF((float)popupRect.LLX, (float)popupRect.URY, (float)popupRect.Height, (float)popupRect.Width);
				size = new Size((int)(rectangleF.Height * 96f / 72f + 0.5f), (int)(rectangleF.Width * 96f / 72f + 0.5f));
				break;
			}
			// Only the location of the screen rectangle is used; the window's size comes from the
			// point-to-pixel size computed above.
			Rectangle rectangle = ConvertPDFRectangleToScreenRectangle(value, new PDFRectangle(rectangleF));
			// The size is first capped at the client size minus one; then the window is moved left
			// or up so its far edge stays inside. For example, with a client width of 800, a width
			// of 240 and X = 700, X becomes 800 - 1 - 240 = 559.
			if (size.Width >= base.ClientRectangle.Width - 1)
			{
				size.Width = base.ClientRectangle.Width - 1;
			}
			if (size.Height >= base.ClientRectangle.Height - 1)
			{
				size.Height = base.ClientRectangle.Height - 1;
			}
			if (rectangle.X + size.Width >= base.ClientRectangle.Width - 1)
			{
				rectangle.X = base.ClientRectangle.Width - 1 - size.Width;
			}
			if (rectangle.Y + size.Height >= base.ClientRectangle.Height - 1)
			{
				rectangle.Y = base.ClientRectangle.Height - 1 - size.Height;
			}
			AnnotationPopupWindow annotationPopupWindow = new AnnotationPopupWindow();
			annotationPopupWindow.Zoom = zoomValue;
			annotationPopupWindow.Annotation = annotation;
			// If setting Annotation leaves ParentAnnotation null, the window is disposed without
			// ever being shown or tracked.
			if (annotationPopupWindow.ParentAnnotation != null)
			{
				annotationPopupWindow.Location = rectangle.Location;
				annotationPopupWindow.Size = size;
				annotationPopupWindow.Visible = true;
				annotationPopupWindow.Closed += OnPopupWindowClosed;
				annotationPopupWindow.ResizeStarted += OnPopupWindowRefresh;
				annotationPopupWindow.ResizeEnded += OnPopupWindowRefresh;
				base.Controls.Add(annotationPopupWindow);
				// Child index 0 puts the popup at the top of the z-order, above the other child
				// controls.
				base.Controls.SetChildIndex(annotationPopupWindow, 0);
				annotationPopupWindow.FocusEditor();
				popupWindows.Add(annotationPopupWindow);
				Refresh();
			}
			else
			{
				annotationPopupWindow.Dispose();
			}
		}

		/// <summary>
		/// Closes a popup when the annotation itself changes. It unhooks the handlers first, so
		/// that disposing the window cannot re-enter OnPopupWindowClosed, and it does not repaint.
		/// </summary>
		private void ClosePopupWindow(AnnotationPopupWindow popupWindow)
		{
			popupWindow.Closed -= OnPopupWindowClosed;
			popupWindow.ResizeStarted -= OnPopupWindowRefresh;
			popupWindow.ResizeEnded -= OnPopupWindowRefresh;
			popupWindows.Remove(popupWindow);
			base.Controls.Remove(popupWindow);
			popupWindow.ClearAnnotation();
			popupWindow.Dispose();
		}

		/// <summary>
		/// Runs when the user closes a popup window, and when its annotation is removed, in which
		/// case e is null. It undoes the same hookups as ClosePopupWindow, clears the annotation by
		/// assigning null, and repaints.
		/// </summary>
		private void OnPopupWindowClosed(object sender, EventArgs e)
		{
			AnnotationPopupWindow annotationPopupWindow = sender as AnnotationPopupWindow;
			annotationPopupWindow.Closed -= OnPopupWindowClosed;
			annotationPopupWindow.ResizeStarted -= OnPopupWindowRefresh;
			annotationPopupWindow.ResizeEnded -= OnPopupWindowRefresh;
			popupWindows.Remove(annotationPopupWindow);
			base.Controls.Remove(annotationPopupWindow);
			annotationPopupWindow.Annotation = null;
			annotationPopupWindow.Dispose();
			Refresh();
		}

		private void OnPopupWindowRefresh(object sender, EventArgs e)
		{
			Refresh();
		}

		/// <summary>
		/// Shared final step of every annotation-creating method; the caller must already have
		/// attached the annotation to Page.
		/// </summary>
		private void AddAnnotation(PDFAnnotation annotation)
		{
			bool cancel = false;
			if (beforeAnnotationAddHandler != null)
			{
				BeforeAnnotationAddEventArgs beforeAnnotationAddEventArgs = new BeforeAnnotationAddEventArgs(annotation);
				beforeAnnotationAddHandler(this, beforeAnnotationAddEventArgs);
				cancel = beforeAnnotationAddEventArgs.Cancel;
			}
			if (!cancel)
			{
				// The annotation is added to the current Page's collection; the collection-changed
				// handler then creates its editor view.
				Page.Annotations.Add(annotation);
				if (afterAnnotationAddHandler != null)
				{
					AfterAnnotationAddEventArgs e = new AfterAnnotationAddEventArgs(annotation);
					afterAnnotationAddHandler(this, e);
				}
			}
			else
			{
				// A cancelled annotation is detached again, so that the page attachment made by
				// the caller does not remain.
				annotation.AttachToPage(null);
			}
		}

		/// <summary>
		/// Adds a field of the work mode's kind over the dragged box, named after its kind and the
		/// first free number (TextBoxField1, ...). As with annotations, handlers of the before
		/// event can cancel the add, and the after event is raised only when the field was added.
		/// </summary>
		private void AddField(PDFPoint startPoint, PDFPoint endPoint)
		{
			// A zero-width or zero-height drag, such as a plain click, creates no field.
			PDFRectangle rectangle = new PDFRectangle(startPoint, endPoint);
			if (rectangle.Width == 0.0 || rectangle.Height == 0.0)
			{
				return;
			}
			// Drops the first three characters of the work mode's name; AddTextBoxField, for
			// example, yields TextBoxField.
			string kind = interactionMode.ToString().Substring(3);
			int number = 1;
			// Finds the first unused number; for example, with TextBoxField1 and TextBoxField2
			// present, the new field is TextBoxField3.
			while (document.Form.Fields[kind + number] != null)
			{
				number++;
			}
			PDFField field = null;
			switch (interactionMode)
			{
			case UserInteractiveWorkMode.AddTextBoxField: field = new PDFTextBoxField(kind + number); break;
			case UserInteractiveWorkMode.AddCheckBoxField: field = new PDFCheckBoxField(kind + number); break;
			case UserInteractiveWorkMode.AddRadioButtonField:
				field = new PDFRadioButtonListField(kind + number);
				// Radio-button lists are given one item here, before Widgets[0] is used below.
				field.Widgets.Add(new PDFRadioButtonItem());
				break;
			case UserInteractiveWorkMode.AddListBoxField: field = new PDFListBoxField(kind + number); break;
			case UserInteractiveWorkMode.AddDropDownListField: field = new PDFDropDownListField(kind + number); break;
			case UserInteractiveWorkMode.AddPushButtonField: field = new PDFPushButtonField(kind + number); break;
			case UserInteractiveWorkMode.AddSignatureField: field = new PDFSignatureField(kind + number); break;
			}
			// Only the first widget is attached and positioned, and a cancelled field detaches
			// that same widget again.
			field.Widgets[0].AttachToPage(Page);
			field.Widgets[0].PDFRectangle = rectangle;
			bool cancel = false;
			if (beforeFieldAddHandler != null)
			{
				BeforeFieldAddEventArgs beforeFieldAddEventArgs = new BeforeFieldAddEventArgs(field);
				beforeFieldAddHandler(this, beforeFieldAddEventArgs);
				cancel = beforeFieldAddEventArgs.Cancel;
			}
			if (!cancel)
			{
				Page.Fields.Add(field);
				if (afterFieldAddHandler != null)
				{
					afterFieldAddHandler(this, new AfterFieldAddEventArgs(field));
				}
			}
			else
			{
				field.Widgets[0].AttachToPage(null);
			}
		}

		/// <summary>
		/// Drops a fixed 20 x 20 text annotation at the clicked point, converted to display
		/// coordinates. Like the other At methods, it attaches to Page before setting the display
		/// rectangle, and it copies the page rotation so the icon turns with the page.
		/// </summary>
		private void AddTextAnnotationAt(PDFPoint point)
		{
			point = Page.ToDisplayPoint(point);
			PDFTextAnnotation pDFTextAnnotation = new PDFTextAnnotation();
			pDFTextAnnotation.AttachToPage(Page);
			pDFTextAnnotation.DisplayRectangle = new DisplayRectangle(point.X, point.Y, 20.0, 20.0);
			pDFTextAnnotation.Rotation = (PDFRotationMode)Page.Rotation;
			AddAnnotation(pDFTextAnnotation);
		}

		/// <summary>
		/// Works like AddTextAnnotationAt, with the same 20 x 20 box, but creates a file attachment
		/// annotation.
		/// </summary>
		private void AddFileAttachmentAnnotationAt(PDFPoint point)
		{
			point = Page.ToDisplayPoint(point);
			PDFFileAttachmentAnnotation pDFFileAttachmentAnnotation = new PDFFileAttachmentAnnotation();
			pDFFileAttachmentAnnotation.AttachToPage(Page);
			pDFFileAttachmentAnnotation.DisplayRectangle = new DisplayRectangle(point.X, point.Y, 20.0, 20.0);
			pDFFileAttachmentAnnotation.Rotation = (PDFRotationMode)Page.Rotation;
			AddAnnotation(pDFFileAttachmentAnnotation);
		}

		/// <summary>
		/// Uses a larger 90 x 30 display box for the stamp; the other steps follow
		/// AddTextAnnotationAt.
		/// </summary>
		private void AddStampAnnotationAt(PDFPoint point)
		{
			point = Page.ToDisplayPoint(point);
			PDFStampAnnotation pDFStampAnnotation = new PDFStampAnnotation();
			pDFStampAnnotation.AttachToPage(Page);
			pDFStampAnnotation.DisplayRectangle = new DisplayRectangle(point.X, point.Y, 90.0, 30.0);
			pDFStampAnnotation.Rotation = (PDFRotationMode)Page.Rotation;
			AddAnnotation(pDFStampAnnotation);
		}

		/// <summary>
		/// Uses the same 90 x 30 display box and steps as the stamp, for a barcode annotation.
		/// </summary>
		private void AddBarcodeAnnotationAt(PDFPoint point)
		{
			point = Page.ToDisplayPoint(point);
			PDFBarcodeAnnotation pDFBarcodeAnnotation = new PDFBarcodeAnnotation();
			pDFBarcodeAnnotation.AttachToPage(Page);
			pDFBarcodeAnnotation.DisplayRectangle = new DisplayRectangle(point.X, point.Y, 90.0, 30.0);
			pDFBarcodeAnnotation.Rotation = (PDFRotationMode)Page.Rotation;
			AddAnnotation(pDFBarcodeAnnotation);
		}


		private void AddRectangleAnnotation(PDFPoint startPoint, PDFPoint endPoint)
		{
			// The rectangle is skipped if the drag has no width or no height.
			if (startPoint.X != endPoint.X && startPoint.Y != endPoint.Y)
			{
				PDFRectangleAnnotation pDFRectangleAnnotation = new PDFRectangleAnnotation();
				pDFRectangleAnnotation.Color = new PDFRgbColor(lineColor.R, lineColor.G, lineColor.B);
				// An interior color equal to Color.Transparent leaves InteriorColor unset, so the
				// rectangle is drawn without a fill.
				if (!interiorColor.Equals(Color.Transparent))
				{
					pDFRectangleAnnotation.InteriorColor = new PDFRgbColor(interiorColor.R, interiorColor.G, interiorColor.B);
				}
				pDFRectangleAnnotation.BorderWidth = lineBorderWidth;
				pDFRectangleAnnotation.AttachToPage(Page);
				pDFRectangleAnnotation.PDFRectangle = new PDFRectangle(startPoint, endPoint);
				AddAnnotation(pDFRectangleAnnotation);
			}
		}

		private void AddEllipseAnnotation(PDFPoint startPoint, PDFPoint endPoint)
		{
			PDFEllipseAnnotation pDFEllipseAnnotation = new PDFEllipseAnnotation();
			pDFEllipseAnnotation.Color = new PDFRgbColor(ellipseBorderColor.R, ellipseBorderColor.G, ellipseBorderColor.B);
			// Follows the same rule for the ellipse: an ellipseInteriorColor equal to
			// Color.Transparent means no fill.
			if (!ellipseInteriorColor.Equals(Color.Transparent))
			{
				pDFEllipseAnnotation.InteriorColor = new PDFRgbColor(ellipseInteriorColor.R, ellipseInteriorColor.G, ellipseInteriorColor.B);
			}
			pDFEllipseAnnotation.BorderWidth = ellipseBorderWidth;
			pDFEllipseAnnotation.AttachToPage(Page);
			pDFEllipseAnnotation.PDFRectangle = new PDFRectangle(startPoint, endPoint);
			AddAnnotation(pDFEllipseAnnotation);
		}

		/// <summary>
		/// Creates a link annotation covering the dragged box, with no colors or action set here,
		/// and adds it through AddAnnotation.
		/// </summary>
		private void AddLinkAnnotation(PDFPoint startPoint, PDFPoint endPoint)
		{
			PDFLinkAnnotation pDFLinkAnnotation = new PDFLinkAnnotation();
			pDFLinkAnnotation.AttachToPage(Page);
			pDFLinkAnnotation.PDFRectangle = new PDFRectangle(startPoint, endPoint);
			AddAnnotation(pDFLinkAnnotation);
		}
	}
}
