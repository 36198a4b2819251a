using System;

namespace InPlaceEditing
{
    /// <summary>
    /// The edges a resize handle drags. Flags: one bit each, so they combine; Top | Bottom is 3.
    /// </summary>
    [Flags]
    internal enum ResizeEdges
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8
    }
}
