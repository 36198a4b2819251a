using System;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
    /// <summary>
    /// Builtin attribute for artifacts.
    /// </summary>
	public class PDFStandardArtifactAttribute : PDFStructureElementAttribute
    {
        /// <summary>
        /// Creates new artifact attribute.
        /// </summary>
		public PDFStandardArtifactAttribute()
		{   
            //mark this attribute  as an artifact one
            CosDictionary[PDFNames.O] = PDFNames.Artifact; //Table 325 - Standard structure attribute owners        
		}

        /// <summary>
        /// Gets or sets type of artifact.
        /// </summary>
        public PDFStandardArtifactType Type
        {
            get
            {
                // A missing or unrecognised Type reads as Layout.
                return PDFObjectEx.GetValueByKey<PDFStandardArtifactType>(CosDictionary.GetKeyValueAsString(PDFNames.Type, ""), PDFStandardArtifactType.Layout);
            }
            set
            {
                // Stored as a name made from the enum member's name, so renaming an enum member
                // changes the value that is written.
                CosDictionary[PDFNames.Type] = new PDFCosName("/" + value.ToString());
            }
        }

        /// <summary>
        /// Gets or sets subtype of artifact.
        /// </summary>
        public PDFStandardArtifactSubtype Subtype
        {
            get
            {
                // A missing or unrecognised Subtype reads as Unknown.
                return PDFObjectEx.GetValueByKey<PDFStandardArtifactSubtype>(CosDictionary.GetKeyValueAsString(PDFNames.Subtype, ""), PDFStandardArtifactSubtype.Unknown);
            }
            set
            {
                CosDictionary[PDFNames.Subtype] = new PDFCosName("/" + value.ToString());
            }            
        }

        /// <summary>
        /// Gets or sets bounding box.
        /// Optional; shall not be used except when the Type key has the value Pagination 
        /// and the Subtype key has the value Header or Footer.        
        /// </summary>
        public PDFStandardRectangle BoundingBox
        {
            get
            {
                PDFStandardRectangle result = null;

                PDFCosArray bboxArr = CosDictionary[PDFNames.BBox] as PDFCosArray;

                if (bboxArr != null)
                {
                    // Only an array of exactly four numbers is read; any other length gives null.
                    if (bboxArr.Length == 4)
                    {
                        double[] tmp = bboxArr.ToDoubleArray();
                        
						result = new PDFStandardRectangle(bboxArr.ToDoubleArray());
                    }
                }

                return result;
            }
            set
            {
                // Setting null stores null under BBox, so the getter returns null.
                CosDictionary[PDFNames.BBox] = value == null ? null : value.CosArray;
            }
        }
    }
}
