using System;
using System.Drawing;
using pdfrender4net_symbol04;

namespace GARSALIX.Components.PDFRender4NET
{
    /// <summary>
    /// Values match the operand of the Tr operator, 0 to 7. Modes 4 to 7 are modes 0 to 3 with the
    /// text added to the clipping path.
    /// </summary>
    internal enum TextRenderingMode
    {
        Fill = 0,
        Stroke = 1,
        FillAndStroke = 2,
        NoRender = 3,
        FillAndClip = 4,
        StrokeAndClip = 5,
        FillAndStrokeAndClip = 6,
        NoRenderAndClip = 7,
    }

    /// <summary>
    /// CloseSubpath is -1, outside the 0-based sequence of the other commands. Code that indexes by
    /// command value must handle it separately.
    /// </summary>
    internal enum PathCommand
    {
        CloseSubpath = -1,
        MoveTo = 0,
        LineTo = 1,
        BezierCTo = 2,
        BezierVTo = 3,
        BezierYTo = 4,
        Rectangle = 5,
        QBezierTo = 6,
        RelMoveTo = 7,
        RelLineTo = 8,
        RelBezierTo = 9,
        SetSeac = 10,
    }

    /// <summary>
    /// Values are implicit and follow declaration order, so inserting a member shifts every later
    /// value. Star variants spell out '*', which cannot appear in an identifier. Tnl and Tnls stand
    /// for the quote and double-quote show operators.
    /// </summary>
    internal enum ContentOperator
    {
        /// <summary>
        /// Invalid Operator
        /// </summary>
        InvalidOp,
        /// <summary>
        /// Unknown Operator
        /// </summary>
        UnknownOp,

        // General Graphics States Operators
        /// <summary>
        /// End the path without filling or stroking
        /// </summary>
        n,

        /// <summary>
        /// Save Graphics State
        /// </summary>
        q,

        /// <summary>
        /// Restore Graphics State
        /// </summary>
        Q,

        /// <summary>
        /// Concat matrix to current transform matrix
        /// </summary>
        cm,

        /// <summary>
        /// Set parameters from graphics state parameter dictionary
        /// </summary>
        gs,

        // Special Graphics State Operators
        /// <summary>
        /// Set line width
        /// </summary>
        w,

        /// <summary>
        /// Set miter limit
        /// </summary>
        M,

        /// <summary>
        /// Set line cap style
        /// </summary>
        J,

        /// <summary>
        /// Set line join style
        /// </summary>
        j,

        /// <summary>
        /// Set dash pattern
        /// </summary>
        d,


        // Color operators

        /// <summary>
        /// Set color space for stroking ops
        /// </summary>
        CS,

        /// <summary>
        /// Set color space for nonstroking ops
        /// </summary>
        cs,

        /// <summary>
        /// Set stroking color
        /// </summary>
        RG,

        /// <summary>
        /// Set nonstroking color
        /// </summary>
        rg,

        /// <summary>
        /// Set CMYK stroking color
        /// </summary>
        K,

        /// <summary>
        /// Set CMYK nonstroking color
        /// </summary>
        k,

        /// <summary>
        /// Set gray level for stroking operations
        /// </summary>
        G,

        /// <summary>
        /// Set gray level for nonstroking operations
        /// </summary>
        g,

        /// <summary>
        /// Set color for stroking ops
        /// </summary>
        SC,

        /// <summary>
        /// Set color for stroking ops
        /// </summary>
        SCN,

        /// <summary>
        /// Set color for nonstroking ops
        /// </summary>
        sc,

        /// <summary>
        /// Set color for nonstroking ops
        /// </summary>
        scn,

        /// <summary>
        /// Paint a shading
        /// </summary>
        sh,

        // Path Construction Operators

        /// <summary>
        /// begin a new subpath
        /// </summary>
        m,

        /// <summary>
        /// Append a straight line segment subpath
        /// </summary>
        l,

        /// <summary>
        /// Append a cubic Bezier curve subpath
        /// </summary>
        c,

        /// <summary>
        /// Append a cubic Bezier curve subpath
        /// </summary>
        v,

        /// <summary>
        /// Append a cubic Bezier curve subpath
        /// </summary>
        y,

        /// <summary>
        /// Close the current subpath
        /// </summary>
        h,

        /// <summary>
        /// Append a rectangle to the current path as a complete subpath
        /// </summary>
        re,

        // External Object Related Operators

        /// <summary>
        /// Invokes a named xobject
        /// </summary>
        Do,

        // Inline Image Operators

        /// <summary>
        /// Begin inline image object
        /// </summary>
        BI,

        /// <summary>
        /// Begin inline image data
        /// </summary>
        ID,

        /// <summary>
        /// End an inline image
        /// </summary>
        EI,

        // Path Painting Operators

        /// <summary>
        /// Stroke the path
        /// </summary>
        S,

        /// <summary>
        /// close and stroke the path
        /// </summary>
        s,

        /// <summary>
        /// Fill the path, using  non zero winding number rule
        /// </summary>
        f,

        /// <summary>
        /// Fill the path, using even odd rule
        /// </summary>
        fStar,

        /// <summary>
        /// Fills and strokes the path, using non zero winding number rule
        /// </summary>
        B,

        /// <summary>
        /// Fills and strokes the path, using non zero winding number rule and then closes the path
        /// </summary>
        b,

        /// <summary>
        /// Fills and strokes the path, using  even odd rule
        /// </summary>
        BStar,

        /// <summary>
        /// Fills and strokes the path, using  even odd rule and then closes the path
        /// </summary>
        bStar,

        // CLipping Path Operators

        /// <summary>
        /// Modified current clip path by intersecting it with current path, using nonzero winding rule
        /// </summary>
        W,

        /// <summary>
        /// Modified current clip path by intersecting it with current path, using even odd rule
        /// </summary>
        WStar,

        // Text Object Operators

        /// <summary>
        /// Begin text objects
        /// </summary>
        BT,

        /// <summary>
        /// End text objects
        /// </summary>
        ET,

        // Text State Operators

        /// <summary>
        /// Set the text transform matrix
        /// </summary>
        Tm,

        /// <summary>
        /// Set character spacing
        /// </summary>
        Tc,

        /// <summary>
        /// Set Word Spacing
        /// </summary>
        Tw,

        /// <summary>
        /// Set Horizontal scaling
        /// </summary>
        Tz,

        /// <summary>
        /// Set Leading
        /// </summary>
        TL,

        /// <summary>
        /// Set text rendering mode
        /// </summary>
        Tr,

        /// <summary>
        /// Set text rise
        /// </summary>
        Ts,

        /// <summary>
        /// Set text font and size
        /// </summary>
        Tf,

        /// <summary>
        /// Move text position
        /// </summary>
        Td,

        /// <summary>
        /// Move text position and  sets leading
        /// </summary>
        TD,

        /// <summary>
        /// Move to start of next text line
        /// </summary>
        TStar,

        // Text Show Operators

        /// <summary>
        /// Show a text string
        /// </summary>
        Tj,

        /// <summary>
        /// Show  text strings
        /// </summary>
        TJ,

        /// <summary>
        /// Move to next line and show text
        /// </summary>
        Tnl,

        /// <summary>
        /// Set word and char and show text
        /// </summary>
        Tnls,
    }
}
