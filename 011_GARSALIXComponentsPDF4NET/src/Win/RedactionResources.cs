/*
 * Adds the redaction targets to a resource context as three parallel lists. Index j of Areas,
 * RedactTypes and StrictMatches describes one target, and RedactString reads all three with the
 * same j. The lists must therefore stay the same length and order. RedactForm copies all three
 * lists together for this reason.
 */
namespace GARSALIX.Components.PDF4NET.Win{
	using System.Collections.Generic;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Redaction;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Core.Encodings;

	internal class RedactionResources : EmulatorType {
		private List<PDFStandardRectangle> areas;
		private List<PDFContentRedactType> redactTypes;
		private List<bool> strictMatches;

		internal RedactionResources(PDFCosDictionary dictionary)
			: base(dictionary) {
			this.areas = new List<PDFStandardRectangle>();
			this.CopyProject = new PDFEncodingCollection();
			this.redactTypes = new List<PDFContentRedactType>();
			this.strictMatches = new List<bool>();
		}

		internal List<PDFStandardRectangle> Areas {
			get { return this.areas; }
		}

		internal List<PDFContentRedactType> RedactTypes {
			get { return this.redactTypes; }
		}

		internal List<bool> StrictMatches {
			get { return this.strictMatches; }
		}
	}
}
