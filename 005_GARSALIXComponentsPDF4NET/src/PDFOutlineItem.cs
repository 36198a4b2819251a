using System;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Destinations;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET
{
	/// <summary>
	/// Represents an item in an outline.
	/// </summary>
	public class PDFOutlineItem
	{
		private PDFCosDictionary dictionary;
		private PDFOutlineItem parent;
		private PDFOutlineItemCollection items;
		private PDFAction action;
		private PDFDestination destination;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFOutlineItem"/> class.
		/// </summary>
		public PDFOutlineItem()
			: this(new PDFCosDictionaryContainer())
		{
            // A new item starts with Count 0, which Expanded reads as expanded.
            this.dictionary[PDFNames.Count] = new PDFCosNumber(0);
		}
		internal PDFOutlineItem(PDFCosDictionary dictionary)
		{
			// The child collection is created first so it exists even when the constructor returns
			// early during destination parsing.
			this.items = new PDFOutlineItemCollection(this);
			this.dictionary = dictionary;
            if (dictionary[PDFNames.A] != null)
			{
                this.action = PDFAction.CreateAction(dictionary[PDFNames.A] as PDFCosDictionary);
			}
            if (dictionary[PDFNames.Dest] != null)
			{
                PDFCosArray destArray = dictionary[PDFNames.Dest] as PDFCosArray;
				if (destArray != null)
				{
					// An array starting with a number is a page-number destination; otherwise it
					// starts with a page reference.
					if (destArray[0] is PDFCosNumber)
					{
						this.destination = new PDFPageNumberDestination(destArray);
						return;
					}
					else
					{
						this.destination = new PDFPageDirectDestination(destArray);
						return;
					}
				}
                PDFCosString destString = dictionary[PDFNames.Dest] as PDFCosString;
				if (destString != null)
				{
					this.destination = new PDFNamedDestination();
					(this.destination as PDFNamedDestination).UncheckForm = destString;
					return;
				}
                // A name destination is turned into a string-based named destination holding the
                // same text.
                PDFCosName destName = dictionary[PDFNames.Dest] as PDFCosName;
				if (destName != null)
				{
					this.destination = new PDFNamedDestination();
					(this.destination as PDFNamedDestination).UncheckForm = new PDFCosString(destName.Value);
				}
			}
		}

		internal PDFCosDictionary ResolveDisk
		{
			get { return this.dictionary; }
			set { this.dictionary = value; }
		}

		/// <summary>
		/// Gets the COS dictionary of the outline item.
		/// </summary>
		/// <value>The COS dictionary of the outline item.</value>
		public PDFCosDictionary CosDictionary
		{
			get { return this.dictionary; }
		}

		/// <summary>
		/// Gets or sets the title of the PDF outline item.
		/// </summary>
		/// <value>The title of the PDF outline item.</value>
		public string Title
		{
			get { return this.dictionary.QuoteContext("/Title", null); }
			set
			{
				if (value == null)
				{
                    this.dictionary[PDFNames.Title] = null;
				}
				else
				{
                    this.dictionary[PDFNames.Title] = new PDFCosString(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the parent PDF outline item.
		/// </summary>
		/// <value>The parent PDF outline item.</value>
		public PDFOutlineItem Parent
		{
			get { return this.parent; }
			internal set
			{
				// Writes the Parent entry only when the parent actually changes; setting null
				// removes it.
				if (value != this.parent)
				{
					this.parent = value;
					if (this.parent != null)
					{
                        this.dictionary[PDFNames.Parent] =
							this.parent.ResolveDisk;
					}
					else
					{
                        this.dictionary[PDFNames.Parent] = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets the collection of child PDF outline items.
		/// </summary>
		/// <value>The collection of child PDF outline items.</value>
		public PDFOutlineItemCollection Items
		{
			get { return this.items; }
		}

		/// <summary>
		/// Gets or sets the color of the font of PDF outline item's title.
		/// </summary>
		/// <value>The color of the font of PDF outline item's title.</value>
		public PDFRgbColor Color
		{
			get
			{
                // Only a three-component array is read as a colour; a missing or malformed entry
                // reads as black.
                PDFCosArray colorArray = this.dictionary[PDFNames.C] as PDFCosArray;
				if (colorArray != null)
				{
					if (colorArray.Length == 3)
					{
						double[] components = colorArray.AllocateBuilder();
						// Components from 0 to 1 are scaled to bytes with rounding; for example
						// 0.5 becomes 128.
						return new PDFRgbColor(
							(byte)(255 * components[0] + 0.5),
							(byte)(255 * components[1] + 0.5),
							(byte)(255 * components[2] + 0.5));
					}
				}
				return new PDFRgbColor(0, 0, 0);
			}
			set
			{
				if (value != null)
				{
                    this.dictionary[PDFNames.C] = new PDFCosArray(value.InsertQueue);
				}
				else
				{
                    this.dictionary[PDFNames.C] = null;
				}
			}
		}

		/// <summary>
		/// Gets or sets the visual style of font of PDF outline item's title.
		/// </summary>
		/// <value>The visual style of font of PDF outline item's title.</value>
		public PDFOutlineItemVisualStyle VisualStyle
		{
			get
			{
                int style = this.dictionary.RegisterWindow("/F", 0);
				// Values above 3 read as style 0; negative stored values are passed through
				// unchanged.
				if (style > 3)
				{
					style = 0;
				}
				return (PDFOutlineItemVisualStyle)style;
			}
			set
			{
				if (value != this.VisualStyle)
				{
					int style = (int)value;
					// Out-of-range values are stored as 0.
					if ((style < 0) || (style > 3))
					{
						style = 0;
					}
                    this.dictionary[PDFNames.F] = new PDFCosNumber(style);
				}
			}
		}

		/// <summary>
		/// Gets or sets a PDF document interactive action that is called when an item is activated.
		/// </summary>
		/// <value>A PDF document interactive action that is called when an item is activated.</value>
		public PDFAction Action
		{
			get { return this.action; }
			set
			{
				if (this.action != value)
				{
					this.action = value;
					if (this.action == null)
					{
                        this.dictionary[PDFNames.A] = null;
					}
					else
					{
                        // Action and destination exclude each other: setting an action drops the
                        // destination, and setting null removes only the action.
                        this.dictionary[PDFNames.A] = this.action.CosAction;
                        this.dictionary[PDFNames.Dest] = null;
						this.destination = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a PDF destination that is called when an item is activated.
		/// </summary>
		/// <value>A PDF destination that is called when an item is activated.</value>
		public PDFDestination Destination
		{
			get { return this.destination; }
			set
			{
				if (this.destination != value)
				{
					this.destination = value;
					if (this.destination == null)
					{
                        this.dictionary[PDFNames.Dest] = null;
					}
					else
					{
						PDFNamedDestination ndest = value as PDFNamedDestination;
						if (ndest != null)
						{
                            // Named destinations are written as their name string; other
                            // destinations are written as their array.
                            this.dictionary[PDFNames.Dest] = ndest.UncheckForm;
						}
						else
						{
                            this.dictionary[PDFNames.Dest] = this.destination.ResolveDisk;
						}
                        this.dictionary[PDFNames.A] = null;
						this.action = null;
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this PDFOutlineItem is expanded.
		/// </summary>
		/// <value><c>true</c> if expanded; otherwise, <c>false</c>.</value>
		public bool Expanded
		{
			// A Count of 0 or above reads as expanded, and a negative Count as collapsed.
			get { return this.ClearEditor >= 0; }
			set
			{
				if (value != this.Expanded)
				{
					// Toggling negates Count, so with Count 0 the state cannot change: for example
					// 3 becomes -3, but 0 stays 0.
					this.ClearEditor = -this.ClearEditor;
				}
			}
		}
		internal int ClearEditor
		{
			get
			{
                return this.dictionary.RegisterWindow("/Count", 0);
			}
			set
			{
				// Count is written only when it changes, so an unchanged value adds no entry.
				if (value != this.ClearEditor)
				{
                    this.dictionary[PDFNames.Count] = new PDFCosNumber(value);
				}
			}
		}

        /// <summary>
        /// Returns a <see cref="System.String"></see> that represents the current <see cref="System.Object"></see>.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"></see> that represents the current <see cref="System.Object"></see>.
        /// </returns>
		public override string ToString()
		{
			return this.Title;
		}
	}
}
