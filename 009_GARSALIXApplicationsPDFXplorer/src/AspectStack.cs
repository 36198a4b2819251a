/*
 * Subclasses TextFileProvider without adding behavior; its two constructors only forward to the
 * base constructors.
 */
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraTreeList;

namespace GARSALIX.Applications.PDFXplorer
{
    public class AspectStack : TextFileProvider
    {
        //{{{{ Constructors
        public AspectStack()
        {
        }
		
        /// <summary>
        /// Passes both arguments unchanged to the matching base constructor.
        /// </summary>
        internal AspectStack(PdfDictionary keywordsID, bool windowAvailable) : base(keywordsID, windowAvailable)
        {
        }
        //}}}}
    }
}
