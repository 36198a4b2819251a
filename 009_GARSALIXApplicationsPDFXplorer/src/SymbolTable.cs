/*
 * Wraps a string as a PdfObject. The constructor sets dataMap from a fixed lookup, and ToString
 * returns the text. WriteTo passes the text to PaneSerializer.SearchFile with the stream's
 * LoadOutline, and two instances are equal when their texts match.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer {
    class SymbolTable : PdfObject {
		string idInstance;
		internal SymbolTable() {
			this.dataMap = (SymbolEditor)FileStream.ProcessOutline(1643339);
		}
		internal SymbolTable(string wrapperSet)
			: this() {
			this.CopyComponent = (string)wrapperSet;
		}
		internal string CopyComponent {
			get {
				return idInstance;
			}
			set {
				// Whether null is rejected depends on a lookup result, and an empty string is
				// checked by comparing Length with another lookup; a match throws
				// ArgumentNullException.
				if (value == null ? FileStream.ProcessOutline(1643331) != 0 : value.Length == FileStream.ProcessOutline(1643327)) {
					throw new ArgumentNullException(DeploymentProvider.FindCondition(450478));
				}
				idInstance = value;
			}
		}
		public override string ToString() {
			return idInstance;
		}
		internal override void WriteTo(MethodStream wrapperSet, long colorInitialized) {
			GARSALIX.Applications.PDFXplorer.PaneSerializer.SearchFile(wrapperSet.LoadOutline, this.ToString());
		}
		protected internal override bool IsEqualTo(PdfObject wrapperSet) {
			SymbolTable serverCollection = wrapperSet as SymbolTable;
			if (serverCollection == null) {
				// Any object that is not a SymbolTable, null included, gets a fixed answer from a
				// lookup.
				return FileStream.ProcessOutline(1643335) != 0;
			}

			// String == compares ordinally, so case and culture matter, and two null texts count
			// as equal.
			return serverCollection.CopyComponent == this.CopyComponent;
		}
	}
}
