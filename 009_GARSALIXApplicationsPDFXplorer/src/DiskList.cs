/*
 * Reads a format code and a count, chooses DriveType or ToolbarAttribute from the format, reads
 * the matching number of 16-bit values and hands them to that subclass through ReplaceXmlFile.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
internal class DiskList : DeviceTree
{
#region Fields (1) 

protected ushort generatorEnabled; 

#endregion Fields 

#region Constructors (1) 

public DiskList() 
{} 

#endregion Constructors 
 
#region Properties (1) 

internal ushort BatchBuildRegistry 
{ 
get { return generatorEnabled; } 
set { generatorEnabled = value; } 
} 

#endregion Properties 
 

#region Methods (3) 

// Public Methods (2) 

internal virtual void ReplaceXmlFile(ushort[] nextValues) 
{} 
/// <summary>
/// The base lookup returns one configured value for any input; a subclass overrides it.
/// </summary>
internal virtual int OrderPage(int nextValues) 
{ 
return AspectSettings.DisposeTreeNode(1444649); 
} 
// Internal Methods (1) 

internal static DiskList EditIcon(Stream nextValues) 
{ 
bool ok = AspectSettings.DisposeTreeNode(1444653) != 0; 
DiskList result = null; 
ushort format = InsertServer(nextValues, ref ok); 
ushort count = InsertServer(nextValues, ref ok); 
// One format uses count values and the other uses count times a configured factor. An unrecognised
// format creates no result object and keeps the default length.
int length = AspectSettings.DisposeTreeNode(1444657); 
if (format == AspectSettings.DisposeTreeNode(1444661)) 
{ length = (int) count; result = new DriveType(); } 
else if (format == AspectSettings.DisposeTreeNode(1444665)) 
{ length = count * AspectSettings.DisposeTreeNode(1444669); result = new ToolbarAttribute(); } 
else 
{ ok = AspectSettings.DisposeTreeNode(1444673) != 0; } 
// The unsigned comparison treats a negative length as a large value.
if ((uint)length > (uint)AspectSettings.DisposeTreeNode(1444677)) 
{ 
ushort[] values = new ushort[length]; 
InsertAddin(nextValues, values, ref ok); 
result.ReplaceXmlFile(values); 
} 
return result; 
} 
#endregion Methods 
}
}
