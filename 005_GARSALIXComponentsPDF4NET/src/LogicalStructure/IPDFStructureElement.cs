namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// A structure element or a collection of structure elements held by the structure tree
    /// (written from its uses).
    /// </summary>
    public interface IPDFStructureElement
    {
    }
}
