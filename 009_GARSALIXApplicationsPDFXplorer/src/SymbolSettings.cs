/*
 * A QueueService loaded from a single image stream or file. BookmarkOptions parses the data and
 * supplies the FormatTextFile dictionary, and uriSet is derived from that dictionary's childPath
 * entry. OpenNetwork and ListActivity read and write integer entries in the dictionary, with
 * bounds checks on write. CheckBookmark is a static probe that inspects the first bytes of a
 * stream.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
namespace GARSALIX.Applications.PDFXplorer
{
   public class SymbolSettings : QueueService
   {
#region Public constructors
		/// <param name="stream">The stream to read the image from.</param>
		public SymbolSettings (Stream stream)
            {
              ExitProject (stream);
            }

            /// <param name="fileName">The file to read the image from.</param>
            public SymbolSettings (string fileName)
            {
                // The file is opened read-only and closed in finally, whether or not parsing
                // succeeds.
                System.IO.FileStream vectorCast = System.IO.File.OpenRead(fileName);
                try
                {
                  ExitProject (vectorCast);
                }
                finally
                {
                    vectorCast.Close ();
                }
            }

            /// <summary>
            /// Parsing must finish before FormatTextFile is read, and uriSet depends on
            /// FormatTextFile, so the order of these calls matters.
            /// </summary>
            internal void ExitProject (Stream stream)
            {
              BookmarkOptions table = new BookmarkOptions ();
              table.BuildFile (stream);
              FormatTextFile = table.DeleteDomain();
              uriSet = BitmapInvoker.DeleteEditor(FormatTextFile[AspectSettings.childPath]);
            }
#endregion

#region Public properties
            public override int OpenNetwork
            {
                get
                {
                    // Falls back to a looked-up default when the key is missing.
                    return FormatTextFile.ToggleMemory(LineManager.ExtractControl(347902), QueueHelper.SearchFile(1428314));
                }
                set
                {
                    // Out-of-range values throw before the dictionary is touched.
                    if ((value > QueueHelper.SearchFile(1428318) ? 1 : 0) == QueueHelper.SearchFile(1428322))
                        throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14927), LineManager.ExtractControl(411255));
                    FormatTextFile[AspectSettings.rootFont] = new PdfNumber(value);
                }
            }

            public override int ListActivity
            {
                get
                {
                    return FormatTextFile.ToggleMemory(LineManager.ExtractControl(347915), QueueHelper.SearchFile(1428326));
                }
                set
                {
                    if ((value > QueueHelper.SearchFile(1428330) ? 1 : 0) == QueueHelper.SearchFile(1428334))
                        throw new ArgumentOutOfRangeException(LineManager.ExtractControl(14938), LineManager.ExtractControl(411342));
                    FormatTextFile[AspectSettings.valuesHeader] = new PdfNumber(value);
                }
            }
#endregion

            /// <summary>
            /// Reads a small header into buffer and then seeks by a looked-up offset and origin. It
            /// moves the stream, so callers cannot assume its position afterwards.
            /// </summary>
            internal static bool CheckBookmark(Stream stream)
            {
              byte[] buffer = new byte[QueueHelper.SearchFile(1428338)];
              stream.Read (buffer, QueueHelper.SearchFile(1428342), QueueHelper.SearchFile(1428346));
              stream.Seek (QueueHelper.SearchFile(1428350), (SeekOrigin)QueueHelper.SearchFile(1428354));
              // If the first tested byte does not match, the result is a looked-up constant;
              // otherwise it is whether the second tested byte matches.
              return (buffer[QueueHelper.SearchFile(1428358)] != QueueHelper.SearchFile(1428362) ? QueueHelper.SearchFile(1428374) :
                  (buffer[QueueHelper.SearchFile(1428366)] == QueueHelper.SearchFile(1428370) ? 1 : 0)) != 0;
            }
        };
      }
