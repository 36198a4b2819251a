/*
 * Three implicit values: None 0, Resource 1, External 2.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    internal enum XmlFileHelper
	{
		None, 
		Resource, 
		External
	}
}
