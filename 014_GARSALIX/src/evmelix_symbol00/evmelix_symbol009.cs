/*
 * Declares an interface exposing a PDF field widget and a string-returning method, and a flag set
 * whose resize-edge bits combine, with zero meaning move.
 */
using System;

namespace evmelix_symbol00
{
    internal interface evmelix_symbol00
    {
        GARSALIX.Components.EvmeLix.Forms.PDFFieldWidget FieldWidget { get; set; }

        string evmelix_symbol02 ();
    }

    [Flags]
    enum evmelix_symbol09 : int
    {
        Move = 0,
        ResizeTop = 1,
        ResizeBottom = 2,
        ResizeLeft = 4,
        ResizeRight = 8
    }
}
