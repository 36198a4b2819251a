/*
 * Parses PDF-style object syntax into PdfArray, PdfDictionary and scalar objects, and copies
 * counted runs of raw bytes through a filter. A PdfTokenizer built over the shared StreamBuffer
 * returns each token's kind and length, and the token's bytes are then read from the caller's
 * array. BuildFile and DeleteDomain/DeployEditor call each other recursively to follow nested
 * arrays and dictionaries. A failed read or an unexpected token makes the whole chain return null.
 * LoadOutline reads one top-level object, and IncreaseXmlFile gathers bytes from the StreamBuffer
 * in chunks and hands them to a CipherBase.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{

	public partial class ReferenceService
	{
		#region Private Fields

		/// <summary>
		///	This field contains the instance of the main data source for the current object.
		/// </summary>
		private StreamBuffer pdfInfoFieldsStore;

		/// <summary>
		/// Every parse method pulls tokens from this single instance, so the calls share one token
		/// sequence over the same StreamBuffer that pdfInfoFieldsStore holds.
		/// </summary>
		private PdfTokenizer renderingContext;

		/// <summary>
		/// This field contains a custom filter for using it in some contexts of the System.IO core.
		/// </summary>
		private CipherBase streamFilter;

		#endregion Private Fields


		#region Internal Constructors

		/// <summary>
		/// This constructor takes the builder that we will using to build the current object.
		/// </summary>
		/// <param name="pdfInfoFieldsStore">
		/// This parameter is the main source data for the current object.
		/// </param>
		internal ReferenceService( StreamBuffer pdfInfoFieldsStore )
		{
			this.pdfInfoFieldsStore = pdfInfoFieldsStore;

			renderingContext = new PdfTokenizer( pdfInfoFieldsStore );

			// Default filter. Replacing it through ToggleAssistant changes how byte tokens are
			// turned into values by BuildFile and DeployEditor from then on; LoadOutline never
			// uses it.
			streamFilter = new NodeType();
		}

		#endregion Internal Constructors


		#region Internal Properties

		/// <summary>
		/// This property provides access to the main data source.
		/// </summary>
		internal StreamBuffer RebuildToolbar
		{
			get
			{
				return this.pdfInfoFieldsStore;
			}
		}

		internal PdfTokenizer ToggleDialog
		{
			get
			{
				return this.renderingContext;
			}
		}

		internal CipherBase ToggleAssistant
		{
			get
			{
				return this.streamFilter;
			}
			set
			{
				this.streamFilter = value;
			}
		}

		#endregion Internal Properties


		#region Internal Methods

		/// <summary>
		/// Reads tokens until this array's closing token and returns the filled PdfArray. It
		/// returns null when a token fails to read, a kind is unexpected, or a nested array or
		/// dictionary fails. renderingContext and magickImage play no part in parsing; they are
		/// only passed to nested calls and to streamFilter.SelectResource for byte tokens.
		/// </summary>
		internal PdfArray BuildFile( byte[] pdfInfoFieldsStore, long renderingContext, int magickImage )
		{
			// Integer tokens are not added right away. imageHeight and imageWidth hold up to two
			// pending integers, and remainigSpace counts how many are pending. The next token
			// decides whether they stay plain numbers or are combined into one ObjectReference.
			int imageHeight = QueueHelper.SearchFile( 1804879 ), imageWidth = QueueHelper.SearchFile( 1804883 ), remainigSpace = QueueHelper.SearchFile( 1804887 );
			int streamIdentifier;
			ProjectSite resultStream;
			PdfArray RenderDocument = new PdfArray();
			while ( true )
			{
				// The returned count is the failure signal and also the token's byte length, which
				// later steps use when decoding text and numbers from pdfInfoFieldsStore.
				streamIdentifier = this.renderingContext.ToggleBitmap( pdfInfoFieldsStore, out resultStream );
				if ( streamIdentifier < QueueHelper.SearchFile( 1804891 ) )
				{
					return null;
				}
				// This step flushes pending integers as plain numbers in arrival order,
				// imageHeight first, and then clears the count. Integers that no reference token
				// follows therefore keep their place in the array.
				if ( ( (int)resultStream == 0 ? QueueHelper.SearchFile( 1804903 ) : ( (int)resultStream == QueueHelper.SearchFile( 1804895 ) ? 1 : 0 ) == QueueHelper.SearchFile( 1804899 ) ? 1 : 0 ) != 0 )
				{
					if ( remainigSpace > QueueHelper.SearchFile( 1804907 ) )
					{
						RenderDocument.CheckDeployment( new PdfNumber( (double)imageHeight ) );
					}
					if ( remainigSpace > QueueHelper.SearchFile( 1804911 ) )
					{
						RenderDocument.CheckDeployment( new PdfNumber( (double)imageWidth ) );
					}
					remainigSpace = QueueHelper.SearchFile( 1804915 );
				}
				// The older pending integer is emitted, the newer one moves into imageHeight, and
				// the count drops by one. This keeps the pending values within the two slots.
				if ( ( (int)resultStream != 0 ? QueueHelper.SearchFile( 1804923 ) : remainigSpace == QueueHelper.SearchFile( 1804919 ) ? 1 : 0 ) != 0 )
				{
					RenderDocument.CheckDeployment( new PdfNumber( (double)imageHeight ) );
					imageHeight = imageWidth;
					remainigSpace -= QueueHelper.SearchFile( 1804927 );
				}
				switch ( resultStream )
				{
					case ProjectSite.keywordsID:
					if ( remainigSpace == QueueHelper.SearchFile( 1804939 ) )
					{
						// The count of integers already pending decides which slot receives the
						// value. The value is parsed from the token's bytes and narrowed to int.
						imageHeight = (Int32)TreeNodeAttribute.DeleteDomain( pdfInfoFieldsStore, QueueHelper.SearchFile( 1804943 ), streamIdentifier );
					}
					if ( remainigSpace == QueueHelper.SearchFile( 1804947 ) )
					{
						imageWidth = (Int32)TreeNodeAttribute.DeleteDomain( pdfInfoFieldsStore, QueueHelper.SearchFile( 1804951 ), streamIdentifier );
					}
					remainigSpace += QueueHelper.SearchFile( 1804955 );
					continue;
					case ProjectSite.firstCategory:
					// A reference token is accepted only with the required count of pending
					// integers; otherwise the whole array is rejected.
					if ( ( remainigSpace == QueueHelper.SearchFile( 1804959 ) ? 1 : 0 ) == QueueHelper.SearchFile( 1804963 ) )
					{
						return null;
					}
					// Example: pending integers 5 and 0 become ObjectReference(5, 0), and the
					// count is then reset, so neither is also emitted as a number.
					RenderDocument.CheckDeployment( new ObjectReference( imageHeight, imageWidth ) );
					remainigSpace = QueueHelper.SearchFile( 1804967 );
					continue;
					case ProjectSite.windowAvailable:
					RenderDocument.CheckDeployment( new PdfNumber( TreeNodeAttribute.DeleteDomain( pdfInfoFieldsStore, QueueHelper.SearchFile( 1804975 ), streamIdentifier ) ) );
					continue;
					case ProjectSite.lastHandler:
					RenderDocument.CheckDeployment( new PdfBoolean( QueueHelper.SearchFile( 1804987 ) != 0 ) );
					continue;
					case ProjectSite.previousLock:
					RenderDocument.CheckDeployment( new PdfBoolean( QueueHelper.SearchFile( 1804991 ) != 0 ) );
					continue;
					case ProjectSite.firstPropStore:
					RenderDocument.CheckDeployment( PdfNull.CloseAssistant );
					continue;
					case ProjectSite.uriSet:
					case ProjectSite.urlCollection:
					case ProjectSite.urlLength:
					return null;
					default:
					// The remaining kinds are told apart by their offset from one base value.
					// Offset 0 opens a nested dictionary, 2 a nested array, 3 closes this array, 6
					// is text and 7 is a byte block. Any other offset rejects the array.
					switch ( (int)resultStream - QueueHelper.SearchFile( 1804931 ) )
					{
						case 0:
						// The nested call consumes tokens up to its own closing token. A null from
						// it aborts every enclosing level.
						PdfDictionary zoomContext = DeleteDomain( pdfInfoFieldsStore, renderingContext, magickImage );
						if ( zoomContext == null )
						{
							return null;
						}
						RenderDocument.CheckDeployment( zoomContext );
						continue;
						case 2:
						PdfArray rasterImage = BuildFile( pdfInfoFieldsStore, renderingContext, magickImage );

						if ( rasterImage == null )
						{
							return null;
						}

						RenderDocument.CheckDeployment( rasterImage );
						continue;
						case 3:
						// At the closing token, NavigateStub is set on the array before it returns
						// to the enclosing caller.
						RenderDocument.NavigateStub = QueueHelper.SearchFile( 1804935 ) != 0;
						return RenderDocument;
						case 6:
						// Text tokens become GroupEditor values through HideOutline, with the
						// string from LineManager.ExtractControl(2002) put before the UTF-8 token
						// text. DeployEditor and LoadOutline build text values and keys the same
						// way.
						RenderDocument.CheckDeployment( AspectSettings.HideOutline( String.Concat( LineManager.ExtractControl( 2002 ), Encoding.UTF8.GetString( pdfInfoFieldsStore, QueueHelper.SearchFile( 1804971 ), streamIdentifier ) ) ) );
						continue;
						case 7:
						// The first streamIdentifier bytes are copied out first, so SelectResource
						// gets its own array. The next token read can then refill
						// pdfInfoFieldsStore.
						byte[] eventSource = new byte[streamIdentifier];

						Array.Copy( pdfInfoFieldsStore, eventSource, streamIdentifier );

						eventSource = this.streamFilter.SelectResource( eventSource, (int)renderingContext, magickImage );

						if ( eventSource == null )
						{
							// When the filter yields null, a new array of fixed length is used
							// instead, so a SolutionService is still built. DeployEditor handles
							// this case differently.
							eventSource = new Byte[QueueHelper.SearchFile( 1804979 )];
						}

						SolutionService cache = new SolutionService( TreeNodeAttribute.ToggleDialog( eventSource, QueueHelper.SearchFile( 1804983 ), eventSource.Length ) );
						// AttachDirectory keeps the filtered bytes alongside the value parsed from
						// them.
						cache.AttachDirectory = eventSource;

						RenderDocument.CheckDeployment( cache );
						continue;
						default:
						return null;
					}
				}
			}
		}

		/// <summary>
		/// Wraps the key/value pairs from DeployEditor. A null from DeployEditor makes this method
		/// return null.
		/// </summary>
		internal PdfDictionary DeleteDomain( byte[] pdfInfoFieldsStore, long renderingContext, int magickImage )
		{
			
			Dictionary<GroupEditor, PdfObject> loaderDictionary = DeployEditor( pdfInfoFieldsStore, renderingContext, magickImage );

			if ( loaderDictionary == null )
			{
				return null;
			}

			PdfDictionary loader = new PdfDictionary( loaderDictionary );

			return loader;
		}

		/// <summary>
		/// Reads alternating key and value tokens until the dictionary ends and returns the pairs.
		/// It returns null on a read failure, on a non-key token where a key belongs, or on a bad
		/// value. Entries are set through the indexer, so a repeated key overwrites the earlier
		/// value.
		/// </summary>
		internal Dictionary<GroupEditor, PdfObject> DeployEditor( byte[] pdfInfoFieldsStore, long renderingContext, int magickImage )
		{
			ProjectSite resultStream;

			string CurrentEditor = null;

			PdfObject loader;

			Int32 streamIdentifier;

			Int64 width, height;

			bool loopChain;

			Dictionary<GroupEditor, PdfObject> Content = new Dictionary<GroupEditor, PdfObject>();
			
			while ( true )
			{
				streamIdentifier = this.renderingContext.ToggleBitmap( pdfInfoFieldsStore, out resultStream );

				if ( streamIdentifier < QueueHelper.SearchFile( 1805003 ) )
				{
					return null;
				}

				// Each pass of the inner loop handles one key/value pair. The loop can run again
				// on a token already read while checking whether a number starts a reference; that
				// token then stands as the next key without a new read.
				loopChain = QueueHelper.SearchFile( 1805007 ) != 0;

				while ( loopChain )
				{
					loopChain = QueueHelper.SearchFile( 1805011 ) != 0;

					// One token kind ends the dictionary at once and returns the pairs gathered so
					// far.
					if ( (int)resultStream == QueueHelper.SearchFile( 1805015 ) )
					{
						return Content;
					}

					// A test on kind, length and leading byte is a second way to end the
					// dictionary with the pairs gathered so far.
					if ( ( !( (int)resultStream == QueueHelper.SearchFile( 1805019 ) && streamIdentifier == QueueHelper.SearchFile( 1805023 ) && pdfInfoFieldsStore[QueueHelper.SearchFile( 1805027 )] == QueueHelper.SearchFile( 1805031 ) ) ? QueueHelper.SearchFile( 1805043 ) : pdfInfoFieldsStore[QueueHelper.SearchFile( 1805035 )] == QueueHelper.SearchFile( 1805039 ) ? 1 : 0 ) != 0 )
					{
						return Content;
					}

					// Only a token of the key kind may stand where a key belongs; anything else
					// rejects the dictionary.
					if ( ( (int)resultStream == QueueHelper.SearchFile( 1805047 ) ? 1 : 0 ) == QueueHelper.SearchFile( 1805051 ) )
					{
						return null;
					}

					// The key text is decoded now because the next read puts the value token into
					// the same buffer.
					CurrentEditor = Encoding.UTF8.GetString( pdfInfoFieldsStore, QueueHelper.SearchFile( 1805055 ), streamIdentifier );

					streamIdentifier = this.renderingContext.ToggleBitmap( pdfInfoFieldsStore, out resultStream );

					if ( streamIdentifier < QueueHelper.SearchFile( 1805059 ) )
					{
						return null;
					}

					switch ( resultStream )
					{
						case ProjectSite.keywordsID:
						// A number may be a plain value or the first half of a reference, so one
						// more token is read before deciding.
						width = (Int64)TreeNodeAttribute.DeleteDomain( pdfInfoFieldsStore, QueueHelper.SearchFile( 1805103 ), streamIdentifier );

						streamIdentifier = this.renderingContext.ToggleBitmap( pdfInfoFieldsStore, out resultStream );

						if ( streamIdentifier < QueueHelper.SearchFile( 1805107 ) )
						{
							return null;
						}

						// If the lookahead cannot continue a reference, the first number is stored
						// under the key. The lookahead is then kept for the next pass instead of
						// being discarded.
						if ( ( !( (int)resultStream != QueueHelper.SearchFile( 1805111 ) && (int)resultStream != QueueHelper.SearchFile( 1805115 ) ) ? QueueHelper.SearchFile( 1805147 ) : !( (int)resultStream == QueueHelper.SearchFile( 1805119 ) && streamIdentifier == QueueHelper.SearchFile( 1805123 ) && pdfInfoFieldsStore[QueueHelper.SearchFile( 1805127 )] == QueueHelper.SearchFile( 1805131 ) ) ? QueueHelper.SearchFile( 1805143 ) : pdfInfoFieldsStore[QueueHelper.SearchFile( 1805135 )] == QueueHelper.SearchFile( 1805139 ) ? 1 : 0 ) != 0 )
						{
							GroupEditor valueKey = AspectSettings.HideOutline( string.Concat( LineManager.ExtractControl( 2002 ), CurrentEditor ) );

							Content[valueKey] = new PdfNumber( (double)width );

							loopChain = QueueHelper.SearchFile( 1805151 ) != 0;

							continue;
						}

						if ( (int)resultStream == QueueHelper.SearchFile( 1805155 ) )
						{
							height = (Int64)TreeNodeAttribute.DeleteDomain( pdfInfoFieldsStore, QueueHelper.SearchFile( 1805159 ), streamIdentifier );

							streamIdentifier = this.renderingContext.ToggleBitmap( pdfInfoFieldsStore, out resultStream );

							if ( streamIdentifier < QueueHelper.SearchFile( 1805163 ) )
							{
								return null;
							}

							if ( (int)resultStream == QueueHelper.SearchFile( 1805167 ) )
							{
								// A pair only becomes ObjectReference when two numbers are followed by
								// the matching token. Any other third token rejects the
								// dictionary. Both longs are narrowed to int here.
								loader = new ObjectReference( (int)( width ), (int)( height ) );
								break;
							}
						}

						// Two numbers without the reference token after them reject the whole
						// dictionary.
						return null;

						case ProjectSite.windowAvailable:
						loader = new PdfNumber( TreeNodeAttribute.DeleteDomain( pdfInfoFieldsStore, QueueHelper.SearchFile( 1805087 ), streamIdentifier ) );
						break;
						case ProjectSite.lastHandler:
						loader = new PdfBoolean( QueueHelper.SearchFile( 1805095 ) != 0 );
						break;
						case ProjectSite.previousLock:
						loader = new PdfBoolean( QueueHelper.SearchFile( 1805099 ) != 0 );
						break;
						case ProjectSite.firstPropStore:
						loader = PdfNull.CloseAssistant;
						break;

						// A reference token with no numbers before it, and the other listed kinds,
						// reject the dictionary.
						case ProjectSite.firstCategory:
						case ProjectSite.uriSet:
						case ProjectSite.urlCollection:
						case ProjectSite.urlLength:
						return null;

						default:
						if ( (int)resultStream == QueueHelper.SearchFile( 1805071 ) )
						{
							loader = BuildFile( pdfInfoFieldsStore, renderingContext, magickImage );
							if ( loader == null )
							{
								return null;
							}
						}
						else if ( (int)resultStream == QueueHelper.SearchFile( 1805067 ) )
						{
							loader = DeleteDomain( pdfInfoFieldsStore, renderingContext, magickImage );

							if ( loader == null )
							{
								return null;
							}
						}
						else if ( (int)resultStream == QueueHelper.SearchFile( 1805075 ) )
						{
							loader = AspectSettings.HideOutline( string.Concat( LineManager.ExtractControl( 2002 ), Encoding.UTF8.GetString( pdfInfoFieldsStore, QueueHelper.SearchFile( 1805083 ), streamIdentifier ) ) );
						}
						else if ( (int)resultStream == QueueHelper.SearchFile( 1805079 ) )
						{
							byte[] headerSource = new byte[streamIdentifier];

							Array.Copy( pdfInfoFieldsStore, headerSource, streamIdentifier );

							headerSource = this.streamFilter.SelectResource( headerSource, (int)renderingContext, magickImage );

							// Unlike BuildFile, a null filter result here gives a SolutionService
							// made with no arguments and no AttachDirectory.
							if ( headerSource != null )
							{
								loader = new SolutionService( TreeNodeAttribute.ToggleDialog( headerSource, QueueHelper.SearchFile( 1805091 ), headerSource.Length ) );

								(loader as SolutionService).AttachDirectory = headerSource;
							}
							else
							{
								loader = new SolutionService();
							}
						}
						else
						{
							return null;
						}
						break;
					}

					GroupEditor key;

					if ( CurrentEditor != null )
					{
						key = AspectSettings.HideOutline( string.Concat( LineManager.ExtractControl( 2002 ), CurrentEditor ) );

						Content[key] = loader;
					}

					// Clearing both stops a later pass from storing a stale key or value.
					CurrentEditor = null;
					loader = null;
				}
			}
		}

		/// <summary>
		/// Reads exactly one object. Unlike DeployEditor and BuildFile, it never checks whether a
		/// number starts a reference, so integer and real tokens both become PdfNumber. Nested
		/// arrays and dictionaries are parsed with fixed arguments rather than caller values. The
		/// int argument goes to the ReferenceManager instead.
		/// </summary>
		internal PdfObject LoadOutline( byte[] pdfInfoFieldsStore, int renderingContext )
		{
			ProjectSite resultStream;

			PdfObject loader = null;

			int streamIdentifier = this.renderingContext.ToggleBitmap( pdfInfoFieldsStore, out resultStream );

			if ( streamIdentifier < QueueHelper.SearchFile( 1805175 ) )
			{
				return null;
			}

			switch ( resultStream )
			{
				case ProjectSite.keywordsID:
				case ProjectSite.windowAvailable:
				loader = new PdfNumber( TreeNodeAttribute.DeleteDomain( pdfInfoFieldsStore, QueueHelper.SearchFile( 1805219 ), streamIdentifier ) );
				break;
				case ProjectSite.lastHandler:
				loader = new PdfBoolean( QueueHelper.SearchFile( 1805235 ) != 0 );
				break;
				case ProjectSite.previousLock:
				loader = new PdfBoolean( QueueHelper.SearchFile( 1805239 ) != 0 );
				break;
				case ProjectSite.firstPropStore:
				// A new instance is created here, while BuildFile and DeployEditor reuse the
				// shared PdfNull.CloseAssistant.
				loader = new PdfNull();
				break;

				case ProjectSite.firstCategory:
				case ProjectSite.uriSet:
				case ProjectSite.urlCollection:
				case ProjectSite.urlLength:
				return null;

				default:
				if ( (int)resultStream == QueueHelper.SearchFile( 1805187 ) )
				{
					loader = BuildFile( pdfInfoFieldsStore, QueueHelper.SearchFile( 1805199 ), QueueHelper.SearchFile( 1805203 ) );
					if ( loader == null )
					{
						return null;
					}
				}
				else if ( (int)resultStream == QueueHelper.SearchFile( 1805183 ) )
				{
					Dictionary<GroupEditor, PdfObject> dictionary = DeployEditor( pdfInfoFieldsStore, QueueHelper.SearchFile( 1805207 ), QueueHelper.SearchFile( 1805211 ) );

					if ( dictionary == null )
					{
						return null;
					}
					// At top level a dictionary is wrapped in ReferenceManager rather than
					// PdfDictionary. BatchBuildPciture and ProcessActivity both receive the
					// renderingContext argument.
					loader = new ReferenceManager( dictionary );
					(loader as ReferenceManager).BatchBuildPciture = renderingContext;
					(loader as ReferenceManager).ProcessActivity = renderingContext;
				}
				else if ( (int)resultStream == QueueHelper.SearchFile( 1805191 ) )
				{
					loader = AspectSettings.HideOutline( string.Concat( LineManager.ExtractControl( 2002 ), Encoding.UTF8.GetString( pdfInfoFieldsStore, QueueHelper.SearchFile( 1805215 ), streamIdentifier ) ) );
				}
				else if ( (int)resultStream == QueueHelper.SearchFile( 1805195 ) )
				{
					// No filter is applied here. The raw bytes are block-copied into headerSource
					// for AttachDirectory, while the SolutionService value is built directly from
					// pdfInfoFieldsStore.
					byte[] headerSource = new byte[streamIdentifier];

					Buffer.BlockCopy( pdfInfoFieldsStore, QueueHelper.SearchFile( 1805223 ), headerSource, QueueHelper.SearchFile( 1805227 ), streamIdentifier );

					loader = new SolutionService( TreeNodeAttribute.ToggleDialog( pdfInfoFieldsStore, QueueHelper.SearchFile( 1805231 ), streamIdentifier ) );

					(loader as SolutionService).AttachDirectory = headerSource;
				}
				else
				{
					return null;
				}
				break;
			}

			return loader;
		}

		/// <summary>
		/// Copies magickImage bytes from the StreamBuffer into a BitmapEventArgs, using
		/// imageManager as scratch space. It then passes the result to ImageHandling.SelectResource
		/// with renderingContext and lastCheckOut. The as-cast gives null if the filter returns an
		/// object of another type.
		/// </summary>
		internal BitmapEventArgs IncreaseXmlFile( int magickImage, int renderingContext, int lastCheckOut, CipherBase ImageHandling, byte[] imageManager )
		{
			int imageHeight = QueueHelper.SearchFile( 1805479 ), imageWidth = QueueHelper.SearchFile( 1805483 );

			BitmapEventArgs eventSource = new BitmapEventArgs();

			do
			{
				// Each read asks for the smaller of the scratch length and the bytes still wanted.
				// Example: 10000 bytes with a 4096-byte buffer asks for 4096, 4096, then 1808, if
				// every read is full.
				imageHeight = imageManager.Length < magickImage ? imageManager.Length : magickImage;

				imageWidth = this.pdfInfoFieldsStore.Read( imageManager, QueueHelper.SearchFile( 1805487 ), imageHeight );

				eventSource.Write( imageManager, QueueHelper.SearchFile( 1805491 ), imageWidth );

				// Only the count actually read is written and subtracted. Once more bytes are
				// wanted, the loop goes on only if the last read was full, so a short read ends it
				// early.
				magickImage -= imageWidth;

			} while ( ( magickImage <= QueueHelper.SearchFile( 1805495 ) ? QueueHelper.SearchFile( 1805499 ) : imageHeight == imageWidth ? 1 : 0 ) != 0 );

			// Position is reset before the stream goes to the filter.
			eventSource.Position = QueueHelper.SearchFile( 1805503 );

			eventSource = ImageHandling.SelectResource( eventSource, renderingContext, lastCheckOut ) as BitmapEventArgs;

			return eventSource;
		}

		#endregion Internal Methods

	}

}
