/*
 * Holds a list of pdfrender4net_symbol011.pdfrender4net_symbol04 entries that is handed out
 * directly by pdfrender4net_symbol00(). Dispose releases what its pdfrender4net_symbol09 entries
 * hold and then empties the list.
 */
using System.Collections.Generic;

namespace pdfrender4net_symbol041 {
    internal class pdfrender4net_symbol07 : System.IDisposable {
        private System.Collections.Generic.List<global::pdfrender4net_symbol011.pdfrender4net_symbol04> bkw;

        internal pdfrender4net_symbol07(global::pdfrender4net_symbol03.pdfrender4net_symbol031 operatorType) {
            bkw = new System.Collections.Generic.List<global::pdfrender4net_symbol011.pdfrender4net_symbol04>();
        }

        /// <summary>
        /// Returns the list itself, so changes made through it change this object's contents.
        /// </summary>
        internal System.Collections.Generic.List<global::pdfrender4net_symbol011.pdfrender4net_symbol04> pdfrender4net_symbol00() {
            return bkw;
        }

        /// <summary>
        /// Only entries that are pdfrender4net_symbol04.pdfrender4net_symbol09 have the object from
        /// their pdfrender4net_symbol01() disposed; all other entries are simply removed by Clear.
        /// </summary>
        public void Dispose() {
            if (bkw != null) {
                for (int i = 0; i < bkw.Count; i++) {
                    global::pdfrender4net_symbol04.pdfrender4net_symbol09 img = bkw[i] as global::pdfrender4net_symbol04.pdfrender4net_symbol09;
                    if (img != null) {
                        img.pdfrender4net_symbol01().Dispose();
                        img.pdfrender4net_symbol01().Dispose();
                    }
                }
                bkw.Clear();
            }
        }
    }
}
