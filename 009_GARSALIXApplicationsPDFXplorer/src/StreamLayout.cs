/*
 * A QueueService built from a multi-page image. It parses the stream with XmlFileToken, records
 * the page count, then selects a page. Selecting a page through OpenOutline rebuilds
 * FormatTextFile from that page's data and recomputes uriSet from its childPath entry. OpenNetwork
 * and ListActivity read and write integer entries in that dictionary, so they act on whichever
 * page was selected last.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
namespace GARSALIX.Applications.PDFXplorer
{
    public class StreamLayout : QueueService
    {
		/// <summary>
		/// Parsed document; page selection indexes its DeleteDomain list.
		/// </summary>
		private XmlFileToken tif;
		private int nPageCount;				// Number of pages contained in the object
		private int nPage;					// Current page

        #region Public constructors
        /// <summary>
        /// Delegates with a looked-up default page.
        /// </summary>
        public StreamLayout (string fileName)
            : this (fileName, QueueHelper.SearchFile(1428434))
        {
        }

            /// <param name="fileName">The file to read.</param>
            /// <param name="page">Page to select when reading the file.</param>
        public StreamLayout (string fileName, int page)
        {
		  // Mode, access and share come from looked-up values; the stream is closed in finally
		  // even if parsing throws.
		  System.IO.FileStream file = new System.IO.FileStream( fileName, (FileMode)QueueHelper.SearchFile(1428438), (FileAccess)QueueHelper.SearchFile(1428442), (FileShare)QueueHelper.SearchFile(1428446) );
          try
		  {
		    ExitProject (file, page);
		  }
		  finally
		  {
			file.Close();
		  }
        }

        public StreamLayout (Stream stream)
            : this (stream, QueueHelper.SearchFile(1428450))
        {
        }

            /// <param name="stream">The stream to read.</param>
            /// <param name="page">Page to select when reading the stream.</param>
            public StreamLayout (Stream stream, int page)
        {
          ExitProject (stream, page);
        }

        /// <summary>
        /// Shared by every constructor: parses the stream, then selects the requested page.
        /// </summary>
        internal void ExitProject (Stream stream, int page)
        {
          tif = new XmlFileToken ();
          tif.DeployEditor (stream);
          nPageCount = tif.DeleteDomain.Count;
          // nPage gets a starting value before OpenOutline is assigned, because the setter
          // compares the new page against nPage.
          nPage = QueueHelper.SearchFile(1428378);
          OpenOutline = page;
        }

#endregion

#region Public properties

            /// <summary>Total page count.</summary>
            public int ResolvePane
            {
                get
                {
                    return nPageCount;
                }
            }

            /// <summary>
            /// Page number from 0 to Count-1.
            /// </summary>
            public int OpenOutline
            {
                get
                {
                    return nPage;
                }

                set
                {
                    // The page is rebuilt only when the equality test with the current page yields
                    // the looked-up value.
                    if ( ( value == nPage ? 1 : 0 ) == QueueHelper.SearchFile(1428382) )
                    {
                        nPage = value;
                        // The requested page is clamped into bounds derived from the page count
                        // rather than rejected.
                        if ( nPage > tif.DeleteDomain.Count - QueueHelper.SearchFile(1428386) )
                            nPage = tif.DeleteDomain.Count - QueueHelper.SearchFile(1428390);
                        if ( nPage < QueueHelper.SearchFile(1428394) )
                            nPage = QueueHelper.SearchFile(1428398);

						FormStream lTiff = tif.DeleteDomain[nPage];
						int lWidth = lTiff.ToggleBitmap;
						int lHeight = lTiff.IncreaseXmlFile;

                        // A page whose width times height equals the compared value raises
                        // DialogSite before FormatTextFile is replaced, so the old dictionary
                        // stays.
                        if ( lWidth * lHeight == QueueHelper.SearchFile(1428402) )
                            throw new DialogSite( LineManager.ExtractControl( 411431 ) );

                        // uriSet must be recomputed after FormatTextFile, since it reads that new
                        // dictionary.
                        FormatTextFile = lTiff.ListActivity( QueueHelper.SearchFile(1428406) != 0 );
                        uriSet = BitmapInvoker.DeleteEditor( FormatTextFile[AspectSettings.childPath] );
                    }
                }
            }

            public override int OpenNetwork
            {
                get
                {
                    // Reads the integer under a string key, falling back to a looked-up default
                    // when absent.
                    return FormatTextFile.ToggleMemory(LineManager.ExtractControl(347902), QueueHelper.SearchFile(1428410));
                }
                set
                {
                    // Values past a looked-up bound throw; accepted values are stored under
                    // AspectSettings.rootFont.
                    if ((value > QueueHelper.SearchFile(1428414) ? 1 : 0) == QueueHelper.SearchFile(1428418))
                        throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14927), LineManager.ExtractControl(411255));
                    FormatTextFile[AspectSettings.rootFont] = new PdfNumber(value);
                }
            }

            public override int ListActivity
            {
                get
                {
                    // Same pattern as OpenNetwork, with its own key, default, bound and
                    // AspectSettings.valuesHeader slot.
                    return FormatTextFile.ToggleMemory(LineManager.ExtractControl(347915), QueueHelper.SearchFile(1428422));
                }
                set
                {
                    if ((value > QueueHelper.SearchFile(1428426) ? 1 : 0) == QueueHelper.SearchFile(1428430))
                        throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14938), LineManager.ExtractControl(411342));
                    FormatTextFile[AspectSettings.valuesHeader] = new PdfNumber(value);
                }
            }
#endregion

            /// <summary>
            /// Probes the stream with XmlFileToken.LoadOutline, then restores the saved position so
            /// a later full read starts where the caller left off.
            /// </summary>
            internal static bool JoinStub(Stream stream)
		{
		  long pos = stream.Position;
		  bool symbol = XmlFileToken.LoadOutline( stream );
		  stream.Position = pos;
		  return symbol;
		}
    };
}
