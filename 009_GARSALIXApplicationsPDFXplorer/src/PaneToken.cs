/*
 * Combines a list of ContextSite parts into one PcitureList. The list is exposed live through
 * RebuildMethod and filled by callers, and the name and width are recomputed from it on each read.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class PaneToken : PcitureList
    {
        #region member variables

        private System.Collections.Generic.List<ContextSite> outputHandle;

        #endregion

        #region constructor, destructor functions

        internal PaneToken()
        {
            outputHandle = new System.Collections.Generic.List<ContextSite>();
        }
        #endregion

        #region internal, private functions and properties

        internal List<ContextSite> RebuildMethod => outputHandle;

        internal string QuoteServer
        {
            get
            {
                // An empty list yields an empty string. One item returns its text as is, and
                // several are joined in order with no separator, so "ab" and "cd" give "abcd".
                string name = "";
                if(outputHandle.Count == 1)
                {
                    name = outputHandle[0].QuoteServer;
                }
                else
                {
                    for(int index = 0; index < outputHandle.Count; ++index)
                    {
                        name += outputHandle[index].QuoteServer;
                    }
                }

                return name;
            }
        }

        internal override double ResolveToolbar
        {
            get
            {
                // The width is the sum of the parts' widths, so it is 0.0 when the list is empty.
                double width = 0.0;
                for(int index = 0; index < outputHandle.Count; ++index)
                {
                    width += outputHandle[index].ResolveToolbar;
                }
                return width;
            }
        }

        public override string ToString()
        {
            return QuoteServer;
        }
        #endregion
    }
}
