/*
 * Holds shared static PDFCosName instances for the keywords obj, endobj, R, stream and endstream.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ActivityEventArgs
	{
		internal static PDFCosName OBJ = new PDFCosName( "obj" );
		internal static PDFCosName ENDOBJ = new PDFCosName( "endobj" );
		internal static PDFCosName R = new PDFCosName( "R" ); 
		internal static PDFCosName STREAM = new PDFCosName( "stream" );
		internal static PDFCosName ENDSTREAM = new PDFCosName( "endstream" );
	}
}
