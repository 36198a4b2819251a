/*
 * Reads a font name table and pulls two strings out of it. Read first reads three header words and
 * then every name record through XmlFileTree.Read. Only after that does it seek to each record's
 * string in the storage area and decode it. It keeps the first string whose record has 1 in its
 * fourth field and the first whose record has 6 there, and it stops once both are found. The
 * record-6 string falls back to the record-1 string, and all spaces are removed from it.
 */
using GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf;
using System;
using System.IO;
using System.Text;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	#region OtfNameTable 

	/// <summary>
	/// Represents the Name table.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class OtfNameTable : OtfTable
	{
		#region Members
		/// <summary>
		/// Both strings start as the sentinel "Unknown", so a decoded string that is literally
		/// "Unknown" counts as not found.
		/// </summary>
		private string propStoreLength;
		private string parentWrapper;
		private ushort optionsCache;
		private ushort logCount;
		private ushort windowDisposed;
		private XmlFileTree[] fontLength;

		#endregion Members

		#region Constructor & Destructor

		internal OtfNameTable()
		{
			tag = OtfTableTag.Name;
			propStoreLength = "Unknown";
			parentWrapper = "Unknown";
		}

		#endregion Constructor
		#region Properties

		internal string UncheckGroup
		{
			get { return propStoreLength; }
			set { propStoreLength = value; }
		}
		internal string AllocateDomain
		{
			get { return parentWrapper; }
			set { parentWrapper = value; }
		}
		internal ushort RemoveFile
		{
			get { return optionsCache; }
			set { optionsCache = value; }
		}
		internal ushort ShowFunction
		{
			get { return logCount; }
			set { logCount = value; }
		}
		internal ushort ToggleResource
		{
			get { return windowDisposed; }
			set { windowDisposed = value; }
		}
		internal XmlFileTree[] DisconnectProject
		{
			get { return fontLength; }
			set { fontLength = value; }
		}
		#endregion Properties

		#region Methods

		internal static OtfNameTable Read(System.IO.Stream activeManager, uint parentSyncObject)
		{
			long currentContainer = activeManager.Position;
			OtfNameTable table = new OtfNameTable();
			if (parentSyncObject > 0)
				table.IsValid = currentContainer + parentSyncObject <= activeManager.Length;
			table.optionsCache = QuoteComponent(activeManager, ref table.isValid);
			table.logCount = QuoteComponent(activeManager, ref table.isValid);
			table.windowDisposed = QuoteComponent(activeManager, ref table.isValid);

			// All records are read before any string, because reading a string seeks away from the
			// record list.
			table.fontLength = new XmlFileTree[table.logCount];
			for (int i = 0; i < table.logCount; i++)
			{
				table.fontLength[i] = XmlFileTree.Read(activeManager, 0);
			}
			for (int i = 0; i < table.logCount; i++)
			{
				int platform = table.fontLength[i].AddServer;
				UInt16 language = table.fontLength[i].ProcessGroup;
				int length = table.fontLength[i].ToggleDeployment;
				int offset = table.fontLength[i].RemoveDevice;
				// String position is table start + storage offset (third header word) + record
				// offset. Example: start 5000, storage offset 78 and record offset 24 read from
				// byte 5102. The stream is left after the last string read and is not restored.
				long current = activeManager.Seek(currentContainer + table.windowDisposed + offset, SeekOrigin.Begin);
				byte[] raw = new byte[length];
				int read = activeManager.Read(raw, 0, length); 
				string value;
				// Unicode and Windows platforms
				if (platform == 0 || platform == 3)
				{
					// Platforms 0 and 3 are decoded as big-endian UTF-16 only for an even byte
					// length; an odd length goes through CodePageEncoding, as every other platform
					// does.
					if (length % 2 == 0)
						value = Encoding.BigEndianUnicode.GetString(raw, 0, raw.Length);
					else
						value = CodePageEncoding.Shared.Decode(raw, 0, raw.Length);
				}
				else
					value = CodePageEncoding.Shared.Decode(raw, 0, raw.Length);
				// Only the first matching record fills each string; later records with the same
				// fourth field are ignored.
				if (language == 1 && table.parentWrapper == "Unknown")
				{
					table.parentWrapper = value;
				}
				if (language == 6)
				{
					if (table.propStoreLength == "Unknown")
					{
						table.propStoreLength = value;
					}
				}
				if (table.parentWrapper != "Unknown" && table.propStoreLength != "Unknown")
					break;
			}
			// With no record 6, the record-1 string is used. Spaces are removed in either case, so
			// "Example Serif" becomes "ExampleSerif". If neither record was found, the result
			// stays "Unknown".
			if (table.propStoreLength == "Unknown")
				table.propStoreLength = table.parentWrapper;
			table.propStoreLength = table.propStoreLength.Replace(" ", "");

			return table;
		}
		#endregion Methods
	}

	#endregion OtfNameTable

	#region XmlFileTree 

	/// <summary>
	/// One name record made of six unsigned 16-bit values read in order. OtfNameTable.Read uses
	/// AddServer as the platform, ProcessGroup as the value compared with 1 and 6, and
	/// ToggleDeployment and RemoveDevice as the string's byte length and offset.
	/// </summary>
	internal class XmlFileTree : OtfTable
	{
		#region Members

		private ushort userDataHeader;
		private ushort parentFilter;
		private ushort firstFont;
		private ushort colorList;
		private ushort childUrl;
		private ushort categoryID;

		#endregion Members

		#region Constructor & Destructor

		internal XmlFileTree()
		{
		}

		#endregion Constructor

		#region Properties

		internal ushort AddServer
		{
			get { return userDataHeader; }
			set { userDataHeader = value; }
		}
		internal ushort CheckProcess
		{
			get { return parentFilter; }
			set { parentFilter = value; }
		}
		internal ushort RegisterDockingPane
		{
			get { return firstFont; }
			set { firstFont = value; }
		}
		internal ushort ProcessGroup
		{
			get { return colorList; }
			set { colorList = value; }
		}
		internal ushort ToggleDeployment
		{
			get { return childUrl; }
			set { childUrl = value; }
		}
		internal ushort RemoveDevice
		{
			get { return categoryID; }
			set { categoryID = value; }
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// OtfNameTable.Read calls this with length 0, which skips the bounds check, so validity
		/// depends only on the individual reads.
		/// </summary>
		internal static XmlFileTree Read(Stream activeManager, int parentSyncObject)
		{
			long currentContainer = activeManager.Position;
			XmlFileTree table = new XmlFileTree();
			if (parentSyncObject > 0)
				table.IsValid = currentContainer + parentSyncObject <= activeManager.Length;
			table.userDataHeader = QuoteComponent(activeManager, ref table.isValid);
			table.parentFilter = QuoteComponent(activeManager, ref table.isValid);
			table.firstFont = QuoteComponent(activeManager, ref table.isValid);
			table.colorList = QuoteComponent(activeManager, ref table.isValid);
			table.childUrl = QuoteComponent(activeManager, ref table.isValid);
			table.categoryID = QuoteComponent(activeManager, ref table.isValid);
			return table;
		}
		#endregion Methods
	}
	#endregion XmlFileTree
}
