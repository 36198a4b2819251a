using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Graphics.Fonts.Otf
{
	/// <summary>
	/// DocumentModel used to store the raw data of the CFF DocumentModel.
	/// </summary>
	/// <remarks>
	/// For information on this class see the MSDN OTF specification.<br/>
	/// <br/>
	/// It is more info in http://www.microsoft.com/typography/otspec/cff.htm.
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class OtfCffTable : OtfTable
	{
		#region Constructors

		/// <summary>
		/// Initializes the CFF DocumentModel.
		/// </summary>
		internal OtfCffTable()
			: base()
		{
			tag = 0x43464620;
		}

		#endregion

		/// <summary>
		/// Read the CFF DocumentModel from the stream.
		/// </summary>
		/// <param name="lastHandler">
		/// Stream transaction.
		/// </param>
		/// <param name="managerMap">
		/// Length.
		///</param>
		/// <returns>
		/// OtfCffTable
		///</returns>
		internal static OtfCffTable SortDevice(System.IO.Stream lastHandler, uint managerMap)
		{
			// The start position is taken before any read, so the length check measures the table
			// from its own first byte.
			long offset = lastHandler.Position;

			OtfCffTable ulValue = new OtfCffTable();
			// A zero length skips the bounds check and leaves IsValid as the base constructor set
			// it.
			if (managerMap > 0)
			{
				ulValue.IsValid = (offset + managerMap) <= lastHandler.Length;
			}

			// The body is kept as raw bytes sized by managerMap; a zero length gives an empty
			// array.
			ulValue.tableData = new byte[managerMap];
			int read = lastHandler.Read(ulValue.tableData, 0, (int)managerMap);

			return ulValue;
		}
	}
}
