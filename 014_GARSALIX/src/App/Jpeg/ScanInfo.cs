/*
 * Mutable record of five integer fields and three four-element arrays; the array entries start as
 * false or zero.
 */
namespace App.Jpeg
{
    internal class ScanInfo
    {
        internal int Position;
        internal bool[] Flags = new bool[4];
        internal int[] Codes = new int[4];
        internal int[] Lengths = new int[4];
        internal int Rank;
        internal int Sum;
        internal int Limit;
        internal int Marker;
    }
}
