/*
 * Passes a content stream operator type to the ToolbarSet base and keeps an optional EditorTable,
 * which the ShowMethod property exposes.
 */
using GARSALIX.Components.PDF4NET.Graphics.Operators;

namespace GARSALIX.Applications.PDFXplorer
{
    public class EmulatorStream : ToolbarSet
    { 
        private EditorTable wrapperSet;

        /// <summary>
        /// Leaves the EditorTable null, so ShowMethod returns null for instances built through this
        /// constructor.
        /// </summary>
        public EmulatorStream (PDFContentStreamOperatorType wrapperSet) : 
            this (wrapperSet, null)
        {
        }
        
        internal EmulatorStream (PDFContentStreamOperatorType wrapperSet, EditorTable colorInitialized) : 
            base(wrapperSet)
        {
            this.wrapperSet = colorInitialized;
        }
        
        public EditorTable ShowMethod {
            get { return wrapperSet; }
        }
    }
}
