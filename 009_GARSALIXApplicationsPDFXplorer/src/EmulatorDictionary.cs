/*
 * Holds four parallel arrays that describe a run of items, plus a shared XmlFileHelper value and a
 * flag. Three arrays hold values copied from PcitureHelper (ExitProject, AttachView and
 * ListActivity), and the fourth holds PluginType values. One constructor builds the arrays from
 * PcitureHelper and PluginType arrays, and the other copies a slice out of existing arrays.
 * AttachView uses the slicing constructor to split the whole into sub-dictionaries, and
 * IncreaseXmlFile totals the PluginType values.
 */
using System.Collections.Generic;
using System;
#region GARSALIX.Applications.PDFXplorer -> EmulatorDictionary
namespace GARSALIX.Applications.PDFXplorer 
{
	internal class EmulatorDictionary
	{
		#region Field
		private XmlFileHelper keywordsID;
		private byte[] windowAvailable;
		/// <summary>
		/// Indexed in parallel with lastHandler, windowAvailable and previousLock, so position i in
		/// each array describes the same item.
		/// </summary>
		private int[] firstCategory;                 
		private int[] lastHandler;
		private PluginType[] previousLock;
		private bool uriSet;
		#endregion

		#region Constructor
		/// <summary>
		/// firstCategory is the item count and sizes every array. keywordsID must have that many
		/// entries, and windowAvailable must hold enough PluginType values from its looked-up start
		/// offset, or Array.Copy throws ArgumentException.
		/// </summary>
		internal EmulatorDictionary(PcitureHelper[] keywordsID, PluginType[] windowAvailable, int firstCategory)
		{
			this.keywordsID = (XmlFileHelper)QueueHelper.SearchFile(1437254);
			this.lastHandler = new int[firstCategory];
			this.firstCategory = new int[firstCategory];
			this.windowAvailable = new byte[firstCategory];

			for (int i = QueueHelper.SearchFile(1437258); i < this.lastHandler.Length; i += QueueHelper.SearchFile(1437262)) 
			{
				this.firstCategory[i] = keywordsID[i].ExitProject;
				this.lastHandler[i] = keywordsID[i].AttachView;
				this.windowAvailable[i] = keywordsID[i].ListActivity;
			}

			this.previousLock = new PluginType[firstCategory];
			Array.Copy(windowAvailable, QueueHelper.SearchFile(1437266), this.previousLock, QueueHelper.SearchFile(1437270), firstCategory);
		}

		/// <summary>
		/// Slicing constructor: copies uriSet entries, starting at source offset previousLock, from
		/// each of the four arrays into fresh arrays of length uriSet. The arguments come in the
		/// order AttachView passes them: ExitProject values, AttachView values, ListActivity bytes,
		/// then PluginType values.
		/// </summary>
		internal EmulatorDictionary(int[] keywordsID, int[] windowAvailable, byte[] firstCategory, PluginType[] lastHandler, int previousLock, int uriSet)
		{
			this.keywordsID = (XmlFileHelper)QueueHelper.SearchFile(1437274);
			this.firstCategory = new int[uriSet];
			this.lastHandler = new int[uriSet];
			this.windowAvailable = new byte[uriSet];
			Array.Copy(keywordsID, previousLock, this.firstCategory, QueueHelper.SearchFile(1437278), uriSet);
			Array.Copy(windowAvailable, previousLock, this.lastHandler, QueueHelper.SearchFile(1437282), uriSet);
			Array.Copy(firstCategory, previousLock, this.windowAvailable, QueueHelper.SearchFile(1437286), uriSet);
			this.previousLock = new PluginType[uriSet];
			Array.Copy(lastHandler, previousLock, this.previousLock, QueueHelper.SearchFile(1437290), uriSet);
		}
		#endregion

		#region Properties
		internal XmlFileHelper BuildFile
		{
			get
			{
				return this.keywordsID;
			}
			set
			{
				this.keywordsID = value;
			}
		}

		internal byte[] DeleteDomain
		{
			get
			{
				return this.windowAvailable;
			}
		}
		
