using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	/// <summary>
	/// An attribute whose owner is UserProperties, with its P entry holding the property array.
	/// </summary>
	public class PDFUserProperties : PDFStructureElementAttribute
	{
		private PDFUserPropertyCollection properties;

		public PDFUserProperties()
		{
			CosDictionary[PDFNames.O] = PDFNames.UserProperties;
			properties = new PDFUserPropertyCollection();
			CosDictionary[PDFNames.P] = properties.SortEmulator;
		}

		/// <summary>
		/// When loaded from an existing dictionary, the properties collection is built from its P array.
		/// </summary>
		internal PDFUserProperties(PDFCosDictionary cosDictionary) : base(cosDictionary)
		{
			properties = new PDFUserPropertyCollection(cosDictionary[PDFNames.P] as PDFCosArray);
		}

		public PDFUserPropertyCollection Properties => properties;
	}
}
