/*
 * EditIcon reads one fixed-layout record from a stream, field by field, and each value is exposed
 * through a plain property. It reads unsigned and signed 16-bit values, a fixed-size byte array
 * and 32-bit values in a set sequence, passing the inherited handlerCollection flag by reference
 * to every read helper. One field is computed from the three just read rather than read from the
 * stream. The first value, kept in sessionDisposed, decides whether two optional pairs of trailing
 * fields are read or filled with defaults. AspectCollection.DisposeServer calls EditIcon with the
 * UncheckMemory value of its ClearPciture table.
 */
using System.IO;
using System.ComponentModel;
namespace GARSALIX.Applications.PDFXplorer
{
[EditorBrowsable(EditorBrowsableState.Never)]
public class ContextFactory : DeviceTree
{
#region Fields (35) 

 /// <summary>
 /// This is the first value read; EditIcon compares it against two thresholds to decide which
 /// trailing fields are present.
 /// </summary>
 private ushort sessionDisposed; 
 private short generatorInitialized; 
 private ushort wrapper; 
 private ushort containerToken; 
 private ushort handlerLength; 
 private short fontMap; 
 private short lastPropStore; 
 private short currentTimer; 
 private short generator; 
 private short variableID; 
 private short captionID; 
 private short timerHeader; 
 private short captionDisposed; 
 private short previousCaption; 
 private short lineCache; 
 private short handlerDisposed; 
 /// <summary>
 /// The array is sized by an AspectSettings value and filled in place by ListContext.
 /// </summary>
 private byte[] reasonHeader; 
 private uint firstNode; 
 private uint variableInstance; 
 private uint currentName; 
 private uint activeContainer; 
 private uint rootOptions; 
 private ushort currentWrapper; 
 private ushort caption; 
 private ushort handlerEnabled; 
 private short lastGenerator; 
 private short addressCache; 
 private short filterInstance; 
 /// <summary>
 /// This field is never read from the stream; EditIcon derives it from the three shorts that
 /// precede it.
 /// </summary>
 private short categoryPosition; 
 private ushort outputSet; 
 private ushort logHeader; 
 /// <summary>
 /// logPosition and versionInstance start at configured defaults and are overwritten only when
 /// sessionDisposed passes the first threshold.
 /// </summary>
 private int logPosition; 
 private int versionInstance; 
 private short nameAvailable; 
 /// <summary>
 /// This value is either read from the stream or, for lower sessionDisposed values, derived from
 /// the EditIcon argument.
 /// </summary>
 private short addressHeader; 

#endregion Fields 
 
#region Constructors (1) 

/// <summary>
/// Gives the inherited cancelInitialized field its configured value for this class.
/// </summary>
internal ContextFactory() 
{ cancelInitialized = AspectSettings.DisposeTreeNode(1442296); } 

#endregion Constructors 
 
#region Properties (35) 

internal ushort EnableAssistant 
{ 
get { return sessionDisposed; } 
set { sessionDisposed = value; } 
} 


internal short ViewQueue 
{ 
get { return generatorInitialized; } 
set { generatorInitialized = value; } 
} 


internal ushort SplitAction 
{ 
get { return wrapper; } 
set { wrapper = value; } 
} 


internal ushort EditGroup 
{ 
get { return containerToken; } 
set { containerToken = value; } 
} 


internal ushort GenerateMenuItem 
{ 
get { return handlerLength; } 
set { handlerLength = value; } 
} 


internal short CheckGroup 
{ 
get { return fontMap; } 
set { fontMap = value; } 
} 


internal short DeleteDomain 
{ 
get { return lastPropStore; } 
set { lastPropStore = value; } 
} 


internal short EnableStream 
{ 
get { return currentTimer; } 
set { currentTimer = value; } 
} 


internal short InsertStub 
{ 
get { return generator; } 
set { generator = value; } 
} 


internal short GenerateStream 
{ 
get { return variableID; } 
set { variableID = value; } 
} 


internal short CheckDisk 
{ 
get { return captionID; } 
set { captionID = value; } 
} 


internal short CloseView 
{ 
get { return timerHeader; } 
set { timerHeader = value; } 
} 


internal short ExitPartition 
{ 
get { return captionDisposed; } 
set { captionDisposed = value; } 
} 


internal short UnregisterToolbar 
{ 
get { return previousCaption; } 
set { previousCaption = value; } 
} 


internal short SplitPlugin 
{ 
get { return lineCache; } 
set { lineCache = value; } 
} 


internal short GenerateVector 
{ 
get { return handlerDisposed; } 
set { handlerDisposed = value; } 
} 


internal byte[] UnregisterStub 
{ 
get { return reasonHeader; } 
set { reasonHeader = value; } 
} 


internal uint EditBuilder 
{ 
get { return firstNode; } 
set { firstNode = value; } 
} 


internal uint HideMethod 
{ 
get { return variableInstance; } 
set { variableInstance = value; } 
} 


internal uint LoadBookmark 
{ 
get { return currentName; } 
set { currentName = value; } 
} 


internal uint EditFunction 
{ 
get { return activeContainer; } 
set { activeContainer = value; } 
} 


internal uint AttachDirectory 
{ 
get { return rootOptions; } 
set { rootOptions = value; } 
} 


internal ushort PrintComponent 
{ 
get { return currentWrapper; } 
set { currentWrapper = value; } 
} 


internal ushort TestWindow 
{ 
get { return caption; } 
set { caption = value; } 
} 


internal ushort CopyPage 
{ 
get { return handlerEnabled; } 
set { handlerEnabled = value; } 
} 


[EditorBrowsable(EditorBrowsableState.Never)]
public short ToggleGroup 
{ 
get { return lastGenerator; } 
set { lastGenerator = value; } 
} 


[EditorBrowsable(EditorBrowsableState.Never)]
public short ClearCommand 
{ 
get { return addressCache; } 
set { addressCache = value; } 
} 


[EditorBrowsable(EditorBrowsableState.Never)]
public short DetachVector 
{ 
get { return filterInstance; } 
set { filterInstance = value; } 
} 


/// <summary>
/// Because this property is public and settable, a caller can replace the value that EditIcon
/// derived.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public short NavigateActivity 
{ 
get { return categoryPosition; } 
set { categoryPosition = value; } 
} 


[EditorBrowsable(EditorBrowsableState.Never)]
public ushort GenerateSolution 
{ 
get { return outputSet; } 
set { outputSet = value; } 
} 


[EditorBrowsable(EditorBrowsableState.Never)]
public ushort ViewAddin 
{ 
get { return logHeader; } 
set { logHeader = value; } 
} 


internal int ChangeBitmap 
{ 
get { return logPosition; } 
set { logPosition = value; } 
} 


internal int FindBuilder 
{ 
get { return versionInstance; } 
set { versionInstance = value; } 
} 


internal short QuoteServer 
{ 
get { return nameAvailable; } 
set { nameAvailable = value; } 
} 


internal short SaveView 
{ 
get { return addressHeader; } 
set { addressHeader = value; } 
} 

#endregion Properties 
 
#region Methods (1) 

// Internal Methods (1) 

internal static ContextFactory EditIcon(Stream nextValues, uint keywordsToken, int addressPosition) 
{ 
// The stream position on entry is used only for the overrun test below.
long start = nextValues.Position; 
ContextFactory result = new ContextFactory(); 
// The overrun check runs only for lengths above a configured threshold. BuildView is set from
// comparing whether start plus the declared length passes the stream end against a configured
// value; otherwise BuildView keeps its prior value.
if (keywordsToken > (uint)AspectSettings.DisposeTreeNode(1442260)) 
{ result.BuildView = (start + keywordsToken > nextValues.Length ? 1 : 0) == AspectSettings.DisposeTreeNode(1442264); } 
// From here, fields are read strictly in declaration order and each call advances the stream, so
// inserting, removing or reordering a read shifts every later field. handlerCollection is passed
// by reference to every helper.
result.sessionDisposed = InsertServer(nextValues, ref result.handlerCollection); 
result.generatorInitialized = IncreasePartition(nextValues, ref result.handlerCollection); 
result.wrapper = InsertServer(nextValues, ref result.handlerCollection); 
result.containerToken = InsertServer(nextValues, ref result.handlerCollection); 
result.handlerLength = InsertServer(nextValues, ref result.handlerCollection); 
result.fontMap = IncreasePartition(nextValues, ref result.handlerCollection); 
result.lastPropStore = IncreasePartition(nextValues, ref result.handlerCollection); 
result.currentTimer = IncreasePartition(nextValues, ref result.handlerCollection); 
result.generator = IncreasePartition(nextValues, ref result.handlerCollection); 
result.variableID = IncreasePartition(nextValues, ref result.handlerCollection); 
result.captionID = IncreasePartition(nextValues, ref result.handlerCollection); 
result.timerHeader = IncreasePartition(nextValues, ref result.handlerCollection); 
result.captionDisposed = IncreasePartition(nextValues, ref result.handlerCollection); 
result.previousCaption = IncreasePartition(nextValues, ref result.handlerCollection); 
result.lineCache = IncreasePartition(nextValues, ref result.handlerCollection); 
result.handlerDisposed = IncreasePartition(nextValues, ref result.handlerCollection); 
result.reasonHeader = new byte[AspectSettings.DisposeTreeNode(1442268)]; 
// ListContext fills the pre-sized array, so the number of bytes it consumes follows the array
// length.
ListContext(nextValues, result.reasonHeader, ref result.handlerCollection); 
result.firstNode = ChangeMenuItem(nextValues, ref result.handlerCollection); 
result.variableInstance = ChangeMenuItem(nextValues, ref result.handlerCollection); 
result.currentName = ChangeMenuItem(nextValues, ref result.handlerCollection); 
result.activeContainer = ChangeMenuItem(nextValues, ref result.handlerCollection); 
result.rootOptions = ChangeMenuItem(nextValues, ref result.handlerCollection); 
result.currentWrapper = InsertServer(nextValues, ref result.handlerCollection); 
result.caption = InsertServer(nextValues, ref result.handlerCollection); 
result.handlerEnabled = InsertServer(nextValues, ref result.handlerCollection); 
result.lastGenerator = IncreasePartition(nextValues, ref result.handlerCollection); 
result.addressCache = IncreasePartition(nextValues, ref result.handlerCollection); 
result.filterInstance = IncreasePartition(nextValues, ref result.handlerCollection); 
// The value is derived from the three shorts just read: 800 − (−200) + 0 gives 1000. The cast to
// short wraps, so 30000 − (−10000) gives −25536, and no stream bytes are consumed.
result.categoryPosition = (short)(result.ToggleGroup - result.ClearCommand + result.DetachVector); 
result.outputSet = InsertServer(nextValues, ref result.handlerCollection); 
result.logHeader = InsertServer(nextValues, ref result.handlerCollection); 
// These are the defaults kept when the optional pair is absent.
result.logPosition = AspectSettings.DisposeTreeNode(1442272); 
result.versionInstance = AspectSettings.DisposeTreeNode(1442276); 
// Two optional uint fields are read only for larger sessionDisposed values.
if (result.sessionDisposed > AspectSettings.DisposeTreeNode(1442280)) 
{ 
result.logPosition = (int) ChangeMenuItem(nextValues, ref result.handlerCollection); result.versionInstance = (int) ChangeMenuItem(nextValues, ref result.handlerCollection); 
} 
// A second, separate threshold applies here. Above it, two shorts are read; otherwise
// nameAvailable stays 0 and addressHeader is a configured factor times addressPosition, truncated
// to short.
if (result.sessionDisposed > AspectSettings.DisposeTreeNode(1442284)) 
{ 
result.nameAvailable = IncreasePartition(nextValues, ref result.handlerCollection); result.addressHeader = IncreasePartition(nextValues, ref result.handlerCollection); 
} 
else 
{ 
result.addressHeader = (short)(AspectSettings.AllocateQueue(1442288) * addressPosition); 
} 
return result; 
} 
#endregion Methods 
} 
}
