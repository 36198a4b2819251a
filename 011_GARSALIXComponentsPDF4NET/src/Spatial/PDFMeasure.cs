/*
 * Base for measure objects: it owns the measure dictionary, tagged with Type Measure when created,
 * and exposes it internally so subclasses and callers can read or replace it. FromCosObject picks
 * the subclass from the Subtype name, with the geospatial measure as its only case.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Spatial
{
    /// <summary>
    /// Represents the numbers for an object that has been measured.
    /// </summary>
    public abstract class PDFMeasure
    {
        protected PDFCosDictionary cosMeasure;

        public PDFMeasure()
        {
            // The dictionary is created as a PDFCosDictionaryContainer; subclass constructors that
            // parse an existing dictionary replace it.
            cosMeasure = new PDFCosDictionaryContainer();
            cosMeasure[PDFNames.Type] = PDFNames.Measure;
        }

        internal PDFCosDictionary CosDictionary
        {
            get
            {
                return cosMeasure;
            }
            set
            {
                cosMeasure = value;
            }
        }

        internal static PDFMeasure FromCosObject(PDFCosDictionary cosObject)
        {
            // The result stays null when Subtype is missing, is not a name, or does not match; a
            // match wraps the given dictionary itself.
            PDFMeasure measure = null;
            
            PDFCosName subType = cosObject[PDFNames.Subtype]
                as PDFCosName;
            if (subType != null)
            {
                if (subType.Value == TreeNodeStack.SortEmulator(22647))
                {
                    measure = new PDFGeospatialMeasure(cosObject);
                }
            }
            
            return measure;
        }
    }
}
