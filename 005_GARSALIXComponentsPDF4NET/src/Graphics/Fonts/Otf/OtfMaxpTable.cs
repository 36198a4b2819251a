using System;
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	#region OtfMaxpTable 

	/// <summary>
	/// Represents the Maximum profile table.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfMaxpTable : OtfTable
	{
		#region Members

		private uint optionsCache;
		private ushort category;

		#endregion Members

		#region Constructor & Destructor

		internal OtfMaxpTable() : base()
		{
			this.tag = OtfTableTag.Maxp;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Version number of this table.
		/// </summary>
		internal uint RemoveFile
		{
			get { return optionsCache; }
			set { optionsCache = value; }
		}

		/// <summary>
		/// The number of glyphs in the font.
		/// </summary>
		/// <returns>The number of glyphs present in the font. The minimum value is 1.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ushort NumGlyphs
		{
			get { return category; }
			set { category = value; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Reads only the version and the glyph count; the rest of the table is not read.
		/// </summary>
		internal static OtfMaxpTable Read(Stream activeManager, uint parentSyncObject)
		{
			long currentContainer = activeManager.Position;
			OtfMaxpTable table = new OtfMaxpTable();
			if (parentSyncObject > 0)
				table.IsValid = currentContainer + parentSyncObject <= activeManager.Length;
			// The version is a 32-bit value and must be read first so the glyph count lands on the
			// next two bytes.
			table.optionsCache = OtfTable.SaveFunction(activeManager, ref table.isValid);
			// A glyph count of zero is stored as read; the summary's minimum of 1 is not checked
			// here.
			table.NumGlyphs = QuoteComponent(activeManager, ref table.isValid);
			return table;
		}
		#endregion Methods
	}

	#endregion OtfMaxpTable
}
