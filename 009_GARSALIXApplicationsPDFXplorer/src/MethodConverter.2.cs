using System.Windows.Forms;

using System.Resources;

using DevExpress.XtraTreeList;

using GARSALIX.Application.Support;
using GARSALIX.SBTW4NET.Raster;

using GARSALIX.Helper.Support;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Actions;
using GARSALIX.Components.PDF4NET.Annotations;
using GARSALIX.Components.PDF4NET.Destinations;
using GARSALIX.Components.PDF4NET.Exceptions;
using GARSALIX.Components.PDF4NET.Geometry;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Fonts;
using GARSALIX.Components.PDF4NET.Graphics.Patterns;
using GARSALIX.Components.PDF4NET.Graphics.PageElements;
using GARSALIX.Components.PDF4NET.Graphics.Shadings;
using GARSALIX.Components.PDF4NET.IO;
using GARSALIX.Components.PDF4NET.PDFSchema;
using GARSALIX.Components.PDF4NET.PDFForm;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Graphics.OutputIntents;
using GARSALIX.Components.PDF4NET.Compliance;
using GARSALIX.Components.PDF4NET.Optional;
using GARSALIX.Components.PDF4NET.Recognition;

using GARSALIX.Components.PDF4NET.Security;
using GARSALIX.Components.PDF4NET.Security.Certificates;

using GARSALIX.Components.PDF4NET.Graphics.Transform;
using GARSALIX.Components.PDF4NET.Serialization;
using GARSALIX.Components.PDF4NET.Logical;
using GARSALIX.Components.PDF4NET.Logical.Properties;
using GARSALIX.Components.PDF4NET.Logical.Properties.Flags;
using GARSALIX.Components.PDF4NET.Logical.ViewerPreferencesProperties;
using GARSALIX.Components.PDF4NET.PRM;

using GARSALIX.Components.PDF4NET.Utils.Resources;
using GARSALIX.Components.PDF4NET.PDFSignature;
namespace GARSALIX.Applications.PDFXplorer
{
    public partial class MethodConverter
    {
    }
}
