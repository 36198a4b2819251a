/*
 * Holds a MethodSerializer that the base setter refuses if it is a DialogDictionary, two doubles,
 * a NetworkSerializer, a ServerDesigner and an optional double array. Clearing the array also
 * resets OpenNetwork.
 */
using System;


namespace GARSALIX.Applications.PDFXplorer
{
	public class MenuItemInfo
	{
		protected MethodSerializer
			windowAvailable;

		private double
			firstCategory;

		private NetworkSerializer
			lastHandler;

		private ServerDesigner
			previousLock;

		private double
			uriSet;

		private double[]
			urlCollection;

		/// <summary>
		/// OpenNetwork is set before ListActivity = null, and that setter then overwrites it with
		/// its own looked-up value, so this constructor ends with that value.
		/// </summary>
		public MenuItemInfo(MethodSerializer path_width, double manipulationMode)
		{
			// DeleteDomain is virtual, so a subclass override decides what this assignment
			// accepts.
			DeleteDomain = path_width;
			LoadOutline = manipulationMode;
			ToggleBitmap = (NetworkSerializer)QueueHelper.SearchFile(1434610);
			IncreaseXmlFile = (ServerDesigner)QueueHelper.SearchFile(1434614);
			OpenNetwork = QueueHelper.ToggleAssistant(1434618);
			ListActivity = null;
		}

		public MenuItemInfo() : this((MethodSerializer)new ConditionContext(), QueueHelper.ToggleAssistant(1434626))
		{
			
		}

		/// <summary>
		/// Rejects DomainCollection sources. The serializer comes from ResolvePane() and the array
		/// is cloned, so the copy's array is separate from the source's.
		/// </summary>
		public MenuItemInfo(MenuItemInfo path_width)
		{
			if (path_width == null)
			{
				throw new ArgumentNullException(LineManager.ExtractControl(414919));
			}
			else
			{
				if (path_width is DomainCollection)
				{
					throw new ArgumentException(LineManager.ExtractControl(414926));
				}
			}
			
			if (path_width.DeleteDomain != null)
			{
				windowAvailable = path_width.DeleteDomain.ResolvePane();
			}
			
			firstCategory = path_width.LoadOutline;
			lastHandler = path_width.ToggleBitmap;
			previousLock = path_width.IncreaseXmlFile;
			
			if (path_width.ListActivity != null)
			{
				urlCollection = (double[])path_width.ListActivity.Clone();
			}
			
			// This writes the field directly after the array, so the source's value survives even
			// when the source's array is null.
			uriSet = path_width.OpenNetwork;
		}

		public virtual MethodSerializer DeleteDomain
		{
			get
			{
				return windowAvailable;
			}
			set
			{
				DialogDictionary promotion = value as DialogDictionary;
				
				if (promotion != null)
				{
					throw new ArgumentException(LineManager.ExtractControl(414814));
				}
				
				windowAvailable = value;
			}
		}

		public double LoadOutline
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

		public NetworkSerializer ToggleBitmap
		{
			get
			{
				return lastHandler;
			}
			set
			{
				lastHandler = value;
			}
		}

		public ServerDesigner IncreaseXmlFile
		{
			get
			{
				return previousLock;
			}
			set
			{
				previousLock = value;
			}
		}

		public double OpenNetwork
		{
			get
			{
				return uriSet;
			}
			set
			{
				uriSet = value;
			}
		}

		public double[] ListActivity
		{
			get
			{
				return urlCollection;
			}
			set
			{
				urlCollection = value;
				
				if (urlCollection == null)
				{
					uriSet = QueueHelper.ToggleAssistant(1434602);
				}
			}
		}
	}
}
