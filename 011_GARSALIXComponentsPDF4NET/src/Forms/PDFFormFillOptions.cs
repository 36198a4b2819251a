using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Text;

using GARSALIX.Components.PDF4NET.Core.Cos;
using System.Resources;


namespace GARSALIX.Components.PDF4NET.Forms
{
	/// <summary>
	/// This class encapsulates some options used when filling a 
	/// PDF form field.
	/// </summary>
	public class PDFFormFillOptions
	{
		/// <summary>
		/// Defaults to true.
		/// </summary>
		private bool paddingForMultilineTextBoxFields;

		#region Constructors
		public PDFFormFillOptions()
		{
			// Padding is on until a caller turns it off.
			paddingForMultilineTextBoxFields = true;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets whether a padding should be added between the beginning and
		/// the end of a line in a multiline textbox field.
		/// </summary>
		public bool PaddingForMultilineTextBoxFields
		{
			get { return paddingForMultilineTextBoxFields; }
			set { paddingForMultilineTextBoxFields = value; }
		}

		#endregion
	}
}
