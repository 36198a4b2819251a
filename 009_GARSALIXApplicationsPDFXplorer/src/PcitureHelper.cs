/*
 * Stores one item's attributes: an int value that ToString shows, several int and byte fields, and
 * two 16-bit words, uriSet and urlCollection, that methods read and update as packed bit fields.
 * urlLength holds two more packed parts. SearchLine derives uriSet from the int value and marks
 * bits in a GlyphBuffer, and the other methods test, set, clear or shift sub-fields of those
 * words. The nested classes are small predicates and a comparer over instances, built on
 * OpenStream, ResolvePane, EditMenu and DisconnectBitmap.
 */
using System.Collections.Generic;
#region GARSALIX.Applications.PDFXplorer -> PcitureHelper
namespace GARSALIX.Applications.PDFXplorer 
{
	public class PcitureHelper
	{
		#region  Constants 
		internal const int nextUrl = 0x10;

		/// <summary>
		/// Base predicate over a pair of instances; it returns a fixed looked-up answer and is
		/// overridden by ClientContext and NetworkHelper.
		/// </summary>
		internal class CommandStack
		{
			#region Methods
			internal virtual bool ExtractControl(PcitureHelper symbol1, PcitureHelper symbol2)
			{
				return QueueHelper.SearchFile(2676703) != 0;
			}
			#endregion
		}

		internal class ClientContext : CommandStack
		{
			#region Methods
			internal override bool ExtractControl(PcitureHelper symbol1, PcitureHelper symbol2)
			{
				// Only the second instance's OpenStream bit decides the result; symbol1 plays no
				// part.
				return symbol2.OpenStream();
			}
			#endregion
		}

		internal class NetworkHelper : CommandStack
		{
			#region Methods
			internal override bool ExtractControl(PcitureHelper symbol1, PcitureHelper symbol2)
			{
				return symbol1.ResolvePane == symbol2.ResolvePane;
			}
			#endregion
		}

		internal class AddinEditor : IComparer<PcitureHelper>
		{
			#region Methods
			/// <summary>
			/// Orders instances by DisconnectBitmap, returning one of three looked-up results for
			/// less, equal and greater. A null x or y throws NullReferenceException.
			/// </summary>
			public int Compare(PcitureHelper x, PcitureHelper y)
			{
				int baseIndex1 = x.DisconnectBitmap();
				int baseIndex2 = y.DisconnectBitmap();

				return baseIndex1 < baseIndex2 ? QueueHelper.SearchFile(2676715) : baseIndex1 == baseIndex2 ? QueueHelper.SearchFile(2676711) : QueueHelper.SearchFile(2676707);
			}
			#endregion
		}

		public class SolutionLayout
		{
			/// <summary>
			/// Single-instance predicate with a fixed looked-up answer; QueueSet overrides it to
			/// use EditMenu.
			/// </summary>
			internal virtual bool ExtractControl(PcitureHelper refinementSegment)
			{
				return QueueHelper.SearchFile(2676719) != 0;
			}
		}

		public class QueueSet : SolutionLayout
		{
			internal override bool ExtractControl(PcitureHelper refinementSegment)
			{
				return refinementSegment.EditMenu();
			}
		}
		#endregion

		#region Fields
		private byte keywordsID;
		private int windowAvailable; 
		private int firstCategory;
		private int lastHandler;
		private int previousLock;
		/// <summary>
		/// uriSet has no property of its own. It is written by SearchLine, EnableWindow and the
		/// bit-field methods below, and each cast to short keeps only the low 16 bits of the int
		/// result.
		/// </summary>
		private short uriSet;
		private short urlCollection;
		private byte urlLength;
		private byte firstPropStore;
		private byte linePosition;
		private byte managerCache;
		private int activeWrapper;
		#endregion

		#region Constructors
		internal PcitureHelper()
		{           
		}

		internal PcitureHelper(PcitureHelper keywordsID)
		{
			this.EnableWindow(keywordsID);
		}
		#endregion

		#region Properties
		internal byte ListActivity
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

		internal int AttachView
		{
			get
			{
				return this.windowAvailable;
			}
			set
			{
				this.windowAvailable = value;
			}
		}

