/*
 * A mutable pair of 16-bit integers, set by the constructor or directly through its public fields.
 */
using System;
namespace App.Primitives {
    internal class ShortPair {
        public Int16 First, Second;
        #region Constructor
        internal ShortPair(Int16 x, Int16 y) {
            First = x;
            Second = y;
        } 
        #endregion
    }
}
