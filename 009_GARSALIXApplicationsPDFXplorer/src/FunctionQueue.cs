/*
 * A TextFileLoader that also holds child loaders, exposed read-only through RebuildToolbar.
 */
using System.Collections.Generic;

namespace GARSALIX.Applications.PDFXplorer
{
    public class FunctionQueue : TextFileLoader
    {
        private ConfigScope keywordsID;

        internal FunctionQueue(ConditionEventArgs keywordsID, string windowAvailable, List<TextFileLoader> firstCategory)
                    : base(keywordsID, windowAvailable)
        {
            // The list is wrapped, not copied, so later changes made through it by the creator
            // show through.
            this.keywordsID = new ConfigScope(firstCategory);
        }

        public ConfigScope RebuildToolbar { get { return this.keywordsID; } }
    }
}
