using System;

namespace GARSALIX.Components.PDF4NET.Spatial
{
    /// <summary>
    /// The PDF point data type is a enumerator to specify the type of the location data example: Latitude longitude and altitude.
    /// </summary>
    public enum PDFPointDataType
    {
        /// <summary>
        /// Defines a latitude location
        /// </summary>
        Latitude,

        /// <summary>
        /// Defines a longitude location
        /// </summary>
        Longitude,

        /// <summary>
        /// Defines an altitude location
        /// </summary>
        Altitude
    }

    /// <summary>
    /// Preferred unit for displaying measurements
    /// </summary>
    public enum PDFPreferredDisplayUnit
    {
        /// <summary>
        /// Metre
        /// </summary>
        Metre = 1,


        /// <summary>
        /// Kilometre
        /// </summary>
        Kilometre = 2,

        /// <summary>
        /// Foot
        /// </summary>
        Foot = 3,


        /// <summary>
        /// United States Foot
        /// </summary>
        USFoot = 4,

        /// <summary>
        /// Mile
        /// </summary>
        Mile = 5,


        /// <summary>
        /// Nautical Mile
        /// </summary>
        NauticalMile = 6,

        /// <summary>
        /// Square Metre
        /// </summary>
        SquareMetre = 101,


        /// <summary>
        /// Hectare
        /// </summary>
        Hectare = 102,

        /// <summary>
        /// Square Kilometre
        /// </summary>
        SquareKilometre = 103,

        /// <summary>
        /// Square United States Foot
        /// </summary>
        SquareUSFoot = 104,

        /// <summary>
        /// Acre
        /// </summary>
        Acre = 105,

        /// <summary>
        /// Square Mile
        /// </summary>
        SquareMile = 106,

        /// <summary>
        /// Degree
        /// </summary>
        Degree = 201,

        /// <summary>
        /// Grad
        /// </summary>
        Grad = 202
    }

    /// <summary>
    /// Preferred display format for fractions
    /// </summary>
    public enum PDFFractionDisplay
    {
        /// <summary>
        /// Decimal 
        /// </summary>
        Decimal = 0,


        /// <summary>
        /// Fraction 
        /// </summary>
        Fraction,

        /// <summary>
        /// Round 
        /// </summary>
        Round,


        /// <summary>
        /// Truncate 
        /// </summary>
        Truncate
    }
}