		internal int[] DeployEditor
		{
			get
			{
				return this.firstCategory;
			}
		}
		
		internal int[] LoadOutline
		{
			get
			{
				return this.lastHandler;
			}
		}
		
		internal PluginType[] ToggleBitmap
		{
			get
			{
				return this.previousLock;
			}
		}

		internal double IncreaseXmlFile
		{ 
			get
			{
				// Starts from a looked-up double and adds the DeployEditor value of each
				// PluginType the loop visits.
				double d = QueueHelper.ToggleAssistant(1437174);

				for (int i = QueueHelper.SearchFile(1437182); i < this.previousLock.Length; i += QueueHelper.SearchFile(1437186)) 
				{
					d += this.previousLock[i].DeployEditor; 
				}

				return d;
			}
		}

		internal bool OpenNetwork
		{
			get
			{
				// The byte array is inspected only when its length equals a looked-up value; any
				// other length yields a fixed looked-up flag instead.
				return this.windowAvailable.Length != QueueHelper.SearchFile(1437190)
					? QueueHelper.SearchFile(1437202) != 0
					: this.windowAvailable[QueueHelper.SearchFile(1437194)] > QueueHelper.SearchFile(1437198);
			}
		}

		internal bool ListActivity
		{
			get
			{
				return this.uriSet;
			}
			set
			{
				this.uriSet = value;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Splits the items into slices while scanning. Entries whose ListActivity byte is not
		/// above the threshold build up a pending run, tracked by fromIndex and count. An entry
		/// above the threshold first flushes any pending run as one slice, then becomes a slice of
		/// its own starting at its index.
		/// </summary>
		internal List<EmulatorDictionary> AttachView()
		{
			List<EmulatorDictionary> jbig2SymbolDictionaryList = new List<EmulatorDictionary>();
			EmulatorDictionary jbig2SymbolDictionary;

			int fromIndex = QueueHelper.SearchFile(1437206);
			int count = QueueHelper.SearchFile(1437210);

			for (int i = QueueHelper.SearchFile(1437214); i < this.lastHandler.Length; i += QueueHelper.SearchFile(1437242))
			{
				if (this.windowAvailable[i] > QueueHelper.SearchFile(1437218)) 
				{
					if (count > QueueHelper.SearchFile(1437222)) 
					{
						jbig2SymbolDictionary = new EmulatorDictionary(this.firstCategory, this.lastHandler, this.windowAvailable, this.previousLock, fromIndex, count);
						// Run slices inherit the ListActivity flag, while the single-entry slices
						// built below receive only the XmlFileHelper value.
						jbig2SymbolDictionary.ListActivity = this.uriSet;
						jbig2SymbolDictionary.keywordsID = this.keywordsID;
						jbig2SymbolDictionaryList.Add(jbig2SymbolDictionary);
						count = QueueHelper.SearchFile(1437226);
					}

					jbig2SymbolDictionary = new EmulatorDictionary(this.firstCategory, this.lastHandler, this.windowAvailable, this.previousLock, i, QueueHelper.SearchFile(1437230));
					jbig2SymbolDictionary.keywordsID = this.keywordsID;
					jbig2SymbolDictionaryList.Add(jbig2SymbolDictionary);
				}
				else 
				{ 
					if (count == QueueHelper.SearchFile(1437234))
					{ 
						fromIndex = i;
					}

					count += QueueHelper.SearchFile(1437238);
				}
			}

			// Flushes a run still pending when the scan ends, so trailing entries are kept.
			if (count > QueueHelper.SearchFile(1437246))
			{
				jbig2SymbolDictionary = new EmulatorDictionary(this.firstCategory, this.lastHandler, this.windowAvailable, this.previousLock, fromIndex, count);
				jbig2SymbolDictionary.ListActivity = this.uriSet;
				jbig2SymbolDictionary.keywordsID = this.keywordsID;
				jbig2SymbolDictionaryList.Add(jbig2SymbolDictionary);
				count = QueueHelper.SearchFile(1437250);
			}

			return jbig2SymbolDictionaryList;
		}
		#endregion
	}
}
#endregion
