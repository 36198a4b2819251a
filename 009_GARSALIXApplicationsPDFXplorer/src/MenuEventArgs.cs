/*
 * Parses a list of CommandEditor entries located by an offset from the table start. For a 16-bit
 * value, it returns the byte data of the first entry whose bounds accept that value, converting
 * and caching the data when needed.
 */
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
internal class MenuEventArgs : DeviceTree
{
#region Fields (1) 

private CommandEditor[] nextId; 

#endregion Fields 
 
#region Constructors (1) 

internal MenuEventArgs() 
{ cancelInitialized = AspectSettings.DisposeTreeNode(1444105); } 

#endregion Constructors 
 
#region Methods (2) 

// Internal Methods (2) 

internal static MenuEventArgs EditIcon(Stream nextValues, uint keywordsToken) 
{ 
long start = nextValues.Position; 
MenuEventArgs result = new MenuEventArgs(); 
if (keywordsToken > (uint)AspectSettings.DisposeTreeNode(1444033)) 
{ result.BuildView = (start + keywordsToken > nextValues.Length ? 1 : 0) == AspectSettings.DisposeTreeNode(1444037); } 
ushort format = InsertServer(nextValues, ref result.handlerCollection); 
uint offset = ChangeMenuItem(nextValues, ref result.handlerCollection); 
// The entries sit at start plus offset, which is the same base each CommandEditor receives.
long seekPosition = nextValues.Seek(start + offset, (SeekOrigin)AspectSettings.DisposeTreeNode(1444041)); 
ushort count = InsertServer(nextValues, ref result.handlerCollection); 
// A count of 0 gives an empty array, and RemoveView then returns null.
result.nextId = new CommandEditor[(int)count]; 
for (int i = AspectSettings.DisposeTreeNode(1444045); i < count; i += AspectSettings.DisposeTreeNode(1444053)) 
{ result.nextId[i] = CommandEditor.EditIcon(nextValues, (uint)AspectSettings.DisposeTreeNode(1444049), (uint)(start + offset)); } 
return result; 
} 
internal byte[] RemoveView(ushort nextValues) 
{ 
for (int i = AspectSettings.DisposeTreeNode(1444057); i < nextId.Length; i += AspectSettings.DisposeTreeNode(1444101)) 
{ 
// The first entry whose BatchBuildDatabase and ReplaceAspect bounds accept the value wins, and
// later entries are not checked.
bool inRange = nextId[i].BatchBuildDatabase > nextValues ? AspectSettings.DisposeTreeNode(1444065) != 0 : (nextValues > nextId[i].ReplaceAspect ? 1 : 0) == AspectSettings.DisposeTreeNode(1444061); 
if (inRange) 
{ 
byte[] data = nextId[i].FreePartition; 
// This checks the data's length and two header bytes against configured values. Data without that
// header, or with the header and a matching third byte, is rebuilt.
bool hasHeader = data != null && data.Length > AspectSettings.DisposeTreeNode(1444069) && data[AspectSettings.DisposeTreeNode(1444073)] == AspectSettings.DisposeTreeNode(1444077) && data[AspectSettings.DisposeTreeNode(1444081)] == AspectSettings.DisposeTreeNode(1444085); 
if (!hasHeader ? AspectSettings.DisposeTreeNode(1444097) != 0 : data[AspectSettings.DisposeTreeNode(1444089)] == AspectSettings.DisposeTreeNode(1444093)) 
{ 
// The rebuilt bytes replace FreePartition, so later calls for the same entry test and return the
// rebuilt bytes.
ServerLoader loader = EmulatorTree.UnregisterPage(new MemoryStream(data)); 
data = loader.BuildStub(); 
nextId[i].FreePartition = data; 
} 
return data; 
} 
} 
// Reached when no entry accepts the value.
return null; 
} 
#endregion Methods 
}
}
