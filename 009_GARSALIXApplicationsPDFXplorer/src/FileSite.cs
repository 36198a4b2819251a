using DevExpress.Utils.Svg;
using System.Drawing;
using System.Resources;

namespace GARSALIX.Applications.PDFXplorer
{
  [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCode]
  public class FileSite
  {
    private static ResourceManager keywordsID;
    private static System.Globalization.CultureInfo windowAvailable;

    internal FileSite()
    {
    }

    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals((object) FileSite.keywordsID, (object) null))
          FileSite.keywordsID = new ResourceManager(LineManager.ExtractControl(662531), typeof (FileSite).Assembly);
        return FileSite.keywordsID;
      }
    }

    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static System.Globalization.CultureInfo Culture
    {
      get => FileSite.windowAvailable;
      set => FileSite.windowAvailable = value;
    }

    public static Bitmap GARSALIX_Applications_PDFXplorer_64 => (Bitmap) FileSite.ResourceManager.GetObject(LineManager.ExtractControl(662604), FileSite.windowAvailable);

    public static SvgImage GARSALIX_Applications_PDFXplorer_SVG => (SvgImage) FileSite.ResourceManager.GetObject(LineManager.ExtractControl(662665), FileSite.windowAvailable);

    public static SvgImage GARSALIX_Applications_PDFXplorer_SVG_2 => (SvgImage) FileSite.ResourceManager.GetObject(LineManager.ExtractControl(662728), FileSite.windowAvailable);

    public static Bitmap GARSALIX_Applications_PDFXplorer_SVG_2_128 => (Bitmap) FileSite.ResourceManager.GetObject(LineManager.ExtractControl(662795), FileSite.windowAvailable);

    public static SvgImage Open => (SvgImage) FileSite.ResourceManager.GetObject(LineManager.ExtractControl(658979), FileSite.windowAvailable);

    public static string operator_b => FileSite.ResourceManager.GetString(LineManager.ExtractControl(662870), FileSite.windowAvailable);

    public static string operator_BCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(662891), FileSite.windowAvailable);

    public static string operator_BCapStar => FileSite.ResourceManager.GetString(LineManager.ExtractControl(662918), FileSite.windowAvailable);

    public static string operator_BDC => FileSite.ResourceManager.GetString(LineManager.ExtractControl(662953), FileSite.windowAvailable);

    public static string operator_BI => FileSite.ResourceManager.GetString(LineManager.ExtractControl(662978), FileSite.windowAvailable);

    public static string operator_BMC => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663001), FileSite.windowAvailable);

    public static string operator_bStar => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663026), FileSite.windowAvailable);

    public static string operator_BT => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663055), FileSite.windowAvailable);

    public static string operator_BX => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663078), FileSite.windowAvailable);

    public static string operator_c => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663101), FileSite.windowAvailable);

    public static string operator_cm => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663122), FileSite.windowAvailable);

    public static string operator_cs => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663145), FileSite.windowAvailable);

    public static string operator_CSCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663168), FileSite.windowAvailable);

    public static string operator_d => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663197), FileSite.windowAvailable);

    public static string operator_d0 => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663218), FileSite.windowAvailable);

    public static string operator_d1 => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663241), FileSite.windowAvailable);

    public static string operator_Do => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663264), FileSite.windowAvailable);

    public static string operator_DoubleQuote => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663287), FileSite.windowAvailable);

    public static string operator_DP => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663328), FileSite.windowAvailable);

    public static string operator_EI => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663351), FileSite.windowAvailable);

    public static string operator_EMC => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663374), FileSite.windowAvailable);

    public static string operator_ET => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663399), FileSite.windowAvailable);

    public static string operator_EX => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663422), FileSite.windowAvailable);

    public static string operator_f => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663445), FileSite.windowAvailable);

    public static string operator_FCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663466), FileSite.windowAvailable);

    public static string operator_fStar => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663493), FileSite.windowAvailable);

    public static string operator_g => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663522), FileSite.windowAvailable);

    public static string operator_GCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663543), FileSite.windowAvailable);

    public static string operator_gs => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663570), FileSite.windowAvailable);

    public static string operator_h => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663593), FileSite.windowAvailable);

    public static string operator_i => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663614), FileSite.windowAvailable);

    public static string operator_ID => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663635), FileSite.windowAvailable);

    public static string operator_j => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663658), FileSite.windowAvailable);

    public static string operator_JCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663679), FileSite.windowAvailable);

    public static string operator_k => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663706), FileSite.windowAvailable);

    public static string operator_KCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663727), FileSite.windowAvailable);

    public static string operator_l => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663754), FileSite.windowAvailable);

    public static string operator_m => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663775), FileSite.windowAvailable);

    public static string operator_MCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663796), FileSite.windowAvailable);

    public static string operator_MP => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663823), FileSite.windowAvailable);

    public static string operator_n => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663846), FileSite.windowAvailable);

    public static string operator_q => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663867), FileSite.windowAvailable);

    public static string operator_QCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663888), FileSite.windowAvailable);

    public static string operator_Quote => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663915), FileSite.windowAvailable);

    public static string operator_re => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663944), FileSite.windowAvailable);

    public static string operator_rg => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663967), FileSite.windowAvailable);

    public static string operator_RGCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(663990), FileSite.windowAvailable);

    public static string operator_ri => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664019), FileSite.windowAvailable);

    public static string operator_s => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664042), FileSite.windowAvailable);

    public static string operator_sc => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664063), FileSite.windowAvailable);

    public static string operator_SCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664086), FileSite.windowAvailable);

    public static string operator_SCCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664113), FileSite.windowAvailable);

    public static string operator_scn => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664142), FileSite.windowAvailable);

    public static string operator_SCNCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664167), FileSite.windowAvailable);

    public static string operator_sh => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664198), FileSite.windowAvailable);

    public static string operator_Tc => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664221), FileSite.windowAvailable);

    public static string operator_Td => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664244), FileSite.windowAvailable);

    public static string operator_TDCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664267), FileSite.windowAvailable);

    public static string operator_Tf => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664296), FileSite.windowAvailable);

    public static string operator_Tj => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664319), FileSite.windowAvailable);

    public static string operator_TJCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664342), FileSite.windowAvailable);

    public static string operator_TL => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664371), FileSite.windowAvailable);

    public static string operator_Tm => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664394), FileSite.windowAvailable);

    public static string operator_Tr => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664417), FileSite.windowAvailable);

    public static string operator_Ts => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664440), FileSite.windowAvailable);

    public static string operator_TStar => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664463), FileSite.windowAvailable);

    public static string operator_Tw => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664492), FileSite.windowAvailable);

    public static string operator_Tz => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664515), FileSite.windowAvailable);

    public static string operator_v => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664538), FileSite.windowAvailable);

    public static string operator_w => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664559), FileSite.windowAvailable);

    public static string operator_WCap => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664580), FileSite.windowAvailable);

    public static string operator_WCapStar => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664607), FileSite.windowAvailable);

    public static string operator_y => FileSite.ResourceManager.GetString(LineManager.ExtractControl(664642), FileSite.windowAvailable);

    public static SvgImage Save => (SvgImage) FileSite.ResourceManager.GetObject(LineManager.ExtractControl(659062), FileSite.windowAvailable);

    public static SvgImage SaveChangesToContentStream => (SvgImage) FileSite.ResourceManager.GetObject(LineManager.ExtractControl(664663), FileSite.windowAvailable);
  }
}
