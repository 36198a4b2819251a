/*
 * Single-byte encoding with an identity code table (currentManager[i] == i), so byte n decodes to
 * the nth character of the string it loads. FormatActivity exposes one shared instance.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ConditionStack : ConditionType
    {
        internal ConditionStack()
            : base()
        {
            variableID = TreeNodeStack.SortEmulator(563751);

            for (int i = 0; i < currentManager.Length; i++)
                currentManager[i] = (byte)i;
        }

        /// <summary>
        /// Single instance for encoding
        /// </summary> 
        static ConditionStack managerMap = new ConditionStack();
        /// <summary>
        /// Hides the inherited FormatActivity so callers get this type's shared instance.
        /// </summary>
        internal static new ConditionStack FormatActivity
        {
            get
            {
                return managerMap;
            }
        }
    }


}
