namespace GARSALIX.Applications.PDFXplorer
{
	public class ImageSettings : ProcessQueue
	{
		public ImageSettings()
		{
		}
		/// <summary>
		/// Passes the byte through as a char when it falls in the accepted ranges; any other byte
		/// maps to a single replacement value.
		/// </summary>
		public virtual char ExtractControl( byte value )
		{
			return ( char )( !( value <= QueueHelper.SearchFile( 8 ) ||  
									value > QueueHelper.SearchFile( 12 ) && value < QueueHelper.SearchFile( 16 ) ) ? value : QueueHelper.SearchFile( 20 ) );
		}
		/// <summary>
		/// Plain truncating cast: chars above 255 keep only their low byte, so 0x0141 yields 0x41.
		/// </summary>
		public virtual byte SearchFile( char value )
		{
			return ( byte )value;
		}
		public override string ToString()
		{
			return LineManager.ExtractControl(   47   );
		}
	}
}
