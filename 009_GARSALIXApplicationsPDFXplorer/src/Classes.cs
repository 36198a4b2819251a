/*
 * Defines event-argument style data holders and two drawing helpers for a Windows Forms viewer.
 * Dialog, DatabaseAttribute, EditorSerializer, IconService, OutlineSite and DeviceEventArgs carry
 * values captured by their constructors. Three of them also seed boolean flags from integers
 * returned by QueueHelper.SearchFile, where any nonzero result means true. StoreConverter owns an
 * int buffer that a Bitmap draws straight into, so the buffer, its GCHandle and the bitmap are
 * released together through Dispose. TextFileEventArgs keeps a pen and a brush, paints plain or
 * path-built rectangles with them, and turns pen dash styles into width-scaled length arrays.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Carries a point, two PartitionCollection values and two IconCollection values, all fixed at
	/// construction and read-only, plus two flags that callers may overwrite after the constructor
	/// seeds them.
	/// </summary>
	public class Dialog : DatabaseTree
	{
		private Point windowAvailable;

		private PartitionCollection firstCategory;

		private PartitionCollection lastHandler;

		private bool urlLength;

		private bool firstPropStore;

		private IconCollection linePosition;

		private IconCollection managerCache;

		public Point CheckBookmark
		{
			get
			{
				return windowAvailable;
			}
		}

		public PartitionCollection ResolvePane
		{
			get
			{
				return firstCategory;
			}
		}

		public PartitionCollection OpenOutline
		{
			get
			{
				return lastHandler;
			}
		}

		public bool SortEmulator
		{
			get
			{
				return urlLength;
			}
			set
			{
				urlLength = value;
			}
		}

		public bool PublishReference
		{
			get
			{
				return firstPropStore;
			}
			set
			{
				firstPropStore = value;
			}
		}

		public IconCollection BatchBuildToolbar
		{
			get
			{
				return linePosition;
			}
		}

		public IconCollection BuildDevice
		{
			get
			{
				return managerCache;
			}
		}

		internal Dialog(BookmarkToken keywordsID, Point windowAvailable, PartitionCollection firstCategory, PartitionCollection lastHandler, IconCollection previousLock, IconCollection uriSet) : base(keywordsID)
		{
			this.windowAvailable = windowAvailable;
			this.firstCategory = firstCategory;
			this.lastHandler = lastHandler;
			linePosition = previousLock;
			managerCache = uriSet;
			// Both flags start from looked-up integers, with any nonzero value giving true;
			// SortEmulator and PublishReference let callers change them later.
			urlLength = QueueHelper.SearchFile(50005) != 0;
			firstPropStore = QueueHelper.SearchFile(50009) != 0;
		}
	}
	/// <summary>
	/// Follows the same pattern as Dialog without the point and partitions: two read-only
	/// IconCollection values and two writable flags seeded in the constructor.
	/// </summary>
	public class DatabaseAttribute : DatabaseTree
	{
		private bool activeWrapper;

		private bool nextUrl;

		private IconCollection activePropStore;

		private IconCollection rootVariable;

		public bool IncreaseForm
		{
			get
			{
				return activeWrapper;
			}
			set
			{
				activeWrapper = value;
			}
		}

		public bool SaveComponent
		{
			get
			{
				return nextUrl;
			}
			set
			{
				nextUrl = value;
			}
		}

		public IconCollection NavigateAssembly
		{
			get
			{
				return activePropStore;
			}
		}

		public IconCollection UncheckTextFile
		{
			get
			{
				return rootVariable;
			}
		}

		internal DatabaseAttribute(BookmarkToken keywordsID, IconCollection windowAvailable, IconCollection firstCategory) : base(keywordsID)
		{
			activePropStore = windowAvailable;
			rootVariable = firstCategory;
			// Nonzero lookup results become true; IncreaseForm and SaveComponent expose these
			// flags for later changes.
			activeWrapper = QueueHelper.SearchFile(50013) != 0;
			nextUrl = QueueHelper.SearchFile(50017) != 0;
		}
	}
	/// <summary>
	/// Adds one writable flag to the ComponentStack carried by IconService; the flag starts as the
	/// looked-up integer tested against zero.
	/// </summary>
	public class EditorSerializer : IconService
	{
		private bool keywordsID;

		public bool SearchFile
		{
			get
			{
				return keywordsID;
			}
			set
			{
				keywordsID = value;
			}
		}

		public EditorSerializer(ComponentStack keywordsID) : base(keywordsID)
		{
			this.keywordsID = QueueHelper.SearchFile(50021) != 0;
		}
	}
	/// <summary>
	/// Serves as the base for EditorSerializer and stores the ComponentStack given at construction;
	/// the protected field lets subclasses reach it directly, while other code only reads it
	/// through RebuildToolbar.
	/// </summary>
	public class IconService : EventArgs
	{
		protected ComponentStack windowAvailable;

		public ComponentStack RebuildToolbar
		{
			get
			{
				return windowAvailable;
			}
		}

		internal IconService(ComponentStack keywordsID)
		{
			windowAvailable = keywordsID;
		}
	}
	/// <summary>
	/// Extends DeviceEventArgs with a point, two PartitionCollection values and a MouseButtons
	/// value; the first two constructor arguments go to the base class, and the rest are stored
	/// here unchanged.
	/// </summary>
	public class OutlineSite : DeviceEventArgs
	{
		private Point keywordsID;

		private PartitionCollection windowAvailable;

		private PartitionCollection firstCategory;

		private MouseButtons lastHandler;

		public Point BuildFile
		{
			get
			{
				return keywordsID;
			}
		}

		public PartitionCollection DeleteDomain
		{
			get
			{
				return windowAvailable;
			}
		}

		public PartitionCollection DeployEditor
		{
			get
			{
				return firstCategory;
			}
		}

		public MouseButtons LoadOutline
		{
			get
			{
				return lastHandler;
			}
		}

		internal OutlineSite(StubContext keywordsID, int windowAvailable, Point firstCategory, PartitionCollection lastHandler, PartitionCollection previousLock, MouseButtons uriSet) : base(keywordsID, windowAvailable)
		{
			this.keywordsID = firstCategory;
			this.windowAvailable = lastHandler;
			this.firstCategory = previousLock;
			this.lastHandler = uriSet;
		}
	}
	/// <summary>
	/// Pairs a StubContext with an int, both set once in the constructor and exposed read-only.
	/// </summary>
	public class DeviceEventArgs : EventArgs
	{
		private StubContext previousLock;

		private int uriSet;

		public StubContext ToggleBitmap
		{
			get
			{
				return previousLock;
			}
		}

		public int IncreaseXmlFile
		{
			get
			{
				return uriSet;
			}
		}

		internal DeviceEventArgs(StubContext keywordsID, int windowAvailable)
		{
			previousLock = keywordsID;
			uriSet = windowAvailable;
		}
	}
	/// <summary>
	/// Wraps an int array as the pixel memory of a Bitmap, so pixels written through
	/// ToggleAssistant appear in BuildFile without copying; the buffer holds width times height
	/// entries.
	/// </summary>
	internal class StoreConverter : IDisposable
	{
		private int[] keywordsID;

		private GCHandle windowAvailable;

		private Bitmap firstCategory;

		private bool lastHandler;

		internal int[] ToggleAssistant
		{
			get
			{
				return keywordsID;
			}
		}

		internal Bitmap BuildFile
		{
			get
			{
				return firstCategory;
			}
		}

		internal StoreConverter(int keywordsID, int windowAvailable, float firstCategory)
		{
			// For example, width 200 and height 100 give a 20000-element buffer.
			this.keywordsID = new int[keywordsID * windowAvailable];
			// The handle keeps the array in place so the next line can take an element address,
			// and it must outlive the bitmap that uses that address.
			this.windowAvailable = GCHandle.Alloc(this.keywordsID, (GCHandleType)QueueHelper.SearchFile(50037));
			// This address is passed to the Bitmap constructor as the start of its pixel data.
			IntPtr num = Marshal.UnsafeAddrOfPinnedArrayElement(this.keywordsID, QueueHelper.SearchFile(50041));
			// The stride is width times a looked-up factor, and the pixel format also comes from a
			// lookup; the Bitmap reads and writes the array memory directly, so the array must
			// stay put until the bitmap is disposed.
			this.firstCategory = new Bitmap(keywordsID, windowAvailable, keywordsID * QueueHelper.SearchFile(50045), (System.Drawing.Imaging.PixelFormat)QueueHelper.SearchFile(50049), num);
			// Sets the same value for horizontal and vertical resolution.
			this.firstCategory.SetResolution(firstCategory, firstCategory);
		}

		/// <summary>
		/// The release block runs while the flag matches a looked-up value. With a true argument it
		/// disposes the bitmap before freeing the handle, because the bitmap still points into the
		/// array. The flag is then rewritten from a lookup, which decides whether a repeat call
		/// enters the block again.
		/// </summary>
		protected virtual void ToggleDialog(bool keywordsID)
		{
			if ((lastHandler ? 1 : 0) == QueueHelper.SearchFile(50025))
			{
				if (keywordsID)
				{
					firstCategory.Dispose();
					firstCategory = null;
					windowAvailable.Free();
					this.keywordsID = null;
				}
				lastHandler = QueueHelper.SearchFile(50029) != 0;
			}
		}

		/// <summary>
		/// Passes a looked-up flag to ToggleDialog and suppresses finalization; the class defines
		/// no finalizer, so the buffer, handle and bitmap are released only through this call.
		/// </summary>
		public void Dispose()
		{
			ToggleDialog(QueueHelper.SearchFile(50033) != 0);
			GC.SuppressFinalize(this);
		}
	}
	public partial class TextFileEventArgs : IDisposable
	{
		/// <summary>
		/// Guard flag that RebuildToolbar reads and rewrites to control disposal of the pen and
		/// brush.
		/// </summary>
		private bool keywordsID;

		/// <summary>
		/// Pen used for outlines; when it is null, BuildFile skips every outline step.
		/// </summary>
		private Pen windowAvailable;

		/// <summary>
		/// Brush used for fills; when it is null, BuildFile skips every fill step, and the
		/// parameterless constructor leaves it null.
		/// </summary>
		private SolidBrush firstCategory;

		[NotifyParentProperty(true)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DefaultValue(typeof(Pen), null)]
		[Browsable(true)]
		public Pen ToggleDialog
		{
			get
			{
				return windowAvailable;
			}
			set
			{
				windowAvailable = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Always)]
		[NotifyParentProperty(true)]
		[Browsable(true)]
		[DefaultValue(typeof(SolidBrush), null)]
		public SolidBrush ToggleAssistant
		{
			get
			{
				return firstCategory;
			}
			set
			{
				firstCategory = value;
			}
		}

		/// <summary>
		/// Creates a dark gray pen whose width and dash style come from lookups and sets no brush,
		/// so BuildFile draws outlines only.
		/// </summary>
		public TextFileEventArgs()
		{
			windowAvailable = new Pen(Color.DarkGray, QueueHelper.ToggleDialog(50585));
			windowAvailable.DashStyle = (System.Drawing.Drawing2D.DashStyle)QueueHelper.SearchFile(50589);
		}

		/// <summary>
		/// Stores the given pen and brush as they are; either may be null, and RebuildToolbar later
		/// disposes whichever are set, including objects the caller still holds.
		/// </summary>
		public TextFileEventArgs(Pen keywordsID, SolidBrush windowAvailable)
		{
			this.windowAvailable = keywordsID;
			firstCategory = windowAvailable;
		}

		/// <summary>
		/// Draws a box at x=windowAvailable, y=firstCategory with width lastHandler and height
		/// previousLock, filling with the brush first and then stroking with the pen so the outline
		/// sits on top. uriSet selects the path-based shape, and urlCollection sets the size of its
		/// round pieces. In the plain branch, arguments 10, 20, 100 and 50 cover the rectangle from
		/// (10,20) to (110,70).
		/// </summary>
		internal void BuildFile(Graphics keywordsID, int windowAvailable, int firstCategory, int lastHandler, int previousLock, bool uriSet, int urlCollection)
		{
			if (uriSet)
			{
				if (this.firstCategory != null)
				{
					// The fill path places arcs of size urlCollection at the four corners and at
					// part-way points on each edge. Looked-up divisors of the width or height set
					// those points, and straight segments join them clockwise from the top-left.
					// All divisions are integer, so odd sizes truncate.
					GraphicsPath graphicsPath = new GraphicsPath();
					graphicsPath.AddArc(windowAvailable - urlCollection / QueueHelper.SearchFile(50053), firstCategory - urlCollection / QueueHelper.SearchFile(50057), urlCollection, urlCollection, QueueHelper.ToggleDialog(50061), QueueHelper.ToggleDialog(50065));
					graphicsPath.AddLine(windowAvailable + urlCollection / QueueHelper.SearchFile(50069), firstCategory, windowAvailable + lastHandler / QueueHelper.SearchFile(50073) - urlCollection / QueueHelper.SearchFile(50077), firstCategory);
					graphicsPath.AddArc(windowAvailable + lastHandler / QueueHelper.SearchFile(50081) - urlCollection / QueueHelper.SearchFile(50085), firstCategory - urlCollection / QueueHelper.SearchFile(50089), urlCollection, urlCollection, QueueHelper.ToggleDialog(50093), QueueHelper.ToggleDialog(50097));
					graphicsPath.AddLine(windowAvailable + lastHandler / QueueHelper.SearchFile(50101) + urlCollection / QueueHelper.SearchFile(50105), firstCategory, windowAvailable + lastHandler - urlCollection / QueueHelper.SearchFile(50109), firstCategory);
					graphicsPath.AddArc(windowAvailable + lastHandler - urlCollection / QueueHelper.SearchFile(50113), firstCategory - urlCollection / QueueHelper.SearchFile(50117), urlCollection, urlCollection, QueueHelper.ToggleDialog(50121), QueueHelper.ToggleDialog(50125));
					graphicsPath.AddLine(windowAvailable + lastHandler, firstCategory + urlCollection / QueueHelper.SearchFile(50129), windowAvailable + lastHandler, firstCategory + previousLock / QueueHelper.SearchFile(50133) - urlCollection / QueueHelper.SearchFile(50137));
					graphicsPath.AddArc(windowAvailable + lastHandler - urlCollection / QueueHelper.SearchFile(50141), firstCategory + previousLock / QueueHelper.SearchFile(50145) - urlCollection / QueueHelper.SearchFile(50149), urlCollection, urlCollection, QueueHelper.ToggleDialog(50153), QueueHelper.ToggleDialog(50157));
					graphicsPath.AddLine(windowAvailable + lastHandler, firstCategory + previousLock / QueueHelper.SearchFile(50161) + urlCollection / QueueHelper.SearchFile(50165), windowAvailable + lastHandler, firstCategory + previousLock - urlCollection / QueueHelper.SearchFile(50169));
					graphicsPath.AddArc(windowAvailable + lastHandler - urlCollection / QueueHelper.SearchFile(50173), firstCategory + previousLock - urlCollection / QueueHelper.SearchFile(50177), urlCollection, urlCollection, QueueHelper.ToggleDialog(50181), QueueHelper.ToggleDialog(50185));
					graphicsPath.AddLine(windowAvailable + lastHandler - urlCollection / QueueHelper.SearchFile(50189), firstCategory + previousLock, windowAvailable + lastHandler / QueueHelper.SearchFile(50193) + urlCollection / QueueHelper.SearchFile(50197), firstCategory + previousLock);
					graphicsPath.AddArc(windowAvailable + lastHandler / QueueHelper.SearchFile(50201) - urlCollection / QueueHelper.SearchFile(50205), firstCategory + previousLock - urlCollection / QueueHelper.SearchFile(50209), urlCollection, urlCollection, QueueHelper.ToggleDialog(50213), QueueHelper.ToggleDialog(50217));
					graphicsPath.AddLine(windowAvailable + lastHandler / QueueHelper.SearchFile(50221) - urlCollection / QueueHelper.SearchFile(50225), firstCategory + previousLock, windowAvailable + urlCollection / QueueHelper.SearchFile(50229), firstCategory + previousLock);
					graphicsPath.AddArc(windowAvailable - urlCollection / QueueHelper.SearchFile(50233), firstCategory + previousLock - urlCollection / QueueHelper.SearchFile(50237), urlCollection, urlCollection, QueueHelper.ToggleDialog(50241), QueueHelper.ToggleDialog(50245));
					graphicsPath.AddLine(windowAvailable, firstCategory + previousLock - urlCollection / QueueHelper.SearchFile(50249), windowAvailable, firstCategory + previousLock / QueueHelper.SearchFile(50253) + urlCollection / QueueHelper.SearchFile(50257));
					graphicsPath.AddArc(windowAvailable - urlCollection / QueueHelper.SearchFile(50261), firstCategory + previousLock / QueueHelper.SearchFile(50265) - urlCollection / QueueHelper.SearchFile(50269), urlCollection, urlCollection, QueueHelper.ToggleDialog(50273), QueueHelper.ToggleDialog(50277));
					graphicsPath.AddLine(windowAvailable, firstCategory + previousLock / QueueHelper.SearchFile(50281) - urlCollection / QueueHelper.SearchFile(50285), windowAvailable, firstCategory + urlCollection / QueueHelper.SearchFile(50289));
					// Filling everything as one path makes the arcs and the segments between them
					// a single region.
					keywordsID.FillPath(this.firstCategory, graphicsPath);
				}
				if (this.windowAvailable != null)
				{
					// The outline path puts full ellipses of size urlCollection at the corners and
					// part-way edge points, each positioned by its own looked-up divisors, with
					// straight segments between them, so the pen strokes whole rings rather than
					// arcs.
					GraphicsPath graphicsPath2 = new GraphicsPath();
					graphicsPath2.AddEllipse(windowAvailable - urlCollection / QueueHelper.SearchFile(50293), firstCategory - urlCollection / QueueHelper.SearchFile(50297), urlCollection, urlCollection);
					graphicsPath2.AddLine(windowAvailable + urlCollection / QueueHelper.SearchFile(50301), firstCategory, windowAvailable + lastHandler / QueueHelper.SearchFile(50305) - urlCollection / QueueHelper.SearchFile(50309), firstCategory);
					graphicsPath2.AddEllipse(windowAvailable + lastHandler / QueueHelper.SearchFile(50313) - urlCollection / QueueHelper.SearchFile(50317), firstCategory - urlCollection / QueueHelper.SearchFile(50321), urlCollection, urlCollection);
					graphicsPath2.AddLine(windowAvailable + lastHandler / QueueHelper.SearchFile(50325) + urlCollection / QueueHelper.SearchFile(50329), firstCategory, windowAvailable + lastHandler - urlCollection / QueueHelper.SearchFile(50333), firstCategory);
					graphicsPath2.AddEllipse(windowAvailable + lastHandler - urlCollection / QueueHelper.SearchFile(50337), firstCategory - urlCollection / QueueHelper.SearchFile(50341), urlCollection, urlCollection);
					graphicsPath2.AddLine(windowAvailable + lastHandler, firstCategory + urlCollection / QueueHelper.SearchFile(50345), windowAvailable + lastHandler, firstCategory + previousLock / QueueHelper.SearchFile(50349) - urlCollection / QueueHelper.SearchFile(50353));
					graphicsPath2.AddEllipse(windowAvailable + lastHandler - urlCollection / QueueHelper.SearchFile(50357), firstCategory + previousLock / QueueHelper.SearchFile(50361) - urlCollection / QueueHelper.SearchFile(50365), urlCollection, urlCollection);
					graphicsPath2.AddLine(windowAvailable + lastHandler, firstCategory + previousLock / QueueHelper.SearchFile(50369) + urlCollection / QueueHelper.SearchFile(50373), windowAvailable + lastHandler, firstCategory + previousLock - urlCollection / QueueHelper.SearchFile(50377));
					graphicsPath2.AddEllipse(windowAvailable + lastHandler - urlCollection / QueueHelper.SearchFile(50381), firstCategory + previousLock - urlCollection / QueueHelper.SearchFile(50385), urlCollection, urlCollection);
					graphicsPath2.AddLine(windowAvailable + lastHandler - urlCollection / QueueHelper.SearchFile(50389), firstCategory + previousLock, windowAvailable + lastHandler / QueueHelper.SearchFile(50393) + urlCollection / QueueHelper.SearchFile(50397), firstCategory + previousLock);
					graphicsPath2.AddEllipse(windowAvailable + lastHandler / QueueHelper.SearchFile(50401) - urlCollection / QueueHelper.SearchFile(50405), firstCategory + previousLock - urlCollection / QueueHelper.SearchFile(50409), urlCollection, urlCollection);
					graphicsPath2.AddLine(windowAvailable + lastHandler / QueueHelper.SearchFile(50413) - urlCollection / QueueHelper.SearchFile(50417), firstCategory + previousLock, windowAvailable + urlCollection / QueueHelper.SearchFile(50421), firstCategory + previousLock);
					graphicsPath2.AddEllipse(windowAvailable - urlCollection / QueueHelper.SearchFile(50425), firstCategory + previousLock - urlCollection / QueueHelper.SearchFile(50429), urlCollection, urlCollection);
					graphicsPath2.AddLine(windowAvailable, firstCategory + previousLock - urlCollection / QueueHelper.SearchFile(50433), windowAvailable, firstCategory + previousLock / QueueHelper.SearchFile(50437) + urlCollection / QueueHelper.SearchFile(50441));
					graphicsPath2.AddEllipse(windowAvailable - urlCollection / QueueHelper.SearchFile(50445), firstCategory + previousLock / QueueHelper.SearchFile(50449) - urlCollection / QueueHelper.SearchFile(50453), urlCollection, urlCollection);
					graphicsPath2.AddLine(windowAvailable, firstCategory + previousLock / QueueHelper.SearchFile(50457) - urlCollection / QueueHelper.SearchFile(50461), windowAvailable, firstCategory + urlCollection / QueueHelper.SearchFile(50465));
					// Stroking after the fill makes the outline draw over it.
					keywordsID.DrawPath(this.windowAvailable, graphicsPath2);
				}
			}
			else
			{
				// The plain branch keeps the same fill-then-outline order using an axis-aligned
				// rectangle.
				if (this.firstCategory != null)
				{
					keywordsID.FillRectangle(this.firstCategory, windowAvailable, firstCategory, lastHandler, previousLock);
				}
				if (this.windowAvailable != null)
				{
					keywordsID.DrawRectangle(this.windowAvailable, windowAvailable, firstCategory, lastHandler, previousLock);
				}
			}
		}

		/// <summary>
		/// Turns a pen's dash style into dash and gap lengths in drawing units by scaling them by
		/// the pen width; the style minus a looked-up offset picks the case. It returns null for
		/// any other style, and for the DashPattern case when the pattern is null.
		/// </summary>
		internal static double[] DeleteDomain(Pen keywordsID)
		{
			double[] result = null;
			switch ((int)keywordsID.DashStyle - QueueHelper.SearchFile(50469))
			{
			case 0:
				// Fills two slots, each set to the width times a looked-up factor.
				result = new double[QueueHelper.SearchFile(50473)];
				result[QueueHelper.SearchFile(50477)] = keywordsID.Width * QueueHelper.ToggleDialog(50481);
				result[QueueHelper.SearchFile(50485)] = keywordsID.Width * QueueHelper.ToggleDialog(50489);
				break;
			case 1:
				// Fills two slots with the width itself; for example, a 1.5-wide pen yields 1.5
				// and 1.5.
				result = new double[QueueHelper.SearchFile(50493)];
				result[QueueHelper.SearchFile(50497)] = keywordsID.Width;
				result[QueueHelper.SearchFile(50501)] = keywordsID.Width;
				break;
			case 2:
				// Fills four slots: the first is scaled by a looked-up factor, and the other three
				// equal the width.
				result = new double[QueueHelper.SearchFile(50505)];
				result[QueueHelper.SearchFile(50509)] = keywordsID.Width * QueueHelper.ToggleDialog(50513);
				result[QueueHelper.SearchFile(50517)] = keywordsID.Width;
				result[QueueHelper.SearchFile(50521)] = keywordsID.Width;
				result[QueueHelper.SearchFile(50525)] = keywordsID.Width;
				break;
			case 3:
				// Fills six slots: the first is scaled by a looked-up factor, and the other five
				// equal the width.
				result = new double[QueueHelper.SearchFile(50529)];
				result[QueueHelper.SearchFile(50533)] = keywordsID.Width * QueueHelper.ToggleDialog(50537);
				result[QueueHelper.SearchFile(50541)] = keywordsID.Width;
				result[QueueHelper.SearchFile(50545)] = keywordsID.Width;
				result[QueueHelper.SearchFile(50549)] = keywordsID.Width;
				result[QueueHelper.SearchFile(50553)] = keywordsID.Width;
				result[QueueHelper.SearchFile(50557)] = keywordsID.Width;
				break;
			case 4:
				// Converts the pen's width-relative pattern to absolute lengths, with the loop
				// start and step taken from lookups. For example, pattern {3, 1} on a 2-wide pen,
				// visited at every index, gives {6, 2}.
				if (keywordsID.DashPattern != null)
				{
					result = new double[keywordsID.DashPattern.Length];
					for (int i = QueueHelper.SearchFile(50561); i < result.Length; i += QueueHelper.SearchFile(50565))
					{
						result[i] = keywordsID.DashPattern[i] * keywordsID.Width;
					}
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Disposes the pen and brush when the guard flag matches a looked-up value, then rewrites
		/// the flag, so the lookup decides whether another call disposes them again. Both the
		/// finalizer and Dispose route through here.
		/// </summary>
		protected virtual void RebuildToolbar(bool keywordsID)
		{
			if ((this.keywordsID ? 1 : 0) == QueueHelper.SearchFile(50569))
			{
				if (windowAvailable != null)
				{
					windowAvailable.Dispose();
				}
				if (firstCategory != null)
				{
					firstCategory.Dispose();
				}
				this.keywordsID = QueueHelper.SearchFile(50573) != 0;
			}
		}

		/// <summary>
		/// The finalizer only runs when Dispose was never called, because Dispose suppresses
		/// finalization.
		/// </summary>
		~TextFileEventArgs()
		{
			RebuildToolbar(QueueHelper.SearchFile(50577) != 0);
		}

		/// <summary>
		/// Disposes the drawing objects through RebuildToolbar and removes the instance from the
		/// finalization queue.
		/// </summary>
		public void Dispose()
		{
			RebuildToolbar(QueueHelper.SearchFile(50581) != 0);
			GC.SuppressFinalize(this);
		}
	}
}
