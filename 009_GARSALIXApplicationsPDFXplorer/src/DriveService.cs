/*
 * Renders one page into a drawing target, or records it into a replayable StubProvider, at a
 * requested resolution. OpenNetwork maps the page box through an affine transform to integer pixel
 * bounds: it translates the box to the origin, scales by resolution with a negated Y factor, then
 * rotates by the page rotation. ListActivity uses those bounds to prepare or check a target and
 * then runs a ClientEditor over an OutlineStack or AddinList, either inline or through a
 * FileHelper worker signalled by ManualResetEventSlim events. AttachView and ExitProject record
 * the page instead, and ResolvePane replays a recording onto a target. ListActivity, AttachView
 * and ExitProject keep their ClientEditor in processor so CheckBookmark can stop it, and store
 * collected messages in lastMessages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Security.Permissions;
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// One instance serves one page, and its calls share the transform, processor, cancelled and
	/// lastMessages fields, so each call overwrites what the previous call left there.
	/// </summary>
	public class DriveService
	{
		/// <summary>
		/// The page is stored without a null check, and every render path dereferences it later.
		/// </summary>
		public DriveService(FileLayout page)
		{
			this.page = page;
		}

		/// <summary>
		/// When set, the render paths take their tag dictionary from its ResolvePane and call its
		/// SortEmulator when they finish. When null, they build a one-entry tag dictionary instead
		/// and call the target's SaveConnection.SearchLine.
		/// </summary>
		internal LineResolver BuildFile
		{
			get
			{
				return this.context;
			}
			set
			{
				this.context = value;
			}
		}

		/// <summary>
		/// Returns the internal array from the last ListActivity, AttachView or ExitProject call.
		/// It is null when that call collected no more messages than the threshold.
		/// </summary>
		public ImageList[] DeleteDomain
		{
			get
			{
				return this.lastMessages;
			}
		}

		/// <summary>
		/// Computes the whole-page bounds at the given resolution (OpenNetwork gets a null box, so
		/// the page's EnableSelection is used) and hands the bounds' ToggleDialog and
		/// ToggleAssistant to a fresh T's CheckDialog, so the target is sized before any drawing
		/// happens.
		/// </summary>
		public T DeployEditor<T>(double resolutionX, double resolutionY) where T : ActivatorFactory, new()
		{
			ReferenceInfo bounds = this.OpenNetwork(resolutionX, resolutionY, null);

			T target = new T();
			target.CheckDialog(bounds.ToggleDialog, bounds.ToggleAssistant);
			return target;
		}

		public AssistantEditor LoadOutline(double resolution)
		{
			return this.LoadOutline(resolution, resolution);
		}

		public AssistantEditor LoadOutline(double resolutionX, double resolutionY)
		{
			int[] coordinates = this.ToggleBitmap(resolutionX, resolutionY);
			// Builds the size from two differences of the four corner values returned by
			// ToggleBitmap, so it follows the same transform as a real render.
			return new AssistantEditor(coordinates[QueueHelper.SearchFile(67501)] - coordinates[QueueHelper.SearchFile(67505)], coordinates[QueueHelper.SearchFile(67509)] - coordinates[QueueHelper.SearchFile(67513)]);
		}

		/// <summary>
		/// Copies the four integer edges of the whole-page bounds into a new array. It has the side
		/// effect of replacing this.transform through OpenNetwork.
		/// </summary>
		public int[] ToggleBitmap(double resolutionX, double resolutionY)
		{
			ReferenceInfo bounds = this.OpenNetwork(resolutionX, resolutionY, null);

			int[] coordinates = new int[QueueHelper.SearchFile(67517)];
			coordinates[QueueHelper.SearchFile(67521)] = bounds.keywordsID;
			coordinates[QueueHelper.SearchFile(67525)] = bounds.windowAvailable;
			coordinates[QueueHelper.SearchFile(67529)] = bounds.firstCategory;
			coordinates[QueueHelper.SearchFile(67533)] = bounds.lastHandler;
			return coordinates;
		}

		/// <summary>
		/// Static counterpart of OpenNetwork that leaves instance state untouched. It uses the
		/// caller's box and rotation and omits the page's ClearDisk scale, so its result matches
		/// OpenNetwork only when that scale has no effect.
		/// </summary>
		public static int[] IncreaseXmlFile(DomainDesigner box, int rotation, double resolutionX, double resolutionY)
		{
			AffineTransform transform = new AffineTransform();
			double scaleX = resolutionX / QueueHelper.ToggleAssistant(67537);
			double scaleY = resolutionY / QueueHelper.ToggleAssistant(67545);
			// The box's origin edges are moved to zero before scaling and rotation, so the
			// transformed rectangle is measured from the box rather than from page space.
			transform.Translate(-box.SearchFile, -box.BuildFile);
			transform.Multiply(AffineTransform.SearchLine(scaleX, -scaleY), QueueHelper.SearchFile(67553) != 0);
			transform.Multiply(AffineTransform.EnableWindow(rotation), QueueHelper.SearchFile(67557) != 0);

			double[] rectangle = transform.TransformBox(box.SearchFile, box.RebuildToolbar, box.ToggleAssistant, box.BuildFile);
			int[] coordinates = new int[QueueHelper.SearchFile(67561)];
			// ReferenceInfo.BuildFile turns the four transformed doubles into four integers,
			// written straight into the result array through out arguments.
			ReferenceInfo.BuildFile(rectangle[QueueHelper.SearchFile(67565)], rectangle[QueueHelper.SearchFile(67569)], rectangle[QueueHelper.SearchFile(67573)], rectangle[QueueHelper.SearchFile(67577)], out coordinates[QueueHelper.SearchFile(67581)], out coordinates[QueueHelper.SearchFile(67585)], out coordinates[QueueHelper.SearchFile(67589)], out coordinates[QueueHelper.SearchFile(67593)]);
			return coordinates;
		}

		/// <summary>
		/// Each axis scale is ClearDisk times the resolution divided by a fixed divisor, so
		/// doubling resolutionX doubles scaleX and roughly doubles the pixel width of the returned
		/// bounds. The transform is kept in this.transform and replaced on every call.
		/// </summary>
		internal ReferenceInfo OpenNetwork(double resolutionX, double resolutionY, DomainDesigner box)
		{
			double scale = this.page.ClearDisk;
			DomainDesigner pageBox = box;
			// A null box falls back to the page's EnableSelection. This fallback lets ResolvePane
			// pass a possibly null SplitBookmark result straight in.
			if (pageBox == null)
			{
				pageBox = this.page.EnableSelection;
			}

			this.transform = new AffineTransform();
			double scaleX = (scale * resolutionX) / QueueHelper.ToggleAssistant(67597);
			double scaleY = (scale * resolutionY) / QueueHelper.ToggleAssistant(67605);
			this.transform.Translate(-pageBox.SearchFile, -pageBox.BuildFile);
			this.transform.Multiply(AffineTransform.SearchLine(scaleX, -scaleY), QueueHelper.SearchFile(67613) != 0);
			this.transform.Multiply(AffineTransform.EnableWindow(this.page.OpenStream), QueueHelper.SearchFile(67617) != 0);

			double[] rectangle = this.transform.TransformBox(pageBox.SearchFile, pageBox.RebuildToolbar, pageBox.ToggleAssistant, pageBox.BuildFile);
			ReferenceInfo bounds = new ReferenceInfo(rectangle[QueueHelper.SearchFile(67621)], rectangle[QueueHelper.SearchFile(67625)], rectangle[QueueHelper.SearchFile(67629)], rectangle[QueueHelper.SearchFile(67633)]);
			return bounds;
		}

		/// <summary>
		/// Renders without an output stream. Unlike the three-argument overload, it rejects null
		/// options instead of substituting defaults.
		/// </summary>
		public AssistantEditor ListActivity(AssistantResolver options)
		{
			if (options == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(349104));
			}

			return this.ListActivity(null, (AddinStream)QueueHelper.SearchFile(67637), options);
		}

		public AssistantEditor ListActivity(double resolution, Stream output, AddinStream format)
		{
			AssistantResolver options = new AssistantResolver();
			// The same resolution is used for both axes on fresh default options.
			options.EnableWindow = options.SearchLine = resolution;
			return this.ListActivity(output, format, options);
		}

		/// <summary>
		/// Main render path: resolve the resolution, compute the bounds, prepare or check the
		/// target, run the pipeline inline or on a worker, optionally write the target to output,
		/// and return the pixel width and height.
		/// </summary>
		public AssistantEditor ListActivity(Stream output, AddinStream format, AssistantResolver options)
		{
			if (options == null)
			{
				options = new AssistantResolver();
			}

			// When the page's DeleteIcon has a TestCondition, its BuildFile value is copied into
			// options.NavigateAssembly before rendering.
			if ((this.page.DeleteIcon == null ? QueueHelper.SearchFile(67641) : (this.page.DeleteIcon.TestCondition != null ? 1 : 0)) != 0)
				options.NavigateAssembly = this.page.DeleteIcon.TestCondition.BuildFile;

			// The caller's resolutions are saved because the JoinEmulator branch overwrites them
			// on options; they are written back just before a successful return.
			double resolutionX = options.EnableWindow;
			double resolutionY = options.SearchLine;
			double scale = this.page.ClearDisk;
			// SplitBookmark picks the box named by options.AttachProcess; a null result falls back
			// to the page's EnableSelection.
			DomainDesigner box = this.page.SplitBookmark(options.AttachProcess);
			if (box == null)
			{
				box = this.page.EnableSelection;
			}

			// A requested pixel size is converted back into a resolution: each derived value is
			// the dimension times a factor divided by the box extent, so doubling the requested
			// width doubles EnableWindow. The first branch sets each axis from its own dimension.
			// The next two derive one axis and copy it to the other, which keeps the aspect ratio.
			// If none applies, an ArgumentException is thrown.
			if (options.JoinEmulator != null)
			{
				int width = (int)(options.JoinEmulator.SearchFile + QueueHelper.ToggleAssistant(67645));
				int height = (int)(options.JoinEmulator.RebuildToolbar + QueueHelper.ToggleAssistant(67653));
				if ((width <= QueueHelper.SearchFile(67661) ? QueueHelper.SearchFile(67669) : (height > QueueHelper.SearchFile(67665) ? 1 : 0)) != 0)
				{
					options.EnableWindow = width * QueueHelper.ToggleAssistant(67673) / box.DeployEditor;
					options.SearchLine = height * QueueHelper.ToggleAssistant(67681) / box.LoadOutline;
				}
				else if (width > QueueHelper.SearchFile(67689))
				{
					options.EnableWindow = width * QueueHelper.ToggleAssistant(67693) / box.DeployEditor;
					options.SearchLine = options.EnableWindow;
				}
				else if (height > QueueHelper.SearchFile(67701))
				{
					options.SearchLine = height * QueueHelper.ToggleAssistant(67705) / box.LoadOutline;
					options.EnableWindow = options.SearchLine;
				}
				else
				{
					throw new ArgumentException(LineManager.ExtractControl(349121));
				}
			}
			// The bounds are recomputed here with any derived resolution and the chosen box, so
			// everything below uses the final pixel size.
			ReferenceInfo bounds = this.OpenNetwork(options.EnableWindow, options.SearchLine, box);
			ActivatorFactory target = options.DisconnectBitmap;
			if (target != null)
			{
				// The surface that is actually drawn on is the supplied target's SaveConnection.
				// For one ConnectAction value it is replaced by a fresh XmlFileOptions (when the
				// surface is a ClientOptions) or ReferenceQueue, placed at the bounds.
				target = target.SaveConnection;
				if ((int)target.ConnectAction == QueueHelper.SearchFile(67713))
				{
					if (target is ClientOptions)
					{
						target = new XmlFileOptions(bounds.keywordsID, bounds.windowAvailable, bounds.firstCategory - bounds.keywordsID, bounds.lastHandler - bounds.windowAvailable);
					}
					else
					{
						target = new ReferenceQueue(bounds.keywordsID, bounds.windowAvailable, bounds.firstCategory - bounds.keywordsID, bounds.lastHandler - bounds.windowAvailable);
					}
				}

				// DisableAddin is asked whether the target fits the bounds' width and height. The
				// rejecting answer throws, with a message that combines the target's urlLength and
				// firstPropStore and the bounds' ToggleDialog and ToggleAssistant.
				if ((target.DisableAddin(bounds.firstCategory - bounds.keywordsID, bounds.lastHandler - bounds.windowAvailable) ? 1 : 0) == QueueHelper.SearchFile(67717))
				{
					throw new ArgumentException(LineManager.ExtractControl(349174) +
						Environment.NewLine +
						String.Format(LineManager.ExtractControl(349261), target.urlLength, target.firstPropStore) +
						Environment.NewLine +
						String.Format(LineManager.ExtractControl(349328), bounds.ToggleDialog, bounds.ToggleAssistant));
				}
			}
			else
			{
				// With no target supplied, a ConditionLoader is created at the bounds and stored
				// back in options. This lets the caller read the result and gives the later
				// options.DisconnectBitmap.SaveConnection call a non-null object.
				target = new ConditionLoader(bounds.keywordsID, bounds.windowAvailable, bounds.firstCategory - bounds.keywordsID, bounds.lastHandler - bounds.windowAvailable);
				options.DisconnectBitmap = target;
			}
			// The target gets its own copy of the bounds together with the bounds' width and
			// height, so it is not sharing the local ReferenceInfo.
			target.managerCache = new ReferenceInfo(bounds);
			target.urlLength = bounds.firstCategory - bounds.keywordsID;
			target.firstPropStore = bounds.lastHandler - bounds.windowAvailable;
			// Depending on whether options.DisconnectBitmap is the very object being drawn on, the
			// options' own surface is given the same bounds and size as well.
			if ((options.DisconnectBitmap == null ? QueueHelper.SearchFile(67749) : ((object.ReferenceEquals(options.DisconnectBitmap, target) ? 1 : 0) == QueueHelper.SearchFile(67745) ? 1 : 0)) != 0)
			{
				options.DisconnectBitmap.managerCache = new ReferenceInfo(bounds);
				options.DisconnectBitmap.urlLength = bounds.firstCategory - bounds.keywordsID;
				options.DisconnectBitmap.firstPropStore = bounds.lastHandler - bounds.windowAvailable;
			}

			ManualResetEventSlim[] events = null;
			// One AllocateTemplate value is remapped before it reaches SelectResource. The switch
			// below still reads the unmapped options.AllocateTemplate.
			int mode = options.AllocateTemplate;
			if (mode == QueueHelper.SearchFile(67753))
			{
				mode = QueueHelper.SearchFile(67757);
			}

			target.SelectResource(mode);

			// The page's position in its DeleteIcon's ExitTemplate list is used as the page index;
			// a page without a DeleteIcon gets a fixed index.
			int pageIndex = this.page.DeleteIcon != null ? this.page.DeleteIcon.ExitTemplate.IndexOf(this.page) : QueueHelper.SearchFile(67761);
			OutlineStack stack;
			// Mode 0 builds a plain OutlineStack bound to context. Every other mode builds an
			// AddinList with its own array of completion events, whose size depends on the mode.
			switch (options.AllocateTemplate)
			{
				case 0: stack = new OutlineStack(QueueHelper.SearchFile(67765), QueueHelper.SearchFile(67769), options.ExitDevice); stack.CheckBookmark = this.context; break;
				case 1: events = new ManualResetEventSlim[QueueHelper.SearchFile(67773)];
					stack = new AddinList(pageIndex, QueueHelper.SearchFile(67777), this.context, events); break;
				case 4: events = new ManualResetEventSlim[QueueHelper.SearchFile(67781)];
					stack = new AddinList(pageIndex, QueueHelper.SearchFile(67785), this.context, events); break;
				default: events = new ManualResetEventSlim[QueueHelper.SearchFile(67789)];
					stack = new AddinList(pageIndex, QueueHelper.SearchFile(67793), this.context, events); break;
			}
			stack.ListActivity(target, bounds, null, box, options, this.page.OpenStream, scale);
			List<ImageList> messages = new List<ImageList>();
			// processor is replaced before drawing starts so that CheckBookmark can reach the
			// editor of the render in progress.
			this.processor = new ClientEditor(this.page, pageIndex, messages);
			Dictionary<string, string> tags = this.context != null ? this.context.ResolvePane : new Dictionary<string, string>();
			if (this.context == null)
			{
				tags = new Dictionary<string, string>();
				tags[LineManager.ExtractControl(349393)] = LineManager.ExtractControl(26511);
			}
			// Below the threshold mode, the ClientEditor drives the stack inline on this thread,
			// using the same scale-times-resolution factors that OpenNetwork applies.
			if (options.AllocateTemplate < QueueHelper.SearchFile(67797))
			{
				OutlineProvider provider = new OutlineProvider(stack, options);
				this.processor.JoinStub(stack, provider, scale * options.EnableWindow / QueueHelper.ToggleAssistant(67801), scale * options.SearchLine / QueueHelper.ToggleAssistant(67809), options, tags);
				stack.AttachView();
				if (this.context != null)
				{
					this.context.SortEmulator();
				}
				else
				{
					options.DisconnectBitmap.SaveConnection.SearchLine();
				}
			}
			else
			{
				// Threaded path: one event is created here and handed to the FileHelper, and the
				// AddinList received the same array when it was built. After ToggleBitmap starts
				// the worker, this thread blocks until every event in the array is signalled.
				PathResolver resolver = new PathResolver(stack, options);
				events[QueueHelper.SearchFile(67817)] = new ManualResetEventSlim(QueueHelper.SearchFile(67821) != 0);
				FileHelper worker = new FileHelper(this.processor, resolver, scale, options, tags, events[QueueHelper.SearchFile(67825)]);
				worker.ToggleBitmap();
				System.Threading.WaitHandle[] handles = new System.Threading.WaitHandle[events.Length];
				for (int i = 0; i < handles.Length; i++)
				{
					handles[i] = events[i].WaitHandle;
				}

				foreach (System.Threading.ManualResetEventSlim handle in events)
				{
					// The wait has no timeout, so this method returns only after each event has
					// been set.
					handle.WaitHandle.WaitOne();
				}

				for (int i = 0; i < events.Length; i++)
				{
					// The events are disposed only after every wait has returned, so no signaller
					// is still using them.
					events[i].Dispose();
				}
				stack.AttachView();
				AddinList addinList = (AddinList)stack;
				if (this.context != null)
				{
					addinList.DisableOutline();
				}
				else
				{
					options.DisconnectBitmap.SaveConnection.SearchLine();
				}

				// A failure reported by the worker throws ServerDictionary with its
				// ToggleAssistant text, either because of the failure's kind or because of the
				// options' OpenStream setting.
				ImageList failure = worker.DeployEditor;
				if (failure != null)
				{
					if ((int)failure.ToggleDialog == QueueHelper.SearchFile(67853))
					{
						throw new ServerDictionary(failure.ToggleAssistant);
					}
					else if (((int)options.OpenStream == 0 ? QueueHelper.SearchFile(67861) : ((int)options.OpenStream == QueueHelper.SearchFile(67857) ? 1 : 0)) != 0)
					{
						throw new ServerDictionary(failure.ToggleAssistant);
					}
				}

				// The AddinList's own results are then checked, and the first one of the failing
				// kind is thrown.
				List<ImageList> results = addinList.SortEmulator();
				for (int i = 0; i < results.Count; i++)
				{
					if ((int)results[i].ToggleDialog == QueueHelper.SearchFile(67869))
					{
						throw new ServerDictionary(results[i].ToggleAssistant);
					}
				}
			}

			// The target is written out only when a stream was given, using the supplied format
			// and options.
			if (output != null)
			{
				target.DisconnectBitmap(output, options, format);
			}

			// lastMessages is cleared on every call so that messages from an earlier render never
			// appear to belong to this one.
			this.lastMessages = null;
			if (messages.Count > QueueHelper.SearchFile(67877))
			{
				this.lastMessages = messages.ToArray();
			}

			// The caller's resolutions are restored only on this successful path; an exception
			// above leaves options holding any derived values.
			options.EnableWindow = resolutionX;
			options.SearchLine = resolutionY;
			return new AssistantEditor(bounds.firstCategory - bounds.keywordsID, bounds.lastHandler - bounds.windowAvailable);
		}
		
		public StubProvider AttachView()
		{
			return this.AttachView(null);
		}

		/// <summary>
		/// Records the page into a StoreType rather than drawing pixels, and wraps the result as a
		/// StubProvider that ResolvePane can replay later.
		/// </summary>
		public StubProvider AttachView(AssistantResolver options)
		{
			if (options == null)
			{
				options = new AssistantResolver();
			}

			List<ImageList> messages = new List<ImageList>();
			int pageIndex = this.page.DeleteIcon != null ? this.page.DeleteIcon.ExitTemplate.IndexOf(this.page) : QueueHelper.SearchFile(67881);
			// processor is assigned before the cancel check. Because cancelled is never cleared,
			// after CheckBookmark every later AttachView or ExitProject on this instance returns
			// null.
			this.processor = new ClientEditor(this.page, pageIndex, messages);
			if (this.cancelled)
			{
				return null;
			}

			Dictionary<string, string> tags = this.context != null ? this.context.ResolvePane : new Dictionary<string, string>();
			if (this.context == null)
			{
				tags = new Dictionary<string, string>();
				tags[LineManager.ExtractControl(349393)] = LineManager.ExtractControl(26511);
			}
			DeploymentDesigner designer = null;
			// An existing StubProvider in options.NavigateTextFile seeds the new recording with
			// its designer.
			StubProvider source = options.NavigateTextFile as StubProvider;
			if (source != null)
			{
				designer = source.SearchFile;
			}
			StoreType store = new StoreType(designer);
			// Recording uses fixed resolutions rather than the ones in options, so a recording
			// does not depend on the requested output size.
			this.processor.JoinStub(null, store, QueueHelper.ToggleAssistant(67885), QueueHelper.ToggleAssistant(67893), options, tags);

			StubProvider result = new StubProvider(store.GenerateView);
			// The recording carries the page rotation so that a replay can apply it.
			result.RebuildToolbar = this.page.OpenStream;

			this.lastMessages = null;
			if (messages.Count > QueueHelper.SearchFile(67901))
			{
				this.lastMessages = messages.ToArray();
			}

			return result;
		}

		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never)]
		public StubProvider ExitProject(AssistantConverter converter, AssistantResolver options, int bleed)
		{		
			if (options == null)
			{
				options = new AssistantResolver();
			}

			List<ImageList> messages = new List<ImageList>();
			int pageIndex = this.page.DeleteIcon != null ? this.page.DeleteIcon.ExitTemplate.IndexOf(this.page) : QueueHelper.SearchFile(67905);
			this.processor = new ClientEditor(this.page, pageIndex, messages);
			if (this.cancelled)
			{
				return null;
			}

			Dictionary<string, string> tags = this.context != null ? this.context.ResolvePane : new Dictionary<string, string>();
			if (this.context == null)
			{
				tags = new Dictionary<string, string>();
				tags[LineManager.ExtractControl(349393)] = LineManager.ExtractControl(26511);
			}
			DeploymentDesigner designer = null;
			StubProvider source = options.NavigateTextFile as StubProvider;
			if (source != null)
			{
				designer = source.SearchFile;
			}
			// When the converter holds a PdfArray at this key, the array is rewritten so that the
			// box starts at the fixed origin and stores its extents.
			PdfArray cropBox = converter.CopyMenu[AspectSettings.versionInitialized] as PdfArray;
			if (cropBox != null)
			{
				double[] values = new double[QueueHelper.SearchFile(67909)];
				for (int i = QueueHelper.SearchFile(67913), j = QueueHelper.SearchFile(67917); (i >= values.Length ? QueueHelper.SearchFile(67929) : (j < cropBox.JoinTextFile ? 1 : 0)) != 0; i += QueueHelper.SearchFile(67921), j += QueueHelper.SearchFile(67925))
				{
					values[i] = cropBox.OrderTreeNode(i);
				}
				// Min and max make the result independent of corner order. For example, x values
				// 400 and 100 give left 100 and right 400, and after the subtraction below right
				// holds the width 300.
				double left = Math.Min(values[QueueHelper.SearchFile(67933)], values[QueueHelper.SearchFile(67937)]);
				double right = Math.Max(values[QueueHelper.SearchFile(67941)], values[QueueHelper.SearchFile(67945)]);
				double bottom = Math.Min(values[QueueHelper.SearchFile(67949)], values[QueueHelper.SearchFile(67953)]);
				double top = Math.Max(values[QueueHelper.SearchFile(67957)], values[QueueHelper.SearchFile(67961)]);
				right -= left; left = QueueHelper.ToggleAssistant(67965);
				top -= bottom; bottom = QueueHelper.ToggleAssistant(67973);

				double[] normalized = new double[QueueHelper.SearchFile(67981)];
				normalized[QueueHelper.SearchFile(67985)] = left;
				normalized[QueueHelper.SearchFile(67989)] = bottom;
				normalized[QueueHelper.SearchFile(67993)] = right;
				normalized[QueueHelper.SearchFile(67997)] = top;
				converter.CopyMenu[AspectSettings.versionInitialized] = new PdfArray(normalized);
			}

			StoreType store = new StoreType(designer);
			this.processor.PublishReference(converter, (PartitionManager)store, QueueHelper.ToggleAssistant(68001), QueueHelper.ToggleAssistant(68009), options, tags, bleed);
			// The original entry is put back after recording; an exception thrown by
			// PublishReference would leave the normalised array in place.
			converter.CopyMenu[AspectSettings.versionInitialized] = cropBox;
			StubProvider result = new StubProvider(store.GenerateView);
			result.RebuildToolbar = this.page.OpenStream;

			this.lastMessages = null;
			if (messages.Count > QueueHelper.SearchFile(68017))
			{
				this.lastMessages = messages.ToArray();
			}

			return result;
		}

		/// <summary>
		/// 撤消渲染。
		/// </summary>
		public void CheckBookmark()
		{
			// The flag is set before the editor is stopped, and it is volatile so that render
			// threads see it.
			this.cancelled = true;
			if (this.processor != null)
			{
				this.processor.DisableOutline();
			}
		}

		/// <summary>
		/// Replays a StubProvider recording onto a target. The resolution handling matches
		/// ListActivity, but no processor or messages are created and a new AddinLayout default is
		/// not stored back in options.
		/// </summary>
		public AssistantEditor ResolvePane(StubProvider source, Stream output, AddinStream format, AssistantResolver options)
		{
			if (options == null)
			{
				options = new AssistantResolver();
			}

			double resolutionX = options.EnableWindow;
			double resolutionY = options.SearchLine;
			DomainDesigner box = this.page.SplitBookmark(options.AttachProcess);
			if (box == null)
			{
				box = this.page.EnableSelection;
			}

			if (options.JoinEmulator != null)
			{
				int width = (int)(options.JoinEmulator.SearchFile + QueueHelper.ToggleAssistant(68025));
				int height = (int)(options.JoinEmulator.RebuildToolbar + QueueHelper.ToggleAssistant(68033));
				if ((width <= QueueHelper.SearchFile(68041) ? QueueHelper.SearchFile(68049) : (height > QueueHelper.SearchFile(68045) ? 1 : 0)) != 0)
				{
					options.EnableWindow = width * QueueHelper.ToggleAssistant(68053) / box.DeployEditor;
					options.SearchLine = height * QueueHelper.ToggleAssistant(68061) / box.LoadOutline;
				}
				else if (width > QueueHelper.SearchFile(68069))
				{
					options.EnableWindow = width * QueueHelper.ToggleAssistant(68073) / box.DeployEditor;
					options.SearchLine = options.EnableWindow;
				}
				else if (height > QueueHelper.SearchFile(68081))
				{
					options.SearchLine = height * QueueHelper.ToggleAssistant(68085) / box.LoadOutline;
					options.EnableWindow = options.SearchLine;
				}
				else
				{
					throw new ArgumentException(LineManager.ExtractControl(349121));
				}
			}
			// The SplitBookmark result is passed directly; if it is null, OpenNetwork falls back
			// to EnableSelection, matching the box used for drawing.
			ReferenceInfo bounds = this.OpenNetwork(options.EnableWindow, options.SearchLine, this.page.SplitBookmark(options.AttachProcess));
			ActivatorFactory target = options.DisconnectBitmap;
			if (target != null)
			{
				target = target.SaveConnection;
				if ((int)target.ConnectAction == QueueHelper.SearchFile(68093))
				{
					target = new ReferenceQueue(bounds.keywordsID, bounds.windowAvailable, bounds.firstCategory - bounds.keywordsID, bounds.lastHandler - bounds.windowAvailable);
				}
			}
			else
			{
				target = new AddinLayout(bounds.keywordsID, bounds.windowAvailable, bounds.firstCategory - bounds.keywordsID, bounds.lastHandler - bounds.windowAvailable);
			}

			// The size check runs even for a target created just above.
			if ((target.DisableAddin(bounds.firstCategory - bounds.keywordsID, bounds.lastHandler - bounds.windowAvailable) ? 1 : 0) == QueueHelper.SearchFile(68097))
			{
				throw new ArgumentException(LineManager.ExtractControl(349174) +
					Environment.NewLine +
					String.Format(LineManager.ExtractControl(349261), target.urlLength, target.firstPropStore) +
					Environment.NewLine +
					String.Format(LineManager.ExtractControl(349328), bounds.ToggleDialog, bounds.ToggleAssistant));
			}

			target.managerCache = new ReferenceInfo(bounds);
			target.urlLength = bounds.firstCategory - bounds.keywordsID;
			target.firstPropStore = bounds.lastHandler - bounds.windowAvailable;

			OutlineStack stack = new OutlineStack(QueueHelper.SearchFile(68125), QueueHelper.SearchFile(68129));
			stack.CheckBookmark = this.context;
			// The recording is replayed at the page rotation and ClearDisk scale, with context
			// attached to the stack.
			stack.OpenOutline(target, bounds, null, box, options, source, this.page.OpenStream, this.page.ClearDisk);
			stack.AttachView();

			if (this.context != null)
			{
				this.context.SortEmulator();
			}
			else
			{
				target.SaveConnection.SearchLine();
			}

			if (output != null)
			{
				target.DisconnectBitmap(output, options, format);
			}

			options.EnableWindow = resolutionX;
			options.SearchLine = resolutionY;
			return new AssistantEditor(bounds.firstCategory - bounds.keywordsID, bounds.lastHandler - bounds.windowAvailable);
		}

		/// <summary>
		/// Writes the target through AssemblyEventArgs. When the options' LineSet or ClientOptions
		/// surface qualifies, ExitIcon.BuildFile first copies the target into it, and that surface
		/// is written in another colour mode.
		/// </summary>
		private void OpenOutline(ActivatorFactory target, AssistantResolver options, Stream output)
		{
			int colorMode = QueueHelper.SearchFile(68133);
			if ((options.DisconnectBitmap == null ? QueueHelper.SearchFile(68141) : ((int)options.DisconnectBitmap.ConnectAction == QueueHelper.SearchFile(68137) ? 1 : 0)) != 0)
			{
				colorMode = QueueHelper.SearchFile(68145);
				LineSet lineSet = options.DisconnectBitmap as LineSet;
				if (lineSet != null)
				{
					lineSet.ExitIcon.BuildFile(target as DeviceSerializer, lineSet);
					target = lineSet;
				}
				else
				{
					ClientOptions clientOptions = options.DisconnectBitmap as ClientOptions;
					if (clientOptions != null)
					{
						clientOptions.ExitIcon.BuildFile(target as XmlFileOptions, clientOptions);
						target = clientOptions;
					}
				}
			}
			AssemblyEventArgs writer = new AssemblyEventArgs(target.urlLength, target.firstPropStore, (BookmarkResolver)target, target.RegisterConfig);
			writer.FormatTextFile = colorMode;
			writer.ListActivity(output);
		}

		/// <summary>
		/// Writes the target through GroupSettings. For a qualifying ClientOptions or LineSet
		/// surface, the target is copied into that surface (reallocated when DisableAddin rejects
		/// its size) and passed through Group4Encoder, and bleed is replaced by a fixed value.
		/// </summary>
		private void JoinStub(ActivatorFactory target, AssistantResolver options, Stream output, int bleed)
		{
			short orientation = (short)QueueHelper.SearchFile(68149);
			int colorMode = QueueHelper.SearchFile(68153);
			StreamBuffer pixelSource = null;
			if ((int)target.ConnectAction == QueueHelper.SearchFile(68157))
			{
				orientation = (short)QueueHelper.SearchFile(68161);
			}

			if ((options.DisconnectBitmap == null ? QueueHelper.SearchFile(68169) : ((int)options.DisconnectBitmap.ConnectAction == QueueHelper.SearchFile(68165) ? 1 : 0)) != 0)
			{
				colorMode = QueueHelper.SearchFile(68173);
				Stream pixels;
				if (options.DisconnectBitmap is ClientOptions)
				{
					ClientOptions clientOptions = options.DisconnectBitmap as ClientOptions;
					if ((clientOptions.DisableAddin(target.urlLength, target.firstPropStore) ? 1 : 0) == QueueHelper.SearchFile(68177))
					{
						clientOptions = new ClientOptions(target.urlLength, target.firstPropStore);
						options.DisconnectBitmap = clientOptions;
					}
					clientOptions.ExitIcon.BuildFile(target as XmlFileOptions, clientOptions);
					pixels = clientOptions.AttachProcess();
					(pixels as OutlineType).ExitDevice = (target.urlLength + QueueHelper.SearchFile(68181)) / QueueHelper.SearchFile(68185);

					target = clientOptions;
				}
				else
				{
					LineSet lineSet = options.DisconnectBitmap as LineSet;
					if ((lineSet.DisableAddin(target.urlLength, target.firstPropStore) ? 1 : 0) == QueueHelper.SearchFile(68189))
					{
						lineSet = new LineSet(target.urlLength, target.firstPropStore);
						options.DisconnectBitmap = lineSet;
					}
					lineSet.urlLength = target.urlLength;
					lineSet.firstPropStore = target.firstPropStore;
					// The LineSet's cached bounds are reset to a fixed origin with the target's
					// size, so the copy lands in its own coordinate space.
					lineSet.managerCache = new ReferenceInfo(QueueHelper.SearchFile(68193), QueueHelper.SearchFile(68197), target.urlLength, target.firstPropStore);

					lineSet.ExitIcon.BuildFile(target as DeviceSerializer, lineSet);
					pixels = lineSet.AttachProcess();
					target = lineSet;
				}

				Group4Encoder pixelStream = new Group4Encoder(target.urlLength, target.firstPropStore, pixels, QueueHelper.SearchFile(68201) != 0);
				pixelSource = pixelStream.NavigateAssembly();

				bleed = QueueHelper.SearchFile(68205);
			}

			GroupSettings writer = null;
			if (pixelSource != null)
				writer = new GroupSettings(target.SaveConfig, target.AttachToolbox, pixelSource);
			else
				writer = new GroupSettings(target.SaveConfig, target.AttachToolbox, (BookmarkResolver)target, target.RegisterConfig);
			// Writer settings come from options, the target and the orientation chosen above,
			// before SelectResource writes to output.
			writer.UncheckTextFile = (int)options.SelectResource;
			writer.AllocateNode = (int)options.GenerateRegistry;
			writer.SearchLine = orientation;		
            writer.EnableWindow = target.QuoteRegistry;
			writer.FormatTextFile = colorMode;
			writer.SelectResource(output, QueueHelper.SearchFile(68209), bleed, QueueHelper.SearchFile(68213));
		}

		public System.Drawing.Bitmap ListActivity(double resolution)
		{
			return this.ListActivity(resolution, resolution);
		}

		[System.Security.SecuritySafeCritical()]
		public System.Drawing.Bitmap ListActivity(double resolutionX, double resolutionY)
		{
			ComponentInvoker<int> target = this.DeployEditor<ComponentInvoker<int>>(resolutionX, resolutionY);
			AssistantResolver options = new AssistantResolver(resolutionX, resolutionY, target);
			AssistantEditor size = this.ListActivity(options);

			Bitmap result = new Bitmap(target.urlLength, target.firstPropStore, (System.Drawing.Imaging.PixelFormat)QueueHelper.SearchFile(68217));

			System.Drawing.Imaging.BitmapData data = result.LockBits(new System.Drawing.Rectangle(QueueHelper.SearchFile(68221), QueueHelper.SearchFile(68225), target.urlLength, target.firstPropStore), (System.Drawing.Imaging.ImageLockMode)QueueHelper.SearchFile(68229), (System.Drawing.Imaging.PixelFormat)QueueHelper.SearchFile(68233));
			Marshal.Copy(target.JoinTextFile, QueueHelper.SearchFile(68237), data.Scan0, target.JoinTextFile.Length);
			result.UnlockBits(data);
			return result;
		}

		/// <summary>
		/// Set once by the constructor and read by every render path.
		/// </summary>
		private FileLayout page;
		/// <summary>
		/// Replaced by each OpenNetwork call.
		/// </summary>
		private AffineTransform transform;
		/// <summary>
		/// Editor of the most recent ListActivity, AttachView or ExitProject; CheckBookmark stops
		/// it.
		/// </summary>
		private ClientEditor processor;
		/// <summary>
		/// Set only by CheckBookmark; AttachView and ExitProject read it.
		/// </summary>
		private volatile bool cancelled;
		private LineResolver context;
		private ImageList[] lastMessages;
	}
}
