namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// An item of PartitionLoader: one property store of the stored list, held with its
	/// dictionary (ExtractControl). Written from its callers in PartitionLoader.cs.
	/// </summary>
	public class PartitionDesigner
	{
		private readonly ConnectionList dictionary;

		internal PartitionDesigner(ConnectionList dictionary)
		{
			this.dictionary = dictionary;
		}

		internal ConnectionList ExtractControl
		{
			get { return dictionary; }
		}
	}
}
