using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Content of a structure element: a child element, a marked content reference or
    /// identifier, an object reference, or a collection of these (written from its uses).
    /// </summary>
    public interface IPDFStructureElementContent
    {
        /// <summary>The COS object that stores this content.</summary>
        PDFCosObject CosContent { get; }
    }
}
