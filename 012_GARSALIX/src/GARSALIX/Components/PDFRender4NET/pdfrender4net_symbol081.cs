/*
 * Holds a pattern color as raw pattern bytes.
 */
namespace GARSALIX.Components.PDFRender4NET
{
	internal class pdfrender4net_symbol081 : pdfrender4net_symbol03
	{
    
		private byte[] patternData;

		public pdfrender4net_symbol081(byte[] patternData)
		{
			this.patternData = patternData;
		}

    
		public byte[] pdfrender4net_symbol00()
		{
			return patternData;
		}


		public override string ToString()
		{
			return "Pattern color";
		}

    
		/// <summary>
		/// The copy is a new object, but it shares the same byte array.
		/// </summary>
		internal override pdfrender4net_symbol03 pdfrender4net_symbol02()
		{
			return new pdfrender4net_symbol081(patternData);
		}
	}
}
