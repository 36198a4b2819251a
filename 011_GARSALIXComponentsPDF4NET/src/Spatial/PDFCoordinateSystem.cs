/*
 * Wraps a PDF dictionary that describes a coordinate system and exposes its EPSG code and
 * well-known text as properties that read and write entries of that dictionary. Each instance
 * works on one dictionary. The base constructor creates it empty, and subclasses that wrap a
 * parsed dictionary replace it. When reading, FromCosObject is the entry point: it checks the
 * dictionary's Type name and builds the geographic or projected subclass around the same
 * dictionary, so callers such as a measure's constructor get a typed object.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Spatial
{
    /// <summary>
    /// Defines a coordinate system for converting between
    /// two-dimensional geospatial coordinates and the rectangular coordinate
    /// systems used on various output devices
    /// </summary>
    public abstract class PDFCoordinateSystem
    {
        /// <summary>
        /// Holds the dictionary that every property reads and writes; subclasses overwrite it when
        /// they wrap a parsed dictionary.
        /// </summary>
        protected PDFCosDictionary cosCoodinateSystem;

        public PDFCoordinateSystem()
        {
            cosCoodinateSystem = new PDFCosDictionary();
        }

        internal PDFCosDictionary CosDictionary
        {
            get
            {
                return cosCoodinateSystem;
            }
        }

        /// <summary>
        /// Gets or sets the EPSG code of the coordinate system.
        /// </summary>
        public int EPSG
        {
            get
            {
                return cosCoodinateSystem.PrintSolution(TreeNodeStack.SortEmulator(22259), 0);
            }
            set
            {
                cosCoodinateSystem[PDFNames.EPSG] = new PDFCosNumber(value);
            }
        }

        /// <summary>
        /// Gets or sets the well-known text of the coordinate system.
        /// </summary>
        public string WellKnownText
        {
            get
            {
                return cosCoodinateSystem.UpdateDevice(TreeNodeStack.SortEmulator(22270), null);
            }
            set
            {
                // A null value is stored as null under the WKT key instead of being wrapped in a
                // string object.
                if (value != null)
                {
                    cosCoodinateSystem[PDFNames.WKT] = new PDFCosString(value);
                }
                else
                {
                    cosCoodinateSystem[PDFNames.WKT] = null;
                }
            }
        }

        internal static PDFCoordinateSystem FromCosObject(PDFCosDictionary cosObject)
        {
            PDFCoordinateSystem coordinateSystem = null;
            
            PDFCosName type = cosObject[PDFNames.Type]
                as PDFCosName;
            // The result stays null when Type is missing, is not a name, or matches neither case.
            if (type != null)
            {
                if (type.Value == TreeNodeStack.SortEmulator(22279))
                {
                    coordinateSystem = new PDFGeographicCoordinateSystem(cosObject);
                }
                else if (type.Value == TreeNodeStack.SortEmulator(22294))
                {
                    coordinateSystem = new PDFProjectedCoordinateSystem(cosObject);
                }
            }

            return coordinateSystem;
        }
    }   
}
