/*
 * Parses the OS/2 metrics table field by field from the current stream position. Each value goes
 * into its own property with no conversion or scaling. The version read first decides how much
 * more is read: code page ranges only from version 1, and the two height fields only from version
 * 2. Below version 2 the cap height is estimated from the currentHandler argument. Like the other
 * table readers, it checks the declared length against the stream once and passes the validity
 * flag by reference to every low-level read.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	#region OtfOS2Table

	/// <summary>
	/// Represents the OS/2 and Windows table.
	/// </summary>
	/// <remarks>
	/// See
	/// http://developer.apple.com/fonts/TTRefMan/RM06/Chap6OS2.html
	/// https://www.adobe.com/content/dam/acom/en/devnet/font/pdfs/materials/5176.OTO_Spec_007.pdf
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfOS2Table : OtfTable
	{
		#region Members

		private ushort optionsCache;
		private short parentOptions;
		private ushort fontCollection;
		private ushort linePosition;
		private ushort wrapperLength;
		private short syncObject;
		private short versionCache;
		private short rootSyncObject;
		private short managerSet;
		private short currentManager;
		private short nodePosition;
		private short parentGenerator;
		private short idPosition;
		private short dataCount;
		private short parentContainer;
		private short namesList;
		/// <summary>
		/// Read always allocates this with exactly 10 elements before filling it.
		/// </summary>
		private byte[] previousUri;
		/// <summary>
		/// These five 32-bit fields keep the raw words as read; the last one holds a four-byte tag
		/// packed into one number.
		/// </summary>
		private uint messageHeader;
		private uint currentValues;
		private uint currentFilter;
		private uint pathHandle;
		private uint optionsCount;
		private ushort nodeCount;
		private ushort addressCount;
		private ushort propStoreID;
		private short lastNode;
		private short syncObjectID;
		private short url;
		private ushort outputLength;
		private ushort addressID;
		/// <summary>
		/// Code page words held as signed int; both are zero unless the version is at least 1.
		/// </summary>
		private int captionAvailable;
		private int keywordsList;
		/// <summary>
		/// nextLog is left at zero below version 2, while rootUri gets an estimate in that case.
		/// </summary>
		private short nextLog;
		private short rootUri;

		#endregion Members

		#region Constructor & Destructor

		internal OtfOS2Table() : base()
		{
			this.tag = OtfTableTag.Os2;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Version number of this table.
		/// </summary>
		internal ushort RemoveFile
		{
			get { return optionsCache; }
			set { optionsCache = value; }
		}
		internal short CloseVector
		{
			get { return parentOptions; }
			set { parentOptions = value; }
		}
		internal ushort AttachResource
		{
			get { return fontCollection; }
			set { fontCollection = value; }
		}
		internal ushort ExtractActivity
		{
			get { return linePosition; }
			set { linePosition = value; }
		}
		internal ushort FormatNode
		{
			get { return wrapperLength; }
			set { wrapperLength = value; }
		}
		internal short OrderGroup
		{
			get { return syncObject; }
			set { syncObject = value; }
		}
		internal short HideProject
		{
			get { return versionCache; }
			set { versionCache = value; }
		}
		internal short LoadBuilder
		{
			get { return rootSyncObject; }
			set { rootSyncObject = value; }
		}
		internal short RemoveProcess
		{
			get { return managerSet; }
			set { managerSet = value; }
		}
		internal short SelectCommand
		{
			get { return currentManager; }
			set { currentManager = value; }
		}
		internal short DisconnectPackage
		{
			get { return nodePosition; }
			set { nodePosition = value; }
		}
		internal short OpenImage
		{
			get { return parentGenerator; }
			set { parentGenerator = value; }
		}
		internal short ReplaceConnection
		{
			get { return idPosition; }
			set { idPosition = value; }
		}
		internal short QuoteXmlFile
		{
			get { return dataCount; }
			set { dataCount = value; }
		}
		internal short UncheckReference
		{
			get { return parentContainer; }
			set { parentContainer = value; }
		}
		internal short HideAction
		{
			get { return namesList; }
			set { namesList = value; }
		}
		internal byte[] ReduceImage
		{
			get { return previousUri; }
			set { previousUri = value; }
		}
		internal uint AllocateNode
		{
			get { return messageHeader; }
			set { messageHeader = value; }
		}
		internal uint FormatDevice
		{
			get { return currentValues; }
			set { currentValues = value; }
		}
		internal uint ConnectMethod
		{
			get { return currentFilter; }
			set { currentFilter = value; }
		}
		internal uint OrderTextFile
		{
			get { return pathHandle; }
			set { pathHandle = value; }
		}
		internal uint TestImage
		{
			get { return optionsCount; }
			set { optionsCount = value; }
		}
		internal ushort FormatContext
		{
			get { return nodeCount; }
			set { nodeCount = value; }
		}
		internal ushort RemovePath
		{
			get { return addressCount; }
			set { addressCount = value; }
		}
		internal ushort GenerateMenuItem
		{
			get { return propStoreID; }
			set { propStoreID = value; }
		}
		/// <summary>
		/// Typographic ascent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public short STypoAscender
		{
			get { return lastNode; }
			set { lastNode = value; }
		}
		/// <summary>
		/// Typographic descent.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public short STypoDescender
		{
			get { return syncObjectID; }
			set { syncObjectID = value; }
		}
		/// <summary>
		/// Typographic line gap.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public short STypoLineGap
		{
			get { return url; }
			set { url = value; }
		}
		/// <summary>
		/// Windows Ascender metric. This should be used to specify the height above the baseline
		/// for a clipping region.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort UsWinAscent
		{
			get { return outputLength; }
			set { outputLength = value; }
		}
		/// <summary>
		/// Windows Descender metric. This should be used to specify the vertical extent
		/// below the baseline for a clipping region.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort UsWinDescent
		{
			get { return addressID; }
			set { addressID = value; }
		}
		internal int OpenPlugin
		{
			get { return captionAvailable; }
			set { captionAvailable = value; }
		}
		internal int OrderDirectory
		{
			get { return keywordsList; }
			set { keywordsList = value; }
		}
		internal short InsertSymbol
		{
			get { return nextLog; }
			set { nextLog = value; }
		}
		internal short RebuildXmlFile
		{
			get { return rootUri; }
			set { rootUri = value; }
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// parentSyncObject is the table length and is used only for the bounds check;
		/// currentHandler is used only for the cap height estimate below version 2.
		/// </summary>
		internal static OtfOS2Table Read(Stream activeManager, uint parentSyncObject, int currentHandler)
		{
			long currentContainer = activeManager.Position;
			OtfOS2Table table = new OtfOS2Table();
			if (parentSyncObject > 0)
				table.IsValid = currentContainer + parentSyncObject <= activeManager.Length;
			// The version must be stored first because the branches at the end of the method
			// depend on it.
			table.optionsCache = QuoteComponent(activeManager, ref table.isValid);// version
			table.CloseVector = QuoteView(activeManager, ref table.isValid); // xAvgCharWidth
			table.AttachResource = QuoteComponent(activeManager, ref table.isValid);// usWeightClass
			table.ExtractActivity = QuoteComponent(activeManager, ref table.isValid); // usWidthClass
			table.FormatNode = QuoteComponent(activeManager, ref table.isValid); // fsType
			table.OrderGroup = QuoteView(activeManager, ref table.isValid); // ySubscriptXSize
			table.HideProject = QuoteView(activeManager, ref table.isValid); // ySubscriptYSize
			table.LoadBuilder = QuoteView(activeManager, ref table.isValid); // ySubscriptXOffset
			table.RemoveProcess = QuoteView(activeManager, ref table.isValid); // ySubscriptYOffset
			table.SelectCommand = QuoteView(activeManager, ref table.isValid); // ySuperscriptXSize
			table.DisconnectPackage = QuoteView(activeManager, ref table.isValid); // ySuperscriptYSize
			table.OpenImage = QuoteView(activeManager, ref table.isValid); // ySuperscriptXOffset
			table.ReplaceConnection = QuoteView(activeManager, ref table.isValid); // ySuperscriptYOffset

			table.QuoteXmlFile = QuoteView(activeManager, ref table.isValid); // yStrikeoutSize
			table.UncheckReference = QuoteView(activeManager, ref table.isValid); // yStrikeoutPosition
			table.HideAction = QuoteView(activeManager, ref table.isValid); // sFamilyClass
			// The array has to exist before EnableRegistry fills it in place.
			table.ReduceImage = new byte[10];
			EnableRegistry(activeManager, table.ReduceImage, ref table.isValid); // panose[10]
			table.AllocateNode = SaveFunction(activeManager, ref table.isValid); // ulUnicodeRange1
			table.FormatDevice = SaveFunction(activeManager, ref table.isValid); // ulUnicodeRange2
			table.ConnectMethod = SaveFunction(activeManager, ref table.isValid); // ulUnicodeRange3
			table.OrderTextFile = SaveFunction(activeManager, ref table.isValid); // ulUnicodeRange4
			// The four tag bytes are read as one 32-bit number rather than four characters, so
			// they stay packed in TestImage.
			table.TestImage = SaveFunction(activeManager, ref table.isValid); // acVendID[4]
			table.FormatContext = QuoteComponent(activeManager, ref table.isValid); // fsSelection
			table.RemovePath = QuoteComponent(activeManager, ref table.isValid); // usFirstCharIndex
			table.GenerateMenuItem = QuoteComponent(activeManager, ref table.isValid); // usLastCharIndex

			// These five metrics are read for every version, right after the character index
			// range.
			table.STypoAscender = QuoteView(activeManager, ref table.isValid);
			table.STypoDescender = QuoteView(activeManager, ref table.isValid);
			table.STypoLineGap = QuoteView(activeManager, ref table.isValid);
			table.UsWinAscent = QuoteComponent(activeManager, ref table.isValid);
			table.UsWinDescent = QuoteComponent(activeManager, ref table.isValid);

			// Explicit zero defaults, which remain when the version is 0 and the branch below is
			// skipped.
			table.captionAvailable = 0;
			table.keywordsList = 0;
			if (table.RemoveFile > 0) // version 1 or greater
			{
				// The uint is cast to int, so in an unchecked context a word with bit 31 set reads
				// back negative: 0x80000001 becomes -2147483647.
				table.captionAvailable = (int)SaveFunction(activeManager, ref table.isValid); // ulCodePageRange1
				table.keywordsList = (int)SaveFunction(activeManager, ref table.isValid); // ulCodePageRange2
			}

			// The check is numeric, so version 2 and every later version read both height fields.
			if (table.RemoveFile > 1)	// version 2 or greater
			{
				table.InsertSymbol = QuoteView(activeManager, ref table.isValid); // sxHeight
				table.RebuildXmlFile = QuoteView(activeManager, ref table.isValid); // sCapHeight
			}
			else
			{
				// Without a stored cap height, 70% of currentHandler is used, truncated by the
				// cast: 2048 gives 1433.6, stored as 1433, and 1000 gives 700. InsertSymbol is not
				// set on this path and stays 0.
				table.RebuildXmlFile = (short)(0.7 * currentHandler);
			}
			return table;
		}
		#endregion Methods
	}

	#endregion OtfOS2Table
}
