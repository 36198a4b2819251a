/*
 * A DerSequence whose type code comes from a QueueHelper constant; reading from a stream is passed
 * straight to DerSequence.
 */
using System.IO;
using System.Xml.Schema;


namespace GARSALIX.Applications.PDFXplorer
{
    public class TemplateSettings : DerSequence
    {
         #region MID-LOW-LEVEL METHODS
        internal TemplateSettings()
        {
            lastHandler = (FormInfo)QueueHelper.SearchFile(47437);
        }

		internal override void LoadOutline(Stream keywordsID)
        {
            base.LoadOutline(keywordsID);
        }
        #endregion
    }
}
