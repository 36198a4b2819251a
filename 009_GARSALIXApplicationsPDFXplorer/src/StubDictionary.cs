/*
 * SelectionType variant built from a ClientFactory that reports a fixed code and, in AllocateView,
 * bit-masks the integer arrays of the given items when the wrapped template's OrderStore matches.
 */
using System.Collections.Generic;
using DevExpress.XtraBars;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class StubDictionary : SelectionType
    {
        internal StubDictionary(ClientFactory keywordsID, MenuItemEventArgs windowAvailable) : base(keywordsID, windowAvailable)
        { }

        protected override int ExitTemplate() => QueueHelper.SearchFile(57317);

        protected override void AllocateView(IEnumerable<ConfigResolver> keywordsID)
        {
            // The cast through object throws unless ExitTemplate holds a MemoryAttribute; any
            // other OrderStore value skips the masking.
            if ((int)((MemoryAttribute)(object)this.wrapperInitialized.ExitTemplate).OrderStore == QueueHelper.SearchFile(57321))
            {
                foreach (ConfigResolver pDFEntry in keywordsID)
                {
                    int[] values = pDFEntry.UncheckDevice.ToggleAssistant;
                    // The start index, stride and mask all come from SearchFile lookups; an empty
                    // array skips the loop.
                    for (int idx = QueueHelper.SearchFile(57325); idx < values.Length; idx += QueueHelper.SearchFile(57333))
                    {
                        values[idx] = (values[idx] & QueueHelper.SearchFile(57329));
                    }
                }
            }
        }
    }
}
