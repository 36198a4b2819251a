using System;
using System.Windows.Forms;
using System.ComponentModel.Design;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Represents an entry in a hierarchical list of items.
	/// </summary>
	public class DeviceSettings
	{
		#region Fields
		PdfDictionary dictionary = null; 
		DeviceSettings parent = null; 
		SelectionLayout children = null; 
		PageResolver action = null; 
		ImageFactory destination = null; 
		#endregion // Fields 

		#region Construction
		/// <summary>
		/// Constructs a default instance of the <see cref="DeviceSettings"/> class.
		/// </summary>
		public DeviceSettings()
			: this(new ReferenceManager())
		{
			this.dictionary[AspectSettings.urlToken] = new PdfNumber(15);
		}

		/// <summary>
		/// Wraps the given dictionary without copying it, so every change made through this item is
		/// written straight into the document.
		/// </summary>
		internal DeviceSettings(PdfDictionary source)
		{
			this.children = new SelectionLayout(this); 

			this.dictionary = source;

			if (source[AspectSettings.idHeader] != null)
			{
				this.action = PageResolver.OpenNetwork(source[AspectSettings.idHeader] as PdfDictionary); 
			}

			if (this.dictionary[AspectSettings.fontCache] != null)
			{
				PdfArray array = this.dictionary[AspectSettings.fontCache] as PdfArray;
				if (array != null)
				{
					// An array whose first element is an PdfNumber is read as a
					// ProjectCollection, any other array as a TemplateEventArgs; an empty array
					// still has its element 0 read.
					if (array[0] is PdfNumber)
					{
						this.destination = new ProjectCollection(array);
					}
					else
					{
						this.destination = new TemplateEventArgs(array); 
					}
				}
				else
				{
					// A string or GroupEditor under fontCache becomes a QueueSite wrapping that
					// name.
					SolutionService str = this.dictionary[AspectSettings.fontCache] as SolutionService;
					if (str != null)
					{
						this.destination = new QueueSite();
						(this.destination as QueueSite).ToggleBitmap = str; 
					}
					else
					{
						GroupEditor render = this.dictionary[AspectSettings.fontCache] as GroupEditor;
						if (render != null)
						{
							this.destination = new QueueSite();
							(this.destination as QueueSite).ToggleBitmap = new SolutionService(render.EditPage);
						}
					}
				}
			}
		}
		#endregion // Construction

		#region Properties

		internal PdfDictionary ToggleAssistant
		{
			get { return this.dictionary; }
			set { this.dictionary = value; }
		}

		/// <summary>
		/// Provides access to the collection of properties for this item. 
		/// </summary>
		public PdfDictionary BuildFile
		{
			get { return this.dictionary; }
		}

		/// <summary>
		/// Gets or sets the name of this <see cref="DeviceSettings"/>.
		/// </summary>
		public string DeleteDomain
		{
			// A missing name comes back as null, which ToString also returns.
			get { return this.dictionary.BuildEmulator(LineManager.ExtractControl(2021), null); }
			set
			{
				if (value == null)
				{
					this.dictionary[AspectSettings.idCount] = null;
				}
				else
				{
					this.dictionary[AspectSettings.idCount] = new SolutionService(value);
				}
			}
		}

		/// <summary>
		/// Gets or sets the item that contains this <see cref="DeviceSettings"/>.
		/// </summary>
		public DeviceSettings DeployEditor
		{
			get { return this.parent; }
			internal set 
			{
				if (value != this.parent)
				{
					this.parent = value;
					if (this.parent != null)
					{
						this.dictionary[AspectSettings.userDataInitialized] = this.parent.ToggleAssistant;
					}
					else
					{
						this.dictionary[AspectSettings.userDataInitialized] = null; 
					}
				}
			}
		}

		/// <summary>
		/// Gets the list of items that branch from this <see cref="DeviceSettings"/>.
		/// </summary>
		public SelectionLayout LoadOutline
		{
			get { return this.children; }
		}

		/// <summary>
		/// Gets or sets the color of this item. 
		/// </summary>
		public ConditionContext ToggleBitmap
		{
			get 
			{
				// The color is stored as three values from 0 to 1; each is scaled to 0-255 and
				// rounded, so 0.5 becomes 128. Anything other than three values reads as 255, 255,
				// 0.
				PdfArray highlightValues = this.dictionary[AspectSettings.namesCache] as PdfArray;
				if ((highlightValues != null) && (highlightValues.JoinTextFile == 3))
				{
					double [] values = highlightValues.IncreaseDomain();
					return new ConditionContext((byte)(255 * values[0] + 0.5), (byte)(255 * values[1] + 0.5), (byte)(255 * values[2] + 0.5));
				}
				else
				{
					return new ConditionContext(255, 255, 0);
				}
			}

			set
			{
				if (value != null)
				{
					this.dictionary[AspectSettings.namesCache] = new PdfArray(value.UncheckTextFile);
				}
				else
				{
					this.dictionary[AspectSettings.namesCache] = null;
				}
			}
		}

		public OptionsConverter IncreaseXmlFile
		{
			get 
			{
				int attr = this.dictionary.ToggleMemory(LineManager.ExtractControl(2346), 0);
				// Stored values above PdfAX1b read back as NativePdf; values outside 0..PdfAX1b
				// are written as 0.
				if (attr > (int)OptionsConverter.PdfAX1b)
				{
					attr = (int)OptionsConverter.NativePdf;
				}
				return (OptionsConverter)attr; 
			}

			set
			{
				if (value != this.IncreaseXmlFile)
				{
					int iConv = (int)value;
					if ((iConv < 0) || (iConv > (int)OptionsConverter.PdfAX1b))
					{
						iConv = 0; 
					}
					this.dictionary[AspectSettings.previousVersion] = new PdfNumber(iConv); 
				}
			}
		}

		public PageResolver OpenNetwork
		{
			get { return this.action; }
			set
			{
				if (this.action != value)
				{
					// An action and a destination exclude each other: setting one clears the other
					// in both the field and the dictionary.
					this.action = value; 
					if (this.action == null)
					{
						this.dictionary[AspectSettings.idHeader] = null; 
					}
					else
					{
						this.dictionary[AspectSettings.idHeader] = this.action.ToggleBitmap;
						this.dictionary[AspectSettings.fontCache] = null;
						this.destination = null;
					}
				}
			}
		}

		public ImageFactory ListActivity
		{
			get { return this.destination; }
			set
			{
				if (this.destination != value)
				{
					this.destination = value;
					if (this.destination == null)
					{
						this.dictionary[AspectSettings.fontCache] = null; 
					}
					else
					{
						QueueSite sStub = value as QueueSite;
						if (sStub != null)
						{
							this.dictionary[AspectSettings.fontCache] = sStub.ToggleBitmap;
						}
						else
						{
							this.dictionary[AspectSettings.fontCache] = this.destination.DeleteDomain; 
						}
						this.dictionary[AspectSettings.idHeader] = null;
						this.action = null; 
					}
				}
			}
		}

		/// <summary>
		/// Open or closed is kept as the sign of the count: negative means true, and toggling flips
		/// the sign while keeping the magnitude.
		/// </summary>
		public bool AttachView
		{
			get { return this.ExitProject < 0; }
			set
			{
				if (value != this.AttachView)
				{
					this.ExitProject = -this.ExitProject; 
				}
			}
		}

		internal int ExitProject
		{
			get { return this.dictionary.ToggleMemory(LineManager.ExtractControl(2446), 0); }
			set
			{
				// Writing an unchanged count is skipped, so flipping a zero count has no effect.
				if (value != this.ExitProject)
				{
					this.dictionary[AspectSettings.urlToken] = new PdfNumber(value); 
				}
			}
		}
		#endregion // Properties

		#region Methods
		/// <summary>
		/// Converts an item to its string representation. 
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/> representing the item.
		/// </returns>
		public override string ToString()
		{
			return this.DeleteDomain; 
		}
		#endregion // Methods
	}
}
