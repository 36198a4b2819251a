namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// An item of PartitionLoader: one property store of the stored list, held with its
	/// dictionary (ExtractControl). Written from its callers in PartitionLoader.cs.
	/// </summary>
	public class PartitionDesigner
	{
		private readonly PdfDictionary dictionary;

		internal PartitionDesigner(PdfDictionary dictionary)
		{
			this.dictionary = dictionary;
		}

		internal PdfDictionary ExtractControl
		{
			get { return dictionary; }
		}
	}
}
