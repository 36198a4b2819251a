/*
 * A rectangle made of an origin (ResolvePane, HubColumn) and a size (width, height), exposed as
 * ToggleDialog, ToggleAssistant, BuildFile and DeleteDomain. The size setters reject values below
 * looked-up minimums, but the copy constructor and LoadOutline write the fields directly.
 * DeployEditor compares two rectangles, ToggleBitmap compares a point, and LoadOutline grows this
 * rectangle to cover another.
 */
using System;
using System.Linq;
using System.Security.Principal;

namespace GARSALIX.Applications.PDFXplorer
{
	public class IconCollection
	{
		private double ResolvePane;

		private double HubColumn;

		private double width;

		private double height;

		/// <summary>
		/// All four values stay at 0 here, without going through the size checks.
		/// </summary>
		public IconCollection()
		{
			
		}

		/// <summary>
		/// The size goes through the checked setters, so a too-small width or height throws; the
		/// origin is stored unchecked.
		/// </summary>
		public IconCollection(double path, double path_extent, double path_change, double path_width)
		{
			ResolvePane = path;
			HubColumn = path_extent;
			BuildFile = path_change;
			this.DeleteDomain = path_width;
		}

		public IconCollection(IconCollection path)
		{
			if (path == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(415619));
			}
			
			ResolvePane = path.ResolvePane;
			HubColumn = path.HubColumn;
			width = path.width;
			height = path.height;
		}

		public double ToggleDialog
		{
			get
			{
				return ResolvePane;
			}
			set
			{
				ResolvePane = value;
			}
		}

		public double ToggleAssistant
		{
			get
			{
				return HubColumn;
			}
			set
			{
				HubColumn = value;
			}
		}

		public double BuildFile
		{
			get
			{
				return width;
			}
			set
			{
				if (value < QueueHelper.ToggleAssistant(1435046))
				{
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(415166));
				}
				
				width = value;
			}
		}

		public double DeleteDomain
		{
			get
			{
				return height;
			}
			set
			{
				if (value < QueueHelper.ToggleAssistant(1435054))
				{
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(415229));
				}
				
				height = value;
			}
		}

		/// <summary>
		/// Tests whether the ranges [x, x+width] and [y, y+height] of the two rectangles meet,
		/// edges included. The booleans for each outcome and for a null argument come from
		/// looked-up constants.
		/// </summary>
		public bool DeployEditor(IconCollection path)
		{
			bool ret = QueueHelper.SearchFile(1435062) != 0;
			
			if (path != null)
			{
				ret = (path.ToggleDialog <= ToggleDialog + BuildFile && path.ToggleDialog + path.BuildFile >= ToggleDialog && path.ToggleAssistant <= ToggleAssistant + DeleteDomain) ? (path.ToggleAssistant + path.DeleteDomain >= ToggleAssistant ? 0 : 1) == QueueHelper.SearchFile(1435066) : QueueHelper.SearchFile(1435070) != 0;
			}
			
			return ret;
		}

		/// <summary>
		/// Takes the bounding box of both rectangles. The far edges are computed before the origin
		/// is overwritten because the sizes must be measured from the old origin; (0,0,10,10) and
		/// (5,5,10,10) give (0,0,15,15). A null argument throws NullReferenceException.
		/// </summary>
		public void LoadOutline(IconCollection path)
		{
			double prefe_box = ResolvePane + width;
			double recent_stack = HubColumn + height;
			
			ResolvePane = Math.Min(ResolvePane, path.ToggleDialog);
			HubColumn = Math.Min(HubColumn, path.ToggleAssistant);
			prefe_box = Math.Max(prefe_box, path.ToggleDialog + path.BuildFile);
			recent_stack = Math.Max(recent_stack, path.ToggleAssistant + path.DeleteDomain);
			width = prefe_box - ResolvePane;
			height = recent_stack - HubColumn;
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
		/// Uses the same edges as DeployEditor, with the results mapped through looked-up
		/// constants.
		/// </summary>
		public bool ToggleBitmap(double x, double y)
		{
			return (x >= ResolvePane && x <= ResolvePane + width && y >= HubColumn) ? (y <= HubColumn + height ? 0 : 1) == QueueHelper.SearchFile(1435074) : QueueHelper.SearchFile(1435078) != 0;
		}

		public override string ToString()
		{
			System.Globalization.CultureInfo rule_space = System.Globalization.CultureInfo.InvariantCulture;
			string iconName = LineManager.ExtractControl(415496);
			
			object[] path = new object[QueueHelper.SearchFile(1435082)];
			
			path[QueueHelper.SearchFile(1435086)] = ResolvePane;
			path[QueueHelper.SearchFile(1435090)] = HubColumn;
			path[QueueHelper.SearchFile(1435094)] = width;
			path[QueueHelper.SearchFile(1435098)] = height;
			return string.Format(rule_space, iconName, path);
		}

		/// <summary>
		/// Compares all four values exactly; an argument that is not an IconCollection, including
		/// null, yields a looked-up constant.
		/// </summary>
		public override bool Equals(object path)
		{
			bool debug_Contents = QueueHelper.SearchFile(1435102) != 0;
			IconCollection format = path as IconCollection;
			
			if (format != null)
			{
				debug_Contents = (ResolvePane == format.ToggleDialog && HubColumn == format.ToggleAssistant && width == format.BuildFile) ? height == format.DeleteDomain : QueueHelper.SearchFile(1435106) != 0;
			}
			
			return debug_Contents;
		}
	}
}
