/*
 * Converts single bytes to chars and back through an Encoding whose code page is read from
 * QueueHelper. GetEncoding throws at construction if that code page is unsupported. Each
 * conversion places the value in a small array at stored positions and returns a stored fallback
 * when the result is too short.
 */
using System.Text;
namespace GARSALIX.Applications.PDFXplorer
{
	public class ProcessService : ProcessQueue
	{
		private System.Text.Encoding encoding = System.Text.Encoding.GetEncoding( QueueHelper.SearchFile( 60 ) );
		public ProcessService()
		{
		}
		public virtual char ExtractControl( byte value )
		{
			byte[] bytes = new byte[ QueueHelper.SearchFile( 24 ) ];
			bytes[ QueueHelper.SearchFile( 28 ) ] = value;
			string text = this.encoding.GetString( bytes );
			// The character is taken only when the decoded text is longer than a stored threshold;
			// otherwise the stored fallback is cast to char.
			return ( char )( text.Length > QueueHelper.SearchFile( 32 ) ? text[ QueueHelper.SearchFile( 40 ) ] : QueueHelper.SearchFile( 36 ) );
		}
		public virtual byte SearchFile( char value )
		{
			char[] chars = new char[ QueueHelper.SearchFile( 44 ) ];
			chars[ QueueHelper.SearchFile( 48 ) ] = value;
			byte[] bytes = this.encoding.GetBytes( chars );
			return ( byte )( bytes.Length != 0 ? bytes[ QueueHelper.SearchFile( 56 ) ] : QueueHelper.SearchFile( 52 ) );
		}
		public override string ToString()
		{
			return LineManager.ExtractControl(   76   );
		}
	}
}
