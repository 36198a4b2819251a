/*
 * Binds a transform to one page: the constructor rejects a null page, and ApplyTransform points
 * the transform's Context at it and runs TransformContent.
 */
using System;
using GARSALIX.Components.PDF4NET.Win;
namespace GARSALIX.Components.PDF4NET.Transforms {
public class PDFPageTransformer {
 private PDFPage page;
 public PDFPageTransformer(PDFPage page) {
  if (page == null) {
   throw new ArgumentNullException(TreeNodeStack.SortEmulator(14090));
  }
  this.page = page;
 }

 public void ApplyTransform(PDFPageTransform pageTransform) {
  pageTransform.Context = page;
  pageTransform.TransformContent();
 }
}

}
