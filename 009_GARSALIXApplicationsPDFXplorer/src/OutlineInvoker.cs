/*
 * Reads a format, a type code and an offset from the record start, then seeks to that offset. It
 * hands the stream to one of eight parsers chosen by the type code and returns the code to the
 * caller through the out parameter.
 */
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
internal class OutlineInvoker : ConditionToken
{
#region Constructors (1) 

public OutlineInvoker() 
{} 

#endregion Constructors 

#region Methods (2) 

// Public Methods (2) 

internal static ResourceInfo EditIcon(Stream nextValues, ContextTable keywordsToken, out ushort addressPosition) 
{ 
long start = nextValues.Position; 
bool ok = AspectSettings.DisposeTreeNode(1445045) != 0; 
ushort format = InsertServer(nextValues, ref ok); 
addressPosition = InsertServer(nextValues, ref ok); 
uint offset = ChangeMenuItem(nextValues, ref ok); 
long seekPosition = nextValues.Seek(start + offset, (SeekOrigin)AspectSettings.DisposeTreeNode(1445049)); 
// Codes are taken relative to a configured base, and outside the eight cases null is returned with
// the stream already moved to the offset. Only the last two parsers receive the ContextTable.
switch (addressPosition - AspectSettings.DisposeTreeNode(1445053)) 
{ 
case 0: return BuilderProvider.EditIcon(nextValues); 
case 1: return NetworkType.EditIcon(nextValues); 
case 2: return MethodAttribute.EditIcon(nextValues); 
case 3: return NodeLayout.EditIcon(nextValues); 
case 4: return NetworkStack.EditIcon(nextValues); 
case 5: return ActionSerializer.EditIcon(nextValues); 
case 6: return ConfigConverter.EditIcon(nextValues, keywordsToken); 
case 7: return PageLoader.EditIcon(nextValues, keywordsToken); 
} 
return null; 
} 
public override string ToString() 
{ 
return TextFileSerializer.ShowBuilder(419146); 
} 
#endregion Methods 
}
}
