using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class TemplateResolver {
        /// <summary>
        /// Collects the filters of a stream and their parameters, in order: the Filter entry (a
        /// name or an array of names) and the DecodeParms entry (a dictionary, an array, or none).
        /// </summary>
        internal static void ExtractControl( PdfDictionary stream, PdfArray filters, PdfArray parameters ) {
            PdfObject filter = stream[ "Filter" ];
            PdfObject parms = stream[ "DecodeParms" ];
            PdfArray filterArray = filter as PdfArray;
            PdfArray parmsArray = parms as PdfArray;
            int count = filterArray != null ? filterArray.JoinTextFile : filter != null ? 1 : 0;
            for( int i = 0 ; i < count ; i++ ) {
                filters.CheckDeployment( filterArray != null ? filterArray[ i ] : filter );
                parameters.CheckDeployment( parmsArray != null ? ( i < parmsArray.JoinTextFile ? parmsArray[ i ] : null ) : i == 0 ? parms : null );
            }
        }

        /// <summary>
        /// Decodes stream data through its filters in order. Decoding stops, and the data stays as
        /// it is from there on, at a filter this class has no decoder for (the image codecs).
        /// Flate data is inflated by DeployEditor (LoadOutline and ToggleBitmap encode); continuing
        /// is not read: the whole input is taken.
        /// </summary>
        internal static StreamBuffer SearchFile( StreamBuffer data, PdfArray filters, PdfArray parameters, bool continuing ) {
            StreamBuffer current = data;
            for( int i = 0 ; i < filters.JoinTextFile ; i++ ) {
                GroupEditor name = filters[ i ] as GroupEditor;
                string filter = name == null ? "" : name.EditPage;
                PdfDictionary parms = i < parameters.JoinTextFile ? parameters[ i ] as PdfDictionary : null;
                switch( filter ) {
                    case "FlateDecode":
                    case "Fl":
                        current = DeployEditor( current );
                        if( parms != null )
                            current = IncreaseXmlFile( current, parms );
                        break;
                    case "ASCIIHexDecode":
                    case "AHx":
                        current = ToggleAssistant( current );
                        break;
                    case "ASCII85Decode":
                    case "A85":
                        current = BuildFile( current );
                        break;
                    case "RunLengthDecode":
                    case "RL":
                        current = ToggleDialog( current );
                        break;
                    default:
                        return current;
                }
            }
            return current;
        }
    }
}
