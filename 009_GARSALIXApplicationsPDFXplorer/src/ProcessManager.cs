/*
 * A NetworkCollection variant with its own validation and its own conversion. The QueueService
 * constructor checks SaveComponent and the colour space before swapping in a GrayColorSpace, but
 * adds no boolean entry. The bitmap constructors convert through ActionToken.ToggleDialog instead
 * of ActionToken.SearchFile, and each failure carries its own message pair.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer {
	public class ProcessManager : NetworkCollection {
		/// <summary>
		/// Each constructor implicitly runs the protected parameterless base constructor, so none
		/// of the base validation applies here.
		/// </summary>
		public ProcessManager( QueueService keywordsID )
        {
            if (keywordsID == null) {
                throw new ArgumentNullException( LineManager.ExtractControl( 410829 ) );
			}

            if (keywordsID.IncreaseForm == null) {
                throw new ArgumentNullException( LineManager.ExtractControl( 410886 ) );
			}

			// When SaveComponent differs from the looked-up value, a constant decides the
			// rejection. Otherwise the service is rejected according to how
			// IncreaseForm.FormatTextFile compares with another looked-up value.
			if ( ( keywordsID.SaveComponent != QueueHelper.SearchFile(1428218) ? QueueHelper.SearchFile(1428230) :
				( ( keywordsID.IncreaseForm.FormatTextFile == QueueHelper.SearchFile(1428222) ? 1 : 0 ) == QueueHelper.SearchFile(1428226) ? 1 : 0 ) ) != 0 )
            {
                throw new ArgumentOutOfRangeException( LineManager.ExtractControl( 410965 ), LineManager.ExtractControl( 410988 ) );
			}

            // Changes the caller's service in place before its dictionary is kept as
            // firstCategory.
            keywordsID.IncreaseForm = new GrayColorSpace();
            firstCategory = keywordsID.FormatTextFile;

		} // ProcessManager

		public ProcessManager( string keywordsID ) {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(keywordsID)) {
                if ( ( (int)bitmap.PixelFormat == QueueHelper.SearchFile(1428234) ? 1 : 0 ) == QueueHelper.SearchFile(1428238) ) {
                    throw new ArgumentOutOfRangeException( LineManager.ExtractControl( 411085 ), LineManager.ExtractControl( 410988 ) );
				}

                // Conversion happens inside the using block, so it runs before the bitmap is
                // disposed.
                firstCategory = ActionToken.ToggleDialog( bitmap );
			}
		} // ProcessManager

		public ProcessManager( Stream keywordsID ) {
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(keywordsID)) {
                if ( ( (int)bitmap.PixelFormat == QueueHelper.SearchFile(1428242) ? 1 : 0 ) == QueueHelper.SearchFile(1428246) ) {
                    throw new ArgumentOutOfRangeException( LineManager.ExtractControl( 263 ), LineManager.ExtractControl( 410988 ) );
				}

                firstCategory = ActionToken.ToggleDialog( bitmap );
			}
		} // ProcessManager

		public ProcessManager( System.Drawing.Bitmap keywordsID )
        {
            if (((int)keywordsID.PixelFormat == QueueHelper.SearchFile(1428250) ? 1 : 0) == QueueHelper.SearchFile(1428254))
            {
                throw new ArgumentOutOfRangeException( LineManager.ExtractControl( 411102 ), LineManager.ExtractControl( 410988 ) );
			}
            firstCategory = ActionToken.ToggleDialog(keywordsID);
		} // ProcessManager
	} // ProcessManager
}
