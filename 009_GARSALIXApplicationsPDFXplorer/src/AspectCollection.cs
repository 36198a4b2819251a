/*
 * Reads a set of tagged tables out of a stream into one shared ProcessQueue. DisposeServer walks
 * the tag list given to the constructor and picks a parser for each tag. It stores each parsed
 * table with its raw bytes in lastHandler.AddMethod, and keeps some tables in named slots of
 * lastHandler as well. Several parsers take values from tables stored earlier in the same pass, so
 * the tag order decides whether those slots are filled when they are read. After the loop, a
 * fallback map may be built from CloseBuilder; OrderOutline runs the LoadMenu hook, attaches a
 * ComponentInfo to the same ProcessQueue and returns it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;

namespace GARSALIX.Applications.PDFXplorer
{
[EditorBrowsable(EditorBrowsableState.Never)]
public class AspectCollection
{
#region Fields (4) 

/// <summary>
/// These are native gdi32 entry points bound under other names (CreateDC, DeleteDC, DeleteObject,
/// SelectObject and GetFontData), each marked SecurityCritical.
/// </summary>
[DllImport("gdi32.dll", EntryPoint = "CreateDC")]
[SecurityCritical]
public static extern IntPtr ReplaceRegistry(string nextValues, string keywordsToken, string addressPosition, IntPtr outputCache); 
[DllImport("gdi32.dll", EntryPoint = "DeleteDC")]
[SecurityCritical]
public static extern int BatchBuildToolbar(IntPtr nextValues); 
[DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
[SecurityCritical]
public static extern int RemovePartition(IntPtr nextValues); 
[DllImport("gdi32.dll", EntryPoint = "SelectObject")]
[SecurityCritical]
public static extern IntPtr AddProject(IntPtr nextValues, IntPtr keywordsToken); 
[DllImport("gdi32.dll", EntryPoint = "GetFontData")]
[SecurityCritical]
public static extern uint IncreaseComponent(IntPtr nextValues, uint keywordsToken, uint addressPosition, [In] [Out] byte[] outputCache, uint parentValues); 
/// <summary>
/// This array is shared by every instance and is filled once by the static constructor from
/// AspectSettings.
/// </summary>
internal static int[] outputCache; 
/// <summary>
/// The tag list given to the constructor; DisposeServer visits its entries in order, so its order
/// is the parse order.
/// </summary>
protected int[] parentValues; 
/// <summary>
/// The source stream for DisposeServer; it has to be assigned before that call, because the loop
/// reads and resets its Position.
/// </summary>
protected Stream childLock; 
/// <summary>
/// The result object is created per instance and returned by OrderOutline; DisposeServer fills its
/// table dictionary and its named slots.
/// </summary>
protected ProcessQueue lastHandler; 

#endregion Fields 
 

 
#region Constructors (2) 

static AspectCollection() 
{ 
// Both the array size and its contents come from AspectSettings lookups, and the array is
// published to outputCache only after GenerateOutline has filled it.
int[] values = new int[AspectSettings.DisposeTreeNode(1442660)]; 
AspectSettings.GenerateOutline(values, 1442664); 
outputCache = values; 
} 
protected AspectCollection(params int[] nextValues) 
{ 
parentValues = nextValues; 
lastHandler = new ProcessQueue(); 
} 
#endregion Constructors 
 
#region Methods (6) 

// Public Methods (2) 

[EditorBrowsable(EditorBrowsableState.Never)]
public ProcessQueue OrderOutline() 
{ 
// This convenience overload passes a fresh ComponentInfo and a flag taken from AspectSettings.
return OrderOutline(new ComponentInfo(), AspectSettings.DisposeTreeNode(1442300) != 0); 
} 
internal ProcessQueue OrderOutline(ComponentInfo nextValues, bool keywordsToken) 
{ 
// LoadMenu runs first, so a subclass sees the ComponentInfo before it is stored on lastHandler.
// FreeWindow runs only when the flag, taken as 0 or 1, equals the configured value, and the same
// lastHandler is returned on every call.
LoadMenu(nextValues); 
lastHandler.IncreaseComponent = nextValues; 
if ((keywordsToken ? 1 : 0) == AspectSettings.DisposeTreeNode(1442304)) 
{ lastHandler.FreeWindow(); } 
return lastHandler; 
} 
// Protected Methods (2) 

protected virtual bool SplitProject(int nextValues) 
{ 
// The base filter gives one fixed answer for every tag; a subclass overrides it to choose which
// tags DisposeServer parses.
return AspectSettings.DisposeTreeNode(1442312) != 0; 
} 
protected virtual uint FormatSelection(int nextValues) 
{ 
// The base length is the same configured value for every tag; DisposeServer passes it to the
// parser and also uses it to cap the raw copy.
return (uint)AspectSettings.DisposeTreeNode(1442308); 
} 
// Internal Methods (2) 

internal virtual void LoadMenu(ComponentInfo nextValues) 
{} 
internal void DisposeServer(ComponentInfo nextValues) 
{ 
uint tableLength; 
// The loop start and step are AspectSettings values, and each pass handles one tag.
int index = AspectSettings.DisposeTreeNode(1442316); 
for (; index < parentValues.Length; index += AspectSettings.DisposeTreeNode(1442468)) 
{ 
if (SplitProject(parentValues[index])) 
{ 
tableLength = FormatSelection(parentValues[index]); 
// The position before parsing is kept so the table's raw bytes can be reread afterwards.
long tableStart = childLock.Position; 
DeviceTree table = null; 
AssemblyTree assemblyTree; 
ContextLoader loader, scopeLoader; 
int kind = parentValues[index]; 
// Tags that match no branch leave table null and are skipped. The tag that fills ClearPciture must
// come earlier in parentValues than the tags whose parsers read ClearPciture (AssemblyTree,
// ToolboxService, AddinSet, DatabaseAttribute and ContextFactory), and three branches fetch
// earlier tables through TogglePciture.
if (kind == AspectSettings.DisposeTreeNode(1442380)) { table = QueueHelper.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442332)) { table = DialogStack.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442336)) { table = ControlDictionary.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442340)) { table = RegistryEventArgs.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442396)) { table = DeviceTree.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442392)) { table = TemplateLayout.EditIcon(childLock, tableLength); lastHandler.OrderCondition = table as TemplateLayout; } 
else if (kind == AspectSettings.DisposeTreeNode(1442344)) { table = ConnectionAttribute.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442348)) { table = NodeSettings.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442352)) { table = SelectionFactory.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442400)) { table = DeviceTree.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442404)) { table = DatabaseLayout.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442360)) { table = ActivatorContext.EditIcon(childLock, tableLength); lastHandler.CloneWindow = table as ActivatorContext; } 
else if (kind == AspectSettings.DisposeTreeNode(1442368)) { table = Partition.EditIcon(childLock, tableLength, nextValues); lastHandler.SplitImage = table as Partition; } 
else if (kind == AspectSettings.DisposeTreeNode(1442364)) { table = ContextTable.EditIcon(childLock, tableLength, nextValues); lastHandler.SaveProcess = table as ContextTable; } 
else if (kind == AspectSettings.DisposeTreeNode(1442408)) { table = RegistryQueue.EditIcon(childLock, tableLength); lastHandler.ClearPciture = table as RegistryQueue; } 
else if (kind == AspectSettings.DisposeTreeNode(1442412)) { table = AssemblyTree.EditIcon(childLock, tableLength, lastHandler.ClearPciture.UncheckMemory); lastHandler.NavigateDockingPane = table as AssemblyTree; } 
else if (kind == AspectSettings.DisposeTreeNode(1442420)) { assemblyTree = lastHandler.TogglePciture(AspectSettings.DisposeTreeNode(1442452)) as AssemblyTree; table = ToolboxService.EditIcon(childLock, tableLength, assemblyTree.EnableDrive, lastHandler.ClearPciture.UncheckMemory); lastHandler.UncheckLine = table as ToolboxService; } 
else if (kind == AspectSettings.DisposeTreeNode(1442424)) { table = AddinSet.EditIcon(childLock, tableLength, lastHandler.ClearPciture.UncheckMemory); lastHandler.HideBitmap = table as AddinSet; } 
else if (kind == AspectSettings.DisposeTreeNode(1442428)) { loader = lastHandler.TogglePciture(AspectSettings.DisposeTreeNode(1442456)) as ContextLoader; table = DatabaseAttribute.EditIcon(childLock, tableLength, lastHandler.ClearPciture.PublishDialog, loader.AllocateDevice); } 
else if (kind == AspectSettings.DisposeTreeNode(1442436)) { table = ContextLoader.EditIcon(childLock, tableLength); lastHandler.RebuildDrive = table as ContextLoader; } 
else if (kind == AspectSettings.DisposeTreeNode(1442440)) { table = FormOptions.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442372)) { table = ContextFactory.EditIcon(childLock, tableLength, lastHandler.ClearPciture.UncheckMemory); lastHandler.CleanBitmap = table as ContextFactory; } 
else if (kind == AspectSettings.DisposeTreeNode(1442444)) { scopeLoader = lastHandler.TogglePciture(AspectSettings.DisposeTreeNode(1442460)) as ContextLoader; table = DirectoryScope.EditIcon(childLock, tableLength, scopeLoader.AllocateDevice); lastHandler.CloseBuilder = table as DirectoryScope; } 
else if (kind == AspectSettings.DisposeTreeNode(1442448)) { table = DeviceTree.EditIcon(childLock, tableLength); } 
else if (kind == AspectSettings.DisposeTreeNode(1442376)) { table = MenuEventArgs.EditIcon(childLock, tableLength); } 
if (table != null) 
{ 
// The stream is rewound because the parser has moved it past the table start.
childLock.Position = tableStart; 
// The copy is capped at what the stream still holds: with Length 100, tableStart 90 and
// tableLength 20, rawLength is 10, and a tableStart past the end gives 0.
long rawLength = Math.Min((long)tableLength, Math.Max(childLock.Length - tableStart, 0L)); 
byte[] rawData = new byte[rawLength]; 
int bytesRead = childLock.Read(rawData, AspectSettings.DisposeTreeNode(1442464), rawData.Length); 
table.FindFunction = rawData; 
// Entries are keyed by tag, so a repeated tag replaces the earlier table.
lastHandler.AddMethod[parentValues[index]] = table; 
} 
} 
} 
bool buildMap; 
// When OrderCondition has no non-empty ShowSelection, the map is built only if CloseBuilder was
// parsed; otherwise a configured flag decides.
if (lastHandler.OrderCondition == null || lastHandler.OrderCondition.ShowSelection == null || lastHandler.OrderCondition.ShowSelection.Length == 0) 
{ buildMap = lastHandler.CloseBuilder != null; } 
else 
{ buildMap = AspectSettings.DisposeTreeNode(1442472) != 0; } 
if (buildMap) 
{ 
TreeNodeQueue map = new TreeNodeQueue(); 
DirectoryScope scope = lastHandler.CloseBuilder; 
for (int i = AspectSettings.DisposeTreeNode(1442476); i < scope.AttachActivator.Length; i += AspectSettings.DisposeTreeNode(1442484)) 
{ 
if (scope.AttachActivator[i] != null) 
{ 
// Each non-null AttachActivator entry is turned into a key, and the unsigned comparison makes a
// negative key count as a large value. A later entry with the same key overwrites the stored
// index.
int key = FileTree.DisposeTreeNode(scope.AttachActivator[i]); 
if ((uint)key > (uint)AspectSettings.DisposeTreeNode(1442480)) { map.DisposeAssembly[key] = i; } 
} 
} 
// Only a map with more than the configured number of entries replaces OrderCondition, and it
// becomes the single ShowSelection element of a new TemplateLayout.
if (map.DisposeAssembly.Count > AspectSettings.DisposeTreeNode(1442488)) 
{ 
lastHandler.OrderCondition = new TemplateLayout(); 
lastHandler.OrderCondition.ShowSelection = new TreeNodeQueue[AspectSettings.DisposeTreeNode(1442492)]; 
lastHandler.OrderCondition.ShowSelection[AspectSettings.DisposeTreeNode(1442496)] = map; 
} 
} 
} 
#endregion Methods 
} 
}
