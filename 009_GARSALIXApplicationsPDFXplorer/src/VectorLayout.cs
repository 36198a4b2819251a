/*
 * Reads a count and a flat ushort table of fixed-size groups, then maps a value to a slot of the
 * first group whose two bounds accept it.
 */
using System.IO;
namespace GARSALIX.Applications.PDFXplorer
{
internal class VectorLayout : SelectionEditor
{
#region Fields (1) 

private ushort[] uriToken; 

#endregion Fields 
 
#region Constructors (1) 

internal VectorLayout() 
{ lineHandle = (ushort)AspectSettings.DisposeTreeNode(1444645); } 

#endregion Constructors 
 
#region Methods (2) 

// Internal Methods (2) 

internal static VectorLayout TestResource(Stream nextValues) 
{ 
VectorLayout result = new VectorLayout(); 
ushort count = InsertServer(nextValues, ref result.handlerCollection); 
// The table is read only while handlerCollection is still set after reading the count; otherwise
// uriToken stays null.
if (result.handlerCollection) 
{ 
// The table length is count times a configured group size, so a count of 0 gives an empty table.
result.uriToken = new ushort[count * AspectSettings.DisposeTreeNode(1444613)]; 
InsertAddin(nextValues, result.uriToken, ref result.handlerCollection); 
} 
return result; 
} 
internal override int DetachClient(int nextValues) 
{ 
for (int i = AspectSettings.DisposeTreeNode(1444617); i < uriToken.Length; i += AspectSettings.DisposeTreeNode(1444637)) 
{ 
// The loop steps through uriToken one group at a time, testing the value against two slots of the
// group. It returns a third slot from the first group that accepts the value, and no match gives a
// configured default.
bool inRange = uriToken[i] > nextValues ? AspectSettings.DisposeTreeNode(1444629) != 0 : (nextValues > uriToken[i + AspectSettings.DisposeTreeNode(1444621)] ? 1 : 0) == AspectSettings.DisposeTreeNode(1444625); 
if (inRange) 
{ 
return uriToken[i + AspectSettings.DisposeTreeNode(1444633)]; 
} 
} 
return AspectSettings.DisposeTreeNode(1444641); 
} 
#endregion Methods 

}
}