		internal int ExitProject
		{
			get
			{
				return this.firstCategory;
			}
			set
			{
				this.firstCategory = value;
			}
		}

		internal int CheckBookmark
		{
			get
			{
				return this.lastHandler;
			}
			set
			{
				this.lastHandler = value;
			}
		}

		internal int ResolvePane
		{
			get
			{
				return this.previousLock;
			}
			set
			{
				this.previousLock = value;
			}
		}

		internal short OpenOutline
		{
			get
			{
				return this.urlCollection;
			}
			set
			{
				this.urlCollection = value;
			}
		}

		internal byte JoinStub
		{
			get
			{
				return this.urlLength;
			}
			set
			{
				this.urlLength = value;
			}
		}

		internal byte FormatTextFile
		{
			get
			{
				return this.firstPropStore;
			}
			set
			{
				this.firstPropStore = value;
			}
		}

		/// <summary>
		/// DisableOutline, PublishReference, BatchBuildToolbar, IncreaseForm and NavigateAssembly
		/// all read and write linePosition, so setting any one of them changes the others.
		/// </summary>
		internal byte DisableOutline
		{
			get
			{
				return this.linePosition;
			}
			set
			{
				this.linePosition = value;
			}
		}

		/// <summary>
		/// SortEmulator, BuildDevice, SaveComponent and UncheckTextFile all share managerCache in
		/// the same way.
		/// </summary>
		internal byte SortEmulator
		{
			get
			{
				return this.managerCache;
			}
			set
			{
				this.managerCache = value;
			}
		}

		internal byte PublishReference
		{
			get
			{
				return this.linePosition;
			}
			set
			{
				this.linePosition = value;
			}
		}

		internal byte BatchBuildToolbar
		{
			get
			{
				return this.linePosition;
			}
			set
			{
				this.linePosition = value;
			}
		}

		internal byte BuildDevice
		{
			get
			{
				return this.managerCache;
			}
			set
			{
				this.managerCache = value;
			}
		}

		internal byte IncreaseForm
		{
			get
			{
				return this.linePosition;
			}
			set
			{
				this.linePosition = value;
			}
		}

		internal byte SaveComponent
		{
			get
			{
				return this.managerCache;
			}
			set
			{
				this.managerCache = value;
			}
		}

		internal byte NavigateAssembly
		{
			get
			{
				return this.linePosition;
			}
			set
			{
				this.linePosition = value;
			}
		}

		internal byte UncheckTextFile
		{
			get
			{
				return this.managerCache;
			}
			set
			{
				this.managerCache = value;
			}
		}

