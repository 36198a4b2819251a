using System;

namespace GARSALIX.Components.PDF4NET.Portfolios
{
    /// <summary>
    /// PDF portfolio attribute definition type
    /// </summary>
    public enum PDFPortfolioAttributeDefinitionType
    {
        /// <summary>
        /// No type
        /// </summary>
        NoType = -2,
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// String
        /// </summary>
        String = 0,
        /// <summary>
        /// Date
        /// </summary>
        Date = 1,
        /// <summary>
        /// Number
        /// </summary>
        Number = 2,
        /// <summary>
        /// File name
        /// </summary>
        FileName = 3,
        /// <summary>
        /// Description
        /// </summary>
        Description = 4,
        /// <summary>
        /// Mod date
        /// </summary>
        ModDate = 5,
        /// <summary>
        /// Creation date
        /// </summary>
        CreationDate = 6,
        /// <summary>
        /// Size
        /// </summary>
        Size = 7
    }

    /// <summary>
    /// PDF portfolio display mode
    /// </summary>
    public enum PDFPortfolioDisplayMode
    {
        /// <summary>
        /// Details
        /// </summary>
        Details, 
        /// <summary>
        /// Tile
        /// </summary>
        Tile,
        /// <summary>
        /// Hidden
        /// </summary>
        Hidden
    }
}
