/*
 * Sorts form fields by their CalcOrderIndex through the non-generic IComparer: Compare casts both
 * arguments to PDFField and returns the index difference, so lower indexes come first.
 */
using System.Collections;
using System.Collections.Generic;

using GARSALIX.Components.PDF4NET.Fonts;

namespace pdf4net_symbol000011 {
						class pdf4net_symbol00005 : IComparer {

							public pdf4net_symbol00005() {
							}

							public int Compare(object x, object y) {
								global::GARSALIX.Components.PDF4NET.Forms.PDFField first = (global::GARSALIX.Components.PDF4NET.Forms.PDFField)x;
								global::GARSALIX.Components.PDF4NET.Forms.PDFField second = (global::GARSALIX.Components.PDF4NET.Forms.PDFField)y;
								return first.CalcOrderIndex - second.CalcOrderIndex;
							}
						}
}