		internal int AllocateNode
		{
			get
			{
				return this.activeWrapper;
			}
			set
			{
				this.activeWrapper = value;
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Returns AttachView's value in decimal form; no other field appears in the text.
		/// </summary>
		public override string ToString()
		{
			return this.windowAvailable.ToString();
		}

		/// <summary>
		/// Copies all twelve fields from the given instance, including uriSet and urlCollection, so
		/// the copy constructor yields identical state. A null argument throws
		/// NullReferenceException.
		/// </summary>
		internal void EnableWindow(PcitureHelper keywordsID)
		{
			this.windowAvailable = keywordsID.windowAvailable;
			this.keywordsID = keywordsID.ListActivity;
			this.firstCategory = keywordsID.ExitProject;
			this.lastHandler = keywordsID.lastHandler;
			this.previousLock = keywordsID.previousLock;
			this.uriSet = keywordsID.uriSet;
			this.urlCollection = keywordsID.urlCollection;
			this.urlLength = keywordsID.urlLength;
			this.firstPropStore = keywordsID.firstPropStore;
			this.linePosition = keywordsID.linePosition;
			this.managerCache = keywordsID.managerCache;
			this.activeWrapper = keywordsID.activeWrapper;
		}
		
		/// <summary>
		/// Rebuilds uriSet from the int value (AttachView), starting from
		/// DriveDictionary.LoadOutline's result. Only inside the outer test does it OR in further
		/// bits and set bits in the buffer's pathCollection. Within the ToggleBitmap branch, the
		/// else-if chain applies at most one of its five cases, checked in order.
		/// </summary>
		internal void SearchLine(GlyphBuffer keywordsID)
		{
			int baseIndex0 = DriveDictionary.LoadOutline(this.windowAvailable);
			int baseIndex1 = baseIndex0;

			if ((this.windowAvailable < QueueHelper.SearchFile(1437294) ? 1 : 0) == QueueHelper.SearchFile(1437298))
			{
				keywordsID.pathCollection |= QueueHelper.SearchFile(1437302);
				
				if (DriveDictionary.ToggleBitmap(this.windowAvailable))
				{
					keywordsID.pathCollection |= QueueHelper.SearchFile(1437306);

					baseIndex1 |= QueueHelper.SearchFile(1437310);

					if (this.windowAvailable == QueueHelper.SearchFile(1437314))
					{         
						baseIndex1 |= QueueHelper.SearchFile(1437318);
					}
					else if ((long)this.windowAvailable == (long)QueueHelper.SearchFile(1437322))
					{
						baseIndex1 |= QueueHelper.SearchFile(1437326);
					}
					else if (RegistryConverter.ToggleDialog(this.windowAvailable, QueueHelper.SearchFile(1437330), 
													 QueueHelper.SearchFile(1437334), 
													 QueueHelper.SearchFile(1437338), 
													 QueueHelper.SearchFile(1437342)))
					{         
						baseIndex1 |= QueueHelper.SearchFile(1437346);
					}
					else if (RegistryConverter.ToggleDialog(this.windowAvailable, QueueHelper.SearchFile(1437350), 
													 QueueHelper.SearchFile(1437354)))
					{         
						baseIndex1 |= QueueHelper.SearchFile(1437358);
					}
					else if ((long)this.windowAvailable == (long)QueueHelper.SearchFile(1437362))
					{
						keywordsID.pathCollection |= QueueHelper.SearchFile(1437366);

						baseIndex1 |= QueueHelper.SearchFile(1437370);
					}

				}

				// Tests baseIndex0, the unchanged LoadOutline result, rather than the bits added
				// above. When the test passes, DriveDictionary.OpenNetwork's value is shifted into
				// a higher part of the word.
				if (ReferenceSerializer.SearchLine(baseIndex0))
				{
					baseIndex1 |= QueueHelper.SearchFile(1437374);
					baseIndex1 |= DriveDictionary.OpenNetwork(this.windowAvailable) << QueueHelper.SearchFile(1437378);
				}
			}
			
			// If the outer test failed, this stores just the LoadOutline result.
			this.uriSet = (short)baseIndex1;		
		}

		/// <summary>
		/// Extracts one sub-field of uriSet by masking. CopyProcess and GenerateView compare it
		/// against fixed values to decide how other bits are read.
		/// </summary>
		internal int SelectResource() 
		{
			return this.uriSet & QueueHelper.SearchFile(1437382);
		}

		/// <summary>
		/// Keeps only the masked bits of uriSet and ORs in the argument without masking it.
		/// </summary>
		internal void GenerateRegistry(int keywordsID)
		{
			this.uriSet = (short)(keywordsID | this.uriSet & QueueHelper.SearchFile(1437386));
		}

		/// <summary>
		/// When ExitDevice holds, returns the bits above the shift point; otherwise it returns a
		/// looked-up default. Because &gt;&gt; on the promoted int is arithmetic, a negative uriSet
		/// gives a negative result. AddinEditor sorts by this value.
		/// </summary>
		internal int DisconnectBitmap()
		{
			return this.ExitDevice() ? this.uriSet >> QueueHelper.SearchFile(1437394) : QueueHelper.SearchFile(1437390); 
		}

		internal void CheckDialog(int keywordsID)
		{
			// Replaces the shifted field with keywordsID while keeping the bits the mask
			// preserves; nothing changes unless the ExitDevice test passes.
			if ((this.ExitDevice() ? 1 : 0) != QueueHelper.SearchFile(1437398))
			{
				this.uriSet = (short)(keywordsID << QueueHelper.SearchFile(1437402) | this.uriSet & QueueHelper.SearchFile(1437406)); 
			}
		}               

		internal bool ExitDevice()
		{
			// Hands a masked part of uriSet to ReferenceSerializer.SearchLine, the same check that
			// SearchLine applies to its LoadOutline result.
			return ReferenceSerializer.SearchLine(this.uriSet & QueueHelper.SearchFile(1437410));
		}
 
		internal bool DeleteEditor()
		{
			return (this.urlCollection & QueueHelper.SearchFile(1437414)) > QueueHelper.SearchFile(1437418);
		}

		internal bool CopyProcess()
		{
			return this.SelectResource() == QueueHelper.SearchFile(1437422);
		}

		internal NetworkDesigner DisableAddin()
		{
			// Reads the shifted part of uriSet as a NetworkDesigner when CopyProcess holds;
			// otherwise it casts a looked-up default to that type. UncheckDevice is the matching
			// writer.
			return (NetworkDesigner)(this.CopyProcess() ? this.uriSet >> QueueHelper.SearchFile(1437430) : QueueHelper.SearchFile(1437426));
		}

		internal void UncheckDevice(NetworkDesigner keywordsID)
		{
			if ((this.CopyProcess() ? 1 : 0) != QueueHelper.SearchFile(1437434))
			{
				this.uriSet = (short)((int)keywordsID << QueueHelper.SearchFile(1437438) | this.uriSet & QueueHelper.SearchFile(1437442)); 
			}
		}

		internal void ToggleMenu()
		{
			// Sets fixed bits of uriSet; LoadConnection and ChangeResource clear bits by ANDing
			// with masks.
			this.uriSet = (short)(this.uriSet | QueueHelper.SearchFile(1437446));
		}

		internal void LoadConnection()
		{
			this.uriSet = (short)(this.uriSet & QueueHelper.SearchFile(1437450));
		}

		internal bool OpenStream()
		{
			return (this.uriSet & QueueHelper.SearchFile(1437454)) > QueueHelper.SearchFile(1437458);
		}

		internal bool GenerateView()
		{
			return this.SelectResource() == QueueHelper.SearchFile(1437462);
		}

		internal bool AllocateTemplate()
		{
			// The bit is read only when GenerateView holds; otherwise a fixed looked-up answer is
			// returned. ReplaceFunction and AttachProcess follow the same pattern.
			return this.GenerateView() ? (this.uriSet & QueueHelper.SearchFile(1437466)) > QueueHelper.SearchFile(1437470) : QueueHelper.SearchFile(1437474) != 0; 
		}

		internal bool ReplaceFunction()
		{
			return this.GenerateView() ? (this.uriSet & QueueHelper.SearchFile(1437478)) > QueueHelper.SearchFile(1437482) : QueueHelper.SearchFile(1437486) != 0; 
		}
 
		internal bool AttachProcess()
		{
			return this.GenerateView() ? (this.uriSet & QueueHelper.SearchFile(1437490)) > QueueHelper.SearchFile(1437494) : QueueHelper.SearchFile(1437498) != 0; 
		}

		internal bool JoinEmulator()
		{
			// JoinEmulator, NavigateTextFile, AllocateView, NavigateStub, JoinTextFile and
			// DeleteEditor each test a masked part of urlCollection. RegisterConfig and SaveSymbol
			// clear parts of it.
			return (this.urlCollection & QueueHelper.SearchFile(1437502)) > QueueHelper.SearchFile(1437506);
		}

		internal bool NavigateTextFile()
		{
			return (this.urlCollection & QueueHelper.SearchFile(1437510)) > QueueHelper.SearchFile(1437514);
		}
                                                                                             
		internal bool AllocateView()
		{
			return (this.urlCollection & QueueHelper.SearchFile(1437518)) > QueueHelper.SearchFile(1437522);
		}

		internal void RegisterConfig()
		{
			this.urlCollection = (short)(this.urlCollection & QueueHelper.SearchFile(1437526));
		}

		internal bool ExitTemplate()
		{
			// When NavigateTextFile holds, the result depends on AllocateView; otherwise it is a
			// fixed looked-up value.
			return this.NavigateTextFile() ? (this.AllocateView() ? 1 : 0) == QueueHelper.SearchFile(1437530) : QueueHelper.SearchFile(1437534) != 0;
		}
     
		internal bool EditMenu()
		{
			// If the masked uriSet bits are all zero, the answer is fixed; otherwise it depends on
			// NavigateStub. QueueSet uses this method as its predicate.
			return (this.uriSet & QueueHelper.SearchFile(1437538)) == 0 ? QueueHelper.SearchFile(1437546) != 0 : (this.NavigateStub() ? 1 : 0) == QueueHelper.SearchFile(1437542);	
		}

		internal bool NavigateStub()
		{
			return (this.urlCollection & QueueHelper.SearchFile(1437550)) > QueueHelper.SearchFile(1437554);
		}
                                                                                             
		internal void SaveSymbol()
		{
			this.urlCollection = (short)(this.urlCollection & QueueHelper.SearchFile(1437558));
		}

		internal bool JoinTextFile()
		{
			return (this.urlCollection & QueueHelper.SearchFile(1437562)) > QueueHelper.SearchFile(1437566);
		}

		internal bool FindDialog()
		{
			// Same shape as EditMenu, except that the fixed answer applies when the masked bits
			// differ from a looked-up value.
			return (this.uriSet & QueueHelper.SearchFile(1437570)) != QueueHelper.SearchFile(1437574) ? QueueHelper.SearchFile(1437582) != 0 : (this.NavigateStub() ? 1 : 0) == QueueHelper.SearchFile(1437578);	
		}

		internal void CheckDeployment(int keywordsID)
		{
			this.CheckDeployment(keywordsID, QueueHelper.SearchFile(1437586));
		}

		internal void CheckDeployment(int keywordsID, int windowAvailable)
		{
			// ResolvePane always ends up as keywordsID. The masked bits of windowAvailable are
			// merged into CheckBookmark only when comparing the old ResolvePane with keywordsID
			// gives the looked-up result.
			if ((this.previousLock == keywordsID ? 1 : 0) == QueueHelper.SearchFile(1437590))
			{
				this.lastHandler = this.lastHandler & QueueHelper.SearchFile(1437594) | windowAvailable & QueueHelper.SearchFile(1437598);
			}

			this.previousLock = keywordsID;
		}

		internal void ChangeResource() 
		{
			this.uriSet = (short)(this.uriSet & QueueHelper.SearchFile(1437602));
		}

		internal int TestCondition()
		{
			// Returns urlLength shifted right, which is its upper part.
			return this.urlLength >> QueueHelper.SearchFile(1437606);
		}
  
		internal int DisposeDockingPane()
		{
			// When the OrderTreeNode bit is set, a fixed looked-up value is returned instead of
			// the masked low bits of urlLength.
			if (this.OrderTreeNode())
			{
				return QueueHelper.SearchFile(1437626);
			}
			else
			{
				return this.urlLength & QueueHelper.SearchFile(1437630);
			}
		}
 
		internal void ExitIcon(int keywordsID, int windowAvailable)
		{
			// Packs keywordsID shifted up, a fixed bit pattern and the masked windowAvailable into
			// urlLength; the byte cast drops anything above 8 bits. QuoteAssembly packs similarly
			// but without the fixed pattern.
			this.urlLength = (byte)(keywordsID << QueueHelper.SearchFile(1437634) | QueueHelper.SearchFile(1437638) | windowAvailable & QueueHelper.SearchFile(1437642));
		}

		internal void ConnectAction(int keywordsID)
		{
			// Passes a looked-up first part to QuoteAssembly, so keywordsID supplies only the
			// masked part.
			this.QuoteAssembly(QueueHelper.SearchFile(1437646), keywordsID);
		}

		internal void QuoteAssembly(int keywordsID, int windowAvailable)
		{
			this.urlLength = (byte)(keywordsID << QueueHelper.SearchFile(1437650) | windowAvailable & QueueHelper.SearchFile(1437654));
		}

		/// <summary>
		/// The components a ligature glyph stands for (the low bits DisposeDockingPane reads, kept
		/// under OrderTreeNode); any other glyph stands for one.
		/// </summary>
		internal int SearchNode()
		{
			// JoinEmulator and OrderTreeNode must both hold; if either fails, the result is 1
			// whatever urlLength contains.
			return this.JoinEmulator() && this.OrderTreeNode() ? this.urlLength & QueueHelper.SearchFile(1437630) : 1;
		}

		private bool OrderTreeNode()
		{
			return (this.urlLength & QueueHelper.SearchFile(1437658)) > QueueHelper.SearchFile(1437662);
		}
		#endregion
	}
}
#endregion
