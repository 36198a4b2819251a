/*
 * Extends the default single-byte encoding so that one code can stand for several characters.
 * One-character mappings go into the inherited variableID/currentManager table. Longer strings go
 * into a side dictionary, which HideReference checks first.
 */
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class CommandStack : ViewManager
    {
        /// <summary>
        /// This table holds codes mapped to several characters, which cannot be done using ConditionType
        /// </summary> 
        private Dictionary<int, char[]> dataList;

        internal CommandStack()
            : base()
        {
            // Keyed by character code. Holds only mappings that the inherited one-slot-per-code
            // string cannot store.
            dataList = new Dictionary<int, char[]>();
            this.name = TreeNodeStack.SortEmulator(565293);
        }

        internal override void OrderNetwork(int code, string character)
        {
            // Only a single character fits the inherited table. Anything else, such as a
            // two-character ligature or an empty string, is stored whole under its code and
            // replaces any earlier entry.
            if (character.Length == 1)
                base.OrderNetwork(code, character);
            else
            {
                dataList[code] = character.ToCharArray();
            }
        }

        internal override char[] HideReference(int codePosition)
        {
            // For the same code, a multi-character mapping wins over the inherited table.
            if (dataList.ContainsKey(codePosition))
                return dataList[codePosition];

            return base.HideReference(codePosition);
        }
    }
}
