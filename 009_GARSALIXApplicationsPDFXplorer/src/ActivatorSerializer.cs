/*
 * Wraps one PdfDictionary as an entry of a MenuItemLoader, reading and writing its entries
 * directly through properties. The string properties, a two-valued BookmarkQueue and an optional
 * ToolboxResolver of children all map to entries in that dictionary. The internal constructor
 * adopts an existing dictionary and picks up any children stored in it. The public constructor
 * starts from a new ReferenceManager and fills two entries. String setters wrap values in
 * SolutionService, and the child list is kept in a field and mirrored back into the dictionary
 * when assigned.
 */
using System;
using System.Windows.Forms;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Represents a bookmark in an <see cref="MenuItemLoader"/>.
	/// </summary>
	public class ActivatorSerializer
	{
		#region Fields
		/// <summary>
		/// Backing store for every property; MenuItemLoader locates this entry in its array by this
		/// object through SearchFile.
		/// </summary>
		private PdfDictionary dictionary;
		/// <summary>
		/// Stays null when the dictionary has no PdfDictionary under generatorDisposed.
		/// </summary>
		private ToolboxResolver children = null;
		#endregion // Fields 
		
		#region Construction
		/// <summary>
		/// Constructs a default instance of the <see cref="ActivatorSerializer"/> class.
		/// </summary>
		public ActivatorSerializer()
			: this(new ReferenceManager())
		{
			// Runs after the chained constructor has stored the new dictionary, so these writes
			// land in it.
			this.dictionary[AspectSettings.dataCount] = AspectSettings.activeWindow; 
			// Goes through the setter, which stores the text as a SolutionService under
			// childOptions.
			this.ToggleAssistant = LineManager.ExtractControl(2778);
		}

		internal ActivatorSerializer(PdfDictionary source)
		{
			this.dictionary = source;

			// Children found under generatorDisposed are wrapped in a two-entry array,
			// namesPosition then the list, matching what DeployEditor stores back from position 1.
			PdfDictionary kidsDisplay = source[AspectSettings.generatorDisposed] as PdfDictionary;
			// A missing entry, or one that is not a PdfDictionary, leaves children null.
			if (kidsDisplay != null)
			{
				PdfArray kidsArray = new PdfArray(); 
				kidsArray.CheckDeployment(AspectSettings.namesPosition); 
				kidsArray.CheckDeployment(kidsDisplay); 
				this.children = new ToolboxResolver(kidsArray); 
			}
		}
		#endregion // Construction
	
		#region Properties

		internal PdfDictionary SearchFile
		{
			get { return this.dictionary; }
			set { this.dictionary = value; }
		}

		public BookmarkQueue RebuildToolbar
		{
			get 
			{
				// Above is also what comes back when the stored string matches neither compared
				// value.
				BookmarkQueue value = BookmarkQueue.Above;
				string dir = this.dictionary.BuildEmulator(LineManager.ExtractControl(2474), "");
				if (dir == LineManager.ExtractControl(2479))
				{
					value = BookmarkQueue.Above;
				}
				else if (dir == LineManager.ExtractControl(2498))
				{
					value = BookmarkQueue.Sibling;
				}

				return value; 
			}
			set
			{
				// Default is rejected first; any other value outside Above and Sibling falls
				// through the switch and leaves the dictionary unchanged.
				if (value == BookmarkQueue.Default)
				{
					throw new ArgumentOutOfRangeException(LineManager.ExtractControl(2519), LineManager.ExtractControl(2528));
				}
				switch (value) 
				{
					case BookmarkQueue.Above:
						this.dictionary[AspectSettings.managerHeader] = AspectSettings.valuesLength; 
						break;
					case BookmarkQueue.Sibling:
						this.dictionary[AspectSettings.managerHeader] = AspectSettings.versionEnabled; 
						break;
				}
			}
		}

		/// <summary>
		/// Gets or sets the label for this bookmark.
		/// </summary>
		public string ToggleDialog
		{
			get { return this.dictionary.BuildEmulator(LineManager.ExtractControl(2603), null); }
			set 
			{
				// Null is written straight through instead of being wrapped in a SolutionService;
				// BuildFile and DeleteDomain follow the same rule.
				if (value == null)
				{
					this.dictionary[AspectSettings.nodeAvailable] = null; 
				}
				else
				{
					this.dictionary[AspectSettings.nodeAvailable] = new SolutionService(value);
				}
			}
		}

		public string ToggleAssistant
		{
			get { return this.dictionary.BuildEmulator(LineManager.ExtractControl(2636), null); }
			set
			{
				// Unlike the other string properties, an empty string is rejected as well, and
				// both cases throw ArgumentNullException.
				if (String.IsNullOrEmpty(value))
				{
					throw new ArgumentNullException(LineManager.ExtractControl(2689));
				}
				else
				{
					this.dictionary[AspectSettings.childOptions] = new SolutionService(value);
				}
			}
		}

		public string BuildFile
		{
			get { return this.dictionary.BuildEmulator(LineManager.ExtractControl(2740), null); }
			set
			{
				if (value == null)
				{
					this.dictionary[AspectSettings.nextNode] = null; 
				}
				else
				{
					this.dictionary[AspectSettings.nextNode] = new SolutionService(value); 
				}
			}
		}

		public string DeleteDomain
		{
			get { return this.dictionary.BuildEmulator(LineManager.ExtractControl(2767), null); }
			set
			{
				if (value == null)
				{
					this.dictionary[AspectSettings.parentVersion] = null; 
				}
				else
				{
					this.dictionary[AspectSettings.parentVersion] = new SolutionService(value);
				}
			}
		}

		public ToolboxResolver DeployEditor
		{
			get { return this.children; }
			set 
			{
				this.children = value;
				// The dictionary receives element 1 of the resolver's AllocateTemplate, not the
				// resolver itself; null clears generatorDisposed.
				if (this.children == null)
				{
					this.dictionary[AspectSettings.generatorDisposed] = null; 
				}
				else
				{
					this.dictionary[AspectSettings.generatorDisposed] = this.children.AllocateTemplate[1];
				}
			}
		}
		#endregion // Properties
	}
}
