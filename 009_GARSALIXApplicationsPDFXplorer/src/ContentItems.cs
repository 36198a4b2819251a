using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// An item that the content extractor ContentExtractor gives for a page: its kind (FindDialog)
	/// tells which subclass it is. Written from ImageLayout, FileService and FormSet.
	/// </summary>
	public abstract class ComponentConverter
	{
		private NetworkInvoker keywordsID;

		protected ComponentConverter(NetworkInvoker keywordsID)
		{
			this.keywordsID = keywordsID;
		}

		public NetworkInvoker FindDialog
		{
			get { return keywordsID; }
		}

		/// <summary>The transform in force when the item was drawn.</summary>
		public AffineTransform CheckDeployment { get; internal set; }

		/// <summary>The marked content the item lies in (its ListActivity is "" outside any).</summary>
		public MarkedContentScope ChangeResource { get; internal set; } = new MarkedContentScope();

		/// <summary>The box around the item's points as they stand now (after any mapping).</summary>
		public IconCollection SelectResource
		{
			get
			{
				double left = double.MaxValue, top = double.MaxValue, right = double.MinValue, bottom = double.MinValue;
				foreach (PartitionCollection point in Points())
				{
					left = System.Math.Min(left, point.SearchFile);
					top = System.Math.Min(top, point.RebuildToolbar);
					right = System.Math.Max(right, point.SearchFile);
					bottom = System.Math.Max(bottom, point.RebuildToolbar);
				}
				return left > right ? new IconCollection(0, 0, 0, 0) : new IconCollection(left, top, right - left, bottom - top);
			}
		}

		/// <summary>The points that place the item on the page.</summary>
		protected abstract IEnumerable<PartitionCollection> Points();
	}

	/// <summary>Kind of a subpath: keywordsID is a rectangle (two corners), windowAvailable a
	/// polyline, firstCategory a Bézier curve (start point and three control points per piece).</summary>
	public enum ViewGuard
	{
		keywordsID,
		windowAvailable,
		firstCategory
	}

	/// <summary>One subpath of a painted path: its kind and its points in page space.</summary>
	public class MemoryDictionary
	{
		private ViewGuard keywordsID;
		private PartitionCollection[] windowAvailable;

		internal MemoryDictionary(ViewGuard keywordsID, PartitionCollection[] windowAvailable)
		{
			this.keywordsID = keywordsID;
			this.windowAvailable = windowAvailable;
		}

		/// <summary>A copy whose points can be changed without touching the source.</summary>
		public MemoryDictionary(MemoryDictionary keywordsID)
		{
			this.keywordsID = keywordsID.keywordsID;
			if (keywordsID.windowAvailable != null)
			{
				windowAvailable = new PartitionCollection[keywordsID.windowAvailable.Length];
				for (int i = 0; i < windowAvailable.Length; i++)
				{
					windowAvailable[i] = new PartitionCollection(keywordsID.windowAvailable[i]);
				}
			}
		}

		public ViewGuard SearchFile
		{
			get { return keywordsID; }
		}

		public PartitionCollection[] RebuildToolbar
		{
			get { return windowAvailable; }
		}
	}

	/// <summary>The subpaths of a path, in drawing order.</summary>
	public sealed class OptionsProvider : ReadOnlyCollection<MemoryDictionary>
	{
		public OptionsProvider(IList<MemoryDictionary> keywordsID)
			: base(keywordsID)
		{
		}
	}

	/// <summary>A painted path (kind keywordsID).</summary>
	public class AspectLayout : ComponentConverter
	{
		private OptionsProvider windowAvailable;

		internal AspectLayout(OptionsProvider windowAvailable)
			: base(NetworkInvoker.keywordsID)
		{
			this.windowAvailable = windowAvailable ?? new OptionsProvider(new List<MemoryDictionary>());
		}

		public OptionsProvider UncheckDevice
		{
			get { return windowAvailable; }
			internal set { windowAvailable = value; }
		}

		/// <summary>The stroke (colour and width) when the path is stroked, else null.</summary>
		public MenuItemInfo LoadConnection { get; internal set; }

		/// <summary>The fill colour when the path is filled, else null.</summary>
		public PathLoader OpenStream { get; internal set; }

		/// <summary>The fill's structure value that the details tree shows.</summary>
		public double ToggleMenu { get; internal set; }

		/// <summary>Picks one of the two file-description labels of the details tree.</summary>
		public bool GenerateView { get; internal set; }

		protected override IEnumerable<PartitionCollection> Points()
		{
			foreach (MemoryDictionary subpath in windowAvailable)
			{
				if (subpath.RebuildToolbar != null)
				{
					foreach (PartitionCollection point in subpath.RebuildToolbar)
					{
						yield return point;
					}
				}
			}
		}
	}

	/// <summary>An image drawn on the page (kind firstCategory); DisableAddin describes it.</summary>
	public class ActionSet : ComponentConverter
	{
		private DriveLayout windowAvailable;

		internal ActionSet(DriveLayout windowAvailable, AffineTransform firstCategory)
			: base(NetworkInvoker.firstCategory)
		{
			this.windowAvailable = windowAvailable;
			CheckDeployment = firstCategory;
		}

		public DriveLayout DisableAddin
		{
			get { return windowAvailable; }
		}

		protected override IEnumerable<PartitionCollection> Points()
		{
			return windowAvailable.SelectResource ?? new PartitionCollection[0];
		}
	}

	/// <summary>The items found on the pages of a query (ImageLayout.DeleteDomain), as the item
	/// tree of FileService lists them.</summary>
	public sealed class BuilderLayout : ReadOnlyCollection<ComponentConverter>
	{
		public BuilderLayout(IList<ComponentConverter> keywordsID)
			: base(keywordsID)
		{
		}
	}

	/// <summary>A group of items (kind lastHandler): its name, its corner points and the items
	/// inside it.</summary>
	public class AddinFactory : ComponentConverter
	{
		private string windowAvailable;
		private PartitionCollection[] firstCategory;
		private List<ComponentConverter> lastHandler = new List<ComponentConverter>();

		internal AddinFactory(string windowAvailable, PartitionCollection[] firstCategory)
			: base(NetworkInvoker.lastHandler)
		{
			this.windowAvailable = windowAvailable;
			this.firstCategory = firstCategory ?? new PartitionCollection[0];
		}

		public string GenerateRegistry
		{
			get { return windowAvailable; }
		}

		public PartitionCollection[] DeleteEditor
		{
			get { return firstCategory; }
		}

		public List<ComponentConverter> ExitDevice
		{
			get { return lastHandler; }
		}

		protected override IEnumerable<PartitionCollection> Points()
		{
			return firstCategory;
		}
	}

	/// <summary>
	/// The query settings a content parser gets as AttachDirectory: the state tables of
	/// DatabaseStack plus two switches that ImageLayout and FormSet set.
	/// </summary>
	internal class DirectorySite : DatabaseStack
	{
		private bool openNetwork;
		private bool listActivity;

		internal DirectorySite(PdfDictionary keywordsID)
			: base(keywordsID)
		{
		}

		internal bool OpenNetwork
		{
			get { return openNetwork; }
			set { openNetwork = value; }
		}

		internal bool ListActivity
		{
			get { return listActivity; }
			set { listActivity = value; }
		}
	}
}
