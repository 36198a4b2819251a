/*
 * Read-only wrapper over a list of PDFAException objects that only code in this assembly can
 * create.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
namespace GARSALIX.Components.PDF4NET.Standards {
public class PDFAExceptionCollection:ReadOnlyCollection < PDFAException > {
 internal PDFAExceptionCollection(List < PDFAException > exceptions):base(exceptions) {
 }
}

}
