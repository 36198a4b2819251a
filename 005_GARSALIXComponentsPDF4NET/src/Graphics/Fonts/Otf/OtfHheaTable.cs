/*
 * Holds a font's horizontal header as raw 16-bit fields and offers seven of them rescaled to a
 * 1000-unit em. The static Read method reads eighteen 16-bit values one after another from the
 * stream's current position and passes them to the setters in a fixed order. It also stores the
 * divisor it is given, which every scaled getter uses. Validity lives in the inherited isValid
 * flag, which each low-level read receives by reference. Read returns the table even when that
 * flag ends up false.
 */
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	#region OtfHheaTable 

	/// <summary>
	/// Represents the Horizontal header table.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfHheaTable : OtfTable
	{
		#region Members

		/// <summary>
		/// Divisor for every scaled getter, set once at construction and never read from the
		/// stream; a value of 0 makes each scaled getter throw DivideByZeroException.
		/// </summary>
		private int logEnabled;
		private ushort activeManager;
		private ushort parentSyncObject;
		private short namesLength;
		private short optionsHeader;
		private short activeNames;
		private ushort idLength;
		private short firstNames;
		private short cancelCount;
		private short categorySet;
		private short generatorList;
		private short childOptions;
		private short messageHandle;
		private short query;
		private short activeSyncObject;
		private short childQuery;
		private short wrapperCache;
		private short lockCollection;
		private ushort managerPosition;

		#endregion Members

		#region Constructor & Destructor

		/// <summary>
		/// Nothing is read here, so all raw fields stay zero until Read fills them; the argument is
		/// kept only as the divisor.
		/// </summary>
		internal OtfHheaTable(int activeManager): base()
		{
			this.tag = OtfTableTag.Hhea;
			logEnabled = activeManager;
		}

		#endregion Constructor

		#region Properties

		internal ushort ViewCommand
		{
			get { return activeManager; }
			set { activeManager = value; }
		}
		
		internal ushort NavigateQueue
		{
			get { return parentSyncObject; }
			set { parentSyncObject = value; }
		}
		
		/// <summary>
		/// Typographic ascent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public short Ascender
		{
			get { return namesLength; }
			set { namesLength = value; }
		}
		/// <summary>
		/// Integer math: the raw value times 1000, divided by the divisor, truncated toward zero.
		/// Example: Ascender 1854 with divisor 2048 gives 1854000 / 2048 = 905 (905.27 truncated).
		/// A short times 1000 stays well inside int range.
		/// </summary>
		internal int OrderContext
		{
			get { return (namesLength * 1000) / logEnabled; }
		}

		/// <summary>
		/// Typographic descent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public short Descender
		{
			get { return optionsHeader; }
			set { optionsHeader = value; }
		}
		/// <summary>
		/// Truncation goes toward zero for negative values too: Descender -434 with divisor 2048
		/// gives -434000 / 2048 = -211, not -212.
		/// </summary>
		internal int SaveIcon
		{
			get { return (optionsHeader * 1000) / logEnabled; }
		}

		/// <summary>
		/// Typographic line gap.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public short LineGap
		{
			get { return activeNames; }
			set { activeNames = value; }
		}
		internal int DisconnectBuilder
		{
			get { return (activeNames * 1000) / logEnabled; }
		}

		/// <summary>
		/// Maximum advance width value in hmtx table.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort AdvanceWidthMax
		{
			get { return idLength; }
			set { idLength = value; }
		}
		/// <summary>
		/// The ushort is widened to int before the multiply, so even 65535 * 1000 = 65,535,000 fits
		/// without overflow.
		/// </summary>
		internal int RebuildDialog
		{
			get { return (idLength * 1000) / logEnabled; }
		}

		internal short OrderSolution
		{
			get { return firstNames; }
			set { firstNames = value; }
		}
		/// <summary>
		/// This getter and the next two scale their raw shorts the same way; they are computed on
		/// every get, so changing the raw property changes the scaled result at once.
		/// </summary>
		internal int FormatForm
		{
			get { return (firstNames * 1000) / logEnabled; }
		}
		
		internal short DetachConnection
		{
			get { return cancelCount; }
			set { cancelCount = value; }
		}
		internal int SaveActivity
		{
			get { return (cancelCount * 1000) / logEnabled; }
		}
		
		internal short SelectStore
		{
			get { return categorySet; }
			set { categorySet = value; }
		}
		internal int CheckMethod
		{
			get { return (categorySet * 1000) / logEnabled; }
		}
		
		/// <summary>
		/// The raw properties from here on have no scaled counterpart.
		/// </summary>
		internal short ChangeTreeNode
		{
			get { return generatorList; }
			set { generatorList = value; }
		}
		internal short ListEditor
		{
			get { return childOptions; }
			set { childOptions = value; }
		}
		internal short ShowBookmark
		{
			get { return messageHandle; }
			set { messageHandle = value; }
		}
		internal short SelectMenu
		{
			get { return query; }
			set { query = value; }
		}
		internal short ClearResource
		{
			get { return activeSyncObject; }
			set { activeSyncObject = value; }
		}
		internal short FreeStream
		{
			get { return childQuery; }
			set { childQuery = value; }
		}
		
		internal short ChangeActivity
		{
			get { return wrapperCache; }
			set { wrapperCache = value; }
		}
		internal short PublishDrive
		{
			get { return lockCollection; }
			set { lockCollection = value; }
		}
		
		internal ushort InsertVector
		{
			get { return managerPosition; }
			set { managerPosition = value; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// parentSyncObject is the table length and is used only for the bounds check;
		/// currentHandler becomes the divisor for the scaled getters.
		/// </summary>
		internal static OtfHheaTable Read(System.IO.Stream activeManager, uint parentSyncObject, int currentHandler)
		{
			long currentContainer = activeManager.Position;
			OtfHheaTable table = new OtfHheaTable(currentHandler);
			// The check runs only for a non-zero length; with length 0 the flag keeps whatever the
			// base constructor set.
			if (parentSyncObject > 0)
				table.IsValid = currentContainer + parentSyncObject <= activeManager.Length;
			// Each call consumes the next value from the stream, so these assignments must follow
			// the table's field layout; swapping two lines swaps their data.
			table.ViewCommand = QuoteComponent(activeManager, ref table.isValid);
			table.NavigateQueue = QuoteComponent(activeManager, ref table.isValid);
			table.Ascender = QuoteView(activeManager, ref table.isValid);
			table.Descender = QuoteView(activeManager, ref table.isValid);
			table.LineGap = QuoteView(activeManager, ref table.isValid);
			table.AdvanceWidthMax = QuoteComponent(activeManager, ref table.isValid);
			table.OrderSolution = QuoteView(activeManager, ref table.isValid);
			table.DetachConnection = QuoteView(activeManager, ref table.isValid);
			table.SelectStore = QuoteView(activeManager, ref table.isValid);
			table.ChangeTreeNode = QuoteView(activeManager, ref table.isValid);
			table.ListEditor = QuoteView(activeManager, ref table.isValid);
			table.ShowBookmark = QuoteView(activeManager, ref table.isValid);
			table.SelectMenu = QuoteView(activeManager, ref table.isValid);
			table.ClearResource = QuoteView(activeManager, ref table.isValid);
			table.FreeStream = QuoteView(activeManager, ref table.isValid);
			table.ChangeActivity = QuoteView(activeManager, ref table.isValid);
			table.PublishDrive = QuoteView(activeManager, ref table.isValid);
			table.InsertVector = QuoteComponent(activeManager, ref table.isValid);

			return table;
		}

		#endregion Methods
	}

	#endregion OtfHheaTable
}
