using System.Windows.Forms;

using System.Resources;

using DevExpress.XtraTreeList;


using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;



namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MethodConverter
    {
    }
}
