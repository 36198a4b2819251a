/*
 * Holds the dictionary behind one structure attribute. The public constructor starts an empty
 * container, the internal one wraps a loaded dictionary, and the attribute subclasses read and
 * write it through CosDictionary.
 */
namespace GARSALIX.Components.PDF4NET.LogicalStructure
{
	public class PDFStructureElementAttribute
	{
		private global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary cosDictionary;

		public PDFStructureElementAttribute()
		{
            this.cosDictionary = new GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionaryContainer();
		}

		internal PDFStructureElementAttribute(global::GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary cosDictionary)
		{
			this.cosDictionary = cosDictionary;
		}

		public GARSALIX.Components.PDF4NET.Core.Cos.PDFCosDictionary CosDictionary
		{
			get { return this.cosDictionary; }
		}
	}
}
