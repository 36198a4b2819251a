using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	public partial class ReferenceService
	{
		/// <summary>
		/// Reads the indirect object that starts at the reader's position: its number, generation
		/// and keyword, the object itself and, after a dictionary, the stream that may follow it.
		/// A stream whose length is given directly is read at once; otherwise only the offset of its
		/// data is kept (ExtractOptions) for the caller to read once the length is known. Null when
		/// the header is not there. The flag and text that the callers hand in change nothing here.
		/// </summary>
		internal PdfObject ToggleBitmap( byte[] pdfInfoFieldsStore, bool rawData, string context )
		{
			ProjectSite resultStream;
			int streamIdentifier = this.renderingContext.ToggleBitmap( pdfInfoFieldsStore, out resultStream );
			if ( streamIdentifier < 1 )
			{
				return null;
			}
			int number = (int)TreeNodeAttribute.DeleteDomain( pdfInfoFieldsStore, 0, streamIdentifier );
			streamIdentifier = this.renderingContext.ToggleBitmap( pdfInfoFieldsStore, out resultStream );
			if ( streamIdentifier < 1 )
			{
				return null;
			}
			int generation = (int)TreeNodeAttribute.DeleteDomain( pdfInfoFieldsStore, 0, streamIdentifier );
			this.renderingContext.ToggleBitmap( pdfInfoFieldsStore, out resultStream );

			PdfObject loader = LoadOutline( pdfInfoFieldsStore, number );
			ReferenceManager dictionary = loader as ReferenceManager;
			if ( dictionary == null )
			{
				return loader;
			}
			dictionary.CheckContext = generation;

			long position = this.pdfInfoFieldsStore.Position;
			streamIdentifier = this.renderingContext.ToggleBitmap( pdfInfoFieldsStore, out resultStream );
			if ( streamIdentifier != 6 || Encoding.ASCII.GetString( pdfInfoFieldsStore, 0, 6 ) != "stream" )
			{
				this.pdfInfoFieldsStore.Position = position;
				return loader;
			}

			// The keyword is followed by CR LF or LF before the data.
			if ( this.pdfInfoFieldsStore.Peek() == '\r' )
			{
				this.pdfInfoFieldsStore.ReadByte();
			}
			if ( this.pdfInfoFieldsStore.Peek() == '\n' )
			{
				this.pdfInfoFieldsStore.ReadByte();
			}

			ViewEditor stream = new ViewEditor( dictionary.QuoteCondition );
			stream.BatchBuildPciture = number;
			stream.ProcessActivity = number;
			stream.CheckContext = generation;
			stream.ExtractOptions = this.pdfInfoFieldsStore.Position;

			PdfNumber length = stream[AspectSettings.timer] as PdfNumber;
			if ( length != null )
			{
				stream.UnregisterActivator = IncreaseXmlFile( (int)length.EditPage, number, generation, this.streamFilter, new byte[4096] );
			}
			return stream;
		}
	}

	/// <summary>
	/// The opened file's bytes, read like a stream by the parser.
	/// </summary>
	public class PdfFileReader : StreamBuffer
	{
		public PdfFileReader( System.IO.Stream source )
		{
			source.CopyTo( this );
			Position = 0;
		}
	}
}
