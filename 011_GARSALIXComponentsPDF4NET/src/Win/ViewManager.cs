/*
 * Default single-byte encoding with an identity code table, a loaded character string and a name.
 * PDFEncoding creates a new one when a name or object is not recognized. FormatActivity returns
 * one shared instance.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ViewManager : ConditionType
    {
        internal ViewManager()
            : base()
        {
            variableID = TreeNodeStack.SortEmulator(564779);
            // Identity table, so code n maps to position n of variableID.
            for (int i = 0; i < currentManager.Length; i++)
                currentManager[i] = (byte)i;
            this.name = TreeNodeStack.SortEmulator(71874);
        }

        /// <summary>
        /// Single instance for encoding
        /// </summary> 
        static ViewManager managerMap = new ViewManager();
        internal static new ViewManager FormatActivity
        {
            get
            {
                return managerMap;
            }
        }

    }
}
