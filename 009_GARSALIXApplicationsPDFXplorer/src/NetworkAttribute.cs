/*
 * Static helpers that look up entries in tables reached through a ReferenceContext, and that
 * resolve offset chains across a GlyphBuffer's entries. The lookup methods choose either the
 * ExitDevice or the DeleteEditor branch by comparing windowAvailable with a value read from
 * QueueHelper. They then scan node, domain or stream arrays for a matching identifier and report
 * the hit through out parameters plus a bool. The GlyphBuffer methods reset or walk SearchLine
 * entries, and FormatTextFile recursively folds each target entry's ToggleBitmap and
 * IncreaseXmlFile into the entry that points at it. Every loop start, step, sentinel and returned
 * flag is read from QueueHelper.SearchFile or QueueHelper.ToggleAssistant, so the exact numbers
 * live there.
 */
using DevExpress.Utils;
using System;
using System.CodeDom;
using System.ComponentModel.Design;
using System.Security;
using System.Windows.Forms;
namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Represents the NetworkAttribute class.
    /// </summary>
    internal class NetworkAttribute {
		/// <summary>Represents the keywordsID field.</summary>
internal const uint keywordsID = 65535u;
/// <summary>Represents the windowAvailable field.</summary>
internal const uint windowAvailable = 65535u;
/// <summary>Represents the firstCategory field.</summary>
internal const uint firstCategory = 65535u;
/// <summary>Initializes a new instance of the <see cref="NetworkAttribute"/> class.</summary>

public NetworkAttribute (

) 
{
	
return;
}
		/// <summary>Represents the lastHandler field.</summary>
internal static ushort[] lastHandler = new ushort[QueueHelper.SearchFile(1500818)];
/// <summary>Represents the ToggleDialog method.</summary>
internal static bool ToggleDialog(
ReferenceContext keywordsID, 
uint windowAvailable, 
uint[] firstCategory, 
uint lastHandler, 
out uint previousLock, 
out uint uriSet) 
{
// Works through candidates in priority order and returns the first node that matches. The first
// pass takes the wanted ids from firstCategory in order, so the earliest listed id that is present
// wins, not the earliest node. Three fallback passes then each look for one fixed RegisterImage
// value. On a match, previousLock receives the node index and uriSet receives the matched id.
ResourceProvider selectedProvider;
// Unequal selects DeleteEditor's CheckQueue and equal selects ExitDevice's. Some methods below
// write the test the other way round, so compare the branches carefully when changing one.
if ((int)windowAvailable != QueueHelper.SearchFile(1500354)) {
	var settings = keywordsID.DeleteEditor;
	selectedProvider = settings.CheckQueue;
} else {
	selectedProvider = keywordsID.ExitDevice.CheckQueue;
}
var provider = selectedProvider;
uint wanted = (uint)QueueHelper.SearchFile(1500358);
// lastHandler serves as the count of ids to try, so it must stay within firstCategory's length or
// the indexing below throws.
while (wanted < lastHandler) {
var entry = (uint)QueueHelper.SearchFile(1500362);
// Widening both sides to long lets the uint index be compared with the int array Length without a
// signed/unsigned mismatch.
while ((long)(ulong)entry < provider.ReduceTreeNode.Length) {
if ((uint)(int)provider.ReduceTreeNode[(int)entry].RegisterImage == firstCategory[(int)wanted]) {
	previousLock = entry;
	uriSet = firstCategory[(int)wanted];
	var found = QueueHelper.SearchFile(1500366) != 0;
	return found;
}
entry = entry + (uint)QueueHelper.SearchFile(1500370);
}
wanted = wanted + (uint)QueueHelper.SearchFile(1500374);
}
// Fallback passes run only when no listed id matched. Their order sets which fixed value is
// preferred.
var index = (uint)QueueHelper.SearchFile(1500378);
while ((long)(ulong)index < provider.ReduceTreeNode.Length) {
var image = provider.ReduceTreeNode[(int)index].RegisterImage;
if ((int)image == QueueHelper.SearchFile(1500382)) {
	previousLock = index;
	uriSet = (uint)QueueHelper.SearchFile(1500386);
	var found = QueueHelper.SearchFile(1500390) != 0;
	return found;
}
index = index + (uint)QueueHelper.SearchFile(1500394);
}
var position = (uint)QueueHelper.SearchFile(1500398);
while ((long)(ulong)position < provider.ReduceTreeNode.Length) {
var matches = ((int)provider.ReduceTreeNode[(int)position].RegisterImage == QueueHelper.SearchFile(1500402));
if (matches) {
	previousLock = position;
	uriSet = (uint)QueueHelper.SearchFile(1500406);
	var found = QueueHelper.SearchFile(1500410) != 0;
	return found;
}
position = position + (uint)QueueHelper.SearchFile(1500414);
}
uint slot = (uint)QueueHelper.SearchFile(1500418);
while ((long)(ulong)slot < provider.ReduceTreeNode.Length) {
var matches = ((int)provider.ReduceTreeNode[(int)slot].RegisterImage == QueueHelper.SearchFile(1500422));
if (matches) {
	previousLock = slot;
	uriSet = (uint)QueueHelper.SearchFile(1500426);
	var found = QueueHelper.SearchFile(1500430) != 0;
	return found;
}
slot = slot + (uint)QueueHelper.SearchFile(1500434);
}
// Nothing matched, so both outs and the result come from fixed QueueHelper values.
previousLock = (uint)QueueHelper.SearchFile(1500438);
uriSet = (uint)QueueHelper.SearchFile(1500442);
var result = QueueHelper.SearchFile(1500446) != 0;
return result;
}
/// <summary>Represents the ToggleAssistant method.</summary>
internal static bool ToggleAssistant(
ReferenceContext keywordsID, 
uint windowAvailable, 
uint firstCategory, 
uint[] lastHandler, 
uint previousLock, 
out uint uriSet) 
{
// The equality result, turned into 0 or 1, is compared with a second value. Whether the search
// runs when firstCategory equals or differs from the first value therefore depends on both values.
if ((((int)firstCategory == QueueHelper.SearchFile(1500450)) ? 1 : 0) == QueueHelper.SearchFile(1500454)) {
	// Here equality selects ExitDevice, the opposite way of writing the test in ToggleDialog.
	var provider = (int)windowAvailable == QueueHelper.SearchFile(1500458) ? keywordsID.ExitDevice.CheckQueue : keywordsID.DeleteEditor.CheckQueue;
	
// The search stays inside node firstCategory, which is not range-checked, and scans its domains up
// to DeployDisk.ConnectCondition rather than the CheckDomain array length. uriSet receives the
// domain index.
var wanted = (uint)QueueHelper.SearchFile(1500462);
while (wanted < previousLock) {
var entry = (uint)QueueHelper.SearchFile(1500466);
while (entry < provider.ReduceTreeNode[(int)firstCategory].DeployDisk.ConnectCondition) {
if ((uint)(int)provider.ReduceTreeNode[(int)firstCategory].DeployDisk.CheckDomain[(int)entry].ToggleClient == lastHandler[(int)wanted]) {
	uriSet = entry;
	var found = QueueHelper.SearchFile(1500470) != 0;
	return found;
}
entry = entry + (uint)QueueHelper.SearchFile(1500474);
}
wanted = wanted + (uint)QueueHelper.SearchFile(1500478);
}
// Fallback pass, run only when no id from lastHandler matched: it looks for one fixed ToggleClient
// value.
var index = (uint)QueueHelper.SearchFile(1500482);
while (index < provider.ReduceTreeNode[(int)firstCategory].DeployDisk.ConnectCondition) {
var matches = ((int)provider.ReduceTreeNode[(int)firstCategory].DeployDisk.CheckDomain[(int)index].ToggleClient == QueueHelper.SearchFile(1500486));
if (matches) {
	uriSet = index;
	var found = QueueHelper.SearchFile(1500490) != 0;
	return found;
}
index = index + (uint)QueueHelper.SearchFile(1500494);
}
}
uriSet = (uint)QueueHelper.SearchFile(1500498);
var result = QueueHelper.SearchFile(1500502) != 0;
return result;
}
/// <summary>Represents the BuildFile method.</summary>
internal static bool BuildFile(
ReferenceContext keywordsID, 
uint windowAvailable, 
uint firstCategory, 
uint lastHandler, 
uint previousLock, 
out uint uriSet) 
{
// The two branch tests are separate, so if windowAvailable matches neither value, provider and
// lines both remain null.
ResourceProvider provider = null;

LineInfo lines = null;
var isExit = (int)windowAvailable == QueueHelper.SearchFile(1500506);
if (isExit) {
	var exitDevice = keywordsID.ExitDevice;
	provider = exitDevice.CheckQueue;
	var exitDeviceLines = keywordsID.ExitDevice;
	lines = exitDeviceLines.UpdateDevice;
} else {
	var isDelete = (int)windowAvailable == QueueHelper.SearchFile(1500510);
	if (isDelete) {
		var deleteEditor = keywordsID.DeleteEditor;
		var deleteProvider = deleteEditor.CheckQueue;
		provider = deleteProvider;
		var deleteEditorLines = keywordsID.DeleteEditor;
		var deleteLines = deleteEditorLines.UpdateDevice;
		lines = deleteLines;
	}
}
int inRangeFlag;
// The node index and domain index are bounded below by QueueHelper values and above by the actual
// array lengths. This guard is what keeps the indexing in the next block in bounds.
if (firstCategory >= (uint)QueueHelper.SearchFile(1500514) && (long)(ulong)firstCategory < provider.ReduceTreeNode.Length && lastHandler >= (uint)QueueHelper.SearchFile(1500518)) {
var handler = (ulong)lastHandler;
var nodes = provider.ReduceTreeNode;
var disk = nodes[(int)firstCategory].DeployDisk;
var domains = disk.CheckDomain;
inRangeFlag = ((long)handler < domains.Length) ? 1 : 0;
} else {
inRangeFlag = QueueHelper.SearchFile(1500522);
}
// The flag is kept as an int so the false branch can take a QueueHelper value, and it is then
// reduced to a bool through a byte cast.
var inRange = (byte)inRangeFlag != 0;
if (inRange) {
var nodes = provider.ReduceTreeNode;
var disk = nodes[(int)firstCategory].DeployDisk;
var domains = disk.CheckDomain;
var node = domains[(int)lastHandler].AddNode;
var attribute = node;
var hasResources = attribute.DeleteResource != null;
if (hasResources) {
var resources = attribute.DeleteResource;
var count = resources.Length;
var index = (uint)QueueHelper.SearchFile(1500526);
// Each DeleteResource entry is an index into lines.ExitStream. A match means that stream's
// ClearEmulator equals previousLock, and uriSet returns the stream index itself, not the position
// in DeleteResource.
while ((long)(ulong)index < count) {
var currentResources = attribute.DeleteResource;
var resource = currentResources[(int)index];
var wanted = previousLock;
var streams = lines.ExitStream;
var emulator = streams[resource].ClearEmulator;
var matches = wanted == (uint)(int)emulator;
if (matches) {
	uriSet = (uint)resource;
	var found = QueueHelper.SearchFile(1500530) != 0;
	return found;
}
index = index + (uint)QueueHelper.SearchFile(1500534);
}
}
}
uriSet = (uint)QueueHelper.SearchFile(1500538);
var result = QueueHelper.SearchFile(1500542) != 0;
return result;
}
/// <summary>Represents the DeleteDomain method.</summary>
internal static bool DeleteDomain(
ReferenceContext keywordsID, 
uint windowAvailable, 
uint firstCategory, 
out uint lastHandler) 
{
// Linear search for the first stream whose ClearEmulator equals firstCategory. The earliest index
// wins if the value repeats.
var lines = (int)windowAvailable == QueueHelper.SearchFile(1500546) ? keywordsID.ExitDevice.UpdateDevice : keywordsID.DeleteEditor.UpdateDevice;
int count = lines.ExitStream.Length, index = QueueHelper.SearchFile(1500550);
while (index < count) {
if (firstCategory == (uint)(int)lines.ExitStream[index].ClearEmulator) {
	lastHandler = (uint)index;
	var found = QueueHelper.SearchFile(1500554) != 0;
	return found;
}
index += QueueHelper.SearchFile(1500558);
}
lastHandler = (uint)QueueHelper.SearchFile(1500562);
var result = QueueHelper.SearchFile(1500566) != 0;
return result;
}
/// <summary>Represents the DeployEditor method.</summary>
internal static uint DeployEditor(
ReferenceContext keywordsID, 
uint windowAvailable) 
{
// Returns the TogglePackage of whichever branch windowAvailable selects, with equality meaning
// ExitDevice.
var loader = (int)windowAvailable == QueueHelper.SearchFile(1500570) ? keywordsID.ExitDevice.PrintMemory : keywordsID.DeleteEditor.PrintMemory;
return loader.TogglePackage;
}
/// <summary>Represents the LoadOutline method.</summary>
internal static ushort[] LoadOutline(
ReferenceContext keywordsID, 
uint windowAvailable, 
uint firstCategory, 
uint lastHandler) 
{
// Only the upper bound needs checking because firstCategory is unsigned. The array is returned by
// reference, so a caller that writes into it changes either the stream's ViewActivity or the
// static lastHandler array shared by all callers.
LineInfo selectedLines;
if ((int)windowAvailable != QueueHelper.SearchFile(1500574)) {
	var deleteEditor = keywordsID.DeleteEditor;
	selectedLines = deleteEditor.UpdateDevice;
} else {
	var exitDevice = keywordsID.ExitDevice;
	selectedLines = exitDevice.UpdateDevice;
}
var lines = selectedLines;
var category = (ulong)firstCategory;
var streams = lines.ExitStream;
var inRange = (long)category < streams.Length;
ushort[] result;
if (inRange) {
	var currentStreams = lines.ExitStream;
	result = currentStreams[(int)firstCategory].CopyProject.ViewActivity;
} else {
	result = NetworkAttribute.lastHandler;
}
return result;
}
/// <summary>Represents the ToggleBitmap method.</summary>
internal static bool ToggleBitmap(
ReferenceContext keywordsID, 
uint windowAvailable, 
int[] firstCategory, 
ref uint lastHandler, 
out uint previousLock) 
{
// Ignores every input. It only sets previousLock and the result from QueueHelper, and leaves the
// ref parameter as it was.
previousLock = (uint)QueueHelper.SearchFile(1500578);
var result = QueueHelper.SearchFile(1500582) != 0;
return result;
}
/// <summary>Represents the IncreaseXmlFile method.</summary>
internal static bool IncreaseXmlFile(
ReferenceContext keywordsID, 
uint windowAvailable, 
uint firstCategory, 
uint lastHandler, 
out uint previousLock, 
out uint uriSet) 
{
// Resolves the attribute through the same nested range checks as BuildFile. When either index is
// out of range the attribute stays null and both outs take fixed values.
LineInfo selectedLines;
if ((int)windowAvailable != QueueHelper.SearchFile(1500586)) {
	var deleteEditor = keywordsID.DeleteEditor;
	selectedLines = deleteEditor.UpdateDevice;
} else {
	var exitDevice = keywordsID.ExitDevice;
	selectedLines = exitDevice.UpdateDevice;
}
var lines = selectedLines;
ResourceProvider selectedProvider;
if ((int)windowAvailable != QueueHelper.SearchFile(1500590)) {
	var deleteEditor = keywordsID.DeleteEditor;
	selectedProvider = deleteEditor.CheckQueue;
} else {
	selectedProvider = keywordsID.ExitDevice.CheckQueue;
}
var provider = selectedProvider;
ResourceAttribute attribute = null;
int categoryFlag;
if (firstCategory >= (uint)QueueHelper.SearchFile(1500594)) {
var category = (ulong)firstCategory;
var nodes = provider.ReduceTreeNode;
categoryFlag = ((long)category < nodes.Length) ? 1 : 0;
} else {
categoryFlag = QueueHelper.SearchFile(1500598);
}
var categoryInRange = (byte)categoryFlag != 0;
bool handlerInRange;
if (categoryInRange) {
int handlerFlag;
if (lastHandler >= (uint)QueueHelper.SearchFile(1500602)) {
var handler = (ulong)lastHandler;
var nodes = provider.ReduceTreeNode;
var disk = nodes[(int)firstCategory].DeployDisk;
var domains = disk.CheckDomain;
handlerFlag = ((long)handler < domains.Length) ? 1 : 0;
} else {
handlerFlag = QueueHelper.SearchFile(1500606);
}
handlerInRange = (byte)handlerFlag != 0;
if (handlerInRange) {
var nodes = provider.ReduceTreeNode;
var domains = nodes[(int)firstCategory].DeployDisk.CheckDomain;
var node = domains[(int)lastHandler].AddNode;
attribute = node;
}
}
var hasAttribute = attribute != null;
if (hasAttribute) {
var emulatorIndex = attribute.CloseEmulator;
previousLock = emulatorIndex;
int emulatorValue;
// A sentinel CloseEmulator value skips the stream lookup; any other value must be a valid
// ExitStream index.
if ((int)previousLock == QueueHelper.SearchFile(1500610)) {
	emulatorValue = QueueHelper.SearchFile(1500614);
} else {
	var streams = lines.ExitStream;
	var streamIndex = attribute.CloseEmulator;
	emulatorValue = (int)streams[(int)streamIndex].ClearEmulator;
}
uriSet = (uint)emulatorValue;
} else {
previousLock = (uint)QueueHelper.SearchFile(1500618);
uriSet = (uint)QueueHelper.SearchFile(1500622);
}
// The result depends only on whether previousLock equals the sentinel, with its polarity set by
// the second QueueHelper value.
var result = ((((int)previousLock == QueueHelper.SearchFile(1500626)) ? 1 : 0) == QueueHelper.SearchFile(1500630));
return result;
}
/// <summary>Represents the OpenNetwork method.</summary>
internal static void OpenNetwork(
ReferenceContext keywordsID, 
uint windowAvailable, 
uint firstCategory, 
uint lastHandler, 
System.Collections.Generic.Dictionary<int, int> previousLock) 
{
// Unlike IncreaseXmlFile, an out-of-range handler index still yields an attribute here: the node's
// DeployDisk.ConnectPciture is used instead.
LineInfo selectedLines;
if ((int)windowAvailable != QueueHelper.SearchFile(1500634)) {
	var deleteEditor = keywordsID.DeleteEditor;
	selectedLines = deleteEditor.UpdateDevice;
} else {
	var exitDevice = keywordsID.ExitDevice;
	selectedLines = exitDevice.UpdateDevice;
}
var lines = selectedLines;
ResourceProvider selectedProvider;
if ((int)windowAvailable != QueueHelper.SearchFile(1500638)) {
	var deleteEditor = keywordsID.DeleteEditor;
	selectedProvider = deleteEditor.CheckQueue;
} else {
	var exitDevice = keywordsID.ExitDevice;
	selectedProvider = exitDevice.CheckQueue;
}
var provider = selectedProvider;
ResourceAttribute attribute = null;
int categoryFlag;
if (firstCategory >= (uint)QueueHelper.SearchFile(1500642)) {
var category = (ulong)firstCategory;
var nodes = provider.ReduceTreeNode;
categoryFlag = ((long)category < nodes.Length) ? 1 : 0;
} else {
categoryFlag = QueueHelper.SearchFile(1500646);
}
var categoryInRange = (byte)categoryFlag != 0;
bool handlerInRange;
if (categoryInRange) {
int handlerFlag;
if (lastHandler >= (uint)QueueHelper.SearchFile(1500650)) {
var handler = (ulong)lastHandler;
var nodes = provider.ReduceTreeNode;
var domains = nodes[(int)firstCategory].DeployDisk.CheckDomain;
handlerFlag = ((long)handler < domains.Length) ? 1 : 0;
} else {
handlerFlag = QueueHelper.SearchFile(1500654);
}
handlerInRange = (byte)handlerFlag != 0;
if (handlerInRange) {
var nodes = provider.ReduceTreeNode;
var disk = nodes[(int)firstCategory].DeployDisk;
var domains = disk.CheckDomain;
var node = domains[(int)lastHandler].AddNode;
attribute = node;
} else {
var disk = provider.ReduceTreeNode[(int)firstCategory].DeployDisk;
attribute = disk.ConnectPciture;
}
}
var hasAttribute = attribute != null;
if (hasAttribute) {
var resources = attribute.DeleteResource;
var count = resources.Length;
int resourceIndex;
// Walks DeleteResource from its end by subtracting a step. Because the dictionary indexer
// overwrites, the resource visited last for a given ClearEmulator key is the one kept.
int position = count - QueueHelper.SearchFile(1500658);
while (((position < QueueHelper.SearchFile(1500666)) ? 1 : 0) == QueueHelper.SearchFile(1500670)) {
var currentResources = attribute.DeleteResource;
resourceIndex = currentResources[position];
var streams = lines.ExitStream;
var stream = streams[resourceIndex];
previousLock[(int)stream.ClearEmulator] = resourceIndex;
position = position - QueueHelper.SearchFile(1500662);
}
}
}
/// <summary>Represents the ListActivity method.</summary>
internal static bool ListActivity(
ReferenceContext keywordsID, 
int windowAvailable, 
int[] firstCategory, 
int lastHandler, 
int previousLock, 
bool uriSet) 
{
// Always reads ExitDevice, whatever the branch selection in the other methods. The bounds test
// against TogglePackage can end the call early with a fixed flag.
var exitDevice = keywordsID.ExitDevice;
if (((windowAvailable < exitDevice.PrintMemory.TogglePackage) ? 1 : 0) == QueueHelper.SearchFile(1500674)) {
	 return QueueHelper.SearchFile(1500678) != 0;
}
// The arguments are bundled into a MemorySerializer, and the object chosen by windowAvailable
// decides the result.
var serializer = new MemorySerializer(keywordsID, firstCategory, lastHandler, previousLock, uriSet);
	var eventArgs = new DatabaseEventArgs(exitDevice);
	var settings = eventArgs.ToggleDialog(windowAvailable);
	return settings.ToggleDialog(serializer);
}
/// <summary>Represents the AttachView method.</summary>
internal static void AttachView(
GlyphBuffer keywordsID) 
{
// The bool argument is true only when CopyProcess equals the QueueHelper value.
keywordsID.InsertActivity(new PcitureHelper.ClientContext(), keywordsID.CopyProcess == QueueHelper.SearchFile(1500682));
return;
}
/// <summary>Represents the ExitProject method.</summary>
internal static void ExitProject(
ReferenceContext keywordsID, 
GlyphBuffer windowAvailable) 
{
// UncheckTextFile is the number of entries processed, so it must not exceed the NavigateAssembly
// length.
var actions = keywordsID.CheckDialog;
int count = windowAvailable.UncheckTextFile;
var helpers = windowAvailable.NavigateAssembly;
for (int index = QueueHelper.SearchFile(1500686); index < count; index += QueueHelper.SearchFile(1500694)) {
// Each entry's AttachView is mapped through the context's CheckDialog, and JoinStub is reset in
// the same pass.
helpers[index].OpenOutline = actions.HideSelection(helpers[index].AttachView);
helpers[index].JoinStub = (byte)QueueHelper.SearchFile(1500690);
}
return;
}
/// <summary>Represents the CheckBookmark method.</summary>
internal static void CheckBookmark(
ReferenceContext keywordsID, 
GlyphBuffer windowAvailable) 
{
// Same work as ExitProject, with no extra steps.
ExitProject(keywordsID, windowAvailable);
return;
}
/// <summary>Represents the ResolvePane method.</summary>
internal static void ResolvePane(
ReferenceContext keywordsID, 
GlyphBuffer windowAvailable) 
{
// Resets each entry's offset and flags, the two fields FormatTextFile reads, so no chain stays
// linked afterwards.
for (int count = windowAvailable.UncheckTextFile, index = QueueHelper.SearchFile(1500698); index < count; index += QueueHelper.SearchFile(1500710)) {
windowAvailable.SearchLine[index].OpenNetwork = (short)QueueHelper.SearchFile(1500702);
windowAvailable.SearchLine[index].ListActivity = (byte)QueueHelper.SearchFile(1500706);
}
return;
}
/// <summary>Represents the OpenOutline method.</summary>
internal static void OpenOutline(
ReferenceContext keywordsID, 
GlyphBuffer windowAvailable) 
{
// Intentionally empty body: calling it has no effect.
return;
}
/// <summary>Represents the JoinStub method.</summary>
internal static void JoinStub(
ReferenceContext keywordsID, 
GlyphBuffer windowAvailable) 
{
var count = windowAvailable.UncheckTextFile;
// QuoteRegistry runs before SearchLine and the count are used, depending on the GenerateRegistry
// flag.
if ((windowAvailable.GenerateRegistry ? 1 : 0) == QueueHelper.SearchFile(1500714)) {
	windowAvailable.QuoteRegistry();
}
var lines = windowAvailable.SearchLine;
var mode = windowAvailable.DisconnectBitmap.windowAvailable;
// Chain resolution runs only when the masked pathCollection bits exceed the threshold. Each entry
// starts with the same recursion depth.
if ((uint)(windowAvailable.pathCollection & QueueHelper.SearchFile(1500718)) > (uint)QueueHelper.SearchFile(1500722)) {
for (int index = QueueHelper.SearchFile(1500726); index < count; index += QueueHelper.SearchFile(1500734)) {
FormatTextFile(lines, count, index, mode, QueueHelper.SearchFile(1500730));
}
}
// Scaling applies only when OpenStream equals the value from QueueHelper.ToggleAssistant.
if (((keywordsID.OpenStream == QueueHelper.ToggleAssistant(1500738)) ? 1 : 0) == QueueHelper.SearchFile(1500746)) {
for (int index = QueueHelper.SearchFile(1500750); index < count; index += QueueHelper.SearchFile(1500758)) {
if ((uint)lines[index].IncreaseXmlFile > (uint)QueueHelper.SearchFile(1500754)) {
// Math.Round defaults to rounding midpoints to even. For example, GenerateView 0.5 times
// IncreaseXmlFile 5 gives 2.5, which adds 2.
lines[index].ToggleBitmap += (int)Math.Round(keywordsID.GenerateView
 * lines[index]
.IncreaseXmlFile);
}
}
}
return;
}
/// <summary>Represents the FormatTextFile method.</summary>
internal static void FormatTextFile(
PluginType[] keywordsID, 
int windowAvailable, 
int firstCategory, 
XmlFileHelper lastHandler, 
int previousLock) 
{
// Resolves one entry after the entry it points at. The offset is cleared before recursing, so each
// entry is folded at most once and a chain that loops back stops instead of recursing forever.
int offset = keywordsID[firstCategory].OpenNetwork;
int flags = keywordsID[firstCategory].ListActivity;
if (offset == QueueHelper.SearchFile(1500762)) {
	return;
}
keywordsID[firstCategory].OpenNetwork = (short)QueueHelper.SearchFile(1500766);
// The offset is relative: an entry at 5 with offset −2 targets entry 3.
var target = firstCategory + offset;
// The bounds test result is compared with a QueueHelper value to decide the early return. Negative
// targets are not screened here.
if (((target < windowAvailable) ? 1 : 0) == QueueHelper.SearchFile(1500770)) {
	return;
}
// previousLock is the remaining depth. Each recursive step subtracts from it, so long chains stop
// once it reaches the sentinel.
if (previousLock == QueueHelper.SearchFile(1500774)) {
	return;
}
// The target is resolved first, so its totals already include its own chain before they are added
// here.
FormatTextFile(keywordsID, windowAvailable, target, lastHandler, previousLock - QueueHelper.SearchFile(1500778));
// When the flag bits are set, only one of the two totals is inherited, and
// RegistryConverter.IncreaseXmlFile(lastHandler) chooses which.
if ((uint)(flags & QueueHelper.SearchFile(1500782)) > (uint)QueueHelper.SearchFile(1500786)) {
if (RegistryConverter.IncreaseXmlFile(lastHandler)) {
keywordsID[firstCategory].IncreaseXmlFile += keywordsID[target]
.IncreaseXmlFile;
} else {
keywordsID[firstCategory].ToggleBitmap += keywordsID[target]
.ToggleBitmap;
}
} else {
keywordsID[firstCategory].ToggleBitmap += keywordsID[target].ToggleBitmap;
keywordsID[firstCategory].IncreaseXmlFile += keywordsID[target]
.IncreaseXmlFile;
// The loop that subtracts runs when lastHandler equals the second value, or equals the first value
// and that QueueHelper value is nonzero; otherwise the adding loop runs.
if ((byte)((int)lastHandler == QueueHelper.SearchFile(1500790) ? QueueHelper.SearchFile(1500798) : ((int)lastHandler == QueueHelper.SearchFile(1500794) ? 1 : 0)) != 0) {
// For the entry at 5 with target 3, this visits indexes from 3 up to but not including 5. With a
// positive offset the target lies past firstCategory and the loop body never runs.
for (int index = target; index < firstCategory; index += QueueHelper.SearchFile(1500802)) {
keywordsID[firstCategory].ToggleBitmap -= keywordsID[index].DeployEditor;
keywordsID[firstCategory].IncreaseXmlFile -= keywordsID[index].LoadOutline;
}
} else {
// The bounds here are shifted by QueueHelper values relative to the subtracting loop, so the range
// covered differs from it.
for (int index = target + QueueHelper.SearchFile(1500806); index < firstCategory + QueueHelper.SearchFile(1500814); index += QueueHelper.SearchFile(1500810)) {
keywordsID[firstCategory].ToggleBitmap += keywordsID[index].DeployEditor;
keywordsID[firstCategory].IncreaseXmlFile += keywordsID[index].LoadOutline;
}
}
}
return;
}
/// <summary>Represents the DisableOutline method.</summary>
internal static void DisableOutline(
IconProvider keywordsID, 
ReferenceContext windowAvailable, 
GlyphBuffer firstCategory) 
{
// CopyProcess is read before the collection is built and is then passed to it as the argument.
var serializer = windowAvailable.CopyProcess;
var collection = new MemoryCollection(keywordsID, windowAvailable, firstCategory);
collection.ToggleDialog(serializer);
return;
}
}
}
