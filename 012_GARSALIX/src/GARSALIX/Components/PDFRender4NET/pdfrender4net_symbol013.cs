/*
 * Merges two resource objects into a new one, category by category, for eight keys: /Font,
 * /XObject, /ExtGState, /Shading, /Pattern, /ProcSet, /Properties and /ColorSpace. All of first's
 * categories are copied before any of second's. Within a category a name is added only if the
 * target lacks it, so first wins on a clash. Keys outside those eight are not carried over, and
 * either input may be null.
 */
namespace GARSALIX.Components.PDFRender4NET {
    internal class pdfrender4net_symbol013 {
        public static global::pdfrender4net_symbol041.ag pdfrender4net_symbol00(global::pdfrender4net_symbol041.ag first, global::pdfrender4net_symbol041.ag second) {
            // Example: if both inputs define /F1 under /Font, the result's /F1 is first's, and an
            // /F2 found only in second is still added.
            global::pdfrender4net_symbol041.ag merged = new global::pdfrender4net_symbol041.ag();
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/Font", merged, first);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/XObject", merged, first);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/ExtGState", merged, first);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/Shading", merged, first);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/Pattern", merged, first);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/ProcSet", merged, first);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/Properties", merged, first);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/ColorSpace", merged, first);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/Font", merged, second);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/XObject", merged, second);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/ExtGState", merged, second);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/Shading", merged, second);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/Pattern", merged, second);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/ProcSet", merged, second);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/Properties", merged, second);
            global::GARSALIX.Components.PDFRender4NET.pdfrender4net_symbol013.pdfrender4net_symbol00("/ColorSpace", merged, second);
            return merged;
        }
        /// <summary>
        /// Copies one category from source into target. A category missing from target is created
        /// as soon as source has the key, before any names are read, so the result can hold an
        /// empty category.
        /// </summary>
        private static void pdfrender4net_symbol00(string key, global::pdfrender4net_symbol041.ag target, global::pdfrender4net_symbol041.ag source) {
            if (source == null || source.pdfrender4net_symbol01(key) == null) {
                return;
            }
            global::pdfrender4net_symbol041.ag targetEntries = target.pdfrender4net_symbol01(key, (global::pdfrender4net_symbol041.ag)null);
            if (targetEntries == null) {
                targetEntries = new global::pdfrender4net_symbol041.ag();
                target.cay(key, targetEntries);
            }
            // source now holds the category itself; names already in targetEntries are left
            // untouched.
            source = source.pdfrender4net_symbol01(key, (global::pdfrender4net_symbol041.ag)null);
            if (source != null) {
                string[] names = source.pdfrender4net_symbol01();
                foreach (string name in names) {
                    if (targetEntries.pdfrender4net_symbol01(name) == null) {
                        targetEntries.pdfrender4net_symbol01(name, source.pdfrender4net_symbol01(name));
                    }
                }
            }
        }
    }
}
