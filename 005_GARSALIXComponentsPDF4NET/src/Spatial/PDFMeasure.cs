/*
 * Base class for measure dictionaries. The constructor starts a new dictionary typed Measure, and
 * AddProcess reads or replaces that dictionary internally. ConnectQueue turns a loaded dictionary
 * into a PDFGeospatialMeasure only when its Subtype is /GEO, and returns null otherwise.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Spatial
{
	public abstract class PDFMeasure
	{
		protected PDFCosDictionary cosMeasure;

		internal PDFCosDictionary AddProcess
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

		public PDFMeasure()
		{
			cosMeasure = new PDFCosDictionaryContainer();
			cosMeasure[PDFNames.Type] = PDFNames.Measure;
		}

		internal static PDFMeasure ConnectQueue(PDFCosDictionary dictionary)
		{
			PDFMeasure result = null;
			if (dictionary[PDFNames.Subtype] is PDFCosName pDFCosName && pDFCosName.Value == "/GEO")
			{
				result = new PDFGeospatialMeasure(dictionary);
			}
			return result;
		}
	}
}
