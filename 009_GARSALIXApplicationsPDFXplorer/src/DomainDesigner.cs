/*
 * Keeps four bounds in one PdfArray and exposes them as single numbers, as two PartitionCollection
 * points and as the spans DeployEditor and LoadOutline. Every property reads through OrderTreeNode
 * and writes a new PdfNumber at an index looked up from QueueHelper, so the array is the only
 * state. IncreaseXmlFile intersects two instances, ToggleBitmap tests a point against the bounds,
 * and AttachView passes both points to ClientHelper.BuildFile.
 */
using System;
using System.Linq;
using System.Globalization;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class DomainDesigner
	{
		private PdfArray ImageDefines;

		public DomainDesigner()
		{
			// Wraps a zero-filled double array whose length is a looked-up constant.
			ImageDefines = new PdfArray(new double[QueueHelper.SearchFile(1434862)]);
		}

		/// <summary>
		/// Chains to the parameterless constructor so the array exists before the point setters
		/// write into it.
		/// </summary>
		public DomainDesigner(PartitionCollection path, PartitionCollection path_extent) : this()
		{
			ToggleDialog = path;
			DeleteDomain = path_extent;
		}

		public DomainDesigner(DomainDesigner path) : this()
		{
			if (path == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(413026));
			}
			
			// The point getters build new objects and the setters copy their numbers, so the copy
			// has its own array and later changes to one instance leave the other unchanged.
			ToggleDialog = path.ToggleDialog;
			DeleteDomain = path.DeleteDomain;
		}

		/// <summary>
		/// Swaps entries so that the smaller value of each pair comes first; this reorders the
		/// passed PdfArray in place.
		/// </summary>
		internal DomainDesigner(PdfArray path)
		{
			double[] relative = path.IncreaseDomain();
			
			if (relative[QueueHelper.SearchFile(1434886)] > relative[QueueHelper.SearchFile(1434890)])
			{
				PdfObject file_handle = path[QueueHelper.SearchFile(1434894)];
				
				path[QueueHelper.SearchFile(1434898)] = path[QueueHelper.SearchFile(1434902)];
				path[QueueHelper.SearchFile(1434906)] = file_handle;
			}
			
			if (relative[QueueHelper.SearchFile(1434910)] > relative[QueueHelper.SearchFile(1434914)])
			{
				PdfObject file_handle = path[QueueHelper.SearchFile(1434918)];
				
				path[QueueHelper.SearchFile(1434922)] = path[QueueHelper.SearchFile(1434926)];
				path[QueueHelper.SearchFile(1434930)] = file_handle;
			}
			
			// The caller's PdfArray is kept, not copied, so later property writes change that same
			// array.
			ImageDefines = path;
		}

		/// <summary>
		/// When the caller passes an explicit array, the swaps below reorder that array in place,
		/// because params hands over the array itself.
		/// </summary>
		internal DomainDesigner(params double[] path)
		{
			if (path[QueueHelper.SearchFile(1434934)] > path[QueueHelper.SearchFile(1434938)])
			{
				double file_handle = path[QueueHelper.SearchFile(1434942)];
				
				path[QueueHelper.SearchFile(1434946)] = path[QueueHelper.SearchFile(1434950)];
				path[QueueHelper.SearchFile(1434954)] = file_handle;
			}
			
			if (path[QueueHelper.SearchFile(1434958)] > path[QueueHelper.SearchFile(1434962)])
			{
				double file_handle = path[QueueHelper.SearchFile(1434966)];
				
				path[QueueHelper.SearchFile(1434970)] = path[QueueHelper.SearchFile(1434974)];
				path[QueueHelper.SearchFile(1434978)] = file_handle;
			}
			
			ImageDefines = new PdfArray(path);
		}

		/// <summary>
		/// Exposes the backing array itself; assigning a new one replaces all bounds at once and
		/// applies none of the constructors' ordering swaps.
		/// </summary>
		internal PdfArray ExtractControl
		{
			get
			{
				return ImageDefines;
			}
			set
			{
				ImageDefines = value;
			}
		}

		public double SearchFile
		{
			get
			{
				return ImageDefines.OrderTreeNode(QueueHelper.SearchFile(1434678));
			}
			// The single-bound setters are internal, so code outside this assembly changes bounds
			// only through the ToggleDialog and DeleteDomain setters.
			internal set
			{
				ImageDefines[QueueHelper.SearchFile(1434682)] = new PdfNumber(value);
			}
		}

		public double RebuildToolbar
		{
			get
			{
				return ImageDefines.OrderTreeNode(QueueHelper.SearchFile(1434686));
			}
			internal set
			{
				ImageDefines[QueueHelper.SearchFile(1434690)] = new PdfNumber(value);
			}
		}

		public PartitionCollection ToggleDialog
		{
			get
			{
				// A new PartitionCollection is built on each read, so editing the returned object
				// has no effect until it is assigned back.
				return new PartitionCollection(ImageDefines.OrderTreeNode(QueueHelper.SearchFile(1434694)), ImageDefines.OrderTreeNode(QueueHelper.SearchFile(1434698)));
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(LineManager.ExtractControl(415156));
				}
				
				ImageDefines[QueueHelper.SearchFile(1434702)] = new PdfNumber(value.SearchFile);
				ImageDefines[QueueHelper.SearchFile(1434706)] = new PdfNumber(value.RebuildToolbar);
			}
		}

		public double ToggleAssistant
		{
			get
			{
				return ImageDefines.OrderTreeNode(QueueHelper.SearchFile(1434710));
			}
			internal set
			{
				ImageDefines[QueueHelper.SearchFile(1434714)] = new PdfNumber(value);
			}
		}

		public double BuildFile
		{
			get
			{
				return ImageDefines.OrderTreeNode(QueueHelper.SearchFile(1434718));
			}
			internal set
			{
				ImageDefines[QueueHelper.SearchFile(1434722)] = new PdfNumber(value);
			}
		}

		public PartitionCollection DeleteDomain
		{
			get
			{
				return new PartitionCollection(ImageDefines.OrderTreeNode(QueueHelper.SearchFile(1434726)), ImageDefines.OrderTreeNode(QueueHelper.SearchFile(1434730)));
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException(LineManager.ExtractControl(415161));
				}
				
				ImageDefines[QueueHelper.SearchFile(1434734)] = new PdfNumber(value.SearchFile);
				ImageDefines[QueueHelper.SearchFile(1434738)] = new PdfNumber(value.RebuildToolbar);
			}
		}

		/// <summary>
		/// The span is ToggleAssistant minus SearchFile; for example, SearchFile 2 and
		/// ToggleAssistant 7 give 5.
		/// </summary>
		public double DeployEditor
		{
			get
			{
				return ToggleAssistant - SearchFile;
			}
			internal set
			{
				if (value < QueueHelper.ToggleAssistant(1434742))
				{
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(415166));
				}
				
				// SearchFile stays fixed and ToggleAssistant moves, so setting 5 with SearchFile
				// at 2 stores 7.
				ToggleAssistant = SearchFile + value;
			}
		}

		public double LoadOutline
		{
			get
			{
				return BuildFile - RebuildToolbar;
			}
			internal set
			{
				if (value < QueueHelper.ToggleAssistant(1434750))
				{
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(415229));
				}
				
				// Same scheme on the other pair: BuildFile moves and RebuildToolbar stays.
				BuildFile = RebuildToolbar + value;
			}
		}

		/// <summary>
		/// The invariant culture keeps the decimal separators of all six values independent of the
		/// locale.
		/// </summary>
		public override string ToString()
		{
			CultureInfo rule_space = CultureInfo.InvariantCulture;
			string iconName = LineManager.ExtractControl(415294);
			
			object[] path = new object[QueueHelper.SearchFile(1434758)];
			
			path[QueueHelper.SearchFile(1434762)] = SearchFile;
			path[QueueHelper.SearchFile(1434766)] = RebuildToolbar;
			path[QueueHelper.SearchFile(1434770)] = ToggleAssistant;
			path[QueueHelper.SearchFile(1434774)] = BuildFile;
			path[QueueHelper.SearchFile(1434778)] = DeployEditor;
			path[QueueHelper.SearchFile(1434782)] = LoadOutline;
			return string.Format(rule_space, iconName, path);
		}

		public bool ToggleBitmap(PartitionCollection path)
		{
			if (path == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(415080));
			}
			
			return ToggleBitmap(path.SearchFile, path.RebuildToolbar);
		}

		/// <summary>
		/// Compares x with the SearchFile to ToggleAssistant range and y with the RebuildToolbar to
		/// BuildFile range, edges included; the boolean for each outcome comes from looked-up
		/// constants.
		/// </summary>
		public bool ToggleBitmap(double x, double y)
		{
			return (x >= SearchFile && x <= ToggleAssistant && y >= RebuildToolbar) ? (y <= BuildFile ? 0 : 1) == QueueHelper.SearchFile(1434786) : QueueHelper.SearchFile(1434790) != 0;
		}

		/// <summary>
		/// Takes the larger lower bounds and the smaller upper bounds. With values listed as
		/// SearchFile, RebuildToolbar, ToggleAssistant, BuildFile, the inputs (0,0,10,10) and
		/// (5,5,20,20) give (5,5,10,10). Null arguments throw NullReferenceException.
		/// </summary>
		public static DomainDesigner IncreaseXmlFile(DomainDesigner path, DomainDesigner path_extent)
		{
			double path_progress = Math.Max(path.SearchFile, path_extent.SearchFile);
			double path_height = Math.Max(path.RebuildToolbar, path_extent.RebuildToolbar);
			double path_width = Math.Min(path.ToggleAssistant, path_extent.ToggleAssistant);
			double path_change = Math.Min(path.BuildFile, path_extent.BuildFile);
			
			// Disjoint ranges such as 0..10 and 20..30 give 20 and 10, so both ends are set to one
			// looked-up value rather than left inverted.
			if (path_width < path_progress)
			{
				path_progress = path_width = QueueHelper.ToggleAssistant(1434794);
			}
			
			if (path_change < path_height)
			{
				path_height = path_change = QueueHelper.ToggleAssistant(1434802);
			}
			
			// The values pass through the params constructor, which applies its ordering swaps.
			return new DomainDesigner(path_progress, path_height, path_width, path_change);
		}

		internal double[] OpenNetwork()
		{
			return ImageDefines.IncreaseDomain();
		}

		internal bool ListActivity
		{
			get
			{
				// The null check lets an instance without an array yield a constant instead of
				// throwing; otherwise each bound is compared with its own looked-up constant.
				return ImageDefines != null ? (SearchFile == QueueHelper.ToggleAssistant(1434810) && RebuildToolbar == QueueHelper.ToggleAssistant(1434818) && ToggleAssistant == QueueHelper.ToggleAssistant(1434826) ? BuildFile == QueueHelper.ToggleAssistant(1434834) : QueueHelper.SearchFile(1434842) != 0) : QueueHelper.SearchFile(1434846) != 0;
			}
		}

		/// <summary>
		/// Puts the points (SearchFile, RebuildToolbar) and (ToggleAssistant, BuildFile) into a new
		/// array and returns whatever ClientHelper.BuildFile makes of them together with the
		/// caller's array.
		/// </summary>
		internal PartitionCollection[] AttachView(PartitionCollection[] path)
		{
			PartitionCollection[] ret = new PartitionCollection[QueueHelper.SearchFile(1434850)];
			ret[QueueHelper.SearchFile(1434854)] = new PartitionCollection(SearchFile, RebuildToolbar);
			ret[QueueHelper.SearchFile(1434858)] = new PartitionCollection(ToggleAssistant, BuildFile);
			PartitionCollection[] proc = ret;
			
			return ClientHelper.BuildFile(proc, path);
		}
	}
}
