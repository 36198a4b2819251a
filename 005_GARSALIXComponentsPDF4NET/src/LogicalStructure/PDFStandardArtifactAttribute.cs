using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Defines a <see cref="PDFStandardArtifactAttribute">PDF standard artifact attribute</see> object.
    /// </summary>
    public class PDFStandardArtifactAttribute : PDFStructureElementAttribute
    {
        /// <summary>
        /// Creates a new <see cref="PDFStandardArtifactAttribute">PDF standard artifact attribute</see>.
        /// </summary>
        public PDFStandardArtifactAttribute()
        {
            // Every new instance is tagged with the artifact owner, so the attribute is recognised
            // as an artifact attribute.
            CosDictionary[PDFNames.O] = PDFNames.Artifact;
        }

        /// <summary>
        /// Gets or sets the <see cref="PDFStandardArtifactType">PDF standard artifact type</see>.
        /// </summary>
        public PDFStandardArtifactType Type
        {
            get
            {
                // A missing or unrecognised type reads as Layout.
                return DirectoryLoader.BuildTextFile<PDFStandardArtifactType>(CosDictionary.GetKeyValueAsString(PDFNames.Type, ""), PDFStandardArtifactType.Layout);
            }
            set
            {
                // The enum name is written as a PDF name, e.g. Pagination becomes "/Pagination".
                CosDictionary[PDFNames.Type] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="PDFStandardArtifactSubtype">PDF standard artifact subtype</see>.
        /// </summary>
        public PDFStandardArtifactSubtype Subtype
        {
            get
            {
                // A missing or unrecognised subtype reads as Unknown.
                return DirectoryLoader.BuildTextFile<PDFStandardArtifactSubtype>(CosDictionary.GetKeyValueAsString(PDFNames.Subtype, ""), PDFStandardArtifactSubtype.Unknown);
            }
            set
            {
                CosDictionary[PDFNames.Subtype] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets the bounding box of artifact.
        /// </summary>
        public PDFStandardRectangle? BoundingBox
        {
            get
            {
                PDFStandardRectangle? bbox = null;

                if (CosDictionary[PDFNames.BBox] is PDFCosArray values)
                {
                    // Only an array of exactly four numbers is read as a rectangle; any other
                    // length reads as null.
                    if (values.Length == 4)
                    {
                        values.AllocateBuilder();
                        bbox = new PDFStandardRectangle(values.AllocateBuilder()); 
                    }
                }

                return bbox;
            }
            set
            {
                // Assigning null clears the bounding box entry.
                CosDictionary[PDFNames.BBox] = value?.CloneServer;
            }
        }
    }
}
