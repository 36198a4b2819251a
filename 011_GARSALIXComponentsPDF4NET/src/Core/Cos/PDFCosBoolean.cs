using System;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Core.Cos
{
    /// <summary>
    /// Represents boolean PDF object.
    /// </summary>
    public class PDFCosBoolean : PDFCosObject
    {
        /// <summary>
        /// Stores object's data.
        /// </summary>
        private Boolean boolValue;

        /// <summary>
        /// Initializes an instance of the PDFCosBoolean class.
        /// </summary>
        public PDFCosBoolean()
        {
            nextLock = PDFCosObjectType.Bool;
        }

        /// <summary>
        /// Initializes an instance of the PDFCosBoolean class.
        /// </summary>
        /// <param name="value"></param>
        public PDFCosBoolean(bool value)
            : this()
        {
            boolValue = value;
        }

        /// <summary>
        /// Shared instances are created when the type loads; the null checks in the getters only
        /// matter if a field is ever cleared.
        /// </summary>
        private static PDFCosBoolean trueInstance = new PDFCosBoolean(true);

        private static PDFCosBoolean falseInstance = new PDFCosBoolean(false);

        /// <summary>
        /// PDFCosBoolean instance for "true" value.
        /// </summary>
        public static PDFCosBoolean True
        {
            get 
            {
                // Callers receive a shared object, so setting Value on it changes every place that
                // uses it.
                if (trueInstance == null)
                {
                    trueInstance = new PDFCosBoolean(true);
                }
                return trueInstance;
            }
        }

        /// <summary>
        /// PDFCosBoolean instance for "false" value.
        /// </summary>
        public static PDFCosBoolean False
        {
            get
            {
                if (falseInstance == null)
                {
                    falseInstance = new PDFCosBoolean(false);
                }
                return falseInstance;
            }
        }

        /// <summary>
        /// Gets or sets value of the PDFCosBoolean object.
        /// </summary>
        public bool Value
        {
            get
            {
                return boolValue;
            }
            set
            {
                boolValue = value;
                // Runs the base class follow-up after every change, even when the value stays the
                // same.
                ReplaceLine();
            }
        }

        /// <summary>
        /// Gets String representation of the object.
        /// </summary>
        /// <returns>string according to PDF spec.</returns>
        public override string ToString()
        {
            if (!boolValue)
            {
                return TreeNodeStack.SortEmulator(13985);
            }
            return TreeNodeStack.SortEmulator(74735);
        }

        /// <summary>
        /// <see cref="SaveDirectory"/>
        /// </summary>
        /// <param name="context"><see cref="SaveDirectory"/></param>
        /// <param name="objectId"><see cref="SaveDirectory"/></param>
        internal override void SaveDirectory(MethodSite context, long objectId)
        {
            ToolboxService.SortEmulator(context.UncheckAspect, this.boolValue ? TreeNodeStack.SortEmulator(74735) : TreeNodeStack.SortEmulator(13985));
        }

        /// <summary>
        /// Determines if the specified object is identical copy of this PDFCosBoolean object.
        /// </summary>
        /// <param name="objectToMatch">Object to match.</param>
        /// <returns>true if the specified object is identical copy of this PDFCosBoolean object; otherwise false</returns>
        protected internal override bool IsLogicalMatch(PDFCosObject objectToMatch)
        {
            PDFCosBoolean boolObj = objectToMatch as PDFCosBoolean;
            if (boolObj == null)
            {
                return false;
            }
            // Objects that are not booleans, null included, never match.
            return boolObj.Value == Value;
        }

        /// <summary>
        /// Creates a copy of this PDFCosBoolean object.
        /// </summary>
        /// <returns>Copy of PDFCosBoolean.</returns>
        internal override PDFCosObject TestBookmark()
        {
            // The copy is a new object, never one of the shared True or False instances.
            return new PDFCosBoolean(boolValue);
        }
    }
}
