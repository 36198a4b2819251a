/*
 * Mutable holder of five integer fields, with no logic of its own.
 */
namespace App.Jpeg
{
    internal class ComponentInfo
    {
        internal int Start;
        internal int End;
        internal int Step;
        internal int Mark;
        internal int Total;
    }
}
