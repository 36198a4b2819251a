/*
 * An empty DeviceTree subclass used as the return type of OutlineInvoker.EditIcon.
 */
namespace GARSALIX.Applications.PDFXplorer
{
internal class ResourceInfo : DeviceTree
{
#region Constructors (1) 

public ResourceInfo() 
{} 

#endregion Constructors 

}
}
