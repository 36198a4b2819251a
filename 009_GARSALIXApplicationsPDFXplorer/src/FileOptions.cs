/*
 * Reads a 32-bit kind code and a 16-bit offset, then parses a DirectoryManager at that offset from
 * a caller-supplied base. It then returns to the position after the two fields, so the caller's
 * sequential reading continues from there.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
internal class FileOptions : DeviceTree
{
#region Fields (3) 

private PackageQueue categorySet; 
private ushort firstReason; 
private DirectoryManager childKeywords; 

#endregion Fields 

#region Constructors (1) 

internal FileOptions() 
{} 

#endregion Constructors 

#region Properties (3) 

internal PackageQueue SelectPane 
{ 
get { return categorySet; } 
set { categorySet = value; } 
} 


internal ushort ViewToolbar 
{ 
get { return firstReason; } 
set { firstReason = value; } 
} 


internal DirectoryManager BatchBuildPartition 
{ 
get { return childKeywords; } 
set { childKeywords = value; } 
} 

#endregion Properties 

 
#region Methods (2) 

// Public Methods (2) 

internal static FileOptions EditIcon(Stream nextValues, int keywordsToken, long addressPosition) 
{ 
FileOptions result = new FileOptions(); 
if (keywordsToken > AspectSettings.DisposeTreeNode(1444449)) 
{ result.BuildView = (nextValues.Position + keywordsToken > nextValues.Length ? 1 : 0) == AspectSettings.DisposeTreeNode(1444453); } 
// The 32-bit value is cast to PackageQueue without a range check; ToString then shows its enum
// name or, for an undefined value, its number.
result.categorySet = (PackageQueue) (int) ChangeMenuItem(nextValues, ref result.handlerCollection); 
result.firstReason = InsertServer(nextValues, ref result.handlerCollection); 
long returnPosition = nextValues.Position; 
// The target is base plus offset, so addressPosition 1000 and firstReason 24 give 1024. The seek
// origin comes from AspectSettings.
long seekPosition = nextValues.Seek(addressPosition + result.firstReason, (SeekOrigin)AspectSettings.DisposeTreeNode(1444457)); 
result.childKeywords = DirectoryManager.EditIcon(nextValues, AspectSettings.DisposeTreeNode(1444461)); 
// Restoring the position lets the next record be read directly after the offset field.
nextValues.Position = returnPosition; 
return result; 
} 
public override string ToString() 
{ 
return categorySet.ToString(); 
} 
#endregion Methods 
}
}
