/*
 * Groups several PDFAException objects under one error code and message. The list handed to the
 * internal constructor is exposed through a read-only collection.
 */
using System.Collections.Generic;
namespace GARSALIX.Components.PDF4NET.Standards {
public class PDFAAggregateException : PDFAException {
 private PDFAExceptionCollection innerExceptions;
 internal PDFAAggregateException(PDFAError errorCode, string message, List < PDFAException > exceptions):base(errorCode, message) {
  this.innerExceptions = new PDFAExceptionCollection(exceptions);
 }

 public PDFAExceptionCollection InnerExceptions {
  get {
   return innerExceptions;
  }
 }
}

}
