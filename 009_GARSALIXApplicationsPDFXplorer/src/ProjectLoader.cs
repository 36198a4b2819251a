/*
 * Reads tagged sections from a stream into a ReferenceContext and declares gdi32 entry points,
 * under other names, for device contexts, GDI objects and font data. The constructor records the
 * section identifiers and creates the context. AttachView walks those identifiers, asks
 * ToggleBitmap for each section's length, and picks a parser by comparing the identifier with
 * values from QueueHelper.SearchFile. It then rewinds the stream and stores the raw bytes on the
 * parsed object. Some parsers read results stored by earlier branches, so the order of identifiers
 * matters.
 */
using System;
using System.IO;
using System.Security;
using System.Runtime.InteropServices;
using System.ComponentModel;
namespace GARSALIX.Applications.PDFXplorer
{
[
EditorBrowsable(EditorBrowsableState.Never)
]
public partial class ProjectLoader
{
/// <summary>
/// Filled once by the static constructor. The lastHandler parameter of ExitProject shadows this
/// field inside that declaration only.
/// </summary>
internal static int[] lastHandler;
/// <summary>
/// Section identifiers passed to the constructor. AttachView visits them in this order, so a
/// section that others depend on must come first.
/// </summary>
protected int[] previousLock;
/// <summary>
/// AttachView reads this stream and sets its Position, so it must be assigned and seekable before
/// that call.
/// </summary>
protected Stream uriSet;
/// <summary>
/// Created by the constructor and returned from both ListActivity overloads, so callers share this
/// one instance.
/// </summary>
protected ReferenceContext urlCollection;
[SecurityCritical]
[DllImport("gdi32.dll", EntryPoint = "CreateDC")]
public static extern IntPtr ExitProject(string keywordsID, string windowAvailable, string firstCategory, IntPtr lastHandler);
[SecurityCritical]
[DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
public static extern int CheckBookmark(IntPtr keywordsID);
[SecurityCritical]
[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
public static extern int ResolvePane(IntPtr keywordsID);
[SecurityCritical]
[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
public static extern IntPtr OpenOutline(IntPtr keywordsID, IntPtr windowAvailable);
/// <summary>
/// Wraps GetFontData. The buffer is filled in place, and the return value is the byte count or a
/// GDI error value.
/// </summary>
[SecurityCritical]
[DllImport("gdi32.dll", EntryPoint = "GetFontData")]
public static extern uint JoinStub(IntPtr keywordsID, uint windowAvailable, uint firstCategory, [In][Out] byte[] lastHandler, uint previousLock);
/// <summary>
/// With params, a caller may pass no identifiers at all; AttachView's loop then does nothing.
/// </summary>
protected ProjectLoader
(params int[] keywordsID)
{
this.previousLock = keywordsID;
urlCollection = new ReferenceContext();
}
/// <summary>
/// Empty hook that derived classes may override. ListActivity calls it before the settings object
/// is stored on the context.
/// </summary>
internal virtual void LoadOutline(ConfigSite keywordsID)
{
}

static ProjectLoader()
{
int[] a = new int[QueueHelper.SearchFile(1663058)];
QueueHelper.BuildFile(a, 1663062);
lastHandler = a;
}
[
EditorBrowsable(EditorBrowsableState.Never)
]
public ReferenceContext ListActivity()
{
return ListActivity(new ConfigSite(), QueueHelper.SearchFile(1662698) != 0);
}
/// <summary>
/// Runs the LoadOutline hook, stores the settings, and calls LoadReference only when the flag, read
/// as 0 or 1, equals the value from SearchFile.
/// </summary>
internal ReferenceContext ListActivity(ConfigSite keywordsID, bool windowAvailable)
{
this.LoadOutline(keywordsID);
this.urlCollection.SaveComponent = keywordsID;
if ((windowAvailable ? 1 : 0) == QueueHelper.SearchFile(1662702))
{
this.urlCollection.LoadReference();
}
return urlCollection;
}
/// <summary>
/// The base version ignores the identifier and returns a fixed value. AttachView uses the result
/// both as the parser length and as the size of the raw byte copy.
/// </summary>
protected virtual uint ToggleBitmap(int keywordsID)
{
return (uint)QueueHelper.SearchFile(1662706);
}
/// <summary>
/// Gate for each identifier. The base version gives the same answer for every identifier.
/// </summary>
protected virtual bool IncreaseXmlFile(int keywordsID)
{
return QueueHelper.SearchFile(1662710) != 0;
}
internal void AttachView(ConfigSite keywordsID)
{
uint uncheckDeployment;
int i = QueueHelper.SearchFile(1662714);
for (; i < this.previousLock.Length; i += QueueHelper.SearchFile(1662866))
{
if (this.IncreaseXmlFile(this.previousLock[i]))
{
uncheckDeployment = this.ToggleBitmap(this.previousLock[i]);
// Saved so the section can be re-read as raw bytes after the parser has moved the stream.
long position = this.uriSet.Position;
ViewFactory r = null;
ComponentType x; NetworkConverter y, z;
int sectionId = this.previousLock[i];
if (sectionId == QueueHelper.SearchFile(1662730))
{
r = FileStack.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662734))
{
r = ToolbarSerializer.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662738))
{
r = ClientScope.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662742))
{
r = PaneStack.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662746))
{
r = DialogService.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662750))
{
r = AssemblyFactory.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662758))
{
r = ActionCollection.UpdateXmlFile(this.uriSet, uncheckDeployment);
urlCollection.CheckDialog = r as ActionCollection;
}
else if (sectionId == QueueHelper.SearchFile(1662762))
{
r = StoreSettings.UpdateXmlFile(this.uriSet, uncheckDeployment, keywordsID);
urlCollection.DeleteEditor = r as StoreSettings;
}
else if (sectionId == QueueHelper.SearchFile(1662766))
{
r = CommandSet.UpdateXmlFile(this.uriSet, uncheckDeployment, keywordsID);
urlCollection.ExitDevice = r as CommandSet;
}
else if (sectionId == QueueHelper.SearchFile(1662770))
{
// Reads urlCollection.SearchLine, which this method assigns in the OptionsFactory branch.
r = DeploymentSerializer.UpdateXmlFile(this.uriSet, uncheckDeployment, urlCollection.SearchLine.CloneBookmark);
urlCollection.GenerateRegistry = r as DeploymentSerializer;
}
else if (sectionId == QueueHelper.SearchFile(1662774))
{
r = DomainStream.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662778))
{
r = LineTable.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662790))
{
r = EmulatorCollection.UpdateXmlFile(this.uriSet, uncheckDeployment);
urlCollection.EnableWindow = r as EmulatorCollection;
}
else if (sectionId == QueueHelper.SearchFile(1662794))
{
r = ViewFactory.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662798))
{
r = ViewFactory.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662802))
{
r = StoreCollection.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662806))
{
r = OptionsFactory.UpdateXmlFile(this.uriSet, uncheckDeployment);
urlCollection.SearchLine = r as OptionsFactory;
}
else if (sectionId == QueueHelper.SearchFile(1662810))
{
r = ComponentType.UpdateXmlFile(this.uriSet, uncheckDeployment, urlCollection.SearchLine.CloneBookmark);
urlCollection.SelectResource = r as ComponentType;
}
else if (sectionId == QueueHelper.SearchFile(1662818))
{
// Looks up an earlier parsed section by key. The as cast yields null for a wrong type, and x is
// then dereferenced, so that section must already be stored.
x = urlCollection.ReplaceFunction(QueueHelper.SearchFile(1662850)) as ComponentType;
r = BookmarkTable.UpdateXmlFile(this.uriSet, uncheckDeployment, x.UncheckDeployment, urlCollection.SearchLine.CloneBookmark);
urlCollection.AllocateNode = r as BookmarkTable;
}
else if (sectionId == QueueHelper.SearchFile(1662822))
{
r = GroupSerializer.UpdateXmlFile(this.uriSet, uncheckDeployment, urlCollection.SearchLine.CloneBookmark);
urlCollection.CopyProcess = r as GroupSerializer;
}
else if (sectionId == QueueHelper.SearchFile(1662826))
{
y = urlCollection.ReplaceFunction(QueueHelper.SearchFile(1662854)) as NetworkConverter;
r = Menu.UpdateXmlFile(this.uriSet, uncheckDeployment, urlCollection.SearchLine.RemoveMenu, y.OrderImage);
}
else if (sectionId == QueueHelper.SearchFile(1662834))
{
r = NetworkConverter.UpdateXmlFile(this.uriSet, uncheckDeployment);
urlCollection.UncheckTextFile = r as NetworkConverter;
}
else if (sectionId == QueueHelper.SearchFile(1662838))
{
r = DatabaseSite.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
else if (sectionId == QueueHelper.SearchFile(1662842))
{
z = urlCollection.ReplaceFunction(QueueHelper.SearchFile(1662858)) as NetworkConverter;
r = DeploymentOptions.UpdateXmlFile(this.uriSet, uncheckDeployment, z.OrderImage);
urlCollection.DisconnectBitmap = r as DeploymentOptions;
}
else if (sectionId == QueueHelper.SearchFile(1662846))
{
r = ViewFactory.UpdateXmlFile(this.uriSet, uncheckDeployment);
}
// r stays null when no branch matched; nothing is stored and the stream position is left as the
// parser moved it.
if (r != null)
{
this.uriSet.Position = position;
// Read may return fewer bytes than requested near the end of the stream; the rest of d then stays
// zero.
byte[] d = new byte[(int)uncheckDeployment];
int deleteEditor = this.uriSet.Read(d, QueueHelper.SearchFile(1662862), d.Length);
r.LoadQueue = d;
// Keyed by identifier, so a repeated identifier replaces the earlier entry.
urlCollection.NavigateAssembly[this.previousLock[i]] = r;
}
}
}
// True only when an EmulatorCollection was parsed and its DisposeImage array is non-empty.
bool hasColorMaps = this.urlCollection.EnableWindow != null && this.urlCollection.EnableWindow.DisposeImage != null && this.urlCollection.EnableWindow.DisposeImage.Length != 0;
// If such entries exist, a SearchFile flag decides whether to rebuild. Otherwise a rebuild happens
// whenever DeploymentOptions was parsed.
if (hasColorMaps ? QueueHelper.SearchFile(1662870) != 0 : this.urlCollection.DisconnectBitmap != null)
{
ConnectionInfo e = new ConnectionInfo();
DeploymentOptions f = this.urlCollection.DisconnectBitmap;
for (int k = QueueHelper.SearchFile(1662874); k < f.ReduceOptions.Length; k += QueueHelper.SearchFile(1662882))
{
if (f.ReduceOptions[k] != null)
{
int sourceBitmap = BitmapQueue.SearchFile(f.ReduceOptions[k]);
// The uint casts make a negative result compare as a very large value; for example, -1 becomes
// 4294967295.
if ((uint)sourceBitmap > (uint)QueueHelper.SearchFile(1662878))
{
// When two entries map to the same key, the later index k wins.
e.QuoteActivator[sourceBitmap] = k;
}
}
}
if (e.QuoteActivator.Count > QueueHelper.SearchFile(1662886))
{
// Replaces any EmulatorCollection parsed earlier with a new one built from the map collected
// above.
urlCollection.EnableWindow = new EmulatorCollection();
urlCollection.EnableWindow.DisposeImage = new ConnectionInfo[QueueHelper.SearchFile(1662890)];
urlCollection.EnableWindow.DisposeImage[QueueHelper.SearchFile(1662894)] = e;
}
}
}
}
}
