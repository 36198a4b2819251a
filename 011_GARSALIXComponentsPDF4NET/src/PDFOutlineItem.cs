using System;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Destinations;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Represents an item of the document <see cref="PDFOutlineItemCollection"/>.
	/// </summary>
	public class PDFOutlineItem
	{
		#region Fields
		private PDFCosDictionary dict;
		private PDFOutlineItem parent;
		private PDFOutlineItemCollection items;
		private PDFAction action;

		private PDFDestination destination;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		public PDFOutlineItem() :
			this(new PDFCosDictionaryContainer())
		{
			// A new item starts with Count 0, meaning no children, and Expanded reads true for it.
			dict[PDFNames.Count] = new PDFCosNumber(0);
		}

		internal PDFOutlineItem(PDFCosDictionary dict)
		{
			items = new PDFOutlineItemCollection(this);
			this.dict = dict;
			if (dict[PDFNames.A] != null)
			{
				action = PDFAction.CreateAction(dict[PDFNames.A] as PDFCosDictionary);
			}
			if (dict[PDFNames.Dest] != null)
			{
				PDFCosArray dest = dict[PDFNames.Dest] as PDFCosArray;
				if (dest != null)
				{
					// A destination array whose first element is a number targets a page by index;
					// otherwise the first element is taken as a direct page reference.
					if (dest[0] is PDFCosNumber)
					{
						destination = new PDFPageNumberDestination(dest);
					}
					else
					{
						destination = new PDFPageDirectDestination(dest);
					}
				}
				else
				{
					// A named destination may be stored either as a string or as a name; both are
					// normalized to a string.
					PDFCosString destStr = dict[PDFNames.Dest] as PDFCosString;
					if (destStr != null)
					{
						destination = new PDFNamedDestination();
						((PDFNamedDestination)destination).CleanMemory = destStr;
					}
					else
					{
						PDFCosName destName = dict[PDFNames.Dest] as PDFCosName;
						if (destName != null)
						{
							destination = new PDFNamedDestination();
							((PDFNamedDestination)destination).CleanMemory = new PDFCosString(destName.Value);
						}
					}
				}
			}
		}
		#endregion

		#region Properties
		internal PDFCosDictionary AddBuilder
		{
			get { return dict; }
			set { dict = value; }
		}

		/// <summary>
		/// Gets the item dictionary.
		/// </summary>
		public PDFCosDictionary CosDictionary
		{
			get { return dict; }
		}

		/// <summary>
		/// Gets or sets the title of this object.
		/// </summary>
		public string Title
		{
			get { return dict.UpdateDevice(PDFNames.Title, null); }
			set
			{
				if (value == null)
				{
					dict[PDFNames.Title] = null;
				}
				else
				{
					dict[PDFNames.Title] = new PDFCosString(value);
				}
			}
		}

		/// <summary>
		/// Gets the <see cref="PDFOutlineItem"/> parent object.
		/// </summary>
		public PDFOutlineItem Parent
		{
			get { return parent; }
			internal set
			{
				// The Parent entry is written only when the parent actually changes, avoiding
				// needless dictionary writes.
				if(!ReferenceEquals(value, parent))
				{
					parent = value;
					if(parent != null)
					{
						dict[PDFNames.Parent] = parent.AddBuilder;
					}
					else
					{
						dict[PDFNames.Parent] = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets the set of child <see cref="PDFOutlineItem"/> objects.
		/// </summary>
		public PDFOutlineItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// Gets or sets the color values for the outline item.
		/// </summary>
		public PDFRgbColor Color
		{
			get
			{
				PDFCosArray array = dict[PDFNames.C] as PDFCosArray;
				if (array != null)
				{
					// Only three-component arrays are read as RGB; any other length falls back to
					// black.
					if (array.Length == 3)
					{
						double[] colorComponents = array.Search();

						// Components in 0..1 are scaled and rounded, e.g. 0.5 gives 255 * 0.5 +
						// 0.5 = 128.
						return new PDFRgbColor((byte)(255 * colorComponents[0] + 0.5),
							(byte)(255 * colorComponents[1] + 0.5),
							(byte)(255 * colorComponents[2] + 0.5)
							);
					}
				}
				// A missing or malformed C entry reads as black, so the getter never returns null.
				return new PDFRgbColor(0, 0, 0);
			}
			set
			{
				if (value != null)
				{
					dict[PDFNames.C] = new PDFCosArray(value.FormatActivity);
				}
				else
				{
					dict[PDFNames.C] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the style values for the outline item.
		/// </summary>
		public PDFOutlineItemVisualStyle VisualStyle
		{
			get
			{
				int style = dict.PrintSolution(PDFNames.F, 0);
				// Values above 3 read as the plain style; a negative stored value is cast through
				// unchanged.
				if (style > 3)
				{
					style = 0;
				}
				return (PDFOutlineItemVisualStyle)style;
			}
			set
			{
				if (value != VisualStyle)
				{
					int style = (int)value;
					// Out-of-range styles are written as 0 rather than rejected.
					if ((style > 3) || (style < 0))
					{
						style = 0;
					}
					dict[PDFNames.F] = new PDFCosNumber(style);
				}
			}
		}

		/// <summary>
		/// Gets or sets an action to be performed when the outline item is activated.
		/// </summary>
		public PDFAction Action
		{
			get { return action; }
			set
			{
				// An action and a destination exclude each other: setting a non-null action clears
				// the Dest entry and the cached destination.
				if(!ReferenceEquals(action, value))
				{
					action = value;
					if(action == null)
					{
						dict[PDFNames.A] = null;
					}
					else
					{
						dict[PDFNames.A] = action.CosAction;
						dict[PDFNames.Dest] = null;
						destination = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a destination view to be displayed when the outline item is activated.
		/// </summary>
		public PDFDestination Destination
		{
			get { return destination; }
			set
			{
				if (!ReferenceEquals(destination, value))
				{
					destination = value;
					if(destination == null)
					{
						dict[PDFNames.Dest] = null;
					}
					else
					{
						PDFNamedDestination namedDest = value as PDFNamedDestination;
						// Named destinations are written as their string; all other kinds are
						// written as their array form.
						if(namedDest != null)
						{
							dict[PDFNames.Dest] = namedDest.CleanMemory;
						}
						else
						{
							dict[PDFNames.Dest] = destination.ReduceFunction;
						}
						// Setting a destination clears any action, the counterpart of the Action
						// setter.
						dict[PDFNames.A] = null;
						action = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a value determing whether the node should be expanded.
		/// </summary>
		public bool Expanded
		{
			get
			{
				// A negative Count marks a collapsed item; zero counts as expanded.
				return CleanMemory >= 0;
			}
			set
			{
				if (value != Expanded)
				{
					// Flipping the sign toggles the state, so an item with Count 0 cannot be
					// collapsed because -0 is still 0.
					CleanMemory = -CleanMemory;
				}
			}
		}

		internal int CleanMemory
		{
			get
			{
				return dict.PrintSolution(PDFNames.Count, 0);
			}
			set
			{
				if (value != CleanMemory)
				{
					dict[PDFNames.Count] = new PDFCosNumber(value);
				}
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
		/// </summary>
		/// <returns>
		/// A <see cref="String"/> that represents the current <see cref="Object"/>.
		/// </returns>
		public override string ToString()
		{
			return Title;
		}
		#endregion
	}
}
