/*
 * Lays out and writes the drawn content of a PDF object whose size comes from SelectFile.
 * FormatRegistry does the work in one pass. It first fixes width and height and draws a frame
 * inset from them. It then stops early or registers a provider in two resource dictionaries. Last,
 * it writes the provider's text at a computed offset into the stream behind
 * parentMapping.InsertActivity.OpenNetwork.UnregisterActivator.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
/// <summary>
/// Adds to GroupQueue only the FormatRegistry override and a typed view of UnregisterActivator.
/// </summary>
public class DomainSet : GroupQueue
{
public DomainSet()
{
}
/// <summary>
/// Passes the dictionary and flag unchanged to the GroupQueue constructor.
/// </summary>
internal DomainSet(PdfDictionary keywordsID, bool windowAvailable) : base(keywordsID, windowAvailable)
{
}
/// <summary>
/// Is null when UnregisterActivator is not a PluginConverter, and later steps in FormatRegistry
/// dereference it.
/// </summary>
internal PluginConverter ExtractOptions
{
get
{
return this.UnregisterActivator as PluginConverter;
}
}
/// <summary>
/// Builds a frame, picks a provider, then positions and emits its text. Each step uses values set
/// by the steps before it.
/// </summary>
internal override void FormatRegistry(bool keywordsID)
{
// When this flag is set, nothing is built and no dictionaries change.
if(this.SelectFile.ListActivity)
{
return;
}
DomainDesigner er_Action = this.SelectFile;
int le_Connection = this.ClearFile;
double bc_Configuration = er_Action.DeployEditor;
double va_Serializer = er_Action.LoadOutline;
// Under the matching ClearFile values, width and height trade places, so 200 by 50 becomes 50 by
// 200.
if (le_Connection == QueueHelper.SearchFile(18197) || le_Connection == QueueHelper.SearchFile(18201) || le_Connection == QueueHelper.SearchFile(18205) ? QueueHelper.SearchFile(18213) != 0 : le_Connection == QueueHelper.SearchFile(18209))
{
double ac_Damper = bc_Configuration;
bc_Configuration = va_Serializer;
va_Serializer = ac_Damper;
}
this.RemoveFile = new LineEditor(bc_Configuration, va_Serializer);
this.RemoveFile.InsertActivity.BuildFile();
PdfArray bl_Manager = this.RemovePage();
this.parentMapping.GenerateView[AspectSettings.lineList] = bl_Manager;
this.EnableSelection(this.parentMapping);
double[] fr_Stream = this.LoadDeployment(this.parentMapping, QueueHelper.SearchFile(18217) != 0);
// The frame width is the full width minus two entries of fr_Stream, so width 200 with entries 2
// and 2 gives 196; height is reduced the same way.
ClientHelper.ReplaceFunction(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, fr_Stream[QueueHelper.SearchFile(18221)], fr_Stream[QueueHelper.SearchFile(18225)], bc_Configuration - fr_Stream[QueueHelper.SearchFile(18229)] - fr_Stream[QueueHelper.SearchFile(18233)], va_Serializer - fr_Stream[QueueHelper.SearchFile(18237)] - fr_Stream[QueueHelper.SearchFile(18241)], QueueHelper.ToggleAssistant(18245));
ClientHelper.BuildDevice(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator);
// With SearchMemory null the outcome depends on a looked-up constant; the steps below dereference
// both SearchMemory and ExtractOptions.
if (this.SearchMemory == null ? QueueHelper.SearchFile(18257) != 0 : this.ExtractOptions.QuoteAssembly == QueueHelper.SearchFile(18253))
{
return;
}
// Get-or-create, so an existing nested dictionary is reused rather than replaced.
PdfDictionary er_Filter = this.BuildAssistant[AspectSettings.versionPosition] as PdfDictionary;
if (er_Filter == null)
{
er_Filter = new PdfDictionary();
this.BuildAssistant[AspectSettings.versionPosition] = er_Filter;
}
PdfDictionary to_Element = new PdfDictionary();
er_Filter[AspectSettings.addressInstance] = to_Element;
to_Element[this.SearchMemory.IncreaseDomain] = this.SearchMemory.TestNetwork;
string lc_Reader = this.CheckServer(this.SearchMemory, null, this.CloseDisk);
this.BuildAssistant[AspectSettings.containerList] = new SolutionService(lc_Reader);
string se_Provider = this.ExtractOptions.SplitActivator.RebuildToolbar;
// nextUrl is preferred; only when it is null is SearchMemory used, and it may be replaced below.
OptionsTree ld_Provider = this.nextUrl;
if (ld_Provider == null)
{
ld_Provider = this.SearchMemory;
MemoryLoader sd_Info = ld_Provider as MemoryLoader;
if (sd_Info == null ? QueueHelper.SearchFile(18265) != 0 : (sd_Info is DeviceManager ? 1 : 0) == QueueHelper.SearchFile(18261))
{
bool er_Writer = QueueHelper.SearchFile(18269) != 0;
// The scan stops at the first character above the threshold, flipping er_Writer.
for (int dz_Loader = QueueHelper.SearchFile(18273); dz_Loader < se_Provider.Length; dz_Loader += QueueHelper.SearchFile(18285))
{
if (se_Provider[dz_Loader] > QueueHelper.SearchFile(18277))
{
er_Writer = QueueHelper.SearchFile(18281) != 0;
break;
}
}
if (er_Writer ? QueueHelper.SearchFile(18293) != 0 : (sd_Info.AttachToolbox.DisableOutline(se_Provider) ? 1 : 0) == QueueHelper.SearchFile(18289))
{
// When the branch holds, RegisterConfig supplies the provider instead.
ld_Provider = sd_Info.RegisterConfig();
}
}
}
ld_Provider.ExitDevice(se_Provider);
// Builds or reuses a two-level dictionary under parentMapping and records the provider's key and
// value in it.
PdfDictionary dd_Item = this.parentMapping.GenerateView[AspectSettings.captionHeader] as PdfDictionary;
if (dd_Item == null)
{
dd_Item = new PdfDictionary();
this.parentMapping.GenerateView[AspectSettings.captionHeader] = dd_Item;
}
PdfDictionary ad_Helper = dd_Item[AspectSettings.addressInstance] as PdfDictionary;
if (ad_Helper == null)
{
ad_Helper = new PdfDictionary();
dd_Item[AspectSettings.addressInstance] = ad_Helper;
}
ad_Helper[ld_Provider.IncreaseDomain] = ld_Provider.TestNetwork;
PdfArray mo_Pane = new PdfArray();
mo_Pane.CheckDeployment(AspectSettings.nextGenerator);
mo_Pane.CheckDeployment(AspectSettings.sessionInitialized);
mo_Pane.CheckDeployment(AspectSettings.versionCache);
mo_Pane.CheckDeployment(AspectSettings.currentLog);
mo_Pane.CheckDeployment(AspectSettings.currentUrl);
dd_Item[AspectSettings.versionList] = mo_Pane;
PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(28724));
string im_Repository = this.CheckServer(ld_Provider, null, this.CloseDisk);
// For one SaveConnection value the string is regenerated under a second value, then a third value
// is stored.
if (ld_Provider.SaveConnection == QueueHelper.ToggleAssistant(18297))
{
ld_Provider.SaveConnection = QueueHelper.ToggleAssistant(18305);
im_Repository = this.CheckServer(ld_Provider, null, this.CloseDisk);
ld_Provider.SaveConnection = QueueHelper.ToggleAssistant(18313);
}
PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, im_Repository);
PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(28747));
// Vertical offset is height minus IncreaseForm over a divisor, raised to a floor when smaller.
double cb_Manager = (va_Serializer - ld_Provider.IncreaseForm) / QueueHelper.ToggleAssistant(18321);
if (cb_Manager < QueueHelper.ToggleAssistant(18329))
{
cb_Manager = QueueHelper.ToggleAssistant(18337);
}
ResourceLoader de_Enumerator = ResourceLoader.AttachView(se_Provider, ld_Provider, this.firstPropStore.LoadConnection);
// With a LoadConnection whose integer part is 0, the offset scales an fr_Stream entry and keeps a
// minimum. Otherwise it subtracts an inset, a constant and the measured text width from the width.
double cz_Image = (int)this.firstPropStore.LoadConnection == 0 ? Math.Max(fr_Stream[QueueHelper.SearchFile(18357)] * QueueHelper.ToggleAssistant(18361), QueueHelper.ToggleAssistant(18369)) : bc_Configuration - (fr_Stream[QueueHelper.SearchFile(18345)] + QueueHelper.ToggleAssistant(18349)) - de_Enumerator.DeleteDomain();
double[] hu_Position = new double[QueueHelper.SearchFile(18377)];
hu_Position[QueueHelper.SearchFile(18381)] = cz_Image;
hu_Position[QueueHelper.SearchFile(18385)] = cb_Manager;
// Writes the two offsets as a position array before the text itself.
PaneSerializer.RebuildToolbar(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, hu_Position);
PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(28750));
bool eh_Surface = de_Enumerator.LoadOutline(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, this.parentMapping.InsertActivity.DeployEditor, this.parentMapping.InsertActivity.LoadOutline, QueueHelper.ToggleAssistant(18389));
PaneSerializer.SearchFile(this.parentMapping.InsertActivity.OpenNetwork.UnregisterActivator, LineManager.ExtractControl(28757));
// Closes the stream work on InsertActivity once all content is written.
this.parentMapping.InsertActivity.DeleteDomain();
}
}
}
