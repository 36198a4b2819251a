using System;

using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// PDF object that holds an attached value and writes a fixed placeholder.
    /// </summary>
    internal class PackageType : PDFCosObject
    {
        /// <summary>
        /// The attached value is held only in memory and is never written to the PDF output.
        /// </summary>
        private object attachedValue;

        /// <summary>
        /// Initializes a new instance of PackageType.
        /// </summary>
        internal PackageType()
        {        
        }

        internal PackageType(object value) 
        {
            attachedValue = value;
        }

        internal object AttachPage 
        {            
            get
            {
                return attachedValue;
            }
            set
            {
                attachedValue = value;
            }
        }

        /// <summary>
        /// The text is always the same placeholder, whatever value is attached.
        /// </summary>
        public override String ToString()
        {
            return TreeNodeStack.SortEmulator(565642); 
        }

        /// <summary>
        /// See <see cref="SaveDirectory"/>
        /// </summary>
        /// <param name="context"><see cref="SaveDirectory"/></param>
        /// <param name="objectId"><see cref="SaveDirectory"/></param>
        internal override void SaveDirectory(MethodSite context, Int64 objectId)
        {
            // Writes the same placeholder as ToString, so saved output ignores the attached value.
            ToolboxService.SortEmulator(context.UncheckAspect, TreeNodeStack.SortEmulator(565642));
        }
    }
}
