using System;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	/// <summary>
	/// DocumentModel used to store a EncodingRecord DocumentModel.
	/// </summary>
	/// <remarks>
	/// This class represents a EncodingRecord DocumentModel.<br/>
	/// For information on this class see the MSDN OTF specification.<br/>
	/// <br/>
	/// It is more info in http://www.microsoft.com/typography/otspec/cmap.htm.
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfEncodingRecordTable : OtfTable
	{
		private ushort pathAvailable;
		private ushort @lock;
		private uint urlMap;
		private ushort lastUrl;
		private ushort reasonCache;
		private PDFFontEncoding syncObjectToken;
		private Dictionary<int, int> timerLength;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public OtfEncodingRecordTable()
		{
			// The map is created here so the cmap reader can add entries straight away. Keys are
			// character codes and values are glyph IDs.
			timerLength = new Dictionary<int, int>();
		}
		/// <summary>
		/// Gets the PlatformID property of the EncodingRecord DocumentModel.
		/// </summary>
		/// <value>
		/// Platform ID.
		/// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort PlatformID
		{
			get { return this.pathAvailable; }
			set { this.pathAvailable = value; }
		}

		/// <summary>
		/// Gets the EncodingID property of the EncodingRecord DocumentModel.
		/// </summary>
		/// <value>
		/// Platform-specific encoding ID.
		/// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort EncodingID
		{
			get { return this.@lock; }
			set { this.@lock = value; }
		}

		/// <summary>
		/// Gets the Offset property of the EncodingRecord DocumentModel.
		/// </summary>
		/// <value>
		/// Byte offset from beginning of table to the subtable for this encoding.
		/// </value>
		internal uint CheckDevice
		{
			get { return urlMap; }
			set { urlMap = value; }
		}

		/// <summary>
		/// Gets the Format property of the EncodingRecord DocumentModel.
		/// </summary>
		/// <value>
		/// Encoding Table format value.
		/// </value>
		internal ushort PublishDockingPane
		{
			get { return lastUrl; }
			set { lastUrl = value; }
		}

		/// <summary>
		/// Gets the Language property of the EncodingRecord DocumentModel.
		/// </summary>
		/// <value>
		/// Language Code.
		/// </value>
		internal ushort EditPage
		{
			get { return reasonCache; }
			set { reasonCache = value; }
		}

		/// <summary>
		/// Gets the Encoding property of the EncodingRecord DocumentModel.
		/// </summary>
		/// <value>
		/// The font encoding.
		/// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public PDFFontEncoding Encoding
		{
			get { return syncObjectToken; }
			set { syncObjectToken = value; }
		}

		/// <summary>
		/// Gets the EncodingMap property of the EncodingRecord DocumentModel.
		/// </summary>
		/// <value>
		/// The char codes - character mapping table.
		/// </value>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Dictionary<int, int> EncodingMap
		{
			get { return timerLength; }
			set { timerLength = value; }
		}

		/// <summary>
		/// Read the EncodingRecord DocumentModel from the stream.
		/// </summary>
		/// <param name="lastHandler">
		/// Stream transaction.
		/// </param>
		/// <param name="managerMap">
		/// Length.
		///</param>
		/// <returns>
		/// OtfEncodingRecordTable
		///</returns>
		internal static OtfEncodingRecordTable SortDevice(Stream lastHandler, int managerMap)
		{
			long offset = lastHandler.Position;

			OtfEncodingRecordTable ulValue = new OtfEncodingRecordTable();

			// A zero length, as the cmap reader passes, skips the bounds check.
			if (managerMap > 0)
			{
				ulValue.IsValid = (offset + managerMap) <= lastHandler.Length;
			}

			// The record is platform ushort, encoding ushort, then a 32-bit offset: 8 bytes read
			// in this order.
			ulValue.pathAvailable = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ulValue.@lock = OtfTable.LoadResource(lastHandler, ref ulValue.isValid);
			ulValue.urlMap = OtfTable.DeployPackage(lastHandler, ref ulValue.isValid);

			// The encoding is derived as soon as the IDs are known; unrecognised pairs give None.
			ulValue.Encoding = JoinToolbox(ulValue.pathAvailable, ulValue.@lock);

			return ulValue;
		}

		/// <summary>
		/// Checks run in order and the first match wins. From SortDevice the IDs are widened
		/// ushorts, so the -1 test there can never match.
		/// </summary>
		internal static PDFFontEncoding JoinToolbox(int lastHandler, int managerMap)
		{
			if (lastHandler == 2 && managerMap == -1)
				return PDFFontEncoding.Unicode;
			// apple unicode 
			if (lastHandler == 0)
				return PDFFontEncoding.Unicode;

			// apple standard
			if (lastHandler == 1 && managerMap == 0)
				return PDFFontEncoding.MacRoman;

			// microsoft symbol
			if (lastHandler == 3 && managerMap == 0)
				return PDFFontEncoding.MicrosoftSymbol;


			// Encoding IDs 10 and 1 on platform 3 both give Unicode.
			if (lastHandler == 3 && managerMap == 10)
				return PDFFontEncoding.Unicode;
			// microsoft unicode
			if (lastHandler == 3 && managerMap == 1)
				return PDFFontEncoding.Unicode;
			//Shift-JIS character set
			if (lastHandler == 3 && managerMap == 2)
				return PDFFontEncoding.ShiftJis;
			//GB 2312-1980 font's character set
			if (lastHandler == 3 && managerMap == 3)
				return PDFFontEncoding.GB2312;
			//Big Five character set
			if (lastHandler == 3 && managerMap == 4)
				return PDFFontEncoding.Big5;
			//Wansung Korean font's character set
			if (lastHandler == 3 && managerMap == 5)
				return PDFFontEncoding.Wansung;
			//Johab Korean font's character set
			if (lastHandler == 3 && managerMap == 6)
				return PDFFontEncoding.Johab;
			// Every other pair, including platform 2 with any ID but -1, gives None.
			return PDFFontEncoding.None;
		}
	}
}
