/*
 * Produces a ViewEditor that RebuildToolbar returns to BuilderScope callers. It can start from a
 * QueueService, an image file path, a stream or a Bitmap. The QueueService form validates the
 * service, then changes it in place: it gets a new GrayColorSpace and an extra boolean entry, and
 * its FormatTextFile dictionary is kept. The bitmap forms reject one pixel-format outcome and
 * convert the bitmap through ActionToken.SearchFile.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace GARSALIX.Applications.PDFXplorer {
	public class NetworkCollection : BuilderScope {
		/// <summary>
		/// The dictionary handed out by RebuildToolbar; it stays null if a derived constructor
		/// never sets it.
		/// </summary>
		protected ViewEditor firstCategory;

		/// <summary>
		/// Lets derived classes such as ProcessManager skip all validation and fill firstCategory
		/// themselves.
		/// </summary>
		protected NetworkCollection( )
        {
		} // NetworkCollection

		public NetworkCollection( QueueService keywordsID )
        {
            if (keywordsID == null) {
                throw new ArgumentNullException( LineManager.ExtractControl( 410829 ) );
			}

            if (keywordsID.IncreaseForm == null) {
                throw new ArgumentNullException( LineManager.ExtractControl( 410886 ) );
			}

            // Rejects the service when SaveComponent times IncreaseForm.FormatTextFile compares
            // unfavourably with a looked-up value; the caller's object is untouched on this path.
            if ((keywordsID.SaveComponent * keywordsID.IncreaseForm.FormatTextFile == QueueHelper.SearchFile(1428258) ? 1 : 0) == QueueHelper.SearchFile(1428262)) {
                throw new ArgumentOutOfRangeException( LineManager.ExtractControl( 411102 ), LineManager.ExtractControl( 411113 ) );
			}

            // From here the caller's QueueService is modified: its IncreaseForm is replaced and
            // its dictionary gains a boolean under AspectSettings.pathCache.
            keywordsID.IncreaseForm = new GrayColorSpace();
            keywordsID.FormatTextFile[AspectSettings.pathCache] = new PdfBoolean(QueueHelper.SearchFile(1428266) != 0);
            firstCategory = keywordsID.FormatTextFile;

		} // NetworkCollection

		public NetworkCollection( string keywordsID ) {
            // The using block disposes the bitmap right after conversion, so
            // ActionToken.SearchFile must extract all it needs before returning.
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(keywordsID)) {
                if ( ( (int)bitmap.PixelFormat == QueueHelper.SearchFile(1428270) ? 1 : 0 ) == QueueHelper.SearchFile(1428274) ) {
                    throw new ArgumentOutOfRangeException( LineManager.ExtractControl( 411085 ), LineManager.ExtractControl( 411113 ) );
				}

                firstCategory = ActionToken.SearchFile( bitmap, QueueHelper.SearchFile(1428278) );
			}
		} // NetworkCollection

		public NetworkCollection( Stream keywordsID ) {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(keywordsID)) {
                if ( ( (int)bitmap.PixelFormat == QueueHelper.SearchFile(1428282) ? 1 : 0 ) == QueueHelper.SearchFile(1428286) ) {
                    throw new ArgumentOutOfRangeException( LineManager.ExtractControl( 263 ), LineManager.ExtractControl( 411113 ) );
				}

                firstCategory = ActionToken.SearchFile( bitmap, QueueHelper.SearchFile(1428290) );
			}
		} // NetworkCollection

		public NetworkCollection( System.Drawing.Bitmap keywordsID )
        {
            if (((int)keywordsID.PixelFormat == QueueHelper.SearchFile(1428294) ? 1 : 0) == QueueHelper.SearchFile(1428298))
            {
                throw new ArgumentOutOfRangeException( LineManager.ExtractControl( 411102 ), LineManager.ExtractControl( 411113 ) );
			}
            firstCategory = ActionToken.SearchFile(keywordsID, QueueHelper.SearchFile(1428302));
		} // NetworkCollection

		internal override PdfObject RebuildToolbar() {
			return firstCategory;
		}
	} // NetworkCollection
}
