/*
 * Applies a PDFPageTransform to one non-null page by binding the transform's Context to that page
 * and then running TransformContent.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Transforms {

    public class PDFPageTransformer {

        private PDFPage page;


        public PDFPageTransformer(PDFPage page) {

            if (page == null) {

                throw new ArgumentNullException("page");
            }

            this.page = page;
        }

    
        public void ApplyTransform(PDFPageTransform pageTransform) {

            pageTransform.Context = page;
            pageTransform.TransformContent();

        }
    }
}
