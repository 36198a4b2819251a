/*
 * Wraps a PDF text ("sticky note") annotation dictionary and keeps its drawn appearance in step
 * with its entries. The constructors seed or normalise the dictionary, and the properties read and
 * write entries such as /State, /StateModel, /Name, /C, /Open and a custom outline-colour key.
 * Setters that change the look call PublishEmulator, which rebuilds a 20×20 form XObject from the
 * current opacity, colours and icon and stores it under /AP. Because PublishEmulator reads Icon,
 * InteriorColor, OutlineColor and Opacity, those entries must be in place before it runs.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using GARSALIX.Components.PDF4NET.Geom;

namespace GARSALIX.Components.PDF4NET.Annotations
{
	public class PDFTextAnnotation:PDFMarkupAnnotation
	{
		/// <summary>
		/// Creates a new Note icon annotation with a 20×20 Rect and a white /C; the entries are
		/// written before PublishEmulator so the first appearance already sees the icon and fill
		/// colour.
		/// </summary>
		public PDFTextAnnotation():base()
		{
			this.QuoteComponent[PDFNames.Subtype] = PDFNames.Text;
			this.QuoteComponent[PDFNames.Name] = PDFNames.Note;
			this.QuoteComponent[PDFNames.Rect] = new PDFCosArray(new double[]{0.0,0.0,20.0,20.0});
			this.QuoteComponent[PDFNames.C] = new PDFCosArray(new double[]{1.0,1.0,1.0});


			this.annotationType = PDFAnnotationType.Text;
			this.NoZoom = true;
			this.NoRotate = true;
			this.Print = true;
			
			this.PublishEmulator();
			
		}

		/// <summary>
		/// Wraps an existing dictionary, forces a minimum 20×20 size and fills in default colours
		/// when none are stored. For example, a rectangle 15 wide with URY 100 gets Width 20 and
		/// LLY 80, so it grows downward from its top edge.
		/// </summary>
		internal PDFTextAnnotation(PDFCosDictionary dictionary):base(dictionary)
		{
			this.annotationType = PDFAnnotationType.Text;
			PDFStandardRectangle rectangle = RebuildPartition;
			if(rectangle.Width < 20 || rectangle.Height < 20)
			{
				rectangle.Width = 20;
				rectangle.LLY = rectangle.URY-20;
			}

			// Writing the default goes through the setter, which also rebuilds the appearance.
			if(this.InteriorColor == null )
			{
				this.InteriorColor = PDFRgbColor.White;
			}

			if(this.OutlineColor == null )
			{
				this.OutlineColor = PDFRgbColor.Black;
			}
		
		
		
		}

		// Drawing operators for each icon
		private static string rightArrowIconOperators = TreeNodeStack.SortEmulator(580501);
		private static string commentIconOperators = TreeNodeStack.SortEmulator(582171);
		private static string checkIconOperators = TreeNodeStack.SortEmulator(583039);
		private static string helpIconOperators = TreeNodeStack.SortEmulator(584333);
		private static string insertIconOperators = TreeNodeStack.SortEmulator(585095);
		private static string keyIconOperators = TreeNodeStack.SortEmulator(588151);
		private static string paragraphIconOperators = TreeNodeStack.SortEmulator(588403);
		private static string upArrowIconOperators = TreeNodeStack.SortEmulator(591345);
		private static string upLeftArrowIconOperators = TreeNodeStack.SortEmulator(593013);
		private static string noteIconOperators = TreeNodeStack.SortEmulator(594787);
		private static string crossIconOperators = TreeNodeStack.SortEmulator(595497);
		private static string newParagraphIconOperators = TreeNodeStack.SortEmulator(596103);
		private static string starIconOperators = TreeNodeStack.SortEmulator(596445);
		private static string circleIconOperators = TreeNodeStack.SortEmulator(596801);
		/// <summary>
		/// Used only when the icon name equals the extra name also accepted by IsSupportedIcon.
		/// </summary>
		private static string extraIconOperators = TreeNodeStack.SortEmulator(597073);



		/// <summary>
		/// Reads the state from /StateModel first, then lets any recognised /State value override
		/// it. With /StateModel "Marked" and no /State, the result is Unmarked; with both entries
		/// missing it stays NoState.
		/// </summary>
		public PDFTextAnnotationState State
		{
			get
			{
				
				PDFTextAnnotationState state = PDFTextAnnotationState.NoState;
				string val1 = QuoteComponent.UpdateDevice(PDFNames.StateModel,"");
				if(val1 == "Review")
				{
					state = PDFTextAnnotationState.None;
				}
				else if(val1 =="Marked")
				{
					state = PDFTextAnnotationState.Unmarked;
				}


				string val2 = QuoteComponent.UpdateDevice(PDFNames.State,"");
				if(val2 == "Unmarked")
				{
					state = PDFTextAnnotationState.Unmarked;
				}
				else if(val2=="Marked")
				{
					state = PDFTextAnnotationState.Marked;

				}
				
				else if(val2  == "Accepted")
				{
					state = PDFTextAnnotationState.Accepted;
				}

				else if(val2 == "Rejected")
				{
					state = PDFTextAnnotationState.Rejected;
				}

				else if(val2 == "Cancelled")
				{
					state = PDFTextAnnotationState.Cancelled;
				}

				else if(val2 == "Completed")
				{
					state = PDFTextAnnotationState.Completed;
				}
					
				else if(val2  == "None")
				{
					state = PDFTextAnnotationState.None;
				}

				return state;

			}
			set
			{
				// Skips the write when the current state already matches, so repeated sets leave
				// the dictionary untouched.
				if( this.State != value )
				{
					if(value == PDFTextAnnotationState.NoState)
					{
						this.QuoteComponent[PDFNames.State] = null;
						this.QuoteComponent[PDFNames.StateModel] = null;
					}
					else
					{
						this.QuoteComponent[PDFNames.State] = new PDFCosString(value.ToString() );
					
						// The model is derived from the value, so the getter reads back the same
						// state. For example, Accepted writes /State "Accepted" and /StateModel
						// "Review", and the getter maps Review to None before Accepted overrides
						// it.
						if(value == PDFTextAnnotationState.Marked || value == PDFTextAnnotationState.Unmarked)
						{
							this.QuoteComponent[PDFNames.StateModel] = new PDFCosString("Marked");
						}
						else
						{
							this.QuoteComponent[PDFNames.StateModel] = new PDFCosString("Review");
						}
					}
				}

			}

		}

		/// <summary>
		/// Stores the icon as the /Name entry; only supported names trigger a redraw.
		/// </summary>
		public string Icon
		{
			get
			{
				// The stored name starts with a slash, so the first character is dropped; when
				// /Name is absent the "/" default leaves nothing after the cut.
				return ReferenceSettings.CleanMemory(this.QuoteComponent.UpdateDevice(
						PDFNames.Name,
						"/").Substring(1)); 

			}
			set
			{
				// An empty string is rejected the same way as null.
				if(value == null || value == "" )
				{
					throw new ArgumentNullException("icon is null or empty");

					
				}

				if(value != this.Icon)
				{
					// RightPointer is not in the IsSupportedIcon list, so setting it takes the
					// other branch, even though PublishEmulator's switch has a case for it.
					if(PDFTextAnnotationIcon.IsSupportedIcon(value))
					{
						this.QuoteComponent[PDFNames.Name] = new PDFCosName("/"+value);
						this.PublishEmulator();
					}
					else
					{
						// Unsupported names are passed through AddBuilder and stored without
						// rebuilding the appearance, so the old drawing remains.
						this.QuoteComponent[PDFNames.Name] = new PDFCosName("/"+ReferenceSettings.AddBuilder(value));
					}

				}
			}

		}

	    
		// Specifies the color of the annotation's background after the annotation's 
		// NormalAppearence has been clipped to fit inside the annotation's bounding rectangle
		public PDFColor InteriorColor
		{
			get
			{
				PDFColor color = null;

				// The colour is read from /C; the number of components picks the colour type, and
				// any other length yields null.
				PDFCosArray ic = this.QuoteComponent[PDFNames.C] as PDFCosArray;
				
				if(ic!=null)
				{
					double[] vals = ic.Search();
					switch(vals.Length)
					{
						case 1:
							color = new PDFGrayColor(vals[0]);
							break;
						case 3:
							// RGB components in the 0–1 range are scaled to bytes with rounding;
							// for example, 0.5 becomes (byte)(127.5+0.5) = 128.
							color = new PDFRgbColor((byte)(255*vals[0]+0.5),(byte)(255*vals[1]+0.5),(byte)(255*vals[2]+0.5));
							break;
						case 4:
							color = new PDFCmykColor(vals[0],vals[1],vals[2],vals[3]);
							break;

					}
					
								
				}

				return color;
			}
			set
			{
				if(	value != null )
				{
					// A null value removes /C, which makes PublishEmulator skip the fill step;
					// other colour spaces are refused before anything is written.
					if(value.ColorSpace.Type != PDFColorSpaceType.Gray &&
						value.ColorSpace.Type != PDFColorSpaceType.Rgb &&
						value.ColorSpace.Type  != PDFColorSpaceType.Cmyk)
					{
						throw new ArgumentOutOfRangeException("value","the color space must be EColorSpace::GRAY, EColorSpace::RGB or EColorSpace::CMYK");
					}
					else
					{
						double[] val = value.FormatActivity;

						this.QuoteComponent[PDFNames.C] = new PDFCosArray(val);
					}
				}
				else
				{
					this.QuoteComponent[PDFNames.C] = null;
				}
                  
				// Redrawn in every case, including removal, so the appearance matches the new
				// fill.
				this.PublishEmulator();
			}
		}
		/// <summary>
		/// Sets border color
		/// </summary>
		public PDFColor OutlineColor
		{
			get
			{
				
				// Black is returned when the custom key is absent or has an unexpected length, so
				// the stroke step in PublishEmulator always has a colour.
				PDFColor color = new PDFRgbColor(0,0,0);

				// The outline colour lives under a custom "XFPDF:OC" key rather than a standard
				// annotation entry.
				PDFCosArray c = this.QuoteComponent["XFPDF:OC"] as PDFCosArray;
				
				if(c!=null)
				{
					double[] vals = c.Search();
					switch(vals.Length)
					{
						case 1:
							color = new PDFGrayColor(vals[0]);
							break;
						case 3:
							color = new PDFRgbColor((byte)(255*vals[0]+0.5),(byte)(255*vals[1]+0.5),(byte)(255*vals[2]+0.5));
							break;
						case 4:
							color = new PDFCmykColor(vals[0],vals[1],vals[2],vals[3]);
							break;

					}
					
								
				}

				return color;
			}
			set
			{   
				// Check for null 
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}

				// make sure color is valid
				if(value.ColorSpace.Type != PDFColorSpaceType.Gray &&
					value.ColorSpace.Type !=  PDFColorSpaceType.Rgb &&
					value.ColorSpace.Type != PDFColorSpaceType.Cmyk)
				{
					throw new ArgumentOutOfRangeException("value","the color space must be EColorSpace::GRAY, EColorSpace::RGB or EColorSpace::CMYK"  );
				}

				double[] val = value.FormatActivity;

				// Unlike InteriorColor, null is refused here, because the appearance builder
				// always emits stroke operators.
				this.QuoteComponent["XFPDF:OC"] = new PDFCosArray(val); 
				this.PublishEmulator();
			}
 
		}

	    public bool Open
	    {
		    get
		    {
			    // Reads the "Open" entry, defaulting to false when it is missing.
			    return (bool) this.QuoteComponent.RebuildPartition("Open", false);
		    }
		    set
		    {
			    this.QuoteComponent[PDFNames.Open] = new PDFCosBoolean(value);
		    }
	    }

		/// <summary>
		/// Replacing the appearance moves it into a fresh /AP /N entry and resizes the display
		/// rectangle to the appearance's width and height.
		/// </summary>
		public override PDFAnnotationAppearance NormalAppearance
		{
			get
			{
				return this.appearance;
			}
			set
			{
				// Assigning the same instance is ignored, so the Rect is not recomputed
				// needlessly.
				if(this.appearance != value)
				{
					this.appearance = value;
					
					// If new value is not null set the appropriate Cos object 
					if(this.appearance != null)
					{
						//Build the wrapping dictionary container
						PDFCosDictionary ap = new PDFCosDictionary();
		 
						// Add the input to the Cos container
						ap[PDFNames.N] = this.appearance.ContentStreamContainer;

						// Update this annotation Cos container
						this.QuoteComponent[PDFNames.AP] = ap;
						
						// Reset the appearance stream flag
						this.isStandardAppearance = false;

						// Adjust the dimensions of the display rectangle according to
						// the dimension of the new appearance 
						PDFDisplayRectangle displayRect = this.DisplayRectangle;
						if(displayRect != null)
						{
							// Reset the display rectangle dimensions 
							// according to the new view
							displayRect.Width = this.appearance.Width;
							displayRect.Height = this.appearance.Height;

							// Check to see if the annotation 
							// is associated with a Pdf page
							// If so get the annotation rectangle in page 
							// user space for thenew dimension and 
							// update the Rect entry in the annotation dictionary 
							if(this.page != null)
							{
								// Runs only for an annotation attached to a page; without a page
								// the Rect entry keeps its previous value.
								PDFStandardRectangle rect = ClientManager.ToggleFunction(displayRect, this.page);
							    this.QuoteComponent[PDFNames.Rect] = rect.SortEmulator;
							}
						}
					}
					// Remove the appearance dictionary
					else
					{
						this.QuoteComponent[PDFNames.AP] = null;
					}
				}
			}
		}

		/// <summary>
		/// The location is the display rectangle's left/top corner, or null when there is no
		/// rectangle.
		/// </summary>
		public PDFPoint Location
		{
			get
			{
				if(this.DisplayRectangle != null)
					return new PDFPoint(this.DisplayRectangle.Left,this.DisplayRectangle.Top);
				else
					return null;
			}
			// Goes through base.DisplayRectangle because this class's own DisplayRectangle setter
			// always throws; the size is fixed at 20×20.
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException("value");
				}
				
				// Compute the annotation location in Page user space units 
				base.DisplayRectangle = new PDFDisplayRectangle(value.X,value.Y,20,20);
		    
			}

		}
		/// <summary>
		/// Bounds are read-only here, so a text annotation can only be moved through Location.
		/// </summary>
		public override PDFDisplayRectangle DisplayRectangle
		{
			get
			{
				return base.DisplayRectangle;
			}
			set
			{
				throw new InvalidOperationException("can not set bounds of a PDFTextAnnotation");
			}
		}

		
		/// <summary>
		/// Builds the appearance as a FormType 1 XObject with a 0 0 20 20 BBox, then writes the
		/// stream in this order: opacity prefix, stroke colour, fill colour, icon path operators.
		/// Finally the stream is compressed and stored as /AP /N, and the appearance field is
		/// replaced with it.
		/// </summary>
		internal override void PublishEmulator()
		{
			//Creates the appearance stream 
			PDFCosStream streamContainer = new PDFCosStream();
			
			// Stream properties
			streamContainer[PDFNames.Type] = PDFNames.XObject;
			streamContainer[PDFNames.Subtype] = PDFNames.Form;
			streamContainer[PDFNames.FormType] = new PDFCosNumber(1);

			// Resources object
			PDFCosArray procSet = new PDFCosArray();
			procSet.Add(PDFNames.PDF);
			PDFCosDictionary resources = new  PDFCosDictionary();
			resources[PDFNames.ProcSet] = procSet;

			// Stays empty at full opacity, so no graphics-state resource or gs operator is
			// written.
			string drawingOperatorsPrefix = "";
			// Set opacity
			// Add opacity if needed
			if(this.Opacity<1 && this.Opacity >=0)
			{
				//external state for opacity 
				PDFCosDictionaryContainer exGState = new PDFCosDictionaryContainer();
				exGState[PDFNames.Type] = PDFNames.ExtGState;
				exGState[PDFNames.CA] = new PDFCosNumber(this.Opacity);
				exGState[PDFNames.ca] = new PDFCosNumber(this.Opacity);

				PDFCosDictionary eg = new PDFCosDictionary();
				eg["gs"] = exGState;

				resources[PDFNames.ExtGState] = eg;

				// Selects the "gs" ExtGState entry defined just above, applying the same opacity
				// to stroking (CA) and non-stroking (ca) operations.
				drawingOperatorsPrefix = "/gs gs\n";
			}
 
			streamContainer[PDFNames.Resources] = resources;

			// Set Bounding box
			double[] val = new double[4]{0.0,0.0,20.0,20.0};
 
			streamContainer[PDFNames.BBox] = new PDFCosArray(val);

			streamContainer.InternalStream = new PDFBlockStream();

			ToolboxService.SortEmulator(streamContainer.InternalStream, drawingOperatorsPrefix);

			// Stroke operators
			int offset = this.OutlineColor.BuildForm(this.doubleBuffer,0);
			ToolboxService.ShowPane(streamContainer.InternalStream,this.doubleBuffer,0,offset,true);

			// Fill operators 
			if(this.InteriorColor != null)
			{
				// Reuses the same buffer from position 0; the false flag corresponds to the fill
				// step, which is skipped when /C is absent.
				offset = this.InteriorColor.BuildForm(this.doubleBuffer,0);
				ToolboxService.ShowPane(streamContainer.InternalStream,this.doubleBuffer,0,offset,false);
			}

			// Each icon appends its own fixed path operators; an unrecognised name leaves only the
			// colour operators in the stream.
			switch(this.Icon)
			{
				case PDFTextAnnotationIcon.Comment:
					ToolboxService.SortEmulator(streamContainer.InternalStream, commentIconOperators);
					break;
				case PDFTextAnnotationIcon.Check:
					ToolboxService.SortEmulator(streamContainer.InternalStream, checkIconOperators);
					break;
				case PDFTextAnnotationIcon.RightArrow:
				// Both arrow names share one drawing.
				case PDFTextAnnotationIcon.RightPointer:
					ToolboxService.SortEmulator(streamContainer.InternalStream, rightArrowIconOperators);
					break;
				case PDFTextAnnotationIcon.Help:
					ToolboxService.SortEmulator(streamContainer.InternalStream, helpIconOperators);
					break;
				case PDFTextAnnotationIcon.Insert:
					ToolboxService.SortEmulator(streamContainer.InternalStream, insertIconOperators);
					break;
				case PDFTextAnnotationIcon.Key:
					ToolboxService.SortEmulator(streamContainer.InternalStream, keyIconOperators);
					break;
				case PDFTextAnnotationIcon.Paragraph:
					ToolboxService.SortEmulator(streamContainer.InternalStream, paragraphIconOperators);
					break;
				case PDFTextAnnotationIcon.UpArrow:
					ToolboxService.SortEmulator(streamContainer.InternalStream, upArrowIconOperators);
					break;
				case PDFTextAnnotationIcon.UpLeftArrow:
					ToolboxService.SortEmulator(streamContainer.InternalStream, upLeftArrowIconOperators);
					break;
				case PDFTextAnnotationIcon.Note:
					ToolboxService.SortEmulator(streamContainer.InternalStream, noteIconOperators);
					break;
				case PDFTextAnnotationIcon.Cross:
					ToolboxService.SortEmulator(streamContainer.InternalStream, crossIconOperators);
					break;
				case PDFTextAnnotationIcon.NewParagraph:
					ToolboxService.SortEmulator(streamContainer.InternalStream, newParagraphIconOperators);
					break;
				case PDFTextAnnotationIcon.Star:
					ToolboxService.SortEmulator(streamContainer.InternalStream, starIconOperators);
					break;
				case PDFTextAnnotationIcon.Circle:
					ToolboxService.SortEmulator(streamContainer.InternalStream, circleIconOperators);
					break;
				default:
					// The extra name is not a compile-time constant, so it is matched here rather
					// than by a case label.
					if(this.Icon == TreeNodeStack.SortEmulator(580478))
					{
						ToolboxService.SortEmulator(streamContainer.InternalStream, extraIconOperators);
					}
					break;
				
			}
			
			// Compress drawing operators
			streamContainer.InternalStream = Filter.UncheckAspect(streamContainer.InternalStream);
			// The stream data was passed through Filter.UncheckAspect just before this, and the
			// /Filter entry declares it as FlateDecode for readers.
			streamContainer[PDFNames.Filter] = PDFNames.FlateDecode;
			
			// Build the appearance dictionary
			PDFCosDictionary apDict = new PDFCosDictionary();
			apDict[PDFNames.N] = streamContainer;

			// set /AP
			this.QuoteComponent[PDFNames.AP] = apDict;

			// Keeps NormalAppearance in step with the /AP entry written just above.
			this.appearance = new PDFAnnotationAppearance(streamContainer);
		}

	}

	/// <summary>
	/// String names for the standard text annotation icons, used both when writing /Name and in
	/// PublishEmulator's switch.
	/// </summary>
	public class PDFTextAnnotationIcon
	{
		
		public const string Comment = "Comment";
		public const string Check = "Check";
		public const string Circle = "Circle";
		public const string Cross = "Cross";
		public const string Help = "Help";
		public const string Insert = "Insert";
		public const string Key = "Key";
		public const string NewParagraph = "NewParagraph";
		public const string Note = "Note";
		public const string Paragraph = "Paragraph";

		public const string RightArrow = "RightArrow";
		public const string RightPointer = "RightPointer";
		public const string Star = "Star";
		public const string UpArrow = "UpArrow";
		public const string UpLeftArrow = "UpLeftArrow";
		
		public PDFTextAnnotationIcon()
		{
		}

		/// <summary>
		/// Returns true only for exact, case-sensitive matches against the listed names plus one
		/// extra name; RightPointer is not among them.
		/// </summary>
		internal static bool IsSupportedIcon(string iconName)
		{
			bool supported = false;
			if(	iconName == PDFTextAnnotationIcon.RightArrow 	
				|| iconName == PDFTextAnnotationIcon.Comment					
				|| iconName == PDFTextAnnotationIcon.Help					
				|| iconName == PDFTextAnnotationIcon.Insert					
				|| iconName == PDFTextAnnotationIcon.Key					
				|| iconName == PDFTextAnnotationIcon.Paragraph					
				|| iconName == PDFTextAnnotationIcon.UpArrow					
				|| iconName == PDFTextAnnotationIcon.UpLeftArrow					
				|| iconName == PDFTextAnnotationIcon.Note					
				|| iconName == PDFTextAnnotationIcon.Star					
				|| iconName == PDFTextAnnotationIcon.Cross					
				|| iconName == PDFTextAnnotationIcon.NewParagraph					
				|| iconName == PDFTextAnnotationIcon.Circle					
				|| iconName == PDFTextAnnotationIcon.Check				
				|| iconName == TreeNodeStack.SortEmulator(580478)
			  )
			{
				supported = true;
			}

			return supported;

		}



	}



}
